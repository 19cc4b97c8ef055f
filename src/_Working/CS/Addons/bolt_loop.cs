/*
 * Activation adds loop_damageUp_percentage (default 3) to the bolt damage bonus, and the level-1
 * button registers this addon in Addon_manager.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using UnityEngine;

public class Addon_bolt_loop : Addon_base
{
    public int loop_damageUp_percentage = 3;

    public override void Activate(TopDown_custom_myCharacter player)
    {
        base.Activate(player);
        
        CombatFomulas.Bolt_damageUpBonus_modifier(loop_damageUp_percentage);
    }

    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();
        Addon_manager.instance.addon_bolt_loop = this;
    }

}
