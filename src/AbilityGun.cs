/*
 * A weapon that spawns one bullet prefab at the owning mech's position and rotation and restarts
 * its cooldown. It fires only while its button is held and the cooldown has run out.
 */
using UnityEngine;

public class AbilityGun : WeaponComponent
{
    [SerializeField] private GameObject bullet;
    public override void Activate()
    {
        // An empty buttonName leaves the gun unable to fire.
        if (buttonName != "" && Input.GetButton(buttonName))
        {
            if (currentCooldown <= 0)
            {
                currentCooldown = cooldown;
                var newBullet = GameObject.Instantiate(bullet);
                newBullet.transform.position = ownerMech.transform.position;
                newBullet.transform.rotation = ownerMech.transform.rotation;
            }
        }
    }
    public override void PassiveOn() { }
    public override void PassiveOff() { }
}
