/*
 * Base for weapon abilities: Start sets socketType to Weapon. It also holds a sprite.
 */
using UnityEngine;

public abstract class WeaponComponent : AbilityComponent
{

    public Sprite sprite;

    private void Start()
    {
        socketType = ComponentType.Weapon;
    }
}
