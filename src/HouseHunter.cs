/*
 * Base for enemies that walk around the planet toward a house and then attack it on a timer. They
 * start on the half of the orbit away from a point 90 degrees ahead of the planet's rotation and
 * walk the shorter way toward it. Touching a Home stops them; after that they turn with the planet
 * and call the subclass's Attack every coolDown seconds.
 */
using UnityEngine;

public abstract class HouseHunter : EntityMove
{
    float targetValue;
    private float speed = 25;
    protected bool directionNegative;
    bool stopTime = false;
    bool attackMode = false;
    [SerializeField] float coolDown;
    private float currentCoolDown;
    protected Home target;

    private void Awake()
    {
        // attatchedPlanet is read here, so it has to be assigned before Awake runs.
        targetValue = attatchedPlanet.RotationDeg + 90.0f;
        // The start lands 90 to 270 degrees past the target. For example, target 90 and
        // Random.value 0.5 give (90 + 180 + 90 - 90) % 360 = 270.
        moveRotation = ((Random.value * 180) + 180 + targetValue - 90) % 360;
        currentCoolDown = coolDown;


        // This picks the shorter way round. Target 90 and start 216 differ by 126, so the value is
        // true; the target is not larger, so the hunter walks toward lower angles, and its sprite
        // is flipped.
        directionNegative = Mathf.Abs(targetValue - moveRotation) < 180;
        if (targetValue > moveRotation)
        {
            directionNegative = !directionNegative;
        }

        if (directionNegative)
        {
            GetComponentInChildren<SpriteRenderer>().flipX = true;
        }


        // Places and turns the hunter on its orbit right away instead of waiting for the first
        // Update.
        UpdateOrbitPosition();
        UpdateRotation();
    }

    void Start()
    {
        base.Start();
    }
    public override void Move()
    {


        targetValue = attatchedPlanet.RotationDeg + 90.0f;
        if (!stopTime)
        {
            if (directionNegative)
            {
                moveRotation -= speed * Time.deltaTime;
            }
            else moveRotation += speed * Time.deltaTime;
        }
        else

        {
            // usesGravity is never set for hunters, so the planet's spin is added here to keep
            // them on the house.
            moveRotation += attatchedPlanet.spinSpeedDeg * Time.deltaTime;

            // The timer starts at coolDown, so the first attack fires on the first frame after
            // arrival.
            currentCoolDown += Time.deltaTime;

            if (currentCoolDown > coolDown)
            {
                Attack(target);
                currentCoolDown = 0;


            }

        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        Home home = col.GetComponent<Home>();
        if (home != null)
        {
            // Only Home colliders stop the hunter, and target is set after ArrivedAction runs.
            stopTime = true;
            ArrivedAction(col);
            target = home;



        }

    }


    public abstract void ArrivedAction(Collider2D col);
    public override void Act()
    {

    }

    public abstract void Attack(Home home);

}
