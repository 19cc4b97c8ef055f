/*
 * Fires crush drones as projectiles from a weapon parented to the player. Batches go out on a
 * repeating timer while the addon is active and the game is running, and, with the soul-code
 * option on, an extra burst fires each time the player starts a skill. Setting_addon_values
 * recomputes count, interval and damages from the bases stored in Awake and the character's bonus
 * stats. Levels add attack range, prepare the small-drone weapon used by SpawnSmallCrushDrones,
 * and raise the base count. GetBattery enlarges the main weapon's battery every
 * level_2_batteryUpCount calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Dorsatra.Roguelike.TopDown_Custom;
using BansheeGz.BGDatabase;
using MoreMountains.Feedbacks;
using UnityEngine;

public class Addon_drone_core_2_support_crushDrone : Addon_base
{
    public Custom_weapon crushDrone_weapon;
    public int crushDrone_damage = 50;
    public int crushDrone_amounts = 2;
    int initial_crushDrone_amounts = 2;
    WaitForSeconds crushShoot_term_wfs = new WaitForSeconds(0.1f);
    public float create_timer = 3;
    float initial_create_timer = 3;

    public Custom_weapon crushSmallDroneWeapon;
    
    public int level_2_batteryUpCount = 10;
    public int level_2_batteryUpValue = 1;

    public int level_2_range_bonusValue = 15;
    public int level_2_coolDownHaste_value = 5;
    
    public int level_3_smallDroneAmounts = 3;
    public int level_3_smallDroneDamage = 40;

    public int level_4_added_amounts = 3;
    int initialCrushDroneDamage;
    int initialSmallDroneDamage;
    public MMFeedbacks crushSpawnFeedbacks;
    WaitForSeconds crushDrone_create_wfs;
    /// <summary>
    /// Stores unscaled bases so the drone-damage multiplier is applied to the base each time
    /// instead of compounding.
    /// </summary>
    private void Awake()
    {
        initialCrushDroneDamage = crushDrone_damage;
        initialSmallDroneDamage = level_3_smallDroneDamage;
        initial_crushDrone_amounts = crushDrone_amounts;
        initial_create_timer = create_timer;
        crushDrone_create_wfs = new WaitForSeconds(create_timer);
    }

    public override void Setting_addon_values()
    {
        base.Setting_addon_values();

        // Example: base 2 plus call_amounts_bonus 1 gives 3 drones per batch, and
        // crushDrone_damage 50 at droneDamageBonus 1.2 becomes 60.
        crushDrone_amounts = initial_crushDrone_amounts + (int)TopDown_custom_myCharacter.character_status_base.call_amounts_bonus.Value;
        create_timer = CombatFomulas.Get_Cooldown_time(initial_create_timer);
        crushDrone_damage = Mathf.RoundToInt(initialCrushDroneDamage * TopDown_custom_myCharacter.character_status_base.droneDamageBonus.Value);
        level_3_smallDroneDamage = Mathf.RoundToInt(initialSmallDroneDamage * TopDown_custom_myCharacter.character_status_base.droneDamageBonus.Value);
        // Rebuilt because a WaitForSeconds keeps the delay it was created with.
        crushDrone_create_wfs = new WaitForSeconds(create_timer);
    }
    
    public override void Activate(TopDown_custom_myCharacter player)
    {
        base.Activate(player);
        Set_CrushDrone_weapon(player);
        // The skill-start handler is added only if the soul-code option is on at activation.
        // Removing a handler that was never added leaves the delegate unchanged.
        if (SoulCodeManager.Instance.is_sas_crushDrone_on)
        {
            TopDown_custom_myCharacter.instance.Delegate_skill_start += Spawn_crushDrons_whenSkillShot;
        }
    }
    public override void Deactive(TopDown_custom_myCharacter player)
    {
        base.Deactive(player);
        TopDown_custom_myCharacter.instance.Delegate_skill_start -= Spawn_crushDrons_whenSkillShot;
    }

    public void Set_CrushDrone_weapon(TopDown_custom_myCharacter player)
    {
        crushDrone_weapon.Initialization();
        // Parenting to the player makes every spawn position follow the player.
        crushDrone_weapon.transform.parent = player.transform;
        crushDrone_weapon.transform.position = player.transform.position;
        crushDrone_weapon.gameObject.SetActive(true);
        StartCoroutine(Spawn_crushDrons_routine());
    }

    public void Spawn_crushDrons_whenSkillShot(TopDown_custom_myCharacter player)
    {
        crushSpawnFeedbacks?.PlayFeedbacks();
        // Spawns scDroneSpawnNum drones at once, with no delay between them.
        for (int i = 0; i < SoulCodeManager.Instance.scDroneSpawnNum; i++)
        {
            // Turns the weapon about its own forward axis by a random whole angle from 0 to 359,
            // so drones launch in varied directions.
            crushDrone_weapon.transform.Rotate(crushDrone_weapon.transform.forward, UnityEngine.Random.Range(0, 360));
            crushDrone_weapon.SpawnProjectile(crushDrone_damage, crushDrone_weapon._projectileSpawnTransform.position, 1, 1, true);
        }
    }
    
    public IEnumerator Spawn_crushDrons_routine()
    {
        // addon_activated is checked before each batch, so deactivation stops the loop once the
        // current wait ends.
        while (addon_activated && (Infinity_mode_game_manager.instance.state != Combat_state.Game_over && Infinity_mode_game_manager.instance.state != Combat_state.Game_clear))
        {
            crushSpawnFeedbacks?.PlayFeedbacks();
            for (int i = 0; i < crushDrone_amounts; i++)
            {
                crushDrone_weapon.transform.Rotate(crushDrone_weapon.transform.forward, UnityEngine.Random.Range(0, 360));
                crushDrone_weapon.SpawnProjectile(crushDrone_damage, crushDrone_weapon._projectileSpawnTransform.position, 1, 1, true);
                // 0.1 s between drones within a batch; the full create interval follows each
                // batch.
                yield return crushShoot_term_wfs;
            }
            yield return crushDrone_create_wfs;
        }
    }

    /// <summary>
    /// Level 3 setup: points the small-drone weapon at the manager's small crush drone pool.
    /// </summary>
    public void SetSmallDroneWeapon()
    {
        crushSmallDroneWeapon.Initialization();
        crushSmallDroneWeapon.Custom_weapon_ObjectPooler = Addon_manager.instance.smallCrushDronePooler;
    }


    /// <summary>
    /// Spawns level_3_smallDroneAmounts drones at the given position. Each drone is passed its
    /// index and the total count, where the other spawns pass 1 and 1.
    /// </summary>
    public void SpawnSmallCrushDrones(Transform spawnTransform)
    {
        // random local rotation over the z-axis
        int randomLocal = UnityEngine.Random.Range(0, 360);
        // Transform.Rotate adds to the current rotation, so the turn accumulates across calls.
        crushSmallDroneWeapon.transform.Rotate(0, 0, randomLocal);
        for (int i = 0; i < level_3_smallDroneAmounts; i++)
        {
            crushSmallDroneWeapon.SpawnProjectile(level_3_smallDroneDamage, spawnTransform.position, i, level_3_smallDroneAmounts, true);
        }
    }

    int batteryUpCurrentCount;

    /// <summary>
    /// Example: with level_2_batteryUpCount 10, calls 1 to 9 only count. The 10th call resets the
    /// counter to 0 and adds level_2_batteryUpValue to the main weapon's battery size.
    /// </summary>
    public void GetBattery()
    {
        batteryUpCurrentCount += 1;
        if (batteryUpCurrentCount >= level_2_batteryUpCount)
        {
            batteryUpCurrentCount = 0;
            TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon.IncreaseBatterySize(level_2_batteryUpValue);
        }
    }
    
    public override void Level_up_and_set_value(int level)
    {
        base.Level_up_and_set_value(level);

        if (addon_level == 2)
        {
            CombatFomulas.Add_atk_range_up(level_2_range_bonusValue);
        }
        else if (addon_level == 3)
        {
            SetSmallDroneWeapon();
        }
        else if (addon_level == 4)
        {
            // Raises the base count; the live crushDrone_amounts changes at the next
            // Setting_addon_values.
            initial_crushDrone_amounts += level_4_added_amounts;
        }
    }

    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();
        Addon_manager.instance.addon_Drone_Core_2_Support_CrushDrone = this;
    }
}
