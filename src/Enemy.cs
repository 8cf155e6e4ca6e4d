/*
 * Tracks an enemy's health, and each hit subtracts the damage. A hit that brings health to zero or
 * below reports the death to LevelHandler and destroys the object; any other hit flashes the child
 * sprite.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Enemy : MonoBehaviour
{

    [SerializeField] int health;
    SpriteRenderer sprite;

    // Start is called before the first frame update
    void Start()
    {
        sprite = GetComponentInChildren<SpriteRenderer>();
    }

    public void takeDamage(int damage)
    {
        health -= damage;
        if (health <= 0)
        {
            die();
        }
        else
        {
            StartCoroutine(damageAnimation(.5f));
        }
    }

    public void die()
    {
        LevelHandler.notifyDeath();
        Destroy(transform.gameObject);
    }

    /// <summary>
    /// The sprite goes red, white, red, white, with waitTime between each change: 1.5 seconds in
    /// all for the 0.5 that takeDamage uses.
    /// </summary>
    IEnumerator damageAnimation(float waitTime)
    {
        sprite.color = Color.red;
        yield return new WaitForSeconds(waitTime);

        sprite.color = Color.white;
        yield return new WaitForSeconds(waitTime);

        sprite.color = Color.red;
        yield return new WaitForSeconds(waitTime);

        sprite.color = Color.white;
    }
}
