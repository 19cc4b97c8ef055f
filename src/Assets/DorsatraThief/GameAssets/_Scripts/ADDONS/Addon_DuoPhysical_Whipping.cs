/*
 * Duo addon that, on activation, turns on the chain-duo flag of the elite drone script, but only
 * when the elite drone support addon is present. At level 1 it registers itself on the manager.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using UnityEngine;

public class Addon_Duo_Physical_Whipping : Addon_base
{
    public int whipping_damage = 10;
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
        // Without the elite drone addon, activation does nothing beyond the base call.
        if(Addon_manager.instance.addon_Drone_Core_1_Support_EliteDrone)
        {

   
        Addon_manager.instance.addon_Drone_Core_1_Support_EliteDrone.eliteDroneScript.is_chain_duo_on = true;
        }
    }
    public override void Deactive(TopDown_custom_myCharacter player)
    {
        base.Deactive(player);
    }
    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();

        Addon_manager.instance.Addon_Duo_Physical_Whipping = this;
    }
}
