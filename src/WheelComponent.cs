/*
 * Base for wheel abilities: Start caches the ChassieStats found by tag for subclasses and sets
 * socketType to Wheel.
 */
using UnityEngine;

public abstract class WheelComponent : AbilityComponent
{

    protected ChassieStats chassieStats;

    void Start()
    {
        chassieStats = GameObject.FindGameObjectWithTag("ChassieStats").GetComponent<ChassieStats>();
        socketType = ComponentType.Wheel;
    }

}
