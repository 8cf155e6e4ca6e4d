/*
 * Fires six-bullet volleys on a timer and moves the bullets itself. Start repeats Shoot by name at
 * firingrate. Each Shoot replaces all six slots with new bullets. Each bullet is turned up to 30
 * degrees off the gun's facing. Update slides every live bullet along its local left axis. It can
 * also swing the gun around the world origin.
 */
using UnityEngine;

public class Shotgun : WeaponComponent
{
    public bool fire;

    public float bulletSpeed = 5;

    public bool continousFire = true;

    public Rigidbody2D bullet;

    public float timeUntillShooting;

    public float firingrate;

    Rigidbody2D[] bullets;

    public bool orbitPlanet;

    void Start()
    {
        if (continousFire)
        {
            InvokeRepeating("Shoot", timeUntillShooting, firingrate);
        }

        bullets = new Rigidbody2D[6];
    }


    void Update()
    {
        for (int i = 0; i < bullets.Length; i++)
        {
            if (bullets[i] != null)
            {
                bullets[i].transform.position += bullets[i].transform.rotation * Vector3.left * bulletSpeed * Time.deltaTime;
            }
        }

        if (orbitPlanet)
        {
            // Orbits at 10 degrees per second around the z axis through the world origin.
            transform.RotateAround(Vector3.zero, Vector3.forward, 10f * Time.deltaTime);
        }
    }

    void Shoot()
    {
        for (int i = 0; i < bullets.Length; i++)
        {
            
            // The previous volley's references are lost here, so those bullets stop being moved.
            bullets[i] = Instantiate(bullet, transform.position, transform.rotation);

            // The spread is uniform within plus or minus 30 degrees of the gun's z angle.
            bullets[i].transform.rotation = Quaternion.Euler(0, 0, transform.rotation.eulerAngles.z + Random.Range(-30f, 30f));
        }

        fire = enabled;

    }

    public override void Activate()
    {
    }

    public override void PassiveOn()
    {
    }

    public override void PassiveOff()
    {
    }
}
