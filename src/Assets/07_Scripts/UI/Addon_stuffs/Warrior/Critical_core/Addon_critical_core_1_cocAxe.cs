/*
 * Throws axe projectiles from a dedicated weapon each time the player lands a critical attack, and
 * adds critical, reload, attack-speed and damage bonuses as the add-on levels. Activate parents
 * the weapon to the player and subscribes Shoot_critical_cocProjectile to the critical-attack
 * delegate. Deactive unsubscribes and removes the modifiers keyed by this add-on or stored in
 * fields. From level 3, taking damage starts or extends a timed critical-chance buff through
 * Get_revenge and the Revenge coroutine. Retrieve_Axes recalls thrown axes only after enough have
 * been thrown since the last recall.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using Kryz.CharacterStats;
using MoreMountains.Feedbacks;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Addon_critical_core_1_cocAxe : Addon_base
{

    public Custom_weapon coc_projectile_weapon;
    public int axe_amounts = 2;
    public int initial_axe_amounts = 2;
    public MMFeedbacks retrieveFeedbacks;
    public MMFeedbacks shootFeedbacks;
    public bool feedbackOn = false;

    public float level_1_critical_chance_value = 20f;

    public int level_2_batterySize = 10;
    public int level_2_batteryChargeSpeed = 10;
    public int level_2_atk_speed = 10;
    StatModifier level_2_batteryChargeSpeed_modifier;
    StatModifier level_2_atk_speed_modifier;

    public int normal_damage;
    public bool get_revenge = false;
    private float revenge_timer;
    public float revenge_end_time = 5f;
    public float level_3_critical_chance_value = 15f;
    public StatModifier revenge_modifier;
    BuffObject revengeBuff;

    public List<Coc_projectile> throwing_axes = new List<Coc_projectile>();

    public int retrieveStartCount = 5;
    private int retrieveCurrentCount;

    public float level_4_critical_damage_penalty_value;
    public int level_4_added_axe_damage;
    public bool is_axeBomb;
    public int axeBomb_damage = 100;
    
    void Awake()
    {
        // Captures the inspector value of axe_amounts as the base count. The critical-chance
        // legend add-on raises initial_axe_amounts later, and Setting_addon_values rebuilds
        // axe_amounts from it.
        initial_axe_amounts = axe_amounts;
    }

    protected override void OnEnable()
    {
        base.OnEnable();
    }

    public override void Activate(TopDown_custom_myCharacter player)
    {
        base.Activate(player);

        Set_coc_projectile_weapon(player);
        player.Delegate_attack_critical += Shoot_critical_cocProjectile;
        CombatFomulas.Add_critical_chance(this, level_1_critical_chance_value);
    }

    public override void Deactive(TopDown_custom_myCharacter player)
    {
        base.Deactive(player);
        player.Delegate_attack_critical -= Shoot_critical_cocProjectile;
        CombatFomulas.Remove_critical_chance(this);
        CombatFomulas.Remove_critical_multiple(this);
        CombatFomulas.Remove_reload_time_down(level_2_batteryChargeSpeed_modifier);
        CombatFomulas.Remove_atk_speed_bonus_up(level_2_atk_speed_modifier);
    }

    public void Set_coc_projectile_weapon(TopDown_custom_myCharacter player)
    {
        coc_projectile_weapon.Initialization();
        coc_projectile_weapon.transform.parent = player.transform;
        coc_projectile_weapon.transform.position = player.transform.position;
        coc_projectile_weapon.gameObject.SetActive(true);
    }

    public void Shoot_critical_cocProjectile(TopDown_custom_myCharacter player)
    {
        shootFeedbacks?.PlayFeedbacks();
        for(int x=0; x<axe_amounts; x++)
        {
            // Counts every axe, not every critical hit: with 2 axes per hit and retrieveStartCount
            // 5, Retrieve_Axes does nothing until the third critical has thrown 6 axes.
            retrieveCurrentCount++;
            var projectile = coc_projectile_weapon.SpawnProjectile(normal_damage, player.transform.position, 1, 1, true);
            // Each axe is spawned at the player's transform and then moved onto the health model's
            // position.
            projectile.transform.position = player._health.Model.transform.position;
            if(Addon_manager.instance.addon_duo_fatalWound)
            {
                projectile.GetComponent<TopDown_Custom_DamageOnTouch>().is_poison = true;
            }

            if(is_axeBomb)
            {
                projectile.GetComponent<Custom_weapon>().Custom_weapon_ObjectPooler = Addon_manager.instance.axeBombExplosionPooler;
            }
            
        }
    }

    public void Get_revenge()
    {
        // Resetting the shared timer makes a running Revenge loop count a full revenge_end_time
        // again, so repeated hits extend the buff instead of starting a second coroutine.
        revenge_timer = 0f;
        if(revengeBuff != null)
        {
            revengeBuff.ResetBuff();
        }
        if(!get_revenge)
        {
            StartCoroutine(Revenge());
        }
    }


    public IEnumerator Revenge()
    {
        if (revenge_modifier == null)
        {
            // The modifier is added only when none is held, so this bonus is applied at most once
            // at a time.
            revenge_modifier = CombatFomulas.Add_critical_chance(level_3_critical_chance_value);
            get_revenge = true;
        }

        revengeBuff = BuffPanel.instance.DisplayDurationBuff(revenge_end_time, "ACR_013");

        // Time.deltaTime accumulates each frame, and the loop ends on the first frame the timer
        // exceeds revenge_end_time. The modifier is then removed and get_revenge cleared, so a
        // later hit can start a new run.
        while(revenge_timer <= revenge_end_time)
        {
            revenge_timer += Time.deltaTime;
            yield return null;
        }

        if(revenge_modifier != null)
        {
            CombatFomulas.Remove_critical_chance(revenge_modifier);
            revenge_modifier = null;
        }

        get_revenge = false;
    }

    public void Retrieve_Axes(TopDown_custom_myCharacter player)
    {
        if(retrieveCurrentCount < retrieveStartCount)
        {
            return;
        }
        feedbackOn = false;
        retrieveCurrentCount = 0;
        if(throwing_axes.Count > 0)
        {
            for(int x=0; x<throwing_axes.Count; x++)
            {
                throwing_axes[x].Retrieve();
            }

            throwing_axes.Clear();
        }
    }

    public override void Setting_addon_values()
    {
        base.Setting_addon_values();
        // RoundToInt rounds the projectile bonus: a base of 2 with a bonus of 1.4 gives 2 + 1 = 3
        // axes.
        axe_amounts = initial_axe_amounts + Mathf.RoundToInt(TopDown_custom_myCharacter.character_status_base.projectile_amounts_bonus.Value);
    }

    public override void Level_up_and_set_value(int level)
    {
        base.Level_up_and_set_value(level);

        // Each branch fires only when addon_level equals its value after the base call, so each
        // level's effect is applied on the call that reaches that level. The level 2 modifiers are
        // kept in fields so Deactive can remove them.
        if(addon_level == 2)
        {
            level_2_batteryChargeSpeed_modifier = CombatFomulas.Add_reload_time_down(level_2_batteryChargeSpeed);
            level_2_atk_speed_modifier = CombatFomulas.Add_atk_speed_bonus_up(level_2_atk_speed);
        }
        else if(addon_level == 3)
        {
            TopDown_custom_myCharacter.instance.Delegate_damaged += Get_revenge;
        }
        else if(addon_level == 4)
        {
            // Raising normal_damage changes the damage passed to every later SpawnProjectile call
            // in Shoot_critical_cocProjectile.
            normal_damage += level_4_added_axe_damage;
            CombatFomulas.Add_critical_damage_multiple(this, level_4_critical_damage_penalty_value);
        }
    }
}
