/*
 * Turns on freeze damage and adds added_damage_percentage to the freeze bonus total on
 * Addon_manager, which Addon_ice_core_2_support also adds to at level 3; each Activate adds it
 * again.
 */
using UnityEngine;
using Kryz.CharacterStats;
using Dorsatra.Roguelike.TopDown_Custom;

public class Addon_ice_loop : Addon_base
{
    public int added_damage_percentage = 5;


    public override void Activate(TopDown_custom_myCharacter player)
    {
        base.Activate(player);

        Addon_manager.instance.ice_freeze_damage_on = true;
        Addon_manager.instance.ice_freeze_added_final_percentage += added_damage_percentage;
    }

    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();

        Addon_manager.instance.addon_ice_loop = this;
    }
}
