/*
 * Drives a gamepad menu laid out as a 3 by 5 grid. Row 0 holds the chassie's equipped sockets, row
 * 1 the stash, and row 2 the shop. Update turns changes in the raw axes into single steps of a
 * selection marker. ButtonA's action depends on the row: it unequips in row 0, equips in row 1 and
 * buys in row 2. ButtonB sells in row 1. After any change to the stash, SaveStash copies row 1
 * back into ChassieStats.
 */
using UnityEngine;

public class UINavigator : MonoBehaviour
{
    public GameObject selection;

    public GameObject[,] UIelements;

    public GameObject[] UIelementsStash;
    public GameObject[] UIelementsShop;

    float previousHorizontal;
    float previousVertical;

    ChassieStats chassieStats;
    public Chassie chassie;
    
    int indexX = 0;
    int indexY = 0;

    void Start()
    {
        UIelements = new GameObject[3, 5];
        chassieStats =
        GameObject.FindGameObjectWithTag("ChassieStats").GetComponent<ChassieStats>();

        //save chassie elements
        for (var i = 0; i < chassie.abilitySockets.Length; i++)
        {
            // Empty sockets leave null cells, which the horizontal moves skip. The chassie may
            // have at most five sockets.
            if(chassie.abilitySockets[i] != null)
            {
                UIelements[0,i] = chassie.abilitySockets[i].gameObject;
            }
        }

        //Copy stash elements
        for (var i = 0; i < UIelements.GetLength(1); i++)
        {
            // UIelementsStash, UIelementsShop and stashAbilityComponents each need at least five
            // entries.
            UIelements[1, i] = UIelementsStash[i];

            if(chassieStats.stashAbilityComponents[i] != null)
            {
                UIelements[1, i].GetComponentInChildren<AbilitySocket>().abilityComponent =
                chassieStats.stashAbilityComponents[i];
            }
            
        }

        //Copy shop elements
        for (var i = 0; i < UIelements.GetLength(1); i++)
        {
            UIelements[2, i] = UIelementsShop[i];
        }

        // The marker starts on cell [0,0], so the first ability socket must exist.
        selection.transform.position = UIelements[0, 0].transform.position;
    }

    void Update()
    {
        // A move fires only when the raw axis differs from last frame and is non-zero. Holding
        // right gives one MoveRight (0 to 1), then nothing while it stays at 1. Going from 1
        // straight to -1 gives one MoveLeft.
        float horizontal = Input.GetAxisRaw("Horizontal");
        float vertical = Input.GetAxisRaw("Vertical");

        // Move Horizontal
        if(horizontal != 0)
        if(previousHorizontal < horizontal)
        {
            MoveRight();
            
        } else if(previousHorizontal > horizontal){

            MoveLeft();
            
        }

        // Move Vertical
        if (vertical != 0)
        if (previousVertical < vertical)
        {

            MoveUp();
            
        }
        else if (previousVertical > vertical)
        {

            MoveDown();
            
        }

        // Use Menu
        if (Input.GetButtonDown("ButtonA"))
        {
            if (indexY == 2)
            {
                ShopAbility();
            } else if(indexY == 1)
            {
                EquipAbility();
            } else if (indexY == 0)
            {
                UnequipAbility();
            }
        }
        
        // Sell abilityComponent
        if (Input.GetButtonDown("ButtonB") && indexY == 1)
        {
            SellAbility();
        }

        // Storing these values after the checks is what makes each held direction count once.
        previousHorizontal = horizontal;
        previousVertical = vertical;
    }

    void SellAbility()
    {
        AbilitySocket original = UIelements[indexY, indexX].GetComponentInChildren<AbilitySocket>();

        if (original.abilityComponent != null)
        {
            // Selling destroys the component's object and empties the cell, then saves the stash.
            Destroy(original.abilityComponent.gameObject);
            original.abilityComponent = null;

            SaveStash();
        }

    }

    void SaveStash()
    {
        // Row 1 is read in column order into an array sized like the stored stash, so that length
        // must not exceed five.
        AbilityComponent[] stash = new AbilityComponent[chassieStats.stashAbilityComponents.Length];
        
        for (int i = 0; i < stash.Length; i++)
        {
            stash[i] = UIelements[1, i].GetComponentInChildren<AbilitySocket>().abilityComponent;
        }

        chassieStats.UpdateStash(stash);
    }

    void ShopAbility()
    {
        AbilitySocket original = UIelements[indexY, indexX].GetComponentInChildren<AbilitySocket>();

        // An empty shop cell has nothing to buy.
        if (original.abilityComponent == null)
            return;

        AbilitySocket stash;

        // A purchase goes to the first empty stash cell from the left. DontDestroyOnLoad keeps its
        // object across scene loads. If every cell is full, the shop cell keeps the item and only
        // a log line is written.
        for (int i = 0; i < UIelements.GetLength(1); i++)
        {
            
            stash = UIelements[1, i].GetComponentInChildren<AbilitySocket>();

            if(stash.abilityComponent == null)
            {
                stash.abilityComponent = original.abilityComponent;
                original.abilityComponent = null;
                DontDestroyOnLoad(stash.abilityComponent);

                SaveStash();

                return;
            }
        }

        Debug.Log("ERROR: NO SPACE IN STASH!");
    }

    void EquipAbility()
    {
        AbilitySocket original = UIelements[indexY, indexX].GetComponentInChildren<AbilitySocket>();

        if (original.abilityComponent != null)
        {
            var success = chassieStats.Equip(original.abilityComponent);

            // The stash cell is cleared only if ChassieStats accepted the equip.
            if (success)
            {
                original.abilityComponent = null;
                SaveStash();

            }
        }
    }

    void UnequipAbility()
    {
        AbilitySocket original = UIelements[indexY, indexX].GetComponentInChildren<AbilitySocket>();

        if(original.abilityComponent != null)
        {
            AbilitySocket stash;

            for (int i = 0; i < UIelements.GetLength(1); i++)
            {

                stash = UIelements[1, i].GetComponentInChildren<AbilitySocket>();

                if (stash.abilityComponent == null)
                {
                    stash.abilityComponent = original.abilityComponent;
                    // The unequipped component gets PassiveOff. Its chassie slot is found by
                    // column, so column index must match the index in abilityComponents.
                    stash.abilityComponent.PassiveOff();
                    original.abilityComponent = null;
                    chassieStats.abilityComponents[indexX] = null;

                    SaveStash();

                    return;
                }
            }
        }
        
    }

    //Movement

    void MoveLeft()
    {
        // The do-while wraps from column 0 to column 4 and skips null cells. The row needs at
        // least one non-null cell for the loop to end.
        do
        {
            
            indexX--;

            if (indexX <= -1)
            {
                indexX = UIelements.GetLength(1) - 1;
            }

        } while (UIelements[indexY, indexX] == null);
        UpdateSelectionPosition();
    }

    void MoveRight()
    {
        do
        {
            indexX++;

            if (indexX >= UIelements.GetLength(1))
            {
                indexX = 0;
            }
        } while (UIelements[indexY, indexX] == null);
        UpdateSelectionPosition();
    }

    void MoveUp()
    {
        indexY--;

        // Row 0 can have gaps, so landing on it resets the column to 0. From row 0, moving up
        // wraps -1 to row 2 and keeps the column.
        if(indexY == 0)
        {
            indexX = 0;
        }

        if (indexY <= -1)
        {
            indexY = UIelements.GetLength(0) - 1;
        }
        UpdateSelectionPosition();
    }

    void MoveDown()
    {
        indexY++;

        if (indexY >= UIelements.GetLength(0))
        {
            indexY = 0;
            // Wrapping from row 2 down to row 0 also resets the column for the same reason.
            indexX = 0;
        }
        UpdateSelectionPosition();
    }

    void UpdateSelectionPosition()
    {
        selection.transform.position = UIelements[indexY, indexX].transform.position;
    }
}
