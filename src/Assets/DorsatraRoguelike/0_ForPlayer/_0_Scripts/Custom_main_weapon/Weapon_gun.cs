/*
 * Drives the player's main gun: ShootRequest picks a weapon state from ammo, WeaponUse spawns each
 * shot's pooled projectiles plus optional back and side shots, and Setting_projectile stamps every
 * bullet with damage, hit count, lifetime and status flags taken from the upgrade fields. Upgrades
 * come as on_off/Get_/Lose_ triples that edit shared state: initialGunBulletNums, gun_damage,
 * bounce and pierce levels, MagazineSize and CombatFomulas stat modifiers. Setting_values turns
 * these bases and the character's stat bonuses into fire timing, reload time, projectile count and
 * spread. Initialization must run first, since it registers the weapon on the character singleton
 * and seeds stat bases.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.TopDownEngine;
using MoreMountains.Tools;
using MoreMountains.Feedbacks;
using Kryz.CharacterStats;
using System;

/// <summary>
/// Each upgrade is exposed as a bool whose MMInspectorButton attribute names the on_off method that
/// flips it during play; the MMReadOnly show_ fields beside them mirror the state for the inspector
/// and carry no game logic.
/// </summary>
public class Weapon_gun : TopDown_Custom_ProjectileWeapon
{
	public Animator shoot_animator;
    /// <summary>
    /// fireShootFeedback replaces WeaponUsedMMFeedback when Get_gatling_gun_core_2_3 runs.
    /// </summary>
    public MMFeedbacks fireShootFeedback, shurikenShootFeedback;
    /// <summary>
    /// Pool that CreateParticle draws from; it must be assigned before that method is called.
    /// </summary>
    public MMSimpleObjectPooler particlePool;
    /// <summary>
    /// Base values are forced to 500 and 300 in Initialization, so inspector values for these two
    /// are replaced at startup.
    /// </summary>
    public StatVariable bullet_speed, fireBullet_speed;
    /// <summary>
    /// Stored as reloads per second, the inverse of ReloadTime: Initialization sets the base to 1 /
    /// ReloadTime and Setting_values inverts the modified value back. Example: ReloadTime 2 gives
    /// base 0.5; with a reload bonus of 1.25, ReloadTime becomes 1 / (0.5 * 1.25) = 1.6 seconds.
    /// </summary>
    public StatVariable reload_time;
    /// <summary>
    /// Base is set to 10 in Initialization; Add_spread_up and Remove_spread_up copy its modified
    /// value into Spread.z.
    /// </summary>
    public StatVariable spread_size;
    /// <summary>
    /// Base is set to 500 in Initialization and scaled by the percentage modifiers from
    /// Add_knockback.
    /// </summary>
    public StatVariable knockback_value;
    /// <summary>
    /// Shots per second, seeded as 1 / TimeBetweenUses; Setting_values multiplies its modified
    /// value by the character's attack speed bonus and inverts it back into TimeBetweenUses.
    /// </summary>
    public StatVariable attack_speed;

    public Transform particle_transform;

	/// <summary>
	/// gun_damage is a flat value copied into every projectile's DamageCaused in
	/// Setting_projectile. Several upgrades add or subtract from it directly, so its value depends
	/// on the order upgrades were taken and removed.
	/// </summary>
	[Header("건틀릿 데미지")]
    public int gun_damage = 60;

    #region 개별 변수들
    private WaitForSeconds waitForReload = new WaitForSeconds(0.3f);

    /// <summary>
    /// Backing field for the isGuided_level_1 property, whose setter also keeps
    /// show_guided_upgrade_level_1 in step.
    /// </summary>
    [MMInspectorButton("Guided_level_1_on_off")] [Header("유도")] [MMInspectorGroup("Upgrades", true, 18)] public bool _isGuided_level_1;
    [MMReadOnly][SerializeField] protected bool show_guided_upgrade_level_1;
    /// <summary>
    /// Final per-shot count written by Setting_values as initialGunBulletNums plus the character's
    /// projectile bonus; upgrades edit initialGunBulletNums, not this field.
    /// </summary>
    public int gunBulletNums=1;
    public int initialGunBulletNums=1;
    /// <summary>
    /// Added to or subtracted from ProjectilesPerShot directly by the guide upgrade, outside the
    /// Setting_values count.
    /// </summary>
    public int guide_projectile_number=1;

    /// <summary>
    /// When _is_Bouncy is true, bounce_level is kept in 1..3 by Level_up_Bounce and
    /// Level_down_bounce. When the flag is false the level is ignored by Setting_projectile.
    /// </summary>
    [MMInspectorButton("Level_up_Bounce")] [Header("튕기는 탄환")] public bool _is_Bouncy;
    public int bounce_level;
    /// <summary>
    /// Same scheme as bouncing: pierce_level stays in 1..3 while _is_Pierce is set and is ignored
    /// otherwise.
    /// </summary>
    [MMInspectorButton("Level_up_pierce")] [Header("관통탄")] public bool _is_Pierce;
    public int pierce_level;

    [MMInspectorButton("ShotGun_core_1_1_on_off")] [Header("샷건")]public bool _is_ShotGun_core_1_1;
    [MMReadOnly][SerializeField] protected bool show_ShotGun_upgrade_core_1_1;
    public float ShotGun_core_1_1_size_value = 15f;
    public int level_1_shotgunAddProjectileNum = 2;
    /// <summary>
    /// Written into both LifeTime and origin_lifetime of each projectile while the shotgun core is
    /// active, which shortens the bullets' reach.
    /// </summary>
    public float shotgun_bullet_lifetime = 0.3f;
    public StatModifier shotGun_range_bonus_modifier;
    public int shotgun_maximum_magazine_size;
    /// <summary>
    /// Magazine size captured when the shotgun core is taken and written back when it is removed,
    /// so any magazine changes made in between are undone by Lose_ShotGun_core_1_1.
    /// </summary>
    int origin_magazine_size;

    [MMInspectorButton("ShotGun_core_1_2_on_off")] public bool _is_ShotGun_core_1_2;
    [MMReadOnly][SerializeField] protected bool show_ShotGun_upgrade_core_1_2;
    /// <summary>
    /// One speed value is shared by cores 1_2 and 1_3, but each keeps its own modifier so each can
    /// be removed on its own without touching the other.
    /// </summary>
    public float ShotGun_core_1_2or3_bullet_speed_value=10f;
    public StatModifier core_1_2or3_bullet_speed_modifier;
    StatModifier core_1_3_bullet_speed_modifier;

    [MMInspectorButton("ShotGun_core_1_3_on_off")] public bool _is_ShotGun_core_1_3;
    [MMReadOnly][SerializeField] protected bool show_ShotGun_upgrade_core_1_3;

    [MMInspectorButton("ShotGun_core_1_4_on_off")] public bool _is_ShotGun_core_1_4;
    [MMReadOnly][SerializeField] protected bool show_ShotGun_upgrade_core_1_4;
    public int core_1_4_elementalPenaltyPercentage = 30;
    /// <summary>
    /// Copied into excute_percentage of each projectile while core 1_4 is active.
    /// </summary>
    public float core_1_4_excute_value;

    [MMInspectorButton("Core_1_support_1_on_off")] public bool _is_core_1_support_1;
    [MMReadOnly][SerializeField] protected bool show_upgrade_core_1_support_1;
    public int core_1_support_1_elementalPenalty_percentage=15;
    public StatModifier core_1_support_1_reload_modifier;
    public float core_1_support_1_reload_value;
    public StatModifier core_1_support_1_atk_speed_modifier;
    public float core_1_support_1_atk_speed_value;

    [MMInspectorButton("Fan_Bullet_core_1_support_2_on_off")] [Header("Fan_Bullet_core_1_support_2")] public bool isFan_Bullet_core_1_support_2;
    /// <summary>
    /// Cached WeaponAim of the fan weapon, looked up once in Set_Fan_weapon.
    /// </summary>
    WeaponAim fan_aim_script;
    [SerializeField] [MMReadOnly] protected bool show_Fan_Bullet_upgrade_core_1_support_2;
    public float fan_angle=30f;
    /// <summary>
    /// fan_bullet_amounts is recomputed in Setting_values as initial_fanBulletAmounts plus the
    /// projectile bonus; initial_fanBulletAmounts is captured when the fan upgrade is taken.
    /// </summary>
    public int fan_bullet_amounts = 12;
    int initial_fanBulletAmounts = 12;
    public float fan_damage_percentage = 50f;
    /// <summary>
    /// Pause between consecutive fan bullets; with 12 bullets a full ring takes about 0.24 seconds.
    /// </summary>
    public WaitForSeconds bullet_tick = new WaitForSeconds(0.02f);

    [MMInspectorButton("Core_1_support_3_on_off")] public bool _is_core_1_support_3;
    [MMReadOnly][SerializeField] protected bool show_upgrade_core_1_support_3;

    [MMInspectorButton("Core_1_support_4_on_off")] public bool _is_core_1_support_4;
    [SerializeField] [MMReadOnly] protected bool show_upgrade_core_1_support_4;
    /// <summary>
    /// Reload modifiers held here are all removed and the list is cleared by Reset_reload_speed.
    /// </summary>
    List<StatModifier> core_1_support_4_mod_list = new List<StatModifier>(100);
    public int core_1_support_4_atkSpeed_percentage=30;
    public int core_1_support_4_elementalPenaltyPercentage=30;

    [MMInspectorButton("Core_1_legend_on_off")] public bool _is_Core_1_legend;
    [SerializeField] [MMReadOnly] protected bool show_upgrade_Core_1_legend;
    public int core_1_legend_elementalPenalty=25;
    public StatModifier core_1_normal_attack_bonus_modifier;
    public float core_1_legend_normal_attack_bonus_percentage;
    public int core_1_legend_addProjectileAmounts=2;
    public StatModifier core_1_legend_attack_speed_modifier;
    public float core_1_legend_attack_speed_value;
    public StatModifier core_1_legend_attack_reload_speed_modifier;
    public float core_1_legend_reload_speed_value;

    [MMInspectorButton("Gatling_core_2_1_on_off")] [Header("속사_게틀링건")] public bool _isGatlingShot_core_2_1;
    [MMReadOnly][SerializeField] protected bool show_gatling_upgrade_core_2_1;
    public float gatling_gun_core_2_1_atk_speed_up_value=40f;
    StatModifier gatling_gun_core_2_1_atk_speed_up_modifier;
    public int gatling_level_1_gunDamage_downPercentage=50;
    public int core_2_1_magazine_size;
    /// <summary>
    /// Exact damage removed by the gatling core, kept so Lose_gatling_gun_core_2_1 adds back the
    /// same amount even if gun_damage changed in between.
    /// </summary>
    int gatling_core_2_1_reduced_damage;

    [MMInspectorButton("Stigma_core_2_2_on_off")] [Header("낙인탄")] public bool _isStigmaShot_core_2_2;
    public MMSimpleObjectPooler stigma_bullet_pooler;
    StatModifier stigma_damage_penalty_modifier;
    /// <summary>
    /// Net change to gun_damage applied by the stigma upgrade, stored as a difference so removal
    /// can subtract it back out.
    /// </summary>
    int stigma_added_damage;
    /// <summary>
    /// Back-shot pooler in use before stigma swapped in its own pooler; restored by
    /// Lose_gatling_gun_core_2_2.
    /// </summary>
    MMSimpleObjectPooler stigma_previous_pooler;
    public int stigma_damage_penalty_percentage;
    public int stigma_level=1;
    [SerializeField] [MMReadOnly] protected bool show_stigma_upgrade_core_2_2;

    [MMInspectorButton("Gatling_core_2_3_on_off")] public bool isGatlingShot_core_2_3;
    [MMReadOnly][SerializeField] protected bool show_gatling_upgrade_core_2_3;
    public MMSimpleObjectPooler fire_bullet_pooler;
    StatModifier fire_damage_penalty_modifier;
    public int fire_damage_penalty_percentage;

    [MMInspectorButton("Gatling_core_2_4_on_off")] public bool isGatlingShot_core_2_4;
    [MMReadOnly][SerializeField] protected bool show_gatling_upgrade_core_2_4;
    public StatModifier gatling_4_normal_damage_modifier;
	public float gatling_gun_core_2_4_normal_damage_penalty_value;
	public StatModifier gatling_4_atk_speed_modifier;
    public float gatling_4_atk_speed_percentage = 40f;
    public int gatling_4_shadowBullet_percentage=10;
    public int core_2_4_magazine_size;
	public int core_2_4_increase_bullet_num;

    [MMInspectorButton("Gatling_core_2_support_1_on_off")] public bool isGatlingShot_core_2_support_1;
    [MMReadOnly][SerializeField] protected bool show_gatling_upgrade_core_2_support_1;
	public float gatling_gun_core_2_support_1_atk_speed_up_value;
	public StatModifier gatling_gun_core_2_support_1_atk_speed_up_modifier;
	public StatModifier core_2_support_1_reload_speed_up_modifier;
	public float core_2_support_1_reload_speed_up_value;
    public StatModifier core_2_support_1_damage_penalty_modifier;
	public float core_2_support_1_damage_penalty_value;
	public int core_2_support_1_magazine_value;

    [MMInspectorButton("Gatling_core_2_support_2_on_off")] public bool isGatlingShot_core_2_support_2;
    [MMReadOnly][SerializeField] protected bool show_gatling_upgrade_core_2_support_2;
    public float gatling_gun_core_2_support_2_atk_speed_up_value;
	StatModifier gatling_gun_core_2_support_2_atk_speed_up_modifier;
	StatModifier core_2_support_2_physicalDamage_penalty_modifier;
	public float core_2_support_2_damage_penalty_value;

    [MMInspectorButton("Gatling_core_2_support_3_on_off")] public bool isGatlingShot_core_2_support_3;
    [MMReadOnly][SerializeField] protected bool show_gatling_upgrade_core_2_support_3;
    public float gatling_gun_core_2_support_3_atk_speed_up_value;
	StatModifier gatling_gun_core_2_support_3_atk_speed_up_modifier;
	StatModifier core_2_support_3_damage_penalty_modifier;
	public float core_2_support_3_damage_penalty_value;

    [MMInspectorButton("Gatling_core_2_support_4_on_off")] public bool isGatlingShot_core_2_support_4;
    [SerializeField] [MMReadOnly] protected bool show_gatling_upgrade_core_2_support_4;
    /// <summary>
    /// Percentage passed to CombatFomulas.Get_bool_by_random_value in ShootRequest; when that roll
    /// succeeds the shot does not deduct ammo.
    /// </summary>
    public float gatling_gun_core_2_support_4_chance_not_consume_percentage;
	public int core_2_support_4_normalAtkPenalty;
	public int core_2_support_4_atkSpeedPercentage = 20;

    [MMInspectorButton("Gatling_core_2_legend_on_off")] public bool isGatlingShot_core_2_legend;
    [SerializeField] [MMReadOnly] protected bool show_gatling_upgrade_core_2_legend;
	/// <summary>
	/// Added to AmmoConsumedPerShot by the gatling legend, so each shot drains that many extra
	/// rounds.
	/// </summary>
	public int gatling_core_2_legend_added_consume_ammo_value=1;
	public int core_2_legend_batterySizeValue=20;

    [MMInspectorButton("Call_Core_3_1_on_off")] public bool is_Call_Core_3_1;
    [SerializeField] [MMReadOnly] protected bool show_Call_Core_3_1;
    /// <summary>
    /// chargingCount counts charge events since the last wolf release; charging_current_stack sums
    /// the ammo those charges represent and is capped at MagazineSize.
    /// </summary>
    public int chargingCount;
    public int charging_current_stack;
    public Bezier_projectile_weapon Activated_wolf_weapon, wolfAlpaWeapon;
    public MMFeedbacks wolf_shoot_feedback;
    TwoDHomingMissiles.MissileLaunchScript missileScript;
    WaitForSeconds missileTerm = new WaitForSeconds(0.02f);
    public MMSimpleObjectPooler wolfPooler;
    public SpriteRenderer gunSpriteRenderer;
    public Color originGunColor;
	public int call_core_3_1_batterySizeValue=6;
    public int wolfNum=3;
    public int wolfDamage;
    public float wolfShootDistance;
    public float wolfShootRadius;
    public MMSimpleObjectPooler wolfExplosionPooler;
	public GameObject wolfAimRange;
    /// <summary>
    /// Wolf count before the character's call-amount bonus; Setting_values adds the bonus to
    /// produce wolfNum.
    /// </summary>
    int initialWolfNum;
    /// <summary>
    /// Seconds between automatic wolf volleys in Update; recomputed in Setting_values from
    /// initialWolfShootTime through CombatFomulas.Get_wolf_Cooldown_time.
    /// </summary>
    public float wolfShootTime=1;
    float initialWolfShootTime=1f;
    public int call_core_3_1_cooldown=5;
    StatModifier call_core_3_1_cooldown_modifier;

    [MMInspectorButton("Call_Core_3_2_on_off")] public bool is_Call_Core_3_2;
    /// <summary>
    /// Accumulates frame time in Update and is reset to 0 after each automatic volley.
    /// </summary>
    public float wolfTimer=0;
    public MMFeedbacks bloodSmell_feedback;
    [SerializeField] [MMReadOnly] protected bool show_Call_Core_3_2;
	public int core3_2_cooldown_percentage=15;
	public int shootBonusWolfNums=1;
	public int drainPercentage=1;
	public float drainValue=1;

    [MMInspectorButton("Call_Core_3_3_on_off")] public bool is_Call_Core_3_3;
    [SerializeField] [MMReadOnly] protected bool show_Call_Core_3_3;
    [MMInspectorButton("Call_Core_3_4_on_off")] public bool is_Call_Core_3_4;
    [SerializeField] [MMReadOnly] protected bool show_Call_Core_3_4;
	public int call_core_3_4_callDamgeBonusPercentage=20;
	public int core_3_4_wolfAddedNums=3;

    [MMInspectorButton("Call_Core_3_support_1_on_off")] public bool is_Call_Core_3_support_1;
    [SerializeField] [MMReadOnly] protected bool show_Core_3_support_1;
    public float core_3_support_1_cooldown_percentage=15;
    public int core_3_support_1_atkSpeedPenalty=-20;
    public int core_3_support_1_battery_amounts=10;
	public StatModifier core_3_support_1_cooldown_modifier;

    [MMInspectorButton("Call_Core_3_support_2_on_off")] public bool is_Call_Core_3_support_2;
    [SerializeField] [MMReadOnly] protected bool show_Core_3_support_2;
    public float core_3_support_2_coolDownBonus_value;
	StatModifier core_3_support_2_coolDownBonus_modifier;
    StatModifier call_core_3_support_2_atkSpeed_modifier;
    public int core_3_support_2_batteryIncrease_value;

    [MMInspectorButton("Call_Core_3_support_3_on_off")] public bool is_Call_Core_3_support_3;
    [SerializeField] [MMReadOnly] protected bool show_Core_3_support_3;
    public float call_core_3_support_3_durationBonus_value;
	StatModifier call_core_3_support_3_durationBonus_modifier;
	public float core_3_support_3_rangeBonus_value;

    [MMInspectorButton("Call_Core_3_support_4_on_off")] public bool is_Call_Core_3_support_4;
    [SerializeField] [MMReadOnly] protected bool show_Core_3_support_4;
    public float core_3_support_4_reload_percentage = 20;
	public StatModifier core_3_support_4_reload_modifier;
    public int core_3_support_4_add_battery_value=10;
    public int core_3_support_4_atkSpeedPenalty = -10;
    public int core_3_support_4_cooldown = 5;

    [MMInspectorButton("Call_Core_3_legend_on_off")] public bool is_Call_Core_3_legend;
    [SerializeField] [MMReadOnly] protected bool show_Core_3_legend;
	public float Call_Core_3_legend_call_bonus_value=35;
	StatModifier Call_Core_3_legend_call_bonus_modifier;
    public int call_core_3_legend_cooldown_percentage = 20;

    public MMSimpleObjectPooler alpaExplosionPooler;
    public float alpaShootTimer=12;
    float alpaTimer=0;

    [MMInspectorButton("Support_3_level_1_on_off")] public bool is_support_3_level_1;
    [MMReadOnly][SerializeField] protected bool show_support_3_level_1;
    /// <summary>
    /// Pool feeding the back and side shots; it is reassigned by the gatling core (to the main
    /// pooler), by stigma and by the fire core, so the most recent of those decides what the extra
    /// shots look like.
    /// </summary>
    public MMSimpleObjectPooler backShot_bullet_pooler;

    [MMInspectorButton("Support_3_level_2_on_off")] public bool is_support_3_level_2;
    [MMReadOnly] [SerializeField] protected bool show_support_3_level_2;

    [MMInspectorButton("Reload_sub_1_1_on_off")] public bool is_Reload_sub_1_1;
    [MMReadOnly][SerializeField] protected bool show_Reload_sub_1_1;
    public float Reload_sub_1_1_atkSpeed_up_value=15;
	StatModifier Reload_sub_1_1_atkSpeed_up_modifier;
    public float SpeedUp_buff_duration = 3;
    /// <summary>
    /// Set while the reload attack-speed buff runs; a second trigger during that time only
    /// refreshes the timer instead of adding another modifier.
    /// </summary>
    public bool activated_sub_1_1_SpeedUp_buff;
    float reload_sub_1_1_timer;
    BuffObject sub_1_1_buff;

    [MMInspectorButton("Reload_sub_1_2_on_off")] public bool is_Reload_sub_1_2;
    [SerializeField] [MMReadOnly] protected bool show_Reload_sub_1_2;
    /// <summary>
    /// Every reload_sub_1_2_batteryCount reload starts, counted in reload_sub_1_2_currentCount,
    /// shrink the magazine by one; reload_sub_1_2_get_count records how many times that has
    /// happened.
    /// </summary>
    public int reload_sub_1_2_batteryCount=100;
    public int reload_sub_1_2_currentCount;
    public int reload_sub_1_2_squizeSize=1;
    public int reload_sub_1_2_get_count;
    BuffObject sub_1_2_buffObj;

    [MMInspectorButton("Reload_sub_1_3_on_off")] public bool is_Reload_sub_1_3;
    [SerializeField] [MMReadOnly] protected bool show_Reload_sub_1_3;
    /// <summary>
    /// Every sub_1_3_stackCount normal reload starts add one to the magazine; sub_1_3_get_stack
    /// counts how many times that has happened.
    /// </summary>
    public int sub_1_3_stackCount=3;
	int sub_1_3_stack;
	int sub_1_3_get_stack;
	BuffObject sub_1_3_buffObj;

    [MMInspectorButton("Bullet_sub_2_1_on_off")] public bool is_Bullet_sub_2_1;
    [MMReadOnly][SerializeField] protected bool show_Bullet_sub_2_1;
    public float Bullet_sub_2_1_bullet_speed_up_value=30f;
    public StatModifier sub_2_1_bullet_speed_modifier;

    [MMInspectorButton("Bullet_sub_2_2_on_off")] public bool is_Bullet_sub_2_2;
    public bool is_fury;
    /// <summary>
    /// Records whether Get_fury raised bounce or pierce, so Lose_fury lowers the same one.
    /// </summary>
    bool fury_raised_bounce;
    [SerializeField] [MMReadOnly] protected bool show_Bullet_sub_2_2;
    public float guntlet_sub_2_2_projectile_speed_percentage=15;
    StatModifier guntlet_sub_2_2_projectile_speed_modifier;
    public float guntlet_sub_2_2_range_bonus_percentage=10;
    StatModifier guntlet_sub_2_2_range_bonus_modifier;
    public float guntlet_sub_2_2_totalDamage_bonus_percentage=10;
    StatModifier guntlet_sub_2_2_totalDamage_bonus_modifier;

    [MMInspectorButton("Get_gun_loop_1")] [Header("건틀릿_루프_1_탄속")] public int gauntlet_loop_increase_bullet_speed=15;

    [Header("건틀릿_루프_2_스펠")]
    [MMInspectorButton("Get_gun_loop_2")] public int gun_loop_2_value;
    /// <summary>
    /// Pieces needed per skill gem; the current piece count and gems earned so far are kept in the
    /// fields below and shown on one buff panel entry.
    /// </summary>
    public int gun_loop_2_spell_need_count = 4;
    int gun_loop_2_spell_gem_current_piece;
    public int get_gem_count;
    BuffObject gun_loop_2_spell_gem_buff;

    [Header("건틀릿_루프_3_데미지")]
    [MMInspectorButton("Get_gun_loop_3")] public int gun_loop_3_count;
    public int gun_loop_3_value=3;

    [Header("건틀릿_루프_4_체력")]
    [MMInspectorButton("Get_gun_loop_4")] public int gun_loop_4_count;
    public int gun_loop_4_health_value;

    [MMInspectorButton("Bullet_sub_2_3_on_off")] public bool is_Bullet_sub_2_3;
    public bool is_vitality;
    /// <summary>
    /// Fraction of maximum health at or below which Update turns on fury; 0.4 means 40 of 100
    /// health.
    /// </summary>
    public float bulletSubStartHealth=0.4f;
    public StatModifier vitallity_modifier;
    public int vitality_summon_damage_percentage=15;
    [SerializeField] [MMReadOnly] protected bool show_Bullet_sub_2_3;
    public float Bullet_sub_2_3_atk_speed_up_value = 30;
    StatModifier Bullet_sub_2_3_atk_speed_up_modifier;
    public float sub_2_3_cooldownBonus_percentage=10f;
    StatModifier sub_2_3_cooldownBonus_modifier;
    [MMInspectorButton("Snipe_level_1_on_off")] [Header("저격")] public bool _isSnipe_level_1;
    [MMReadOnly][SerializeField] protected bool show_snipe_upgrade_level_1;
    /// <summary>
    /// Setter keeps show_snipe_upgrade_level_1 in step with the flag.
    /// </summary>
    public bool isSnipe_level_1
    {
        get { return _isSnipe_level_1; }
        set { _isSnipe_level_1 = value; show_snipe_upgrade_level_1 = value; }
    }

    [MMInspectorButton("LargeCaliber_level_1_on_off")] [Header("대구경 탄")] public bool _isLargeCaliber_level_1;
    [MMReadOnly][SerializeField] protected bool show_largeCaliber_upgrade_level_1;
    /// <summary>
    /// Local scale forced on every spawned projectile while large caliber is active.
    /// </summary>
    public Vector3 large_caliber_size;
    public float large_caliber_recoil_value;

    public int sniper_level=1;

    Vector3 initialSpread;
    #endregion

    /// <summary>
    /// Spawns one pooled particle at the weapon, pitched by -37 degrees and yawed to -90 or +90
    /// depending on Flipped so it faces the side the weapon points to.
    /// </summary>
    public void CreateParticle()
    {
        var particle = particlePool.GetPooledGameObject();

        if (Flipped)
        {
            particle.transform.rotation = Quaternion.Euler(new Vector3(-37, 90, 0));
        }
        else
        {
            particle.transform.rotation = Quaternion.Euler(new Vector3(-37, -90, 0));
        }
        particle.transform.position = transform.position;
        particle.SetActive(true);
    }

    /// <summary>
    /// Refuses to start firing while the character's is_cant_use_main_weapon flag is set, playing
    /// the refusal feedback instead of calling the base.
    /// </summary>
    protected override void TurnWeaponOn()
    {
        if(Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.is_cant_use_main_weapon)
        {
            Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.cant_use_feedbacks?.PlayFeedbacks();
            return;
        }
        base.TurnWeaponOn();
    }

    protected override void ReloadWeapon()
    {
        // The third argument of PlaySoundAndForget is pitch, so the reload sound is pitched by the
        // reload speed bonus; a bonus of 1.2 plays it 20 percent higher.
        DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("GunReload", 1f, 
            Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.character_status_base.reloadSpeed_bonus.Value);
        base.ReloadWeapon();
    }

    /// <summary>
    /// Decides the weapon state for a fire request; it only changes state or starts a reload, and
    /// the actual spawning happens later in WeaponUse.
    /// </summary>
    public override void ShootRequest()
    {
        // Requests made during a reload are dropped entirely rather than queued.
        if (_reloading)
        {
            return;
        }
        if (MagazineBased)
        {
            // With an ammo component, that component decides whether there is enough ammo; this
            // branch never touches CurrentAmmoLoaded.
            if (WeaponAmmo != null)
            {
                if (WeaponAmmo.EnoughAmmoToFire())
                {
                    WeaponState.ChangeState(WeaponStates.WeaponUse);
                    return;
                }
                if (AutoReload && MagazineBased)
                {
                    InitiateReloadWeapon();
                    return;
                }
                WeaponState.ChangeState(WeaponStates.WeaponReloadNeeded);
                return;
            }
            else if (CurrentAmmoLoaded > 0)
            {
                // Without an ammo component, ammo is deducted here at request time, not in
                // WeaponUse, so the gatling support 4 chance to skip consumption is applied in
                // this branch only.
                WeaponState.ChangeState(WeaponStates.WeaponUse);

                    if (!isGatlingShot_core_2_support_4)
                    {
                        CurrentAmmoLoaded -= AmmoConsumedPerShot;
                    }
                    else
                    {
                        if (!CombatFomulas.Get_bool_by_random_value(gatling_gun_core_2_support_4_chance_not_consume_percentage))
                        {
                            CurrentAmmoLoaded -= AmmoConsumedPerShot;
                        }
                    }

                // Clamps to zero because AmmoConsumedPerShot can exceed what remains; with 1 round
                // left and the gatling legend consuming 2, the count would drop to -1.
                if (CurrentAmmoLoaded <= 0)
                {
                    CurrentAmmoLoaded = 0;
                }

                return;
            }
            // Magazine empty: either start the reload at once or leave the weapon waiting for a
            // manual reload.
            if (AutoReload)
            {
                InitiateReloadWeapon();
                return;
            }
            WeaponState.ChangeState(WeaponStates.WeaponReloadNeeded);
        }
        else if (WeaponAmmo != null)
        {
            if (WeaponAmmo.EnoughAmmoToFire())
            {
                WeaponState.ChangeState(WeaponStates.WeaponUse);
                return;
            }
            WeaponState.ChangeState(WeaponStates.WeaponReloadNeeded);
            return;
        }
        else
        {
            // Neither a magazine nor an ammo component: every request fires.
            WeaponState.ChangeState(WeaponStates.WeaponUse);
        }
    }

    public override void TurnWeaponOff()
    {
        base.TurnWeaponOff();
    }

    public override void WeaponUse()
    {
        // Events are only raised for the player; the critical roll here raises an event and does
        // not change the damage written to projectiles.
        if (Owner.gameObject.CompareTag("Player"))
        {
            if (CombatFomulas.IsCritical(Mathf.RoundToInt(Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.character_status_base.critical_chance.Value)))
            {
                Roguelike_character_event.Trigger(Roguelike_character_event_type.Attack_crticial);
            }

            // Weapons tagged Howitzer skip the attack start event. With the gatling legend the
            // event is raised twice, so each listener runs twice per shot.
            if (!gameObject.CompareTag("Howitzer"))
            {
                Roguelike_character_event.Trigger(Roguelike_character_event_type.Attack_start);

                if (this != null && this.isGatlingShot_core_2_legend)
                {
                    Roguelike_character_event.Trigger(Roguelike_character_event_type.Attack_start);
                }
            }
        }

        // Recoil pushes the owner opposite the firing direction: along -right in 2D, flipped to
        // +right when the weapon is mirrored, and along -forward in 3D.
        if (RecoilForce > 0f && _controller != null && Owner != null)
        {
            if (Owner.Orientation2D != null)
            {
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

		// Feedback and spawn position are settled before any projectile is spawned, since every
		// spawn below reads SpawnPosition.
		TriggerWeaponUsedFeedback();
		DetermineSpawnPosition();

		var numberOfBullets = ProjectilesPerShot;

		// Gatling core 2_4 may add one shadow bullet and widens Spread.z to 12 degrees per extra
		// bullet. Example: 3 bullets give 24; with the shadow bullet 4 give 36. Core 2_4 also
		// turns on RandomSpread, so each bullet gets a random angle inside that range rather than
		// an even fan. This Spread stays until Setting_values rewrites it.
		if (isGatlingShot_core_2_4)
		{
            if (CombatFomulas.Get_bool_by_random_value(gatling_4_shadowBullet_percentage))
            {
                numberOfBullets += 1;
                var spreadNum = (numberOfBullets - 1) * 12;
			    Spread = new Vector3(0, 0, spreadNum);
            }
            else
            {
                var spreadNum = (numberOfBullets - 1) * 12;
                Spread = new Vector3(0, 0, spreadNum);
            }
        }

        for (var i = 0; i < numberOfBullets; i++)
		{
				// totalProjectiles is ProjectilesPerShot even when a shadow bullet was added;
				// index spacing only matters when RandomSpread is off.
				SpawnProjectile(SpawnPosition, i, ProjectilesPerShot, true);
		}

		// Back shots copy the main fan count, one per ProjectilesPerShot, and come from
		// backShot_bullet_pooler.
		if (is_support_3_level_1)
		{
			for (int i = 0; i < ProjectilesPerShot; i++)
			{
				Spawn_back_Projectile(SpawnPosition, i, ProjectilesPerShot, true);
			}
		}

		// Side shots fire one full fan to each perpendicular side, so with 3 projectiles per shot
		// this adds 6 bullets.
		if (is_support_3_level_2)
		{
			for (int i = 0; i < ProjectilesPerShot; i++)
			{
				Spawn_right_Projectile(SpawnPosition, i, ProjectilesPerShot, true);
			}
			for (int i = 0; i < ProjectilesPerShot; i++)
			{
				Spawn_left_Projectile(SpawnPosition, i, ProjectilesPerShot, true);
			}
		}
	}

	public override void CaseWeaponStop()
    {
        base.CaseWeaponStop();
    }

    /// <summary>
    /// Must run before Setting_values: it publishes this weapon and its WeaponAim on the character
    /// singleton and seeds the stat bases that Setting_values later divides by.
    /// </summary>
    public override void Initialization()
    {
        base.Initialization();

        Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.myCurrentCustomMainWeaponAimScript = GetComponent<WeaponAim>();
        Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon = this;
        Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.initialMyMainWeaponMoveSpeedModifier = MovementMultiplier;

        initialWolfNum = wolfNum;
        // Requires a MissileLaunchScript on the same object; the wolf pooler is handed to it so
        // homing missiles come from that pool.
        missileScript = GetComponent<TwoDHomingMissiles.MissileLaunchScript>();
        missileScript.missilePooler = wolfPooler;

        bullet_speed.BaseValue = 500f;
        fireBullet_speed.BaseValue = 300f;
        //TimeBetweenUses 공격 간격
        attack_speed.BaseValue = 1f / TimeBetweenUses;
        // Stores rates rather than durations. Example: TimeBetweenUses 0.5 gives attack_speed 2
        // shots per second.
        reload_time.BaseValue = 1f / ReloadTime;
        spread_size.BaseValue = 10f;
        knockback_value.BaseValue = 500f;
    }
    protected override void Start()
    {
        base.Start();
    }
    protected override void Update()
    {
        base.Update();

        // Only one of these two health checks runs per frame: if both upgrades are held, the
        // else-if leaves the full-health check unevaluated.
        if (is_Bullet_sub_2_2)  //데미지-2_탄속
        {
            // At or below bulletSubStartHealth of maximum health, fury is switched on once; rising
            // above switches it off once. The is_fury checks keep each switch from repeating every
            // frame.
            if (Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance._health.CurrentHealth <=
                (Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance._health.MaximumHealth * bulletSubStartHealth))
            {
                if (!is_fury)
                {
                    Get_fury();
                }
            }
            else
            {
                if (is_fury)
                {
                    Lose_fury();
                }
            }
        }
        else if (is_Bullet_sub_2_3) //데미지-3_감각and체력and감각_유지
        {
            // Vitality requires exactly full health; any damage turns it off until health is full
            // again.
            if (Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance._health.CurrentHealth == 
                Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance._health.MaximumHealth)
            {
                if (!is_vitality)
                {
                    Get_vitality();
                }
            }
            else
            {
                if (is_vitality)
                {
                    Lose_vitality();
                }
            }
        }

        // Automatic wolf volleys stop while the game is in its clear state; the timer keeps its
        // value while paused and restarts from 0 after each shot.
        if (is_Call_Core_3_1 && Infinity_mode_game_manager.instance.state != Combat_state.Game_clear) //소환수 국수
        {
            wolfTimer += Time.deltaTime;

            if (wolfTimer >= wolfShootTime)
            {
                DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("WolfShoot");
                ShootWolf();
                wolfTimer = 0;
            }
        }
    }

    #region 개별 레벨 기능들
    /// <summary>
    /// Every on_off method returns at once outside play mode, so inspector buttons do nothing in
    /// edit mode.
    /// </summary>
    public virtual void Guided_level_1_on_off()
    {
        if (!Application.isPlaying)
        {
            return;
        }
        else
        {
            isGuided_level_1 = !isGuided_level_1;

            if (isGuided_level_1)
            {
                Get_guide_level_1();

                // The fan weapon's own guided toggle is flipped only when guidance is turned on,
                // not when it is turned off.
                if (isFan_Bullet_core_1_support_2)
                {
                    Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.fan_weapon.Guided_level_1_on_off();
                }
            }
            else
            {
                Lose_guide_level_1();
            }
        }
    }
	/// <summary>
	/// Setter keeps show_guided_upgrade_level_1 in step with the flag.
	/// </summary>
	public bool isGuided_level_1
	{
		get { return _isGuided_level_1; }
		set { _isGuided_level_1 = value; show_guided_upgrade_level_1=value; }
	}

    /// <summary>
    /// Edits ProjectilesPerShot directly; the next Setting_values call rebuilds that count from
    /// gunBulletNums.
    /// </summary>
    public void Get_guide_level_1()
    {
        ProjectilesPerShot +=guide_projectile_number;
    }

    public void Lose_guide_level_1()
    {
        ProjectilesPerShot -= guide_projectile_number;
    }

    /// <summary>
    /// First call turns bouncing on at level 1; later calls raise the level up to 3, and calls at 3
    /// change nothing.
    /// </summary>
    public virtual void Level_up_Bounce()
    {
        if (!_is_Bouncy)
        {
            _is_Bouncy = true;
            bounce_level = 1;
        }
        else if (bounce_level != 3)
        {
            bounce_level++;
        }
    }

    /// <summary>
    /// At level 1 this turns bouncing off and leaves bounce_level at 1; higher levels drop by one.
    /// Does nothing when bouncing is already off.
    /// </summary>
    public void Level_down_bounce()
    {
        if (_is_Bouncy)
        {
            if (bounce_level == 1)
            {
                _is_Bouncy = false;
            }
            else
            {
                bounce_level--;
            }
        }
    }

    /// <summary>
    /// Same rules as Level_up_Bounce: enable at 1, then raise to a cap of 3.
    /// </summary>
    public virtual void Level_up_pierce()
    {
        if (!_is_Pierce)
        {
            _is_Pierce = true;
            pierce_level = 1;
        }
        else if (pierce_level != 3)
        {
            pierce_level++;
        }
    }

    /// <summary>
    /// Same rules as Level_down_bounce: level 1 clears the flag, higher levels drop by one.
    /// </summary>
    public void Level_down_pierce()
    {
        if (_is_Pierce)
        {
            if (pierce_level == 1)
            {
                _is_Pierce = false;
            }
            else
            {
                pierce_level--;
            }
        }
    }

    public override void IncreaseBatterySize(int num)
    {
        base.IncreaseBatterySize(num);
    }

    /// <summary>
    /// Never lets the count fall below 1; a negative projectile bonus that gives -2 still fires 1
    /// bullet.
    /// </summary>
    public void Set_projectilePerShot_num(int num)
    {
        ProjectilesPerShot = num;
        if (ProjectilesPerShot <= 0)
        {
            ProjectilesPerShot = 1;
        }
    }

    /// <summary>
    /// Changes the base count only; the new value takes effect the next time Setting_values runs.
    /// </summary>
    public void Add_projectile_num(int num)
    {
        initialGunBulletNums+=num;
    }

    public virtual void ShotGun_core_1_1_on_off()   //축탄
    {
        if (!Application.isPlaying)
        {
            return;
        }
        else
        {
            _is_ShotGun_core_1_1 =! _is_ShotGun_core_1_1;

            if (_is_ShotGun_core_1_1)
            {
                Get_ShotGun_core_1_1();
            }
            else
            {
                Lose_ShotGun_core_1_1();
            }
        }
    }
    /// <summary>
    /// Adds the shotgun's extra projectiles to the base count, plus one more if the shotgun soul
    /// code is active, and snapshots the magazine size for Lose_ShotGun_core_1_1.
    /// </summary>
    public void Get_ShotGun_core_1_1()
    {
        initialGunBulletNums+=level_1_shotgunAddProjectileNum;
        origin_magazine_size = MagazineSize;
        IncreaseBatterySize(0);

        if (SoulCodeManager.Instance.is_sc_shotgun)
        {
            initialGunBulletNums++;
        }
    }
    /// <summary>
    /// Restores the snapshotted magazine size and takes back the same projectile counts, including
    /// the soul code extra when that flag is still set. Spread is zeroed until Setting_values
    /// recomputes it.
    /// </summary>
    public void Lose_ShotGun_core_1_1()
    {
        MagazineSize = origin_magazine_size;
        initialGunBulletNums -= level_1_shotgunAddProjectileNum;
        if (SoulCodeManager.Instance.is_sc_shotgun)
        {
            initialGunBulletNums--;
        }
        Spread = Vector3.zero;
    }

    public virtual void ShotGun_core_1_2_on_off()
    {
        if (!Application.isPlaying)
        {
            return;
        }
        _is_ShotGun_core_1_2 = !_is_ShotGun_core_1_2;
        if (_is_ShotGun_core_1_2)
        {
            Get_ShotGun_core_1_2();
            return;
        }
        Lose_ShotGun_core_1_2();
    }

    /// <summary>
    /// Raises pierce one level and adds a projectile speed modifier kept in
    /// core_1_2or3_bullet_speed_modifier for removal.
    /// </summary>
    public void Get_ShotGun_core_1_2()
    {
        Level_up_pierce();
        core_1_2or3_bullet_speed_modifier = CombatFomulas.Add_projectile_speed_up(ShotGun_core_1_2or3_bullet_speed_value);
    }

    public void Lose_ShotGun_core_1_2()
    {
        Level_down_pierce();
        CombatFomulas.Remove_projectile_speed_up(core_1_2or3_bullet_speed_modifier);
    }

    public virtual void ShotGun_core_1_3_on_off()
    {
        if (!Application.isPlaying)
        {
            return;
        }

        _is_ShotGun_core_1_3 = !_is_ShotGun_core_1_3;

        if (_is_ShotGun_core_1_3)
        {
            Get_ShotGun_core_1_3();
        }
        else
        {
            Lose_ShotGun_core_1_3();
        }
    }
    /// <summary>
    /// Raises bounce one level and keeps its own speed modifier, separate from core 1_2's.
    /// </summary>
    public void Get_ShotGun_core_1_3()
    {
        Level_up_Bounce();
        core_1_3_bullet_speed_modifier = CombatFomulas.Add_projectile_speed_up(ShotGun_core_1_2or3_bullet_speed_value);
    }
    public void Lose_ShotGun_core_1_3()
    {
        Level_down_bounce();
        CombatFomulas.Remove_projectile_speed_up(core_1_3_bullet_speed_modifier);
    }

    public virtual void ShotGun_core_1_4_on_off()
    {
        if (!Application.isPlaying)
        {
            return;
        }

        _is_ShotGun_core_1_4 = !_is_ShotGun_core_1_4;
        if (_is_ShotGun_core_1_4)
        {
            Get_ShotGun_core_1_4();
        }
        else
        {
            Lose_ShotGun_core_1_4();
        }
    }

    /// <summary>
    /// Applies an elemental penalty; the execute effect itself is set per projectile in
    /// Setting_projectile while _is_ShotGun_core_1_4 is true.
    /// </summary>
    public void Get_ShotGun_core_1_4()
    {
        CombatFomulas.Elemental_attack_penalty_modifier(core_1_4_elementalPenaltyPercentage);
    }

    public void Lose_ShotGun_core_1_4()
    {
    }

    public virtual void Core_1_support_1_on_off()
    {
        if (!Application.isPlaying)
        {
            return;
        }

        _is_core_1_support_1 = !_is_core_1_support_1;

        if (_is_core_1_support_1)
        {
            Get_core_1_support_1();
        }
        else
        {
            Lose_core_1_support_1();
        }
    }

    /// <summary>
    /// Stores the reload and attack speed modifiers so Lose_core_1_support_1 can remove exactly
    /// these.
    /// </summary>
    public void Get_core_1_support_1()
    {
        CombatFomulas.Elemental_attack_penalty_modifier(core_1_support_1_elementalPenalty_percentage);

        core_1_support_1_reload_modifier = CombatFomulas.Add_reload_time_down(core_1_support_1_reload_value);

        core_1_support_1_atk_speed_modifier = CombatFomulas.Add_atk_speed_bonus_up(core_1_support_1_atk_speed_value);
    }

    public void Lose_core_1_support_1()
    {
        CombatFomulas.Remove_reload_time_down(core_1_support_1_reload_modifier);
        CombatFomulas.Remove_atk_speed_bonus_up(core_1_support_1_atk_speed_modifier);
    }

    public virtual void Fan_Bullet_core_1_support_2_on_off()
    {
        if (!Application.isPlaying)
        {
            return;
        }
        else
        {
            isFan_Bullet_core_1_support_2 = !isFan_Bullet_core_1_support_2;
            if (isFan_Bullet_core_1_support_2)
            {
                show_Fan_Bullet_upgrade_core_1_support_2 = true;
                Get_core_1_support_2();
            }
            else
            {
                show_Fan_Bullet_upgrade_core_1_support_2 = false;
                Lose_core_1_support_2();
            }
        }
    }

    /// <summary>
    /// Captures the current fan bullet count as the base before the fan weapon is wired up, so
    /// Setting_values adds the projectile bonus on top of it.
    /// </summary>
    public void Get_core_1_support_2()
    {
        initial_fanBulletAmounts = fan_bullet_amounts;
        Set_Fan_weapon();
    }
    /// <summary>
    /// Unsubscribing stops further fan bursts on reload start.
    /// </summary>
    public void Lose_core_1_support_2()
	{
        Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.Upgrade_delegate_reload_start -= Start_fan_attack;
    }

    /// <summary>
    /// Hands this gun to the fan weapon, activates it under the character, and subscribes the fan
    /// burst to reload start. Bounce and pierce are mirrored by calling the fan weapon's own
    /// toggles, which flip its state rather than setting it.
    /// </summary>
    public void Set_Fan_weapon()
	{
        Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.fan_weapon.gun_script = this;
        Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.fan_weapon.gameObject.SetActive(true);
        Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.fan_weapon.transform.parent = Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.transform;

        if(fan_aim_script == null)
		{
            fan_aim_script = Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.fan_weapon.GetComponent<WeaponAim>();
        }

        Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.Upgrade_delegate_reload_start += Start_fan_attack;

        if (_is_Bouncy)
        {
            Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.fan_weapon.Bounce_level_1_on_off();
        }
        if (_is_Pierce)
        {
            Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.fan_weapon.Pierce_level_1_on_off();
        }
    }

    /// <summary>
    /// Matches the reload-start delegate signature; the player argument is ignored and the fan
    /// weapon is read from the character singleton.
    /// </summary>
    public void Start_fan_attack(Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter player)
    {
        StartCoroutine(Fan_attack(Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.fan_weapon));
    }

    /// <summary>
    /// Fires a ring of bullets, one per step, turning the fan weapon each time.
    /// </summary>
    public IEnumerator Fan_attack(Weapon_fan weapon_fan_script)
    {
        // Integer division: 12 bullets give 30 degrees, 7 give 51 so the ring covers 357 degrees,
        // and 0 bullets throws DivideByZeroException.
        float oneside_angle = 360 / fan_bullet_amounts;
        Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.SpinAttackingAnimationOn_2(0.35f);
        for (int i = 0; i < fan_bullet_amounts; i++)
        {
            // Rotates around the fan weapon's own forward axis, so each step builds on the
            // previous rotation rather than starting from a fixed heading.
            Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.fan_weapon.transform.Rotate((Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.fan_weapon.transform.forward),
                oneside_angle);
            weapon_fan_script.DetermineSpawnPosition();
            // Each bullet is spawned with index i and a total of 1, so SpawnProjectile adds no
            // spread and the direction comes only from the rotation above.
            weapon_fan_script.SpawnProjectile(Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.fan_weapon.SpawnPosition, i, 1, true).
                GetComponent<Dorsatra.Roguelike.TopDown_Custom.TopDown_Custom_DamageOnTouch>().hitParticle_onMe_Pooler = Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.gunHitParticlePooler;
            yield return bullet_tick;
        }
    }

    public virtual void Core_1_support_3_on_off()
    {
        if (!Application.isPlaying)
        {
            return;
        }
        _is_core_1_support_3 = !_is_core_1_support_3;
        if (_is_core_1_support_3)
        {
            Get_core_1_support_3();
            show_upgrade_core_1_support_3 = true;
        }
        else
        {
            Lose_core_1_support_3();
            show_upgrade_core_1_support_3 = false;
        }
    }

    /// <summary>
    /// Turning on the spread bullet weapon goes through Addon_manager: Setting_spread_bullet_weapon
    /// initializes it, activates its object and sets spread_bullet_on.
    /// </summary>
    public void Get_core_1_support_3()
    {
        Setting_spread_bullet_weapon();
    }

    /// <summary>
    /// Only clears the spread_bullet_on flag; the spread weapon's object is left active.
    /// </summary>
    public void Lose_core_1_support_3()
    {
        Addon_manager.instance.spread_bullet_on = false;
    }

    public void Setting_spread_bullet_weapon()
    {
        Addon_manager.instance.spread_bullet_weapon.Initialization();
        Addon_manager.instance.spread_bullet_weapon.gameObject.SetActive(true);
        Addon_manager.instance.spread_bullet_on = true;
	}

    public virtual void Core_1_support_4_on_off()
    {
        if (!Application.isPlaying)
        {
            return;
        }
        _is_core_1_support_4 = !_is_core_1_support_4;
        if (_is_core_1_support_4)
        {
            Get_core_1_support_4();
        }
        else
        {
            Lose_core_1_support_4();
        }
    }

    /// <summary>
    /// Applies an elemental penalty, an attack speed bonus and one pierce level.
    /// </summary>
    public void Get_core_1_support_4()
    {
        CombatFomulas.Elemental_attack_penalty_modifier(core_1_support_4_elementalPenaltyPercentage);
        CombatFomulas.Add_atk_speed_bonus_up(core_1_support_4_atkSpeed_percentage);
        Level_up_pierce();
	}
    public void Lose_core_1_support_4()
    {
	}

    /// <summary>
    /// Recomputes all derived weapon values through Setting_values; the player argument is not
    /// read.
    /// </summary>
    public void Get_reload_speed_up_by_kill(Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter player)
    {
            Setting_values();
    }

    /// <summary>
    /// Removes each reload modifier stored in core_1_support_4_mod_list from the stat and then
    /// empties the list.
    /// </summary>
    public void Reset_reload_speed(Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter player)
    {
        for (int i = 0; i < core_1_support_4_mod_list.Count; i++)
        {
            CombatFomulas.Remove_reload_time_down(core_1_support_4_mod_list[i]);
        }
        core_1_support_4_mod_list.Clear();
	}

    public virtual void Core_1_legend_on_off()
    {
        if (!Application.isPlaying)
        {
            return;
        }
        _is_Core_1_legend = !_is_Core_1_legend;

        if (_is_Core_1_legend)
        {
            Get_is_Core_1_legend();

        }
        else
        {
            Lose_is_Core_1_legend();
        }
    }

    /// <summary>
    /// Adds legend projectiles to the base count and keeps the attack speed and reload modifiers so
    /// Lose_is_Core_1_legend can remove them.
    /// </summary>
    public void Get_is_Core_1_legend()
    {
        initialGunBulletNums += core_1_legend_addProjectileAmounts;
        core_1_legend_attack_speed_modifier = CombatFomulas.Add_atk_speed_bonus_up(core_1_legend_attack_speed_value);
        core_1_legend_attack_reload_speed_modifier = CombatFomulas.Add_reload_time_down(core_1_legend_reload_speed_value);
        CombatFomulas.Elemental_attack_penalty_modifier(core_1_legend_elementalPenalty);
    }
    public void Lose_is_Core_1_legend()
	{
        initialGunBulletNums -= core_1_legend_addProjectileAmounts;
        CombatFomulas.Remove_atk_speed_bonus_up(core_1_legend_attack_speed_modifier);
        CombatFomulas.Remove_reload_time_down(core_1_legend_attack_reload_speed_modifier);
    }

    public virtual void Gatling_core_2_1_on_off()
    {
        if (!Application.isPlaying)
        {
            return;
        }

        _isGatlingShot_core_2_1 = !_isGatlingShot_core_2_1;

        if (_isGatlingShot_core_2_1)
        {
            Get_gatling_gun_core_2_1();
        }
        else
        {
            Lose_gatling_gun_core_2_1();
        }
    }

    /// <summary>
    /// Trades damage for fire rate and magazine size. Example: gun_damage 60 at 50 percent rounds
    /// to 30 removed, leaving 30.
    /// </summary>
    public void Get_gatling_gun_core_2_1()
    {
        gatling_gun_core_2_1_atk_speed_up_modifier = CombatFomulas.Add_atk_speed_bonus_up(gatling_gun_core_2_1_atk_speed_up_value);

        IncreaseBatterySize(core_2_1_magazine_size);
        ModifyMovementWhileAttacking = true;
        gatling_core_2_1_reduced_damage = Mathf.RoundToInt(gun_damage * gatling_level_1_gunDamage_downPercentage * 0.01f);
        gun_damage -= gatling_core_2_1_reduced_damage;

        // The as cast yields null when the main pooler is not an MMSimpleObjectPooler, which
        // leaves the back and side shots without a pool.
        backShot_bullet_pooler = (ObjectPooler as MMSimpleObjectPooler);
		
		// With the gatling soul code, back shots are switched on directly here, without setting
		// show_support_3_level_1.
		if (SoulCodeManager.Instance.is_sc_gatlingGun)
		{
            is_support_3_level_1 = true;
		}
    }

    /// <summary>
    /// Adds back exactly the stored reduction and turns RandomSpread off, which also affects core
    /// 2_4 if it is still active.
    /// </summary>
    public void Lose_gatling_gun_core_2_1()
    {
        CombatFomulas.Remove_atk_speed_bonus_up(gatling_gun_core_2_1_atk_speed_up_modifier);
        IncreaseBatterySize(-core_2_1_magazine_size);
        gun_damage += gatling_core_2_1_reduced_damage;

        RandomSpread = false;
        ModifyMovementWhileAttacking = false;
    }

    public virtual void Stigma_core_2_2_on_off()
    {
        if (!Application.isPlaying)
        {
            return;
        }

        _isStigmaShot_core_2_2 = !_isStigmaShot_core_2_2;

        if (_isStigmaShot_core_2_2)
        {
            Get_gatling_gun_core_2_2();
            if (isFan_Bullet_core_1_support_2)
            {
                Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.fan_weapon.Stigma_level_1_on_off();
            }
        }
        else
        {
            Lose_gatling_gun_core_2_2();
            show_stigma_upgrade_core_2_2 = false;
        }
    }

    /// <summary>
    /// Resets stigma to level 1, adds a bounce level, and applies the damage percentage. The change
    /// is saved as a difference: gun_damage 30 with a -20 percent penalty becomes 24, storing -6.
    /// The current back-shot pooler is saved before stigma bullets take over.
    /// </summary>
    public void Get_gatling_gun_core_2_2()
    {
        show_stigma_upgrade_core_2_2 = true;
        stigma_level = 1;
        Level_up_Bounce();
        stigma_added_damage = gun_damage;
        Plasma_bullet_damage_percentage(stigma_damage_penalty_percentage);
        stigma_added_damage = gun_damage - stigma_added_damage;
        stigma_previous_pooler = backShot_bullet_pooler;
        backShot_bullet_pooler = stigma_bullet_pooler;
    }

    /// <summary>
    /// Subtracting the stored difference undoes the damage change; in the example, 24 - (-6)
    /// returns 30.
    /// </summary>
    public void Lose_gatling_gun_core_2_2()
    {
        show_stigma_upgrade_core_2_2 = false;
        Level_down_bounce();
        gun_damage -= stigma_added_damage;
        backShot_bullet_pooler = stigma_previous_pooler;
        CombatFomulas.Remove_Physical_attack_penalty(stigma_damage_penalty_modifier);
    }

    public virtual void Gatling_core_2_3_on_off()
    {
        if (!Application.isPlaying)
        {
            return;
        }

        isGatlingShot_core_2_3 = !isGatlingShot_core_2_3;

        if (isGatlingShot_core_2_3)
        {
            Get_gatling_gun_core_2_3();
        }
        else
        {
            Lose_gatling_gun_core_2_3();
        }
    }
    /// <summary>
    /// Scales gun_damage by the fire penalty percentage, swaps in the fire feedback, adds a pierce
    /// level and switches back shots to fire bullets.
    /// </summary>
    public void Get_gatling_gun_core_2_3()
    {
        Plasma_bullet_damage_percentage(fire_damage_penalty_percentage);

        show_gatling_upgrade_core_2_3 = true;
        WeaponUsedMMFeedback = fireShootFeedback;
        Level_up_pierce();
        backShot_bullet_pooler = fire_bullet_pooler;
    }

    public void Lose_gatling_gun_core_2_3()
    {
        show_gatling_upgrade_core_2_3 = false;
        Level_down_pierce();
    }


    public virtual void Gatling_core_2_4_on_off()
    {
        if (!Application.isPlaying)
        {
            return;
        }

        isGatlingShot_core_2_4 = !isGatlingShot_core_2_4;

        if (isGatlingShot_core_2_4)
        {
            Get_gatling_gun_core_2_4();
        }
        else
        {
            Lose_gatling_gun_core_2_4();
        }
    }

    /// <summary>
    /// Adds a physical damage penalty, attack speed, magazine size and extra base projectiles, and
    /// turns RandomSpread on so WeaponUse's wider spread is filled randomly.
    /// </summary>
    public void Get_gatling_gun_core_2_4()
    {
        gatling_4_normal_damage_modifier = CombatFomulas.Physical_attack_penalty_modifier(gatling_gun_core_2_4_normal_damage_penalty_value);

        gatling_4_atk_speed_modifier = CombatFomulas.Add_atk_speed_bonus_up(gatling_4_atk_speed_percentage);

        show_gatling_upgrade_core_2_4 = true;
        IncreaseBatterySize(core_2_4_magazine_size);
        initialGunBulletNums += core_2_4_increase_bullet_num;
        RandomSpread = true;
    }
    public void Lose_gatling_gun_core_2_4()
    {
        CombatFomulas.Remove_Physical_attack_penalty(gatling_4_normal_damage_modifier);

        CombatFomulas.Remove_atk_speed_bonus_up(gatling_4_atk_speed_modifier);
        show_gatling_upgrade_core_2_4 = false;
        initialGunBulletNums -= core_2_4_increase_bullet_num;
        IncreaseBatterySize(-core_2_4_magazine_size);
    }

    public virtual void Gatling_core_2_support_1_on_off()
    {
        if (!Application.isPlaying)
        {
            return;
        }

        isGatlingShot_core_2_support_1 = !isGatlingShot_core_2_support_1;

        if (isGatlingShot_core_2_support_1)
        {
            Get_gatling_gun_core_2_support_1();
        }
        else
        {
            Lose_gatling_gun_core_2_support_1();
        }
    }

    /// <summary>
    /// Stores each modifier so Lose_gatling_gun_core_2_support_1 can remove the same ones and
    /// shrink the magazine back by the same value.
    /// </summary>
    public void Get_gatling_gun_core_2_support_1()
    {
		core_2_support_1_damage_penalty_modifier = Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.Add_normal_attack_damage_penalty(core_2_support_1_damage_penalty_value);
        core_2_support_1_reload_speed_up_modifier = CombatFomulas.Add_reload_time_down(core_2_support_1_reload_speed_up_value);

        show_gatling_upgrade_core_2_support_1 = true;

        gatling_gun_core_2_support_1_atk_speed_up_modifier = CombatFomulas.Add_atk_speed_bonus_up(gatling_gun_core_2_support_1_atk_speed_up_value);

        IncreaseBatterySize(core_2_support_1_magazine_value);
    }

    public void Lose_gatling_gun_core_2_support_1()
    {
		show_gatling_upgrade_core_2_support_1 = false;

        CombatFomulas.Remove_atk_speed_bonus_up(gatling_gun_core_2_support_1_atk_speed_up_modifier);
        CombatFomulas.Remove_reload_time_down(core_2_support_1_reload_speed_up_modifier);

		Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.Remove_normal_attack_penalty(core_2_support_1_damage_penalty_modifier);

		IncreaseBatterySize(-core_2_support_1_magazine_value);
	}

    public virtual void Gatling_core_2_support_2_on_off()
    {
        if (!Application.isPlaying)
        {
            return;
        }

        isGatlingShot_core_2_support_2 = !isGatlingShot_core_2_support_2;

        if (isGatlingShot_core_2_support_2)
        {
            Get_gatling_gun_core_2_support_2();
        }
        else
        {
            Lose_gatling_gun_core_2_support_2();
        }
    }

    /// <summary>
    /// Adds one bounce level; removal takes one level back.
    /// </summary>
    public void Get_gatling_gun_core_2_support_2()
    {    
		show_gatling_upgrade_core_2_support_2 = true;

        Level_up_Bounce();
    }

    public void Lose_gatling_gun_core_2_support_2()
    {
		show_gatling_upgrade_core_2_support_2 = false;

        Level_down_bounce();
	}

    public virtual void Gatling_core_2_support_3_on_off()
    {
        if (!Application.isPlaying)
        {
            return;
        }

        isGatlingShot_core_2_support_3 = !isGatlingShot_core_2_support_3;

        if (isGatlingShot_core_2_support_3)
        {
            Get_gatling_gun_core_2_support_3();
        }
        else
        {
            Lose_gatling_gun_core_2_support_3();
        }
    }
    /// <summary>
    /// Adds one pierce level; removal takes one level back.
    /// </summary>
    public void Get_gatling_gun_core_2_support_3()
    {
        Level_up_pierce();
    }
    public void Lose_gatling_gun_core_2_support_3()
    {
        Level_down_pierce();
        show_gatling_upgrade_core_2_support_3 = false;
    }

    public virtual void Gatling_core_2_support_4_on_off()
    {
        if (!Application.isPlaying)
        {
            return;
        }

        isGatlingShot_core_2_support_4 = !isGatlingShot_core_2_support_4;

        if (isGatlingShot_core_2_support_4)
        {
            Get_gatling_gun_core_2_support_4();
        }
        else
        {
            Lose_gatling_gun_core_2_support_4();
        }
    }

    /// <summary>
    /// The chance to skip ammo use is read from the flag in ShootRequest; this method only adds the
    /// stat modifiers.
    /// </summary>
    public void Get_gatling_gun_core_2_support_4()
    {
        CombatFomulas.Add_atk_speed_bonus_up(core_2_support_4_atkSpeedPercentage);
        show_gatling_upgrade_core_2_support_4 = true;
        CombatFomulas.Physical_attack_penalty_modifier(core_2_support_4_normalAtkPenalty);
    }

    public void Lose_gatling_gun_core_2_support_4()
    {
        show_gatling_upgrade_core_2_support_4 = false;
    }

    public virtual void Gatling_core_2_legend_on_off()
    {
        if (!Application.isPlaying)
        {
            return;
        }

        isGatlingShot_core_2_legend = !isGatlingShot_core_2_legend;

        if (isGatlingShot_core_2_legend)
        {
            Get_gatling_gun_core_2_legend();
        }
        else
        {
            Lose_gatling_gun_core_2_legend();
        }
    }

    /// <summary>
    /// One extra base projectile, and by default each shot consumes 2 rounds instead of 1.
    /// </summary>
    public void Get_gatling_gun_core_2_legend()
    {
        initialGunBulletNums++;
        AmmoConsumedPerShot += gatling_core_2_legend_added_consume_ammo_value;
    }

    public void Lose_gatling_gun_core_2_legend()
    {
        initialGunBulletNums--;
        AmmoConsumedPerShot -= gatling_core_2_legend_added_consume_ammo_value;
    }
    #endregion

    #region 소환수 국수
    public virtual void Call_Core_3_1_on_off()
    {
        if (!Application.isPlaying)
        {
            return;
        }

        is_Call_Core_3_1 =!is_Call_Core_3_1;

        if (is_Call_Core_3_1)
        {
            Get_Call_Core_3_1();
        }
        else
        {
            Lose_Call_Core_3_1();
        }
    }
    /// <summary>
    /// Adds a cooldown modifier, resets the gun tint to originGunColor, grows the magazine, and
    /// calls Set_wolf_weapon.
    /// </summary>
    public void Get_Call_Core_3_1()
    {
        call_core_3_1_cooldown_modifier = CombatFomulas.Add_coolDown_up(call_core_3_1_cooldown);
        DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("WolfHowling");
        gunSpriteRenderer.color = originGunColor;
        IncreaseBatterySize(call_core_3_1_batterySizeValue);
        Set_wolf_weapon(Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance);
    }
    /// <summary>
    /// Shrinks the magazine back, removes the cooldown modifier and clears the charging shot flag
    /// on the character's weapon handler.
    /// </summary>
    public void Lose_Call_Core_3_1()
    {
        IncreaseBatterySize(-call_core_3_1_batterySizeValue);
        CombatFomulas.Remove_coolDown_up(call_core_3_1_cooldown_modifier);
        (Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.character_handle_weapon_script as Custom_handle_weapon).get_gun_charging_shot = false;
    }

    /// <summary>
    /// Each frame while the wolf core is active, places the aim marker wolfShootDistance units from
    /// the player along the current aim. A zero aim vector normalizes to zero, so the marker then
    /// sits on the player.
    /// </summary>
    IEnumerator Show_wolf_aim()
    {
        wolfAimRange.gameObject.SetActive(true);
        while (is_Call_Core_3_1)
        {
            var clampedDirection = Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.myCurrentCustomMainWeaponAimScript.CurrentAimAbsolute;
            clampedDirection.Normalize();

            wolfAimRange.transform.position = Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.transform.position + clampedDirection * wolfShootDistance;
            yield return null;
        }
    }

    public void Set_wolf_weapon(Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter player)
    {
    }

    /// <summary>
    /// Launches wolfNum Bezier wolf missiles from Activated_wolf_weapon in one frame.
    /// </summary>
    public void ShootWolf()
    {
        for (int i = 0; i < wolfNum; i++)
        {
            Activated_wolf_weapon.CreateSingleWolfBezierMissile();
        }
    }

    /// <summary>
    /// Builds the target list from the first active enemies. With fewer enemies than requested the
    /// array shrinks to the enemy count; enemies whose objects are inactive leave null slots in the
    /// array.
    /// </summary>
    public void Shoot_homingMissile(int targetNums)
    {
        GameObject[] targetList = new GameObject[targetNums];

        if (Infinity_mode_game_manager.instance.Active_enemies.Count <= targetNums)
        {
            targetList = new GameObject[Infinity_mode_game_manager.instance.Active_enemies.Count];
            for (int i = 0; i < Infinity_mode_game_manager.instance.Active_enemies.Count; i++)
            {
                if (Infinity_mode_game_manager.instance.Active_enemies[i].character.gameObject.activeInHierarchy)
                {
                    targetList[i] = Infinity_mode_game_manager.instance.Active_enemies[i].character.gameObject;
                }
            }
        }
        else
        {
            for (int i = 0; i < targetNums; i++)
            {
                if (Infinity_mode_game_manager.instance.Active_enemies[i].character.gameObject.activeInHierarchy)
                {
                    targetList[i] = Infinity_mode_game_manager.instance.Active_enemies[i].character.gameObject;
                }
            }
        }

        // The coroutine still runs targetNums times even when the array is shorter: 5 requested
        // with 3 enemies gives an array of 3 and 5 launches.
        StartCoroutine(ShootMissiles(targetList, targetNums));
    }

    /// <summary>
    /// Calls LaunchMissiles once per frame with the whole target array, targetAmonuts times.
    /// </summary>
    public IEnumerator ShootMissiles(GameObject[] targets, int targetAmonuts)
    {
        for (int i = 0; i < targetAmonuts; i++)
        {
            missileScript.LaunchMissiles(targets, true, true);
            yield return null;
        }
    }

    /// <summary>
    /// Each charge adds AmmoConsumedPerShot to the stack. Once the stack reaches MagazineSize it is
    /// capped there and the ready feedback plays; below that, the gun is tinted by lowering only
    /// its red channel. Example: magazine 10, stack 4 gives red 0.6. A stack of 1 leaves the colour
    /// unchanged.
    /// </summary>
    public void Charging_stack(Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter player)
    {
        chargingCount++;
        charging_current_stack += AmmoConsumedPerShot;

        if (charging_current_stack >= MagazineSize)
        {
            charging_current_stack = MagazineSize;
            wolf_shoot_feedback?.PlayFeedbacks();
        }
        else if (charging_current_stack > 1)
        {
            var tempColor_g_b = 1f - ((1f / MagazineSize) * charging_current_stack);
            gunSpriteRenderer.color = new Color(tempColor_g_b, 1, 1);
        }
    }

    /// <summary>
    /// A release after a single charge returns early without resetting chargingCount.
    /// </summary>
    public void Shoot_wolves()
    {
        if (chargingCount == 1)
        {
            return;
        }

        chargingCount = 0;
        wolf_shoot_feedback?.PlayFeedbacks();
        // Releasing with an empty magazine while the wolf core is active doubles the stack, so a
        // stack of 6 sends 12 homing missiles.
        if (is_Call_Core_3_1 && CurrentAmmoLoaded == 0)
        {
            charging_current_stack *= 2;
        }

        Shoot_homingMissile(charging_current_stack);
    }

    public virtual void Call_Core_3_2_on_off()
    {
        if (!Application.isPlaying)
        {
            return;
        }

        is_Call_Core_3_2 =!is_Call_Core_3_2;

        if (is_Call_Core_3_2)
        {
            Get_Call_Core_3_2();
        }
        else
        {
            Lose_Call_Core_3_2();
        }
    }
    /// <summary>
    /// Adds a cooldown modifier without keeping a reference to it.
    /// </summary>
    public void Get_Call_Core_3_2()
    {
        CombatFomulas.Add_coolDown_up(core3_2_cooldown_percentage);
    }
    public void Lose_Call_Core_3_2()
    {
	}
    /// <summary>
    /// Sends shootBonusWolfNums homing missiles and plays the blood smell feedback.
    /// </summary>
    public void Shoot_single_wolf()
	{
        bloodSmell_feedback?.PlayFeedbacks();
        Shoot_homingMissile(shootBonusWolfNums);
	}

    public virtual void Call_Core_3_3_on_off()
    {
        if (!Application.isPlaying)
        {
            return;
        }

            is_Call_Core_3_3 =!is_Call_Core_3_3;

        if (is_Call_Core_3_3)
        {
            Get_Call_Core_3_3();
        }
        else
        {
            Lose_Call_Core_3_3();
        }
        
    }
    public void Get_Call_Core_3_3()
    {
	}
    public void Lose_Call_Core_3_3()
    {
	}

	public virtual void Call_Core_3_4_on_off()
    {
        if (!Application.isPlaying)
        {
            return;
        }

        is_Call_Core_3_4 =!is_Call_Core_3_4;

        if (is_Call_Core_3_4)
        {
            Get_Call_Core_3_4();
        }
        else
        {
            Lose_Call_Core_3_4();
        }
    }
	/// <summary>
	/// Raises the base wolf count; wolfNum only grows once Setting_values runs again.
	/// </summary>
	public void Get_Call_Core_3_4()
	{
		DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("WolfHowling");
		initialWolfNum += core_3_4_wolfAddedNums;
	}
	public void Lose_Call_Core_3_4()
	{
	}

    public virtual void Call_Core_3_support_1_on_off()
    {
        if (!Application.isPlaying)
        {
            return;
        }

        is_Call_Core_3_support_1 =! is_Call_Core_3_support_1;

        if (is_Call_Core_3_support_1)
        {
            Get_Call_Core_3_support_1();
        }
        else
        {
            Lose_Call_Core_3_support_1();
        }
    }
    /// <summary>
    /// The attack speed value is negative by default (-20), so this passes a slowdown through the
    /// bonus method, alongside a cooldown bonus and a larger magazine.
    /// </summary>
    public void Get_Call_Core_3_support_1()
    {
		DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("WolfHowling");

		CombatFomulas.Add_atk_speed_bonus_up(core_3_support_1_atkSpeedPenalty);

        show_Core_3_support_1 = true;

        core_3_support_1_cooldown_modifier = CombatFomulas.Add_coolDown_up(core_3_support_1_cooldown_percentage);

        IncreaseBatterySize(core_3_support_1_battery_amounts);
    }
    public void Lose_Call_Core_3_support_1()
    {
        show_Core_3_support_1 = false;
        IncreaseBatterySize(-core_3_support_1_battery_amounts);
        CombatFomulas.Remove_coolDown_up(core_3_support_1_cooldown_modifier);
    }

    public virtual void Call_Core_3_support_2_on_off()
    {
        if (!Application.isPlaying)
        {
            return;
        }

        is_Call_Core_3_support_2 =! is_Call_Core_3_support_2;

        if (is_Call_Core_3_support_2)
        {
            Get_Call_Core_3_support_2();
        }
        else
        {
            Lose_Call_Core_3_support_2();
        }
    }
    /// <summary>
    /// Adds a cooldown modifier and grows the magazine by core_3_support_2_batteryIncrease_value.
    /// </summary>
    public void Get_Call_Core_3_support_2()
    {
        core_3_support_2_coolDownBonus_modifier = CombatFomulas.Add_coolDown_up(core_3_support_2_coolDownBonus_value);

		IncreaseBatterySize(core_3_support_2_batteryIncrease_value);
	}
    public void Lose_Call_Core_3_support_2()
    {
		IncreaseBatterySize(-core_3_support_2_batteryIncrease_value);
	}

    public virtual void Call_Core_3_support_3_on_off()
    {
        if (!Application.isPlaying)
        {
            return;
        }

        is_Call_Core_3_support_3 = !is_Call_Core_3_support_3;

        if (is_Call_Core_3_support_3)
        {
            Get_Call_Core_3_support_3();
        }
        else
        {
            Lose_Call_Core_3_support_3();
        }
    }
    /// <summary>
    /// Adds a duration modifier kept for removal and an attack range bonus.
    /// </summary>
    public void Get_Call_Core_3_support_3()
    {
        call_core_3_support_3_durationBonus_modifier = CombatFomulas.Add_duration_up(call_core_3_support_3_durationBonus_value);
        CombatFomulas.Add_atk_range_up(core_3_support_3_rangeBonus_value);
    }
    public void Lose_Call_Core_3_support_3()
    {
        CombatFomulas.Remove_duration_up(call_core_3_support_3_durationBonus_modifier);
    }

    public virtual void Call_Core_3_support_4_on_off()
    {
        if (!Application.isPlaying)
        {
            return;
        }

        is_Call_Core_3_support_4 =!is_Call_Core_3_support_4;

        if (is_Call_Core_3_support_4)
        {
            Get_Call_Core_3_support_4();
        }
        else
        {
            Lose_Call_Core_3_support_4();
        }
    }
    /// <summary>
    /// Grows the magazine, adds a cooldown bonus and passes a negative attack speed value (-10 by
    /// default).
    /// </summary>
    public void Get_Call_Core_3_support_4()
    {
		DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("WolfHowling");

		show_Core_3_support_4 = true;

		IncreaseBatterySize(core_3_support_4_add_battery_value);
        CombatFomulas.Add_coolDown_up(core_3_support_4_cooldown);

		CombatFomulas.Add_atk_speed_bonus_up(core_3_support_4_atkSpeedPenalty);
	}
    public void Lose_Call_Core_3_support_4()
    {
        show_Core_3_support_4 = false;
    }

    public virtual void Call_Core_3_legend_on_off()
    {
        if (!Application.isPlaying)
        {
            return;
        }

        is_Call_Core_3_legend =!is_Call_Core_3_legend;

        if (is_Call_Core_3_legend)
        {
            Get_Call_Core_3_legend();
        }
        else
        {
            Lose_Call_Core_3_legend();
        }
    }
    /// <summary>
    /// Adds a wolf cooldown modifier through CombatFomulas.Add_wolf_coolDown_up.
    /// </summary>
    public void Get_Call_Core_3_legend()
    {
		DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("WolfHowling");
		show_Core_3_legend = true;

        CombatFomulas.Add_wolf_coolDown_up(call_core_3_legend_cooldown_percentage);
    }
    public void Lose_Call_Core_3_legend()
    {
        show_Core_3_legend = false;
    }
    #endregion

    #region 보조능력 3
    /// <summary>
    /// The flag toggled here is what WeaponUse reads to fire back shots; Get_ and Lose_ only update
    /// the inspector mirror.
    /// </summary>
    public virtual void Support_3_level_1_on_off()
    {
        if (!Application.isPlaying)
        {
            return;
        }

        is_support_3_level_1 = !is_support_3_level_1;

        if (is_support_3_level_1)
        {
            Get_support_3_level_1();
        }
        else
        {
            Lose_support_3_level_1();
        }
    }
    public void Get_support_3_level_1()
    {
        show_support_3_level_1 = true;
    }
    public void Lose_support_3_level_1()
    {
        show_support_3_level_1 = false;
    }

    /// <summary>
    /// Same pattern for side shots: WeaponUse reads is_support_3_level_2.
    /// </summary>
    public virtual void Support_3_level_2_on_off()
    {
        if (!Application.isPlaying)
        {
            return;
        }

        is_support_3_level_2 = !is_support_3_level_2;

        if (is_support_3_level_2)
        {
            Get_support_3_level_2();
        }
        else
        {
            Lose_support_3_level_2();
        }
    }

    public void Get_support_3_level_2()
    {
        show_support_3_level_2 = true;
    }

    public void Lose_support_3_level_2()
    {
        show_support_3_level_2 = false;
    }
    #endregion

    #region Reload
    public virtual void Reload_sub_1_1_on_off()
    {
        if (!Application.isPlaying)
        {
            return;
        }

        is_Reload_sub_1_1 =! is_Reload_sub_1_1;

        if (is_Reload_sub_1_1)
        {
            Get_Reload_sub_1_1();
        }
        else
        {
            Lose_Reload_sub_1_1();
        }
    }
    /// <summary>
    /// Subscribes Get_reload_buff to the character's upgrade reload-start delegate;
    /// Lose_Reload_sub_1_1 unsubscribes it.
    /// </summary>
    public void Get_Reload_sub_1_1()
    {
        show_Reload_sub_1_1 = true;

        Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.Upgrade_delegate_reload_start += Get_reload_buff;
    }
    public void Lose_Reload_sub_1_1()
    {
        show_Reload_sub_1_1 = false;

        Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.Upgrade_delegate_reload_start -= Get_reload_buff;
    }

    public void Get_reload_buff(Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter player)
    {
        StartCoroutine(Active_reload_damage_up_buff(player));
    }
    /// <summary>
    /// If the buff is already running, resets its display and the shared timer and exits, so the
    /// first coroutine keeps running for a fresh SpeedUp_buff_duration. Otherwise it adds the
    /// attack speed modifier, counts frame time until the timer passes the duration (3 seconds by
    /// default), then removes the modifier and clears the state.
    /// </summary>
    public IEnumerator Active_reload_damage_up_buff(Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter player)
    {
        if (activated_sub_1_1_SpeedUp_buff)
        {
            sub_1_1_buff.ResetBuff();
            reload_sub_1_1_timer = 0;
            yield break;
        }

        sub_1_1_buff = BuffPanel.instance.DisplayDurationBuff(SpeedUp_buff_duration, "WGU_101");

        Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.atkSpeedUpFeedbacks?.PlayFeedbacks();
        Reload_sub_1_1_atkSpeed_up_modifier = CombatFomulas.Add_atk_speed_bonus_up(Reload_sub_1_1_atkSpeed_up_value);
        activated_sub_1_1_SpeedUp_buff = true;
        while (reload_sub_1_1_timer <= SpeedUp_buff_duration)
        {
            reload_sub_1_1_timer += Time.deltaTime;
            yield return null;
        }
        sub_1_1_buff = null;
        CombatFomulas.Remove_atk_speed_bonus_up(Reload_sub_1_1_atkSpeed_up_modifier);
        activated_sub_1_1_SpeedUp_buff = false;
        reload_sub_1_1_timer = 0;
    }

    public virtual void Reload_sub_1_2_on_off()
    {
        if (!Application.isPlaying)
        {
            return;
        }

        is_Reload_sub_1_2 =! is_Reload_sub_1_2;

        if (is_Reload_sub_1_2)
        {
            Get_Reload_sub_1_2();
        }
        else
        {
            Lose_Reload_sub_1_2();
        }
    }
    /// <summary>
    /// Subscribes to reload start and creates a countdown buff entry that Activate_Sub_1_2 updates.
    /// </summary>
    public void Get_Reload_sub_1_2()
    {
        show_Reload_sub_1_2 = true;

        Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.Upgrade_delegate_reload_start += Activate_Sub_1_2;
        sub_1_2_buffObj = BuffPanel.instance.DisplayNoDurationBuff("WGU_102", true);
    }
    public void Lose_Reload_sub_1_2()
    {
        show_Reload_sub_1_2 = false;

        Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.Upgrade_delegate_reload_start -= Activate_Sub_1_2;
    }

    /// <summary>
    /// Every reload_sub_1_2_batteryCount reload starts shrink the magazine by one, with a floor of
    /// 1; nothing is counted once it is already 1. Example: a magazine of 12 drops to 11 after 100
    /// reloads.
    /// </summary>
    public void Activate_Sub_1_2(Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter player)
    {
        if (MagazineSize <= 1)
        {
            return;
        }

        reload_sub_1_2_currentCount++;

        if (reload_sub_1_2_currentCount >= reload_sub_1_2_batteryCount)
        {
            reload_sub_1_2_get_count++;
            MagazineSize--;
            reload_sub_1_2_currentCount = 0;

            if (MagazineSize <= 0)
            {
                MagazineSize = 1;
            }
        }

        sub_1_2_buffObj.SetCheckCount(reload_sub_1_2_currentCount, reload_sub_1_2_batteryCount, reload_sub_1_2_get_count);
    }

    public virtual void Reload_sub_1_3_on_off()
    {
        if (!Application.isPlaying)
        {
            return;
        }

        is_Reload_sub_1_3 =! is_Reload_sub_1_3;

        if (is_Reload_sub_1_3)
        {
            Get_Reload_sub_1_3();
        }
        else
        {
            Lose_Reload_sub_1_3();
        }
    }
    /// <summary>
    /// Listens on the normal reload-start delegate, not the upgrade one used by the other reload
    /// upgrades.
    /// </summary>
    public void Get_Reload_sub_1_3()
    {
        show_Reload_sub_1_3 = true;

        Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.Normal_delegate_reload_start += Activate_Sub_1_3;
        sub_1_3_buffObj = BuffPanel.instance.DisplayNoDurationBuff("WGU_103", true);
    }
    public void Lose_Reload_sub_1_3()
    {
        show_Reload_sub_1_3 = false;

        Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.Normal_delegate_reload_start -= Activate_Sub_1_3;
    }

    /// <summary>
    /// Every sub_1_3_stackCount reload starts add one to the magazine; with the default 3, six
    /// reloads add 2.
    /// </summary>
    public void Activate_Sub_1_3(Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter player)
    {
        sub_1_3_stack++;

        if (sub_1_3_stack >= sub_1_3_stackCount)
        {
            sub_1_3_get_stack++;
            IncreaseBatterySize(1);
            sub_1_3_stack = 0;
        }

        sub_1_3_buffObj.SetCheckCount(sub_1_3_stack, sub_1_3_stackCount, sub_1_3_get_stack);
    }
    #endregion

    #region Data
    public virtual void Bullet_sub_2_1_on_off()
    {
        if (!Application.isPlaying)
        {
            return;
        }

        is_Bullet_sub_2_1 =! is_Bullet_sub_2_1;

        if (is_Bullet_sub_2_1)
        {
            Get_Bullet_sub_2_1();
        }
        else
        {
            Lose_Bullet_sub_2_1();
        }
    }
    /// <summary>
    /// Stores the speed modifier so Lose_Bullet_sub_2_1 can remove it.
    /// </summary>
    public void Get_Bullet_sub_2_1()
    {
        show_Bullet_sub_2_1 = true;
        sub_2_1_bullet_speed_modifier = CombatFomulas.Add_projectile_speed_up(Bullet_sub_2_1_bullet_speed_up_value);
    }
    public void Lose_Bullet_sub_2_1()
    {
        show_Bullet_sub_2_1 = false;
        CombatFomulas.Remove_projectile_speed_up(sub_2_1_bullet_speed_modifier);
    }

    public virtual void Bullet_sub_2_2_on_off()
    {
        if (!Application.isPlaying)
        {
            return;
        }

        is_Bullet_sub_2_2 =! is_Bullet_sub_2_2;

        if (is_Bullet_sub_2_2)
        {
            Get_Bullet_sub_2_2();
        }
        else
        {
            Lose_Bullet_sub_2_2();
        }
    }
    /// <summary>
    /// Only sets the inspector mirror; fury itself is turned on and off by the health check in
    /// Update.
    /// </summary>
    public void Get_Bullet_sub_2_2()
    {
        show_Bullet_sub_2_2 = true;
    }
    /// <summary>
    /// Ends fury if active so the bounce or pierce level it added is given back.
    /// </summary>
    public void Lose_Bullet_sub_2_2()
    {
        show_Bullet_sub_2_2 = false;
        if (is_fury)
        {
            Lose_fury();
        }
    }

    /// <summary>
    /// Adds a projectile speed modifier each call without keeping it, so these bonuses stack.
    /// </summary>
    public void Get_gun_loop_1()
    {
        CombatFomulas.Add_projectile_speed_up(gauntlet_loop_increase_bullet_speed);
    }

    /// <summary>
    /// Each call adds one piece; reaching the required count wraps to 0 and grants one skill gem.
    /// Example with 4 per gem: 9 calls give 2 gems and 1 piece. The buff entry is created on the
    /// first call and updated afterwards.
    /// </summary>
    public void Get_gun_loop_2()
    {
        gun_loop_2_spell_gem_current_piece++;
        if (gun_loop_2_spell_gem_current_piece >= gun_loop_2_spell_need_count)
        {
            gun_loop_2_spell_gem_current_piece = 0;
            get_gem_count++;
            CombatFomulas.Add_skillGemBonus_amounts(1);
        }
        if (gun_loop_2_spell_gem_buff == null)
        {
            gun_loop_2_spell_gem_buff = BuffPanel.instance.DisplayNoDurationBuff("WGU_138", true);
            gun_loop_2_spell_gem_buff.SetCheckCount(gun_loop_2_spell_gem_current_piece, gun_loop_2_spell_need_count, get_gem_count);
        }
        else
        {
            gun_loop_2_spell_gem_buff.SetCheckCount(gun_loop_2_spell_gem_current_piece, gun_loop_2_spell_need_count, get_gem_count);
        }
    }

    public void Get_gun_loop_3()
    {
        // Integer Random.Range excludes its upper bound, so 0, 1 and 2 each come up about one time
        // in three.
        var tempValue = UnityEngine.Random.Range(0, 3);
        if (tempValue == 0)
        {
            CombatFomulas.Physical_attack_bonus_modifier(gun_loop_3_value);
        }
        else if (tempValue == 1)
        {
            CombatFomulas.Elemental_attack_bonus_modifier(gun_loop_3_value);
        }
        else if (tempValue == 2)
        {
            CombatFomulas.Call_attack_bonus_modifier(gun_loop_3_value);
        }
    }

    public void Get_gun_loop_4()
    {
        gun_loop_4_count++;
        CombatFomulas.Add_health_bonus_up(gun_loop_4_health_value);
    }

    /// <summary>
    /// Raises whichever of bounce or pierce is higher; a tie goes to pierce. Example: bounce 2 and
    /// pierce 1 raises bounce to 3. The choice is saved in fury_raised_bounce for Lose_fury.
    /// </summary>
    public void Get_fury()
    {
        if (is_fury)
        {
            return;
        }
        Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.furyParticle.SetActive(true);
        fury_raised_bounce = bounce_level > pierce_level;
        if (bounce_level > pierce_level)
        {
            Level_up_Bounce();
        }
        else
        {
            Level_up_pierce();
        }
        is_fury = true;
    }

    /// <summary>
    /// Lowers the level chosen by Get_fury and hides the fury particle.
    /// </summary>
    public void Lose_fury()
	{
        if (fury_raised_bounce)
        {
            Level_down_bounce();
        }
        else
        {
            Level_down_pierce();
        }
        Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.furyParticle.SetActive(false);
        is_fury = false;
    }

    public virtual void Bullet_sub_2_3_on_off()
    {
        if (!Application.isPlaying)
        {
            return;
        }

        is_Bullet_sub_2_3 = !is_Bullet_sub_2_3;

        if (is_Bullet_sub_2_3)
        {
            Get_Bullet_sub_2_3();
        }
        else
        {
            Lose_Bullet_sub_2_3();
        }
    }
    public void Get_Bullet_sub_2_3()
    {
    }
    public void Lose_Bullet_sub_2_3()
    {
    }

    /// <summary>
    /// Creates the summon damage modifier only if none is stored, and shows the same particle
    /// object fury uses.
    /// </summary>
    public void Get_vitality()
	{
        if (is_vitality)
        {
            return;
        }

        if(vitallity_modifier == null)
        vitallity_modifier = CombatFomulas.Call_attack_bonus_modifier(vitality_summon_damage_percentage);
        Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.furyParticle.SetActive(true);
        
        is_vitality = true;
    }

    /// <summary>
    /// Removes and forgets the stored modifier, then hides the shared particle.
    /// </summary>
    public void Lose_vitality()
	{
        if (is_vitality)
        {
            if(vitallity_modifier != null)
        { 
        CombatFomulas.Remove_Call_attack_bonus_modifier(vitallity_modifier);
                vitallity_modifier = null;
        }
        Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.furyParticle.SetActive(false);
        is_vitality = false;
        }
    }

    /// <summary>
    /// The only effect of this flag in the weapon is that Setting_projectile clears
    /// projectile.sniper while it is off.
    /// </summary>
    public virtual void Snipe_level_1_on_off()
    {
        if (!Application.isPlaying)
        {
            return;
        }
        else
        {
            isSnipe_level_1 = !isSnipe_level_1;

            if (isSnipe_level_1)
            {
                show_snipe_upgrade_level_1 = true;
            }
            else
            {
                show_snipe_upgrade_level_1 = false;
            }
        }
    }

    /// <summary>
    /// Toggling the fan weapon's large caliber happens only when turning the upgrade on.
    /// </summary>
    public virtual void LargeCaliber_level_1_on_off()
    {
        if (!Application.isPlaying)
        {
            return;
        }
        else
        {
            isLargeCaliber_level_1 = !isLargeCaliber_level_1;

            if (isLargeCaliber_level_1)
            {
                Get_large_caliber_level_1();
                if (isFan_Bullet_core_1_support_2)
				{
                    Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.fan_weapon.LargeCaliber_level_1_on_off();
                }
                
            }
            else
            {
                Lose_large_caliber_level_1();
            }
        }
    }

	/// <summary>
	/// Setter keeps show_largeCaliber_upgrade_level_1 in step with the flag.
	/// </summary>
	public bool isLargeCaliber_level_1
	{
		get { return _isLargeCaliber_level_1; }
		set { _isLargeCaliber_level_1 = value; show_largeCaliber_upgrade_level_1 = value; }
	}

	/// <summary>
	/// Large caliber enables ModifyMovementWhileAttacking; the projectile scale is applied at spawn
	/// time.
	/// </summary>
	public void Get_large_caliber_level_1()
    {
        ModifyMovementWhileAttacking = true;
    }

    public void Lose_large_caliber_level_1()
	{
        ModifyMovementWhileAttacking = false;
    }
    #endregion

    #region 기타 함수
	/// <summary>
	/// Scales gun_damage by a percentage, rounded with Mathf.RoundToInt, which sends halves to the
	/// even integer. Example: 60 with 20 adds 12 for 72; a negative percentage lowers damage.
	/// </summary>
	public void Plasma_bullet_damage_percentage(int damage)
    {
        float percent = gun_damage * damage * 0.01f;

        gun_damage += Mathf.RoundToInt(percent);
    }

    public void Plasma_bullet_damage_value(int value)
    {
        gun_damage += value;
    }
    #endregion
    /// <summary>
    /// Pooled projectiles keep whatever the last shot left, so most settings are written in both
    /// the on and off case. Called for main, back and side shots alike, before the object is
    /// activated.
    /// </summary>
    protected override void Setting_projectile(Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_projectile projectile)
    {
        // Default hit particle first, then the fire core overrides it, so the order of these two
        // writes matters.
        projectile.custom_damageOnTouch.hitParticle_onMe_Pooler = Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.gunHitParticlePooler;

        if (isGatlingShot_core_2_3)
        {
            projectile.custom_damageOnTouch.hitParticle_onMe_Pooler = Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.fireHitParticlePooler;
        }

        if (_is_ShotGun_core_1_1)
        {
            projectile.LifeTime = shotgun_bullet_lifetime;
            projectile.origin_lifetime = shotgun_bullet_lifetime;
        }   

        if (_is_ShotGun_core_1_4)
        {
            projectile.custom_damageOnTouch.excute_on = true;
            projectile.custom_damageOnTouch.excute_percentage = core_1_4_excute_value;
        }
        else if (!_is_ShotGun_core_1_4)
        {
            projectile.custom_damageOnTouch.excute_on = false;
        }

        // Also copies gun_damage to the character's myWeaponDamage on every spawn.
        Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.myWeaponDamage = gun_damage;
        projectile.custom_damageOnTouch.DamageCaused = gun_damage;

        // Projectile health works as a hit budget equal to 1 plus the bounce level plus the pierce
        // level, counting 0 for whichever is off. Examples: no upgrades give 1; bounce 2 alone
        // gives 3; pierce 1 with bounce 1 gives 3; both at 3 give 7.
        projectile.is_bouncy = _is_Bouncy;
        if (!_is_Bouncy)
        {
            projectile._health.MaximumHealth = 1;
            projectile._health.InitialHealth = 1;
            projectile._health.CurrentHealth = 1;
        }
        else if (bounce_level == 1)
        {
            projectile.AmountOfBounces = new Vector2Int(1, 1);
            projectile._bouncesLeft = 1;
            projectile._health.MaximumHealth = 2;
            projectile._health.InitialHealth = 2;
            projectile._health.CurrentHealth = 2;
        }
        else if (bounce_level == 2)
        {
            projectile.AmountOfBounces = new Vector2Int(2, 2);
            projectile._bouncesLeft = 2;
            projectile._health.MaximumHealth = 3;
            projectile._health.InitialHealth = 3;
            projectile._health.CurrentHealth = 3;
        }
        else if (bounce_level == 3)
        {
            projectile.AmountOfBounces = new Vector2Int(3, 3);
            projectile._bouncesLeft = 3;
            projectile._health.MaximumHealth = 4;
            projectile._health.InitialHealth = 4;
            projectile._health.CurrentHealth = 4;
        }

        if (_is_Pierce)
        {
            projectile.Get_pierce();
            if (pierce_level == 1)
            {
                if (_is_Bouncy)
                {
                    if (bounce_level == 1)
                    {
                        projectile._health.MaximumHealth = 3;
                        projectile._health.InitialHealth = 3;
                        projectile._health.CurrentHealth = 3;
                    }
                    else if (bounce_level == 2)
                    {
                        projectile._health.MaximumHealth = 4;
                        projectile._health.InitialHealth = 4;
                        projectile._health.CurrentHealth = 4;
                    }
                    else if (bounce_level == 3)
                    {
                        projectile._health.MaximumHealth = 5;
                        projectile._health.InitialHealth = 5;
                        projectile._health.CurrentHealth = 5;
                    }
                }
                else
                {
                    projectile._health.MaximumHealth = 2;
                    projectile._health.InitialHealth = 2;
                    projectile._health.CurrentHealth = 2;
                }
            }
            else if (pierce_level == 2)
            {
                if (_is_Bouncy)
                {
                    if (bounce_level == 1)
                    {
                        projectile._health.MaximumHealth = 4;
                        projectile._health.InitialHealth = 4;
                        projectile._health.CurrentHealth = 4;
                    }
                    else if (bounce_level == 2)
                    {
                        projectile._health.MaximumHealth = 5;
                        projectile._health.InitialHealth = 5;
                        projectile._health.CurrentHealth = 5;
                    }
                    else if (bounce_level == 3)
                    {
                        projectile._health.MaximumHealth = 6;
                        projectile._health.InitialHealth = 6;
                        projectile._health.CurrentHealth = 6;
                    }
                }
                else
                {
                    projectile._health.MaximumHealth = 3;
                    projectile._health.InitialHealth = 3;
                    projectile._health.CurrentHealth = 3;
                }
            }
            else if (pierce_level == 3)
            {
                if (_is_Bouncy)
                {
                    if (bounce_level == 1)
                    {
                        projectile._health.MaximumHealth = 5;
                        projectile._health.InitialHealth = 5;
                        projectile._health.CurrentHealth = 5;
                    }
                    else if (bounce_level == 2)
                    {
                        projectile._health.MaximumHealth = 6;
                        projectile._health.InitialHealth = 6;
                        projectile._health.CurrentHealth = 6;
                    }
                    else if (bounce_level == 3)
                    {
                        projectile._health.MaximumHealth = 7;
                        projectile._health.InitialHealth = 7;
                        projectile._health.CurrentHealth = 7;
                    }
                }
                else
                {
                    projectile._health.MaximumHealth = 4;
                    projectile._health.InitialHealth = 4;
                    projectile._health.CurrentHealth = 4;
                }
            }
        }
        else
        {
            projectile.Lose_pierce();
        }

        // Turning stigma off only clears projectiles whose stigma_level is 1.
        if (_isStigmaShot_core_2_2)
        {
            projectile.stigma_level = stigma_level;
            projectile.Get_stigma();
        }
        else if (!_isStigmaShot_core_2_2)
        {
            if(projectile.stigma_level == 1)
			{
                projectile.stigma_level = 0;
                projectile.Lose_stigma();
            }
        }

        if (isGatlingShot_core_2_3)
        {
            projectile.Get_burn();
        }
        else
        {
            projectile.Lose_burn();
        }

        if (!isSnipe_level_1)
        {
            projectile.sniper = false;
        }

        // Poison is switched on while the poison addon weapon exists; this method does not switch
        // it back off.
        if(Addon_manager.instance.addon_Poison_Core_1_PoisonWeapon != null && (!projectile.custom_damageOnTouch.is_poison))
        {
            projectile.custom_damageOnTouch.is_poison = true;
        }
    }

    /// <summary>
    /// Fetches a pooled bullet, positions and configures it, then aims it inside the spread fan.
    /// Returns null when the pool has nothing to give and throws when the object lacks
    /// MMPoolableObject.
    /// </summary>
    public override GameObject SpawnProjectile(Vector3 spawnPosition, int projectileIndex, int totalProjectiles, bool triggerObjectActivation = true)
    {
        GameObject nextGameObject = null;

        // A bullet is always taken from the main pooler first; stigma, then fire, replace it, and
        // the replaced object is not activated.
        nextGameObject = ObjectPooler.GetPooledGameObject();

        if (_isStigmaShot_core_2_2)
        {
            nextGameObject = stigma_bullet_pooler.GetPooledGameObject();
        }
        else if (isGatlingShot_core_2_3)
        {
            nextGameObject = fire_bullet_pooler.GetPooledGameObject();
        }

        // mandatory checks
        if (nextGameObject == null) { return null; }
        if (nextGameObject.GetComponent<MMPoolableObject>() == null)
        {
            throw new Exception(gameObject.name + " is trying to spawn objects that don't have a PoolableObject component.");
        }

        // we position the object
        nextGameObject.transform.position = spawnPosition;
        // A configured spawn transform overrides the passed spawn position.
        if (_projectileSpawnTransform != null)
        {
            nextGameObject.transform.position = _projectileSpawnTransform.position;
        }

        // we set its direction
        Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_projectile projectile = nextGameObject.GetComponent<Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_projectile>();
        if (projectile != null)
        {
            projectile.SetWeapon(this);
            if (Owner != null)
            {
                projectile.SetOwner(Owner.gameObject);
            }
            projectile.gun_script = this;
        }

        // Setting_projectile runs before SetActive, so the bullet is already configured when it
        // activates.
        Setting_projectile(projectile);
        nextGameObject.gameObject.SetActive(true);

        if (isLargeCaliber_level_1)
        {
            nextGameObject.transform.localScale = large_caliber_size;
        }

        if (projectile != null)
        {
            // Even spacing: Remap spreads indices 0..total-1 from -Spread to +Spread. Example: 3
            // bullets with Spread.z 18 get -18, 0 and +18 degrees; a single bullet flies straight.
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
                    // In 2D the shot follows the weapon's right axis, negated when Flipped.
                    Vector3 newDirection = spread * transform.right * (Flipped ? -1 : 1);
                    if (Owner.Orientation2D != null)
                    {
                        projectile.SetDirection(newDirection, transform.rotation, Owner.Orientation2D.IsFacingRight);
                    }
                    else
                    {
                        projectile.SetDirection(newDirection, transform.rotation, true);
                    }
                }
            }
            // The spread angle is multiplied into the weapon's own rotation, so later bullets in
            // the same shot start from the already turned weapon.
            if (RotateWeaponOnSpread)
            {
                transform.rotation = transform.rotation * spread;
            }
        }

        // we activate the object
        if (triggerObjectActivation)
        {
            if (nextGameObject.GetComponent<MMPoolableObject>() != null)
            {
                nextGameObject.GetComponent<MMPoolableObject>().TriggerOnSpawnComplete();
            }
        }

        // we return the object
        return nextGameObject;
    }

    //추가 발사체 생성
    public GameObject Spawn_back_Projectile(Vector3 spawnPosition, int projectileIndex, int totalProjectiles, bool triggerObjectActivation = true)
    {
        GameObject nextGameObject = null;

        nextGameObject = backShot_bullet_pooler.GetPooledGameObject();

        // mandatory checks
        if (nextGameObject == null) { return null; }
        if (nextGameObject.GetComponent<MMPoolableObject>() == null)
        {
            throw new Exception(gameObject.name + " is trying to spawn objects that don't have a PoolableObject component.");
        }

        // we position the object
        nextGameObject.transform.position = spawnPosition;
        if (_projectileSpawnTransform != null)
        {
            nextGameObject.transform.position = _projectileSpawnTransform.position;
        }

        // we set its direction
        Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_projectile projectile = nextGameObject.GetComponent<Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_projectile>();
        if (projectile != null)
        {
            projectile.SetWeapon(this);
            if (Owner != null)
            {
                projectile.SetOwner(Owner.gameObject);
            }
            projectile.gun_script = this;
        }

        Setting_projectile(projectile);
        nextGameObject.gameObject.SetActive(true);

        if (isLargeCaliber_level_1)
        {
            nextGameObject.transform.localScale = large_caliber_size;
        }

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
                    Vector3 newDirection = spread * transform.right * (Flipped ? 1 : -1);
                    if (Owner.Orientation2D != null)
                    {
                        projectile.SetDirection(newDirection, transform.rotation, Owner.Orientation2D.IsFacingRight);
                    }
                    else
                    {
                        projectile.SetDirection(newDirection, transform.rotation, true);
                    }
                }
            }
            if (RotateWeaponOnSpread)
            {
                transform.rotation = transform.rotation * spread;
            }
        }

        // we activate the object
        if (triggerObjectActivation)
        {
            if (nextGameObject.GetComponent<MMPoolableObject>() != null)
            {
                nextGameObject.GetComponent<MMPoolableObject>().TriggerOnSpawnComplete();
            }
        }

        // we return the object
        return nextGameObject;
    }

    //추가 발사체 생성
    public GameObject Spawn_right_Projectile(Vector3 spawnPosition, int projectileIndex, int totalProjectiles, bool triggerObjectActivation = true)
    {
        GameObject nextGameObject = null;

        nextGameObject = backShot_bullet_pooler.GetPooledGameObject();

        // mandatory checks
        if (nextGameObject == null) { return null; }
        if (nextGameObject.GetComponent<MMPoolableObject>() == null)
        {
            throw new Exception(gameObject.name + " is trying to spawn objects that don't have a PoolableObject component.");
        }

        // we position the object
        nextGameObject.transform.position = spawnPosition;
        if (_projectileSpawnTransform != null)
        {
            nextGameObject.transform.position = _projectileSpawnTransform.position;
        }

        // we set its direction
        Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_projectile projectile = nextGameObject.GetComponent<Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_projectile>();
        if (projectile != null)
        {
            projectile.SetWeapon(this);
            if (Owner != null)
            {
                projectile.SetOwner(Owner.gameObject);
            }
            projectile.gun_script = this;
        }

        Setting_projectile(projectile);
        nextGameObject.gameObject.SetActive(true);

        if (isLargeCaliber_level_1)
        {
            nextGameObject.transform.localScale = large_caliber_size;
        }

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
                    Vector3 newDirection = spread * transform.up * (Flipped ? 1 : -1);
                    if (Owner.Orientation2D != null)
                    {
                        projectile.SetDirection(newDirection, transform.rotation, Owner.Orientation2D.IsFacingRight);
                    }
                    else
                    {
                        projectile.SetDirection(newDirection, transform.rotation, true);
                    }
                }
            }
            if (RotateWeaponOnSpread)
            {
                transform.rotation = transform.rotation * spread;
            }
        }

        // we activate the object
        if (triggerObjectActivation)
        {
            if (nextGameObject.GetComponent<MMPoolableObject>() != null)
            {
                nextGameObject.GetComponent<MMPoolableObject>().TriggerOnSpawnComplete();
            }
        }

        // we return the object
        return nextGameObject;
    }

    //추가 발사체 생성
    public GameObject Spawn_left_Projectile(Vector3 spawnPosition, int projectileIndex, int totalProjectiles, bool triggerObjectActivation = true)
    {
        GameObject nextGameObject = backShot_bullet_pooler.GetPooledGameObject();

        // mandatory checks
        if (nextGameObject == null) { return null; }
        if (nextGameObject.GetComponent<MMPoolableObject>() == null)
        {
            throw new Exception(gameObject.name + " is trying to spawn objects that don't have a PoolableObject component.");
        }

        // we position the object
        nextGameObject.transform.position = spawnPosition;
        if (_projectileSpawnTransform != null)
        {
            nextGameObject.transform.position = _projectileSpawnTransform.position;
        }

        // we set its direction
        Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_projectile projectile = nextGameObject.GetComponent<Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_projectile>();
        if (projectile != null)
        {
            projectile.SetWeapon(this);
            if (Owner != null)
            {
                projectile.SetOwner(Owner.gameObject);
            }
            projectile.gun_script = this;
        }

        Setting_projectile(projectile);
        nextGameObject.gameObject.SetActive(true);

        if (isLargeCaliber_level_1)
        {
            nextGameObject.transform.localScale = large_caliber_size;
        }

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
                    Vector3 newDirection = spread * transform.up * (Flipped ? -1 : 1);
                    if (Owner.Orientation2D != null)
                    {
                        projectile.SetDirection(newDirection, transform.rotation, Owner.Orientation2D.IsFacingRight);
                    }
                    else
                    {
                        projectile.SetDirection(newDirection, transform.rotation, true);
                    }
                }
            }
            if (RotateWeaponOnSpread)
            {
                transform.rotation = transform.rotation * spread;
            }
        }

        // we activate the object
        if (triggerObjectActivation)
        {
            if (nextGameObject.GetComponent<MMPoolableObject>() != null)
            {
                nextGameObject.GetComponent<MMPoolableObject>().TriggerOnSpawnComplete();
            }
        }

        // we return the object
        return nextGameObject;
    }

    /// <summary>
    /// Recomputes derived weapon values from stat bases and character bonuses; several upgrades
    /// only take effect once this runs.
    /// </summary>
    public override void Setting_values()
    {
        base.Setting_values();
        var attackPercentage = Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.character_status_base.atk_speed_bonus.Value;
        // A zero or negative attack speed bonus is raised to 0.1 so the division below stays
        // finite. Example: attack_speed 2 and bonus 1.5 give TimeBetweenUses 1/3 second.
        if (attackPercentage <= 0)
		{
            attackPercentage = 0.1f;
		}
        TimeBetweenUses = 1f / (attack_speed.Value * attackPercentage);

        ReloadTime = 1f / (reload_time.Value * Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.character_status_base.reloadSpeed_bonus.Value);

        gunBulletNums = initialGunBulletNums
            + (int)Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.character_status_base.projectile_amounts_bonus.Value;

        Set_projectilePerShot_num(gunBulletNums);
        // Spread widens by 9 degrees per extra bullet: 4 bullets give 27, fanned from -27 to +27.
        // This overwrites any Spread set by Add_spread_up or by WeaponUse.
        var temp = (gunBulletNums - 1) * 9;

        Spread = new Vector3(0, 0, temp);
        initialSpread = new Vector3(0, 0, temp);

        // wolfNum, wolfShootTime and the fan count are refreshed here from their bases plus
        // bonuses.
        wolfNum = initialWolfNum + (int)Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.character_status_base.call_amounts_bonus.Value;

        wolfShootTime = CombatFomulas.Get_wolf_Cooldown_time(initialWolfShootTime);

        fan_bullet_amounts = initial_fanBulletAmounts +
            (int)Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.character_status_base.projectile_amounts_bonus.Value;
    }

    /// <summary>
    /// Converts a percentage to a fraction and adds it as PercentAdd to spread_size, with this
    /// weapon as the source. Example: base 10 with 50 becomes 15, written into Spread.z.
    /// </summary>
    public StatModifier Add_spread_up(float percentage)
    {
        percentage /= 100;
        StatModifier mod1 = new StatModifier(percentage, StatModType.PercentAdd, this);
        spread_size.AddModifier(mod1);

        Spread = new Vector3(0, 0, spread_size.Value);

        return mod1;
    }
    /// <summary>
    /// Removes the given modifier and writes the recomputed spread_size into Spread.z.
    /// </summary>
    public void Remove_spread_up(StatModifier mod)
    {
        spread_size.RemoveModifier(mod);

        Spread = new Vector3(0, 0, spread_size.Value);
    }
    /// <summary>
    /// Adds a PercentAdd knockback modifier without a source; the caller must keep the returned
    /// modifier to remove it later.
    /// </summary>
    public StatModifier Add_knockback(float percentage)
    {
        percentage /= 100;
        StatModifier mod1 = new StatModifier(percentage, StatModType.PercentAdd);
        knockback_value.AddModifier(mod1);

        return mod1;
    }

    public void Remove_knockback(StatModifier modifier)
    {
        knockback_value.RemoveModifier(modifier);
    }
}
