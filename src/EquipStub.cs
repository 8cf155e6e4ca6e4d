/*
 * Lets a UI element fit one preset component: Equip forwards it to ChassieStats.Equip and ignores
 * whether a socket was found.
 */
using UnityEngine;

public class EquipStub : MonoBehaviour
{
    public AbilityComponent abilityComponent;
    public ChassieStats chassieStats;

    private void Start()
    {
        chassieStats = GameObject.FindGameObjectWithTag("ChassieStats").GetComponent<ChassieStats>();
    }
    public void Equip()
    {
        chassieStats.Equip(abilityComponent);
    }
}
