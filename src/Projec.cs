/*
 * A projectile that flies along its local right axis at speed and routes trigger hits by side.
 * Enemy bullets hit the player or a Home, player bullets hit an Enemy, and any bullet that touches
 * a Planet-tagged object is destroyed. Subclasses override the Hit methods.
 */
using UnityEngine;

public class Projec : MonoBehaviour
{
    public bool enemyBullet;
    public int damage;
    public float speed;
    float lifetime;
    void Update()
    {
        transform.position += transform.localRotation * Vector3.right * speed * Time.deltaTime;
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (enemyBullet)
        {
            // The player is checked before Home, so a collider that has both counts only as a
            // player hit.
            if (coll.GetComponent<PlayerMove>() != null)
            {
                HitPlayer();
            }
            else if (coll.GetComponent<Home>() != null)
            {
                HitHouse(coll.GetComponent<Home>());
            }
        }
        else if (coll.GetComponent<Enemy>() != null)
        {
            HitEnemy(coll.GetComponent<Enemy>());
            Debug.Log("enemy hit");
        }
        if (coll.gameObject.tag == "Planet")
        {
            HitPlanet();
        }

    }
    public virtual void HitPlanet()
    {
        Destroy(gameObject);
    }
    public virtual void HitPlayer() { }

    public virtual void HitHouse(Home home) { }

    /// <summary>
    /// Applies the damage but leaves the bullet alive.
    /// </summary>
    public virtual void HitEnemy(Enemy enemy)
    {
        enemy.takeDamage(damage);
    }
}
