/*
 * Base for every equippable ability. ChassieStats calls PassiveOn when a component is fitted,
 * PlayerMove calls Activate on each equipped component every frame, and the cooldown timer shared
 * by all abilities runs down here.
 */
using UnityEngine;

public abstract class AbilityComponent : MonoBehaviour
{

    public enum ComponentType
    {
        NotDefined,
        Wheel,
        Weapon,
        Special
    }

    public ComponentType socketType;
    public string buttonName;
    public PlayerMove ownerMech;
    public float cooldown;
    public float currentCooldown;
    public Sprite icon;

    public abstract void Activate();
    public abstract void PassiveOn();
    public abstract void PassiveOff();
    private void Update()
    {
        // The timer counts down only while it is positive, so it can end slightly below zero;
        // abilities treat any value at or below zero as ready.
        if (currentCooldown > 0)
        {
            currentCooldown -= Time.deltaTime;
        }
    }
}
