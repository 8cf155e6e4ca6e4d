/*
 * Walks an entity around its planet, starting from a random angle, toward a point 90 degrees ahead
 * of the planet's current rotation. After its first trigger contact it locks onto that point and
 * follows the planet's turning.
 */
using UnityEngine;

public class AlienMove : EntityMove
{
    float targetValue;
    private float speed = 25;
    bool directionNegative;
    bool stopTime = false;

    private void Start()
    {
        base.Start();

        moveRotation = Random.value * 360;

        targetValue = (attatchedPlanet.RotationDeg + 90.0f) % 360;

        // This picks the shorter way round. For example, target 100 and start 300 differ by 200,
        // so the value is false; the target is smaller, so it stays false, and the angle grows the
        // 160 degrees toward 460, which is the same point as 100.
        directionNegative = Mathf.Abs(targetValue - moveRotation) < 180;
        if (targetValue > moveRotation)
        {
            directionNegative = !directionNegative;

        }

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
                // Any trigger stops it, and from then on the angle is rewritten each frame instead
                // of being stepped.
                moveRotation = targetValue;
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        stopTime = true;

    }
    public override void Act()
    {

    }
}
