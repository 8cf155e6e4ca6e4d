/*
 * Fires bullets on a timer and moves them itself. Start repeats Shoot at fireRate, after
 * timeUntillShooting. Shoot writes each new bullet into a three-slot ring. Each Update pushes
 * every live bullet along its own local up axis at bulletSpeed.
 */
using UnityEngine;

public class Battlerifle : WeaponComponent
{
    public float bulletSpeed = 5.0f;

    public Rigidbody2D bullet;

    public bool continousFire = true;

    public float timeUntillShooting;

    Rigidbody2D[] bullets;

    /// <summary>
    /// Starting equal to the ring length makes the first Shoot wrap to slot 0.
    /// </summary>
    int counter = 3;

    public float fireRate;

    public override void Activate()
    {
    }

    public override void PassiveOff()
    {
    }

    public override void PassiveOn()
    {
    }

    void Start()
    {
        bullets = new Rigidbody2D[3];

        if (continousFire)
        {
            InvokeRepeating("Shoot", timeUntillShooting, fireRate);
        }
    }


    void Update()
    {
        for (int i = 0; i < bullets.Length; i++)
        {
            if (bullets[i] != null)
            {
                bullets[i].transform.position += bullets[i].transform.rotation * Vector3.up * bulletSpeed * Time.deltaTime;
            }
        }
    }

    void Shoot()
    {
        if(counter == bullets.Length)
        {
            counter = 0;
        }

        // Overwriting a slot drops the bullet three shots back, which this Update no longer moves.
        bullets[counter] = Instantiate(bullet, transform.position, transform.rotation);
        counter++;

    }

}
