/*
 * Each activation adds loop_drone_damage_percentage as a drone-damage bonus through CombatFomulas.
 * The level 1 button registers this addon with Addon_manager.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using BansheeGz.BGDatabase;
using UnityEngine;

public class Addon_drone_loop : Addon_base
{
    public int loop_drone_damage_percentage = 3;

    public override void Activate(TopDown_custom_myCharacter player)
    {
        base.Activate(player);
        CombatFomulas.Drone_damageUpBonus_modifier(loop_drone_damage_percentage);
    }
    
    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();
        Addon_manager.instance.addon_drone_loop = this;
    }
}
