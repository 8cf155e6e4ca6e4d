/*
 * Fills each shop socket with a new copy of a randomly picked ability. Random.Range excludes its
 * upper bound, so every index of spawnableAbilities can come up; the array must not be empty.
 */
using UnityEngine;

public class ShopSpawner : MonoBehaviour
{
    public AbilitySocket[] abilitySocket;
    public AbilityComponent[] spawnableAbilities;

    void Start()
    {

        for (int i = 0; i < abilitySocket.Length; i++)
        {
            abilitySocket[i].abilityComponent = Instantiate(spawnableAbilities[Random.Range(0, spawnableAbilities.Length)]);
        }


    }
}
