/*
 * Activation adds a 15% bolt damage bonus; level 2 adds a 20 elemental attack bonus and level 3 a
 * 20 call attack bonus, each through CombatFomulas, and the level-1 button registers the addon.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using UnityEngine;

public class Addon_bolt_sub_1 : Addon_base
{
    public int level_1_upgrade_damage_percentage = 15;
    public int level_2_elementalDamage_bonus = 20;
    public int level_3_callDamage_bonus = 20;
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
        CombatFomulas.Bolt_damageUpBonus_modifier(level_1_upgrade_damage_percentage);
    }

    public override void Level_up_and_set_value(int level)
    {
        base.Level_up_and_set_value(level);
        
        // Each branch applies its bonus once, on the call that reaches that exact level.
        if (addon_level == 2)
        {
            CombatFomulas.Elemental_attack_bonus_modifier(level_2_elementalDamage_bonus);
        }
        else if (addon_level == 3)
        {
            CombatFomulas.Call_attack_bonus_modifier(level_3_callDamage_bonus);
        }
    }

    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();
        Addon_manager.instance.addon_bolt_sub_1 = this;
    }

}
