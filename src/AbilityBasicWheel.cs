/*
 * A wheel ability that works only passively: fitting it raises the shared move speed by speedBuff,
 * and removing it takes the same amount back off.
 */
using UnityEngine;

public class AbilityBasicWheel : WheelComponent
{
    [SerializeField] float speedBuff = 5;
    public override void Activate()
    {

    }

    public override void PassiveOff()
    {
        chassieStats.moveSpeed -= speedBuff;
        Debug.Log("Remove speed");

    }

    public override void PassiveOn()
    {
        chassieStats.moveSpeed += speedBuff;
        Debug.Log("Add speed");
    }

}
