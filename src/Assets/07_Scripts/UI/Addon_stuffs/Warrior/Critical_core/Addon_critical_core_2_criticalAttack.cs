/*
 * Applies critical, attack-speed, health and damage-split modifiers as the add-on levels, with no
 * projectiles of its own. On Activate, level 1 adds critical chance and critical damage keyed by
 * this add-on. Levels 2 to 4 add further modifiers in Level_up_and_set_value. Deactive removes
 * everything keyed by this add-on and the two level 2 modifiers stored in fields.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using Kryz.CharacterStats;
using UnityEngine;

public class Addon_critical_core_2_criticalAttack : Addon_base
{
    public int level_1_critical_chance_percentage = 15;
    public int level_1_critical_damage_percentage = 50;

    /// <summary>
    /// This value is negative, so the level 2 health modifier lowers max health while attack speed
    /// rises.
    /// </summary>
    public int level_2_maxHealthPenalty = -20;
    public int level_2_atkSpeedPercentage = 25;
    StatModifier level_2_maxHealth_modifier;
    StatModifier level_2_atkSpeed_modifier;

    public int level_3_normal_attack_bonus_percentage = 20;
    public int level_3_elemental_attack_penalty_percentage = 15;

    public int level_4_critical_chance_percentage = 15;
    public int level_4_critical_damage_percentage = 30;
    public int level_4_normalDamagePercentage = 10;
    public int level_4_elementalDamage_penalty = 20;

    public override void Activate(TopDown_custom_myCharacter player)
    {
        base.Activate(player);
        CombatFomulas.Add_critical_chance(this, level_1_critical_chance_percentage);
        CombatFomulas.Add_critical_damage_multiple(this, level_1_critical_damage_percentage);
        
    }

    public override void Deactive(TopDown_custom_myCharacter player)
    {
        base.Deactive(player);
        CombatFomulas.Remove_critical_chance(this);
        CombatFomulas.Remove_critical_multiple(this);
        player.Remove_special_attack_damage_penalty(this);
        player.Remove_normal_attack_damage_increase(this);
        CombatFomulas.Remove_atk_speed_bonus_up(level_2_atkSpeed_modifier);
        CombatFomulas.Remove_health_bonus_up(level_2_maxHealth_modifier);
    }

    public override void Level_up_and_set_value(int level)
    {
        base.Level_up_and_set_value(level);

        if(addon_level == 2)
        {
            level_2_atkSpeed_modifier = CombatFomulas.Add_atk_speed_bonus_up(level_2_atkSpeedPercentage);
            level_2_maxHealth_modifier = CombatFomulas.Add_health_bonus_up(level_2_maxHealthPenalty);
        }
        else if (addon_level == 3)
        {
            // Level 3 raises normal-attack damage and lowers special-attack damage, both keyed by
            // this add-on so Deactive can remove them through the player methods.
            TopDown_custom_myCharacter.instance.Add_normal_attack_damage_increase(level_3_normal_attack_bonus_percentage, this);
            TopDown_custom_myCharacter.instance.Add_special_attack_damage_penalty(level_3_elemental_attack_penalty_percentage, this);
        }
        else if (addon_level == 4)
        {
            // Level 4 adds a second set of critical and damage-split entries under the same key,
            // on top of those added at levels 1 and 3.
            CombatFomulas.Add_critical_chance(this, level_4_critical_chance_percentage);
            CombatFomulas.Add_critical_damage_multiple(this, level_4_critical_damage_percentage);

            TopDown_custom_myCharacter.instance.Add_normal_attack_damage_increase(level_4_normalDamagePercentage, this);
            TopDown_custom_myCharacter.instance.Add_special_attack_damage_penalty(level_4_elementalDamage_penalty, this);
        }
    }

    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();
        // Registers this instance on Addon_manager so other code can reach it.
        Addon_manager.instance.addon_critical_core_2_criticalAttack = this;
    }
}
