/*
 * Keeps a health value that takeDamage lowers, and flashes the sprite red twice on each hit.
 */
using UnityEngine;
using System.Collections;

public class Home : MonoBehaviour{

    // Start is called before the first frame update
    private int health = 100;
    SpriteRenderer sprite;
    void Start(){
        sprite = GetComponent<SpriteRenderer>();
    }

    public void takeDamage(int damage){
        health -= damage;
        // Each hit starts its own flash, so rapid hits can interleave colors; health has no lower
        // bound here.
        StartCoroutine(damageAnimation(0.1f));
    }

    /// <summary>
    /// With waitTime 0.1, the colors go red, white, red, white over about 0.3 seconds, ending on
    /// white.
    /// </summary>
    IEnumerator damageAnimation(float waitTime){
        sprite.color = Color.red;
        yield return new WaitForSeconds(waitTime);
        sprite.color = Color.white;
        yield return new WaitForSeconds(waitTime);
        sprite.color = Color.red;
        yield return new WaitForSeconds(waitTime);
        sprite.color = Color.white;
    }

    // Update is called once per frame
    void Update(){

    }
}
