/*
 * Base for anything that walks around a planet in 2D. Position is kept as an angle, moveRotation,
 * plus a distance from the planet centre. Each frame the subclass's Move changes the angle, the
 * object is placed on that circle and Act runs. When usesGravity is on, the object then falls
 * toward the centre until it lands, and afterwards it rides the planet's spin; finally it is
 * turned to face away from the centre.
 */
using UnityEngine;

[DisallowMultipleComponent]
public abstract class EntityMove : MonoBehaviour
{
    public Planet attatchedPlanet;
    public Transform floor;

    protected float moveRotation;
    private float offsetFromGround;
    protected bool hasCollision;
    protected bool usesGravity;
    Vector3 towardsCenter;



    public EntityMove() { }
    public EntityMove(Planet p)
    {
        attatchedPlanet = p;
    }


    protected void Start()
    {
        // The gap between this object and its floor transform is the height it keeps above the
        // planet surface, so floor must be assigned.
        offsetFromGround = Vector3.Distance(transform.position, floor.position);
        hasCollision = false;
    }

    protected void Update()
    {
        Move();
        UpdateOrbitPosition();
        Act();

        towardsCenter = (attatchedPlanet.transform.position - transform.position).normalized;

        if (usesGravity)
        {
            if (!hasCollision)
            {


                // Falls at a constant Constants.gravity units per second, not at an accelerating
                // speed.
                transform.position = transform.position + towardsCenter * Constants.gravity * Time.deltaTime;

                CollisionWithPlanet();

            }

            SpinWithPlanet();
        }


        UpdateRotation();
    }
    protected void UpdateRotation()
    {
        // Gives the angle of the outward direction. For an object straight above the centre,
        // towardsCenter is (0,-1), atan2 gives -90, and adding 180 gives 90.
        float angle = Mathf.Atan2(towardsCenter.y, towardsCenter.x) * Mathf.Rad2Deg;

        transform.rotation = Quaternion.Euler(0, 0, angle + 180);
    }

    protected void UpdateOrbitPosition()
    {
        // Keeps the current distance and only changes the angle: moveRotation 90 at distance 10
        // puts the object 10 units above the planet centre.
        float distance = Vector3.Distance(attatchedPlanet.transform.position, transform.position);

        transform.position = attatchedPlanet.transform.position + new Vector3(Mathf.Cos(moveRotation * Mathf.Deg2Rad), Mathf.Sin(moveRotation * Mathf.Deg2Rad), 0.0f) * distance;
    }

    void CollisionWithPlanet()
    {
        if (Vector3.Distance(attatchedPlanet.transform.position, transform.position) < attatchedPlanet.radius + offsetFromGround)
        {
            // Sets the position to the outward direction scaled by radius plus offset and latches
            // hasCollision, which stops the falling from then on.
            transform.position = towardsCenter * -1f * (attatchedPlanet.radius + offsetFromGround);
            hasCollision = true;
        }
    }
    void SpinWithPlanet()
    {
        if (hasCollision)
            moveRotation += attatchedPlanet.spinSpeedDeg * Time.deltaTime;
    }

    public abstract void Move();
    public abstract void Act();
}
