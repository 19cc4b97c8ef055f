/*
 * Applies a drone-damage bonus through CombatFomulas on activation. On level-ups it adds physical
 * and summon attack bonuses at level 2 and a move-speed bonus at level 3.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using BansheeGz.BGDatabase;
using UnityEngine;

public class Addon_drone_Support_1 : Addon_base
{
    public int droneDamageUpPercentage = 15;

    public int level_2_physicalDamageUpPercentage = 7;
    public int level_2_summonDamageUpPercentage = 7;
    public int level_3_movepeed_percentage = 10;
    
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
        CombatFomulas.Drone_damageUpBonus_modifier(droneDamageUpPercentage);
    }
    
    public override void Level_up_and_set_value(int level)
    {
        base.Level_up_and_set_value(level);

        // addon_level is read after the base call. Level 1 and any level above 3 match neither
        // branch, so they add no bonus here.
        if (addon_level == 2)
        {
            CombatFomulas.Physical_attack_bonus_modifier(level_2_physicalDamageUpPercentage);
            CombatFomulas.Call_attack_bonus_modifier(level_2_summonDamageUpPercentage);
        }
        else if(addon_level == 3)
        {
            CombatFomulas.Add_moveSpeed_bonus_up(level_3_movepeed_percentage);
        }
    }

    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();
        Addon_manager.instance.addon_Drone_Support_1 = this;
    }
}
