/*
 * A UI slot that shows the icon of the ability it holds and passes Activate through to it. The
 * held component is reassigned from outside (Chassie, ChassieStats.Equip and Unequip,
 * ShopSpawner), so the icon is refreshed every frame rather than on change.
 */
using UnityEngine;
using UnityEngine.UI;

public class AbilitySocket : MonoBehaviour
{

    Image imageIcon;

    [SerializeField] public AbilityComponent abilityComponent;
    public AbilityComponent.ComponentType holdsComponentType;
    public bool HoldsComponent
    {
        get { return abilityComponent != null; }
        private set { }
    }

    ChassieStats chassieStats;
    private void Start()
    {
        chassieStats = GameObject.FindGameObjectWithTag("ChassieStats").GetComponent<ChassieStats>();

        imageIcon = GetComponent<Image>();
        UpdateIcon();

    }

    public void Activate()
    {
        abilityComponent.Activate();
    }

    private void Update()
    {
        UpdateIcon();
    }

    private void UpdateIcon()
    {
        // An empty socket keeps its old sprite but is made fully transparent.
        if (abilityComponent != null)
        {
            imageIcon.sprite = abilityComponent.icon;
            imageIcon.color = Color.white;
        }
        else imageIcon.color = Color.clear;

    }

}
