/*
 * Spawns one pooled mothership. In a loop that runs until the game is over or cleared, the
 * mothership orbits the player and launches waves of interceptor drones. Each wave is sent at
 * random nearby targets and, after the attack duration, called back to orbit the mothership. Awake
 * stores the inspector values as bases. Setting_addon_values rebuilds the live counts, timings and
 * damages from those bases and the character's bonus stats, and recreates the cached waits so the
 * coroutines pick up new timings. Level-ups raise the base spawn count or add health, so count
 * changes appear only after the next Setting_addon_values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Dorsatra.Roguelike.TopDown_Custom;
using BansheeGz.BGDatabase;
using DG.Tweening.Plugins.Core.PathCore;
using MoreMountains.Feedbacks;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using UnityEngine;

public class Addon_drone_core_2_motherShip : Addon_base
{
    /// <summary>
    /// Supplies the mothership object; Set_MotherShip takes one out of this pool.
    /// </summary>
    public MMSimpleObjectPooler motherShipPooler;
    /// <summary>
    /// Given to the mothership's weapon as its projectile pool, so each projectile that weapon
    /// fires is an interceptor drone.
    /// </summary>
    public MMSimpleObjectPooler intercepterPooler;
    public MMSimpleObjectPooler intercepterLaserPooler;

    public GameObject intercepter_attacker;
    public GameObject motherShip;
    SpaceshipAI motherShipAi;
    Custom_weapon motherShipWeapon;
    TopDown_custom_health motherShipHealthScript;
    TopDown_Custom_DamageOnTouch motherShipDamageOnTouch;

    public MMFeedbacks intercepterSpawnFeedback;
    public MMFeedbacks intercepterShootingFeedback;

    /// <summary>
    /// Live interceptors per wave, recomputed from initial_spawn_amounts plus call_amounts_bonus.
    /// </summary>
    public int spawn_amounts = 8;
    /// <summary>
    /// The initial_* fields hold unscaled bases copied in Awake; live values are always recomputed
    /// from them.
    /// </summary>
    public int initial_spawn_amounts = 8;
    public float motherRoutine_spawnTime = 10.0f;
    float initialMotherRoutine_time = 10.0f;



    /// <summary>
    /// Gap between single interceptor launches within one wave.
    /// </summary>
    WaitForSeconds spawnTerm = new WaitForSeconds(0.05f);
    public int intercepter_damage = 10;
    int initial_intercepter_damage = 10;
    public int intercepter_crush_damage = 20;
    int initial_intercepter_crush_damage = 20;

    public int intercepter_bullet_amounts = 4;
    int initial_intercepter_bullet_amounts = 4;

    public int motherShipHp = 100;
    public float motherShipRespawnTime = 20.0f;

    /// <summary>
    /// Gap between bullets inside one burst.
    /// </summary>
    WaitForSeconds intercepter_bulletShootTerm = new WaitForSeconds(0.1f);
    public float intercepter_shootTerm_value = 3f;
    float initial_intercepter_shootTerm_value = 3f;
    public float intercepter_attackDuration_value = 4.0f;
    float initial_intercepter_attackDuration_value = 4.0f;

    /// <summary>
    /// Wait between waves. It is rebuilt whenever motherRoutine_spawnTime changes, because a
    /// WaitForSeconds keeps the delay it was created with.
    /// </summary>
    WaitForSeconds motherInterceopterSpawnRoutineWfs;
    float spawnTimer;
    public int level_2_added_spawn_num = 6;
    
    public int level_3_addedMaxHealth = 20;
    public int scarabDamage = 80;
    int initialScarabDamage = 80;
    WaitForSeconds intercepter_attackDurationWfs;
    WaitForSeconds intercepter_shootTermWfs;
    /// <summary>
    /// Copies the inspector values into bases before any scaling, so scaling does not compound. For
    /// example, with intercepter_damage 10 and droneDamageBonus 1.2, each Setting_addon_values
    /// yields 12 rather than multiplying the previous result.
    /// </summary>
    private void Awake()
    {
        initial_spawn_amounts = spawn_amounts;
        initial_intercepter_bullet_amounts = intercepter_bullet_amounts;
        initialMotherRoutine_time = motherRoutine_spawnTime;
        initial_intercepter_shootTerm_value = intercepter_shootTerm_value;
        initial_intercepter_attackDuration_value = intercepter_attackDuration_value;
        initial_intercepter_damage = intercepter_damage;
        initial_intercepter_crush_damage = intercepter_crush_damage;
        initialScarabDamage = scarabDamage;
        intercepter_attackDurationWfs = new WaitForSeconds(intercepter_attackDuration_value);
        intercepter_shootTermWfs = new WaitForSeconds(intercepter_shootTerm_value);
        motherInterceopterSpawnRoutineWfs = new WaitForSeconds(motherRoutine_spawnTime);
    }

    public override void Setting_addon_values()
    {
        base.Setting_addon_values();

        // Turning an existing mothership off and on fires its components' OnDisable and OnEnable
        // in the same frame.
        if (motherShip)
        {
            motherShip.SetActive(false);
            motherShip.SetActive(true);
        }
        // Example: base 8 plus call_amounts_bonus 2 gives 10 interceptors per wave. The int cast
        // truncates the bonus, so 1.9 adds 1.
        spawn_amounts = initial_spawn_amounts + (int)TopDown_custom_myCharacter.character_status_base.call_amounts_bonus.Value;
        motherRoutine_spawnTime = CombatFomulas.Get_Cooldown_time(initialMotherRoutine_time);
        intercepter_bullet_amounts = initial_intercepter_bullet_amounts + (int)TopDown_custom_myCharacter.character_status_base.projectile_amounts_bonus.Value;
        intercepter_attackDuration_value = CombatFomulas.Get_duration_time(initial_intercepter_attackDuration_value);
        intercepter_shootTerm_value = CombatFomulas.Get_Cooldown_time(initial_intercepter_shootTerm_value);
        intercepter_attackDurationWfs = new WaitForSeconds(intercepter_attackDuration_value);

        motherInterceopterSpawnRoutineWfs = new WaitForSeconds(motherRoutine_spawnTime);

        // Each damage scales by droneDamageBonus as a multiplier and is rounded to the nearest
        // integer; for example, base 20 at 1.15 gives 23.
        intercepter_crush_damage = Mathf.RoundToInt(initial_intercepter_crush_damage * TopDown_custom_myCharacter.character_status_base.droneDamageBonus.Value);
        intercepter_damage = Mathf.RoundToInt(initial_intercepter_damage * TopDown_custom_myCharacter.character_status_base.droneDamageBonus.Value);
        scarabDamage = Mathf.RoundToInt(initialScarabDamage * TopDown_custom_myCharacter.character_status_base.droneDamageBonus.Value);
        
        intercepter_shootTermWfs = new WaitForSeconds(intercepter_shootTerm_value);

        motherInterceopterSpawnRoutineWfs = new WaitForSeconds(motherRoutine_spawnTime);
    }

    
    public override void Activate(TopDown_custom_myCharacter player)
    {
        base.Activate(player);
        // Only the first activation takes a mothership and starts the wave loop. Later activations
        // keep the existing ship and start no second loop.
        if (!(bool)motherShip)
        {
            Set_MotherShip();
        }
    }

    public override void Deactive(TopDown_custom_myCharacter player)
    {
        base.Deactive(player);
    }
    
    public void Set_MotherShip()
    {
        // Removed from the pool so the pooler won't hand it out again, and unparented so it no
        // longer follows the pooler's hierarchy.
        motherShip = motherShipPooler.GetPooledGameObjectAndDeleteFromPool();
        motherShip.transform.parent = null;
        motherShipWeapon = motherShip.GetComponentInChildren<Custom_weapon>(true);
        // Assigned before Initialization, so the weapon already has the interceptor pool when it
        // initializes.
        motherShipWeapon.Custom_weapon_ObjectPooler = intercepterPooler;
        motherShipAi = motherShip.GetComponent<SpaceshipAI>();
        motherShipWeapon.Initialization();
        
        motherShipHealthScript = motherShip.GetComponent<TopDown_custom_health>();
        motherShipDamageOnTouch = motherShip.GetComponent<TopDown_Custom_DamageOnTouch>();
        MotherShipDrone mother = motherShip.GetComponent<MotherShipDrone>();
        // With the soul-code mothership option on, contact damage is enabled using
        // SoulCodeManager's damage and hit effect, and the crush model is shown. Otherwise only
        // the model swap happens.
        if (SoulCodeManager.Instance.is_sas_motherShip_on)
        {
            motherShipDamageOnTouch.enabled = true;
            motherShipDamageOnTouch.DamageCaused = SoulCodeManager.Instance.scMotherShipCrushDamage;
            motherShipDamageOnTouch.hitparticle_onTarget_pooler = SoulCodeManager.Instance.single_hit_effect_pooler;
            mother.originModel.SetActive(false);
            mother.crushModel.SetActive(true);
        }
        else
        {
            mother.originModel.SetActive(true);
            mother.crushModel.SetActive(false);
        }
        ActiveMotherShip();
    }

    public void ActiveMotherShip()
    {
        motherShip.gameObject.SetActive(true);
        // Health is reset to full on each activation, with motherShipHp as the maximum.
        motherShipHealthScript.MaximumHealth = (int)motherShipHp;
        motherShipHealthScript.CurrentHealth = motherShipHealthScript.MaximumHealth;

        StartCoroutine(Spawn_intercepter_routine());
    }


    
    /// <summary>
    /// Each pass recentres the mothership's orbit on the player's model and launches spawn_amounts
    /// interceptors 0.05 s apart. It then hands the wave to its own moving coroutine and waits the
    /// wave interval. Example: 8 interceptors take about 0.4 s, then a 10 s wait, so waves start
    /// roughly every 10.4 s.
    /// </summary>
    public IEnumerator Spawn_intercepter_routine()
    {
        while (Infinity_mode_game_manager.instance.state != Combat_state.Game_over && Infinity_mode_game_manager.instance.state != Combat_state.Game_clear)
        {
            motherShipAi.ChangeFlyingStyle(SpaceshipAI.MovingType.OrbitPosition, TopDown_custom_myCharacter.instance._health.Model.transform.position);
            motherShipAi.orbitTransform = TopDown_custom_myCharacter.instance._health.Model.transform;
            List<IntercepterDrone> spawned_intercepters = new List<IntercepterDrone>();
            
            for (int i = 0; i < spawn_amounts; i++)
            {
                intercepterSpawnFeedback?.PlayFeedbacks();
                motherShipWeapon.transform.Rotate(motherShipWeapon.transform.forward, UnityEngine.Random.Range(0, 360));
                // The crush damage is passed as projectile damage. The spawned object's
                // IntercepterDrone component is used directly.
                IntercepterDrone intercepters = motherShipWeapon.SpawnProjectile(intercepter_crush_damage, motherShipWeapon._projectileSpawnTransform.position,1,1, true)
                    .GetComponent<IntercepterDrone>();
                // New interceptors wander around the player until the moving routine gives them
                // targets.
                intercepters.aiScript.ChangeFlyingStyle(SpaceshipAI.MovingType.Wander, TopDown_custom_myCharacter.instance.transform.position);
                intercepters.aiScript.finishFlyingType = SpaceshipAI.FinishFlyingType.TurnAndKeepFiring;
                spawned_intercepters.Add(intercepters);
                yield return spawnTerm;
            }
            // Started as a separate coroutine so the next wave's timer runs while this wave
            // attacks.
            StartCoroutine(Intercepter_moving_routine(spawned_intercepters));
            yield return motherInterceopterSpawnRoutineWfs;
        }
    }

    /// <summary>
    /// Gives every interceptor the whole wave list as its team and a random nearby target, if that
    /// target is active; drones without a target keep wandering. After the attack duration,
    /// interceptors that are still active are flagged backUp and orbit the mothership at distance
    /// 1.
    /// </summary>
    public IEnumerator Intercepter_moving_routine(List<IntercepterDrone> intercepters)
    {
        if (intercepters.Count > 0 && Infinity_mode_game_manager.instance.state != Combat_state.Game_over && Infinity_mode_game_manager.instance.state != Combat_state.Game_clear)
        {
            for (int i = 0; i < intercepters.Count; i++)
            {
                intercepters[i].myTeam = intercepters;
                // Picked per interceptor, so drones in one wave can chase different enemies.
                Character target = TopDown_custom_myCharacter.instance.current_random_nearest_target_character();
                if (target != null && target.gameObject.activeInHierarchy)
                {
                    intercepters[i].target_character_script = target;
                    intercepters[i].aiScript.ChangeFlyingStyle(SpaceshipAI.MovingType.MoveToPosition, target.transform.position);
                    intercepters[i].aiScript.finishFlyingType = SpaceshipAI.FinishFlyingType.TurnAndKeepFiring;
                    intercepters[i].aiScript.followTarget = target.transform;
                }
            }
            yield return intercepter_attackDurationWfs;
            for (int i = 0; i < intercepters.Count; i++)
            {
                // Interceptors that became inactive during the attack are skipped.
                if (intercepters[i].gameObject.activeInHierarchy)
                {
                    intercepters[i].backUp = true;
                    intercepters[i].aiScript.ChangeFlyingStyle(SpaceshipAI.MovingType.OrbitPosition, motherShip.gameObject.transform.position);
                    intercepters[i].aiScript.orbitTransform = motherShip.gameObject.transform;
                    intercepters[i].aiScript.orbitDistance = 1f;
                }
            }
        }
    }
    

    /// <summary>
    /// Fires bursts of intercepter_bullet_amounts shots from every listed weapon, 0.1 s apart, then
    /// waits the shoot interval. It stops once the interceptor is inactive or the player's health
    /// is zero. Example: 4 bullets with 2 weapons make 8 projectiles per burst.
    /// </summary>
    public IEnumerator Shooting_routine(GameObject interCepter, List<Custom_weapon> weapons)
    {
        while (interCepter.activeInHierarchy && TopDown_custom_myCharacter.instance._health.CurrentHealth > 0)
        {
            for (int i = 0; i < intercepter_bullet_amounts; i++)
            {
                intercepterShootingFeedback?.PlayFeedbacks();
                for (int j = 0; j < weapons.Count; j++)
                {
                    // Checked per shot because the interceptor can be disabled between yields,
                    // while the outer condition is tested only between bursts.
                    if (interCepter.activeInHierarchy)
                    {
                        weapons[j].SpawnProjectile(intercepter_damage, weapons[j]._projectileSpawnTransform.position,1,1, true);
                    }
                }
                yield return intercepter_bulletShootTerm;
            }
            yield return intercepter_shootTermWfs;
        }
    }

    
    public override void Level_up_and_set_value(int level)
    {
        base.Level_up_and_set_value(level);

        if (addon_level == 2)
        {
            // Raises the base rather than spawn_amounts, so the 6 extra interceptors appear once
            // Setting_addon_values recomputes the count.
            initial_spawn_amounts += level_2_added_spawn_num;
        }
        else if (addon_level == 3)
        {
            // Level 3 adds max health through CombatFomulas and leaves this addon's drones
            // unchanged.
            CombatFomulas.Add_health_bonus_up(level_3_addedMaxHealth);
        }
    }

    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();
        Addon_manager.instance.addon_Drone_Core_2_MotherShip = this;
    }
    
}
