/*
 * Holds the mech's build across scene loads: move speed, health, the equipped components by slot
 * and a five-slot stash. The first instance becomes persistent, and any later one destroys itself.
 * Scene objects find it by the ChassieStats tag. Chassie points abilitySockets at the current
 * scene's sockets, Equip fills the first free matching socket, and the player registers itself
 * through SetOwnerMech so that weapons spawn from it.
 */
using UnityEngine;

public class ChassieStats : MonoBehaviour
{
    public float moveSpeed;
    public int health;
    public PlayerMove player;
    public AbilitySocket[] abilitySockets;
    public AbilityComponent[] abilityComponents;
    public AbilityComponent[] stashAbilityComponents;

    public AbilityComponent startWeaponPrefab;
    /// <summary>
    /// The flag is static, so it survives scene loads and records that a persistent instance
    /// already exists.
    /// </summary>
    private static bool singelton;
    private void Awake()
    {
        if (!singelton)
        {
            singelton = true;

            DontDestroyOnLoad(this.gameObject);
            // The array is sized from the inspector-assigned abilitySockets. The start weapon goes
            // into index 1, so at least two sockets are required.
            abilityComponents = new AbilityComponent[abilitySockets.Length];
            stashAbilityComponents = new AbilityComponent[5];

            AbilityComponent newAbility = Instantiate(startWeaponPrefab);
            // The spawned start weapon is kept alive across loads along with this object.
            DontDestroyOnLoad(newAbility);
            abilityComponents[1] = newAbility;
        }
        else DestroyImmediate(gameObject);
    }

    public bool Equip(AbilityComponent abilityComponent)
    {

        // Scans in socket order and takes the first empty socket whose type matches. For example,
        // with sockets Wheel, Weapon, Weapon and the first Weapon socket full, a weapon lands in
        // index 2. When no socket fits it returns false and leaves the component unequipped.
        for (int i = 0; i < abilitySockets.Length; i++)
        {
            if (abilitySockets[i].abilityComponent == null)
            {
                if (abilitySockets[i].holdsComponentType == abilityComponent.socketType)
                {
                    Debug.Log("Matching socket " + i + "/" +abilitySockets.Length);
                    abilityComponents[i] = abilityComponent;
                    abilitySockets[i].abilityComponent = abilityComponent;

                    abilitySockets[i].abilityComponent.PassiveOn();
                    return true;
                }
            }

        }
        return false;
    }

    public void UpdateStash(AbilityComponent[] saveAbilityComponents)
    {
        // Copies the first five entries, so the given array must have at least that many.
        for (int i = 0; i < stashAbilityComponents.Length; i++)
        {
            stashAbilityComponents[i] = saveAbilityComponents[i];
        }
    }

    public AbilityComponent Unequip(int index)
    {
        AbilityComponent ac = abilitySockets[index].abilityComponent;
        abilitySockets[index].abilityComponent = null;
        return ac;
    }

    public void SetOwnerMech(PlayerMove ownerMech)
    {
        // Empty slots are skipped. The player's Start calls this so that guns spawn bullets at the
        // current player.
        for (int i = 0; i < abilityComponents.Length; i++)
        {
            if (abilityComponents[i] != null)
            {
                abilityComponents[i].ownerMech = ownerMech;
            }
        }
    }
}
