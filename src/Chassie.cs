/*
 * Links the persistent ChassieStats to this scene's sockets. Each socket is filled from the stored
 * component at the same index, and the sockets are handed back so that Equip and Unequip act on
 * them.
 */
using UnityEngine;

public class Chassie : MonoBehaviour
{
    public ChassieStats chassieStats;
    public AbilitySocket[] abilitySockets;

    void Start()
    {
        chassieStats = GameObject.FindGameObjectWithTag("ChassieStats").GetComponent<ChassieStats>();

        // ChassieStats' arrays must be at least as long as abilitySockets here.
        for (int i = 0; i < abilitySockets.Length; i++)
        {
            abilitySockets[i].abilityComponent = chassieStats.abilityComponents[i];

            chassieStats.abilitySockets[i] = abilitySockets[i];

        }
    }
}
