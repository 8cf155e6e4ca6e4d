/*
 * A player whose body tilts as it steers. Horizontal input turns it around the planet at a fixed
 * 50 degrees per second and pushes a tilt value that is clamped to the range -50 to 50 and pulled
 * back toward zero; the shooting angle follows both.
 */
using UnityEngine;

public class JigglyPlayer : PlayerMove
{
    GameObject rotator;
    public float jiggleValue;
    // Start is called before the first frame update
    void Start()
    {
        // PlayerMove.Start is private, so this call resolves to EntityMove.Start, and the
        // ChassieStats lookup and registration are repeated below.
        base.Start();

        this.chassieStats = GameObject.FindGameObjectWithTag("ChassieStats").GetComponent<ChassieStats>();
        Debug.Log(this.chassieStats + " in med detta pls");
        chassieStats.player = this;
        chassieStats.SetOwnerMech(this);
        rotator = GameObject.FindGameObjectWithTag("jiggly");
        this.usesGravity = true;
    }

    public float jiggleParameter = 100f;
    public override void Move()
    {
        moveRotation += 50 * Time.deltaTime * Input.GetAxisRaw("Horizontal") * -1;
        jiggleValue += 100 * Time.deltaTime * Input.GetAxisRaw("Horizontal");

        if (jiggleValue < -50)
            jiggleValue = -50;
        if (jiggleValue > 50)
            jiggleValue = 50;

        if (jiggleValue < 0)
        {

            // The tilt decays toward zero by jiggleParameter degrees per second. With the default
            // of 100 this matches the input push: at a 0.02-second frame, 2 is added and then 2 is
            // taken off.
            jiggleValue += jiggleParameter * Time.deltaTime;
        }
        else if (jiggleValue >= 0)
        {
            jiggleValue -= jiggleParameter * Time.deltaTime;
        }

        rotator.transform.localRotation = Quaternion.Euler(0, 0, jiggleValue);

        shootingAngle = jiggleValue + moveRotation - 90;
    }
}
