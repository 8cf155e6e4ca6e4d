/*
 * Weapon that spawns one bullet on Activate while its named button is held and the cooldown has
 * run out. The bullet is placed at the owner mech and turned to the mech's shooting angle. An
 * empty button name never fires.
 */
using UnityEngine;

public class Zapper : WeaponComponent
{

    [SerializeField] private GameObject bullet;

    public override void Activate()
    {
        if (buttonName != "" && Input.GetButton(buttonName) && currentCooldown <= 0)
        {
            currentCooldown = cooldown;

            GameObject newBullet = Instantiate(bullet);

            newBullet.transform.position = ownerMech.transform.position;
            newBullet.transform.localRotation = Quaternion.Euler(0, 0, ownerMech.shootingAngle);
        }
    }

    public override void PassiveOff()
    {

    }

    public override void PassiveOn()
    {

    }
}
