/*
 * Duo addon whose activation sets the status effect manager's poison explosion max timer to 0.3
 * seconds. Selecting it at level 1 registers it on the manager.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using UnityEngine;

public class Addon_Duo_Elemental_PoisonOfRuin : Addon_base
{
    public int poisonOfRuinActiveStack = 3;
    public int max_count;
    public float distance = 5f;

    private void Awake()
    {
    }
    public override void Setting_addon_values()
    {
        base.Setting_addon_values();
    }
    public override void Activate(TopDown_custom_myCharacter player)
    {
        base.Activate(player);
        Set_Ruin();
    }

    public void Set_Ruin()
    {
        // A fixed value: it does not depend on level or on any field of this addon.
        Status_effect_manager.instance.poison_explosion_maxTimer = 0.3f;
    }
    public override void Deactive(TopDown_custom_myCharacter player)
    {
        base.Deactive(player);
    }
    public override void Activate_level_1_button()
    {
        Addon_manager.instance.Addon_Duo_Elemental_PoisonOfRuin = this;
        base.Activate_level_1_button();
    }
}
