/*
 * A house hunter that deals 1 damage to the house on each attack and plays a short lunge.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Druglas : HouseHunter
{
    private float factor = 1f;

    public override void ArrivedAction(Collider2D col)
    {
    }

    /// <summary>
    /// Shifts the orbit angle 5 degrees in the walking direction, then back after waitTime; factor
    /// is -1 for hunters that walk toward lower angles.
    /// </summary>
    IEnumerator damageAnimation(float waitTime)
    {

        if (directionNegative)
        {
            factor = -1;
        }
        moveRotation += 5 * factor;
        yield return new WaitForSeconds(waitTime);
        moveRotation -= 5 * factor;
        yield return new WaitForSeconds(waitTime);
    }
    public override void Attack(Home home)
    {
        StartCoroutine(damageAnimation(.2f));
        home.takeDamage(1);
    }
}
