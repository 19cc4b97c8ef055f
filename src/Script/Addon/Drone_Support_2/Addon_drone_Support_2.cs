/*
 * Shortens reload time through CombatFomulas when activated. On level-ups it adds a summon attack
 * bonus at level 2 and a physical attack bonus at level 3.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using BansheeGz.BGDatabase;
using UnityEngine;

public class Addon_drone_Support_2 : Addon_base
{
    public int level_1_batteryChargeSpeedBonus_percentage = 10;

    public int level_2_callAmounts_bonus_value = 1;
    public int level_2_callDamage_bonus_value = 20;

    
    public int level_3_projectileAmounts_bonus_value = 1;
    public int level_3_physicalDamage_bonus_value = 20;

    public override void Activate(TopDown_custom_myCharacter player)
    {
        base.Activate(player);
        Upgrade_drone();
    }

    public override void Deactive(TopDown_custom_myCharacter player)
    {
        base.Deactive(player);
    }

    /// <summary>
    /// Each call passes level_1_batteryChargeSpeedBonus_percentage to Add_reload_time_down, and
    /// Activate makes one such call.
    /// </summary>
    public void Upgrade_drone()
    {
        CombatFomulas.Add_reload_time_down(level_1_batteryChargeSpeedBonus_percentage);
    }

    public override void Level_up_and_set_value(int level)
    {
        base.Level_up_and_set_value(level);

        // Only levels 2 and 3 take a branch. The level argument itself is not read here;
        // addon_level decides.
        if (addon_level == 2)
        {
            CombatFomulas.Call_attack_bonus_modifier(level_2_callDamage_bonus_value);
        }
        else if(addon_level == 3)
        {
            CombatFomulas.Physical_attack_bonus_modifier(level_3_physicalDamage_bonus_value);
        }
    }

    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();
        Addon_manager.instance.addon_Drone_Support_2 = this;
    }
}
