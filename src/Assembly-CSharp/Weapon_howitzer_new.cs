/*
 * Drives a howitzer-style rocket launcher built on the custom projectile weapon, plus its
 * switchable upgrades. Initialization registers the weapon on the player singleton, snapshots base
 * values and subscribes a gas explosion to every reload start. Each upgrade is a toggle method
 * bound to an Inspector button that flips a flag, mirrors it into a read-only show field and
 * applies stat changes through CombatFomulas or by editing magazine size, rocket damage, gas
 * damage or the base rocket count. Setting_values rebuilds fire delay, reload time, projectile
 * count, explosion area and spread from the snapshots and the character's stat multipliers.
 * SpawnProjectile pulls rockets from the pool and Setting_howitzer_projectile stamps the active
 * flags onto each one before it is enabled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Dorsatra.Roguelike.TopDown_Custom;
using DarkTonic.MasterAudio;
using Kryz.CharacterStats;
using MoreMountains.Feedbacks;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using UnityEngine;
using UnityEngine.Serialization;
using Weapon = MoreMountains.TopDownEngine.Weapon;

/// <summary>
/// The Inspector groups several kinds of upgrade: core tracks, support picks, shared supports and
/// repeatable loop picks. Most upgrades share one pattern: a bool flipped by an MMInspectorButton
/// method, a read-only show field that mirrors it, and tuning numbers read by a matching Get or
/// Lose method.
/// </summary>
public class Weapon_howitzer_new : TopDown_Custom_ProjectileWeapon
{
    public Animator howitzer_right_animator;
    public Animator howitzer_left_animator;
	/// <summary>
	/// Uses per second, taken from the prefab's TimeBetweenUses in Initialization, so
	/// Setting_values can scale it by the attack speed multiplier without compounding earlier
	/// results. Example: a base delay of 0.5 s gives 2 uses per second.
	/// </summary>
	float attack_v_speed;
	/// <summary>
	/// Reloads per second, taken from the prefab's ReloadTime in Initialization. Example: a base
	/// ReloadTime of 2 s gives 0.5, and a reload bonus of 2 brings the rebuilt ReloadTime back to 1
	/// s.
	/// </summary>
	float reload_speed;
	
	[MMInspectorGroup("Rocket", true, 22)]
    public int rocket_explosion_damage = 60;
    /// <summary>
    /// Snapshot of rocket_explosion_damage taken in Initialization, before any upgrade has changed
    /// it.
    /// </summary>
    int initial_rocket_explosion_damage = 60;
    /// <summary>
    /// Base explosion radius. Setting_values multiplies it by the rocket range and attack range
    /// multipliers to get AreaSize.
    /// </summary>
    public float rocket_explosion_range = 6f;
    float initial_rocket_explosion_range = 6f;
    /// <summary>
    /// Effective explosion size. Initialization seeds it with the raw range and Setting_values
    /// rebuilds it each time. Slow_debuff_shark_core_3_support_2_zone uses half of it as a search
    /// radius. Example: 6 × 1.1 × 1.2 gives 7.92, so the slow radius is 3.96.
    /// </summary>
    public float AreaSize;
    /// <summary>
    /// Setting_values overwrites this value with 15 degrees for every rocket past the first, then
    /// uses it as the Z component of Spread.
    /// </summary>
    public float min_spread_range = 30f;
    float initial_min_spread_range = 30f;
    public float max_spread_range = 30f;
    float initial_max_spread_range = 3f;
    /// <summary>
    /// Rockets per shot after bonuses. Setting_values recomputes it from initial_rocket_num plus
    /// the character's projectile bonus and passes it on to ProjectilesPerShot.
    /// </summary>
    public int rocket_num = 1;
    /// <summary>
    /// Base rocket count that upgrades raise for good (core 1_4, core 1 support 1, core 3 support
    /// 1, support 1_2). The change only reaches ProjectilesPerShot on the next Setting_values.
    /// </summary>
    int initial_rocket_num = 1;
    public int maxShakeCount = 4;

	[MMInspectorGroup("Shake", true, 22)]
	public MMFeedbacks shakeFeedback;
    /// <summary>
    /// Uses since the weapon was last turned off or reloaded. WeaponUse plays the shake when the
    /// count is 0 or a multiple of 4, so shots 1, 5, 9 and so on shake. TurnWeaponOff and
    /// ReloadWeapon set it back to zero.
    /// </summary>
    public int shakeCount = 0;

    [MMInspectorGroup("Pooler", true, 22)] 
    public MMSimpleObjectPooler red_fire_rocket_zone_pooler;
    public MMSimpleObjectPooler blue_fire_rocket_zone_pooler;
    public MMSimpleObjectPooler gasExplosionPooler;
    public MMSimpleObjectPooler water_pool_pooler;
    public MMSimpleObjectPooler red_fire_damage_zone_pooler;
    public MMSimpleObjectPooler blue_fire_damage_zone_pooler;
    
    /// <summary>
    /// Damage-zone poolers handed to zones built by Spawn_scflame_bottle_zone, matching the red or
    /// blue flame choice.
    /// </summary>
    public MMSimpleObjectPooler sc_red_Fire_damage_zone_pooler;
    public MMSimpleObjectPooler sc_blue_Fire_damage_zone_pooler;
    public MMSimpleObjectPooler sc_fire_gas_explosion_pooler;

    [MMInspectorGroup("Gas", true, 22)] 
    public int gas_explosion_damage;
    /// <summary>
    /// Setting_values rescales this object by the attack range multiplier times the knockback range
    /// multiplier.
    /// </summary>
    public GameObject gas_particle;
    

    [MMInspectorGroup("Feedbacks", true, 22)] 
    
    public MMFeedbacks weapon_use_feedback;
    public MMFeedbacks gasExplosionFeedback;
    public MMFeedbacks waterShootFeedback;
    public MMFeedbacks reload_feedback;

    
    [MMInspectorGroup("Upgrade", true, 22)]
    private int gasCurrentCount = 0;

    #region Legend

    [Header("Normal_rocket_core_1_1")]
    [MMInspectorButton("Normal_rocket_core_1_1_on_off")]
    public bool _is_Normal_rocket_core_1_1;


    /// <summary>
    /// Flat damage added by core 1_1, with its range bonus percentage and extra magazine size
    /// listed below.
    /// </summary>
    public int normal_rocket_core_1_1_damage_up_value = 10;
    public int normal_rocket_core_1_1_rocketSizeUp_percentage = 10;
    public int normal_rocket_core_1_1_maximum_batterySize = 8;
    public int core_1_1_addedBatterySizeNum = 1;

    public MMObjectPooler Normal_rocket_core_1_1_pooler;

    [MMReadOnly, SerializeField]
    protected bool show_Normal_rocket_core_1_1;

    [Header("Normal_rocket_core_1_2")]
    [MMInspectorButton("Normal_rocket_core_1_2_on_off")]
    public bool _is_Normal_rocket_core_1_2;

    public int normal_rocket_core_1_2_radius_up_percentage = 10;

    /// <summary>
    /// Holds the modifier returned by CombatFomulas when core 1_2 is applied.
    /// </summary>
    StatModifier Normal_rocket_core_1_2_radius_modifier;

    [MMReadOnly, SerializeField]
    protected bool show_Normal_rocket_core_1_2;

    [Header("Normal_rocket_core_1_3")]
    [MMInspectorButton("Normal_rocket_core_1_3_on_off")]
    public bool _is_Normal_rocket_core_1_3;

    /// <summary>
    /// core_1_3_reloadSpeedPercentage is the value core 1_3 passes to the reload-time reduction.
    /// </summary>
    public int normal_rocket_core_1_3_damage_up_percentage = 20;

    public int core_1_3_reloadSpeedPercentage = 10;


    StatModifier Normal_rocket_core_1_3_damage_modifier;
    StatModifier Normal_rocket_core_1_3_radius_modifier;

    [MMReadOnly, SerializeField]
    protected bool show_Normal_rocket_core_1_3;

    [Header("Normal_rocket_core_1_4")]
    [MMInspectorButton("Normal_rocket_core_1_4_on_off")]
    public bool _is_Normal_rocket_core_1_4;
    /// <summary>
    /// Core 1_4 adds normal_rocket_core_1_4_added_bullet_num to the base rocket count and passes
    /// the attack speed value, 0 by default, to the attack speed bonus.
    /// </summary>
    public int normal_rocket_core_1_4_damage = 5;
    public int normal_rocket_core_1_4_size_percentage = 20;
    public int normal_rocket_core_1_4_added_bullet_num = 1;
    public int normal_rocket_core_1_4_attack_speed_penalty = 0;

    [MMReadOnly, SerializeField]
    protected bool show_Normal_rocket_core_1_4;

    [Header("Normal_rocket_core_1_4_on_off")]
    [MMInspectorButton("Extra_bomb_core_1_4_on_off")]
    public bool _is_Extra_bomb_core_1_4;
    /// <summary>
    /// The extra-bomb toggle only sets its flag and show field here.
    /// </summary>
    public int extra_bomb_num = 2;
    public float extra_bomb_range = 6f;
    public MMSimpleObjectPooler extra_bomb_pooler;
    [MMReadOnly, SerializeField]
    protected bool show_Extra_bomb_core_1_4;

    [Header("Normal_rocket_core_1_support_1")]
    [MMInspectorButton("Normal_rocket_core_1_support_1_on_off")]
    public bool _is_Normal_rocket_core_1_support_1;

    /// <summary>
    /// Core 1 support 1 adds this many rockets to the base count and applies
    /// core_1_support_1_move_speed_penalty_percentage, -10 by default, to move speed.
    /// </summary>
    public int Normal_rocket_core_1_support_1_bullet_amounts = 1;

    public int normal_core_1_support_1_reload_percentage = 10;

    public int core_1_support_1_move_speed_penalty_percentage = -10;

    [MMReadOnly, SerializeField]
    protected bool show_Normal_rocket_core_1_support_1;

    public StatModifier normal_rocket_core_1_support_1_reload_modifier;
    public int core_1_support_1_attack_speed_penalty_percentage;

    [Header("Normal_core_1_support_2")]
    [MMInspectorButton("Normal_rocket_core_1_support_2_on_off")]
    public bool _is_Normal_rocket_core_1_support_2;

    public int Normal_rocket_core_1_support_2_reload_speed_value=10;

	[SerializeField, MMReadOnly]
	protected bool show_Normal_rocket_core_1_support_2;
	/// <summary>
	/// Kept so the removal path can hand back the same modifier that the add path created.
	/// </summary>
	StatModifier Normal_rocket_core_1_support_2_reload_speed_modifier;
	[Header("Normal_rocket_core_1_support_3")]
	[MMInspectorButton("Normal_rocket_core_1_support_3_on_off")]
    public bool _is_Normal_rocket_core_1_support_3;

    public int Normal_rocket_core_1_support_3_moveModify_value = 5;

    [MMReadOnly, SerializeField]
    protected bool show_Normal_rocket_core_1_support_3;

    StatModifier Normal_rocket_core_1_support_3_moveModify_modifier;

    [Header("Normal_rocket_core_1_support_4")]
    [MMInspectorButton("Normal_rocket_core_1_support_4_on_off")]
    public bool _is_Normal_rocket_core_1_support_4;

    
    /// <summary>
    /// When set, Setting_howitzer_projectile replaces each rocket's DamageCaused with
    /// pointed_rocket_added_damage; it does not add to it.
    /// </summary>
    public bool core_1_support_4_on = false;
    public int pointed_rocket_added_damage = 30;

    public int pointed_rocket_radius_percentage = 10;
    public int core_1_support_4_addedBatterySize = 1;
    /// <summary>
    /// Modifier from the attack range bonus, kept so Remove_Normal_rocket_core_1_support_4 can take
    /// it away.
    /// </summary>
    StatModifier Normal_rocket_core_1_support_4_pointed_rocket_radius_modifier;

    [MMReadOnly, SerializeField]
    protected bool show_Normal_rocket_core_1_support_4_Pointed_rocket;

    [Header("Normal_rocket_core_1_legend")]
    [MMInspectorButton("Normal_rocket_core_1_legend_on_off")]
    public bool _is_Normal_rocket_core_1_legend;
    public int core_1_legend_range_percentage = 30;
    public int core_1_legend_damage = 10;

    public bool core_1_legend_on = false;

    #endregion

    #region Flame Core_2
    
    
    
    /// <summary>
    /// Core 2_1 resets this to 1 when it is gained.
    /// </summary>
    public int flame_level = 1;

    [Header("Flame rocket Core_2_1")]
    [MMInspectorButton("Flame_rocket_core_2_1_on_off")]
    public bool _is_Flame_rocket_core_2_1;
    /// <summary>
    /// Set by the red (2_2) or blue (2_3) flame upgrade. While true, Setting_howitzer_projectile
    /// gives each rocket a flame floor.
    /// </summary>
    public bool flameOn;
    public int core_2_1_increase_ammo_amounts = 3;
    public int core_2_1__flameRocket_spread_percentage = 100;

    [MMReadOnly, SerializeField]
    protected bool show_is_Flame_rocket_core_2_1;

    StatModifier Flame_rocket_core_2_1_normal_penalty_modifier;
    public float core_2_1_normal_damage_penalty_percentage;

    public float core_2_1_range_bonus_value;

    [Header("Flame rocket Core_2_2")]
    [MMInspectorButton("Flame_rocket_core_2_2_on_off")]
    public bool is_Flame_rocket_core_2_2 = false;

    /// <summary>
    /// Red flame adds this burn percentage and changes flat rocket damage by the penalty, -30 by
    /// default.
    /// </summary>
    public int red_flame_damage_percentage = 15;
    public int red_flame_rocket_damage_penalty = -30;

    [MMReadOnly, SerializeField]
    protected bool show_is_Flame_rocket_core_2_2;

    [Header("Flame rocket Core_2_3")]
    [MMInspectorButton("Flame_rocket_core_2_3_on_off")]
    public bool is_Flame_rocket_blue_flame_core_2_3 = false;
	/// <summary>
	/// Blue flame adds this burn percentage and applies a flat rocket damage change. While active
	/// it also turns rockets to blue burn and makes the flame zone spawners use the blue poolers.
	/// </summary>
	public int blue_flame_damage_percentage = 25;
    public int blue_flame_rocket_penalty = -30;
    public int flameDamage_core_2_4_addedDamage = 1;

    /// <summary>
    /// Counts uses within the current firing run. TurnWeaponOff and ReloadWeapon clear it.
    /// </summary>
    public float continue_shooting = 0;

    [MMReadOnly, SerializeField]
    protected bool show_is_Flame_rocket_core_2_3;

    [Header("Flame rocket Core_2_4")]
    [MMInspectorButton("Flame_rocket_core_2_4_on_off")]
    public bool is_Flame_rocket_core_2_4 = false;

    [MMReadOnly, SerializeField]
    protected bool show_is_Flame_rocket_core_2_4;
    /// <summary>
    /// Core 2_4 adds attack speed, adds magazine size and changes rocket damage by a percentage.
    /// </summary>
    public int core_2_4_atk_speed_bonus_percentage;
    public int core_2_4_rocket_damage_penalty_percentage;
    public StatModifier Flame_rocket_core_2_4_normal_penalty_modifier;

    public float core_2_4_normal_damage_penalty;
    public int core_2_4_ammo_increase_value;

    [Header("Flame rocket Core_2_support_1")]
    [MMInspectorButton("Flame_rocket_Core_2_support_1_on_off")]
    public bool is_Flame_rocket_Core_2_support_1 = false;

    public float core_2_support_1_range_bonus_value = 8f;
    /// <summary>
    /// Number of attack starts between gas explosions once support 1 has subscribed
    /// SpawnGasExplosion_byAttack.
    /// </summary>
    public int gasShootCount = 8;
    public int core_2_support_1_support_1_increase_ammo_amounts = 3;

    [MMReadOnly, SerializeField]
    protected bool show_is_Flame_rocket_Core_2_support_1;
    /// <summary>
    /// Stores the modifier from the range bonus that support 1 applies.
    /// </summary>
    public StatModifier core_2_support_1_range_penalty_modifier;
    public float core_2_support_1_attack_speed_bonus_percentage;
    public float core_2_support_1_projectile_lifetime_penalty_percentage;

    [Header("Flame rocket Core_2_support_2")]
    [MMInspectorButton("Flame_rocket_Core_2_support_2_on_off")]
    public bool is_Flame_rocket_Core_2_support_2 = false;

    [MMReadOnly, SerializeField]
    protected bool show_is_Flame_rocket_Core_2_support_2;
    public float core_2_support_2_spread_percentage_value = -40f;
    public StatModifier core_2_support_2_spread_modifier;

    public float core_2_support_2_reloadSpeedUp_value = 20;

    [Header("Flame rocket Core_2_support_3")]
    [MMInspectorButton("Flame_rocket_Core_2_support_3_on_off")]
    public bool is_Flame_rocket_Core_2_support_3 = false;

    [MMReadOnly, SerializeField]
    protected bool show_is_Flame_rocket_Core_2_support_3;
    public float core_2_support_3_range_percentage_value;
    public float core_2_support_3_spread_percentage_value = 20;
    public StatModifier core_2_support_3_spread_modifier;
    public int core_2_support_3_elemental_percentage = 10;

    [Header("Random shooting system")]
    [MMInspectorButton("Random_shooting_system_Core_2_support_4_on_off")]
    public bool is_random_shooting = false;
    public float random_shooting_range = 15;
    public float random_shooting_percentage = 40;

    public int core_2_support_4_ammo_value = 2;
    public int core_2_support_4_physicalDamage_penalty = 15;

    [MMReadOnly, SerializeField]
    protected bool show_is_Random_shooting_system_Core_2_support_4;

    [Header("Flame cyclone")]
    [MMInspectorButton("Flame_cyclone_core_2_legend_on_off")]
    public bool is_Flame_cyclone = false;
    /// <summary>
    /// Flat burn damage added by the cyclone legend. It is also copied onto each flame rocket while
    /// flameOn holds.
    /// </summary>
    public int flame_cyclone_added_damage = 10;
    public StatModifier flame_cyclone_rocket_damage_penalty_modifier;
    public float flame_cyclone_rocket_damage_penalty;

    [MMReadOnly, SerializeField]
    protected bool show_is_Flame_cyclone;

    #endregion
	
    #region Water

    [Header("Shark_rocket_core_3_1")]
    [MMInspectorButton("Shark_rocket_core_3_1_on_off")]
    public bool is_Shark_rocket_core_3_1 = false;

    [MMReadOnly, SerializeField]
    protected bool show_is_Shark_rocket;

    [Header("Shark_rocket_core_3_2")]
    [MMInspectorButton("Shark_rocket_core_3_2_on_off")]
    public bool is_Shark_rocket_core_3_2 = false;

    public float core_3_1_pull_radius = 1.3f;
    public int pull_maxNum = 7;
    public int core_3_1_maximumBattery_value = 1;

    /// <summary>
    /// Shark damage tiers read by Setting_howitzer_projectile: baby for core 3_2, mommy for core
    /// 3_3, and daddy added on top of the first recorded tier when the legend is active.
    /// </summary>
    public int baby_shark_damage = 30;
    public int core_3_2_rocketDamagePenaltyPercentage = -50;
    public int core_3_baby_shark_spread_percentage = 100;
    public int core_3_2_added_bullet_num = 1;

    [MMReadOnly, SerializeField]
    protected bool show_is_Shark_rocket_core_3_2;
    public float core_3_2_reloadSpeed_percentage = 10;

    [Header("Shark_rocket_core_3_3")]
    [MMInspectorButton("Shark_rocket_core_3_3_on_off")]
    public bool is_Shark_rocket_core_3_3 = false;

    public int mommy_shark_damage = 50;
    public int core_3_3_rocketDamagePenaltyPercentage = -50;

    [MMReadOnly, SerializeField]
    protected bool show_is_Shark_rocket_core_3_3;

    [Header("Shark_rocket_core_3_4")]
    [MMInspectorButton("Shark_rocket_core_3_4_on_off")]
    public bool is_Shark_rocket_core_3_4 = false;

    public float core_3_4_pull_radius = 2f;
    [MMReadOnly, SerializeField]
    protected bool show_is_Shark_rocket_core_3_4;

    public int core_3_4_cooldown;

    [Header("Shark_rocket_core_3_support_1")]
    [MMInspectorButton("Shark_rocket_core_3_support_1_on_off")]
    public bool is_Shark_rocket_core_3_support_1 = false;

	/// <summary>
	/// Core 3 support 1 adds this many rockets to the base count and applies its move speed value.
	/// </summary>
	public int core_3_support_1_added_bullet_num = 1;
    public int core_3_support_1_summon_damage_percentage = 15;
    public int core_3_support_1_ammo_amounts = 2;
    public int core_3_support_1_move_speed_penalty_percentage = -10;
    [MMReadOnly, SerializeField]
    protected bool show_is_Shark_rocket_core_3_support_1;
    public int core_3_support_1_attack_speed_penalty_percentage = 0;

    public StatModifier shark_rocket_core_3_support_1_normal_penalty_modifier;
    public float core_3_support_1_normal_damage_penalty_percentage;
    public int core_3_support_1_elementalDamagePenaltyPercentage;
    public int core_3_support_1_cooldownHasteUp;

    [Header("Shark_rocket_core_3_support_2")]
    [MMInspectorButton("Shark_rocket_core_3_support_2_on_off")]
    public bool is_Shark_rocket_core_3_support_2 = false;

    [MMReadOnly, SerializeField]
    protected bool show_is_Shark_rocket_core_3_support_2;
    public LayerMask slow_target;

    [Header("Shark_rocket_core_3_support_3")]
    [MMInspectorButton("Shark_rocket_core_3_support_3_on_off")]
    public bool is_Shark_rocket_core_3_support_3 = false;

    /// <summary>
    /// Passed to the summon attack bonus when core 3 support 3 is gained.
    /// </summary>
    public float core_3_support_3_summon_damage_percentage = 15f;
    [MMReadOnly, SerializeField]
    protected bool show_is_Shark_rocket_core_3_support_3;
    public StatModifier core_3_support_3_cooltime_modifier;

    [Header("Shark_rocket_core_3_support_4")]
    [MMInspectorButton("Shark_rocket_core_3_support_4_on_off")]
    public bool is_Shark_rocket_core_3_support_4 = false;

    [MMReadOnly, SerializeField]
    protected bool show_is_Shark_rocket_core_3_support_4;

    public int core_3_4_batterySize = 1;
    public int core_3_4_rocketSizeBonusPercentage = 10;

    public int core_3_4_cooldown_BonusPercentage = 0;
    public int core_3_4_skillgem = 0;

    /// <summary>
    /// Passed to the summon attack bonus when core 3 support 4 is gained.
    /// </summary>
    public int core_3_support_4_call_damage_bonus_percentage = 15;

    [Header("Shark_rocket_legend")]
    [MMInspectorButton("Shark_rocket_legend_on_off")]
    public bool is_Shark_rocket_legend;

    /// <summary>
    /// shark_level and shark_damage are rewritten on every projectile setup. origin_shark_damage
    /// latches the first nonzero tier damage seen, so the legend adds to that value.
    /// </summary>
    public int shark_level;
    public int shark_damage = 0;
    public int daddy_shark_damage = 90;
    public int origin_shark_damage = 0;

    [MMReadOnly, SerializeField]
    protected bool show_is_Shark_rocket_legend;

    #endregion

    #region 공용

    [Header("로켓_서포트_1_1")]
    [MMInspectorButton("rocket_support_1_1_on_off")]
    public bool is_rocket_support_1_1 = false;
	/// <summary>
	/// Support 1_1 adds this attack speed percentage and this many magazine slots when gained.
	/// </summary>
	public int support_1_1_atkSpeed_bonus_percentage = 0;
    public int support_1_1_ammo_bonus_amounts = 0;

    [MMReadOnly, SerializeField]
    protected bool show_rocket_support_1_1;

    [Header("로켓_서포트_1_2")]
    [MMInspectorButton("rocket_support_1_2_on_off")]
    public bool is_rocket_support_1_2 = false;

    public int support_1_2_rocket_spread_value = 100;
    /// <summary>
    /// Support 1_2 adds one rocket to the base count and applies this move speed value.
    /// </summary>
    public int support_1_2_rocket_move_penalty = -20;

    public int rocketDamagePenaltyValue_support_1_2;

    [MMReadOnly, SerializeField]
    protected bool show_rocket_support_1_2;

    [Header("로켓_서포트_1_3")]
    [MMInspectorButton("rocket_support_1_3_on_off")]
    public bool is_rocket_support_1_3 = false;

    /// <summary>
    /// Support 1_3 adds this amount straight to gas_explosion_damage when switched on.
    /// </summary>
    public int rocket_support_1_3_gasExplosionDamage = 40;

    [MMReadOnly, SerializeField]
    protected bool show_rocket_support_1_3;

    [Header("Rocket_speed_support_2")]
    [MMInspectorButton("Rocket_speed_support_2_level_1_on_off")]
    public bool rocket_speed_support_2_level_1;
    /// <summary>
    /// Passed to the knockback range bonus by support 2 level 1.
    /// </summary>
    public float rocket_support_2_knockbackRangePercentage = 40f;
    [MMReadOnly]
    public bool show_Rocket_speed_support_2_level_1;

    [MMInspectorButton("Rocket_speed_support_2_level_2_on_off")]
    public bool rocket_speed_support_2_level_2;
    public int Rocket_support_2_level_2_ammo_amounts = 3;
    public int rocket_support_2_2_attack_speed_bonus_percentage = 0;
    [MMReadOnly]
    public bool show_Rocket_speed_support_2_level_2;


    [MMInspectorButton("Rocket_speed_support_2_level_3_on_off")]
    public bool rocket_speed_support_2_level_3;
    /// <summary>
    /// Reload reduction for support 2 level 3. The modifier it returns is kept for removal.
    /// </summary>
    public float rocket_support_2_reloadTime_percentage = 20f;
    public StatModifier rocket_support_2_reloadTime_modifier;
    [MMReadOnly]
    public bool show_Rocket_speed_support_2_level_3;

    #endregion

    #region Loop

    [Header("로켓_루프_1_장전속도")]
    [MMInspectorButton("Get_howitzer_loop_1")]
    public int howitzer_loop_1_seleted_count;

    public int howitzer_loop_1_increase_reloadSpeed = 10;

    [Header("로켓_루프_2_탄속도")]
    [MMInspectorButton("Get_howitzer_loop_2")]
    public int howitzer_loop_2_seleted_count;
	public int howitzer_loop_2_value = 20;

    [Header("로켓_루프_3_가스_데미지")]
    [MMInspectorButton("Get_howitzer_loop_3")]
    public int howitzer_loop_3_seleted_count;
	public int howitzer_loop_3_value = 15;

    [Header("로켓_루프_4_경직완화")]
    [MMInspectorButton("Get_howitzer_loop_4")]
    public int howitzer_loop_4_seleted_count;
	/// <summary>
	/// Percentage added to MovementMultiplier on each loop 4 pick, compounding with earlier picks.
	/// </summary>
	public int howitzer_loop_4_value = 50;

    #endregion
    
    /// <summary>
    /// Publishes this weapon and its aim to the player singleton and snapshots the values that
    /// Setting_values later scales. TimeBetweenUses and ReloadTime must be positive here, because
    /// their inverses become the base rates. The reload delegate subscription makes every reload
    /// start spawn a gas explosion, with no counter involved.
    /// </summary>
    public override void Initialization()
    {
	    base.Initialization();
		
	    TopDown_custom_myCharacter.instance.myCurrentCustomMainWeaponAimScript = GetComponent<WeaponAim>();
		TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon = this;
		// Records the prefab's MovementMultiplier before loop 4 or any other change can alter it.
		TopDown_custom_myCharacter.instance.initialMyMainWeaponMoveSpeedModifier = MovementMultiplier;
	    initial_rocket_explosion_damage = rocket_explosion_damage;
	    initial_rocket_explosion_range = rocket_explosion_range;

	    AreaSize = rocket_explosion_range;
	    initial_min_spread_range = min_spread_range;
	    initial_max_spread_range = max_spread_range;		
	    attack_v_speed=1f/TimeBetweenUses;			
	    reload_speed=1f/ReloadTime;
	    TopDown_custom_myCharacter.instance.Normal_delegate_reload_start+= (this.SpawnGasExplosion_byReload);
    }
	
    /// <summary>
    /// Subscribed to the attack start delegate by flame support 1. Example: with gasShootCount at
    /// 8, attacks 1 to 7 only count, and the 8th plays the feedback, resets the counter and spawns
    /// one explosion at the player's model.
    /// </summary>
    public void SpawnGasExplosion_byAttack(TopDown_custom_myCharacter player)
    {
	    gasCurrentCount++;
	    if (gasCurrentCount >= gasShootCount)
	    {
		    gasExplosionFeedback?.PlayFeedbacks();
		    gasCurrentCount = 0;

		    GameObject gasexplosion = null;
		    // Fire-rocket mode in SoulCodeManager swaps in the sc_ gas explosion pooler.
		    if (!SoulCodeManager.Instance.is_fire_rocket)
		    {
				gasexplosion=   gasExplosionPooler.GetPooledGameObject();
			}
		    else
		    {
			    gasexplosion = sc_fire_gas_explosion_pooler.GetPooledGameObject();
		    }
		    gasexplosion.transform.position = player._health.Model.transform.position;

		    TopDown_Custom_DamageOnTouch damageOnTouch = gasexplosion.GetComponent<TopDown_Custom_DamageOnTouch>();
		    if (damageOnTouch)
		    {
			    // Damage is written before SetActive, so the explosion is enabled already carrying
			    // the current gas damage.
			    damageOnTouch.DamageCaused = this.gas_explosion_damage;
		    }
		    gasexplosion.SetActive(true);
	    }
    }

    /// <summary>
    /// Runs on each reload start through the delegate registered in Initialization. It uses the
    /// same pooler choice, placement and damage copy as the attack path, but without the shot
    /// counter.
    /// </summary>
    public void SpawnGasExplosion_byReload(TopDown_custom_myCharacter player)
    {
	    if (gasExplosionFeedback)
	    {
		    gasExplosionFeedback?.PlayFeedbacks();
	    }

	    GameObject gasexplosion = null;
	    if (!SoulCodeManager.Instance.is_fire_rocket)
	    {
		    gasexplosion = gasExplosionPooler.GetPooledGameObject();
	    }
	    else
	    {
		    gasexplosion = sc_fire_gas_explosion_pooler.GetPooledGameObject();
	    }

	    gasexplosion.transform.position = player._health.Model.transform.position;
	    TopDown_Custom_DamageOnTouch damageOnTouch = gasexplosion.GetComponent<TopDown_Custom_DamageOnTouch>();
	    if (damageOnTouch)
	    {
		    damageOnTouch.DamageCaused = this.gas_explosion_damage;
	    }
	    gasexplosion.SetActive(true);
    }

	#region Core_1


	/// <summary>
	/// Toggles through the property so the show mirror updates too, then branches on the backing
	/// field, which already holds the new value.
	/// </summary>
	public void Normal_rocket_core_1_1_on_off()
	{
		is_Normal_rocket_core_1_1 = !is_Normal_rocket_core_1_1;

		if (_is_Normal_rocket_core_1_1)
		{
			Get_Normal_rocket_core_1_1();
		}
		else
		{
			Remove_Normal_rocket_core_1_1();
		}
	}

	/// <summary>
	/// Keeps show_Normal_rocket_core_1_1 equal to the flag on every write.
	/// </summary>
	public bool is_Normal_rocket_core_1_1
	{
		get => _is_Normal_rocket_core_1_1;
		set
		{
			_is_Normal_rocket_core_1_1 = value;
			show_Normal_rocket_core_1_1 = value;
		}
	}

	/// <summary>
	/// Adds magazine slots, flat damage and a rocket range percentage. When SoulCodeManager's
	/// power-rocket mode is on, it calls that mode's setup again after these changes.
	/// </summary>
	public void Get_Normal_rocket_core_1_1()
    {
		IncreaseBatterySize(core_1_1_addedBatterySizeNum);
		Add_Rocket_damage_up(normal_rocket_core_1_1_damage_up_value);
		CombatFomulas.Rocket_range_bonus(normal_rocket_core_1_1_rocketSizeUp_percentage);

		if (SoulCodeManager.Instance.is_sc_power_rocket)
		{
			SoulCodeManager.Instance.Setting_scPowerRocketWeapon();
		}
	}

	public void Remove_Normal_rocket_core_1_1()
	{

	}

	/// <summary>
	/// Ignored outside play mode, so pressing the Inspector button in the editor changes nothing.
	/// </summary>
	public void Normal_rocket_core_1_2_on_off()
	{
		if (!Application.isPlaying)return;
		_is_Normal_rocket_core_1_2 = !_is_Normal_rocket_core_1_2;

		if(_is_Normal_rocket_core_1_2)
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
		// The returned modifier is stored in a field for this upgrade.
		Normal_rocket_core_1_2_radius_modifier= CombatFomulas.Rocket_range_bonus(normal_rocket_core_1_2_radius_up_percentage);
	}

	public void Remove_Normal_rocket_core_1_2()
	{
		show_Normal_rocket_core_1_2 = false;
	}

	public void Normal_rocket_core_1_3_on_off()
	{
		if (!Application.isPlaying) return;
		_is_Normal_rocket_core_1_3 = !_is_Normal_rocket_core_1_3;

		if(_is_Normal_rocket_core_1_3)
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

		// Applies a reload time reduction of core_1_3_reloadSpeedPercentage.
		CombatFomulas.Add_reload_time_down(core_1_3_reloadSpeedPercentage);
	}

	public void Remove_Normal_rocket_core_1_3()
	{
		show_Normal_rocket_core_1_3 = false;
	}

	public void Normal_rocket_core_1_4_on_off()
	{
		if (!Application.isPlaying) return;
		_is_Normal_rocket_core_1_4 = !_is_Normal_rocket_core_1_4;

		if(_is_Normal_rocket_core_1_4)
		{
			Get_Normal_rocket_core_1_4();
		}
		else
		{
			Remove_Normal_rocket_core_1_4();
		}

	}

	/// <summary>
	/// Raises the base rocket count, so the next Setting_values fires one more rocket by default
	/// and widens the spread by another 15 degrees.
	/// </summary>
	public void Get_Normal_rocket_core_1_4()
	{
		show_Normal_rocket_core_1_4 = true;

		CombatFomulas.Add_atk_speed_bonus_up(normal_rocket_core_1_4_attack_speed_penalty);

		initial_rocket_num = initial_rocket_num + normal_rocket_core_1_4_added_bullet_num;
	}

	public void Remove_Normal_rocket_core_1_4()
	{
		show_Normal_rocket_core_1_4 = false;
	}

	/// <summary>
	/// Has no play-mode guard and applies no stats. Only the flag and its show mirror change.
	/// </summary>
	public void Extra_bomb_core_1_4_on_off()
	{
		_is_Extra_bomb_core_1_4 = !_is_Extra_bomb_core_1_4;

		if(_is_Extra_bomb_core_1_4)
		{
			show_Extra_bomb_core_1_4 = true;
		}
		else
		{
			show_Extra_bomb_core_1_4 = false;
		}
	}

	/// <summary>
	/// The show field is set after the Get or Remove call, unlike the core 1_1 property, which sets
	/// it at once.
	/// </summary>
	public void Normal_rocket_core_1_support_1_on_off()
	{
		if (!Application.isPlaying) return;
		_is_Normal_rocket_core_1_support_1 = !_is_Normal_rocket_core_1_support_1;

		if (_is_Normal_rocket_core_1_support_1)
		{
			Get_Normal_rocket_core_1_support_1();
			show_Normal_rocket_core_1_support_1 = true;
		}
		else
		{
			Remove_Normal_rocket_core_1_support_1();
			show_Normal_rocket_core_1_support_1 = false;
		}
	}

	/// <summary>
	/// Grows the base rocket count and applies the move speed value, -10 percent by default.
	/// </summary>
	void Get_Normal_rocket_core_1_support_1()
	{
		initial_rocket_num = initial_rocket_num + Normal_rocket_core_1_support_1_bullet_amounts;
		CombatFomulas.Add_moveSpeed_bonus_up(core_1_support_1_move_speed_penalty_percentage);
	}

	void Remove_Normal_rocket_core_1_support_1()
	{
		CombatFomulas.Remove_reload_time_down(normal_rocket_core_1_support_1_reload_modifier);
	}

	public void Normal_rocket_core_1_support_2_on_off()
	{
		if (!Application.isPlaying) return;
		_is_Normal_rocket_core_1_support_2 = !_is_Normal_rocket_core_1_support_2;

		if (_is_Normal_rocket_core_1_support_2)
		{
			Get_Normal_rocket_core_1_support_2();
			show_Normal_rocket_core_1_support_2 = true;
		}
		else
		{
			Remove_Normal_rocket_core_1_support_2();
			show_Normal_rocket_core_1_support_2 = false;
		}
	}

	/// <summary>
	/// Keeps the returned modifier so Remove_Normal_rocket_core_1_support_2 can pass the same
	/// object back to CombatFomulas.
	/// </summary>
	void Get_Normal_rocket_core_1_support_2()
	{
		Normal_rocket_core_1_support_2_reload_speed_modifier = CombatFomulas.Add_reload_time_down(Normal_rocket_core_1_support_2_reload_speed_value);
	}

	void Remove_Normal_rocket_core_1_support_2()
	{
		CombatFomulas.Remove_reload_time_down(Normal_rocket_core_1_support_2_reload_speed_modifier);
	}

	public void Normal_rocket_core_1_support_3_on_off()
	{
		if (!Application.isPlaying) return;
		_is_Normal_rocket_core_1_support_3 = !_is_Normal_rocket_core_1_support_3;

		if (_is_Normal_rocket_core_1_support_3)
		{
			Get_Normal_rocket_core_1_support_3();
			show_Normal_rocket_core_1_support_3 = true;
		}
		else
		{
			Remove_Normal_rocket_core_1_support_3();
			show_Normal_rocket_core_1_support_3 = false;
		}
	}

	void Get_Normal_rocket_core_1_support_3()
	{
		CombatFomulas.Add_moveSpeed_bonus_up(Normal_rocket_core_1_support_3_moveModify_value);
	}

	void Remove_Normal_rocket_core_1_support_3()
	{
	}

	/// <summary>
	/// Applies the upgrade only when the flag becomes true.
	/// </summary>
	public void Normal_rocket_core_1_support_4_on_off()
	{
		if (!Application.isPlaying) return;
		_is_Normal_rocket_core_1_support_4 = !_is_Normal_rocket_core_1_support_4;

		if (_is_Normal_rocket_core_1_support_4)
		{
			Get_Normal_rocket_core_1_support_4();
		}
	}

	/// <summary>
	/// Turns on pointed rockets, which Setting_howitzer_projectile reads to override each rocket's
	/// damage. It also grows the magazine and applies an attack range bonus whose modifier is kept.
	/// </summary>
	void Get_Normal_rocket_core_1_support_4()
	{
		core_1_support_4_on = true;
		show_Normal_rocket_core_1_support_4_Pointed_rocket = true;

		IncreaseBatterySize(core_1_support_4_addedBatterySize);

		Normal_rocket_core_1_support_4_pointed_rocket_radius_modifier =
			CombatFomulas.Add_atk_range_up(pointed_rocket_radius_percentage);
	}

	/// <summary>
	/// Clears both flags and removes the stored attack range modifier.
	/// </summary>
	void Remove_Normal_rocket_core_1_support_4()
	{
		core_1_support_4_on = false;
		show_Normal_rocket_core_1_support_4_Pointed_rocket = false;
		CombatFomulas.Remove_atk_range_up(Normal_rocket_core_1_support_4_pointed_rocket_radius_modifier);
	}



	public void Normal_rocket_core_1_legend_on_off()
	{
		if (!Application.isPlaying) return;
		_is_Normal_rocket_core_1_legend = !_is_Normal_rocket_core_1_legend;

		if (_is_Normal_rocket_core_1_legend)
		{
			Get_Normal_rocket_core_1_legend();
		}
	}

	/// <summary>
	/// Adds rocket range by core_1_legend_range_percentage and flat damage by core_1_legend_damage.
	/// </summary>
	public void Get_Normal_rocket_core_1_legend()
	{
		CombatFomulas.Rocket_range_bonus(core_1_legend_range_percentage);
		Add_Rocket_damage_up(core_1_legend_damage);
	}

	#endregion


	#region Core_2

	/// <summary>
	/// The flame toggles below have no play-mode guard, unlike most core 1 toggles.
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

	/// <summary>
	/// Sets flame_level to 1, adds magazine slots and applies the range bonus. The flag itself
	/// makes Setting_howitzer_projectile give rockets burning damage and the basic fire look.
	/// </summary>
	public void Get_Flame_rocket_core_2_1()
	{
		flame_level = 1;
		IncreaseBatterySize(core_2_1_increase_ammo_amounts);
		CombatFomulas.Rocket_range_bonus(core_2_1_range_bonus_value);
	}

	/// <summary>
	/// Shrinks the magazine by the amount the gain added.
	/// </summary>
	public void Lose_Flame_rocket_core_2_1()
	{
		Decrease_ammoSize(core_2_1_increase_ammo_amounts);
	}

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
	/// Damage change is flat: with the default -30, a 60 damage rocket drops to 30, and
	/// Add_Rocket_damage_up keeps the result at 1 or more.
	/// </summary>
	public void Get_Flame_rocket_core_2_2()
	{
		Add_Rocket_damage_up(red_flame_rocket_damage_penalty);

		CombatFomulas.Add_burnDamage_percentage(red_flame_damage_percentage);

		show_is_Flame_rocket_core_2_2 = true;
		flameOn = true;
	}

	public void Lose_Flame_rocket_core_2_2()
	{
	}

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
	/// Same pattern as red flame, but the 2_3 flag also makes projectile setup and the zone
	/// spawners switch to their blue variants.
	/// </summary>
	public void Get_Flame_rocket_core_2_3()
	{
		Add_Rocket_damage_up(blue_flame_rocket_penalty);
		flameOn = true;
		CombatFomulas.Add_burnDamage_percentage(blue_flame_damage_percentage);
	}

	public void Lose_Flame_rocket_core_2_3()
	{
	}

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
	/// The damage change is a percentage of the current value, so its size depends on which damage
	/// upgrades came first.
	/// </summary>
	public void Get_Flame_rocket_core_2_4()
	{
		CombatFomulas.Add_atk_speed_bonus_up(core_2_4_atk_speed_bonus_percentage);
		IncreaseBatterySize(core_2_4_ammo_increase_value);

		Add_rocket_damage_PercentageUp(core_2_4_rocket_damage_penalty_percentage);
	}

	/// <summary>
	/// Passes the negated ammo value, undoing the magazine growth from the gain.
	/// </summary>
	public void Lose_Flame_rocket_core_2_4()
	{
		IncreaseBatterySize(-core_2_4_ammo_increase_value);
	}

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
	/// Adds SpawnGasExplosion_byAttack to the attack start delegate. Each call adds one more
	/// subscription. It also applies magazine, range, attack speed and duration changes.
	/// </summary>
	public void Get_Flame_rocket_Core_2_support_1()
	{
		TopDown_custom_myCharacter.instance.Delegate_attack_start += this.SpawnGasExplosion_byAttack;
		IncreaseBatterySize(core_2_support_1_support_1_increase_ammo_amounts);
		core_2_support_1_range_penalty_modifier = CombatFomulas.Rocket_range_bonus(core_2_support_1_range_bonus_value);
		
		CombatFomulas.Add_atk_speed_bonus_up(core_2_support_1_attack_speed_bonus_percentage);
		CombatFomulas.Add_duration_up(core_2_support_1_projectile_lifetime_penalty_percentage);
	}

	public void Lose_Flame_rocket_Core_2_support_1()
	{
	}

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

	/// <summary>
	/// Applies a reload time reduction of core_2_support_2_reloadSpeedUp_value.
	/// </summary>
	public void Get_Flame_rocket_Core_2_support_2()
	{
		CombatFomulas.Add_reload_time_down(core_2_support_2_reloadSpeedUp_value);
	}

	public void Lose_Flame_rocket_Core_2_support_2()
	{
		CombatFomulas.Remove_spread_up(core_2_support_2_spread_modifier);
	}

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

	/// <summary>
	/// Passes core_2_support_3_elemental_percentage to the elemental attack bonus.
	/// </summary>
	public void Get_Flame_rocket_Core_2_support_3()
	{
		CombatFomulas.Elemental_attack_bonus_modifier(core_2_support_3_elemental_percentage);
	}

	public void Lose_Flame_rocket_Core_2_support_3()
	{
		CombatFomulas.Remove_spread_up(core_2_support_3_spread_modifier);
	}

	/// <summary>
	/// Switching on only sets the flags that CaseWeaponUse reads. Switching off also shrinks the
	/// magazine by core_2_support_4_ammo_value.
	/// </summary>
	public void Random_shooting_system_Core_2_support_4_on_off()
	{
		is_random_shooting = !is_random_shooting;

		if (is_random_shooting)
		{
			show_is_Random_shooting_system_Core_2_support_4 = true;
		}
		else
		{
			show_is_Random_shooting_system_Core_2_support_4 = false;
            Decrease_ammoSize(core_2_support_4_ammo_value);
        }
	}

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
	/// Adds flat burn damage and keeps the modifier returned by the physical attack bonus call.
	/// </summary>
	public void Get_flame_cyclone_rocket()
	{
		is_Flame_cyclone = true;
		CombatFomulas.Add_burnDamage(flame_cyclone_added_damage);
		flame_cyclone_rocket_damage_penalty_modifier = CombatFomulas.Physical_attack_bonus_modifier(flame_cyclone_rocket_damage_penalty);
	}

	public void Lose_flame_cyclone_rocket()
	{
		is_Flame_cyclone = false;
	}
	#endregion


	#region Core_3

	#region Core_3_Upgrade

	/// <summary>
	/// The core 3_1 flag is what Setting_howitzer_projectile reads to give rockets the water
	/// explosion feedback.
	/// </summary>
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
	}

	public void Lose_Shark_rocket_core_3_1()
	{
	}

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

	/// <summary>
	/// Applies a reload time reduction of core_3_2_reloadSpeed_percentage. The flag also selects
	/// baby shark damage during projectile setup.
	/// </summary>
	public void Get_Shark_rocket_core_3_2()
	{

		CombatFomulas.Add_reload_time_down(core_3_2_reloadSpeed_percentage);
	}

	public void Lose_Shark_rocket_core_3_2()
	{
	}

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

	}

	public void Lose_Shark_rocket_core_3_3()
	{
	}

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

	/// <summary>
	/// Passes core_3_4_cooldown to the cooldown bonus.
	/// </summary>
	public void Get_Shark_rocket_core_3_4()
	{
		CombatFomulas.Add_coolDown_up(core_3_4_cooldown);
	}

	public void Lose_Shark_rocket_core_3_4()
	{
	}

	#endregion


	#region Core_3_Support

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

	/// <summary>
	/// Applies the move speed value and grows the base rocket count, which takes effect on the next
	/// Setting_values.
	/// </summary>
	public void Get_Shark_rocket_core_3_support_1()
	{
		CombatFomulas.Add_moveSpeed_bonus_up(core_3_support_1_move_speed_penalty_percentage);

		initial_rocket_num = initial_rocket_num + core_3_support_1_added_bullet_num;
	}

	/// <summary>
	/// Removes the stored physical attack modifier and shrinks the magazine by
	/// core_3_support_1_ammo_amounts.
	/// </summary>
	public void Lose_Shark_rocket_core_3_support_1()
	{
		CombatFomulas.Remove_Physical_attack_penalty(shark_rocket_core_3_support_1_normal_penalty_modifier);

		Decrease_ammoSize(core_3_support_1_ammo_amounts);
	}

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
	/// Finds enemies within half of AreaSize around the projectile and slows each one that has a
	/// TopDown_custom_character and is neither elite nor boss. Objects without that component are
	/// skipped.
	/// </summary>
	public void Slow_debuff_shark_core_3_support_2_zone(GameObject projectile)
	{
		List<GameObject> slow_targets = CombatFomulas.Get_nearest_enemies( AreaSize/2f, projectile.transform.position);

		for (int i = 0; i < slow_targets.Count; i++)
		{
			TopDown_custom_character character = slow_targets[i].GetComponent<TopDown_custom_character>();

			if (character)
			{
				if (!character.is_elite && !character.is_boss)
				{
					character.Get_slow_debuff();
				}
			}
		}
	}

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
		CombatFomulas.Call_attack_bonus_modifier(core_3_support_3_summon_damage_percentage);
	}

	public void Lose_Shark_rocket_core_3_support_3()
	{
	}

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
		CombatFomulas.Call_attack_bonus_modifier(core_3_support_4_call_damage_bonus_percentage);
	}

	public void Lose_Shark_rocket_core_3_support_4()
	{
	}
	#endregion

	#region Core_3_Legend

	/// <summary>
	/// The legend flag alone changes shark setup: Setting_howitzer_projectile then uses level 3
	/// with origin_shark_damage plus daddy_shark_damage.
	/// </summary>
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
	#endregion

	#endregion


	#region Support

	#region Core_with_support_1
	/// <summary>
	/// Switching off only clears the flags. Any bonuses applied by Get_Rocket_support_1_1 stay.
	/// </summary>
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
		CombatFomulas.Add_atk_speed_bonus_up(support_1_1_atkSpeed_bonus_percentage);

		IncreaseBatterySize(support_1_1_ammo_bonus_amounts);
	}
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

	/// <summary>
	/// Adds exactly one rocket to the base count, not a configurable amount.
	/// </summary>
	public void Get_Rocket_support_1_2()
	{
		initial_rocket_num = initial_rocket_num + 1;
		CombatFomulas.Add_moveSpeed_bonus_up(support_1_2_rocket_move_penalty);
	}

	/// <summary>
	/// The gas damage increase is added to gas_explosion_damage when the flag turns on.
	/// </summary>
	public void rocket_support_1_3_on_off()
	{
		is_rocket_support_1_3 = !is_rocket_support_1_3;

		if (is_rocket_support_1_3)
		{
			show_rocket_support_1_3 = true;
			gas_explosion_damage = gas_explosion_damage + rocket_support_1_3_gasExplosionDamage;
		}
		else
		{
			show_rocket_support_1_3 = false;
		}
	}
	#endregion

	#region Core_with_support_2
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

	/// <summary>
	/// Passes the knockback range percentage to CombatFomulas.
	/// </summary>
	public void Get_Rocket_speed_support_2_level_1()
	{
		CombatFomulas.Add_knockBack_range_bonus_up(rocket_support_2_knockbackRangePercentage);
	}

	public void Lose_Rocket_speed_support_2_level_1()
    {
    }

    public void Rocket_speed_support_2_level_2_on_off()
    {
	    rocket_speed_support_2_level_2= !rocket_speed_support_2_level_2;
        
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

    /// <summary>
    /// Grows the magazine by Rocket_support_2_level_2_ammo_amounts, which
    /// Lose_Rocket_speed_support_2_level_2 subtracts again, and applies the attack speed value.
    /// </summary>
    public void Get_Rocket_speed_support_2_level_2()
	{
		IncreaseBatterySize(Rocket_support_2_level_2_ammo_amounts);
		CombatFomulas.Add_atk_speed_bonus_up(rocket_support_2_2_attack_speed_bonus_percentage);
	}

	public void Lose_Rocket_speed_support_2_level_2()
	{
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
		// Stores the returned modifier so Lose_Rocket_speed_support_2_level_3 can remove that same
		// instance.
		rocket_support_2_reloadTime_modifier = CombatFomulas.Add_reload_time_down(rocket_support_2_reloadTime_percentage);
	}

	public void Lose_Rocket_speed_support_2_level_3()
	{
		CombatFomulas.Remove_reload_time_down(rocket_support_2_reloadTime_modifier);
	}
	#endregion

	#endregion

	#region Loop
	
	/// <summary>
	/// Each pick stacks another reload time reduction. The counter only records how many were
	/// taken.
	/// </summary>
	public void Get_howitzer_loop_1()
	{
		howitzer_loop_1_seleted_count++;
		CombatFomulas.Add_reload_time_down(howitzer_loop_1_increase_reloadSpeed);
	}

	public void Get_howitzer_loop_2()
	{
		howitzer_loop_2_seleted_count++;
		// Each pick stacks another projectile speed increase.
		CombatFomulas.Add_projectile_speed_up(howitzer_loop_2_value);
	}

	public void Get_howitzer_loop_3()
	{
		howitzer_loop_3_seleted_count++;
		// Adds to gas damage directly, so the next gas explosion carries the higher value.
		gas_explosion_damage += howitzer_loop_3_value;
	}

	public void Get_howitzer_loop_4()
	{
		howitzer_loop_4_seleted_count++;
		// Compounds on the current value: with 50 percent, 1.0 becomes 1.5, then 2.25, then 3.375.
		MovementMultiplier += (MovementMultiplier * howitzer_loop_4_value * 0.01f);		
	}

	#endregion
	
    #region 공용 함수
    /// <summary>
    /// Subtracts from MagazineSize. Example: 6 minus 3 leaves 3. Loaded ammo is only changed when
    /// it has gone negative, in which case it is set to zero.
    /// </summary>
    public void Decrease_ammoSize(int minusNum)
    {
		MagazineSize = MagazineSize - minusNum;

		if (CurrentAmmoLoaded < 0)
		{
			CurrentAmmoLoaded = 0;
		}
	}

    /// <summary>
    /// Adds a rounded percentage of the current damage. Example: 60 with -30 gives 60 + round(-18)
    /// = 42. Any result of zero or below becomes 1.
    /// </summary>
    public void Add_rocket_damage_PercentageUp(float value)
    {
	    rocket_explosion_damage = rocket_explosion_damage + Mathf.RoundToInt((float)rocket_explosion_damage * value * 0.01f);
	    if (rocket_explosion_damage <= 0) rocket_explosion_damage = 1;
    }
    /// <summary>
    /// Flat change with the same floor of 1. Example: 60 + 10 gives 70, while 60 - 100 gives 1.
    /// </summary>
    public void Add_Rocket_damage_up(int value)
    {
		rocket_explosion_damage = rocket_explosion_damage + value;
		if (rocket_explosion_damage <= 0) rocket_explosion_damage = 1;
    }
	#endregion

	/// <summary>
	/// While the player singleton forbids main weapon use, plays the refusal feedback and returns
	/// before the base class can start the weapon.
	/// </summary>
	protected override void TurnWeaponOn()
    {
	    if (TopDown_custom_myCharacter.instance.is_cant_use_main_weapon)
	    {
			TopDown_custom_myCharacter.instance.cant_use_feedbacks?.PlayFeedbacks();
		    return;
	    }
		base.TurnWeaponOn();
    }
	
    /// <summary>
    /// Runs the base use, then the firing-run counter, feedbacks and shake cadence. Only a
    /// Player-tagged owner raises Attack_start events, and a crit roll on the rounded crit chance
    /// adds an Attack_crticial event.
    /// </summary>
    public override void WeaponUse()
    {
        base.WeaponUse();

        continue_shooting += 1;

		weapon_use_feedback?.PlayFeedbacks();
		
		if (shakeCount == 0 || shakeCount%4 == 0)
		{
			shakeFeedback?.PlayFeedbacks();
		}

		shakeCount++;

		if (Owner.gameObject.CompareTag("Player"))
		{
			if (CombatFomulas.IsCritical(Mathf.RoundToInt(Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.character_status_base.critical_chance.Value)))
			{
				Roguelike_character_event.Trigger(Roguelike_character_event_type.Attack_crticial);
			}
			Roguelike_character_event.Trigger(Roguelike_character_event_type.Attack_start);
		}
	}
    

	/// <summary>
	/// Cached so each RandomShooting run reuses one wait object instead of allocating a new one.
	/// </summary>
	WaitForSeconds random_shoot_wfs = new WaitForSeconds(0.2f);
	/// <summary>
	/// Switches to random spread with a ±45 degree Z range, fires two extra uses 0.2 s apart, then
	/// turns random spread off. Spread stays at 45 until Setting_values rebuilds it. ReloadWeapon
	/// also clears RandomSpread in case the coroutine is cut short.
	/// </summary>
	public IEnumerator RandomShooting()
    {
		RandomSpread = true;
		Spread = new Vector3(0f, 0f, 45f);
        yield return random_shoot_wfs;
		WeaponUse();
        yield return random_shoot_wfs;
		WeaponUse();

		RandomSpread = false;
    }

    /// <summary>
    /// Replaces the base use step: fire once, maybe start the two-shot random burst, then load the
    /// delay counter and enter the between-uses state.
    /// </summary>
    public override void CaseWeaponUse()
    {
        WeaponUse();

		if (is_random_shooting && CombatFomulas.Get_bool_by_random_value(random_shooting_percentage))
		{
			StartCoroutine(RandomShooting());
        }

        _delayBetweenUsesCounter = TimeBetweenUses;
        WeaponState.ChangeState(WeaponStates.WeaponDelayBetweenUses);
    }

    /// <summary>
    /// Counts the delay down by frame time. Once it runs out, auto mode with the trigger still held
    /// requests another shot; otherwise the weapon turns off.
    /// </summary>
    public override void CaseWeaponDelayBetweenUses()
    {
        _delayBetweenUsesCounter -= Time.deltaTime;
        if (_delayBetweenUsesCounter <= 0.0f)
        {
            if ((TriggerMode == TriggerModes.Auto) && !_triggerReleased)
            {
                StartCoroutine(ShootRequestCo());
                return;
            }

            TurnWeaponOff();
        }
    }

    /// <summary>
    /// Clears the shake and firing-run counters before the base class turns the weapon off, so the
    /// next run starts with a shake.
    /// </summary>
    public override void TurnWeaponOff()
    {
		shakeCount = 0;
		
		continue_shooting = 0f;

		base.TurnWeaponOff();
	}

    /// <summary>
    /// Clears random spread and the counters, plays the reload feedback, and plays the reload sound
    /// with its pitch set to the reload speed multiplier, so faster reloads sound higher.
    /// </summary>
    protected override void ReloadWeapon()
    {
		RandomSpread = false;
		reload_feedback?.PlayFeedbacks();

		continue_shooting = 0;

		shakeCount = 0;

        MasterAudio.PlaySoundAndForget("LauncherReload", 1, Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.character_status_base.reloadSpeed_bonus.Value);
        base.ReloadWeapon();
    }

    /// <summary>
    /// Takes a rocket from the pool and returns null if the pool has none. It throws if the object
    /// lacks MMPoolableObject, places it at the spawn transform when one exists, and applies the
    /// upgrade flags before activating it.
    /// </summary>
    public override GameObject SpawnProjectile(Vector3 spawnPosition, int projectileIndex, int totalProjectiles, bool triggerObjectActivation=true)
    {
        GameObject nextGameObject = ObjectPooler.GetPooledGameObject();
        // mandatory checks
        if (nextGameObject==null)
        {
            return null;
        }
        // we check that the object has a PoolableObject component
        if (nextGameObject.GetComponent<MMPoolableObject>()==null)
        {
            throw new System.Exception(gameObject.name+" is trying to spawn objects that don't have a PoolableObject component.");
        }
        nextGameObject.transform.position = spawnPosition;
        // if we've decided to make constant use of our weapon object pool, we reposition it
        if (_projectileSpawnTransform!=null)
        {
            nextGameObject.transform.position=_projectileSpawnTransform.position;
        }
        // if the projectile has a Projectile component, we set its general direction (left or right)
        TopDown_custom_projectile projectile = nextGameObject.GetComponent<TopDown_custom_projectile>();
        if (projectile != null)
        {
            projectile.SetWeapon(this);
            if (Owner != null)
            {
                projectile.SetOwner(Owner.gameObject);
            }
        }

        // Runs before SetActive, so the rocket is enabled with every flag and damage value already
        // set.
        Setting_howitzer_projectile(projectile);
		
        nextGameObject.gameObject.SetActive(true);

        if (projectile != null)
        {
            if (RandomSpread)
            {
                _randomSpreadDirection.x = UnityEngine.Random.Range(-Spread.x, Spread.x);
                _randomSpreadDirection.y = UnityEngine.Random.Range(-Spread.y, Spread.y);
                _randomSpreadDirection.z = UnityEngine.Random.Range(-Spread.z, Spread.z);
            }
            else
            {
                if (totalProjectiles > 1)
                {
                    // Even fan across the spread. Example: 3 rockets give min_spread_range 30 in
                    // Setting_values, so Z angles are -30, 0 and 30. A single rocket goes
                    // straight.
                    _randomSpreadDirection.x = MMMaths.Remap(projectileIndex, 0, totalProjectiles - 1, -Spread.x, Spread.x);
                    _randomSpreadDirection.y = MMMaths.Remap(projectileIndex, 0, totalProjectiles - 1, -Spread.y, Spread.y);
                    _randomSpreadDirection.z = MMMaths.Remap(projectileIndex, 0, totalProjectiles - 1, -Spread.z, Spread.z);
                }
                else
                {
                    _randomSpreadDirection = Vector3.zero;
                }
            }

            Quaternion spread = Quaternion.Euler(_randomSpreadDirection);
            
            if (Owner == null)
            {
                projectile.SetDirection(spread * transform.forward, transform.rotation, true);
            }
            else
            {
                if (Owner.CharacterDimension == Character.CharacterDimensions.Type3D)
                {
                    projectile.SetDirection(spread * transform.forward, transform.rotation, true);
                }
                else
                {
                    // In 2D the rocket follows the weapon's right axis, mirrored when the weapon
                    // is flipped.
                    Vector3 direction = spread * transform.right * (Flipped ? -1 : 1);
                    if (Owner.Orientation2D!=null)
                    {
                        projectile.SetDirection(direction, transform.rotation, Owner.Orientation2D.IsFacingRight);
                    }
                    else
                    {
                        projectile.SetDirection(direction, transform.rotation, true);
                    }
                }
            }
            if (RotateWeaponOnSpread)
            {
                // Turns the weapon itself by the spread, so later shots start from the rotated
                // aim.
                transform.rotation *= spread;
            }
        }

        // Callers that pass false skip the spawn-complete notification.
        if (triggerObjectActivation)
        {
	        if (nextGameObject.GetComponent<MMPoolableObject>() !=null)
	        {
		        nextGameObject.GetComponent<MMPoolableObject>().TriggerOnSpawnComplete();
	        }
        }

        return nextGameObject;
    }

    /// <summary>
    /// Copies the weapon's flags onto one rocket and keeps a reference back to this weapon. It
    /// assumes the rocket carries both New_howitzer_projectile and TopDown_Custom_DamageOnTouch.
    /// </summary>
    public void Setting_howitzer_projectile(TopDown_custom_projectile projectile)
    {
	    New_howitzer_projectile howitzer_projectile = projectile.GetComponent<New_howitzer_projectile>();
	    TopDown_Custom_DamageOnTouch damageOnTouch = projectile.GetComponent<TopDown_Custom_DamageOnTouch>();
	    howitzer_projectile.howitzerWeapon_script = this;

	    if (_is_Flame_rocket_core_2_1)
	    {
		    damageOnTouch.is_burning = true;
		    howitzer_projectile.basicFireRocketOn = true;
	    }

	    if (flameOn)
	    {
		    howitzer_projectile.flameFloor = true;

		    // Blue flame takes priority over the basic fire look, swapping the death feedback and
		    // turning on blue burn.
		    if (is_Flame_rocket_blue_flame_core_2_3)
		    {
			    howitzer_projectile._health.DeathMMFeedbacks = howitzer_projectile.blueExplosionFeedback;
			    damageOnTouch.blueBurn = true;
			    howitzer_projectile.blueFireRocketOn = true;
			    howitzer_projectile.basicFireRocketOn = false;
		    }

		    if (is_Flame_cyclone)
		    {
			    howitzer_projectile.flame_cyclone_added_damage = flame_cyclone_added_damage;
		    }
	    }
	    else
	    {
		    howitzer_projectile.flameFloor = false;
	    }


	    // Core 3_2 wins over core 3_3 when both are on. Example: baby shark at 30 gives level 1
	    // and damage 30, and that first nonzero damage becomes origin_shark_damage.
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

	    if (origin_shark_damage == 0)
	    {
		    origin_shark_damage = shark_damage;
	    }

	    // The legend overrides the tier: with origin 30 and daddy 90, level 3 deals 120.
	    if (is_Shark_rocket_legend)
	    {
		    shark_level = 3;
		    shark_damage = origin_shark_damage + daddy_shark_damage;
	    }

	    // Water rockets use the water explosion for both the death feedback and the poolable die
	    // feedback. Without core 3_1 only the water flag is cleared.
	    if (is_Shark_rocket_core_3_1)
	    {
		    howitzer_projectile.is_water_on = true;
		    howitzer_projectile._health.DeathMMFeedbacks = howitzer_projectile.waterExplosionFeedback;
		    howitzer_projectile.poolable_script.dieFeedback = howitzer_projectile.waterExplosionFeedback;
	    }
	    else
	    {
		    howitzer_projectile.is_water_on = false;
	    }


	    if (core_1_support_4_on)
	    {
		    damageOnTouch.DamageCaused = pointed_rocket_added_damage;
	    }

	    // Any registered poison weapon addon makes every rocket poisonous.
	    if (Addon_manager.instance.addon_Poison_Core_1_PoisonWeapon != null)
	    {
		    damageOnTouch.is_poison = true;
	    }
    }

    /// <summary>
    /// Picks the blue or red zone pooler based on the blue flame flag. It hands the zone the
    /// matching damage pooler, marks blue burn when needed, and returns the zone to the caller.
    /// </summary>
    public GameObject Spawn_flame_bottle_zone()
    {
		GameObject zone = null;

	    if (is_Flame_rocket_blue_flame_core_2_3)
	    {
			zone = blue_fire_rocket_zone_pooler.GetPooledGameObject();

			Damage_on_cooltime damage_On_Cooltime = zone.GetComponent<Damage_on_cooltime>();

			damage_On_Cooltime.custom_zone_damage_pooler = blue_fire_damage_zone_pooler;

			damage_On_Cooltime.BlueBurn = true;
	    }
	    else
	    {
		    zone = red_fire_rocket_zone_pooler.GetPooledGameObject();
		    zone.GetComponent<Damage_on_cooltime>()
			    .custom_zone_damage_pooler = red_fire_damage_zone_pooler;
		}

	    return zone;
    }

    /// <summary>
    /// Same red or blue choice as Spawn_flame_bottle_zone, but the zones come from
    /// SoulCodeManager's poolers and the damage poolers are the sc_ ones held here.
    /// </summary>
    public GameObject Spawn_scflame_bottle_zone()
	{
		GameObject zone = null;

		if (is_Flame_rocket_blue_flame_core_2_3)
		{
			zone = SoulCodeManager.Instance.scBlueFireZonePooler.GetPooledGameObject();

			Damage_on_cooltime damage_On_Cooltime = zone.GetComponent<Damage_on_cooltime>();

			damage_On_Cooltime.custom_zone_damage_pooler = sc_blue_Fire_damage_zone_pooler;

			damage_On_Cooltime.BlueBurn = true;
		}
		else
		{
			zone = SoulCodeManager.Instance.scRedFireZonePooler.GetPooledGameObject();
			zone.GetComponent<Damage_on_cooltime>()
				.custom_zone_damage_pooler = sc_red_Fire_damage_zone_pooler;
		}

		return zone;
	}

    /// <summary>
    /// Never leaves fewer than one projectile per shot. Example: a count of 0 or -2 becomes 1.
    /// </summary>
    public void Set_projectilePerShot_num(int num)
    {
		ProjectilesPerShot = num;
		if (ProjectilesPerShot <= 0) { ProjectilesPerShot = 1; }
	}
	
	/// <summary>
	/// Rebuilds derived values from the snapshots on every call, so repeated calls do not compound.
	/// </summary>
	public override void Setting_values()
	{
		base.Setting_values();
		
		float atk_speed=TopDown_custom_myCharacter.character_status_base.atk_speed_bonus.Value;
		// A zero or negative multiplier is raised to 0.1, keeping the division finite. Example:
		// base rate 2 with multiplier 1.25 gives TimeBetweenUses = 1 / 2.5 = 0.4 s.
		if (atk_speed <= 0.0f) { atk_speed = 0.1f; }
		TimeBetweenUses=1f/(attack_v_speed*atk_speed);
		ReloadTime=1f/(reload_speed*TopDown_custom_myCharacter.character_status_base.reloadSpeed_bonus.Value);
				
					
		// The projectile bonus is truncated to an int. Example: base 2 plus a bonus of 1.9 gives 3
		// rockets.
		rocket_num = initial_rocket_num + (int)TopDown_custom_myCharacter.character_status_base.projectile_amounts_bonus.Value;
		Set_projectilePerShot_num(rocket_num);

		AreaSize = rocket_explosion_range * TopDown_custom_myCharacter.character_status_base.rocketRangeBonus.Value * TopDown_custom_myCharacter.character_status_base.atk_range_bonus.Value;
		gas_particle.transform.localScale = new Vector3(1f, 1f, 1f) * TopDown_custom_myCharacter.character_status_base.atk_range_bonus.Value*TopDown_custom_myCharacter.character_status_base.knockbackRangeBonus.Value;

	    // Spread grows 15 degrees per extra rocket: 1 rocket gives 0, 2 give 15, and 3 give 30,
	    // the value SpawnProjectile maps across the fan.
	    min_spread_range = 15*(rocket_num - 1);
		Spread = new Vector3(0f, 0f, (float)min_spread_range);		
	}
}
