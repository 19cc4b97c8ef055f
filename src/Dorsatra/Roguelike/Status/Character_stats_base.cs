/*
 * Holds a character's adjustable stats as StatVariable values and applies a selected character's
 * data-table bonuses. The data-table constructor copies base figures such as health, dash and
 * movement values from C_Character_stat_DT and seeds the other stats with fixed starting values,
 * mostly 1 or 0; the parameterless constructor leaves every field null. Set_bonus_stat reads the
 * stored table again, forwards positive bonuses to static CombatFomulas methods, sets the player's
 * life count directly and adds a flat modifier to reroll_count, so it needs the data-table
 * constructor to have run first.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using Kryz.CharacterStats;
using MoreMountains.Tools;
using UnityEngine;

namespace Dorsatra.Roguelike.Status
{
    public class Character_stats_base
    {
        /// <summary>
        /// Kept from the constructor so Set_bonus_stat can read the bonus columns later; it is null
        /// after the parameterless constructor.
        /// </summary>
        public C_Character_stat_DT stat_dt;

        /// <summary>
        /// exp_range_bonus and expGetAmount_bonus start at 1, and coinGet_chance_bonus starts at 0.
        /// </summary>
        public StatVariable exp_range_bonus;
        public StatVariable expGetAmount_bonus;
        public StatVariable coinGet_chance_bonus;


        /// <summary>
        /// base_dash_count starts at 1 and dash_count_bonus at the table's bonus count, while
        /// cooldown, distance, speed and invulnerable time come straight from the table.
        /// </summary>
        public StatVariable base_dash_count;
        public StatVariable dash_count_bonus;
        public StatVariable dash_coolDown;
        public StatVariable dash_distance;
        public StatVariable dash_speed;
        public StatVariable invulnerable_at_dash_time;

        /// <summary>
        /// health_point comes from the table, health_point_bonus and dodge start at 0, and
        /// movement_speed_bonus starts at 1.
        /// </summary>
        public StatVariable dodge_percentage_bonus;
        public StatVariable health_point;
        public StatVariable health_point_bonus;
        public StatVariable movement_speed;
        public StatVariable movement_speed_bonus;
        

        /// <summary>
        /// All five start at 1 in the data-table constructor.
        /// </summary>
        public StatVariable wolf_range_bonus;
        public StatVariable spread_bonus;
        public StatVariable coolDown_bonus; 
        public StatVariable wolf_cool_down_bonus; 
        public StatVariable duration_bonus;

        /// <summary>
        /// All start at 1 except projectile_amounts_bonus and call_amounts_bonus, which start at 0.
        /// </summary>
        public StatVariable reloadSpeed_bonus; // Gun statvariables
        public StatVariable atk_speed_bonus;
        public StatVariable atk_range_bonus;
        public StatVariable remote_bomb_range_bonus;
        public StatVariable projectile_speed_bonus;
        public StatVariable projectile_amounts_bonus;
        public StatVariable call_amounts_bonus;
        public StatVariable turret_atk_speed_bonus;
        public StatVariable moveSpeedWhileAttackingBonus;

        /// <summary>
        /// Starts at 1 and is kept apart from moveSpeedWhileAttackingBonus.
        /// </summary>
        public StatVariable whirlwind_moveSpeed_while_attacking_bonus;

        /// <summary>
        /// All five start at 1.
        /// </summary>
        public StatVariable droneDamageBonus;
        public StatVariable boltDamageBonus;
        public StatVariable rocketRangeBonus;
        public StatVariable knockbackRangeBonus;
        public StatVariable knockbackPowerBonus;

        /// <summary>
        /// Damage bonuses start at 0, except closed_enemy_damage_bonus, which starts at 1.
        /// </summary>
        public StatVariable boss_damage_bonus;
        public StatVariable total_damage_bonus;
        public StatVariable physical_damage_bonus; // attack to enemy physical damage bonus
        public StatVariable call_damage_bonus;
        public StatVariable elemental_damage_bonus; // every element attacks
        public StatVariable elemental_instant_damage_bonus;
        public StatVariable elemental_dot_damage_bonus;
        public StatVariable closed_enemy_damage_bonus;

        /// <summary>
        /// critical_chance starts at 0 and critical_multiple at 10.
        /// </summary>
        public StatVariable critical_chance;
        public StatVariable critical_multiple;
        
        /// <summary>
        /// Every penalty starts at 1.
        /// </summary>
        public StatVariable total_damage_penalty;
        public StatVariable physical_damage_penalty;
        public StatVariable call_damage_penalty;
        public StatVariable elemental_damage_penalty;

        /// <summary>
        /// evasion_point starts at 1, while life_bonus and invulnerable_at_damaged_time come from
        /// the table.
        /// </summary>
        public StatVariable evasion_point;
        public StatVariable life_bonus;
        public StatVariable invulnerable_at_damaged_time;

        /// <summary>
        /// Starts at 0.
        /// </summary>
        public StatVariable skill_cost_bonus;

        /// <summary>
        /// Has a base of 1, and Set_bonus_stat adds the table's reroll bonus on top as a flat
        /// modifier.
        /// </summary>
        public StatVariable reroll_count;

        /// <summary>
        /// Each pick weight starts at 1, so all six begin equal.
        /// </summary>
        public StatVariable bolt_addonPickWeight;
        public StatVariable critical_addonPickWeight;
        public StatVariable bomb_addonPickWeight;
        public StatVariable ice_addonPickWeight;
        public StatVariable drone_addonPickWeight;
        public StatVariable poison_addonPickWeight;


        /// <summary>
        /// Starts at 25.
        /// </summary>
        public StatVariable LegendPopUpWeight;

        /// <summary>
        /// turret_num_bonus starts at 0 and turret_size_bonus at 1; turret_atk_speed_bonus also
        /// starts at 1.
        /// </summary>
        public StatVariable turret_num_bonus;
        public StatVariable turret_size_bonus;

        /// <summary>
        /// Neither constructor creates the hammer and laser stats, so they stay null until
        /// something assigns them.
        /// </summary>
        public StatVariable hammer_range_bonus;
        public StatVariable hammer_damage_bonus;

        public StatVariable laser_range_bonus;
        /// <summary>
        /// Leaves every field null, stat_dt included.
        /// </summary>
        public Character_stats_base() {
        }

        /// <summary>
        /// Stats the table has no column for get fixed starting values, and the order of
        /// assignments does not matter because none of them reads another.
        /// </summary>
        public Character_stats_base(C_Character_stat_DT dataTable)
        {
            stat_dt = dataTable;
            exp_range_bonus = new StatVariable(1f);
            expGetAmount_bonus = new StatVariable(1f);
            coinGet_chance_bonus = new StatVariable(0f);

            knockbackRangeBonus = new StatVariable(1f);
            knockbackPowerBonus = new StatVariable(1f);

            droneDamageBonus = new StatVariable(1f);
            boltDamageBonus = new StatVariable(1f);
            rocketRangeBonus = new StatVariable(1f);

            wolf_range_bonus = new StatVariable(1f);
            // Table numbers are copied as values, so later edits to the table object do not change
            // these stats.
            health_point = new StatVariable(dataTable.F_i_health_point);
            health_point_bonus = new StatVariable(0f);
            dash_count_bonus = new StatVariable((float)dataTable.F_i_dash_bonus_count);
            base_dash_count = new StatVariable(1f);
            dash_coolDown = new StatVariable(dataTable.F_f_dash_coolDown);
            dash_distance = new StatVariable(dataTable.F_f_dash_distance);
            dash_speed = new StatVariable(dataTable.F_f_dash_speed);
            dodge_percentage_bonus = new StatVariable(0f);
            movement_speed = new StatVariable(dataTable.F_f_movement_speed);
            movement_speed_bonus = new StatVariable(1f);
            moveSpeedWhileAttackingBonus = new StatVariable(1f);
            whirlwind_moveSpeed_while_attacking_bonus = new StatVariable(1f);


            invulnerable_at_dash_time = new StatVariable(dataTable.F_f_invulnerable_at_dash_time);

            duration_bonus = new StatVariable(1f);
            coolDown_bonus = new StatVariable(1f);
            wolf_cool_down_bonus = new StatVariable(1f);
            reloadSpeed_bonus = new StatVariable(1f);
            atk_range_bonus = new StatVariable(1f);
            remote_bomb_range_bonus = new StatVariable(1f);
            spread_bonus = new StatVariable(1f);
            atk_speed_bonus = new StatVariable(1f);
            projectile_speed_bonus = new StatVariable(1f);
            projectile_amounts_bonus = new StatVariable(0f);
            call_amounts_bonus = new StatVariable(0f);
            skill_cost_bonus = new StatVariable(0f);

            boss_damage_bonus = new StatVariable(0f);
            total_damage_bonus = new StatVariable(0f);
            elemental_damage_bonus = new StatVariable(0f);
            call_damage_bonus = new StatVariable(0f);
            physical_damage_bonus = new StatVariable(0f);
            elemental_instant_damage_bonus = new StatVariable(0f);
            elemental_dot_damage_bonus = new StatVariable(0f);
            closed_enemy_damage_bonus = new StatVariable(1f);

            critical_chance = new StatVariable(0f);
            critical_multiple = new StatVariable(10f);

            total_damage_penalty = new StatVariable(1f);
            physical_damage_penalty = new StatVariable(1f);
            elemental_damage_penalty = new StatVariable(1f);
            call_damage_penalty = new StatVariable(1f);

            reroll_count = new StatVariable(1f);

            bolt_addonPickWeight = new StatVariable(1);
            critical_addonPickWeight = new StatVariable(1);
            bomb_addonPickWeight = new StatVariable(1);
            ice_addonPickWeight = new StatVariable(1);
            drone_addonPickWeight = new StatVariable(1);
            poison_addonPickWeight = new StatVariable(1);

            evasion_point = new StatVariable(1f);
            life_bonus = new StatVariable(dataTable.F_i_life_bonus);
            invulnerable_at_damaged_time = new StatVariable(dataTable.F_f_invulnerable_at_damaged_time);

            LegendPopUpWeight = new StatVariable(25f);

            turret_num_bonus = new StatVariable(0);
            turret_size_bonus = new StatVariable(1f);

            turret_atk_speed_bonus = new StatVariable(1);
        }

        /// <summary>
        /// When player chose character ID is in run-game, set stats bonus by selected character 
        /// </summary>
        public void Set_bonus_stat()
        {
            // Each call is guarded by a table value being above 0, so zero or negative entries
            // change nothing. The calls go to static CombatFomulas methods rather than to this
            // object's fields.
            if (stat_dt.F_f_health_point_bonus > 0f)
            {
                CombatFomulas.Add_health_bonus_up(stat_dt.F_f_health_point_bonus);
            }

            if (stat_dt.F_f_movement_speed > 0f)
            {
                CombatFomulas.Add_moveSpeed_bonus_up(stat_dt.F_f_move_speed_bonus);
            }

            if (stat_dt.F_f_duration_bonus > 0f)
            {
                CombatFomulas.Add_duration_up(stat_dt.F_f_duration_bonus);
            }

            if (stat_dt.F_f_coolDown_bonus > 0f)
            {
                CombatFomulas.Add_coolDown_up(stat_dt.F_f_coolDown_bonus);
            }

            if (stat_dt.F_f_charging_speed_bonus > 0f)
            {
                CombatFomulas.Add_reload_time_down(stat_dt.F_f_charging_speed_bonus);
            }

            if (stat_dt.F_f_range_bonus > 0f)
            {
                CombatFomulas.Add_atk_range_up(stat_dt.F_f_range_bonus);
            }

            if (stat_dt.F_f_spread_bonus > 0f)
            {
                CombatFomulas.Add_spread_bonus_up(stat_dt.F_f_spread_bonus);
            }

            if (stat_dt.F_f_atk_speed_bonus > 0f)
            {
                CombatFomulas.Add_atk_speed_bonus_up(stat_dt.F_f_atk_speed_bonus);
            }

            if (stat_dt.F_f_projectile_speed_bonus > 0f)
            {
                CombatFomulas.Add_projectile_speed_up(stat_dt.F_f_projectile_speed_bonus);
            }

            // Integer columns are compared with 0 but follow the same rule.
            if (stat_dt.F_i_projectile_amounts_bonus > 0)
            {
                CombatFomulas.Add_projectile_amounts_bonus(stat_dt.F_i_projectile_amounts_bonus);
            }

            if (stat_dt.F_i_call_amounts_bonus > 0)
            {
                CombatFomulas.Add_CallObject_amounts_bonus(stat_dt.F_i_call_amounts_bonus);
            }

            if (stat_dt.F_i_skill_gem_bonus > 0)
            {
                CombatFomulas.Add_skillGemBonus_amounts(stat_dt.F_i_skill_gem_bonus);
            }

            if (stat_dt.F_f_elemental_damage_bonus > 0f)
            {
                CombatFomulas.Elemental_attack_bonus_modifier(stat_dt.F_f_elemental_damage_bonus);
            }

            if (stat_dt.F_f_call_damage_bonus > 0f)
            {
                CombatFomulas.Call_attack_bonus_modifier(stat_dt.F_f_call_damage_bonus);
            }

            if (stat_dt.F_f_physical_damage_bonus > 0f)
            {
                CombatFomulas.Physical_attack_bonus_modifier(stat_dt.F_f_physical_damage_bonus);
            }

            if (stat_dt.F_i_life_bonus > 0)
            {
                // Assigns rather than adds, replacing the player's life count, and needs
                // TopDown_custom_myCharacter.instance to exist when this runs.
                TopDown_custom_myCharacter.instance.life = stat_dt.F_i_life_bonus;
            }

            if (stat_dt.F_i_reroll_bonus > 0)
            {
                // Flat modifier on the base of 1: a reroll bonus of 2 makes reroll_count 3.
                reroll_count.AddModifier(new StatModifier(stat_dt.F_i_reroll_bonus,Kryz.CharacterStats.StatModType.Flat));
            }
        }
    }
}
