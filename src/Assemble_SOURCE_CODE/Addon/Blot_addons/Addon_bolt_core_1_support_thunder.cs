/*
 * Counts the player's attack starts and, on every shoot_count-th one, strikes up to target_num
 * living enemies near the player with lightning, one after another. Activate hooks Thunder_event
 * onto the player's Delegate_attack_start and applies the level 1 normal-attack damage penalty.
 * Deactive unhooks it and removes that penalty along with the level 2 and level 4 modifiers.
 * Thunder_event starts NewThunder through Thunder_Start, and NewThunder reads target_num,
 * Thunder_damage and the player's stats at the moment it runs. Level-ups raise initial_target_num
 * and lower shoot_count, and Setting_addon_values turns initial_target_num into target_num.
 */
using System.Collections;
using System.Collections.Generic;
using Dorsatra.Roguelike.TopDown_Custom;
using DamageNumbersPro;
using Kryz.CharacterStats;
using MoreMountains.Feedbacks;
using MoreMountains.Tools;
using UnityEngine;

public class Addon_bolt_core_1_support_thunder : Addon_base
{
    [Header("Thunder Value")]public MMSimpleObjectPooler thunderPooler; //this is the spark fx object pool.
    /// <summary>
    /// Number of enemies one strike tries to hit. Setting_addon_values rebuilds it as
    /// initial_target_num plus the projectile amount bonus, so a value set here directly is
    /// overwritten there.
    /// </summary>
    public int target_num = 1;
    /// <summary>
    /// Base target count before stat bonuses; Awake copies the inspector value of target_num into
    /// it, and level 4 raises it.
    /// </summary>
    public int initial_target_num = 1;
    public float effect_duration = 0.7f;
    public int Thunder_damage;
    /// <summary>
    /// Pause between consecutive target hits in NewThunder, created once and reused on every
    /// strike.
    /// </summary>
    WaitForSeconds thunder_tick = new WaitForSeconds(.15f);
    /// <summary>
    /// Attack starts needed per strike; level 4 replaces it with level_4_thunder_shoot_count.
    /// </summary>
    public int shoot_count = 6;
    /// <summary>
    /// Attack starts counted toward the next strike; only Thunder_event changes it.
    /// </summary>
    int charging_count;
    public int level_2_attack_speed_percentage = 15; //attack speed penalty
    /// <summary>
    /// Kept so Deactive can remove the attack speed change applied at level 2.
    /// </summary>
    StatModifier level_2_attack_speed_modifier;

    /// <summary>
    /// Chance passed to Get_bool_by_random_value when a level 3 strike is about to kill, deciding
    /// whether the player heals heal_value.
    /// </summary>
    public float level_3_thunder_drop_portion_percentage = .5f;
    public int heal_value = 5;
    public int level_4_thunder_shoot_count = 4;
    public int level_4_added_targetNum = 1;
    public MMFeedbacks thunder_feedback;
    StatModifier level_1_thunder_normal_damage_penalty;
    public int level_1_thunder_normal_damage_penalty_value;
    StatModifier level_4_thunder_normal_damage_penalty;
    public int level_4_thunder_normal_damage_penalty_value;
    void Awake()
    {
        // Captures the inspector target_num as the base, so later Setting_addon_values calls add
        // the projectile bonus to the base instead of stacking on a previous total.
        initial_target_num = target_num;
    }
    public override void Setting_addon_values()
    {
        base.Setting_addon_values();
        // Example: base 2 with a projectile_amounts_bonus of 1.7 gives 3, since the bonus is
        // truncated to int before adding.
        target_num = initial_target_num + (int)TopDown_custom_myCharacter.character_status_base.projectile_amounts_bonus.Value;
    }
    public override void Level_up_and_set_value(int level)
    {
        base.Level_up_and_set_value(level);
        if (addon_level == 2)
        {
            level_2_attack_speed_modifier = CombatFomulas.Add_atk_speed_bonus_up(level_2_attack_speed_percentage);
        }
        else if (addon_level == 3)
        {

        }
        else if (addon_level == 4)
        {
            // Only the base changes here; target_num picks up the extra target the next time
            // Setting_addon_values runs.
            initial_target_num += level_4_added_targetNum;
            // Lowering shoot_count can leave charging_count above it, which Thunder_event handles
            // by subtracting instead of zeroing.
            shoot_count = level_4_thunder_shoot_count;
            // The returned modifier is stored so Deactive can remove this second normal-attack
            // penalty.
            level_4_thunder_normal_damage_penalty = TopDown_custom_myCharacter.instance.Add_normal_attack_damage_penalty(level_4_thunder_normal_damage_penalty_value);
        }
    }
    public void Thunder_event(TopDown_custom_myCharacter player)
    {
        // Example with shoot_count 6: calls one to five only count up, and the sixth fires a
        // strike and resets the count to 0. If level 4 drops shoot_count to 4 while the count sits
        // at 5, the next call reaches 6, fires, and keeps the excess 2 toward the next strike.
        charging_count++;
        if (charging_count >= shoot_count)
        {
            if (charging_count > shoot_count)
                charging_count -= shoot_count;
            else
                charging_count = 0;
            for (int i = 0; i < 1; i++)
            {
                Thunder_Start();
            }
        }
    }
    public void Thunder_Start()
    {
        // Each strike runs as its own coroutine on this component, so two strikes can overlap if
        // attacks come faster than the hits are spaced out.
        StartCoroutine(NewThunder());
    }
    IEnumerator Thunder()
    {
        List<TopDown_custom_character> targets = new List<TopDown_custom_character>();
        List<LightningBolt2D> bolt_effects = new List<LightningBolt2D>();
        List<GameObject> hit_effects = new List<GameObject>();
        Vector3 closest_target_pos = Vector3.zero;
        int copied_targeNum = 1;
        while (targets.Count < copied_targeNum)
        {
            if (Infinity_mode_game_manager.instance.Active_enemies.Count < 1) //if there's no enemy, stop this code.
                break;

            for (int i = 0; i < Infinity_mode_game_manager.instance.Active_enemies.Count; i++)
            {
                GameObject temp = TopDown_custom_myCharacter.instance.Random_nearest_target_new();
                if (temp == null)
                    break;

                TopDown_custom_character s_temp = temp.GetComponent<TopDown_custom_character>();
                if (s_temp != null)
                {
                    //Monster class exists at here =============
                    if (s_temp._health.CurrentHealth <= 0)
                    {
                        continue;
                    }
                    if (targets.Count >= copied_targeNum)
                        break;
                    if (targets.Contains(s_temp) == false)
                    {
                        targets.Add(s_temp);
                        closest_target_pos = s_temp.transform.position;
                    }
                }
            }
            if (copied_targeNum > Infinity_mode_game_manager.instance.Active_enemies.Count || targets.Count < copied_targeNum) //if there's no enough targets, distribute maximum targets
            {
                break;
            }
        }
        for (int i = 0; i < targets.Count; i++) // 0~2
        {
            thunder_feedback?.PlayFeedbacks();
            int calculate_damage = Thunder_damage;
            calculate_damage = Mathf.RoundToInt(CombatFomulas.Calculate_Elemental_attack_instant_damage(TopDown_custom_myCharacter.character_status_base, calculate_damage));
            calculate_damage = Mathf.RoundToInt(calculate_damage * TopDown_custom_myCharacter.character_status_base.boltDamageBonus.Value);
            //Effect.
            {
                Transform start_pos = TopDown_custom_myCharacter.instance.thunder_start_poses[Random.Range(0, TopDown_custom_myCharacter.instance.thunder_start_poses.Length)];
                Vector3 end_pos = targets[i]._health.Model.transform.position;
                GameObject bolt = null;
                if (SoulCodeManager.Instance.is_sae_thunder_on)
                {
                    bolt = SoulCodeManager.Instance.scLightningBoltPooler.GetPooledGameObject();
                }
                else
                {
                    bolt = this.thunderPooler.GetPooledGameObject();
                }
                LightningBolt2D lightning_temp = bolt.GetComponent<LightningBolt2D>();
                lightning_temp.startPoint = new Vector3(start_pos.position.x, start_pos.position.y);
                lightning_temp.endPoint = end_pos;
                bolt.SetActive(true);
                bolt_effects.Add(lightning_temp);
                GameObject hit = Addon_manager.instance.bolt_normal_hit_effect_pooler.GetPooledGameObject();
                hit.transform.position = end_pos;
                hit.SetActive(true);
                hit_effects.Add(hit);

                if (SoulCodeManager.Instance.is_sae_thunder_on)
                {
                    var explosion = SoulCodeManager.Instance.scThunderExplosionPooler.GetPooledGameObject();
                    explosion.GetComponent<TopDown_Custom_DamageOnTouch>().DamageCaused = SoulCodeManager.Instance.scThunderExplosionDamage;
                    explosion.SetActive(true);
                    explosion.transform.position = end_pos;
                }

                //call thunder system
                if (is_level_3 && calculate_damage >= targets[i]._health.CurrentHealth)
                {
                    if (CombatFomulas.Get_bool_by_random_value(level_3_thunder_drop_portion_percentage))
                        TopDown_custom_myCharacter.instance.player_health.Heal_health(heal_value);
                }
            }
            bool isCritical = false;
            targets[i]._health.Damage(calculate_damage, TopDown_custom_myCharacter.instance.thunder_bolt_attacker, 0, 0, targets[i].transform.position, isCritical);

            yield return null;
        }

    }
    IEnumerator NewThunder()
    {
        // Each inner pass asks the player for a random nearby target once per active enemy,
        // skipping dead and already chosen ones. The pass either fills the list or ends at the
        // break below, so the outer loop body runs at most once. With no active enemies the list
        // stays empty and no damage is dealt, though the feedback below still plays.
        List<TopDown_custom_character> targets = new List<TopDown_custom_character>();
        Vector3 closest_target_pos = Vector3.zero;
        while (targets.Count < target_num)
        {
            if (Infinity_mode_game_manager.instance.Active_enemies.Count < 1) //if there's no enemy, stop this code.
                break;

            for (int i = 0; i < Infinity_mode_game_manager.instance.Active_enemies.Count; i++)
            {
                TopDown_custom_character temp = TopDown_custom_myCharacter.instance.Find_random_nearest_target().GetComponent<TopDown_custom_character>();
                if (temp != null)
                {
                    //Monster class exists at here =============
                    if (temp._health.CurrentHealth <= 0)
                    {
                        continue;
                    }
                    if (targets.Count >= target_num)
                        break;
                    if (targets.Contains(temp) == false)
                    {
                        targets.Add(temp);
                        closest_target_pos = temp.transform.position;
                    }
                }
            }
            // With fewer candidates than target_num, the strike goes ahead with whatever was
            // found; for example, 3 wanted and 2 found hits those 2.
            if (target_num > Infinity_mode_game_manager.instance.Active_enemies.Count || targets.Count < target_num) //if there's no enough targets, distribute maximum targets
            {
                break;
            }
        }

        // Played once per strike, before any target is hit.
        thunder_feedback?.PlayFeedbacks();


        //calculate damage
        bool isCritical = false;
        // Damage is computed once per strike from current stats and applied unchanged to every
        // target. Example: if the elemental formula turns Thunder_damage 20 into 24 and
        // boltDamageBonus is 1.5, each target takes 36.
        int calculate_damage = Thunder_damage;
        calculate_damage = Mathf.RoundToInt(CombatFomulas.Calculate_Elemental_attack_instant_damage(TopDown_custom_myCharacter.character_status_base, calculate_damage));
        calculate_damage = Mathf.RoundToInt(calculate_damage * TopDown_custom_myCharacter.character_status_base.boltDamageBonus.Value);

        for (int i = 0; i < targets.Count; i++) // 0~2
        {
            Transform start_pos = TopDown_custom_myCharacter.instance.transform;
            // The strike effect is placed at the target's model, while the explosion below uses
            // the character's own transform.
            GameObject thunder_object = thunderPooler.GetPooledGameObject();
            thunder_object.SetActive(true);
            thunder_object.transform.position = targets[i]._health.Model.transform.position;

            if (SoulCodeManager.Instance.is_sae_thunder_on)
            {
                var explosion_thunder = SoulCodeManager.Instance.scThunderExplosionPooler.GetPooledGameObject();
                explosion_thunder.GetComponent<TopDown_Custom_DamageOnTouch>().DamageCaused = SoulCodeManager.Instance.scThunderExplosionDamage;
                explosion_thunder.SetActive(true);
                explosion_thunder.transform.position = targets[i].transform.position;
            }

            //call thunder system
            if (is_level_3 && calculate_damage >= targets[i]._health.CurrentHealth)
            {
                if (CombatFomulas.Get_bool_by_random_value(level_3_thunder_drop_portion_percentage))
                    TopDown_custom_myCharacter.instance.player_health.Heal_health(heal_value);
            }
            targets[i]._health.Damage(calculate_damage, TopDown_custom_myCharacter.instance.thunder_bolt_attacker, 0, 0, targets[i].transform.position, isCritical);
            // Hits land 0.15 s apart, so the third target is struck 0.3 s after the first.
            yield return thunder_tick;
        }
    }
    public override bool Check_requirement()
    {
        if (base.Check_requirement() == false)
        {
            return false;
        }
        else
            return true;
    }
    public override void Activate(TopDown_custom_myCharacter player)
    {
        base.Activate(player);
        // From here on, each attack start from the player advances the strike counter.
        player.Delegate_attack_start += Thunder_event;
        // Stored so Deactive can hand the same modifier back to Remove_normal_attack_penalty.
        level_1_thunder_normal_damage_penalty = player.Add_normal_attack_damage_penalty(level_1_thunder_normal_damage_penalty_value);
    }
    public override void Deactive(TopDown_custom_myCharacter player)
    {
        base.Deactive(player);
        // Clears the manager's reference that Activate_level_1_button set.
        Addon_manager.instance.addon_bolt_core_1_support_thunder = null;
        player.Delegate_attack_start -= Thunder_event;
        player.Remove_normal_attack_penalty(level_1_thunder_normal_damage_penalty);
        player.Remove_normal_attack_penalty(level_4_thunder_normal_damage_penalty);
        CombatFomulas.Remove_atk_speed_bonus_up(level_2_attack_speed_modifier);
    }
    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();
        // Registers this instance in Addon_manager so other code can reach it; Deactive clears it.
        Addon_manager.instance.addon_bolt_core_1_support_thunder = this;
    }

}
