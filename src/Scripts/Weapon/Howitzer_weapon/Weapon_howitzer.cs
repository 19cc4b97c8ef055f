/*
 * Fires the player's main-weapon rockets at an aimed ground point. WeaponUse turns the mouse or
 * gamepad reticle into a world target with growing random jitter. It then either fans a cluster of
 * targets or fires ProjectilesPerShot rockets, each passing through Custom_SpawnProjectile,
 * SpawnProjectile and Setting_howitzer_projectile. The shared field projectiles_arrive_pos carries
 * each target down that chain, so it must be set before every spawn call. Inspector-button toggles
 * flip upgrade flags and push stat changes through CombatFomulas and this weapon's StatVariables,
 * which Setting_values turns into fire rate, reload time and cluster level.
 */
using System.Collections.Generic;

using UnityEngine;
using MoreMountains.TopDownEngine;
using MoreMountains.Tools;
using MoreMountains.Feedbacks;
using MoreMountains.InventoryEngine;
using Dorsatra.Roguelike.TopDown_Custom;
using Kryz.CharacterStats;
/// <summary>
/// Overrides the custom projectile weapon's use, reload, spawn-position and projectile-spawn steps.
/// Most public numbers below are tuning values that the upgrade toggles hand to CombatFomulas or to
/// the damage helpers near the end of the class.
/// </summary>
public class Weapon_howitzer : TopDown_Custom_ProjectileWeapon
{
    //발사할 때 사용 할 Feedback
    public MMFeedbacks usedFeedback;

    /// <summary>
    /// Played by WeaponUse only while shakeCount is still below maxShakeCount, so it marks the
    /// first shots after a reload.
    /// </summary>
    public MMFeedbacks shakeFeedback;
    /// <summary>
    /// Shots fired since the last reload. WeaponUse raises it before its shake check, and
    /// ReloadWeapon sets it back to 0.
    /// </summary>
    public int shakeCount;
    /// <summary>
    /// Damage written into gas explosion objects. rocket_support_1_3 and each loop-3 pick add to
    /// it, but the spawn methods only write it into the explosion while is_rocket_support_1_3 is
    /// on.
    /// </summary>
    public int gas_explosion_damage;

    //Howitzer 무기의 고유 능력값들
    [MMInspectorGroup("Howitzer", true, 22)]
    public int rocket_damage = 50;
    /// <summary>
    /// With 4, shakeCount values 1, 2 and 3 pass the check in WeaponUse. The first three shots
    /// after a reload shake and later ones do not.
    /// </summary>
    public int maxShakeCount = 4;

    //Howitzer 레벨에 따른 불기둥의 타입
    public int flame_level = 1;

    //1-1 보조코어
    public float core_2_1_normal_damage_penalty_percentage = 50f;
    /// <summary>
    /// Passed unchanged to CombatFomulas.Rocket_range_bonus when core 2_1 is taken.
    /// </summary>
    public float core_2_1_range_bonus_value = 20f;

    //1-3 보조코어
    public int red_flame_damage_percentage = 15;
    public int flameRocket_spread_percentage = -30;
    
    //1-4 보조코어
    public int blue_flame_damage_percentage = 25;

    //핵심 특성 2-4 Upgrade
    public int flameDamage_core_2_4_addedDamage = 3;
    /// <summary>
    /// Magazine change for core 2_4. Get adds it, and Lose passes it negated to
    /// IncreaseBatterySize.
    /// </summary>
    public int core_2_4_ammo_increase_value = 5;

    //핵심 특성 2-supporter_1
    public float core_2_support_1_range_bonus_value = 10f;
    /// <summary>
    /// Number of attack-start events SpawnGasExplosion_byAttack counts before it spawns one
    /// explosion and restarts. With 8, the 8th, 16th and 24th attacks each spawn one.
    /// </summary>
    public int gasShootCount = 8;
    //핵심 특성 2-supporter_2
    public float core_2_support_2_spread_percentage_value = -40f;
    /// <summary>
    /// Passed to CombatFomulas.Add_reload_time_down by core 2 support 2.
    /// </summary>
    public float core_2_support_2_reloadSpeedUp_value = 20f;

    //핵심 특성 2-supporter_3
    public float core_2_support_3_spread_percentage_value = 20f;
    /// <summary>
    /// Passed to CombatFomulas.Elemental_attack_bonus_modifier by core 2 support 3.
    /// </summary>
    public int core_2_support_3_elemental_percentage = 10;

    //핵심 특성 2-supporter_4
    //랜덤 샷 시스템
    public float random_shooting_range = 10f;
    /// <summary>
    /// Chance handed to CombatFomulas.Get_bool_by_random_value in Custom_SpawnProjectile. It
    /// decides whether a second, randomly placed projectile follows the aimed one.
    /// </summary>
    public float random_shooting_percentage = 50f;
    /// <summary>
    /// Magazine size added when random shooting turns on and subtracted through Decrease_ammoSize
    /// when it turns off.
    /// </summary>
    public int core_2_support_4_ammo_value = 5;
    /// <summary>
    /// Passed to CombatFomulas.Physical_attack_penalty_modifier when random shooting turns on.
    /// </summary>
    public int core_2_support_4_physicalDamage_penalty = 30;

    //전설 특성
    //거센불길 폭발형 화염병
    public int flame_cyclone_added_damage = 20;

    //3-1 핵심 특성 - Shark_rocket_level_5
    public float core_3_1_pull_radius = 1.3f;
    public int pull_maxNum = 6;
    /// <summary>
    /// Magazine cap that IncreaseBatterySize enforces while is_Shark_rocket_core_3_1 is on.
    /// </summary>
    public int core_3_1_maximumBatterySize = 6;

    //3-2 핵심 특성 - Shark_rocket_level_3
    public int baby_shark_damage = 30;
    /// <summary>
    /// Passed to Add_rocket_damage_PercentageUp by core 3_2. As a positive 40 it raises
    /// rocket_damage from 50 to 70 (50 × 40 × 0.01 = 20).
    /// </summary>
    public int core_3_2_rocketDamagePenaltyPercentage = 40;
    //3-3 핵심 특성 - Shark_rocket_level_4
    public int mommy_shark_damage = 50;
    /// <summary>
    /// Same percentage path for core 3_3. Applied after 3_2 it compounds: 70 gains 28 and becomes
    /// 98.
    /// </summary>
    public int core_3_3_rocketDamagePenaltyPercentage = 40;

    //3-4 핵심 특성 - Shark_rocket_level_6
    public float core_3_4_pull_radius = 1.5f;
    /// <summary>
    /// Passed to CombatFomulas.Add_coolDown_up by core 3_4.
    /// </summary>
    public int core_3_4_cooldown = 5;

    //3_supporter_1
    public float core_3_support_1_normal_damage_penalty_percentage = 30f;
    public int core_3_support_1_elementalDamagePenaltyPercentage = 30;
    /// <summary>
    /// Magazine size that core 3 support 1 adds and later subtracts through Decrease_ammoSize.
    /// </summary>
    public int core_3_support_1_ammo_amounts = 2;
    //3_supporter_3
    public float core_3_support_3_summon_damage_percentage = 15f;

    //3-4 서포터 특성
    public int core_3_4_batterySize = 1;
    /// <summary>
    /// Passed to CombatFomulas.Rocket_range_bonus by core 3 support 4.
    /// </summary>
    public int core_3_4_rocketSizeBonusPercentage = 20;
    /// <summary>
    /// Passed to CombatFomulas.Add_coolDown_up by core 3 support 4.
    /// </summary>
    public int core_3_4_cooldown_BonusPercentage = 15;
    /// <summary>
    /// Count passed to CombatFomulas.Add_skillGemBonus_amounts by core 3 support 4.
    /// </summary>
    public int core_3_4_skillgem = 1;

    //레전드 특성
    public int daddy_shark_damage = 60;

    //코어특성 1_1_원형_세발로켓 강화
    public int max_shot_point = 3;

    //코어특성 1_1 보조코어_확장형 루프캡슐
    public int normal_rocket_core_1_1_damage_up_value = 10;
    /// <summary>
    /// Percentage passed to Rocket_range_bonus when core 1_1 is taken.
    /// </summary>
    public int normal_rocket_core_1_1_rocketSizeUp_percentage = 15;
    /// <summary>
    /// Magazine cap that IncreaseBatterySize enforces while is_Normal_rocket_core_1_1 is on. With
    /// 6, a magazine that would reach 7 is set back to 6 and refilled.
    /// </summary>
    public int normal_rocket_core_1_1_maximum_batterySize = 6;
    /// <summary>
    /// Magazine size core 1_1 adds. The override adds it before checking the cap, so it adds
    /// nothing once the magazine already sits at the cap.
    /// </summary>
    public int core_1_1_addedBatterySizeNum = 1;

    //코어특성 1_2 - 보조코어_벨로더 쓰러스터 
    public int normal_rocket_core_1_2_radius_up_percentage = 20;

    //코어특성 1_3보조코어_번개 신호기
    public int core_1_3_reloadSpeedPercentage = 10;

    //코어특성 1_support_4 보조코어 _ 서드아이컨트롤러
    public int core_1_support_4_addedBatterySize = 1;

    //코어특성보조 1_support_1 - 행복의 날개
    public int Normal_rocket_core_1_support_1_ammo_amounts = 1;
    /// <summary>
    /// Reload percentage passed to Add_reload_time_down by core 1 support 1. The returned modifier
    /// is kept so Remove can take it back.
    /// </summary>
    public int normal_core_1_support_1_reload_percentage = 10;
    //코어특성보조 1_support_2 - 킬러토끼 발판
    public int Normal_rocket_core_1_support_2_reload_speed_value = 10;

    //보조코어 1_support_3 - 행운 펫 
    public int Normal_rocket_core_1_support_3_moveModify_value = 5;

    //코어특성레전드 (1-5 증폭코어) - 목표로 지정한 적은 로켓 폭발 시 일정 시간 동안 감염되며, 감염된 몬스터가 받는 피해량을 증폭 시킨다.
    //[코어특성레전드 (1-5 증폭코어) : 목표로 지정한 적을 사냥할 경우 적을 일정시간 동안 둔화 시킨다.]
    public int target_slow_debuff_upgrade_level = 1;
    /// <summary>
    /// Damage-taken amount passed to each enemy's debuff coroutine by
    /// Slow_debuff_core_1_legend_zone.
    /// </summary>
    public float taken_damage_debuff_value = 20f;
    public float core_1_legend_slow_debuff_value = 30f;
    /// <summary>
    /// Duration passed alongside taken_damage_debuff_value to that same coroutine.
    /// </summary>
    public int core_1_legend_slow_debuff_duration = 5;
    /// <summary>
    /// A WaitForSeconds held in a field can be yielded many times without allocating a new object
    /// per wait.
    /// </summary>
    WaitForSeconds core_1_legend_debuff_tick = new WaitForSeconds(0.5f);

    // 특성 레벨에 따른 로켓 스폰 시간 지연.
    public int cluster_level = 1;
    public WaitForSeconds cluster_tick = new WaitForSeconds(0.05f);
    public WaitForSeconds shark_cluster_tick = new WaitForSeconds(0.2f);

    // 서포트 특성을 선택 할 때 마다 어느 정도의 데미지/레인지 어느 정도의 스텟이 달라지는지에 대한 값.
    
    //1_1 - 서포트 특성 핵심 코어 고려 안함.
    public int rocketDamagePenaltyValue_support_1_1 = -20;
    //1_2 - 서포트 특성 핵심 코어 고려 안함.
    public int rocketDamagePenaltyValue_support_1_2 = -10;

    //1_3 - 서포트 특성 핵심 코어 고려 안함.
    public int rocket_support_1_3_gasExplosionDamage = 40;

    //코어특성 1_1 자해형 폭탄.
    public float selfDamage_coolDown_duration = 5f;
    public float self_damage_level_1_coolDown_percentage = 20f;
    public int self_damage_reward_stack_point_level_3 = 20; // Reward point if self dmaged by attacking in the level 3
    public int self_damage_reward_stack_point_level_2 = 5;   // Reward point if self dmaged by attacking in the level 2
    /// <summary>
    /// Created with room for 50 modifiers, so adding up to that many does not make the list grow.
    /// </summary>
    public List<StatModifier> self_damage_level_3_range_modifiers = new List<StatModifier>(50);
    /// <summary>
    /// Percentage passed to Add_atk_range_up on each call to Get_range_Self_damage_level_3. The
    /// value is handed over again on every call.
    /// </summary>
    public float self_damage_level_3_range_percentage = 3f;
    
    //로켓_서포트_1_2
    public float rocket_support_2_knockbackRangePercentage = 30f;
    /// <summary>
    /// Magazine size that Rocket_speed_support_2 level 2 adds on Get and subtracts on Lose.
    /// </summary>
    public int Rocket_support_2_level_2_ammo_amounts = 6;
    /// <summary>
    /// Reload percentage for Rocket_speed_support_2 level 3. The modifier it produces is stored in
    /// rocket_support_2_reloadTime_modifier for removal.
    /// </summary>
    public float rocket_support_2_reloadTime_percentage = 25f;

        //로켓_루프_1_장전속도
    public int howitzer_loop_1_increase_reloadSpeed = 10;
        //로켓_루프_2_탄속도
    public int howitzer_loop_2_value = 20;
        //로켓_루프_3_가스_데미지
    public int howitzer_loop_3_value = 10;
        //로켓_루프_4_경직완화
    public int howitzer_loop_4_value = 50;

    /// <summary>
    /// Registers the weapon with the character singleton, seeds the StatVariables from the
    /// inherited timing values, and hooks reload gas explosions. Setting_values later reads these
    /// seeds.
    /// </summary>
    public override void Initialization()
    {
        // Runs the inherited setup before this weapon registers itself and reads TimeBetweenUses,
        // ReloadTime and MovementMultiplier.
        base.Initialization();
        // Publishes this weapon and its WeaponAim on the character singleton, which is how
        // TurnWeaponOn and WeaponUse checks reach shared character state.
        TopDown_custom_myCharacter.instance.myCurrentCustomMainWeaponAimScript = this.GetComponent<WeaponAim>();
        TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon = this;
        // Captures MovementMultiplier before any loop-4 pick scales it.
        TopDown_custom_myCharacter.instance.initialMyMainWeaponMoveSpeedModifier = MovementMultiplier;
        // Seeds the damage stat from rocket_damage. Later damage helpers rewrite only this
        // BaseValue, so modifiers already on the stat remain.
        howitzer_damage.BaseValue = rocket_damage;
        // Base blast diameter. Setting_howitzer_projectile multiplies it by the rocket and attack
        // range bonuses into AreaSize.x.
        howitzer_radius.BaseValue = 6f;
        // Degree limits for the cluster fan. Spawn_cluster_bomb clamps its per-step angle between
        // min_cluster_angle and max_cluster_angle.
        max_cluster_angle.BaseValue = 25f;
        min_cluster_angle.BaseValue = 0f;
        howitzer_moveModifiy_value.BaseValue = MovementMultiplier;
        // Base speed factor. Reach time is 1 / (this × projectile speed bonus), so 1 with no bonus
        // gives a one-second flight.
        howitzer_reach_time.BaseValue = 1f;
        // Stored as shots per second instead of seconds per shot. TimeBetweenUses 0.5 gives 2,
        // which Setting_values inverts back after applying the attack speed bonus.
        howitzer_attack_speed.BaseValue = 1f / TimeBetweenUses;
        // Same inversion for reload: a ReloadTime of 2 seconds is stored as a rate of 0.5.
        howitzer_reload_time.BaseValue = 1f / ReloadTime;
        // Traced from the base values: max_cluster_angle gets a 10% PercentAdd modifier (25
        // becomes 27.5). Because min_cluster_angle is still 0 and the percentage is positive, its
        // BaseValue is set to 10 instead.
        Add_howitzer_cluster_spread(10f);
        // Each reload start raised by the character then spawns one gas explosion. The += adds
        // another handler every time Initialization runs.
        TopDown_custom_myCharacter.instance.Normal_delegate_reload_start += SpawnGasExplosion_byReload;
    }
    /// <summary>
    /// Counts attack starts and spawns one pooled gas explosion at the player's model every
    /// gasShootCount-th one. Core 2 support 1 subscribes it to Delegate_attack_start.
    /// </summary>
    public void SpawnGasExplosion_byAttack(TopDown_custom_myCharacter player)
    {
        gasCurrentCount++;
        if (gasCurrentCount >= gasShootCount)
        {
            gasExplosionFeedback?.PlayFeedbacks();

            // The count restarts before the spawn, so the next explosion again needs a full
            // gasShootCount attacks.
            gasCurrentCount = 0;
            // The pooled object is used without a null check, so the gas pool must have an
            // inactive object ready.
            GameObject gasExplosion = gasExplosionPooler.GetPooledGameObject();
            // Placed at the player's health model, not at the rocket target.
            gasExplosion.transform.position = player._health.Model.transform.position;
            // Without rocket_support_1_3 the explosion keeps whatever DamageCaused its pooled
            // object already had.
            if (is_rocket_support_1_3)
            {
                TopDown_Custom_DamageOnTouch gasDamage = gasExplosion.GetComponent<TopDown_Custom_DamageOnTouch>();
                if (gasDamage)
                {
                    gasDamage.DamageCaused = gas_explosion_damage;
                }
            }
            // Activated last, so its enable logic sees the final position and damage.
            gasExplosion.SetActive(true);
        }
    }
    /// <summary>
    /// Runs on every reload start through Normal_delegate_reload_start with no counter. Otherwise
    /// it builds the explosion exactly like the attack version.
    /// </summary>
    public void SpawnGasExplosion_byReload(TopDown_custom_myCharacter player)
    {
        gasExplosionFeedback?.PlayFeedbacks();

        GameObject gasExplosion = gasExplosionPooler.GetPooledGameObject();
        gasExplosion.transform.position = player._health.Model.transform.position;
        if (is_rocket_support_1_3)
        {
            TopDown_Custom_DamageOnTouch gasDamage = gasExplosion.GetComponent<TopDown_Custom_DamageOnTouch>();
            if (gasDamage)
            {
                gasDamage.DamageCaused = gas_explosion_damage;
            }
        }
        gasExplosion.SetActive(true);
    }
    //1-1 coreSupporter_level_2
    [MMInspectorButton("Flame_rocket_core_2_1_on_off")]
    [Header("Flame rocket Core_2_1")]
    [MMInspectorGroup("Upgrade", true, 22)]
    public bool _is_Flame_rocket_core_2_1;
    public bool flameOn;

    [SerializeField, MMReadOnly] protected bool show_is_Flame_rocket_core_2_1;
    StatModifier Flame_rocket_core_2_1_normal_penalty_modifier;
    public int core_2_1_increase_ammo_amounts;

    /// <summary>
    /// Inspector-button handler. It flips the flag first and then applies or takes back the
    /// upgrade, so Get and Lose already see the new value. The *_on_off methods below follow the
    /// same order.
    /// </summary>
    public void Flame_rocket_core_2_1_on_off()
    {

        _is_Flame_rocket_core_2_1 = !_is_Flame_rocket_core_2_1;

        if (_is_Flame_rocket_core_2_1)
        {
            Get_Flame_rocket_core_2_1();
        }
        else
        {
            Lose_Flame_rocket_core_2_1();
        }
    }
    public void Get_Flame_rocket_core_2_1()
    {
        
        // Resets the flame tier to 1 whenever core 2_1 is taken.
        flame_level = 1;

        // Goes through the override, so the added size can be cut back if core 1_1 or shark core
        // 3_1 is active.
        IncreaseBatterySize(core_2_1_increase_ammo_amounts);
        CombatFomulas.Rocket_range_bonus(core_2_1_range_bonus_value);

    }
    public void Lose_Flame_rocket_core_2_1()
    {

        // Takes back only the magazine size. Decrease_ammoSize does not lower CurrentAmmoLoaded to
        // the new size.
        Decrease_ammoSize(core_2_1_increase_ammo_amounts);
    }

    //1-3 coreSupporter_level_3
    [MMInspectorButton("Flame_rocket_core_2_2_on_off")]
    [Header("Flame rocket Core_2_2")]
    public bool is_Flame_rocket_core_2_2;

    [SerializeField, MMReadOnly] protected bool show_is_Flame_rocket_core_2_2;
    public int red_flame_rocket_damage_penalty;

    public void Flame_rocket_core_2_2_on_off()
    {
        is_Flame_rocket_core_2_2 = !is_Flame_rocket_core_2_2;
        if (is_Flame_rocket_core_2_2)
        {
            Get_Flame_rocket_core_2_2();
        }
        else
        {
            Lose_Flame_rocket_core_2_2();
        }
    }
    /// <summary>
    /// Red flame: changes rocket_damage by a flat red_flame_rocket_damage_penalty (floored at 1),
    /// adds a burn percentage, and turns on flameOn.
    /// </summary>
    public void Get_Flame_rocket_core_2_2()
    {
        Add_Rocket_damage_up(red_flame_rocket_damage_penalty);
        CombatFomulas.Add_burnDamage_percentage(red_flame_damage_percentage);
        show_is_Flame_rocket_core_2_2 = true;
        // flameOn is the switch Setting_howitzer_projectile and Setting_howitzer_SCprojectile
        // check before giving rockets a flame floor.
        flameOn = true;
    }
    public void Lose_Flame_rocket_core_2_2()
    {
    }
    //1-4 coreSupporter_level_4
    [MMInspectorButton("Flame_rocket_core_2_3_on_off")]
    [Header("Flame rocket Core_2_3")]
    public bool is_Flame_rocket_blue_flame_core_2_3;

    [SerializeField, MMReadOnly] protected bool show_is_Flame_rocket_core_2_3;
    public int blue_flame_rocket_penalty;

    public void Flame_rocket_core_2_3_on_off()
    {
        is_Flame_rocket_blue_flame_core_2_3 = !is_Flame_rocket_blue_flame_core_2_3;
        if (is_Flame_rocket_blue_flame_core_2_3)
        {
            Get_Flame_rocket_core_2_3();
        }
        else
        {
            Lose_Flame_rocket_core_2_3();
        }
    }
    /// <summary>
    /// Blue flame shares the flameOn switch. The projectile setup also checks
    /// is_Flame_rocket_blue_flame_core_2_3 to swap in blue effects and blue zone pools.
    /// </summary>
    public void Get_Flame_rocket_core_2_3()
    {
        // Flat damage change through Add_Rocket_damage_up; a negative value lowers rocket_damage,
        // but never below 1.
        Add_Rocket_damage_up(blue_flame_rocket_penalty);
        flameOn = true;
        CombatFomulas.Add_burnDamage_percentage(blue_flame_damage_percentage);
    }
    public void Lose_Flame_rocket_core_2_3()
    {
    }

    //핵심특성 2_4_level_6
    [MMInspectorButton("Flame_rocket_core_2_4_on_off")]
    [Header("Flame rocket Core_2_4")]
    public bool is_Flame_rocket_core_2_4;

    [SerializeField, MMReadOnly] protected bool show_is_Flame_rocket_core_2_4;
    public StatModifier Flame_rocket_core_2_4_normal_penalty_modifier;
    public float core_2_4_normal_damage_penalty;
    public void Flame_rocket_core_2_4_on_off()
    {
        is_Flame_rocket_core_2_4 = !is_Flame_rocket_core_2_4;

        if (is_Flame_rocket_core_2_4)
        {
            Get_Flame_rocket_core_2_4();
        }
        else
        {
            Lose_Flame_rocket_core_2_4();
        }
    }
    /// <summary>
    /// Adds flat burn damage, a physical attack penalty and extra magazine size for core 2_4.
    /// </summary>
    public void Get_Flame_rocket_core_2_4()
    {
        CombatFomulas.Add_burnDamage(flameDamage_core_2_4_addedDamage);
        CombatFomulas.Physical_attack_penalty_modifier(core_2_4_normal_damage_penalty);
        // Passes through the capped IncreaseBatterySize override.
        IncreaseBatterySize(core_2_4_ammo_increase_value);
    }
    public void Lose_Flame_rocket_core_2_4()
    {
        // Removes the modifier held in Flame_rocket_core_2_4_normal_penalty_modifier through the
        // character, then passes the negated ammo count to IncreaseBatterySize.
        TopDown_custom_myCharacter.instance.Remove_normal_attack_penalty(Flame_rocket_core_2_4_normal_penalty_modifier);
        IncreaseBatterySize(-core_2_4_ammo_increase_value);
    }

    //Support_1_2
    [MMInspectorButton("Flame_rocket_Core_2_support_1_on_off")]
    [Header("Flame rocket Core_2_support_1")]
    public bool is_Flame_rocket_Core_2_support_1;

    [SerializeField, MMReadOnly] protected bool show_is_Flame_rocket_Core_2_support_1;
    public StatModifier core_2_support_1_range_penalty_modifier;
    public int core_2_support_1_support_1_increase_ammo_amounts;
    public void Flame_rocket_Core_2_support_1_on_off()
    {
        is_Flame_rocket_Core_2_support_1 = !is_Flame_rocket_Core_2_support_1;

        if (is_Flame_rocket_Core_2_support_1)
        {
            Get_Flame_rocket_Core_2_support_1();
        }
        else
        {
            Lose_Flame_rocket_Core_2_support_1();
        }
    }
    /// <summary>
    /// Hooks attack-counted gas explosions, adds magazine size, and stores the range modifier
    /// returned by Rocket_range_bonus.
    /// </summary>
    public void Get_Flame_rocket_Core_2_support_1()
    {
        // Each subscription makes SpawnGasExplosion_byAttack advance gasCurrentCount once per
        // attack start.
        TopDown_custom_myCharacter.instance.Delegate_attack_start += SpawnGasExplosion_byAttack;
        IncreaseBatterySize(core_2_support_1_support_1_increase_ammo_amounts);
        core_2_support_1_range_penalty_modifier = CombatFomulas.Rocket_range_bonus(core_2_support_1_range_bonus_value);
    }
    public void Lose_Flame_rocket_Core_2_support_1()
    {
    }


    [MMInspectorButton("Flame_rocket_Core_2_support_2_on_off")]
    [Header("Flame rocket Core_2_support_2")]
    public bool is_Flame_rocket_Core_2_support_2;

    

    [SerializeField, MMReadOnly] protected bool show_is_Flame_rocket_Core_2_support_2;
    public StatModifier core_2_support_2_spread_modifier;
    //Support_2_2
    public void Flame_rocket_Core_2_support_2_on_off()
    {
        is_Flame_rocket_Core_2_support_2 = !is_Flame_rocket_Core_2_support_2;

        if (is_Flame_rocket_Core_2_support_2)
        {
            Get_Flame_rocket_Core_2_support_2();
        }
        else
        {
            Lose_Flame_rocket_Core_2_support_2();
        }
    }
    public void Get_Flame_rocket_Core_2_support_2()
    {
        // Passes the reload percentage to CombatFomulas.Add_reload_time_down for core 2 support 2.
        CombatFomulas.Add_reload_time_down(core_2_support_2_reloadSpeedUp_value);
    }
    public void Lose_Flame_rocket_Core_2_support_2()
    {
        // Removes the modifier held in core_2_support_2_spread_modifier through
        // CombatFomulas.Remove_spread_up.
        CombatFomulas.Remove_spread_up(core_2_support_2_spread_modifier);
    }

    //Support_2_3
    [MMInspectorButton("Flame_rocket_Core_2_support_3_on_off")]
    [Header("Flame rocket Core_2_support_3")]
    public bool is_Flame_rocket_Core_2_support_3;

    [SerializeField, MMReadOnly] protected bool show_is_Flame_rocket_Core_2_support_3;
    public float core_2_support_3_range_percentage_value;
    public StatModifier core_2_support_3_spread_modifier;
    public void Flame_rocket_Core_2_support_3_on_off()
    {
        is_Flame_rocket_Core_2_support_3 = !is_Flame_rocket_Core_2_support_3;

        if (is_Flame_rocket_Core_2_support_3)
        {
            Get_Flame_rocket_Core_2_support_3();
        }
        else
        {
            Lose_Flame_rocket_Core_2_support_3();
        }
    }
    public void Get_Flame_rocket_Core_2_support_3()
    {
        // Passes the elemental percentage to CombatFomulas.Elemental_attack_bonus_modifier for
        // core 2 support 3.
        CombatFomulas.Elemental_attack_bonus_modifier(core_2_support_3_elemental_percentage);
    }
    public void Lose_Flame_rocket_Core_2_support_3()
    {
        // Removes the modifier held in core_2_support_3_spread_modifier.
        CombatFomulas.Remove_spread_up(core_2_support_3_spread_modifier);
    }

    //Support_2---4
    [MMInspectorButton("Random_shooting_system_Core_2_support_4_on_off")]
    [Header("Random shooting system")]
    public bool is_random_shooting;
    [ MMReadOnly][SerializeField]
    protected bool show_is_Random_shooting_system_Core_2_support_4;

    /// <summary>
    /// Sets the inspector mirror itself, then adds or removes magazine size. Only the on branch
    /// applies the physical penalty.
    /// </summary>
    public void Random_shooting_system_Core_2_support_4_on_off()
    {
        is_random_shooting = !is_random_shooting;
        if (is_random_shooting)
        {
            show_is_Random_shooting_system_Core_2_support_4 = true;
            // Through the capped override, so a core 1_1 or 3_1 cap can cut this back.
            IncreaseBatterySize(core_2_support_4_ammo_value);
            CombatFomulas.Physical_attack_penalty_modifier(core_2_support_4_physicalDamage_penalty);

        }
        else
        {
            show_is_Random_shooting_system_Core_2_support_4 = false;
            // Subtracts the same amount; CurrentAmmoLoaded is only clamped at 0 by
            // Decrease_ammoSize.
            Decrease_ammoSize(core_2_support_4_ammo_value);
        }
    }

    //Legend -- Flame_Cyclone_Bomb
    [MMInspectorButton("Flame_cyclone_core_2_legend_on_off")]
    [Header("Flame cyclone")]
    public bool is_Flame_cyclone;
    public StatModifier flame_cyclone_rocket_damage_penalty_modifier;
    public float flame_cyclone_rocket_damage_penalty;
    [ SerializeField, MMReadOnly]
     protected bool show_is_Flame_cyclone;

    /// <summary>
    /// Keeps the inspector mirror in step with the flag before calling Get or Lose.
    /// </summary>
    public void Flame_cyclone_core_2_legend_on_off()
    {
        is_Flame_cyclone = !is_Flame_cyclone;
        if (is_Flame_cyclone)
        {
            show_is_Flame_cyclone = true;
            Get_flame_cyclone_rocket();
        }
        else
        {
            show_is_Flame_cyclone = false;
            Lose_flame_cyclone_rocket();
        }
    }

    /// <summary>
    /// Sets is_Flame_cyclone itself, so calling it outside the toggle also enables the cyclone
    /// bonus.
    /// </summary>
    public void Get_flame_cyclone_rocket()
    {
        is_Flame_cyclone = true;
        // Adds flat burn damage. Separately, Setting_howitzer_projectile copies
        // flame_cyclone_added_damage into rockets, but only while flameOn.
        CombatFomulas.Add_burnDamage(flame_cyclone_added_damage);
        // The physical attack modifier is kept in flame_cyclone_rocket_damage_penalty_modifier.
        flame_cyclone_rocket_damage_penalty_modifier = CombatFomulas.Physical_attack_bonus_modifier(flame_cyclone_rocket_damage_penalty);
    }
    public void Lose_flame_cyclone_rocket()
    {
        is_Flame_cyclone = false;
    }
    //3-1
    [MMInspectorButton("Shark_rocket_core_3_1_on_off")]
    [Header("Shark_rocket_core_3_1")]
    public bool is_Shark_rocket_core_3_1;

    [SerializeField, MMReadOnly] protected bool show_is_Shark_rocket;

    public void Shark_rocket_core_3_1_on_off()
    {
        is_Shark_rocket_core_3_1 = !is_Shark_rocket_core_3_1;

        if (is_Shark_rocket_core_3_1)
        {
            show_is_Shark_rocket = true;
            Get_Shark_rocket_core_3_1();
        }
        else
        {
            show_is_Shark_rocket = false;
            Lose_Shark_rocket_core_3_1();
        }
    }
    public void Get_Shark_rocket_core_3_1()
    {
        // A zero increase still runs the override's cap check. The toggle has already set
        // is_Shark_rocket_core_3_1, so a magazine over core_3_1_maximumBatterySize is cut to it
        // and refilled.
        IncreaseBatterySize(0);
    }
    public void Lose_Shark_rocket_core_3_1()
    {

    }
    //3_2
    [MMInspectorButton("Shark_rocket_core_3_2_on_off")]
    [Header("Shark_rocket_core_3_2")]
    public bool is_Shark_rocket_core_3_2;

    [ SerializeField, MMReadOnly] protected bool show_is_Shark_rocket_core_3_2;

    public void Shark_rocket_core_3_2_on_off()
    {
        is_Shark_rocket_core_3_2 = !is_Shark_rocket_core_3_2;
        if (is_Shark_rocket_core_3_2)
        {
            show_is_Shark_rocket_core_3_2 = true;
            Get_Shark_rocket_core_3_2();
        }
        else
        {
            show_is_Shark_rocket_core_3_2 = false;
            Lose_Shark_rocket_core_3_2();
        }
    }
    public void Get_Shark_rocket_core_3_2()
    {
        // One more base cluster amount. Setting_values adds the projectile-amount bonus and passes
        // the sum to SetCluster.
        initialClusterAmounts += 1;
        // Percentage damage change, truncated toward zero and floored at 1. See
        // Add_rocket_damage_PercentageUp.
        Add_rocket_damage_PercentageUp(core_3_2_rocketDamagePenaltyPercentage);
    }
    public void Lose_Shark_rocket_core_3_2()
    {

    }
    //3_3
    [MMInspectorButton("Shark_rocket_core_3_3_on_off")]
    [Header("Shark_rocket_core_3_3")]
    public bool is_Shark_rocket_core_3_3;

    [ SerializeField, MMReadOnly] protected bool show_is_Shark_rocket_core_3_3;

    public void Shark_rocket_core_3_3_on_off()
    {
        is_Shark_rocket_core_3_3 = !is_Shark_rocket_core_3_3;

        if (is_Shark_rocket_core_3_3)
        {
            show_is_Shark_rocket_core_3_3 = true;
            Get_Shark_rocket_core_3_3();
        }
        else
        {
            show_is_Shark_rocket_core_3_3 = false;
            Lose_Shark_rocket_core_3_3();
        }
    }

    public void Get_Shark_rocket_core_3_3()
    {
        // Same percentage path as core 3_2. It stacks on whatever rocket_damage already is.
        Add_rocket_damage_PercentageUp(core_3_3_rocketDamagePenaltyPercentage);
    }
    public void Lose_Shark_rocket_core_3_3()
    {
    }

    //3_4
    [MMInspectorButton("Shark_rocket_core_3_4_on_off")]
    [Header("Shark_rocket_core_3_4")]
    public bool is_Shark_rocket_core_3_4;

    [ SerializeField, MMReadOnly] protected bool show_is_Shark_rocket_core_3_4;

    public void Shark_rocket_core_3_4_on_off()
    {
        is_Shark_rocket_core_3_4 = !is_Shark_rocket_core_3_4;

        if (is_Shark_rocket_core_3_4)
        {
            show_is_Shark_rocket_core_3_4 = true;
            Get_Shark_rocket_core_3_4();
        }
        else
        {
            show_is_Shark_rocket_core_3_4 = false;
            Lose_Shark_rocket_core_3_4();
        }
    }
    public void Get_Shark_rocket_core_3_4()
    {
        // Passes core_3_4_cooldown to CombatFomulas.Add_coolDown_up.
        CombatFomulas.Add_coolDown_up(core_3_4_cooldown);
     
    }
    public void Lose_Shark_rocket_core_3_4()
    {
    }

    //3_support_1
    [MMInspectorButton("Shark_rocket_core_3_support_1_on_off")]
    [Header("Shark_rocket_core_3_support_1")]
    public bool is_Shark_rocket_core_3_support_1;

    [ SerializeField, MMReadOnly] protected bool show_is_Shark_rocket_core_3_support_1;
    public StatModifier shark_rocket_core_3_support_1_normal_penalty_modifier;
    public int core_3_support_1_cooldownHasteUp;

    public void Shark_rocket_core_3_support_1_on_off()
    {
        is_Shark_rocket_core_3_support_1 = !is_Shark_rocket_core_3_support_1;

        if (is_Shark_rocket_core_3_support_1)
        {
            show_is_Shark_rocket_core_3_support_1 = true;
            Get_Shark_rocket_core_3_support_1();
        }
        else
        {
            show_is_Shark_rocket_core_3_support_1 = false;
            Lose_Shark_rocket_core_3_support_1();
        }
    }
    public void Get_Shark_rocket_core_3_support_1()
    {
        // Passes core_3_support_1_cooldownHasteUp to Add_coolDown_up.
        CombatFomulas.Add_coolDown_up(core_3_support_1_cooldownHasteUp);

        // Magazine gain through the capped override.
        IncreaseBatterySize(core_3_support_1_ammo_amounts);
    }
    public void Lose_Shark_rocket_core_3_support_1()
    {
        // Removes the modifier held in shark_rocket_core_3_support_1_normal_penalty_modifier.
        CombatFomulas.Remove_Physical_attack_penalty(shark_rocket_core_3_support_1_normal_penalty_modifier);
        
        // Subtracts the same ammo amount added on Get.
        Decrease_ammoSize(core_3_support_1_ammo_amounts);
    }
    //3_support_2
    [MMInspectorButton("Shark_rocket_core_3_support_2_on_off")]
    [Header("Shark_rocket_core_3_support_2")]
    public bool is_Shark_rocket_core_3_support_2;

    [ SerializeField, MMReadOnly] protected bool show_is_Shark_rocket_core_3_support_2;

    public void Shark_rocket_core_3_support_2_on_off()
    {
        is_Shark_rocket_core_3_support_2 = !is_Shark_rocket_core_3_support_2;

        if (is_Shark_rocket_core_3_support_2)
        {
            show_is_Shark_rocket_core_3_support_2 = true;
            Get_Shark_rocket_core_3_support_2();
        }
        else
        {
            show_is_Shark_rocket_core_3_support_2 = false;
            Lose_Shark_rocket_core_3_support_2();
        }
    }
    public void Get_Shark_rocket_core_3_support_2()
    {

        
    }
    public void Lose_Shark_rocket_core_3_support_2()
    {
        
    }
    /// <summary>
    /// Slows each collider on the Enemies layer within the zone's circle. It is called once, from
    /// Spawn_damage_zone_sprite, when a zone is placed.
    /// </summary>
    public void Slow_debuff_shark_core_3_support_2_zone(GameObject damage_zone)
    {
        // AreaSize.x holds the diameter computed in Setting_howitzer_projectile, so half of it is
        // the radius. A value of 7.2 checks a 3.6-unit circle around the zone.
        Collider2D[] enemies = Physics2D.OverlapCircleAll(damage_zone.transform.position, (AreaSize.x / 2f));
        for (int i = 0; i < enemies.Length; i++)
        {
            // NameToLayer gives the layer index, which is compared with each hit collider's
            // GameObject layer.
            if(enemies[i].gameObject.layer == LayerMask.NameToLayer("Enemies"))
            {
                // The GetComponent result is used directly, so every collider on the Enemies layer
                // must carry TopDown_custom_character.
                TopDown_custom_character enemy = enemies[i].GetComponent<TopDown_custom_character>();
                
                enemy.Get_slow_debuff();
            }
        }
    }
    //3_support_3.
    [MMInspectorButton("Shark_rocket_core_3_support_3_on_off")]
    [Header("Shark_rocket_core_3_support_3")]
    public bool is_Shark_rocket_core_3_support_3;

    [ SerializeField, MMReadOnly] protected bool show_is_Shark_rocket_core_3_support_3;
    public StatModifier core_3_support_3_cooltime_modifier;

    public void Shark_rocket_core_3_support_3_on_off()
    {
        is_Shark_rocket_core_3_support_3 = !is_Shark_rocket_core_3_support_3;

        if (is_Shark_rocket_core_3_support_3)
        {
            show_is_Shark_rocket_core_3_support_3 = true;
            Get_Shark_rocket_core_3_support_3();
        }
        else
        {
            show_is_Shark_rocket_core_3_support_3 = false;
            Lose_Shark_rocket_core_3_support_3();
        }
    }
    public void Get_Shark_rocket_core_3_support_3()
    {
        // Passes the summon damage percentage to CombatFomulas.Call_attack_bonus_modifier.
        CombatFomulas.Call_attack_bonus_modifier(core_3_support_3_summon_damage_percentage);
    }
    public void Lose_Shark_rocket_core_3_support_3()
    {
    }
    //3_support_4
    [MMInspectorButton("Shark_rocket_core_3_support_4_on_off")]
    [Header("Shark_rocket_core_3_support_4")]
    public bool is_Shark_rocket_core_3_support_4;

    [ SerializeField, MMReadOnly] protected bool show_is_Shark_rocket_core_3_support_4;

    public void Shark_rocket_core_3_support_4_on_off()
    {
        is_Shark_rocket_core_3_support_4 = !is_Shark_rocket_core_3_support_4;

        if (is_Shark_rocket_core_3_support_4)
        {
            show_is_Shark_rocket_core_3_support_4 = true;
            Get_Shark_rocket_core_3_support_4();
        }
        else
        {
            show_is_Shark_rocket_core_3_support_4 = false;
            Lose_Shark_rocket_core_3_support_4();
        }
    }
    public void Get_Shark_rocket_core_3_support_4()
    {
        
        
            // Adds a skill gem bonus and one magazine slot for core 3 support 4.
            CombatFomulas.Add_skillGemBonus_amounts(core_3_4_skillgem);
            IncreaseBatterySize(core_3_4_batterySize);

            // The size percentage is passed to the same Rocket_range_bonus call that other cores
            // use for rocket range.
            CombatFomulas.Rocket_range_bonus(core_3_4_rocketSizeBonusPercentage);
        // Adds a cooldown percentage through Add_coolDown_up.
        CombatFomulas.Add_coolDown_up(core_3_4_cooldown_BonusPercentage);

    }
    public void Lose_Shark_rocket_core_3_support_4()
    {
       
    }
    //legend_skill
    [MMInspectorButton("Shark_rocket_legend_on_off")]
    [Header("Shark_rocket_legend")]
    public bool is_Shark_rocket_legend;
    /// <summary>
    /// Set to 1, 2 or 3 by Setting_howitzer_projectile from the core 3_2, 3_3 and legend flags.
    /// </summary>
    public int shark_level;
    /// <summary>
    /// Baby shark damage for 3_2, mommy for 3_3, or origin plus daddy for the legend.
    /// </summary>
    public int shark_damage;
    /// <summary>
    /// Latched from shark_damage the first time it is non-zero; the legend adds daddy_shark_damage
    /// on top. With baby 30 seen first, the legend gives 30 + 60 = 90.
    /// </summary>
    public int origin_shark_damage;


    [SerializeField, MMReadOnly] protected bool show_is_Shark_rocket_legend;

    public void Shark_rocket_legend_on_off()
    {
        is_Shark_rocket_legend = !is_Shark_rocket_legend;

        if (is_Shark_rocket_legend)
        {
            show_is_Shark_rocket_legend = true;
            Get_Shark_rocket_legend();
        }
        else
        {
            show_is_Shark_rocket_legend = false;
            Lose_Shark_rocket_legend();
        }
    }
    public void Get_Shark_rocket_legend()
    {
    
    }

    public void Lose_Shark_rocket_legend()
    {
    }

    //코어특성 1_1 원형 --2
    [MMInspectorButton("Three_shot_power_up_bomb_level_1_on_off")]
    [Header("Three_shot_power_up_bomb")]
    public bool _is_three_shot_power_up_bomb;

    [MMReadOnly] [SerializeField] protected bool show_three_shot_power_up_bomb;
    /// <summary>
    /// Compared with max_shot_point in Setting_howitzer_projectile. That method sets it back to 0
    /// after a powered shot or whenever the upgrade is off; it only compares and resets the value.
    /// </summary>
    public int current_shot_point;
    /// <summary>
    /// Percentage passed to Physical_attack_bonus_modifier on the powered shot.
    /// </summary>
    public float three_shot_power_up_damage_up_value;
    public float three_shot_power_up_range_up_value;
    /// <summary>
    /// Kept so the next unpowered projectile setup can remove the damage and range modifiers again.
    /// </summary>
    StatModifier three_shot_power_up_bomb_damage_modifier;
    StatModifier three_shot_power_up_bomb_range_modifier;

    /// <summary>
    /// Turning on sets the shot count and the damage and range percentages. Turning off only clears
    /// the flag; the next projectile setup then removes any leftover modifiers.
    /// </summary>
    public void Three_shot_power_up_bomb_level_1_on_off()
    {
        // Goes through the property so the read-only inspector mirror changes with the flag.
        is_three_shot_power_up_bomb = !is_three_shot_power_up_bomb;
        if (is_three_shot_power_up_bomb)
        {
            max_shot_point = 3;
            three_shot_power_up_damage_up_value = 50f;
            three_shot_power_up_range_up_value = 30f;
        }
    }

    /// <summary>
    /// Mirrors the flag into the read-only show field. Writes through this property keep the two in
    /// step.
    /// </summary>
    public bool is_three_shot_power_up_bomb
    {
        get { return _is_three_shot_power_up_bomb; }
        set
        {
            _is_three_shot_power_up_bomb = value;
            show_three_shot_power_up_bomb = value;
          
        }
    }

    //코어특성 1_1 원형 --0
    [MMInspectorButton("Normal_rocket_core_1_1_on_off")]
    [Header("Normal_rocket_core_1_1")]
    public bool _is_Normal_rocket_core_1_1;

    /// <summary>
    /// Projectile pool SpawnProjectile uses instead of ObjectPooler while core 1_1 is on.
    /// </summary>
    public MMObjectPooler Normal_rocket_core_1_1_pooler;

    [MMReadOnly] [SerializeField] protected bool show_Normal_rocket_core_1_1;

    public void Normal_rocket_core_1_1_on_off()
    {
        // Through the property, so the flag is true before Get_Normal_rocket_core_1_1 runs and its
        // IncreaseBatterySize already applies the core 1_1 cap.
        is_Normal_rocket_core_1_1 = !is_Normal_rocket_core_1_1;
        if (is_Normal_rocket_core_1_1)
        {
            Get_Normal_rocket_core_1_1();
        }
        else
        {
            Remove_Normal_rocket_core_1_1();
        }
    }

    /// <summary>
    /// Mirrors the core 1_1 flag into its read-only show field.
    /// </summary>
    public bool is_Normal_rocket_core_1_1
    {
        get { return _is_Normal_rocket_core_1_1; }
        set
        {
            _is_Normal_rocket_core_1_1 = value;
            show_Normal_rocket_core_1_1 = value;
        }
    }
    //new core 1_1 원형
    public void Get_Normal_rocket_core_1_1()
    {
        
        // Capped by normal_rocket_core_1_1_maximum_batterySize because the flag is already on.
        IncreaseBatterySize(core_1_1_addedBatterySizeNum);
        // Flat damage increase through Add_Rocket_damage_up, which rewrites
        // howitzer_damage.BaseValue.
        Add_Rocket_damage_up(normal_rocket_core_1_1_damage_up_value);
        CombatFomulas.Rocket_range_bonus(normal_rocket_core_1_1_rocketSizeUp_percentage);

        // When the soul code power rocket is active, its manager's Setting_scPowerRocketWeapon
        // runs after core 1_1 has changed the weapon.
        if (SoulCodeManager.Instance.is_sc_power_rocket)
        {
            SoulCodeManager.Instance.Setting_scPowerRocketWeapon();
        }
    }

    public void Remove_Normal_rocket_core_1_1()
    {
    }

    //코어특성_1_2
    [MMInspectorButton("Normal_rocket_core_1_2_on_off")]
    public bool _is_Normal_rocket_core_1_2;
    StatModifier Normal_rocket_core_1_2_radius_modifier;
    [MMReadOnly][SerializeField]
    protected bool show_Normal_rocket_core_1_2;
    public void Normal_rocket_core_1_2_on_off()
    {
        // Outside play mode the button returns before touching the flag or any stats.
        if (!Application.isPlaying)
        {
            return;
        }

        _is_Normal_rocket_core_1_2 = !_is_Normal_rocket_core_1_2;

        if (_is_Normal_rocket_core_1_2)
        {
            Get_Normal_rocket_core_1_2();
        }
        else
        {
            Remove_Normal_rocket_core_1_2();
        }
    }
    public void Get_Normal_rocket_core_1_2()
    {
        show_Normal_rocket_core_1_2 = true;
        // The range modifier is stored in Normal_rocket_core_1_2_radius_modifier.
        Normal_rocket_core_1_2_radius_modifier = CombatFomulas.Rocket_range_bonus(normal_rocket_core_1_2_radius_up_percentage);
        
    }
    public void Remove_Normal_rocket_core_1_2()
    {
        // Only clears the inspector mirror.
        show_Normal_rocket_core_1_2 = false;
    }

    //코어특성_1_3
    [MMInspectorButton("Normal_rocket_core_1_3_on_off")]
    public bool _is_Normal_rocket_core_1_3;
    StatModifier Normal_rocket_core_1_3_damage_modifier;
    public int normal_rocket_core_1_3_damage_up_percentage;
    StatModifier Normal_rocket_core_1_3_radius_modifier;
    [MMReadOnly][SerializeField]
    protected bool show_Normal_rocket_core_1_3;
    public void Normal_rocket_core_1_3_on_off()
    {
        if (!Application.isPlaying)
        {
            return;
        }
        _is_Normal_rocket_core_1_3 = !_is_Normal_rocket_core_1_3;

        if (_is_Normal_rocket_core_1_3)
        {
            Get_Normal_rocket_core_1_3();
        }
        else
        {
            Remove_Normal_rocket_core_1_3();
        }
    }



    public void Get_Normal_rocket_core_1_3()
    {


        show_Normal_rocket_core_1_3 = true;
        
        // Passes core_1_3_reloadSpeedPercentage to Add_reload_time_down.
        CombatFomulas.Add_reload_time_down(core_1_3_reloadSpeedPercentage);
        
    }
    public void Remove_Normal_rocket_core_1_3()
    {
        show_Normal_rocket_core_1_3 = false;
    }


    //-----------------------------------------------------(분홍)
    //코어특성_1_4 - 우발(확장형)
    [MMInspectorButton("Normal_rocket_core_1_support_4_on_off")]
    [Header("Normal_rocket_core_1_support_4")]
    public bool _is_Normal_rocket_core_1_support_4;

    /// <summary>
    /// Read by Setting_howitzer_projectile and Spawn_damage_zone_sprite to add pointed-rocket
    /// damage and to use the pointed zone pool.
    /// </summary>
    public bool core_1_support_4_on;

    /// <summary>
    /// Copied into each projectile while core_1_support_4_on is true.
    /// </summary>
    public int pointed_rocket_added_damage_percentage;
    StatModifier Normal_rocket_core_1_support_4_pointed_rocket_radius_modifier;
    /// <summary>
    /// Percentage passed to CombatFomulas.Add_atk_range_up for the pointed rocket.
    /// </summary>
    public int pointed_rocket_radius_percentage;

    [MMReadOnly][SerializeField]
    protected bool show_Normal_rocket_core_1_support_4_Pointed_rocket;
    
    public void Normal_rocket_core_1_support_4_on_off()
    {
        if (!Application.isPlaying)
        {
            return;
        }
        _is_Normal_rocket_core_1_support_4 = !_is_Normal_rocket_core_1_support_4;

        if (_is_Normal_rocket_core_1_support_4)
        {
            // Applies the pointed-rocket bonuses and returns. The off branch calls nothing.
            Get_Normal_rocket_core_1_support_4();
            return;
        }

        

    }
    void Get_Normal_rocket_core_1_support_4()
    {
        core_1_support_4_on = true;

        show_Normal_rocket_core_1_support_4_Pointed_rocket = true;
        // Extra magazine slot through the capped override.
        IncreaseBatterySize(core_1_support_4_addedBatterySize);

        // Stored so Remove_Normal_rocket_core_1_support_4 can pass the same modifier to
        // Remove_atk_range_up.
        Normal_rocket_core_1_support_4_pointed_rocket_radius_modifier = CombatFomulas.Add_atk_range_up(pointed_rocket_radius_percentage);
    }



    //코어특성_1_4

    void Remove_Normal_rocket_core_1_support_4()
    {
        core_1_support_4_on = false;
        show_Normal_rocket_core_1_support_4_Pointed_rocket = false;
        
        // Removes exactly the modifier stored when the upgrade was applied.
        CombatFomulas.Remove_atk_range_up(Normal_rocket_core_1_support_4_pointed_rocket_radius_modifier);
    }

    //보조코어_1_1
    [MMInspectorButton("Normal_rocket_core_1_support_1_on_off")]
    [Header("Normal_rocket_core_1_support_1")]
    public bool _is_Normal_rocket_core_1_support_1;
    [SerializeField, MMReadOnly] protected bool show_Normal_rocket_core_1_support_1;
    public StatModifier normal_rocket_core_1_support_1_reload_modifier;
    public void Normal_rocket_core_1_support_1_on_off()
    {
        if (!Application.isPlaying)
        {
            return;
        }

        _is_Normal_rocket_core_1_support_1 = !_is_Normal_rocket_core_1_support_1;

        if (_is_Normal_rocket_core_1_support_1)
        {
            // Applied before the mirror is set, then the method returns.
            Get_Normal_rocket_core_1_support_1();
            show_Normal_rocket_core_1_support_1 = true;
            return;
        }
        else
        {
            Remove_Normal_rocket_core_1_support_1();
            show_Normal_rocket_core_1_support_1 = false;
        }

    }
    void Get_Normal_rocket_core_1_support_1()
    {
        IncreaseBatterySize(Normal_rocket_core_1_support_1_ammo_amounts);
        // The returned modifier is kept so Remove can pass the same object back.
        normal_rocket_core_1_support_1_reload_modifier = CombatFomulas.Add_reload_time_down(normal_core_1_support_1_reload_percentage);
    }

    void Remove_Normal_rocket_core_1_support_1()
    {
        // Takes back the ammo and the reload modifier added by Get.
        Decrease_ammoSize(Normal_rocket_core_1_support_1_ammo_amounts);
        CombatFomulas.Remove_reload_time_down(normal_rocket_core_1_support_1_reload_modifier);
    }

    //-----------

    //보조코어 1_support_2 킬러토끼 발판 -

    
    [MMInspectorButton("Normal_rocket_core_1_support_2_on_off")]
    [Header("Normal_core_1_support_2")]
    public bool _is_Normal_rocket_core_1_support_2;
    StatModifier Normal_rocket_core_1_support_2_reload_speed_modifier;
    [MMReadOnly][SerializeField] protected bool show_Normal_rocket_core_1_support_2;
    public void Normal_rocket_core_1_support_2_on_off()
    {
        if (!Application.isPlaying)
        {
            return;
        }

        _is_Normal_rocket_core_1_support_2 = !_is_Normal_rocket_core_1_support_2;

        if (_is_Normal_rocket_core_1_support_2)
        {
            Get_Normal_rocket_core_1_support_2();
            show_Normal_rocket_core_1_support_2 = true;
            return;
        }
        else
        {
            Remove_Normal_rocket_core_1_support_2();
            show_Normal_rocket_core_1_support_2 = false;
        }
    }

    void Get_Normal_rocket_core_1_support_2()
    {

        // Stored for Remove_Normal_rocket_core_1_support_2.
        Normal_rocket_core_1_support_2_reload_speed_modifier = CombatFomulas.Add_reload_time_down(Normal_rocket_core_1_support_2_reload_speed_value);

    }
    void Remove_Normal_rocket_core_1_support_2()
    {
        // Removes the reload modifier stored by Get.
        CombatFomulas.Remove_reload_time_down(Normal_rocket_core_1_support_2_reload_speed_modifier);
    }

    //보조코어 1_support_3 - 행운 펫 

    [MMInspectorButton("Normal_rocket_core_1_support_3_on_off")]

    [Header("Normal_rocket_core_1_support_3")]
    public bool _is_Normal_rocket_core_1_support_3;
    [SerializeField, MMReadOnly] protected bool show_Normal_rocket_core_1_support_3;
    StatModifier Normal_rocket_core_1_support_3_moveModify_modifier;
    public void Normal_rocket_core_1_support_3_on_off()
    {
        if (!Application.isPlaying)
        {
            return;
        }

        _is_Normal_rocket_core_1_support_3 = !_is_Normal_rocket_core_1_support_3;

        if (_is_Normal_rocket_core_1_support_3)
        {
            Get_Normal_rocket_core_1_support_3();
            show_Normal_rocket_core_1_support_3 = true;
            return;
        }
        else
        {
            Remove_Normal_rocket_core_1_support_3();
            show_Normal_rocket_core_1_support_3 = false;
        }

    }
    void Get_Normal_rocket_core_1_support_3()
    {
        // Passes the move speed value to CombatFomulas.Add_moveSpeed_bonus_up.
        CombatFomulas.Add_moveSpeed_bonus_up(Normal_rocket_core_1_support_3_moveModify_value);
    }
    void Remove_Normal_rocket_core_1_support_3()
    {
       
    }

    //-------------------------------------------------------------
    // 특성 특수 추가 > 폭탄류

    //핵심특성 1_4
    [MMInspectorButton("Extra_bomb_core_1_4_on_off")]
    [Header("Extra_bomb")]
    public bool _is_Extra_bomb_core_1_4;
    public int extra_bomb_num;
    public float extra_bomb_range;
    public MMSimpleObjectPooler extra_bomb_pooler;

    [MMReadOnly]
    [SerializeField]
    protected bool show_Extra_bomb_core_1_4;
    /// <summary>
    /// Only flips the flag and keeps the inspector mirror in step; it changes no stats.
    /// </summary>
    public void Extra_bomb_core_1_4_on_off()
    {
        _is_Extra_bomb_core_1_4 = !_is_Extra_bomb_core_1_4;

                if (_is_Extra_bomb_core_1_4)
        {
            show_Extra_bomb_core_1_4 = true;
        }
        else
        {
            show_Extra_bomb_core_1_4 = false;
        }
    }

    //레전드폭탄
    [MMInspectorButton("Target_slow_debuff_core_1_legend_on_off")]
    [Header("Target_slow_debuff_bomb")]
    public bool _is_Target_slow_core_1_legend_debuff;
    
        [MMReadOnly]
    [SerializeField]
    protected bool show_Target_slow_debuff_bomb;

    public void Target_slow_debuff_core_1_legend_on_off()
    {


        // Through the property, so the show field follows the flag.
        is_Target_slow_debuff = !is_Target_slow_debuff;
    }

    /// <summary>
    /// Mirrors the legend debuff flag into its show field. Spawn_damage_zone_sprite reads it on
    /// every zone placement.
    /// </summary>
    public bool is_Target_slow_debuff
    {
        get { return _is_Target_slow_core_1_legend_debuff; }
        set
        {
            _is_Target_slow_core_1_legend_debuff = value;
            show_Target_slow_debuff_bomb = value;
        }
    }
    /// <summary>
    /// Same circle search as the shark zone. Each enemy here also gets a timed damage-taken debuff
    /// before being slowed.
    /// </summary>
    public void Slow_debuff_core_1_legend_zone(GameObject damage_zone)
    {
        Collider2D[] enemies = Physics2D.OverlapCircleAll(damage_zone.transform.position, (AreaSize.x / 2f));
        for (int i = 0; i < enemies.Length; i++)
        {
            if (enemies[i].gameObject.layer == LayerMask.NameToLayer("Enemies"))
            {
                TopDown_custom_character enemy = enemies[i].GetComponent<TopDown_custom_character>();
                // The coroutine is started on this weapon, so it runs only while this weapon's
                // GameObject stays active.
                StartCoroutine(enemy.Get_take_damage_howitzer_target_zone_debuff(taken_damage_debuff_value, core_1_legend_slow_debuff_duration));
                enemy.Get_slow_debuff();
            }
        }
    }

    /// <summary>
    /// Lets the base add plusNum, then caps MagazineSize for the magazine-limiting cores. A capped
    /// magazine is also fully reloaded.
    /// </summary>
    public override void IncreaseBatterySize(int plusNum)
    {
        // The base change comes first, so a negative plusNum also reaches the base before any cap
        // check.
        base.IncreaseBatterySize(plusNum);
        if (is_Normal_rocket_core_1_1)
        {
            // Example: magazine 5, plusNum 2, core 1_1 on. The base makes it 7, and this resets it
            // to 6 and loads 6.
            if(MagazineSize > normal_rocket_core_1_1_maximum_batterySize)
            {
                MagazineSize = normal_rocket_core_1_1_maximum_batterySize;
                CurrentAmmoLoaded = MagazineSize;
            }
            
        }
        
        // Checked after core 1_1, so with both cores on, the smaller of the two caps is what
        // remains.
        if (is_Shark_rocket_core_3_1)
        {
            if(MagazineSize > core_3_1_maximumBatterySize)
            {
                MagazineSize = core_3_1_maximumBatterySize;
                CurrentAmmoLoaded = MagazineSize;
            }
            
        }
        
    }

    /// <summary>
    /// Lowers the magazine size by minusNum. CurrentAmmoLoaded is clamped only if it is below 0, so
    /// loaded ammo above the new size stays as it is.
    /// </summary>
    public void Decrease_ammoSize(int minusNum)
    {
        MagazineSize -= minusNum;
        if (CurrentAmmoLoaded < 0)
        {
            CurrentAmmoLoaded = 0;
        }
    }

    /// <summary>
    /// Maps a cluster amount to cluster_level and turns cluster firing on.
    /// </summary>
    public void SetCluster(int level){
        // Zero returns early, leaving set_cluster and cluster_level as they were.
        if(level == 0){
            return;
        } 
            // Any non-zero level turns on cluster firing, including a level that matches none of
            // the branches below.
            set_cluster = true;
        
        if(level == 1){
            cluster_level = 1;
        }else if(level == 2){
            cluster_level = 2;
        }else if(level == 3){
            cluster_level = 3;
        }else if(level == 4){
            cluster_level = 4;
        }else if(level == 5){
            cluster_level = 5;
        }else if(level >= 6){
            // Six and above cap at level 5. An amount of 7 therefore fires the six-rocket level-5
            // pattern.
            cluster_level = 5;
        }
        
    }
    /// <summary>
    /// Steps cluster_level down by one. At level 1 it turns cluster firing off instead of going to
    /// 0.
    /// </summary>
    public void Level_down_cluster(){
        
        if(cluster_level == 1){
            set_cluster = false;
            return;
        }else{
            
            cluster_level--;
            
        }
        
    }

    /// <summary>
    /// When set_cluster is true, WeaponUse fires the fan pattern from Spawn_cluster_bomb instead of
    /// ProjectilesPerShot shots.
    /// </summary>
    [Header("Cluster_bomb")]
    public bool set_cluster;
    //Damage_buff_bomb_level_1.
    

     [MMInspectorButton("Damage_buff_bomb_level_1_on_off")]
        [Header("Damage_buff_bomb")]
        public bool _is_Damage_level_1_buff_bomb;
        /// <summary>
        /// Setting_howitzer_projectile maps level 1 to 15, level 2 to 20 and any other level to 30
        /// for damage_buff_bomb_value.
        /// </summary>
        public int damage_buff_level;
        /// <summary>
        /// Overwritten from damage_buff_level during every projectile setup, so an inspector value
        /// does not last.
        /// </summary>
        public float damage_buff_bomb_value;

        public MMFeedbacks damage_buff_self_bomb_feedback;
        public MMSimpleObjectPooler damage_buff_self_explosion_bomb_pooler;
        [MMReadOnly]
        [SerializeField]
        protected bool show_Damage_buff_bomb_level_1;

        public void Damage_buff_bomb_level_1_on_off()
        {
            // Through the property. Turning on also sets the level to 1, and turning off clears
            // the show field through the setter.
            is_Damage_buff_bomb_level_1 = !is_Damage_buff_bomb_level_1;
            if (is_Damage_buff_bomb_level_1)
            {
                damage_buff_level = 1;
                 show_Damage_buff_bomb_level_1 = true;
            }
        }
        /// <summary>
        /// Mirrors the damage buff flag into its read-only show field.
        /// </summary>
        public bool is_Damage_buff_bomb_level_1
        {
            get { return _is_Damage_level_1_buff_bomb; }
            set
            {
                _is_Damage_level_1_buff_bomb = value;
                show_Damage_buff_bomb_level_1 = value;
            }
        }

    //---support---
    //-- rocket_support_1_1--(Done)
    [MMInspectorButton("rocket_support_1_1_on_off")]
    [Header("로켓_서포트_1_1")]
    public bool is_rocket_support_1_1;
    /// <summary>
    /// Passed to CombatFomulas.Add_health_bonus_up when support 1_1 is taken.
    /// </summary>
    public int rocket_support_1_1_health_penalty;

    [MMReadOnly][SerializeField] protected bool show_rocket_support_1_1;
    public void rocket_support_1_1_on_off()
    {
        is_rocket_support_1_1 = !is_rocket_support_1_1;
        if (is_rocket_support_1_1)
        {
            show_rocket_support_1_1 = true;
            
            Get_Rocket_support_1_1();
        }
        else
        {
            show_rocket_support_1_1 = false;
            
        }
    }
    public void Get_Rocket_support_1_1()
    {
        // One more base cluster rocket, picked up by the next Setting_values.
        initialClusterAmounts += 1;
        // With rocketDamagePenaltyValue_support_1_1 at -20, rocket_damage 50 drops to 30.
        Add_Rocket_damage_up(rocketDamagePenaltyValue_support_1_1);
        CombatFomulas.Add_health_bonus_up(rocket_support_1_1_health_penalty);
    }


    //--rocket_support_1_2--(Done)
    [MMInspectorButton("rocket_support_1_2_on_off")]
    [Header("로켓_서포트_1_2")]
    public bool is_rocket_support_1_2;

    [MMReadOnly][SerializeField] protected bool show_rocket_support_1_2;
    public void rocket_support_1_2_on_off()
    {
        is_rocket_support_1_2 = !is_rocket_support_1_2;
        if (is_rocket_support_1_2)
        {
            show_rocket_support_1_2 = true;
            Get_Rocket_support_1_2();
        }
        else
        {
            show_rocket_support_1_2 = false;
        }
    }
    public void Get_Rocket_support_1_2()
    {
        // Also raises the base cluster amount by one.
        initialClusterAmounts += 1;
        // -10 lowers 50 to 40. The floor in Add_Rocket_damage_up keeps the damage at 1 or more.
        Add_Rocket_damage_up(rocketDamagePenaltyValue_support_1_2);
    }


    //--rocket_support_1_3--(Done)
    [MMInspectorButton("rocket_support_1_3_on_off")]
    [Header("로켓_서포트_1_3")]
    public bool is_rocket_support_1_3;

    [MMReadOnly][SerializeField] protected bool show_rocket_support_1_3;
    public void rocket_support_1_3_on_off()
    {
        is_rocket_support_1_3 = !is_rocket_support_1_3;
        if (is_rocket_support_1_3)
        {
            show_rocket_support_1_3 = true;
            // Adds rocket_support_1_3_gasExplosionDamage each time the upgrade turns on. The off
            // branch leaves gas_explosion_damage as it is.
            gas_explosion_damage += rocket_support_1_3_gasExplosionDamage;
        }
        else
        {
            show_rocket_support_1_3 = false;
        }
    }
    

    [MMInspectorButton("Self_damage_level_1_on_off")]
    [Header("Self_damage_bomb")]
    public bool self_damage_level_1_bomb;
    [MMReadOnly] public bool show_self_damage_level_1;
    public bool self_damaged;
    public StatModifier self_damage_level_1_coolDown_bonus;
    public float self_damaged_timer;
    public MMFeedbacks self_damage_cooldown_buff_feedback;
    
    public int self_damage_stack;
    [MMInspectorButton("Self_damage_level_2_on_off")]
    [Header("Self_damage_level_2")]
    public bool self_damage_level_2_bomb;
    public bool show_self_damage_level_2;
    public int self_damage_level_2_get_ammo_amounts;

    [MMInspectorButton("Self_damage_level_3_on_off")]
    [Header("Self_damage_level_3")]
    public bool self_damage_level_3_bomb;
    public bool show_self_damage_level_3;


    /// <summary>
    /// Only flips the flag and its mirror. Setting_howitzer_projectile reads
    /// self_damage_level_1_bomb to give rockets self damage of 2.
    /// </summary>
    public void Self_damage_level_1_on_off()
    {
        self_damage_level_1_bomb = !self_damage_level_1_bomb;

        if (self_damage_level_1_bomb)
        {
            show_self_damage_level_1 = true;
        }
        else
        {
            show_self_damage_level_1 = false;
        }
    }

    public void Get_self_damage_level_1()
    {

    }

    public void Lose_self_damage_level_1()
    {
    }

    public void Self_damage_level_2_on_off()
    {
        self_damage_level_2_bomb = !self_damage_level_2_bomb;

        // Calls Get or Lose after updating the mirror.
        if (self_damage_level_2_bomb)
        {
            show_self_damage_level_2 = true;
            Get_self_damage_level_2();
        }
        else
        {
            show_self_damage_level_2 = false;
            Lose_self_damage_level_2();
        }
    }

    public void Get_self_damage_level_2()
    {

    }

    public void Lose_self_damage_level_2()
    {
    }

    /// <summary>
    /// Adds self_damage_level_2_get_ammo_amounts on each call through the capped
    /// IncreaseBatterySize.
    /// </summary>
    public void Get_battery_Self_damage_level_2()
    {
        IncreaseBatterySize(self_damage_level_2_get_ammo_amounts);
    }

    public void Self_damage_level_3_on_off()
    {
        self_damage_level_3_bomb = !self_damage_level_3_bomb;

        // Calls Get or Lose after updating the mirror.
        if (self_damage_level_3_bomb)
        {
            show_self_damage_level_3 = true;
            Get_self_damage_level_3();
        }
        else
        {
            show_self_damage_level_3 = false;
            Lose_self_damage_level_3();
        }
    }

    public void Get_self_damage_level_3()
    {

    }

    public void Lose_self_damage_level_3()
    {
    }

    // Common range modify for self damage level 3
    public void Get_range_Self_damage_level_3()
    {
        // The range modifier returned here is not stored.
        CombatFomulas.Add_atk_range_up(self_damage_level_3_range_percentage);
    }

    //---Rocket boost----

    [MMInspectorButton("Rocket_speed_support_2_level_1_on_off")]
    [Header("Rocket_speed_support_2")]
    public bool rocket_speed_support_2_level_1;
    [MMReadOnly] public bool show_Rocket_speed_support_2_level_1;
    

    [MMInspectorButton("Rocket_speed_support_2_level_2_on_off")]
    public bool rocket_speed_support_2_level_2;
    [MMReadOnly] public bool show_Rocket_speed_support_2_level_2;

    [MMInspectorButton("Rocket_speed_support_2_level_3_on_off")]
    public bool rocket_speed_support_2_level_3;
    [MMReadOnly] public bool show_Rocket_speed_support_2_level_3;
    public StatModifier rocket_support_2_reloadTime_modifier;
    public void Rocket_speed_support_2_level_1_on_off()
    {
        rocket_speed_support_2_level_1 = !rocket_speed_support_2_level_1;

        if (rocket_speed_support_2_level_1)
        {
            show_Rocket_speed_support_2_level_1 = true;
            Get_Rocket_speed_support_2_level_1();
        }
        else
        {
            show_Rocket_speed_support_2_level_1 = false;
            Lose_Rocket_speed_support_2_level_1();
        }
    }

    public void Get_Rocket_speed_support_2_level_1()
    {
        // Passes the knockback percentage to CombatFomulas.Add_knockBack_range_bonus_up.
        CombatFomulas.Add_knockBack_range_bonus_up(rocket_support_2_knockbackRangePercentage);
    }

    public void Lose_Rocket_speed_support_2_level_1()
    {

    }

    public void Rocket_speed_support_2_level_2_on_off()
    {
        rocket_speed_support_2_level_2 = !rocket_speed_support_2_level_2;

        if (rocket_speed_support_2_level_2)
        {
            show_Rocket_speed_support_2_level_2 = true;
            Get_Rocket_speed_support_2_level_2();
        }
        else
        {
            show_Rocket_speed_support_2_level_2 = false;
            Lose_Rocket_speed_support_2_level_2();
        }
    }

    public void Get_Rocket_speed_support_2_level_2()
    {
        // Capped override, so core 1_1 or 3_1 can trim the six added slots.
        IncreaseBatterySize(Rocket_support_2_level_2_ammo_amounts);
    }

    public void Lose_Rocket_speed_support_2_level_2()
    {
        // Subtracts the same six through Decrease_ammoSize.
        Decrease_ammoSize(Rocket_support_2_level_2_ammo_amounts);
    }

    public void Rocket_speed_support_2_level_3_on_off()
    {
        rocket_speed_support_2_level_3 = !rocket_speed_support_2_level_3;

        if (rocket_speed_support_2_level_3)
        {
            show_Rocket_speed_support_2_level_3 = true;
            Get_Rocket_speed_support_2_level_3();
        }
        else
        {
            show_Rocket_speed_support_2_level_3 = false;
            Lose_Rocket_speed_support_2_level_3();
        }
    }

    public void Get_Rocket_speed_support_2_level_3()
    {
        // Stored so Lose can remove the same reload modifier.
        rocket_support_2_reloadTime_modifier = CombatFomulas.Add_reload_time_down(rocket_support_2_reloadTime_percentage);
    }

    public void Lose_Rocket_speed_support_2_level_3()
    {
        // Removes the reload modifier stored by Get.
        CombatFomulas.Remove_reload_time_down(rocket_support_2_reloadTime_modifier);
    }
    

    // ---------- 하우저 루프 ----------
    [MMInspectorButton("Get_howitzer_loop_1")]
    [Header("로켓_루프_1_장전속도")]
    public int howitzer_loop_1_seleted_count;
    /// <summary>
    /// Each MMInspectorButton draws a button that calls the named method; the int field under it
    /// counts how often that loop bonus was picked.
    /// </summary>
    [MMInspectorButton("Get_howitzer_loop_2")]
    [Header("로켓_루프_2_탄속도")]
    public int howitzer_loop_2_seleted_count;
    [MMInspectorButton("Get_howitzer_loop_3")]
    [Header("로켓_루프_3_가스_데미지")]
    public int howitzer_loop_3_seleted_count;
    [MMInspectorButton("Get_howitzer_loop_4")]
    [Header("로켓_루프_4_경직완화")]
    public int howitzer_loop_4_seleted_count;

    public void Get_howitzer_loop_1()
    {
        // Loop picks stack: each call counts itself and applies its bonus again.
        howitzer_loop_1_seleted_count++;
        // Each call passes another 10% reload value to Add_reload_time_down.
        CombatFomulas.Add_reload_time_down(howitzer_loop_1_increase_reloadSpeed);
    }

    public void Get_howitzer_loop_2()
    {
        howitzer_loop_2_seleted_count++;
        // Passes howitzer_loop_2_value to Add_projectile_speed_up. The bonus reaches rockets
        // through projectile_speed_bonus in the reach-time formula.
        CombatFomulas.Add_projectile_speed_up(howitzer_loop_2_value);
    }

    public void Get_howitzer_loop_3()
    {
        howitzer_loop_3_seleted_count++;

        // Flat gas damage gain. It only reaches explosions while is_rocket_support_1_3 is on.
        gas_explosion_damage += howitzer_loop_3_value;
    }

    public void Get_howitzer_loop_4()
    {
        howitzer_loop_4_seleted_count++;
        // Compounds by 50% of the current value each pick. 0.8 becomes 1.2, then 1.8.
        MovementMultiplier += MovementMultiplier * howitzer_loop_4_value * 0.01f;
    }


    //KeyEvent Section.---
    //WeaponShootConfirm. ---Override----
    protected override void TurnWeaponOn()
    {
        // Blocks turning the weapon on while the character forbids main weapon use, playing the
        // character's refusal feedback instead.
        if (TopDown_custom_myCharacter.instance.is_cant_use_main_weapon)
        {
            TopDown_custom_myCharacter.instance.cant_use_feedbacks?.PlayFeedbacks();
            return;
        }
        base.TurnWeaponOn();
    }
    /// <summary>
    /// Aims, applies recoil and spawns this shot's rockets. The guard below repeats the main-weapon
    /// ban for uses that arrive without TurnWeaponOn.
    /// </summary>
    public override void WeaponUse()
    {
        if (TopDown_custom_myCharacter.instance.is_cant_use_main_weapon)
        {
            TopDown_custom_myCharacter.instance.cant_use_feedbacks?.PlayFeedbacks();
            return;
        }
        
        // Counted even after maxShakeCount, until ReloadWeapon resets it.
        shakeCount += 1;
        if(shakeCount < maxShakeCount)
        {
            shakeFeedback?.PlayFeedbacks();
        }
        // Events and the use feedback run only for an owner tagged Player.
        if (Owner.gameObject.CompareTag("Player"))
        {

            // critical_chance is truncated to an int, so 12.9 becomes 12. A crit only raises the
            // Attack_crticial event here and does not change rocket damage.
            if (CombatFomulas.IsCritical((int)TopDown_custom_myCharacter.character_status_base.critical_chance.Value))
            {
                Roguelike_character_event.Trigger(Roguelike_character_event_type.Attack_crticial);
            }
            Roguelike_character_event.Trigger(Roguelike_character_event_type.Attack_start);

            usedFeedback?.PlayFeedbacks();
            
        }
        // Grows by one per shot in an unbroken burst.
        continue_shooting += 1f;
        // Example: on the third shot with a spread bonus of 0.5, the jitter range becomes ±1.5
        // world units on each axis.
        float bonus = continue_shooting * TopDown_custom_myCharacter.character_status_base.spread_bonus.Value;
        
        Rocket_input_changer input_changer = GetComponent<Rocket_input_changer>();
        // With a Rocket_input_changer set to GamePad, the reticle point stands in for the mouse
        // position; otherwise the mouse is used.
        Vector3 mousePos = input_changer != null && input_changer.type ==  Input_type.GamePad ? (Vector3)input_changer.Return_reticle_point() : Input.mousePosition;
        // Converts from screen pixels to world space through the character's main camera.
        mousePos = TopDown_custom_myCharacter.instance.main_camera.ScreenToWorldPoint(mousePos);
        // Adds independent jitter on x and y and drops z to 0.
        mousePos = new Vector3(mousePos.x + Random.Range(-bonus, bonus), mousePos.y + Random.Range(-bonus, bonus));

        // Every spawn path below reads this field, and the cluster loop overwrites it before each
        // rocket.
        projectiles_arrive_pos = mousePos;

        // Recoil pushes the character away from the weapon's facing: +right when flipped, -right
        // otherwise, and -forward for a 3D owner.
        if (RecoilForce > 0f && _controller != null && Owner != null)
        {
            // if the weapon is 2D
            if (Owner.Orientation2D != null)
            {
                // we instantiate our recoil force, we add a precalculated force to it depending on the orientation of the character and the direction the weapon is facing towards
                if (Flipped)
                {
                    _controller.Impact(transform.right, RecoilForce);
                }
                else
                {
                    _controller.Impact(-transform.right, RecoilForce);
                }
            }
            else
            {
                _controller.Impact(-transform.forward, RecoilForce);
            }

        }
        // Cluster firing replaces the normal ProjectilesPerShot loop entirely.
        if (set_cluster)
        {
            Spawn_cluster_bomb();
        }
        else
        {
            // Each rocket asks for a spawn position, which alternates the barrel.
            for (int i = 0; i < ProjectilesPerShot; i++)
            {
                DetermineSpawnPosition();
                Custom_SpawnProjectile(SpawnPosition, i, ProjectilesPerShot);

            }
        }

    }

    /// <summary>
    /// Spreads the shot over a fan of targets at the same distance, rotated around the weapon's
    /// forward axis, and fires one rocket per target for the current cluster_level.
    /// </summary>
    public void Spawn_cluster_bomb()
    {
        // Distance from the weapon to the jittered target; every fan point keeps this distance.
        float distance = Vector3.Distance(projectiles_arrive_pos, transform.position);
        Vector3 direction = (projectiles_arrive_pos - transform.position).normalized;
        // Five degrees per unit of distance. At 4 units the step is 20 degrees, so pos_4 and pos_6
        // sit at ±20 degrees and pos_3 at -40 degrees.
        float angle_limit = distance * 5f;
        // max_cluster_angle replaces the step only beyond 10 units. At 8 units the step stays 40,
        // and at 12 units it becomes 27.5 with the startup modifier.
        if (distance > 10f)
        {
            angle_limit = max_cluster_angle.Value;
        }
        // After Initialization the minimum is 10 degrees, so a 1-unit shot uses 10 instead of 5.
        if (angle_limit < min_cluster_angle.Value)
        {
            angle_limit = min_cluster_angle.Value;
        }
        Vector3 look_dir = transform.forward;

        // Each point rotates the weapon-to-target vector by a multiple of the step around
        // transform.forward. Negative multiples go one way and positive the other.
        Vector3 pos_1 = transform.position + Quaternion.AngleAxis(-angle_limit * 4, look_dir) * (direction * distance);
        Vector3 pos_2 = transform.position + Quaternion.AngleAxis(-angle_limit * 3, look_dir) * (direction * distance);
        Vector3 pos_3 = transform.position + Quaternion.AngleAxis(-angle_limit * 2, look_dir) * (direction * distance);
        Vector3 pos_4 = transform.position + Quaternion.AngleAxis(-angle_limit * 1, look_dir) * (direction * distance);
        // The centre point is the jittered target itself.
        Vector3 pos_5 = projectiles_arrive_pos;
        Vector3 pos_6 = transform.position + Quaternion.AngleAxis(angle_limit * 1, look_dir) * (direction * distance);
        Vector3 pos_7 = transform.position + Quaternion.AngleAxis(angle_limit * 2, look_dir) * (direction * distance);
        Vector3 pos_8 = transform.position + Quaternion.AngleAxis(angle_limit * 3, look_dir) * (direction * distance);


        // Level 1 fires two rockets: one step to one side and the centre.
        if (cluster_level == 1)
        {
            for (int i = 0; i < 2; i++)
            {
                if (i == 0)
                {
                    // Assigned before DetermineSpawnPosition and the spawn, because
                    // Setting_howitzer_projectile reads the field.
                    projectiles_arrive_pos = pos_4;
                }
                else if (i == 1)
                {
                    projectiles_arrive_pos = pos_5;
                }

                DetermineSpawnPosition();
                // The loop index is passed as the projectile index, while the total stays
                // ProjectilesPerShot.
                Custom_SpawnProjectile(SpawnPosition, i, ProjectilesPerShot);

            }
        }
        else if (cluster_level == 2)
        {
            // Level 2 adds the point one step to the other side, giving three rockets centred on
            // the target.
            for (int i = 0; i < 3; i++)
            {
                if (i == 0)
                {
                    projectiles_arrive_pos = pos_4;
                }
                else if (i == 1)
                {
                    projectiles_arrive_pos = pos_5;
                }
                else if (i == 2)
                {
                    projectiles_arrive_pos = pos_6;
                }
                else { }

                DetermineSpawnPosition();
                Custom_SpawnProjectile(SpawnPosition, i, ProjectilesPerShot);
            }
        }
        else if (cluster_level == 3)
        {
            // Level 3 fires four rockets, from two steps on one side to one step on the other.
            for (int i = 0; i < 4; i++)
            {
                if (i == 0)
                {
                    projectiles_arrive_pos = pos_3;
                }
                else if (i == 1)
                {
                    projectiles_arrive_pos = pos_4;
                }
                else if (i == 2)
                {
                    projectiles_arrive_pos = pos_5;
                }
                else if (i == 3)
                {
                    projectiles_arrive_pos = pos_6;
                }
                else if (i == 4)
                {
                    projectiles_arrive_pos = pos_7;
                }

                DetermineSpawnPosition();
                Custom_SpawnProjectile(SpawnPosition, i, ProjectilesPerShot);
            }
        }
        else if (cluster_level == 4)
        {
            // Level 4 fires five rockets, two steps each side of the centre.
            for (int i = 0; i < 5; i++)
            {
                if (i == 0)
                {
                    projectiles_arrive_pos = pos_3;
                }
                else if (i == 1)
                {
                    projectiles_arrive_pos = pos_4;
                }
                else if (i == 2)
                {
                    projectiles_arrive_pos = pos_5;
                }
                else if (i == 3)
                {
                    projectiles_arrive_pos = pos_6;
                }
                else if (i == 4)
                {
                    projectiles_arrive_pos = pos_7;
                }

                DetermineSpawnPosition();
                Custom_SpawnProjectile(SpawnPosition, i, ProjectilesPerShot);
            }
        }
        else if (cluster_level == 5)
        {
            // Level 5 fires six rockets, from three steps on one side to two on the other.
            for (int i = 0; i < 6; i++)
            {
                if (i == 0)
                {
                    projectiles_arrive_pos = pos_2;
                }
                else if (i == 1)
                {
                    projectiles_arrive_pos = pos_3;
                }
                else if (i == 2)
                {
                    projectiles_arrive_pos = pos_4;
                }
                else if (i == 3)
                {
                    projectiles_arrive_pos = pos_5;
                }
                else if (i == 4)
                {
                    projectiles_arrive_pos = pos_6;
                }
                else if (i == 5)
                {
                    projectiles_arrive_pos = pos_7;
                }

                DetermineSpawnPosition();
                Custom_SpawnProjectile(SpawnPosition, i, ProjectilesPerShot);
            }
        }
        else if (cluster_level == 6)
        {
            // Seven rockets. SetCluster caps at 5, so this branch runs only when cluster_level is
            // set to 6 directly.
            for (int i = 0; i < 7; i++)
            {
                if (i == 0)
                {
                    projectiles_arrive_pos = pos_2;
                }
                else if (i == 1)
                {
                    projectiles_arrive_pos = pos_3;
                }
                else if (i == 2)
                {
                    projectiles_arrive_pos = pos_4;
                }
                else if (i == 3)
                {
                    projectiles_arrive_pos = pos_5;
                }
                else if (i == 4)
                {
                    projectiles_arrive_pos = pos_6;
                }
                else if (i == 5)
                {
                    projectiles_arrive_pos = pos_7;
                }
                else if (i == 6)
                {
                    projectiles_arrive_pos = pos_8;
                }

                DetermineSpawnPosition();
                Custom_SpawnProjectile(SpawnPosition, i, ProjectilesPerShot);
            }
        }
    }
    //----override----
    public override void CaseWeaponUse()
    {
        // WeaponUse can return early on the main-weapon ban, but the delay counter and state
        // change below still run.
        WeaponUse();
        // Starts the between-use delay that CaseWeaponDelayBetweenUses counts down.
        _delayBetweenUsesCounter = TimeBetweenUses;
        WeaponState.ChangeState(Weapon.WeaponStates.WeaponDelayBetweenUses);
    }

    //----override----
    public override void CaseWeaponDelayBetweenUses()
    {
        // Counts down by frame time in the delay state.
        _delayBetweenUsesCounter -= Time.deltaTime;
        if (_delayBetweenUsesCounter <= 0)
        {
            // In Auto mode with the trigger still held, a new shoot request starts instead of
            // turning the weapon off, so continue_shooting keeps growing.
            if ((TriggerMode == TriggerModes.Auto) && !_triggerReleased)
            {
               StartCoroutine(ShootRequestCo());
                return;
            }
            // Reached on release or in non-auto mode; the override below clears the burst count.
            TurnWeaponOff();
        }
    }



    //----override----
    public override void TurnWeaponOff()
    {
        // Ends the burst so the next shot starts with no jitter.
        continue_shooting = 0f;
        base.TurnWeaponOff();
    }

    //----override----
    protected override void ReloadWeapon()
    {
        // A reload clears both the burst jitter and the shake count.
        continue_shooting = 0f;
        shakeCount = 0;
        base.ReloadWeapon();
    }
    /// <summary>
    /// Wraps SpawnProjectile to add soul code fire rockets and the random second shot.
    /// projectiles_arrive_pos must already hold this rocket's target.
    /// </summary>
    public void Custom_SpawnProjectile(Vector3 spawnPos, int projectile_index, int total_projectiles)
    {

        // Needs both core 2_1 and the soul code fire rocket state.
        if (_is_Flame_rocket_core_2_1 && SoulCodeManager.Instance.is_fire_rocket)
        {
            for(int i = 0; i < SoulCodeManager.Instance.fireRocketNums; i++)
            {
                // Random.Range with ints excludes the upper bound, so the value passed is 4, 5 or
                // 6, together with the current target.
                Vector3 arrivePos = CombatFomulas.Get_random_circle_point_position(UnityEngine.Random.Range(4, 7), projectiles_arrive_pos);
                // Soul code rockets receive their own target point, leaving projectiles_arrive_pos
                // unchanged.
                SpawnSCProjectile(spawnPos, arrivePos, projectile_index, total_projectiles);
            }
            
        }
        if (is_random_shooting)
        {
            // The aimed rocket is always fired first.
            SpawnProjectile(spawnPos, projectile_index, total_projectiles);
            if (CombatFomulas.Get_bool_by_random_value(random_shooting_percentage))
            {
                // Replaces the shared target with a point near the player. It is not restored, so
                // a later rocket in the same non-cluster loop reads this point.
                projectiles_arrive_pos = CombatFomulas.Get_random_pos_nearby_transform(random_shooting_range, TopDown_custom_myCharacter.instance.transform.position);
                SpawnProjectile(spawnPos, projectile_index, total_projectiles);
                // The extra rocket raises another Attack_start event.
                Roguelike_character_event.Trigger(Roguelike_character_event_type.Attack_start);
            }
        }
        else
        {
            SpawnProjectile(spawnPos, projectile_index, total_projectiles);
        }

    }
    /// <summary>
    /// Takes a rocket from the core 1_1 pool or the default pool, configures it for this weapon
    /// before activation, sets its direction and spread, and records spawn data on howitzer
    /// projectiles.
    /// </summary>
    public override GameObject SpawnProjectile(Vector3 spawnPosition, int projectileIndex, int totalProjectiles, bool triggerObjectActivation = true)
    {
        /// we get the next object in the pool and make sure it's not null
        GameObject nextGameObject = null;

        if (is_Normal_rocket_core_1_1)
        {
            nextGameObject = Normal_rocket_core_1_1_pooler.GetPooledGameObject();
        }
        else
        {
            nextGameObject = ObjectPooler.GetPooledGameObject();
        }
        // An exhausted pool yields no rocket; callers ignore the null return.
        if (nextGameObject == null)
        {
            return null;
        }

        // mandatory checks
        if (nextGameObject.GetComponent<MMPoolableObject>() == null)
        {
            // Pooled objects without MMPoolableObject stop the spawn with an exception.
            throw new System.Exception(gameObject.name + " is trying to spawn objects that don't have a PoolableObject component.");
        }
        // we position the object
        nextGameObject.transform.position = spawnPosition;
        // A configured spawn transform overrides the passed position.
        if (_projectileSpawnTransform != null)
        {
            nextGameObject.transform.position = _projectileSpawnTransform.position;
        }

        // Runs while the object is still inactive, so its enable logic sees the configured values.
        Setting_howitzer_projectile(nextGameObject);

        // we set its weapon and owner
        Projectile projectile = nextGameObject.GetComponent<Projectile>();
        if (projectile != null)
        {
            projectile.SetWeapon(this);
            if (Owner != null)
            {
                projectile.SetOwner(Owner.gameObject);
            }
        }

        // we activate the object
        nextGameObject.gameObject.SetActive(true);

        // we set its direction
        if (projectile != null)
        {
            // Random spread picks each axis within ±Spread. Otherwise the rockets are spread
            // evenly by index.
            if (RandomSpread)
            {
                _randomSpreadDirection.x = Random.Range(-Spread.x, Spread.x);
                _randomSpreadDirection.y = Random.Range(-Spread.y, Spread.y);
                _randomSpreadDirection.z = Random.Range(-Spread.z, Spread.z);
            }
            else
            {
                if (totalProjectiles > 1)
                {
                    // Example: totalProjectiles 3 and Spread.z 10 give -10, 0 and 10 for indices
                    // 0, 1 and 2.
                    _randomSpreadDirection.x = MMMaths.Remap((float)projectileIndex, 0f, totalProjectiles - 1, -Spread.x, Spread.x);
                    _randomSpreadDirection.y = MMMaths.Remap((float)projectileIndex, 0f, totalProjectiles - 1, -Spread.y, Spread.y);
                    _randomSpreadDirection.z = MMMaths.Remap((float)projectileIndex, 0f, totalProjectiles - 1, -Spread.z, Spread.z);
                }
                else
                {
                    // A single rocket per shot gets no spread, which includes every cluster rocket
                    // when ProjectilesPerShot is 1.
                    _randomSpreadDirection = Vector3.zero;
                }
            }

            Quaternion spread = Quaternion.Euler(_randomSpreadDirection);

            // if the object is not left or right dependent, it doesn't need to be flipped
            if (Owner == null)
            {
                projectile.SetDirection(spread * transform.forward, transform.rotation, true);
            }
            else if (Owner.CharacterDimension == Character.CharacterDimensions.Type3D)
            {
                projectile.SetDirection(spread * transform.forward, transform.rotation, true);
            }
            else
            {
                // 2D owners fire along the weapon's right axis, reversed when flipped.
                Vector3 newDirection = (spread * transform.right * (Flipped ? -1 : 1));

                if (Owner.Orientation2D != null)
                {
                    projectile.SetDirection(newDirection, transform.rotation, Owner.Orientation2D.IsFacingRight);
                }
                else
                {
                    projectile.SetDirection(newDirection, transform.rotation, true);
                }
            }
            // Rotates the weapon itself by the spread when RotateWeaponOnSpread is set.
            if (RotateWeaponOnSpread)
            {
                this.transform.rotation = this.transform.rotation * spread;
            }

        }

        if (triggerObjectActivation)
        {
            // we trigger its object activation 
            if (nextGameObject.GetComponent<MMPoolableObject>() != null)
            {
                nextGameObject.GetComponent<MMPoolableObject>().TriggerOnSpawnComplete();
            }
        }

        // Records the weapon's current SpawnPosition field and flip state on howitzer projectiles.
        Howitzer_characters_projectile howitzer_list = projectile as Howitzer_characters_projectile;
        if (howitzer_list != null)
        {
            howitzer_list.spawn_pos = SpawnPosition;
            howitzer_list.flipped = Flipped;
        }
        return nextGameObject;
    }
    /// <summary>
    /// Copies the weapon's current upgrade state into a pooled rocket: scale, self damage,
    /// three-shot power-up, flame and water effects, damage buff, shark values, blast size, target,
    /// ground zone, flight time and damage. Many flags are only set to true here, so a reused
    /// rocket keeps earlier true values where no else branch resets them.
    /// </summary>
    public void Setting_howitzer_projectile(GameObject nextGameObject)
    {
        Howitzer_characters_projectile howitzer_project = nextGameObject.GetComponent<Howitzer_characters_projectile>();
        TopDown_Custom_DamageOnTouch damageTouch = nextGameObject.GetComponent<TopDown_Custom_DamageOnTouch>();
        // Both components are used without null checks, so every pooled rocket needs
        // Howitzer_characters_projectile and TopDown_Custom_DamageOnTouch.
        howitzer_project.howitzerWeapon_script = this;
        // Uniform scale equal to the attack range bonus: 1.2 gives a 1.2× rocket.
        nextGameObject.transform.localScale = new Vector3(1, 1, 1) * TopDown_custom_myCharacter.character_status_base.atk_range_bonus.Value;
        if (self_damage_level_1_bomb)
        {
            howitzer_project.is_self_damage = true;
            howitzer_project.self_damage_value = 2;
        }
        else
        {
            howitzer_project.is_self_damage = false;
        }

        if (is_three_shot_power_up_bomb)
        {
            howitzer_project.is_three_shot_power_up = true;

            // When the shot count reaches max_shot_point, this rocket is the powered one.
            // Modifiers are added for it and the count restarts at 0.
            if (current_shot_point == max_shot_point)
            {
                three_shot_power_up_bomb_damage_modifier = CombatFomulas.Physical_attack_bonus_modifier(three_shot_power_up_damage_up_value);
                three_shot_power_up_bomb_range_modifier = CombatFomulas.Add_atk_range_up(three_shot_power_up_range_up_value);
                howitzer_project.power_up = true;
                current_shot_point = 0;
            }
            else if (three_shot_power_up_bomb_damage_modifier != null || three_shot_power_up_bomb_range_modifier != null)
            {
                howitzer_project.power_up = false;
                CombatFomulas.Remove_Physical_attack_bonus_modifier(three_shot_power_up_bomb_damage_modifier);
                CombatFomulas.Remove_atk_range_up(three_shot_power_up_bomb_range_modifier);
            }

        }
        else
        {
            howitzer_project.is_three_shot_power_up = false;
            // With the upgrade off, the count is reset and any lingering modifiers are removed.
            current_shot_point = 0;
            if (three_shot_power_up_bomb_damage_modifier != null || three_shot_power_up_bomb_range_modifier != null)
            {
                CombatFomulas.Remove_Physical_attack_bonus_modifier(three_shot_power_up_bomb_damage_modifier);
                CombatFomulas.Remove_atk_range_up(three_shot_power_up_bomb_range_modifier);
            }
        }

        // Burning and basic fire are only switched on here, never off.
        if (_is_Flame_rocket_core_2_1)
        {
            damageTouch.is_burning = true;
            howitzer_project.basicFireRocketOn = true;
        }

        if (flameOn)
        {
            howitzer_project.flameFloor = true;
            // Swaps the death feedback to the blue explosion and turns basicFireRocketOn back off.
            // This runs after the core 2_1 block above, so blue wins over it.
            if (is_Flame_rocket_blue_flame_core_2_3)
            {
                howitzer_project._health.DeathMMFeedbacks = howitzer_project.blueExplosionFeedback;
                damageTouch.blueBurn = true;
                howitzer_project.blueFireRocketOn = true;
                howitzer_project.basicFireRocketOn = false;
            }
            if (is_Flame_cyclone)
            {
                howitzer_project.flame_cyclone_added_damage = flame_cyclone_added_damage;
            }
        }
        else
        {
            howitzer_project.flameFloor = false;
        }
        // Damage buff value by level: 1 gives 15, 2 gives 20, any other gives 30.
        if (is_Damage_buff_bomb_level_1)
        {
            howitzer_project.damage_buff = true;
            if (damage_buff_level == 1)
            {
                damage_buff_bomb_value = 15f;
            }
            else if (damage_buff_level == 2)
            {
                damage_buff_bomb_value = 20f;
            }
            else
            {
                damage_buff_bomb_value = 30f;
            }
            howitzer_project.howitzer_damage_up_buff_value = this.damage_buff_bomb_value;
        }
        else
        {
            howitzer_project.damage_buff = false;
        }

        // Core 3_2 takes priority over 3_3. With neither on, shark values stay as they were.
        if (is_Shark_rocket_core_3_2)
        {
            shark_level = 1;
            shark_damage = baby_shark_damage;
        }
        else if (is_Shark_rocket_core_3_3)
        {
            shark_level = 2;
            shark_damage = mommy_shark_damage;
        }
        // Latches the first non-zero shark damage so the legend bonus builds on that rather than
        // on its own result.
        if (origin_shark_damage == 0)
        {
            origin_shark_damage = shark_damage;
        }
        if (is_Shark_rocket_legend)
        {
            shark_level = 3;
            shark_damage = origin_shark_damage + daddy_shark_damage;
        }
        // Runs after the blue-flame swap, so with both active the water death feedback wins.
        if (is_Shark_rocket_core_3_1)
        {
            howitzer_project.is_water_on = true;
            howitzer_project._health.DeathMMFeedbacks = howitzer_project.waterExplosionFeedback;
        }
        else
        {
            howitzer_project.is_water_on = false;
        }

        // Diameter of the blast: 6 × 1.2 rocket range × 1.1 attack range gives 7.92.
        AreaSize.x = howitzer_radius.Value * TopDown_custom_myCharacter.character_status_base.rocketRangeBonus.Value * TopDown_custom_myCharacter.character_status_base.atk_range_bonus.Value;
        howitzer_project.arrivePos = projectiles_arrive_pos;
        howitzer_project.damage_zone_radius = AreaSize;
        // Must follow the AreaSize line because the zone's debuff checks read AreaSize.x. It is
        // placed at projectiles_arrive_pos.
        howitzer_project.damage_zone_sprite = Spawn_damage_zone_sprite();

        // Example: reach factor 1 with projectile speed bonus 1.25 gives a 0.8-second flight.
        howitzer_project.reach_time = 1f / (howitzer_reach_time.Value * TopDown_custom_myCharacter.character_status_base.projectile_speed_bonus.Value);


        // Mathf.RoundToInt sends halves to the even integer, so 52.5 becomes 52 and 53.5 becomes
        // 54.
        damageTouch.DamageCaused = Mathf.RoundToInt(howitzer_damage.Value);
        if (core_1_support_4_on)
        {
            howitzer_project.pointed_rocket_added_damage_percentage = pointed_rocket_added_damage_percentage;
        }
        // Sets is_poison only when the poison addon reference exists; it does not clear it
        // otherwise.
        if (Addon_manager.instance.addon_Poison_Core_1_PoisonWeapon != null)
        {
            damageTouch.is_poison = true;
        }
    }

    /// <summary>
    /// Same spawn steps as SpawnProjectile, but it takes rockets from the soul code fire pool and
    /// configures them through Setting_howitzer_SCprojectile with a separate target.
    /// </summary>
    public GameObject SpawnSCProjectile(Vector3 spawnPosition, Vector3 arrivePos, int projectileIndex, int totalProjectiles, bool triggerObjectActivation = true)
    {
        /// we get the next object in the pool and make sure it's not null
        GameObject nextGameObject = null;

        // Always drawn from the soul code pool, whatever core 1_1's state.
        nextGameObject = SoulCodeManager.Instance.scFireRocketPooler.GetPooledGameObject();
        
        if (nextGameObject == null)
        {
            return null;
        }

        // mandatory checks
        if (nextGameObject.GetComponent<MMPoolableObject>() == null)
        {
            throw new System.Exception(gameObject.name + " is trying to spawn objects that don't have a PoolableObject component.");
        }
        // we position the object
        nextGameObject.transform.position = spawnPosition;
        if (_projectileSpawnTransform != null)
        {
            nextGameObject.transform.position = _projectileSpawnTransform.position;
        }

        // Configured before activation, as in SpawnProjectile.
        Setting_howitzer_SCprojectile(nextGameObject, arrivePos);

        // we set its weapon and owner
        Projectile projectile = nextGameObject.GetComponent<Projectile>();
        if (projectile != null)
        {
            projectile.SetWeapon(this);
            if (Owner != null)
            {
                projectile.SetOwner(Owner.gameObject);
            }
        }

        // we activate the object
        nextGameObject.gameObject.SetActive(true);

        // we set its direction
        if (projectile != null)
        {
            if (RandomSpread)
            {
                _randomSpreadDirection.x = Random.Range(-Spread.x, Spread.x);
                _randomSpreadDirection.y = Random.Range(-Spread.y, Spread.y);
                _randomSpreadDirection.z = Random.Range(-Spread.z, Spread.z);
            }
            else
            {
                if (totalProjectiles > 1)
                {
                    _randomSpreadDirection.x = MMMaths.Remap((float)projectileIndex, 0f, totalProjectiles - 1, -Spread.x, Spread.x);
                    _randomSpreadDirection.y = MMMaths.Remap((float)projectileIndex, 0f, totalProjectiles - 1, -Spread.y, Spread.y);
                    _randomSpreadDirection.z = MMMaths.Remap((float)projectileIndex, 0f, totalProjectiles - 1, -Spread.z, Spread.z);
                }
                else
                {
                    _randomSpreadDirection = Vector3.zero;
                }
            }

            Quaternion spread = Quaternion.Euler(_randomSpreadDirection);

            // if the object is not left or right dependent, it doesn't need to be flipped
            if (Owner == null)
            {
                projectile.SetDirection(spread * transform.forward, transform.rotation, true);
            }
            else if (Owner.CharacterDimension == Character.CharacterDimensions.Type3D)
            {
                projectile.SetDirection(spread * transform.forward, transform.rotation, true);
            }
            else
            {
                Vector3 newDirection = (spread * transform.right * (Flipped ? -1 : 1));

                if (Owner.Orientation2D != null)
                {
                    projectile.SetDirection(newDirection, transform.rotation, Owner.Orientation2D.IsFacingRight);
                }
                else
                {
                    projectile.SetDirection(newDirection, transform.rotation, true);
                }
            }
            if (RotateWeaponOnSpread)
            {
                this.transform.rotation = this.transform.rotation * spread;
            }

        }

        if (triggerObjectActivation)
        {
            // we trigger its object activation 
            if (nextGameObject.GetComponent<MMPoolableObject>() != null)
            {
                nextGameObject.GetComponent<MMPoolableObject>().TriggerOnSpawnComplete();
            }
        }

        Howitzer_characters_projectile howitzer_list = projectile as Howitzer_characters_projectile;
        if (howitzer_list != null)
        {
            howitzer_list.spawn_pos = SpawnPosition;
            howitzer_list.flipped = Flipped;
        }
        return nextGameObject;
    }
    /// <summary>
    /// Lighter setup for soul code rockets. It skips self damage, three-shot, damage buff, shark,
    /// water, blast size and the ground zone, so these rockets get no damage_zone_sprite here.
    /// </summary>
    public void Setting_howitzer_SCprojectile(GameObject nextGameObject, Vector3 arrivePos)
    {
        Howitzer_characters_projectile howitzer_project = nextGameObject.GetComponent<Howitzer_characters_projectile>();
        TopDown_Custom_DamageOnTouch damageTouch = nextGameObject.GetComponent<TopDown_Custom_DamageOnTouch>();
        howitzer_project.howitzerWeapon_script = this;
        nextGameObject.transform.localScale = new Vector3(1, 1, 1) * TopDown_custom_myCharacter.character_status_base.atk_range_bonus.Value;
        
        // Core 2_1 and flameOn effects match the main rocket setup, without the blue death
        // feedback swap.
        if (_is_Flame_rocket_core_2_1)
        {
            damageTouch.is_burning = true;
            howitzer_project.basicFireRocketOn = true;
        }

        if (flameOn)
        {
            howitzer_project.flameFloor = true;
            if (is_Flame_rocket_blue_flame_core_2_3)
            {
                damageTouch.blueBurn = true;
                howitzer_project.blueFireRocketOn = true;
                howitzer_project.basicFireRocketOn = false;
            }
            if (is_Flame_cyclone)
            {
                howitzer_project.flame_cyclone_added_damage = flame_cyclone_added_damage;
            }
        }
        else
        {
            howitzer_project.flameFloor = false;
        }
        // Uses the passed point, so the main target in projectiles_arrive_pos is left alone.
        howitzer_project.arrivePos = arrivePos;

        // Same reach-time formula as the main rockets.
        howitzer_project.reach_time = 1f / (howitzer_reach_time.Value * TopDown_custom_myCharacter.character_status_base.projectile_speed_bonus.Value);


        // Soul code rockets deal the same rounded howitzer damage as main rockets.
        damageTouch.DamageCaused = Mathf.RoundToInt(howitzer_damage.Value);
        
        if (Addon_manager.instance.addon_Poison_Core_1_PoisonWeapon != null)
        {
            damageTouch.is_poison = true;
        }
    }

    /// <summary>
    /// Changes rocket_damage by a percentage of itself, truncated toward zero and floored at 1,
    /// then rewrites the damage stat's BaseValue. 50 with -30 loses 15 and becomes 35.
    /// </summary>
    public void Add_rocket_damage_PercentageUp(float value)
    {
        // The int cast drops fractions: 7 with 10 gains 0.7, which becomes 0.
        rocket_damage += (int)(rocket_damage * value * 0.01f);
        if (rocket_damage <= 0)
        {
            rocket_damage = 1;
        }
        howitzer_damage.BaseValue = rocket_damage;
    }

    /// <summary>
    /// Flat version: adds value, floors at 1 and rewrites BaseValue. 50 with -60 gives 1.
    /// </summary>
    public void Add_Rocket_damage_up(int value)
    {
        rocket_damage += value;
        if (rocket_damage <= 0)
        {
            rocket_damage = 1;
        }
        howitzer_damage.BaseValue = rocket_damage;
    }

    /// <summary>
    /// Sets rocket_damage outright with the same floor of 1, then rewrites BaseValue.
    /// </summary>
    public void Set_RocketDamage(int value)
    {
        rocket_damage = value;
        if (rocket_damage <= 0)
        {
            rocket_damage = 1;
        }
        howitzer_damage.BaseValue = rocket_damage;
    }

    /// <summary>
    /// Alternates barrels on each call: spawn_poses[0] with the left animator, then spawn_poses[1]
    /// with the right. It then lets the base compute SpawnPosition.
    /// </summary>
    public override void DetermineSpawnPosition()
    {
        if (!right_shoot)
        {
            if (howitzer_left_animator != null)
            {
                howitzer_left_animator.SetTrigger("Use");
            }
            // The flipped offset is the chosen barrel mirrored on y, so flipped shots come from
            // the matching side.
            _flippedProjectileSpawnOffset = spawn_poses[0];
            _flippedProjectileSpawnOffset.y = -_flippedProjectileSpawnOffset.y;
            // Toggled on every call, so the next projectile uses the other barrel.
            right_shoot = true;
        }
        else
        {
            if (howitzer_right_animator != null)
            {
                howitzer_right_animator.SetTrigger("Use");
            }
            _flippedProjectileSpawnOffset = spawn_poses[1];
            _flippedProjectileSpawnOffset.y = -_flippedProjectileSpawnOffset.y;
            right_shoot = false;
        }
        // The base runs after the offset change so SpawnPosition reflects the chosen barrel.
        base.DetermineSpawnPosition();
    }

    protected override void OnDrawGizmosSelected()
    {
        // Outside play mode, DetermineSpawnPosition runs to refresh SpawnPosition. Each redraw
        // therefore flips right_shoot and sets any assigned animator's Use trigger.
        if (!Application.isPlaying)
        {
            DetermineSpawnPosition();
        }

        Gizmos.color = Color.white;
        // Marks the current spawn point with a small white sphere.
        Gizmos.DrawWireSphere(SpawnPosition, 0.2f);

        if (!Application.isPlaying)
        {
            DrawGizmos();
        }
    }
    /// <summary>
    /// Takes a ground zone from the pointed or default pool, places it at the current target,
    /// activates it, and runs the zone debuffs once at that moment.
    /// </summary>
    public GameObject Spawn_damage_zone_sprite()
    {
        GameObject nextObject = null;

        if (core_1_support_4_on)
        {
            // Both pools are used without a null check, so the chosen pool must have an object
            // available.
            nextObject = pointed_rocket_zoon_pooler.GetPooledGameObject();
        }
        else
        {
            nextObject = zone_pooler.GetPooledGameObject();
        }

        // Uses the shared target, so it must be called while projectiles_arrive_pos still holds
        // this rocket's point.
        nextObject.transform.position = projectiles_arrive_pos;
        nextObject.SetActive(true);

        // The debuffs hit enemies already inside the circle when the zone appears. Both read
        // AreaSize.x set just before this call.
        if (is_Target_slow_debuff)
        {
            Slow_debuff_core_1_legend_zone(nextObject);
        }
        if (is_Shark_rocket_core_3_support_2)
        {
            Slow_debuff_shark_core_3_support_2_zone(nextObject);
        }

        return nextObject;
    }
    
    //WeaponUpdate Component
    public override void Setting_values()
    {
        // Recomputes timing and cluster level from the stats after the base update.
        base.Setting_values();

        float howitzer_atk_speed_bonus = TopDown_custom_myCharacter.character_status_base.atk_speed_bonus.Value;
        // A bonus of zero or less is replaced by 0.1, which avoids dividing by zero. A rate of 2
        // then gives 5 seconds per shot.
        if (howitzer_atk_speed_bonus <= 0f)
        {
            howitzer_atk_speed_bonus = 0.1f;
        }
        // Example: rate 2 × bonus 1.25 gives TimeBetweenUses 0.4.
        TimeBetweenUses = 1f / (howitzer_attack_speed.Value * howitzer_atk_speed_bonus);
        // Example: rate 0.5 × reload bonus 1.2 gives ReloadTime of about 1.67 seconds. This line
        // has no floor.
        ReloadTime = 1f / (howitzer_reload_time.Value * TopDown_custom_myCharacter.character_status_base.reloadSpeed_bonus.Value);
        // The bonus is truncated to an int. Two base picks plus a bonus of 1.8 give 3, which maps
        // to cluster level 3 with four rockets.
        clusterAmounts = initialClusterAmounts + (int)TopDown_custom_myCharacter.character_status_base.projectile_amounts_bonus.Value;
        // A sum of 0 leaves cluster state unchanged, because SetCluster returns early on 0.
        SetCluster(clusterAmounts);
    }

    #region Flame

    /// <summary>
    /// Takes a red or blue fire zone from this weapon's pools and hands it the matching damage-zone
    /// pooler. Blue zones are also marked BlueBurn.
    /// </summary>
    public GameObject Spawn_flame_bottle_zone()
    {
        GameObject flame_bottle_object = null;
        if (is_Flame_rocket_blue_flame_core_2_3)
        {
            flame_bottle_object = blue_fire_rocket_zone_pooler.GetPooledGameObject();

            // Damage_on_cooltime is used without a null check, so the blue zone prefab must carry
            // it.
            Damage_on_cooltime damage_on_cooltime = flame_bottle_object.GetComponent<Damage_on_cooltime>();
            damage_on_cooltime.custom_zone_damage_pooler = blue_fire_damage_zone_pooler;
            damage_on_cooltime.BlueBurn = true;
            

        }
        else
        {
            flame_bottle_object = red_fire_rocket_zone_pooler.GetPooledGameObject();
            flame_bottle_object.GetComponent<Damage_on_cooltime>().custom_zone_damage_pooler = red_fire_damage_zone_pooler;


        }

        return flame_bottle_object;
    }

    /// <summary>
    /// Same choice as Spawn_flame_bottle_zone, but the zones come from SoulCodeManager pools and
    /// use the soul code damage-zone pools kept on this weapon.
    /// </summary>
    public GameObject Spawn_scflame_bottle_zone()
    {
        GameObject flame_bottle_object = null;
        if (is_Flame_rocket_blue_flame_core_2_3)
        {
            flame_bottle_object = SoulCodeManager.Instance.scBlueFireZonePooler.GetPooledGameObject();

            Damage_on_cooltime damage_on_cooltime = flame_bottle_object.GetComponent<Damage_on_cooltime>();
            damage_on_cooltime.custom_zone_damage_pooler = sc_blue_Fire_damage_zone_pooler;
            damage_on_cooltime.BlueBurn = true;


        }
        else
        {
            flame_bottle_object = SoulCodeManager.Instance.scRedFireZonePooler.GetPooledGameObject();
            flame_bottle_object.GetComponent<Damage_on_cooltime>().custom_zone_damage_pooler = sc_red_Fire_damage_zone_pooler;


        }

        return flame_bottle_object;
    }
    #endregion
    #region Upper combat fomula
    //TopDown_custom_myCharacter character_stats_base
    public StatModifier Add_howitzer_cluster_spread(float percentage)
    {

        // Converts percent to a fraction for a PercentAdd modifier, so 10 becomes 0.1.
        percentage /= 100;
        StatModifier new_modifier = new StatModifier(percentage, StatModType.PercentAdd);
        // The same modifier object is used for both limits, so Remove_howitzer_cluster_spread can
        // take it off each.
        max_cluster_angle.AddModifier(new_modifier);
        // A zero minimum cannot be scaled by a percentage, so a positive spread sets its BaseValue
        // to 10 instead.
        if (min_cluster_angle.Value > 0)
        {
            min_cluster_angle.AddModifier(new_modifier);
        }
        else
        {
            if (percentage > 0)
            {
                min_cluster_angle.BaseValue = 10;
            }
        }

        return new_modifier;
    }
    public void Remove_howitzer_cluster_spread(StatModifier modifier)
    {
        max_cluster_angle.RemoveModifier(modifier);
        min_cluster_angle.RemoveModifier(modifier);
    }

    /// <summary>
    /// Adds a PercentAdd modifier to the character's attack speed bonus and returns it for later
    /// removal. The new value takes effect at the next Setting_values.
    /// </summary>
    public StatModifier Add_atk_speed_up(float percentage)
    {
        percentage /= 100;
        StatModifier new_statmodifier = new StatModifier(percentage, StatModType.PercentAdd);
        TopDown_custom_myCharacter.character_status_base.atk_speed_bonus.AddModifier(new_statmodifier);
        return new_statmodifier;
    }
    public void Remove_atk_speed_up(StatModifier modifier)
    {
        // Removes the modifier and recomputes TimeBetweenUses directly, without the 0.1 floor used
        // in Setting_values.
        TopDown_custom_myCharacter.character_status_base.atk_speed_bonus.RemoveModifier(modifier);
        TimeBetweenUses = 1f / (howitzer_attack_speed.Value * TopDown_custom_myCharacter.character_status_base.atk_speed_bonus.Value);

    }
    /// <summary>
    /// Shots in the current unbroken burst. WeaponUse multiplies it by the spread bonus, and
    /// TurnWeaponOff and ReloadWeapon set it to 0.
    /// </summary>
    public float continue_shooting;
    /// <summary>
    /// Upper limit, in degrees, for the cluster step beyond 10 units of distance.
    /// </summary>
    public StatVariable max_cluster_angle;
    /// <summary>
    /// Lower limit for the cluster step; 10 after Initialization.
    /// </summary>
    public StatVariable min_cluster_angle;
    /// <summary>
    /// The barrel offsets below are read by DetermineSpawnPosition at indices 0 and 1, so the array
    /// needs at least two entries.
    /// </summary>
    [Header("Spawn_poses")]
    public Vector3[] spawn_poses;
    /// <summary>
    /// Which barrel fires next. DetermineSpawnPosition flips it on every call, including editor
    /// gizmo draws.
    /// </summary>
    bool right_shoot = false;
    /// <summary>
    /// Cluster amount last computed in Setting_values, which passes it to SetCluster.
    /// </summary>
    public int clusterAmounts;
    /// <summary>
    /// Starts at 0 and grows by one for each shark 3_2, rocket support 1_1 and rocket support 1_2
    /// pick.
    /// </summary>
    int initialClusterAmounts;
    /// <summary>
    /// Rocket damage stat; its BaseValue follows rocket_damage through the damage helpers.
    /// </summary>
    public StatVariable howitzer_damage;
    /// <summary>
    /// Blast diameter stat, base 6.
    /// </summary>
    public StatVariable howitzer_radius;

    //For weapon Effect
    public StatVariable howitzer_attack_speed;
    public StatVariable howitzer_reach_time;
    public StatVariable howitzer_reload_time;
    public StatVariable howitzer_moveModifiy_value;
    /// <summary>
    /// Attack starts counted toward the next gas explosion; it returns to 0 after each one.
    /// </summary>
    int gasCurrentCount;
    public GameObject explosion_particle;
    /// <summary>
    /// x holds the blast diameter. The zone-debuff overlap checks and the gizmo both use half of it
    /// as a radius.
    /// </summary>
    public Vector3 AreaSize;
    /// <summary>
    /// Offset of the gizmo circle from the weapon, used only by DrawGizmos.
    /// </summary>
    public Vector3 AreaOffset;

    #endregion

    #region howitzerFeedback
    public MMFeedback weapon_use_feedback;
    /// <summary>
    /// Played before every gas explosion spawn, whether triggered by attack or by reload.
    /// </summary>
    public MMFeedbacks gasExplosionFeedback;
    public MMFeedbacks waterShootFeedback;

    

    /// <summary>
    /// Given the Use trigger by DetermineSpawnPosition. The right one fires when right_shoot is
    /// true on entry.
    /// </summary>
    public Animator howitzer_right_animator;
    public Animator howitzer_left_animator;

    #endregion

    //추가
    #region projectile
    public Vector3 projectiles_arrive_pos;
    /// <summary>
    /// Default ground-zone pool for Spawn_damage_zone_sprite. pointed_rocket_zoon_pooler replaces
    /// it while core_1_support_4_on is true.
    /// </summary>
    public MMSimpleObjectPooler zone_pooler;
    public MMSimpleObjectPooler pointed_rocket_zoon_pooler;
    /// <summary>
    /// Fire zone pools picked by Spawn_flame_bottle_zone by blue-flame state. Each zone receives
    /// the matching damage-zone pooler below.
    /// </summary>
    public MMSimpleObjectPooler red_fire_rocket_zone_pooler;
    public MMSimpleObjectPooler blue_fire_rocket_zone_pooler;
    public MMSimpleObjectPooler gasExplosionPooler;
    public MMSimpleObjectPooler water_pool_pooler;
    public MMSimpleObjectPooler red_fire_damage_zone_pooler;
    public MMSimpleObjectPooler blue_fire_damage_zone_pooler;
    /// <summary>
    /// Damage-zone pools handed to soul code fire zones, which themselves come from SoulCodeManager
    /// pools.
    /// </summary>
    public MMSimpleObjectPooler sc_red_Fire_damage_zone_pooler;
    public MMSimpleObjectPooler sc_blue_Fire_damage_zone_pooler;
    #endregion

    protected virtual void DrawGizmos()
    {
        // Draws the blast circle from the current AreaSize, so it shows the size set up for the
        // last spawned rocket.
        Gizmos.DrawWireSphere(transform.position + AreaOffset, AreaSize.x / 2);
    }
}
