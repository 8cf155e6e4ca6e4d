/*
 * A house hunter that, on each attack, spawns a kleggo at its own position, turned 90 degrees
 * clockwise from its own facing.
 */
using UnityEngine;

public class Dreggo : HouseHunter
{

    [SerializeField] GameObject kleggo;

    public override void ArrivedAction(Collider2D col)
    {
    }
    public override void Attack(Home home)
    {
        Vector3 turn = this.transform.rotation.eulerAngles;
        turn = new Vector3(turn.x, turn.y, turn.z - 90);
        GameObject.Instantiate(kleggo, this.transform.position, Quaternion.Euler(turn));

    }
}
