/*
 * Drives a hammer weapon that does three jobs: it fires its base projectile, it slams down a
 * scaled damage zone after a short delay, and it builds turrets around the player when a reload
 * starts or when the first attack finds none. Spawned turrets are held in three index-aligned
 * lists of objects, turret scripts and health components, capped by max_turret_num and counted by
 * current_spawned_turret_count. Each turret fires through three delegate slots, and the upgrade
 * toggles rewrite those slots to swap plain bullets for spikes, fireballs, lasers or summoned
 * units. Initialization must run first, because it captures the rate and count baselines that
 * Setting_values later rebuilds from character status bonuses. Timed buffs run as coroutines whose
 * flag and timer fields make a repeat trigger refresh the running buff, so a second modifier is
 * not added while one is active.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Dorsatra.Roguelike.TopDown_Custom;
using DarkTonic.MasterAudio;
using DG.Tweening;
using MoreMountains.Feedbacks;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using MMTopDown = MoreMountains.TopDownEngine;

/// <summary>
/// Magazine handling, the reload cycle and the TimeBetweenUses, ReloadTime and MagazineSize fields
/// come from the base weapon. WeaponUse and ReloadWeapon add turret work here and then hand control
/// back to the base versions.
/// </summary>
public class Weapon_hammer : TopDown_Custom_ProjectileWeapon {
    [MMInspectorGroup("피드백", true, 10)]
    public bool is_feedback = false;
    /// <summary>
    /// Played at the start of every summon volley in Spawn_summon_projectile, and only when a
    /// feedback asset is assigned.
    /// </summary>
    public MMFeedbacks summon_dodobot_feedback;

    /// <summary>
    /// Delay before a slam lands. Slam copies initial_slam_time into it on every run, so
    /// initial_slam_time is the value that sets the delay, which is 0.3 seconds by default.
    /// </summary>
    float slam_time;
    float initial_slam_time = 0.3f;
    /// <summary>
    /// Uses per second and reloads per second, captured once in Initialization as the reciprocals
    /// of the inspector TimeBetweenUses and ReloadTime. Setting_values multiplies them by status
    /// bonuses and inverts the result again. Recapturing them after Setting_values has rewritten
    /// those fields would build bonuses into the baseline.
    /// </summary>
    float attack_speed;
    float reload_time;
    /// <summary>
    /// Panel entry with no duration that shows spawned turrets against the cap. It is created only
    /// outside the lobby scene and stays null there, which is why Setting_values checks for null
    /// and Spawn_turret skips it in the lobby.
    /// </summary>
    BuffObject Turret_buff_panel;
    public int turret_guide_off_curret_count;
    public int turret_guide_off_count = 3;

    /// <summary>
    /// Seconds between Turret_position_checker sweeps, each of which asks every tracked turret to
    /// correct its position.
    /// </summary>
    public float turret_position_check_time = 1;

    WaitForSeconds turret_position_check_wfs;

    /// <summary>
    /// Per-turret firing slots, each invoked with the turret that fires. Initialization adds plain
    /// physical bullets to all three slots. The other Set_*_shoot_action methods null a slot before
    /// adding, which replaces every earlier handler. Set_physical_shoot_action only adds, so
    /// running it twice makes each invocation fire two volleys.
    /// </summary>
    public System.Action<Custom_turret> First_shoot_action;
    public System.Action<Custom_turret> Second_shoot_action;
    public System.Action<Custom_turret> Third_shoot_action;

    /// <summary>
    /// Firing slots for copy drones. Set_copy_drone_turret_action adds spike shots without
    /// clearing, so every call adds one more handler to each of the three slots.
    /// </summary>
    public System.Action<Turret_copy_weapon> First_drone_shoot_action;
    public System.Action<Turret_copy_weapon> Second_drone_shoot_action;
    public System.Action<Turret_copy_weapon> Third_drone_shoot_action;

    /// <summary>
    /// Turret instances come from turret_pooler. Every other pooler here supplies a projectile,
    /// damage zone, effect or summoned unit that the firing and wave coroutines position, configure
    /// and activate.
    /// </summary>
    [MMInspectorGroup("터렛 풀", true, 10)]

    public MMSimpleObjectPooler turret_pooler;
    public MMSimpleObjectPooler turret_fire_explosion_pooler;
    /// <summary>
    /// Private poolers are looked up by name under the scene's Global_pools object during
    /// Initialization. This happens only while Addon_manager.instance exists and only for poolers
    /// that are still unassigned.
    /// </summary>
    MMSimpleObjectPooler physical_projectile_pooler;
    public MMSimpleObjectPooler spike_hit_particle_pooler;
    public MMSimpleObjectPooler spike_physical_projectile_pooler;
    /// <summary>
    /// hammer_damage_zone_pooler and hammer_damage_zone_particle_pooler are pulled together on
    /// every slam, and both objects get the same position and scale.
    /// </summary>
    public MMSimpleObjectPooler hammer_damage_zone_pooler;
    public MMSimpleObjectPooler spike_bomb_damage_zone_pooler;
    public MMSimpleObjectPooler hammer_damage_zone_particle_pooler;
    /// <summary>
    /// Line renderers drawn from the hammer to each turret while a magnet coroutine pulls turrets
    /// in.
    /// </summary>
    public MMSimpleObjectPooler hammer_magnetic_line_pooler;
    public MMSimpleObjectPooler spike_copy_drone_projectile_pooler;
    MMSimpleObjectPooler elemental_fireball_projectile_pooler;
    MMSimpleObjectPooler turret_fireball_explosion_pooler;
    MMSimpleObjectPooler blue_lightning_pooler;
    MMSimpleObjectPooler blue_lightning_hit_pooler;
    /// <summary>
    /// Wave poolers used by the elemental support waves. When the elemental legend is active,
    /// fire_upgrade_wave_pooler replaces fire_wave_pooler on the counted shot.
    /// </summary>
    public MMSimpleObjectPooler elemental_wave_pooler;
    public MMSimpleObjectPooler fire_wave_pooler;
    public MMSimpleObjectPooler fire_upgrade_wave_pooler;
    public MMSimpleObjectPooler lightning_wave_pooler;
    public MMSimpleObjectPooler lightning_projectile_particle_pooler;
    MMSimpleObjectPooler monkey_pooler;
    MMSimpleObjectPooler monkey_explosion_pooler;
    /// <summary>
    /// Legend summon unit and its explosion. Summon_legend_living draws from this pool only for the
    /// main summon turret.
    /// </summary>
    public MMSimpleObjectPooler legend_monkey_pooler;
    public MMSimpleObjectPooler legend_monkey_explosion_pooler;

    /// <summary>
    /// Percentage added to the slam zone scale on top of the character range bonus; a value of 20
    /// makes the zone 1.2 times its status-based size. Values of 30 or more also stop the small
    /// shake feedback from playing on each slam.
    /// </summary>
    public int hammer_range_bonus;
    public MMFeedbacks hammer_shake_feedbacks;
    public MMFeedbacks hammer_big_shake_feedbacks;

    /// <summary>
    /// Damage written into each pooled slam zone as it spawns. Turret loop 3 and Add_hammer_damage
    /// add to it, and nothing in this class lowers it.
    /// </summary>
    [MMInspectorGroup("해머 속성", true, 10)]
    public int hammer_damage = 30;
    /// <summary>
    /// The three lists are kept index-aligned. Every Spawn_turret path adds an object, its
    /// Custom_turret and its Hammer_turret_health in the same order, and clears or removes them
    /// together, so index i in each list refers to the same turret.
    /// </summary>
    public List<GameObject> spawned_turrets = new List<GameObject>();
    public List<Custom_turret> spawned_turret_scripts = new List<Custom_turret>();
    public List<Hammer_turret_health> spawned_turret_health = new List<Hammer_turret_health>();
    public int pierce_level = 1;
    public float shootRoutine = 1;
    float initialShootRoutine = 1;
    /// <summary>
    /// Interval between turret attack calls. Initialization overwrites initial_attackRoutine_term
    /// with the inspector value of attackRoutine_term, and Setting_values then divides that
    /// baseline by the turret attack speed bonus. The resulting WaitForSeconds also spaces the
    /// flickers in Chain_angry.
    /// </summary>
    public float attackRoutine_term = 0.45f;
    public float initial_attackRoutine_term = 0.45f;
    /// <summary>
    /// Pause between shots in one physical volley. It is cached as bullet_term_wfs during
    /// Initialization, so changing bullet_term later has no effect until that wait object is
    /// rebuilt.
    /// </summary>
    public float bullet_term = 0.14f;
    public float guide_off_time = 0.7f;

    [MMInspectorGroup("터렛 속성", true, 10)]

    public LayerMask spikeHammer_target;
    /// <summary>
    /// The slam zone and its particle spawn here, and the magnet coroutines pull turrets toward
    /// this point.
    /// </summary>
    public Transform hammer_damage_zone_spawn_transform;

    /// <summary>
    /// Turret cap, rebuilt by Setting_values as initial_turret_max_num plus the character
    /// turret_num_bonus. Legend and loop upgrades raise only the baseline, so the cap moves at the
    /// next Setting_values. current_spawned_turret_count grows in Spawn_turret until it reaches the
    /// cap, then holds while older turrets are replaced.
    /// </summary>
    public int max_turret_num = 0;
    public int initial_turret_max_num = 0;
    public int current_spawned_turret_count = 0;
    /// <summary>
    /// Damage and shots per volley for plain physical bullets. Setting_values rebuilds the amount
    /// as the Initialization baseline plus projectile_amounts_bonus.
    /// </summary>
    public int turret_physical_projectile_damage;
    public int turret_physical_projectile_amounts;
    int initial_turret_physical_projectile_amounts;

    /// <summary>
    /// Laser shots per elemental volley. Setting_values rebuilds this count the same way, and
    /// elemental 2_4 raises its baseline.
    /// </summary>
    public int turret_elemental_projectile_amounts;
    int initial_turret_elemental_projectile_amounts;

    /// <summary>
    /// Read by Setting_spike_projectile to decide whether each spike projectile gets pierce and two
    /// health points.
    /// </summary>
    public bool is_pierce_projectile = false;
    /// <summary>
    /// 본체 슈팅 코루틴 텀
    /// </summary>
    /// 
    WaitForSeconds shootRoutineWfs;

    public GameObject lightning_attacker;
    public GameObject upgrade_chain_lightning_attacker;

    // Gprojectile 텀
    public WaitForSeconds attack_RoutineWfs;

    public WaitForSeconds bullet_term_wfs;

    /// <summary>
    /// Each upgrade below is a bool flag paired with an inspector button that names its *_on_off
    /// method. That method works only in play mode; it flips the flag and calls the matching Get_
    /// method when the flag turns on. Physical 1_1 replaces the first firing slot with spike
    /// volleys.
    /// </summary>
    [MMInspectorGroup("물리 터렛", true, 10)]
    /// <summary>
    /// 물리 노드 1 : 튼튼한 스파이크 => 다음 발사시에 해머가 스파이크 형식으로 튀어나온다는 정보가 새겨짐 
    /// </summary> 
    /// 
    [HeaderAttribute("물리 터렛 core_1")]
    [MMInspectorButton("Physical_turret_1_1_on_off")]
    public bool _isPhysical_turret_1_1;
    /// <summary>
    /// Damage given to every spike projectile, whether fired in a plain volley or a radial burst.
    /// </summary>
    public int turret_physical_spike_projectile_damage;
    /// <summary>
    /// 물리 노드 1_1 : 스파이크 범위 증가 
    /// </summary>
    /// 
    [HeaderAttribute("물리 터렛 core_1_2")]
    [MMInspectorButton("Physical_turret_1_2_on_off")]
    public bool _isPhysical_turret_1_2;
    /// <summary>
    /// Percentage handed to CombatFomulas.Add_atk_range_up each time physical 1_2 is gained.
    /// </summary>
    public int turret_1_2_range_bonus = 10;
    /// <summary>
    /// 물리 노드 1_2 : 스파이크 투사체의 관통 능력이 생김
    /// </summary>
    /// 
    [HeaderAttribute("물리 터렛 core_1_3")]
    [MMInspectorButton("Physical_turret_1_3_on_off")]
    public bool _isPhysical_turret_1_3;
    /// <summary>
    /// Physical 1_4 swaps the first slot to the radial spike burst.
    /// upgradedPhysicalTurretProjectileAmounts plus projectile_amounts_bonus sets how many spikes
    /// one burst fires.
    /// </summary>
    [HeaderAttribute("물리 터렛 core_1_4")]
    [MMInspectorButton("Physical_turret_1_4_on_off")]
    public bool _isPhysical_turret_1_4;
    public int upgradedPhysicalTurretProjectileAmounts;

    /// <summary>
    /// With physical support 1 on, turrets deal spike_damage on contact and get an outline and hit
    /// guide. They can be knocked back unless lightning waves are active. The slam zone also hits
    /// the Turret layer, and the hammer's own projectile uses AddForce knockback.
    /// </summary>
    [MMInspectorGroup("물리 터렛 서포트", true, 10)]

    /// <summary>
    /// 물리 터렛 서포트 1_1 : 스파이크 충돌 대미지 증폭  //
    /// </summary>
    /// 
    [HeaderAttribute("물리 터렛 core_1_support_1")]
    [MMInspectorButton("Physical_turret_1_support_1_on_off")]
    public bool _isPhysical_turret_1_support_1;

    /// <summary>
    /// Contact damage written into every turret's DamageOnTouch. Support 1_3 adds
    /// added_spike_damage to it each time it is gained.
    /// </summary>
    public int spike_damage;
    /// <summary>
    /// Seconds a turret spike stays out before Spike_off retracts it.
    /// </summary>
    public float spike_duration_time;
    public int physical_turret_1_support_1_damage_up_value;
    /// <summary>
    /// 물리 터렛 서포트 1_2 : 돈튼튼 스파이크 무게감 줄어듦  //
    /// </summary>
    /// 
    [HeaderAttribute("물리 터렛 core_1_support_2")]
    [MMInspectorButton("Physical_turret_1_support_2_on_off")]
    public bool _isPhysical_turret_1_support_2;
    /// <summary>
    /// Rigidbody masses for turrets under support 1_2 and support 1_3. Set_turrets_weight and
    /// Spawn_turret assign one of these two values.
    /// </summary>
    public float turret_1_support_2_lose_weight_value = 0.5f;
    /// <summary>
    /// 물리 터렛 서포트 1_3 : 돈튼튼 스파이크 무게감 증가   //
    /// </summary>
    /// 
    [HeaderAttribute("물리 터렛 core_1_support_3")]
    [MMInspectorButton("Physical_turret_1_support_3_on_off")]
    public bool _isPhysical_turret_1_support_3;
    public float turret_1_support_3_gain_weight_value = 1.5f;
    public int added_spike_damage;
    /// <summary>
    /// 물리 터렛 서포트 1_4 : 돈튼튼 스파이크 폭발 등장
    /// </summary>
    /// 
    [HeaderAttribute("물리 터렛 core_1_support_4")]
    [MMInspectorButton("Physical_turret_1_support_4_on_off")]
    public bool _isPhysical_turret_1_support_4;
    /// <summary>
    /// Once a turret's hit count reaches physical_turret_1_support_4_on_count, its spike turns into
    /// a bomb. After spike_exposion_time seconds the spike retracts, throws flakes and spawns a
    /// zone dealing physical_turret_1_support_4_spike_bomb_damage.
    /// </summary>
    public int physical_turret_1_support_4_on_count = 2;
    public float spike_exposion_time = 1.2f;
    public int physical_turret_1_support_4_spike_bomb_damage;
    public int spike_bomb_flake_damage;
    /// <summary>
    /// 물리 터렛 레전드 : 최대 포탑 개수 +1   //
    /// </summary>
    /// 
    [HeaderAttribute("물리 터렛 core_1_legend")]
    [MMInspectorButton("Physical_turret_legend_on_off")]
    public bool _isPhysical_legend;
    /// <summary>
    /// Added to initial_turret_max_num once each time the physical legend is gained.
    /// </summary>
    public int physical_legend_added_max_turret_num = 1;
    /// <summary>
    /// 원소 노드
    /// </summary>
    [MMInspectorButton("Elemental_turret_2_1_on_off")]
    [HeaderAttribute("원소 터렛 core_2_1")]
    [MMInspectorGroup("원소 터렛", true, 10)]
    public bool _isElemental_turret_2_1;

    public int electric_bounce_max_num;
    public LayerMask electric_target;
    public int elemental_2_1_damage = 15;
    public float electric_range = 6;
    /// <summary>
    /// Elemental 2_2 puts fireballs in the second slot and marks the build as fireball-based.
    /// Set_all_elemental_shoot_action reads that mark to pick fireballs over lasers for all three
    /// slots.
    /// </summary>
    [HeaderAttribute("원소 터렛 core_2_2")]
    [MMInspectorButton("Elemental_turret_2_2_on_off")]
    public bool _isElemental_turret_2_2;
    public int elemental_turret_2_2_fireball_damage;
    public int elemental_turret_2_3_add_bounce_num;
    public bool is_fire_ball_build;
    /// <summary>
    /// Seconds a fireball takes to arc to its landing point.
    /// </summary>
    public float fireball_fly_duration = 1;
    /// <summary>
    /// Fireballs per volley while elemental 2_4 is off, to which projectile_amounts_bonus is added.
    /// </summary>
    public int fireBallCount = 1;

    [MMInspectorButton("Elemental_turret_2_3_on_off")]
    [HeaderAttribute("원소 터렛 core_2_3")]
    public bool _isElemental_turret_2_3;

    /// <summary>
    /// Elemental 2_4 raises the laser count baseline and switches fireball volleys to
    /// level_4_fireBallCount.
    /// </summary>
    [HeaderAttribute("원소 터렛 core_2_4")]
    [MMInspectorButton("Elemental_turret_2_4_on_off")]
    /// <summary>
    /// 원소 노드 2 : 원소 터렛의 투사체 발사 개수 증가 / 발사 속도 증가 
    /// </summary>
    /// 
    public bool _isElemental_turret_2_4;

    /// <summary>
    /// level_4_wfs is created only when 2_4 is gained. Until then it is null, and yielding null in
    /// the fireball and laser loops waits a single frame between shots instead of level_4_term.
    /// </summary>
    public int level_4_fireBallCount;
    public float level_4_term = 0.1f;
    public int level_4_lightningBoltAddedCount;
    WaitForSeconds level_4_wfs;
    /// <summary>
    /// Elemental support 1 makes On_turret_elemental_wave release elemental_wave_count zones spaced
    /// elemental_wave_term apart. It also adds the soul-code attack speed bonus when that is
    /// active, and lets the slam zone hit the Turret layer.
    /// </summary>
    [HeaderAttribute("원소 터렛 core_2_support_1")]
    [MMInspectorButton("Elemental_turret_2_support_1_on_off")]
    [MMInspectorGroup("원소 터렛 서포트", true, 10)]

    /// <summary>
    /// 원소 노드 2-1 : 원소 파동을 추가로 발사 
    /// </summary>
    public bool _isElemental_turret_2_support_1;
    /// <summary>
    /// elemental_wave_wfs is built in Get_Elemental_turret_2_support_1, so a change to the term
    /// only applies after that call runs again.
    /// </summary>
    public int elemental_wave_damage;
    public int elemental_wave_count = 1;
    int initial_elemental_wave_count = 1;
    public float elemental_wave_term = 0.3f;
    WaitForSeconds elemental_wave_wfs;

    /// <summary>
    /// 원소 노드 2-2 : 화염 파동 발사
    /// </summary>
    /// 
    [HeaderAttribute("원소 터렛 core_2_support_2")]
    [MMInspectorButton("Elemental_turret_2_support_2_on_off")]
    public bool _isElemental_turret_2_support_2;
    /// <summary>
    /// Fire support 2 waves. On_turret_elemental_wave prefers them over lightning waves and plain
    /// elemental waves.
    /// </summary>
    public int fire_wave_damage;
    public int fire_wave_count = 1;
    int initial_fire_wave_count = 1;
    public float fire_wave_term = 0.3f;
    WaitForSeconds fire_wave_wfs;

    [MMInspectorButton("Elemental_turret_2_support_3_on_off")]
    [HeaderAttribute("원소 터렛 core_2_support_3")]
    /// <summary>
    /// 원소 노드 2-3 : 번개 파동 발사 
    /// </summary>
    /// 
    public bool _isElemental_turret_2_support_3;
    /// <summary>
    /// Zones in one lightning line. Setting_values rebuilds the count from the Initialization
    /// baseline plus projectile_amounts_bonus, and lightning_wave_wfs exists only after support 3
    /// is gained.
    /// </summary>
    int initial_lightning_wave_count;
    public int lightning_wave_count = 5;
    public float lightning_wave_term = 0.05f;
    WaitForSeconds lightning_wave_wfs;
    public int lightning_wave_damage;

    /// <summary>
    /// Values for the support 4 buff run by On_fire_hammer_buff: percentage bonuses to attack speed
    /// and move speed lasting fire_hammer_buff_duration seconds. The modifiers are stored so the
    /// coroutine can remove exactly what it added.
    /// </summary>
    [HeaderAttribute("원소 터렛 core_2_support_4")]
    [MMInspectorButton("Elemental_turret_2_support_4_on_off")]
    /// <summary>
    /// 원소 노드 2-4 : 원소 포탑 파괴 시 해머의 버프 
    /// </summary>
    /// 
    public bool _isElemental_turret_2_support_4;
    public int turret_2_support_4_atk_speed_bonus = 30;
    public int turret_2_support_4_move_speed_bonus = 20;
    Kryz.CharacterStats.StatModifier fire_hammer_atk_speed_modifier, fire_hammer_move_speed_modifier;
    public float fire_hammer_timer = 0;
    public float fire_hammer_buff_duration = 3;
    BuffObject fire_hammer_buff;
    public bool is_fire_hammer_buff_on = false;

    /// <summary>
    /// The elemental legend upgrades every upgrade_wave_shoot_count-th wave call of a turret. Fire
    /// waves then use the upgraded pool, and lightning waves become three arcs of count_per_line
    /// zones placed interval_ang degrees apart at radius upgrade_lightning_range.
    /// </summary>
    [MMInspectorButton("Elemental_turret_legend_on_off")]
    [HeaderAttribute("원소 터렛 core_2_legend")]

    /// <summary>
    /// 원소 전설 노드 : 원소 파동을 특정 횟수마다 강화된 발사체로 만들어 방사형으로 발사
    /// </summary>
    /// 
    public bool _isElemental_legend;
    public int upgrade_wave_shoot_count = 5;
    public float interval_ang = 36;
    public int count_per_line = 7;
    public int upgrade_lightning_range = 3;

    /// <summary>
    /// Summon 3_1 puts unit summons in the third firing slot. Each summoned unit deals
    /// monkey_touch_damage on contact, plus the soul-code bonus when that is active.
    /// </summary>
    [MMInspectorButton("Summon_turret_3_1_on_off")]
    [MMInspectorGroup("소환 터렛", true, 10)]

    [HeaderAttribute("소환 터렛 core_3_1")]
    public bool _isSummon_turret_3_1;
    public int monkey_touch_damage = 20;

    [HeaderAttribute("소환 터렛 core_3_2")]
    [MMInspectorButton("Summon_turret_3_2_on_off")]
    public bool _isSummon_turret_3_2;
    public float summon_3_2_movement_up_percentage;

    /// <summary>
    /// Support 3_3 buff: a percentage attack speed modifier that Get_3_3_buff holds for
    /// turret_3_3_duration seconds. Its timer and flag fields are shared across calls.
    /// </summary>
    [HeaderAttribute("소환 터렛 core_3_3")]
    [MMInspectorButton("Summon_turret_3_3_on_off")]
    public bool _isSummon_turret_3_3;
    public float turret_3_3_atk_speed_bonus_percentage = 25;
    public Kryz.CharacterStats.StatModifier turret_3_3_atk_speed_modifier;
    public bool is_turret_3_3_buff_on = false;
    public float turret_3_3_timer = 0;
    public float turret_3_3_duration = 3;
    BuffObject turret_3_3_buff;

    /// <summary>
    /// Added to the summon amount baseline when 3_4 is gained; the live turret_summon_amounts picks
    /// it up at the next Setting_values.
    /// </summary>
    [HeaderAttribute("소환 터렛 core_3_4")]
    [MMInspectorButton("Summon_turret_3_4_on_off")]
    public bool _isSummon_turret_3_4;
    public int summon_turret_3_4_added_monkey_amount = 1;

    /// <summary>
    /// Summon support 1 gives summoned units bomb damage and lets the slam zone hit the
    /// Hitable_summon layer. Setting_values rebuilds turret_summon_amounts from its baseline plus
    /// call_amounts_bonus.
    /// </summary>
    [MMInspectorButton("Summon_turret_3_support_1_on_off")]
    [HeaderAttribute("소환 터렛 core_3_support_1")]
    [MMInspectorGroup("소환 터렛 서포트", true, 10)]

    public bool _isSummon_turret_3_support_1;
    public int turret_summon_amounts = 1;
    int initial_turret_summon_amounts = 1;
    public int monkey_bomb_damage = 40;

    [MMInspectorButton("Summon_turret_3_support_2_on_off")]
    [HeaderAttribute("소환 터렛 core_3_support_2")]
    public bool _isSummon_turret_3_support_2;
    public float turret_3_support_2_gold_drop_chance = 5;

    /// <summary>
    /// Summon support 3 makes each slam search pulling_range for colliders on the pulling layer. It
    /// also spawns summons within summon_distance of the player instead of the turret.
    /// pulling_timer bounds Hurricane_timer.
    /// </summary>
    [MMInspectorButton("Summon_turret_3_support_3_on_off")]
    [HeaderAttribute("소환 터렛 core_3_support_3")]
    public bool _isSummon_turret_3_support_3;
    public LayerMask turret_3_support_3_pulling_layer;
    public float summon_distance = 6;
    public float pulling_range = 8;
    public float pulling_value = 0.27f;
    public float pulling_timer = 4;

    [MMInspectorButton("Summon_turret_3_support_4_on_off")]
    [HeaderAttribute("소환 터렛 core_3_support_4")]
    public bool _isSummon_turret_3_support_4;

    /// <summary>
    /// The summon legend marks one random turret as main and up to two others as supports. Once at
    /// least three turrets exist, the main turret summons the legend unit. That unit's touch and
    /// explosion damage grow by damage_multiplier_percentage for every point of turret cap above
    /// three.
    /// </summary>
    [MMInspectorButton("Summon_turret_legend_on_off")]
    [HeaderAttribute("소환 터렛 core_3_legend")]
    public bool _isSummon_legend;
    public int legend_summon_bot_damage;
    public int legend_bot_explosion_damage;
    public int damage_multiplier_percentage;

    /// <summary>
    /// Turret support 1_1 scales MagazineSize by support_1_1_battery_decrease_percentage each time
    /// it is gained. It also lets a slam pull one random turret through the magnet.
    /// </summary>
    [HeaderAttribute("터렛_서포트_1_1")]
    [MMInspectorButton("Turret_support_1_1_on_off")]
    [MMInspectorGroup("터렛_서포트_1", true, 10)]

    public bool _turret_support_1_1;
    public int support_1_1_battery_decrease_percentage = 50;

    /// <summary>
    /// Percentage added through CombatFomulas.Add_hammer_turret_atk_speed_modifier each time turret
    /// support 1_2 turns on.
    /// </summary>
    [HeaderAttribute("터렛_서포트_1_2")]
    [MMInspectorButton("Turret_support_1_2_on_off")]
    public bool _turret_support_1_2;
    public float support_1_2_atk_speed_bonus = 20;

    /// <summary>
    /// Support 1_3 shows magnet_vfx, pulls every turret on every magnetic_on_count-th slam, and
    /// puts Spawn_turret into rebuild mode. Both magnet coroutines share magnetic_curret_count,
    /// magnet_timer and magnet_on, so a pull in progress blocks another from starting.
    /// </summary>
    [MMInspectorButton("Turret_support_1_3_on_off")]
    [HeaderAttribute("터렛_서포트_1_3")]
    public bool _turret_support_1_3;
    public int magnetic_on_count = 3;
    public int magnetic_curret_count;
    public float magnet_timer;
    public bool magnet_on;
    public Transform magnet_hammer_pos;
    public GameObject magnet_vfx;
    public float magnetic_time = 0.5f;
    /// <summary>
    /// Support 2_1 widens the slam by hammer_support_2_1_range_value percent. The cached 0.3-second
    /// wait spaces the two hit events in On_double_turret_hitted_event.
    /// </summary>
    [MMInspectorGroup("터렛_서포트_2", true, 10)]

    [HeaderAttribute("터렛_서포트_2_1")]
    [MMInspectorButton("Turret_support_2_1_on_off")]
    public bool _turret_support_2_1;
    public int hammer_support_2_1_range_value = 20;
    WaitForSeconds double_turret_event_wfs = new WaitForSeconds(0.3f);

    [HeaderAttribute("터렛_서포트_2_2")]
    [MMInspectorButton("Turret_support_2_2_on_off")]
    public bool _turret_support_2_2;

    /// <summary>
    /// Support 2_3 buff: a physical attack bonus modifier held for support_2_3_duration seconds. A
    /// repeat trigger refreshes it instead of stacking a second modifier.
    /// </summary>
    [HeaderAttribute("터렛_서포트_2_3")]
    [MMInspectorButton("Turret_support_2_3_on_off")]
    public bool _turret_support_2_3;
    public float turret_support_2_3_physical_damage_bonus = 30;
    public Kryz.CharacterStats.StatModifier support_2_3_physical_damage_modifier;
    public float support_2_3_timer = 0;
    public float support_2_3_duration = 3;
    public BuffObject support_2_3_buff;
    public bool is_support_2_3_on = false;

    /// <summary>
    /// Loop 1 progress. Activate_turret_loop counts devices here and grants one extra turret to the
    /// baseline each time the count reaches turret_max_device_count. get_turret_count totals those
    /// grants for the panel.
    /// </summary>
    [HeaderAttribute("터렛_루프_1_포탑갯수")]
    [MMInspectorButton("Turret_loop_1_on_off")]
    int turret_curret_device_count;
    public int turret_max_device_count = 3;
    public int get_turret_count;

    // 루프 게이지 표시해줄꺼임 ㅇㅇ 
    BuffObject turret_loop;

    /// <summary>
    /// Loop 2 grants a temporary turret attack speed buff on every reload start. The private value
    /// starts at 20 and grows by the bonus value with each repeat pickup.
    /// </summary>
    [HeaderAttribute("터렛_루프_2_장전시_포탑공속")]
    [MMInspectorButton("Get_turret_loop_2")]
    public int turret_loop_2_count;
    private float turret_loop_2_atk_speed_up_value = 20;
    public float turret_loop_2_atk_speed_up_bonus_value = 20;
    public float turret_loop_2_timer;
    public float turret_loop_2_time = 4;
    public BuffObject turret_loop_2_buff;
    bool is_turret_loop_2_on;
    bool is_get_turret_loop_2;

    /// <summary>
    /// Loop 3 adds turret_loop_3_hammer_damage to hammer damage, and loop 4 adds
    /// turret_loop_4_range_bonus to the slam range percentage.
    /// </summary>
    [MMInspectorButton("Get_turret_loop_3")]
    [HeaderAttribute("터렛_루프_3_망치_데미지")]
    public int turret_loop_3_count;
    public int turret_loop_3_hammer_damage;

    [HeaderAttribute("터렛_루프_4_망치_범위")]
    [MMInspectorButton("Get_turret_loop_4")]
    public int turret_loop_4_count;
    public int turret_loop_4_range_bonus;

    Vector3 summon_point;
    Vector3 legend_spawn_pos;

    protected Vector3[] start_dirs = new Vector3[3];
    /// <summary>
    /// Entry point for the slam. Slam runs as a coroutine so the damage zone can appear after a
    /// delay.
    /// </summary>
    public void Slam_start()
    {
        StartCoroutine(Slam());
    }
    /// <summary>
    /// Counts frame time until slam_time has passed, then spawns the damage zone and plays the slam
    /// sound; at 60 frames per second the 0.3-second delay takes about 18 frames. Overlapping calls
    /// each run their own timer and each spawn a separate zone.
    /// </summary>
    public IEnumerator Slam()
    {
        // 망치 소환 타이밍을 맞추기 위해 지정한 딜레이만큼 슬램을 딜레이시킴
        float slam_timer = 0;
        slam_time = initial_slam_time;
        while (slam_timer < slam_time) {
            slam_timer += Time.deltaTime;
            yield return null;
        }

        Shoot_hammer_damage_zone();
        MasterAudio.PlaySoundAndForget("Hammerring");
    }
    /// <summary>
    /// Destroys every enabled turret when the weapon is disabled. The tracking lists and
    /// current_spawned_turret_count keep their contents and value.
    /// </summary>
    void OnDisable()
    {
        for (int i = 0; i < spawned_turret_scripts.Count; i++) {
            if (spawned_turret_scripts[i].enabled) {
                spawned_turret_scripts[i].Destroy_turret();
            }
        }
    }
    /// <summary>
    /// The turret position checker is started only outside the lobby scene.
    /// </summary>
    void OnEnable()
    {
        if (SceneManager.GetActiveScene().name != "Lobby_scene") {
            StartCoroutine(Turret_position_checker());
        }
    }
    /// <summary>
    /// Accumulates frame time. Once the total reaches turret_position_check_time, it calls
    /// Find_correct_pos on every tracked turret and restarts the count, looping for as long as the
    /// coroutine runs.
    /// </summary>
    IEnumerator Turret_position_checker()
    {
        float timer = 0;
        while (true) {
            timer += Time.deltaTime;
            yield return null;

            if (timer >= turret_position_check_time) {
                for (int i = 0; i < spawned_turret_scripts.Count; i++) {
                    spawned_turret_scripts[i].Find_correct_pos();
                }
                timer = 0;
            }
        }
    }

    /// <summary>
    /// 무기 가동했을때
    /// </summary>
    protected override void TurnWeaponOn()
    {
        base.TurnWeaponOn();
    }
    /// <summary>
    /// 리로드 할때
    /// </summary>
    protected override void ReloadWeapon()
    {
        if (SceneManager.GetActiveScene().name != "Lobby_scene") {
            if (Infinity_mode_game_manager.instance.is_test) {
                if (CurrentAmmoLoaded != 0) {
                    Spawn_turret(TopDown_custom_myCharacter.instance);
                }
            }
        }
        base.ReloadWeapon();
    }
    /// <summary>
    /// 무기 그만둘때
    /// </summary>
    public override void TurnWeaponOff()
    {
        base.TurnWeaponOff();
    }
    /// <summary>
    /// 무기 공격
    /// </summary>
    public override void WeaponUse()
    {
        if (current_spawned_turret_count == 0) {
            Spawn_turret(TopDown_custom_myCharacter.instance);
            Spawn_turret(TopDown_custom_myCharacter.instance);
        }
        // The critical chance stat is truncated to an int before the roll.
        if (CombatFomulas.IsCritical((int)TopDown_custom_myCharacter.character_status_base.critical_chance.Value) == true) {
            Roguelike_character_event.Trigger(Roguelike_character_event_type.Attack_crticial);
        }
        base.WeaponUse();

    }
    /// <summary>
    /// Spawns the hammer's own shot. It takes an object from ObjectPooler, places it at the spawn
    /// transform when one is set, binds the weapon and owner, and activates it. It then turns the
    /// shot by a spread rotation and tells the pool that spawning has finished.
    /// </summary>
    public override GameObject SpawnProjectile(Vector3 spawnPosition, int projectileIndex, int totalProjectiles, bool triggerObjectActivation = true)
    {
        GameObject nextGameObject = ObjectPooler.GetPooledGameObject();
        // With physical support 1 active, the hammer's own projectile knocks targets back using
        // AddForce.
        if (_isPhysical_turret_1_support_1) {
            nextGameObject.GetComponent<TopDown_Custom_DamageOnTouch>().DamageCausedKnockbackType = DamageOnTouch.KnockbackStyles.AddForce;
        }
        // 투사체가 비면 리턴
        if (nextGameObject == null) { return null; }
        // 프로젝타일이 poolableObject 컴포넌트를 가지고 있지 않으면 에러
        if (nextGameObject.GetComponent<MMPoolableObject>() == null) { throw new Exception(gameObject.name + " is trying to spawn objects that don't have a PoolableObject component."); }
        // 투사체 포지션 설정
        nextGameObject.transform.position = spawnPosition;
        // 만일 프로젝타일 스폰 트랜스폼이 널이 아니면 프로젝타일의 포지션을 트랜스폼 포지션으로 설정
        if (_projectileSpawnTransform != null) { nextGameObject.transform.position = _projectileSpawnTransform.position; }
        // 스폰 프로젝타일 스크립트 얻어옴
        TopDown_custom_projectile spawnedProjectile = nextGameObject.GetComponent<TopDown_custom_projectile>();
        if (spawnedProjectile != null) {
            spawnedProjectile.SetWeapon(this);
            if (Owner != null) {
                spawnedProjectile.SetOwner(Owner.gameObject);
            }
        }
        // 프로젝타일 setactive
        nextGameObject.gameObject.SetActive(true);
        // 스폰된 프로젝타일이 널이 아니면 
        if (spawnedProjectile != null) {
            // 만일 랜덤 스프레드가 true이면 스프레드 설정
            if (RandomSpread) {
                // 이름만보면 랜덤으로 설정해줄거같지만 원하는 각도만큼만 랜덤으로 움직일거고 특정 값을 지정해주는 것은 벡터 speread 변수로 하면된다.
                _randomSpreadDirection.x = UnityEngine.Random.Range(-Spread.x, Spread.x);
                _randomSpreadDirection.y = UnityEngine.Random.Range(-Spread.y, Spread.y);
                _randomSpreadDirection.z = UnityEngine.Random.Range(-Spread.z, Spread.z);
            }
            else if (totalProjectiles > 1) {
                // Even spread: projectileIndex is remapped from the range 0 to totalProjectiles-1
                // onto -Spread to Spread. Three projectiles with Spread.z of 20 therefore get
                // angles of -20, 0 and 20.
                _randomSpreadDirection.x = MMMaths.Remap(projectileIndex, 0, totalProjectiles - 1, -Spread.x, Spread.x);
                _randomSpreadDirection.y = MMMaths.Remap(projectileIndex, 0, totalProjectiles - 1, -Spread.y, Spread.y);
                _randomSpreadDirection.z = MMMaths.Remap(projectileIndex, 0, totalProjectiles - 1, -Spread.z, Spread.z);
            }
            // 스프레드가 아니면 vector3 0으로 설정해서 tranform.forward와 곱해줘도 의미없게 만듬
            else {
                // A single projectile without random spread keeps its base direction unrotated.
                _randomSpreadDirection = Vector3.zero;
            }

            // The spread angles become an Euler rotation that is applied to the base direction.
            Quaternion spread = Quaternion.Euler(_randomSpreadDirection);

            if (Owner == null) {
                spawnedProjectile.SetDirection(spread * transform.forward, transform.rotation, true);
            } else {
                if (Owner.CharacterDimension == Character.CharacterDimensions.Type3D) {
                    spawnedProjectile.SetDirection(spread * transform.forward, transform.rotation, true);
                } else {
                    // For 2D owners the direction is the weapon's right axis, negated when the
                    // weapon is flipped. The facing flag comes from Orientation2D when that
                    // component is present.
                    Vector3 spawnDirection = spread * transform.right * (Flipped ? -1 : 1);
                    if (Owner.Orientation2D != null) {
                        spawnedProjectile.SetDirection(spawnDirection, transform.rotation, Owner.Orientation2D.IsFacingRight);
                    } else {
                        // if no Orientation2D is set, we just apply the rotation and use the projectile's current orientation
                        spawnedProjectile.SetDirection(spawnDirection, transform.rotation, true);
                    }
                }
            }

            // With RotateWeaponOnSpread on, the weapon keeps the extra rotation, so successive
            // projectiles accumulate it.
            if (RotateWeaponOnSpread) {
                this.transform.rotation = this.transform.rotation * spread;
            }
        }
        // 만일 트리거 오브젝트 액티베이션이 트루면 
        if (triggerObjectActivation) {
            // 프로젝타일의 폴러블오브젝트가 널이 아니면 
            if (nextGameObject.GetComponent<MMPoolableObject>() != null) {
                // 폴러블 오브젝트의 스폰 완료를 true로 체인지
                nextGameObject.GetComponent<MMPoolableObject>().TriggerOnSpawnComplete();
            }
        }
        // 프로젝타일 개체 값 반환 ㅇㅇ 
        return nextGameObject;
    }
    /// <summary>
    /// Runs the base setup, registers with Addon_manager, resolves the private poolers and installs
    /// the default physical slots. It then captures every baseline and registers this weapon with
    /// the player. Baselines are read from the current field values, so any upgrade gained before
    /// this call becomes part of the baseline.
    /// </summary>
    public override void Initialization()
    {
        base.Initialization();
        if (Addon_manager.instance) {
            Addon_manager.instance.hammer_script = this;

            if (physical_projectile_pooler == null) {
                physical_projectile_pooler = GameObject.Find("Global_pools").transform.Find("Weapon_turret_physical_proejctile_pool").GetComponent<MMSimpleObjectPooler>();
            }
            if (elemental_fireball_projectile_pooler == null) {
                elemental_fireball_projectile_pooler = GameObject.Find("Global_pools").transform.Find("Weapon_turret_fireball_projectile_pool").GetComponent<MMSimpleObjectPooler>();
            }
            if (blue_lightning_pooler == null) {
                blue_lightning_pooler = GameObject.Find("Global_pools").transform.Find("Weapon_turret_blue_lightning_pool").GetComponent<MMSimpleObjectPooler>();
            }
            if (monkey_pooler == null) {
                monkey_pooler = GameObject.Find("Global_pools").transform.Find("Weapon_turret_living_dead_pool").GetComponent<MMSimpleObjectPooler>();
            }
            if (blue_lightning_hit_pooler == null) {
                blue_lightning_hit_pooler = GameObject.Find("Global_pools").transform.Find("Weapon_turret_blue_lightning_hit_pool").GetComponent<MMSimpleObjectPooler>();
            }
            if (turret_fireball_explosion_pooler == null) {
                turret_fireball_explosion_pooler = GameObject.Find("Global_pools").transform.Find("Weapon_turret_fireball_explosion_pool").GetComponent<MMSimpleObjectPooler>();
            }
        }

        // By default all three slots fire plain physical volleys until an upgrade replaces them.
        Set_physical_shoot_action();

        // 본체가 총을 쏘는 시간
        shootRoutineWfs = new WaitForSeconds(initialShootRoutine);

        // 투사체 발사 호출 시간
        attack_RoutineWfs = new WaitForSeconds(initial_attackRoutine_term);
        bullet_term_wfs = new WaitForSeconds(bullet_term);
        // From here on initial_attackRoutine_term holds the inspector value of attackRoutine_term,
        // which Setting_values treats as the unscaled interval. attack_RoutineWfs above was built
        // from the earlier initial value and is replaced at the next Setting_values.
        initial_attackRoutine_term = attackRoutine_term;

        // Baselines for every count that Setting_values rebuilds. Setting_values adds status
        // bonuses to these stored values, so a later change to a live count is overwritten unless
        // it goes through the baseline field.
        initial_turret_summon_amounts = turret_summon_amounts;
        initial_turret_physical_projectile_amounts = turret_physical_projectile_amounts;
        initial_turret_elemental_projectile_amounts = turret_elemental_projectile_amounts;
        initial_turret_max_num = max_turret_num;
        initial_lightning_wave_count = lightning_wave_count;
        initial_fire_wave_count = fire_wave_count;
        initial_elemental_wave_count = elemental_wave_count;



        // Registers this weapon, its aim component and its movement multiplier on the player
        // instance as the current main weapon.
        TopDown_custom_myCharacter.instance.myCurrentCustomMainWeaponAimScript = this.GetComponent<WeaponAim>();
        TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon = this;
        TopDown_custom_myCharacter.instance.initialMyMainWeaponMoveSpeedModifier = MovementMultiplier;

        // Converted to rates so bonuses can be multiplied in. A TimeBetweenUses of 0.5 gives an
        // attack_speed of 2, and a ReloadTime of 2 gives a reload_time of 0.5.
        attack_speed = 1 / TimeBetweenUses;
        reload_time = 1 / ReloadTime;
        if (SceneManager.GetActiveScene().name != "Lobby_scene") {
            // Outside the lobby, Spawn_turret is subscribed to the player's reload start and the
            // turret count panel is created. The subscription is added on every Initialization
            // call, so a second call would spawn two turrets per reload.
            TopDown_custom_myCharacter.instance.Normal_delegate_reload_start += Spawn_turret;

            Turret_buff_panel = BuffPanel.instance.DisplayNoDurationBuff("ITU_001", true);
        }

    }
    /// <summary>
    /// Recomputes timing, caps and counts from the Initialization baselines and current status
    /// bonuses, then resizes spikes and refreshes the turret panel. For example, attack_speed 2
    /// with an atk_speed_bonus of 1.5 gives a TimeBetweenUses of 1/3, about 0.33 seconds.
    /// </summary>
    public override void Setting_values()
    {
        base.Setting_values();



        float bonus = TopDown_custom_myCharacter.character_status_base.atk_speed_bonus.Value;
        // A zero or negative bonus would divide by zero or give a negative interval, so it is
        // floored at 0.1. With attack_speed 2, that floor means one use every 5 seconds.
        if (bonus <= 0) {
            bonus = 0.1f;
        }
        TimeBetweenUses = 1 / (attack_speed * bonus);
        ReloadTime = 1 / (reload_time * TopDown_custom_myCharacter.character_status_base.reloadSpeed_bonus.Value);

        // Status bonuses are truncated to int, so a projectile bonus of 1.9 adds only one.
        max_turret_num = initial_turret_max_num + (int)TopDown_custom_myCharacter.character_status_base.turret_num_bonus.Value;
        turret_physical_projectile_amounts = initial_turret_physical_projectile_amounts + (int)TopDown_custom_myCharacter.character_status_base.projectile_amounts_bonus.Value;
        turret_elemental_projectile_amounts = initial_turret_elemental_projectile_amounts + (int)TopDown_custom_myCharacter.character_status_base.projectile_amounts_bonus.Value;
        lightning_wave_count = initial_lightning_wave_count + (int)TopDown_custom_myCharacter.character_status_base.projectile_amounts_bonus.Value;
        // Scales the turret attack interval by its own speed bonus. A baseline of 0.45 with
        // turret_atk_speed_bonus 1.5 gives 1 / (2.22 × 1.5), about 0.3 seconds, and the wait
        // object is rebuilt to match.
        attackRoutine_term = 1 / ((1 / initial_attackRoutine_term) * TopDown_custom_myCharacter.character_status_base.turret_atk_speed_bonus.Value);
        attack_RoutineWfs = new WaitForSeconds(attackRoutine_term);

        turret_summon_amounts = initial_turret_summon_amounts + (int)TopDown_custom_myCharacter.character_status_base.call_amounts_bonus.Value;

        Renewal_turrets();
        // The panel is null in the lobby, where Initialization never creates it.
        if (Turret_buff_panel != null) {
            Turret_buff_panel.SetCheckCount(current_spawned_turret_count, max_turret_num);
        }
    }
    /// <summary>
    /// Applies the mass of the active weight support to every tracked turret. Support 1_2 wins when
    /// both supports are on, and with neither on the masses are left unchanged.
    /// </summary>
    public void Set_turrets_weight()
    {
        for (int i = 0; i < spawned_turret_scripts.Count; i++) {
            if (_isPhysical_turret_1_support_2) {
                spawned_turret_scripts[i].turret_rigidbody.mass = turret_1_support_2_lose_weight_value;
            } else if (_isPhysical_turret_1_support_3) {
                spawned_turret_scripts[i].turret_rigidbody.mass = turret_1_support_3_gain_weight_value;
            }
        }

    }
    /// <summary>
    /// 현재 터렛 상태에서 발사한다.
    /// </summary>
    /// 
    public void Spawn_turret(TopDown_custom_myCharacter player)
    {
        MasterAudio.PlaySoundAndForget("BuildTurret");
        if (current_spawned_turret_count >= max_turret_num) {
            // At the cap in rebuild mode the count does not grow. Every enabled turret is
            // destroyed, the lists are cleared, and the same number of turrets is drawn from the
            // pool again.
            if (_turret_support_1_3 || _isSummon_legend) {
                for (int i = 0; i < spawned_turret_scripts.Count; i++) {
                    if (spawned_turret_scripts[i].enabled) {
                        spawned_turret_scripts[i].Destroy_turret();
                    }
                }
                spawned_turrets.Clear();
                spawned_turret_scripts.Clear();
                spawned_turret_health.Clear();
                for (int i = 0; i < current_spawned_turret_count; i++) {
                    // Every branch sets up a new turret in the same order: list entries, mass,
                    // position, back-reference to this weapon, activation, then contact damage and
                    // knockback.
                    GameObject spawned_turret = turret_pooler.GetPooledGameObject();
                    spawned_turrets.Add(spawned_turret);
                    Custom_turret turret_script = spawned_turret.GetComponentInChildren<Custom_turret>(true);
                    spawned_turret_scripts.Add(turret_script);
                    Hammer_turret_health hammer_turret_health = spawned_turret.GetComponent<Hammer_turret_health>();
                    spawned_turret_health.Add(hammer_turret_health);

                    if (_isPhysical_turret_1_support_2) {
                        turret_script.turret_rigidbody.mass = turret_1_support_2_lose_weight_value;
                    } else if (_isPhysical_turret_1_support_3) {
                        turret_script.turret_rigidbody.mass = turret_1_support_3_gain_weight_value;
                    }
                    // Rebuilt turrets land between 3 and 7 units from the player rather than from
                    // the weapon.
                    Vector3 pos = CombatFomulas.Get_random_circle_pos_min_max_nearby_transform(3, 7, TopDown_custom_myCharacter.instance.transform.position);
                    turret_script.hammer_script = this;
                    spawned_turret.transform.position = pos;
                    spawned_turret.SetActive(true);


                    // Contact damage and the hit particle swap apply only under physical support
                    // 1. Knockback is re-enabled on all tracked turrets each iteration, so turrets
                    // already rebuilt are set again.
                    if (_isPhysical_turret_1_support_1) {
                        TopDown_Custom_DamageOnTouch damage_script = spawned_turret.GetComponent<TopDown_Custom_DamageOnTouch>();
                        damage_script.DamageCaused = spike_damage;
                        // The hit particle pooler is replaced only when one is already assigned.
                        if (damage_script.hitparticle_onTarget_pooler) {
                            damage_script.hitparticle_onTarget_pooler = Addon_manager.instance.axeHitParticlePooler;
                        }
                        On_knockback_all_turret();
                    }
                    // The lightning support check runs after the knockback call, so when both
                    // supports are on the turrets end up immune to knockback.
                    if (_isElemental_turret_2_support_3) {
                        Off_knockback_all_turret();
                    }
                }
            } else {
                // Outside rebuild mode at the cap, the oldest turret at index 0 is destroyed and
                // removed from all three lists, and a new turret is appended. With a cap of 3 and
                // turrets A, B and C, the set becomes B, C and D.
                spawned_turret_scripts[0].Destroy_turret();
                spawned_turrets.Remove(spawned_turrets[0]);
                spawned_turret_scripts.Remove(spawned_turret_scripts[0]);
                spawned_turret_health.Remove(spawned_turret_health[0]);
                GameObject spawned_turret = turret_pooler.GetPooledGameObject();
                spawned_turrets.Add(spawned_turret);
                Custom_turret turret_script = spawned_turret.GetComponentInChildren<Custom_turret>(true);
                spawned_turret_scripts.Add(turret_script);
                Hammer_turret_health hammer_turret_health = spawned_turret.GetComponent<Hammer_turret_health>();
                spawned_turret_health.Add(hammer_turret_health);

                if (_isPhysical_turret_1_support_2) {
                    turret_script.turret_rigidbody.mass = turret_1_support_2_lose_weight_value;
                } else if (_isPhysical_turret_1_support_3) {
                    turret_script.turret_rigidbody.mass = turret_1_support_3_gain_weight_value;
                }
                // Integer Random.Range excludes its upper bound, so the radius around the weapon
                // is 3 to 6.
                Vector3 pos = CombatFomulas.Get_random_circle_point_position(UnityEngine.Random.Range(3, 7), this.transform.position);
                turret_script.hammer_script = this;
                spawned_turret.transform.position = pos;
                spawned_turret.SetActive(true);

                if (_isPhysical_turret_1_support_1) {
                    TopDown_Custom_DamageOnTouch damage_script = spawned_turret.GetComponent<TopDown_Custom_DamageOnTouch>();
                    damage_script.DamageCaused = spike_damage;
                }
            }
        } else {
            // Below the cap in rebuild mode the count rises by one first. Then all turrets are
            // destroyed and that many are respawned, so two turrets become three fresh ones.
            if (_turret_support_1_3 || _isSummon_legend) {
                for (int i = 0; i < spawned_turret_scripts.Count; i++) {
                    if (spawned_turret_scripts[i].enabled) {
                        spawned_turret_scripts[i].Destroy_turret();
                    }
                }
                spawned_turrets.Clear();
                spawned_turret_scripts.Clear();
                spawned_turret_health.Clear();

                current_spawned_turret_count++;
                for (int i = 0; i < current_spawned_turret_count; i++) {
                    GameObject spawned_turret = turret_pooler.GetPooledGameObject();
                    spawned_turrets.Add(spawned_turret);
                    Custom_turret turret_script = spawned_turret.GetComponentInChildren<Custom_turret>(true);
                    spawned_turret_scripts.Add(turret_script);
                    Hammer_turret_health hammer_turret_health = spawned_turret.GetComponent<Hammer_turret_health>();
                    spawned_turret_health.Add(hammer_turret_health);

                    // Both mass checks run in this branch, so support 1_3 overrides 1_2 here,
                    // whereas the other branches give 1_2 priority.
                    if (_isPhysical_turret_1_support_2) {
                        turret_script.turret_rigidbody.mass = turret_1_support_2_lose_weight_value;
                    }
                    if (_isPhysical_turret_1_support_3) {
                        turret_script.turret_rigidbody.mass = turret_1_support_3_gain_weight_value;
                    }
                    // Rebuilt turrets below the cap sit 1 to 4 units from the weapon.
                    Vector3 pos = CombatFomulas.Get_random_circle_point_position(UnityEngine.Random.Range(1, 5), this.transform.position);
                    turret_script.hammer_script = this;
                    spawned_turret.transform.position = pos;
                    spawned_turret.SetActive(true);

                    if (_isPhysical_turret_1_support_1) {
                        TopDown_Custom_DamageOnTouch damage_script = spawned_turret.GetComponent<TopDown_Custom_DamageOnTouch>();
                        damage_script.DamageCaused = spike_damage;
                        if (damage_script.hitparticle_onTarget_pooler) {
                            damage_script.hitparticle_onTarget_pooler = Addon_manager.instance.axeHitParticlePooler;
                        }
                        On_knockback_all_turret();
                    }
                    if (_isElemental_turret_2_support_3) {
                        Off_knockback_all_turret();
                    }
                }
            } else {
                // Normal growth: one turret is added and the existing ones are left untouched.
                current_spawned_turret_count++;
                GameObject spawned_turret = turret_pooler.GetPooledGameObject();
                spawned_turrets.Add(spawned_turret);
                Custom_turret turret_script = spawned_turret.GetComponentInChildren<Custom_turret>(true);
                spawned_turret_scripts.Add(turret_script);
                Hammer_turret_health hammer_turret_health = spawned_turret.GetComponent<Hammer_turret_health>();
                spawned_turret_health.Add(hammer_turret_health);

                if (_isPhysical_turret_1_support_1) {
                    TopDown_Custom_DamageOnTouch damage_script = spawned_turret.GetComponent<TopDown_Custom_DamageOnTouch>();
                    damage_script.DamageCaused = spike_damage;
                    if (damage_script.hitparticle_onTarget_pooler) {
                        damage_script.hitparticle_onTarget_pooler = Addon_manager.instance.axeHitParticlePooler;
                    }
                    On_knockback_all_turret();
                }
                if (_isElemental_turret_2_support_3) {
                    Off_knockback_all_turret();
                }
                Vector3 pos = TopDown_custom_myCharacter.instance.transform.position;
                // Outside the lobby the turret lands 3 to 6 units from the weapon. In the lobby it
                // is offset 3 to 6 units on both x and y from the player, with z set to 0.
                if (SceneManager.GetActiveScene().name != "Lobby_scene") {
                    // 반경 3에서 6사이의 랜덤 포지션 리턴을 받음
                    pos = CombatFomulas.Get_random_circle_point_position(UnityEngine.Random.Range(3, 7), this.transform.position);
                } else {
                    pos = new Vector3(TopDown_custom_myCharacter.instance.transform.position.x
                        + UnityEngine.Random.Range(3, 7), TopDown_custom_myCharacter.instance.transform.position.y + UnityEngine.Random.Range(3, 7),
                        0);
                }
                turret_script.hammer_script = this;
                spawned_turret.transform.position = pos;
                spawned_turret.SetActive(true);
            }
        }
        // Legend roles are reset and reassigned after every build. One random turret becomes main,
        // then the first non-main turrets in list order become supports until two are found. With
        // four turrets and the main at index 2, indices 0 and 1 become supports.
        if (_isSummon_legend) {
            for (int i = 0; i < spawned_turret_scripts.Count; i++) {
                spawned_turret_scripts[i].is_main_summon_turret = false;
                spawned_turret_scripts[i].is_support_summon_turret = false;
            }
            spawned_turret_scripts[UnityEngine.Random.Range(0, spawned_turret_scripts.Count)].is_main_summon_turret = true;
            int count = 0;
            for (int i = 0; i < spawned_turret_scripts.Count; i++) {
                if (!spawned_turret_scripts[i].is_main_summon_turret) {
                    spawned_turret_scripts[i].is_support_summon_turret = true;
                    count++;
                }
                // The break is checked after each step, so at most two supports are marked.
                if (count == 2) {
                    break;
                }
            }
        }
        // Outside the lobby the panel shows current_spawned_turret_count against max_turret_num.
        if (SceneManager.GetActiveScene().name != "Lobby_scene") {
            Turret_buff_panel.SetCheckCount(current_spawned_turret_count, max_turret_num);
        }
    }
    /// <summary>
    /// Runs when the soul-code physics hammer is active and physical support 1 is on. Each turret's
    /// spike and damage collider are scaled from their stored originals, so repeated calls do not
    /// compound: a factor of 1.5 on a radius of 2 always gives 3.
    /// </summary>
    public void Renewal_turrets()
    {
        if (SoulCodeManager.Instance.is_physics_hammer) {
            if (_isPhysical_turret_1_support_1) {
                for (int i = 0; i < spawned_turret_health.Count; i++) {

                    spawned_turret_health[i].spike.transform.localScale = spawned_turret_health[i].spike_scale * SoulCodeManager.Instance.spike_scale_value;
                    spawned_turret_health[i].damage_collider.radius = spawned_turret_health[i].origin_radius * SoulCodeManager.Instance.spike_scale_value;
                }
            }
        }
    }
    public void On_hit_me_guide_all_turret()
    {
        if (turret_guide_off_curret_count >= turret_guide_off_count) {
            for (int i = 0; i < spawned_turret_health.Count; i++) {
                spawned_turret_health[i].hit_me_guide.SetActive(false);
            }
        }
        for (int i = 0; i < spawned_turret_health.Count; i++) {
            spawned_turret_health[i].hit_me_guide.SetActive(true);
        }
    }
    /// <summary>
    /// Makes every tracked turret react to knockback; Off_knockback_all_turret below restores
    /// immunity the same way.
    /// </summary>
    public void On_knockback_all_turret()
    {
        for (int i = 0; i < spawned_turret_health.Count; i++) {
            spawned_turret_health[i].ImmuneToKnockback = false;
        }
    }
    public void Off_knockback_all_turret()
    {
        for (int i = 0; i < spawned_turret_health.Count; i++) {
            spawned_turret_health[i].ImmuneToKnockback = true;
        }
    }
    /// <summary>
    /// Overwrites contact damage on every tracked turret. Turrets spawned later receive
    /// spike_damage from Spawn_turret only while physical support 1 is on.
    /// </summary>
    public void Fix_turret_collider_damage(int damage)
    {
        for (int i = 0; i < spawned_turret_health.Count; i++) {
            spawned_turret_health[i].damage_script.DamageCaused = damage;
        }
    }
    /// <summary>
    /// Sets the _OutlineAlpha shader property to 1 on each turret sprite's material.
    /// </summary>
    public void On_turret_material_outline()
    {
        for (int i = 0; i < spawned_turret_health.Count; i++) {
            spawned_turret_health[i].turret_sprite.material.SetFloat("_OutlineAlpha", 1);
        }
    }
    public void Set_copy_drone_turret_action()
    {
        First_drone_shoot_action += Shoot_copy_drone_physical_spike_bullet;
        Second_drone_shoot_action += Shoot_copy_drone_physical_spike_bullet;
        Third_drone_shoot_action += Shoot_copy_drone_physical_spike_bullet;
    }
    public void Set_physical_shoot_action()
    {
        First_shoot_action += Shoot_physical_normal_bullet;
        Second_shoot_action += Shoot_physical_normal_bullet;
        Third_shoot_action += Shoot_physical_normal_bullet;
    }
    /// <summary>
    /// Only the first slot changes; the second and third keep whatever they fired before.
    /// </summary>
    public void Set_single_spike_shoot_action()
    {
        First_shoot_action = null;

        First_shoot_action += Shoot_physical_spike_bullet;

    }
    /// <summary>
    /// Replaces the first slot with the radial burst, overriding the plain spike slot from 1_1.
    /// </summary>
    public void Set_single_upgraded_spike_shoot_action()
    {
        First_shoot_action = null;

        First_shoot_action += Shoot_upgraded_physical_spike_bullet;

    }
    public void Set_all_spike_shoot_action()
    {
        First_shoot_action = null;
        First_shoot_action += Shoot_physical_spike_bullet;
        Second_shoot_action = null;
        Second_shoot_action += Shoot_physical_spike_bullet;
        Third_shoot_action = null;
        Third_shoot_action += Shoot_physical_spike_bullet;
    }
    /// <summary>
    /// Only the second slot changes, to elemental lasers.
    /// </summary>
    public void Set_one_elemental_shoot_action()
    {

        Second_shoot_action = null;
        Second_shoot_action += Spawn_electricity_projectile;

    }
    /// <summary>
    /// Only the third slot changes, to unit summons.
    /// </summary>
    public void Set_one_summon_shoot_action()
    {

        Third_shoot_action = null;
        Third_shoot_action += Spawn_summon_projectile;
    }
    /// <summary>
    /// Fireballs take the second slot, replacing lasers from 2_1 if those were set.
    /// </summary>
    public void Set_fireball_shoot_action()
    {
        Second_shoot_action = null;
        Second_shoot_action += Spawn_fireball_projectile;
    }
    /// <summary>
    /// The choice between fireballs and lasers reads is_fire_ball_build at call time. Calling this
    /// before elemental 2_2 is gained sets all slots to lasers until it runs again.
    /// </summary>
    public void Set_all_elemental_shoot_action()
    {
        First_shoot_action = null;
        Second_shoot_action = null;
        Third_shoot_action = null;
        if (is_fire_ball_build) {
            First_shoot_action += Spawn_fireball_projectile;
            Second_shoot_action += Spawn_fireball_projectile;
            Third_shoot_action += Spawn_fireball_projectile;
        } else {
            First_shoot_action += Spawn_electricity_projectile;
            Second_shoot_action += Spawn_electricity_projectile;
            Third_shoot_action += Spawn_electricity_projectile;
        }

    }
    public void Set_all_summon_shoot_action()
    {
        First_shoot_action = null;
        Second_shoot_action = null;
        Third_shoot_action = null;
        First_shoot_action += Spawn_summon_projectile;
        Second_shoot_action += Spawn_summon_projectile;
        Third_shoot_action += Spawn_summon_projectile;
    }
    /// <summary>
    /// Collects the summoned units among the colliders that still have health. When any of them is
    /// already flickering, each collected unit is made to flicker in turn, spaced by the turret
    /// attack interval.
    /// </summary>
    IEnumerator Chain_angry(Collider2D[] monkeys)
    {
        int is_flicker = 0;
        List<Custom_bomb_spawn_health> healths = new List<Custom_bomb_spawn_health>();
        for (int i = 0; i < monkeys.Length; i++) {
            Custom_bomb_spawn_health health = monkeys[i].GetComponent<Custom_bomb_spawn_health>();
            if (health != null && health.CurrentHealth > 0) {
                if (health.is_flicker_on) {
                    is_flicker++;
                }
                healths.Add(health);
            }
        }
        if (is_flicker > 0) {
            for (int i = 0; i < healths.Count; i++) {
                StartCoroutine(healths[i].Flicker_monkey());
                yield return attack_RoutineWfs;
            }
        }
    }
    /// <summary>
    /// Spawns the slam. It runs the optional pulling search, then places the zone and its particle
    /// at the spawn transform with hammer_damage and adds extra target layers for active supports.
    /// It then starts a magnet pull, plays the shake and sizes the zone from the range bonuses.
    /// </summary>
    public void Shoot_hammer_damage_zone()
    {
        /*임시 도발 택겟*/
        if (_isSummon_turret_3_support_3) {
            // Pulling search around the weapon; colliders tagged Fence are excluded before the
            // chain starts.
            Collider2D[] monkeys = Physics2D.OverlapCircleAll(this.transform.position, pulling_range, turret_3_support_3_pulling_layer);
            for (int i = 0; i < monkeys.Length; i++) {

                if (!monkeys[i].CompareTag("Fence")) {
                    StartCoroutine(Chain_angry(monkeys));
                }
            }
        }

        // Each slam takes a fresh zone and particle from their pools, so overlapping slams do not
        // share objects.
        GameObject nextobject = hammer_damage_zone_pooler.GetPooledGameObject();
        GameObject nextobject_particle = hammer_damage_zone_particle_pooler.GetPooledGameObject();
        TopDown_Custom_DamageOnTouch touch_script = nextobject.GetComponent<TopDown_Custom_DamageOnTouch>();
        touch_script.DamageCaused = hammer_damage;
        if (_isPhysical_turret_1_support_1 || _isElemental_turret_2_support_1) {
            // The layer is OR-ed into the pooled zone's mask, and nothing in this class removes
            // it, so a reused zone keeps the extra layer.
            touch_script.TargetLayerMask = touch_script.TargetLayerMask | (1 << LayerMask.NameToLayer("Turret"));
        }

        if (_isSummon_turret_3_support_1) {
            touch_script.TargetLayerMask = touch_script.TargetLayerMask | (1 << LayerMask.NameToLayer("Hitable_summon"));
        }

        nextobject.transform.position = hammer_damage_zone_spawn_transform.position;
        nextobject_particle.transform.position = hammer_damage_zone_spawn_transform.position;


        nextobject.SetActive(true);
        nextobject_particle.SetActive(true);

        // Support 1_3 takes precedence over 1_1, so at most one magnet coroutine starts per slam.
        if (_turret_support_1_3) {
            StartCoroutine(Magnet_hammer_all(hammer_damage_zone_spawn_transform.position));
        } else if (_turret_support_1_1) {
            StartCoroutine(Magnet_hammer_single(hammer_damage_zone_spawn_transform.position));
        }
        if (hammer_range_bonus < 30) {
            hammer_shake_feedbacks?.PlayFeedbacks();
        }

        // The zone scale is the character range bonus enlarged by hammer_range_bonus percent. A
        // range bonus of 1.2 with hammer_range_bonus 20 gives 1.2 + 1.2 × 0.2 = 1.44 on every
        // axis.
        Vector3 target_scale = Vector3.one * TopDown_custom_myCharacter.character_status_base.atk_range_bonus.Value;
        Vector3 scaled_target = target_scale + (target_scale * hammer_range_bonus * 0.01f);
        nextobject.transform.localScale = scaled_target;
        nextobject_particle.transform.localScale = scaled_target;
    }
    /// <summary>
    /// Advances the turret's own spike_timer each frame until it passes spike_duration_time, then
    /// retracts the spike. Because the timer lives on the turret, On_turret_physical_spike
    /// resetting it to zero lengthens a wait that is already running.
    /// </summary>
    IEnumerator Spike_off(Hammer_turret_health turret_health)
    {
        while (turret_health.spike_timer <= spike_duration_time) {
            turret_health.spike_timer += Time.deltaTime;
            yield return null;
        }
        turret_health.Spike_off();
    }
    /// <summary>
    /// Waits spike_exposion_time on a local timer, so a later hit cannot delay the blast. It then
    /// retracts the spike, plays the explosion feedback, throws flakes and spawns the bomb damage
    /// zone at the turret.
    /// </summary>
    IEnumerator Spike_explosion_on(Hammer_turret_health turret_health)
    {
        float spike_on_timer = 0;
        while (spike_on_timer <= spike_exposion_time) {
            spike_on_timer += Time.deltaTime;
            yield return null;
        }
        turret_health.Spike_off();
        turret_health.custom_turret_script.spike_explosion_feedback?.PlayFeedbacks();
        turret_health.flake_bomb_custom_weapon.ShootFlakes();
        turret_health.flake_bomb_custom_weapon.flakeDamage = spike_bomb_flake_damage;

        GameObject explosion_damage_zone = spike_bomb_damage_zone_pooler.GetPooledGameObject();
        explosion_damage_zone.GetComponent<TopDown_Custom_DamageOnTouch>().DamageCaused = physical_turret_1_support_4_spike_bomb_damage;
        explosion_damage_zone.transform.position = turret_health.transform.position;
        explosion_damage_zone.SetActive(true);
    }
    /// <summary>
    /// Extends the spike and restarts its timer. Under support 4, a turret whose
    /// turret_hitted_count has reached the threshold has the count reset and explodes instead. With
    /// a threshold of 2, counts of 0 and 1 retract normally and a count of 2 detonates.
    /// </summary>
    public void On_turret_physical_spike(Hammer_turret_health turret_health)
    {

        turret_health.Spike_on();
        turret_health.spike_timer = 0;
        if (_isPhysical_turret_1_support_4) {
            if (turret_health.turret_hitted_count >= physical_turret_1_support_4_on_count) {
                turret_health.turret_hitted_count = 0;
                StartCoroutine(Spike_explosion_on(turret_health));
            } else {
                StartCoroutine(Spike_off(turret_health));
            }
        } else {
            StartCoroutine(Spike_off(turret_health));
        }
    }
    /// <summary>
    /// Spawns elemental_wave_count zones at the turret, one every elemental_wave_wfs. The turret
    /// can move between zones, and each zone uses the turret's position at the moment it spawns.
    /// </summary>
    IEnumerator Shoot_elemental_wave(Hammer_turret_health turret_health)
    {
        for (int i = 0; i < elemental_wave_count; i++) {
            GameObject elementalwave_damage_zone = elemental_wave_pooler.GetPooledGameObject();
            elementalwave_damage_zone.GetComponent<TopDown_Custom_DamageOnTouch>().DamageCaused = elemental_wave_damage;
            elementalwave_damage_zone.transform.position = turret_health.transform.position;
            elementalwave_damage_zone.SetActive(true);
            yield return elemental_wave_wfs;
        }
    }
    /// <summary>
    /// Places count_per_line lightning zones on a circle of radius upgrade_lightning_range around
    /// the midpoint of the two points. The first zone sits opposite the travel direction, and each
    /// next one turns interval_ang further; 7 zones at 36 degrees cover 216 degrees.
    /// </summary>
    protected IEnumerator lightning_upgrade_wave(Vector3 start_pos, Vector3 end_pos)
    {
        float ang = 90;

        // Midpoint of the two points in the xy plane.
        Vector2 center = new Vector2((start_pos.x + end_pos.x) * 0.5f, (start_pos.y + end_pos.y) * 0.5f);
        Vector2 dir = (end_pos - start_pos);
        dir.Normalize();
        // The travel direction turned 90 degrees counterclockwise about z; turning it by the
        // starting 90 degrees again points against the travel direction.
        Vector3 up = Quaternion.AngleAxis(90, Vector3.forward) * dir;

        for (int i = 0; i < count_per_line; i++) {
            Vector3 trans_vec = Quaternion.AngleAxis(ang, Vector3.forward) * up;
            GameObject lightning_wave = lightning_wave_pooler.GetPooledGameObject();
            // The center is a Vector2, so only the x and y of the offset are used and z is
            // dropped.
            lightning_wave.transform.position = center + (Vector2)(trans_vec * upgrade_lightning_range);
            ang += interval_ang;

            lightning_wave.gameObject.SetActive(true);
            yield return lightning_wave_wfs;
        }

    }
    /// <summary>
    /// Fires a line of lightning zones outward along the player-to-turret direction. Under the
    /// elemental legend, every upgrade_wave_shoot_count-th call fires a three-arc burst instead.
    /// The turret's counter grows on every call and is cleared only by the burst.
    /// </summary>
    IEnumerator Shoot_lightning_wave(Hammer_turret_health turret_health)
    {
        Vector3 dir = (turret_health.transform.position - TopDown_custom_myCharacter.instance.transform.position).normalized;
        turret_health.custom_turret_script.current_upgrade_wave_shoot_count++;
        if (_isElemental_legend) {
            if (turret_health.custom_turret_script.current_upgrade_wave_shoot_count >= upgrade_wave_shoot_count) {
                turret_health.custom_turret_script.current_upgrade_wave_shoot_count = 0;

                // Burst directions are the turret's up axis and that axis turned by -120 and 120
                // degrees. Each arc starts one unit out along its direction and ends
                // upgrade_lightning_range along the next direction, with the third wrapping back
                // to the first.
                start_dirs[0] = turret_health.transform.up;
                start_dirs[1] = Quaternion.AngleAxis(-120, Vector3.forward) * turret_health.transform.up;
                start_dirs[2] = Quaternion.AngleAxis(120, Vector3.forward) * turret_health.transform.up;
                for (int i = 0; i < start_dirs.Length; i++) {
                    Vector3 start_pos = turret_health.transform.position + start_dirs[i];

                    int last_index = i + 1;
                    if (last_index >= start_dirs.Length) {
                        last_index = 0;
                    }
                    Vector3 end_pos = start_pos + (start_dirs[last_index] * upgrade_lightning_range);

                    StartCoroutine(lightning_upgrade_wave(start_pos, end_pos));
                }


            } else {
                // Zones sit 3, 4, 5 and more units from the turret, one every lightning_wave_wfs,
                // so five zones reach from 3 to 7 units.
                for (int i = 0; i < lightning_wave_count; i++) {
                    Vector3 calculate_pos = turret_health.transform.position + (dir * (i + 3.0f));
                    GameObject lightning_damage_zone = lightning_wave_pooler.GetPooledGameObject();
                    lightning_damage_zone.GetComponent<TopDown_Custom_DamageOnTouch>().DamageCaused = lightning_wave_damage;
                    lightning_damage_zone.transform.position = calculate_pos;
                    lightning_damage_zone.SetActive(true);
                    yield return lightning_wave_wfs;
                }
            }
        } else {
            for (int i = 0; i < lightning_wave_count; i++) {
                Vector3 calculate_pos = turret_health.transform.position + (dir * (i + 3.0f));
                GameObject lightning_damage_zone = lightning_wave_pooler.GetPooledGameObject();
                lightning_damage_zone.GetComponent<TopDown_Custom_DamageOnTouch>().DamageCaused = lightning_wave_damage;
                lightning_damage_zone.transform.position = calculate_pos;
                lightning_damage_zone.SetActive(true);
                yield return lightning_wave_wfs;
            }
        }
    }
    /// <summary>
    /// The counter grows once per call, but the upgrade check runs for each zone. With a positive
    /// threshold only the first zone of a volley can be upgraded: at a threshold of 5 with two
    /// zones, the fifth call gives one upgraded wave and one plain wave.
    /// </summary>
    IEnumerator Shoot_fire_wave(Hammer_turret_health turret_health)
    {
        turret_health.custom_turret_script.current_upgrade_wave_shoot_count++;
        for (int i = 0; i < fire_wave_count; i++) {
            GameObject fire_damage_zone = null;
            if (_isElemental_legend) {
                if (turret_health.custom_turret_script.current_upgrade_wave_shoot_count >= upgrade_wave_shoot_count) {
                    turret_health.custom_turret_script.current_upgrade_wave_shoot_count = 0;
                    fire_damage_zone = fire_upgrade_wave_pooler.GetPooledGameObject();

                } else {
                    fire_damage_zone = fire_wave_pooler.GetPooledGameObject();
                }
            } else {
                fire_damage_zone = fire_wave_pooler.GetPooledGameObject();
            }
            fire_damage_zone.GetComponent<TopDown_Custom_DamageOnTouch>().DamageCaused = fire_wave_damage;
            fire_damage_zone.transform.position = turret_health.transform.position;
            fire_damage_zone.SetActive(true);
            yield return fire_wave_wfs;
        }
    }
    /// <summary>
    /// Only one wave type fires per call, in priority order: fire, then lightning, then the plain
    /// elemental wave.
    /// </summary>
    public void On_turret_elemental_wave(Hammer_turret_health turret_health)
    {
        if (_isElemental_turret_2_support_2) {
            StartCoroutine(Shoot_fire_wave(turret_health));
        } else if (_isElemental_turret_2_support_3) {
            StartCoroutine(Shoot_lightning_wave(turret_health));
        } else if (_isElemental_turret_2_support_1) {
            StartCoroutine(Shoot_elemental_wave(turret_health));
        }
    }
    /// <summary>
    /// Every *_on_off method follows this pattern. It is ignored outside play mode; otherwise it
    /// flips the flag and runs the Get_ or Lose_ method for the new state.
    /// </summary>
    public virtual void Physical_turret_1_1_on_off()
    {
        if (!Application.isPlaying) {
            return;
        }
        _isPhysical_turret_1_1 = !_isPhysical_turret_1_1;
        if (_isPhysical_turret_1_1) {
            Get_Physical_turret_1_1();
        } else {
            Lose_Physical_turret_1_1();
        }
    }
    public void Get_Physical_turret_1_1()
    {
        Set_single_spike_shoot_action();
    }
    public void Lose_Physical_turret_1_1()
    {
    }
    public virtual void Physical_turret_1_2_on_off()
    {
        if (!Application.isPlaying) {
            return;
        }
        _isPhysical_turret_1_2 = !_isPhysical_turret_1_2;
        if (_isPhysical_turret_1_2) {
            Get_Physical_turret_1_2();
        } else {
            Lose_Physical_turret_1_2();
        }
    }
    /// <summary>
    /// Adds the range percentage through CombatFomulas each time the toggle turns on, so turning it
    /// on twice adds the percentage twice.
    /// </summary>
    public void Get_Physical_turret_1_2()
    {
        CombatFomulas.Add_atk_range_up(turret_1_2_range_bonus);
    }
    public void Lose_Physical_turret_1_2()
    {
    }
    public virtual void Physical_turret_1_3_on_off()
    {
        if (!Application.isPlaying) {
            return;
        }
        _isPhysical_turret_1_3 = !_isPhysical_turret_1_3;
        if (_isPhysical_turret_1_3) {
            Get_Physical_turret_1_3();
        } else {
            Lose_Physical_turret_1_3();
        }
    }
    public void Get_Physical_turret_1_3()
    {
        is_pierce_projectile = true;
    }
    public void Lose_Physical_turret_1_3()
    {
    }
    public virtual void Physical_turret_1_4_on_off()
    {
        if (!Application.isPlaying) {
            return;
        }
        _isPhysical_turret_1_4 = !_isPhysical_turret_1_4;
        if (_isPhysical_turret_1_4) {
            Get_Physical_turret_1_4();
        } else {
            Lose_Physical_turret_1_4();
        }
    }
    public void Get_Physical_turret_1_4()
    {
        Set_single_upgraded_spike_shoot_action();
    }
    public void Lose_Physical_turret_1_4()
    {
    }
    public virtual void Physical_turret_1_support_1_on_off()
    {
        if (!Application.isPlaying) {
            return;
        }
        _isPhysical_turret_1_support_1 = !_isPhysical_turret_1_support_1;
        if (_isPhysical_turret_1_support_1) {
            Get_Physical_turret_1_support_1();
        } else {
            Lose_Physical_turret_1_support_1();
        }
    }
    /// <summary>
    /// Turns turrets into contact hazards. Knockback is enabled only when lightning waves are off,
    /// and every tracked turret gets spike_damage, an outline and its hit guide.
    /// </summary>
    public void Get_Physical_turret_1_support_1()
    {
        if (!_isElemental_turret_2_support_3) {
            On_knockback_all_turret();
        }
        Fix_turret_collider_damage(spike_damage);
        On_turret_material_outline();
        On_hit_me_guide_all_turret();
    }
    public void Lose_Physical_turret_1_support_1()
    {
    }
    public virtual void Physical_turret_1_support_2_on_off()
    {
        if (!Application.isPlaying) {
            return;
        }
        _isPhysical_turret_1_support_2 = !_isPhysical_turret_1_support_2;
        if (_isPhysical_turret_1_support_2) {
            Get_Physical_turret_1_support_2();
        } else {
            Lose_Physical_turret_1_support_2();
        }
    }
    public void Get_Physical_turret_1_support_2()
    {
        Set_turrets_weight();
    }
    public void Lose_Physical_turret_1_support_2()
    {
    }
    public virtual void Physical_turret_1_support_3_on_off()
    {
        if (!Application.isPlaying) {
            return;
        }
        _isPhysical_turret_1_support_3 = !_isPhysical_turret_1_support_3;
        if (_isPhysical_turret_1_support_3) {
            Get_Physical_turret_1_support_3();
        } else {
            Lose_Physical_turret_1_support_3();
        }
    }
    /// <summary>
    /// Sets the heavy mass, then adds added_spike_damage to spike_damage and pushes the result to
    /// every turret. The addition repeats on every gain, so 20 with an added 10 becomes 30, then
    /// 40.
    /// </summary>
    public void Get_Physical_turret_1_support_3()
    {
        Set_turrets_weight();
        spike_damage += added_spike_damage;
        Fix_turret_collider_damage(spike_damage);
    }
    public void Lose_Physical_turret_1_support_3()
    {
    }
    public virtual void Physical_turret_1_support_4_on_off()
    {
        if (!Application.isPlaying) {
            return;
        }
        _isPhysical_turret_1_support_4 = !_isPhysical_turret_1_support_4;
        if (_isPhysical_turret_1_support_4) {
            Get_Physical_turret_1_support_4();
        } else {
            Lose_Physical_turret_1_support_4();
        }
    }
    public void Get_Physical_turret_1_support_4()
    {
    }
    public void Lose_Physical_turret_1_support_4()
    {
    }
    public virtual void Physical_turret_legend_on_off()
    {
        if (!Application.isPlaying) {
            return;
        }
        _isPhysical_legend = !_isPhysical_legend;
        if (_isPhysical_legend) {
            Get_Physical_legend();
        } else {
            Lose_Physical_legend();
        }
    }
    /// <summary>
    /// Raises only the baseline; max_turret_num follows at the next Setting_values.
    /// </summary>
    public void Get_Physical_legend()
    {
        initial_turret_max_num += physical_legend_added_max_turret_num;
    }
    public void Lose_Physical_legend()
    {
    }

    /// <summary>
    /// Counts slams, and on every magnetic_on_count-th slam with no pull running, tweens every
    /// turret over magnetic_time to a random point 2 to 4 units from the slam. A line from the
    /// hammer to each turret is kept until the time ends. With a count of 3, the third slam pulls.
    /// </summary>
    public IEnumerator Magnet_hammer_all(Vector3 magnet_pos)
    {
        magnetic_curret_count++;
        // The counter keeps rising while a pull runs. The count check still passes, but the
        // magnet_on guard skips the pull, and the counter is zeroed when the running pull ends.
        if (magnetic_curret_count >= magnetic_on_count) {
            if (!magnet_on) {
                MasterAudio.PlaySoundAndForget("Hammer_magnetic");
                magnet_on = true;
                List<InfectTargetInfo> magnetic_lines = new List<InfectTargetInfo>();
                for (int i = 0; i < spawned_turrets.Count; i++) {
                    // The float overload of Random.Range is used, so the radius can be any value
                    // from 2 to 4.
                    Vector3 random = CombatFomulas.Get_random_circle_point_position(UnityEngine.Random.Range(2f, 4), magnet_pos);
                    spawned_turrets[i].transform.DOMove(random, magnetic_time);
                    GameObject line_pooler = hammer_magnetic_line_pooler.GetPooledGameObject();
                    InfectTargetInfo infect_info = new InfectTargetInfo();
                    line_pooler.SetActive(true);
                    LineRenderer line_renderer = line_pooler.GetComponent<LineRenderer>();

                    infect_info.line = line_renderer;
                    infect_info.turret = spawned_turrets[i];
                    magnetic_lines.Add(infect_info);
                }

                // magnet_timer is a field shared with Magnet_hammer_single and reset at the end,
                // which is why only one pull may run at a time.
                while (magnet_timer < magnetic_time) {
                    for (int i = 0; i < magnetic_lines.Count; i++) {
                        magnetic_lines[i].line.SetPosition(0, magnet_hammer_pos.position);
                        magnetic_lines[i].line.SetPosition(1, magnetic_lines[i].turret.transform.position);
                    }

                    magnet_timer += Time.deltaTime;
                    yield return null;
                }

                // Lines return to their pool by deactivation, and the counter restarts, so the
                // next pull needs another full set of slams.
                for (int i = 0; i < magnetic_lines.Count; i++) {
                    magnetic_lines[i].line.gameObject.SetActive(false);
                }
                magnetic_lines.Clear();
                magnet_on = false;
                magnetic_curret_count = 0;
                magnet_timer = 0;
            }
        }
    }
    /// <summary>
    /// Pairs a line renderer with the turret whose position that line tracks during a pull.
    /// </summary>
    public class InfectTargetInfo
    {
        public GameObject turret;
        public LineRenderer line;
    }
    /// <summary>
    /// Pulls one randomly chosen turret with a single line; counting and timing match
    /// Magnet_hammer_all.
    /// </summary>
    public IEnumerator Magnet_hammer_single(Vector3 magnet_pos)
    {
        magnetic_curret_count++;
        if (magnetic_curret_count >= magnetic_on_count) {
            if (!magnet_on) {
                MasterAudio.PlaySoundAndForget("Hammer_magnetic");
                magnet_on = true;
                List<InfectTargetInfo> magnetic_lines = new List<InfectTargetInfo>();
                // At least one tracked turret must exist to be chosen.
                GameObject target_turret = spawned_turrets[UnityEngine.Random.Range(0, spawned_turrets.Count)];

                Vector3 random = CombatFomulas.Get_random_circle_point_position(UnityEngine.Random.Range(2f, 4), magnet_pos);
                target_turret.transform.DOMove(random, magnetic_time);
                GameObject line_pooler = hammer_magnetic_line_pooler.GetPooledGameObject();
                InfectTargetInfo infect_info = new InfectTargetInfo();
                line_pooler.SetActive(true);
                LineRenderer line_renderer = line_pooler.GetComponent<LineRenderer>();

                infect_info.line = line_renderer;
                infect_info.turret = target_turret;
                magnetic_lines.Add(infect_info);


                while (magnet_timer < magnetic_time) {
                    for (int i = 0; i < magnetic_lines.Count; i++) {
                        magnetic_lines[i].line.SetPosition(0, magnet_hammer_pos.position);
                        magnetic_lines[i].line.SetPosition(1, magnetic_lines[i].turret.transform.position);
                    }

                    magnet_timer += Time.deltaTime;
                    yield return null;
                }

                for (int i = 0; i < magnetic_lines.Count; i++) {
                    magnetic_lines[i].line.gameObject.SetActive(false);
                }
                magnetic_lines.Clear();
                magnet_on = false;
                magnetic_curret_count = 0;
                magnet_timer = 0;
            }
        }
    }
    public virtual void Elemental_turret_2_1_on_off()
    {
        if (!Application.isPlaying) {
            return;
        }
        _isElemental_turret_2_1 = !_isElemental_turret_2_1;
        if (_isElemental_turret_2_1) {
            Get_Elemental_turret_2_1();
        } else {
            Lose_Elemental_turret_2_1();
        }
    }
    public void Get_Elemental_turret_2_1()
    {
        Set_one_elemental_shoot_action();
    }
    public void Lose_Elemental_turret_2_1()
    {
    }
    public virtual void Elemental_turret_2_2_on_off()
    {
        if (!Application.isPlaying) {
            return;
        }
        _isElemental_turret_2_2 = !_isElemental_turret_2_2;
        if (_isElemental_turret_2_2) {
            Get_Elemental_turret_2_2();
        } else {
            Lose_Elemental_turret_2_2();
        }
    }
    /// <summary>
    /// Marks the build as fireball-based before replacing the second slot, so later calls to
    /// Set_all_elemental_shoot_action also choose fireballs.
    /// </summary>
    public void Get_Elemental_turret_2_2()
    {
        is_fire_ball_build = true;
        Set_fireball_shoot_action();
    }
    public void Lose_Elemental_turret_2_2()
    {
    }
    public virtual void Elemental_turret_2_3_on_off()
    {
        if (!Application.isPlaying) {
            return;
        }
        _isElemental_turret_2_3 = !_isElemental_turret_2_3;
        if (_isElemental_turret_2_3) {
            Get_Elemental_turret_2_3();
        } else {
            Lose_Elemental_turret_2_3();
        }
    }
    public void Get_Elemental_turret_2_3()
    {
    }
    public void Lose_Elemental_turret_2_3()
    {
    }
    public virtual void Elemental_turret_2_4_on_off()
    {
        if (!Application.isPlaying) {
            return;
        }
        _isElemental_turret_2_4 = !_isElemental_turret_2_4;
        if (_isElemental_turret_2_4) {
            Get_Elemental_turret_2_4();
        } else {
            Lose_Elemental_turret_2_4();
        }
    }
    /// <summary>
    /// Builds the volley wait and raises the laser baseline, then recomputes the live count
    /// immediately instead of waiting for Setting_values. A baseline of 1 with an added 2 and a
    /// bonus of 1 gives 4 lasers.
    /// </summary>
    public void Get_Elemental_turret_2_4()
    {
        level_4_wfs = new WaitForSeconds(level_4_term);
        initial_turret_elemental_projectile_amounts += level_4_lightningBoltAddedCount;
        turret_elemental_projectile_amounts = initial_turret_elemental_projectile_amounts + (int)TopDown_custom_myCharacter.character_status_base.projectile_amounts_bonus.Value;
    }
    public void Lose_Elemental_turret_2_4()
    {
    }
    public virtual void Elemental_turret_2_support_1_on_off()
    {
        if (!Application.isPlaying) {
            return;
        }
        _isElemental_turret_2_support_1 = !_isElemental_turret_2_support_1;
        if (_isElemental_turret_2_support_1) {
            Get_Elemental_turret_2_support_1();
        } else {
            Lose_Elemental_turret_2_support_1();
        }
    }
    /// <summary>
    /// Adds the soul-code attack speed bonus when that manager reports an elemental hammer, and
    /// shows the hit guides and outlines. It also builds the wave wait that Shoot_elemental_wave
    /// yields on.
    /// </summary>
    public void Get_Elemental_turret_2_support_1()
    {
        if (SoulCodeManager.Instance && SoulCodeManager.Instance.is_elemental_hammer) {
            CombatFomulas.Add_atk_speed_bonus_up(SoulCodeManager.Instance.elemental_hammer_attak_speed_bonus_percentage);
        }
        On_hit_me_guide_all_turret();
        elemental_wave_wfs = new WaitForSeconds(elemental_wave_term);
        On_turret_material_outline();
    }
    public void Lose_Elemental_turret_2_support_1()
    {
    }
    public virtual void Elemental_turret_2_support_2_on_off()
    {
        if (!Application.isPlaying) {
            return;
        }
        _isElemental_turret_2_support_2 = !_isElemental_turret_2_support_2;
        if (_isElemental_turret_2_support_2) {
            Get_Elemental_turret_2_support_2();
        } else {
            Lose_Elemental_turret_2_support_2();
        }
    }
    /// <summary>
    /// Only builds the fire wave wait; the flag checked in On_turret_elemental_wave decides whether
    /// fire waves are chosen.
    /// </summary>
    public void Get_Elemental_turret_2_support_2()
    {
        fire_wave_wfs = new WaitForSeconds(fire_wave_term);
    }
    public void Lose_Elemental_turret_2_support_2()
    {
    }
    public virtual void Elemental_turret_2_support_3_on_off()
    {
        if (!Application.isPlaying) {
            return;
        }
        _isElemental_turret_2_support_3 = !_isElemental_turret_2_support_3;
        if (_isElemental_turret_2_support_3) {
            Get_Elemental_turret_2_support_3();
        } else {
            Lose_Elemental_turret_2_support_3();
        }
    }
    /// <summary>
    /// Makes every tracked turret immune to knockback and builds the lightning wave wait.
    /// </summary>
    public void Get_Elemental_turret_2_support_3()
    {
        Off_knockback_all_turret();
        lightning_wave_wfs = new WaitForSeconds(lightning_wave_term);
    }
    public void Lose_Elemental_turret_2_support_3()
    {
    }
    /// <summary>
    /// Applies the support 4 speed buff. A repeat call while it is active restarts the panel,
    /// zeroes the shared timer and ends, so the running coroutine holds the buff for a full
    /// duration from that moment: with 3 seconds and a repeat at 2 seconds, it ends near 5. When
    /// the buff ends, the modifiers are removed and cleared.
    /// </summary>
    public IEnumerator On_fire_hammer_buff()
    {
        if (is_fire_hammer_buff_on) {
            if (fire_hammer_buff) {
                fire_hammer_buff.ResetBuff();
            }
            fire_hammer_timer = 0;
        } else {
            // The flag is raised before the modifiers are added, so any further call from here on
            // takes the refresh path.
            is_fire_hammer_buff_on = true;

            fire_hammer_atk_speed_modifier = CombatFomulas.Add_atk_speed_bonus_up(turret_2_support_4_atk_speed_bonus);
            fire_hammer_move_speed_modifier = CombatFomulas.Add_moveSpeed_bonus_up(turret_2_support_4_move_speed_bonus);
            fire_hammer_buff = BuffPanel.instance.DisplayDurationBuff(fire_hammer_buff_duration, "WHA_054");
            while (fire_hammer_timer <= fire_hammer_buff_duration) {
                yield return null;

                fire_hammer_timer += Time.deltaTime;
            }
            fire_hammer_timer = 0;
            CombatFomulas.Remove_atk_speed_bonus_up(fire_hammer_atk_speed_modifier);
            CombatFomulas.Remove_moveSpeed_bonus_up(fire_hammer_move_speed_modifier);
            fire_hammer_atk_speed_modifier = null;
            fire_hammer_move_speed_modifier = null;
            is_fire_hammer_buff_on = false;
        }
    }
    public virtual void Elemental_turret_2_support_4_on_off()
    {
        if (!Application.isPlaying) {
            return;
        }
        _isElemental_turret_2_support_4 = !_isElemental_turret_2_support_4;
        if (_isElemental_turret_2_support_4) {
            Get_Elemental_turret_2_support_4();
        } else {
            Lose_Elemental_turret_2_support_4();
        }
    }
    public void Get_Elemental_turret_2_support_4()
    {
    }
    public void Lose_Elemental_turret_2_support_4()
    {
    }
    public virtual void Elemental_turret_legend_on_off()
    {
        if (!Application.isPlaying) {
            return;
        }
        _isElemental_legend = !_isElemental_legend;
        if (_isElemental_legend) {
            Get_Elemental_legend();
        } else {
            Lose_Elemental_legend();
        }
    }
    public void Get_Elemental_legend()
    {
    }
    public void Lose_Elemental_legend()
    {
    }
    public virtual void Summon_turret_3_1_on_off()
    {
        if (!Application.isPlaying) {
            return;
        }
        _isSummon_turret_3_1 = !_isSummon_turret_3_1;
        if (_isSummon_turret_3_1) {
            Get_Summon_turret_3_1();
        } else {
            Lose_Summon_turret_3_1();
        }
    }
    public void Get_Summon_turret_3_1()
    {
        Set_one_summon_shoot_action();
    }
    public void Lose_Summon_turret_3_1()
    {
    }
    public virtual void Summon_turret_3_2_on_off()
    {
        if (!Application.isPlaying) {
            return;
        }
        _isSummon_turret_3_2 = !_isSummon_turret_3_2;
        if (_isSummon_turret_3_2) {
            Get_Summon_turret_3_2();
        } else {
            Lose_Summon_turret_3_2();
        }
    }
    public void Get_Summon_turret_3_2()
    {
    }
    public void Lose_Summon_turret_3_2()
    {
    }
    /// <summary>
    /// Adds the 3_3 attack speed modifier and holds it until turret_3_3_timer passes
    /// turret_3_3_duration, then removes it and resets the timer. A call while the buff is active
    /// only calls ResetBuff on the panel entry, so only one modifier is applied at a time.
    /// </summary>
    public IEnumerator Get_3_3_buff()
    {
        if (is_turret_3_3_buff_on) {
            if (turret_3_3_buff) {
                turret_3_3_buff.ResetBuff();
            }
        } else {
            is_turret_3_3_buff_on = true;
            turret_3_3_atk_speed_modifier = CombatFomulas.Add_atk_speed_bonus_up(turret_3_3_atk_speed_bonus_percentage);
            turret_3_3_buff = BuffPanel.instance.DisplayDurationBuff(turret_3_3_duration, "WHA_073");
            while (turret_3_3_timer <= turret_3_3_duration) {
                yield return null;
                turret_3_3_timer += Time.deltaTime;
            }
            is_turret_3_3_buff_on = false;
            CombatFomulas.Remove_atk_speed_bonus_up(turret_3_3_atk_speed_modifier);
            turret_3_3_atk_speed_modifier = null;
            turret_3_3_timer = 0;
        }

    }
    public virtual void Summon_turret_3_3_on_off()
    {
        if (!Application.isPlaying) {
            return;
        }
        _isSummon_turret_3_3 = !_isSummon_turret_3_3;
        if (_isSummon_turret_3_3) {
            Get_Summon_turret_3_3();
        } else {
            Lose_Summon_turret_3_3();
        }
    }
    public void Get_Summon_turret_3_3()
    {
    }
    public void Lose_Summon_turret_3_3()
    {
    }
    public virtual void Summon_turret_3_4_on_off()
    {
        if (!Application.isPlaying) {
            return;
        }
        _isSummon_turret_3_4 = !_isSummon_turret_3_4;
        if (_isSummon_turret_3_4) {
            Get_Summon_turret_3_4();
        } else {
            Lose_Summon_turret_3_4();
        }
    }
    /// <summary>
    /// Raises the summon baseline; turret_summon_amounts follows at the next Setting_values.
    /// </summary>
    public void Get_Summon_turret_3_4()
    {
        initial_turret_summon_amounts += summon_turret_3_4_added_monkey_amount;
    }
    public void Lose_Summon_turret_3_4()
    {
    }
    public virtual void Summon_turret_3_support_1_on_off()
    {
        if (!Application.isPlaying) {
            return;
        }
        _isSummon_turret_3_support_1 = !_isSummon_turret_3_support_1;
        if (_isSummon_turret_3_support_1) {
            Get_Summon_turret_3_support_1();
        } else {
            Lose_Summon_turret_3_support_1();
        }
    }
    public void Get_Summon_turret_3_support_1()
    {
    }
    public void Lose_Summon_turret_3_support_1()
    {
    }
    public virtual void Summon_turret_3_support_2_on_off()
    {
        if (!Application.isPlaying) {
            return;
        }
        _isSummon_turret_3_support_2 = !_isSummon_turret_3_support_2;
        if (_isSummon_turret_3_support_2) {
            Get_Summon_turret_3_support_2();
        } else {
            Lose_Summon_turret_3_support_2();
        }
    }
    public void Get_Summon_turret_3_support_2()
    {
    }
    public void Lose_Summon_turret_3_support_2()
    {
    }
    public virtual void Summon_turret_3_support_3_on_off()
    {
        if (!Application.isPlaying) {
            return;
        }
        _isSummon_turret_3_support_3 = !_isSummon_turret_3_support_3;
        if (_isSummon_turret_3_support_3) {
            Get_Summon_turret_3_support_3();
        } else {
            Lose_Summon_turret_3_support_3();
        }
    }
    public void Get_Summon_turret_3_support_3()
    {
    }
    public void Lose_Summon_turret_3_support_3()
    {
    }
    public virtual void Summon_turret_3_support_4_on_off()
    {
        if (!Application.isPlaying) {
            return;
        }
        _isSummon_turret_3_support_4 = !_isSummon_turret_3_support_4;
        if (_isSummon_turret_3_support_4) {
            Get_Summon_turret_3_support_4();
        } else {
            Lose_Summon_turret_3_support_4();
        }
    }
    public void Get_Summon_turret_3_support_4()
    {
    }
    public void Lose_Summon_turret_3_support_4()
    {
    }
    public virtual void Summon_turret_legend_on_off()
    {
        if (!Application.isPlaying) {
            return;
        }
        _isSummon_legend = !_isSummon_legend;
        if (_isSummon_legend) {
            Get_Summon_legend();
        } else {
            Lose_Summon_legend();
        }
    }
    /// <summary>
    /// Assigns legend roles to turrets that already exist, using the same rule Spawn_turret applies
    /// after each build.
    /// </summary>
    public void Get_Summon_legend()
    {
        if (_isSummon_legend) {
            for (int i = 0; i < spawned_turret_scripts.Count; i++) {
                spawned_turret_scripts[i].is_main_summon_turret = false;
                spawned_turret_scripts[i].is_support_summon_turret = false;
            }
            spawned_turret_scripts[UnityEngine.Random.Range(0, spawned_turret_scripts.Count)].is_main_summon_turret = true;
            int count = 0;
            for (int i = 0; i < spawned_turret_scripts.Count; i++) {
                if (!spawned_turret_scripts[i].is_main_summon_turret) {
                    spawned_turret_scripts[i].is_support_summon_turret = true;
                    count++;
                }
                if (count == 2) {
                    break;
                }
            }
        }
    }
    public void Lose_Summon_legend()
    {
    }
    public virtual void Turret_support_1_1_on_off()
    {
        if (!Application.isPlaying) {
            return;
        }
        _turret_support_1_1 = !_turret_support_1_1;
        if (_turret_support_1_1) {
            Get_turret_support_1_1();
        } else {
            Lose_turret_support_1_1();
        }
    }
    /// <summary>
    /// Cuts the magazine to the given percentage, truncating the result: 10 at 50 percent becomes
    /// 5, and 5 becomes 2 on a second gain. Loaded ammo above the new size is clamped down to it.
    /// </summary>
    public void Get_turret_support_1_1()
    {
        MagazineSize = (int)(MagazineSize * support_1_1_battery_decrease_percentage * 0.01f);
        if (CurrentAmmoLoaded >= MagazineSize) {
            CurrentAmmoLoaded = MagazineSize;
        }
    }
    public void Lose_turret_support_1_1()
    {
    }
    public virtual void Turret_support_1_2_on_off()
    {
        if (!Application.isPlaying) {
            return;
        }
        _turret_support_1_2 = !_turret_support_1_2;
        if (_turret_support_1_2) {
            Get_turret_support_1_2();
        } else {
            Lose_turret_support_1_2();
        }
    }
    /// <summary>
    /// Adds a permanent turret attack speed modifier each time this upgrade turns on.
    /// </summary>
    public void Get_turret_support_1_2()
    {
        CombatFomulas.Add_hammer_turret_atk_speed_modifier(support_1_2_atk_speed_bonus);
    }
    public void Lose_turret_support_1_2()
    {
    }
    public virtual void Turret_support_1_3_on_off()
    {
        if (!Application.isPlaying) {
            return;
        }
        _turret_support_1_3 = !_turret_support_1_3;
        if (_turret_support_1_3) {
            Get_turret_support_1_3();
        } else {
            Lose_turret_support_1_3();
        }
    }
    /// <summary>
    /// Shows the magnet effect object; the flag checked in Shoot_hammer_damage_zone and
    /// Spawn_turret drives the magnet behaviour itself.
    /// </summary>
    public void Get_turret_support_1_3()
    {
        magnet_vfx.SetActive(true);
    }
    public void Lose_turret_support_1_3()
    {
    }
    public virtual void Turret_support_2_1_on_off()
    {
        if (!Application.isPlaying) {
            return;
        }
        _turret_support_2_1 = !_turret_support_2_1;
        if (_turret_support_2_1) {
            Get_turret_support_2_1();
        } else {
            Lose_turret_support_2_1();
        }
    }
    /// <summary>
    /// Adds to the slam range percentage; 20 percent turns a base scale of 1 into 1.2.
    /// </summary>
    public void Get_turret_support_2_1()
    {
        hammer_range_bonus += hammer_support_2_1_range_value;
    }
    public void Lose_turret_support_2_1()
    {
    }
    /// <summary>
    /// Triggers the hit event on every listed turret twice, 0.3 seconds apart, waits once more,
    /// then sets their scale back to the character range bonus.
    /// </summary>
    public IEnumerator On_double_turret_hitted_event(List<Hammer_turret_health> turret_health)
    {
        for (int i = 0; i < 2; i++) {
            for (int a = 0; a < turret_health.Count; a++) {
                turret_health[a].On_hitted_turret_event();
            }
            yield return double_turret_event_wfs;
        }
        for (int i = 0; i < turret_health.Count; i++) {
            turret_health[i].transform.localScale = Vector3.one * TopDown_custom_myCharacter.character_status_base.atk_range_bonus.Value;
        }
    }
    public virtual void Turret_support_2_2_on_off()
    {
        if (!Application.isPlaying) {
            return;
        }
        _turret_support_2_2 = !_turret_support_2_2;
        if (_turret_support_2_2) {
            Get_turret_support_2_2();
        } else {
            Lose_turret_support_2_2();
        }
    }
    public void Get_turret_support_2_2()
    {
    }
    public void Lose_turret_support_2_2()
    {
    }
    /// <summary>
    /// Applies the physical attack modifier for support_2_3_duration seconds. A repeat call while
    /// active resets the panel and the shared timer and returns, which extends the running buff
    /// instead of stacking a second modifier.
    /// </summary>
    public IEnumerator Get_support_2_3_buff()
    {
        if (is_support_2_3_on == true) {
            if (support_2_3_buff) {
                support_2_3_buff.ResetBuff();
            }
            support_2_3_timer = 0;
        } else {
            support_2_3_buff = BuffPanel.instance.DisplayDurationBuff(support_2_3_duration, "WHA_113");
            support_2_3_physical_damage_modifier = CombatFomulas.Physical_attack_bonus_modifier(turret_support_2_3_physical_damage_bonus);
            is_support_2_3_on = true;
            while (support_2_3_timer <= support_2_3_duration) {
                support_2_3_timer += Time.deltaTime;
                yield return null;
            }
            support_2_3_timer = 0;
            is_support_2_3_on = false;
            CombatFomulas.Remove_Physical_attack_bonus_modifier(support_2_3_physical_damage_modifier);
            support_2_3_physical_damage_modifier = null;
        }
    }
    public virtual void Turret_support_2_3_on_off()
    {
        if (!Application.isPlaying) {
            return;
        }
        _turret_support_2_3 = !_turret_support_2_3;
        if (_turret_support_2_3) {
            Get_turret_support_2_3();
        } else {
            Lose_turret_support_2_3();
        }
    }
    public void Get_turret_support_2_3()
    {
    }
    public void Lose_turret_support_2_3()
    {
    }
    /// <summary>
    /// Creates the loop panel on first use, then counts one device toward the next turret.
    /// </summary>
    public void Get_turret_loop_1()
    {
        if (turret_loop == null) {
            turret_loop = BuffPanel.instance.DisplayNoDurationBuff("WHA_128", true);
        }
        Activate_turret_loop(TopDown_custom_myCharacter.instance);
    }
    /// <summary>
    /// Every turret_max_device_count activations grant one more turret to the baseline. With a
    /// maximum of 3, the third call raises initial_turret_max_num, zeroes the counter and
    /// increments get_turret_count; the cap itself changes at the next Setting_values.
    /// </summary>
    public void Activate_turret_loop(TopDown_custom_myCharacter player)
    {
        turret_curret_device_count++;
        if (turret_curret_device_count >= turret_max_device_count) {
            get_turret_count++;
            initial_turret_max_num++;

            turret_curret_device_count = 0;
        }
        turret_loop.SetCheckCount(turret_curret_device_count, turret_max_device_count, get_turret_count);
    }

    /// <summary>
    /// The first pickup only subscribes the reload buff; every later pickup adds the bonus value,
    /// so two pickups give 20 + 20 = 40 percent.
    /// </summary>
    public void Get_turret_loop_2()
    {

        if (is_get_turret_loop_2) {
            turret_loop_2_count++;
            turret_loop_2_atk_speed_up_value += turret_loop_2_atk_speed_up_bonus_value;
        } else {
            turret_loop_2_count++;
            is_get_turret_loop_2 = true;
            // The is_get_turret_loop_2 guard ensures the handler is added only once, so each
            // reload start triggers it once.
            TopDown_custom_myCharacter.instance.Normal_delegate_reload_start += Turret_loop_2_reload_event;
        }
    }
    public void Turret_loop_2_reload_event(TopDown_custom_myCharacter player)
    {
        StartCoroutine(Turret_atk_up());
    }
    /// <summary>
    /// Starts a turret attack speed buff for turret_loop_2_time seconds. If a buff is already
    /// running, it resets the panel and timer instead, so a reload during the buff extends it. The
    /// modifier is removed when the timer runs out.
    /// </summary>
    IEnumerator Turret_atk_up()
    {
        if (is_turret_loop_2_on) {
            turret_loop_2_buff.ResetBuff();
            turret_loop_2_timer = 0;
            yield break;
        }
        turret_loop_2_buff = BuffPanel.instance.DisplayDurationBuff(turret_loop_2_time, "WHA_138");
        is_turret_loop_2_on = true;
        // The modifier uses turret_loop_2_atk_speed_up_value as it stands now; later pickups
        // affect the next buff, not the running one.
        Kryz.CharacterStats.StatModifier mod = CombatFomulas.Add_hammer_turret_atk_speed_modifier(turret_loop_2_atk_speed_up_value);
        while (turret_loop_2_timer < turret_loop_2_time)
        {
            turret_loop_2_timer += Time.deltaTime;
            yield return null;
        }
        CombatFomulas.Remove_turret_atk_speed_modifier(mod);
        is_turret_loop_2_on = false;
        turret_loop_2_timer = 0;
    }

    public void Get_turret_loop_3()
    {
        hammer_damage += turret_loop_3_hammer_damage;
    }
    public void Get_turret_loop_4()
    {
        hammer_range_bonus += turret_loop_4_range_bonus;
    }
    /// <summary>
    /// Public hooks that add permanently to hammer damage and to the slam range percentage;
    /// repeated calls accumulate.
    /// </summary>
    public void Add_hammer_damage(int damage)
    {
        hammer_damage += damage;
    }
    public void Add_hammer_range(int percentage)
    {
        hammer_range_bonus += percentage;
    }
    #region 발사
    /// <summary>
    /// Each wrapper starts its volley as a coroutine, so the delegate slots can invoke it like a
    /// plain method.
    /// </summary>
    public void Shoot_physical_normal_bullet(Custom_turret turret)
    {
        StartCoroutine(Shoot_normal_physical_projectile(turret));
    }
    public void Shoot_physical_spike_bullet(Custom_turret turret)
    {
        StartCoroutine(Shoot_spike_physical_projectile(turret));
    }
    public void Shoot_upgraded_physical_spike_bullet(Custom_turret turret)
    {

        StartCoroutine(Shoot_upgraded_spike_physical_projectile(turret));
    }
    public void Shoot_copy_drone_physical_spike_bullet(Turret_copy_weapon turret)
    {
        StartCoroutine(Shoot_copy_drone_spike_physical_projectile(turret));
    }

    /// <summary>
    /// Fires a plain physical volley. The target comes from the turret's nearest-target search,
    /// falls back to a random active enemy, and the volley ends quietly when none exist; in the
    /// lobby a random training dummy is used. The target is chosen once, but each shot re-aims at
    /// its current position.
    /// </summary>
    public IEnumerator Shoot_normal_physical_projectile(Custom_turret turret)
    {
        GameObject target;
        if (SceneManager.GetActiveScene().name != "Lobby_scene") {
            target = turret.Find_random_nearest_target();
            if (target == null) {
                // Fallback when the turret finds nothing nearby: any active enemy, chosen
                // uniformly at random.
                if (Infinity_mode_game_manager.instance.Active_enemies.Count > 0) {
                    target = Infinity_mode_game_manager.instance.Active_enemies[UnityEngine.Random.Range(0, Infinity_mode_game_manager.instance.Active_enemies.Count)].character.gameObject;
                } else {
                    yield break;
                }
            }
        } else {
            // Lobby volleys always aim at a dummy, so the dummies array must be non-empty there.
            target = Combat_setting_manager.instance.dummies[UnityEngine.Random.Range(0, Combat_setting_manager.instance.dummies.Length)];
        }


        // The pause comes before each shot, so even the first shot waits bullet_term seconds.
        for (int i = 0; i < turret_physical_projectile_amounts; i++) {
            // 투사체 발사 코루틴 사이마다 텀을 둠 
            yield return bullet_term_wfs;

            MasterAudio.PlaySoundAndForget("Canon_shoot");
            // 해당 포탑이 타겟 방향으로 머리를 돌림
            Vector3 target_dir = (target.transform.position - turret.transform.position);
            Vector3 dir = target_dir.normalized;
            // Atan2 gives the aim angle in degrees around z: a target straight above gives 90, and
            // one straight to the left gives 180.
            Quaternion rot = Quaternion.Euler((Mathf.Clamp(Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg, -180, 180)) * Vector3.forward);
            turret.transform.rotation = rot;

            turret.shootFeedback?.PlayFeedbacks();

            // 투사체 는 포탑과 함께 회전 및 발사 
            Spawn_physical_normal_projectile(turret, turret_physical_projectile_damage, turret.physical_projectile_shoot_pos.position, i, turret_physical_projectile_amounts, true);
        }
    }

    /// <summary>
    /// Fires a spike volley with the same targeting but no lobby branch, so it requires
    /// Infinity_mode_game_manager to exist. Unlike the plain volley, the pause follows each shot,
    /// so the first spike fires immediately.
    /// </summary>
    public IEnumerator Shoot_spike_physical_projectile(Custom_turret turret)
    {
        GameObject target = turret.Find_random_nearest_target();
        if (target == null) {
            if (Infinity_mode_game_manager.instance.Active_enemies.Count > 0) {
                target = Infinity_mode_game_manager.instance.Active_enemies[UnityEngine.Random.Range(0, Infinity_mode_game_manager.instance.Active_enemies.Count)].character.gameObject;
            } else {
                yield break;
            }
        }


        for (int i = 0; i < turret_physical_projectile_amounts; i++) {
            MasterAudio.PlaySoundAndForget("Canon_shoot");
            Vector3 target_dir = (target.transform.position - turret.transform.position);
            Vector3 dir = target_dir.normalized;
            Quaternion rot = Quaternion.Euler((Mathf.Clamp(Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg, -180, 180)) * Vector3.forward);
            turret.transform.rotation = rot;

            turret.shootFeedback?.PlayFeedbacks();

            Spawn_physical_spike_projectile(turret, turret_physical_spike_projectile_damage, turret.physical_projectile_shoot_pos.position, i, turret_physical_projectile_amounts, true);

            yield return bullet_term_wfs;
        }
    }
    /// <summary>
    /// Fires a radial spike burst, one spike per frame. The count is the upgraded baseline plus
    /// projectile_amounts_bonus, spread evenly over 360 degrees starting from the target direction;
    /// six spikes give 60-degree steps.
    /// </summary>
    public IEnumerator Shoot_upgraded_spike_physical_projectile(Custom_turret turret)
    {
        GameObject target = turret.Find_random_nearest_target();
        if (target == null) {
            if (Infinity_mode_game_manager.instance.Active_enemies.Count > 0) {
                target = Infinity_mode_game_manager.instance.Active_enemies[UnityEngine.Random.Range(0, Infinity_mode_game_manager.instance.Active_enemies.Count)].character.gameObject;
            } else {
                yield break;
            }
        }

        // A negative projectile bonus lowers the burst count; at zero or fewer the loop never runs
        // and nothing fires.
        int amounts = upgradedPhysicalTurretProjectileAmounts + (int)TopDown_custom_myCharacter.character_status_base.projectile_amounts_bonus.Value;
        float angleStep = 360.0f / amounts;

        for (int i = 0; i < amounts; i++) {
            MasterAudio.PlaySoundAndForget("Canon_shoot");
            Vector3 target_dir = (target.transform.position - turret.transform.position);
            Vector3 dir = target_dir.normalized;

            float ang = angleStep * i;
            // Each spike's direction is the target direction turned by angleStep × i degrees about
            // z.
            Vector3 rotatedDir = Quaternion.Euler(0f, 0f, ang) * dir;
            // LookRotation with forward along z turns the turret's up axis onto the rotated
            // direction.
            turret.transform.rotation = Quaternion.LookRotation(Vector3.forward, rotatedDir);
            turret.shootFeedback?.PlayFeedbacks();

            Spawn_physical_spike_projectile(turret, turret_physical_spike_projectile_damage, turret.physical_projectile_shoot_pos.position, i, turret_physical_projectile_amounts, true);

            yield return null;
        }
    }
    /// <summary>
    /// Fires a copy drone volley with the same targeting and pacing as the spike volley but no shot
    /// sound. It uses the damage configured on the drone legend addon.
    /// </summary>
    public IEnumerator Shoot_copy_drone_spike_physical_projectile(Turret_copy_weapon turret)
    {
        GameObject target = turret.Find_random_nearest_target();
        if (target == null) {
            if (Infinity_mode_game_manager.instance.Active_enemies.Count > 0) {
                target = Infinity_mode_game_manager.instance.Active_enemies[UnityEngine.Random.Range(0, Infinity_mode_game_manager.instance.Active_enemies.Count)].character.gameObject;
            } else {
                yield break;
            }
        }


        for (int i = 0; i < turret_physical_projectile_amounts; i++) {

            Vector3 target_dir = (target.transform.position - turret.transform.position);
            Vector3 dir = target_dir.normalized;
            Quaternion rot = Quaternion.Euler((Mathf.Clamp(Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg, -180, 180)) * Vector3.forward);
            turret.transform.rotation = rot;

            turret.shootFeedback?.PlayFeedbacks();

            Spawn_physical_copy_turret_spike_projectile(turret, Addon_manager.instance.addon_drone_core_1_legend.copy_turret_damage, turret.shoot_pos.position, i, turret_physical_projectile_amounts, true);

            yield return bullet_term_wfs;
        }
    }

    /// <summary>
    /// Pulls a plain bullet, sets its damage from turret_physical_projectile_damage and applies
    /// poison when that addon exists. It aims the bullet along the turret's axes with the same
    /// spread rules as SpawnProjectile, but without flip handling.
    /// </summary>
    public GameObject Spawn_physical_normal_projectile(Custom_turret turret, int damage, Vector3 spawnPosition, int projectileIndex, int totalProjectiles, bool triggerObjectActivation = true)
    {
        GameObject nextGameObject = null;

        nextGameObject = physical_projectile_pooler.GetPooledGameObject();
        // 투사체가 비면 리턴
        if (nextGameObject == null) { return null; }
        // 프로젝타일이 poolableObject 컴포넌트를 가지고 있지 않으면 에러
        if (nextGameObject.GetComponent<MMPoolableObject>() == null) { throw new Exception(gameObject.name + " is trying to spawn objects that don't have a PoolableObject component."); }
        // 투사체 포지션 설정
        nextGameObject.transform.position = spawnPosition;
        // 만일 프로젝타일 스폰 트랜스폼이 널이 아니면 프로젝타일의 포지션을 트랜스폼 포지션으로 설정
        if (_projectileSpawnTransform != null) { nextGameObject.transform.position = _projectileSpawnTransform.position; }
        nextGameObject.GetComponent<TopDown_Custom_DamageOnTouch>().DamageCaused = turret_physical_projectile_damage;
        // 스폰 프로젝타일 스크립트 얻어옴
        TopDown_custom_projectile spawnedProjectile = nextGameObject.GetComponent<TopDown_custom_projectile>();
        if (spawnedProjectile != null) {
            spawnedProjectile.SetWeapon(this);
            if (Owner != null) {
                spawnedProjectile.SetOwner(Owner.gameObject);
            }
        }
        // 프로젝타일 setactive
        nextGameObject.gameObject.SetActive(true);
        // 특별한 기능들 추가 접목
        Setting_normal_projectile(spawnedProjectile);
        // 스폰된 프로젝타일이 널이 아니면 
        if (spawnedProjectile != null) {
            // 만일 랜덤 스프레드가 true이면 스프레드 설정
            if (RandomSpread) {
                // 이름만보면 랜덤으로 설정해줄거같지만 원하는 각도만큼만 랜덤으로 움직일거고 특정 값을 지정해주는 것은 벡터 speread 변수로 하면된다.
                _randomSpreadDirection.x = UnityEngine.Random.Range(-Spread.x, Spread.x);
                _randomSpreadDirection.y = UnityEngine.Random.Range(-Spread.y, Spread.y);
                _randomSpreadDirection.z = UnityEngine.Random.Range(-Spread.z, Spread.z);
            }
            else if (totalProjectiles > 1) {
                _randomSpreadDirection.x = MMMaths.Remap(projectileIndex, 0, totalProjectiles - 1, -Spread.x, Spread.x);
                _randomSpreadDirection.y = MMMaths.Remap(projectileIndex, 0, totalProjectiles - 1, -Spread.y, Spread.y);
                _randomSpreadDirection.z = MMMaths.Remap(projectileIndex, 0, totalProjectiles - 1, -Spread.z, Spread.z);
            }
            // 스프레드가 아니면 vector3 0으로 설정해서 tranform.forward와 곱해줘도 의미없게 만듬
            else {
                _randomSpreadDirection = Vector3.zero;
            }

            Quaternion spread = Quaternion.Euler(_randomSpreadDirection);

            if (Owner == null) {
                spawnedProjectile.SetDirection(spread * turret.transform.forward, turret.transform.rotation, true);
            } else {
                if (Owner.CharacterDimension == Character.CharacterDimensions.Type3D) {
                    spawnedProjectile.SetDirection(spread * turret.transform.forward, turret.transform.rotation, true);
                } else {
                    Vector3 spawnDirection = spread * turret.transform.right;
                    if (Owner.Orientation2D != null) {
                        spawnedProjectile.SetDirection(spawnDirection, turret.transform.rotation, Owner.Orientation2D.IsFacingRight);
                    } else {
                        // if no Orientation2D is set, we just apply the rotation and use the projectile's current orientation
                        spawnedProjectile.SetDirection(spawnDirection, turret.transform.rotation, true);
                    }
                }
            }
        }
        // 만일 트리거 오브젝트 액티베이션이 트루면 
        if (triggerObjectActivation) {
            // 프로젝타일의 폴러블오브젝트가 널이 아니면 
            if (nextGameObject.GetComponent<MMPoolableObject>() != null) {
                // 폴러블 오브젝트의 스폰 완료를 true로 체인지
                nextGameObject.GetComponent<MMPoolableObject>().TriggerOnSpawnComplete();
            }
        }
        // 프로젝타일 개체 값 반환 ㅇㅇ 
        return nextGameObject;
    }
    /// <summary>
    /// Spawns a spike: damage comes from the argument, and a default hit particle pooler is filled
    /// in when the projectile has none. Setting_spike_projectile then applies pierce and poison
    /// before the spike is aimed.
    /// </summary>
    public GameObject Spawn_physical_spike_projectile(Custom_turret turret, int damage, Vector3 spawnPosition, int projectileIndex, int totalProjectiles, bool triggerObjectActivation = true)
    {
        GameObject nextGameObject = null;

        nextGameObject = spike_physical_projectile_pooler.GetPooledGameObject();
        // 투사체가 비면 리턴
        if (nextGameObject == null) { return null; }
        // 프로젝타일이 poolableObject 컴포넌트를 가지고 있지 않으면 에러
        if (nextGameObject.GetComponent<MMPoolableObject>() == null) { throw new Exception(gameObject.name + " is trying to spawn objects that don't have a PoolableObject component."); }
        // 투사체 포지션 설정
        nextGameObject.transform.position = spawnPosition;
        // 만일 프로젝타일 스폰 트랜스폼이 널이 아니면 프로젝타일의 포지션을 트랜스폼 포지션으로 설정
        if (_projectileSpawnTransform != null) { nextGameObject.transform.position = _projectileSpawnTransform.position; }
        nextGameObject.GetComponent<TopDown_Custom_DamageOnTouch>().DamageCaused = damage;
        if (nextGameObject.GetComponent<TopDown_Custom_DamageOnTouch>().hitParticle_onMe_Pooler == null) {
            nextGameObject.GetComponent<TopDown_Custom_DamageOnTouch>().hitParticle_onMe_Pooler = spike_hit_particle_pooler;
        }
        // 스폰 프로젝타일 스크립트 얻어옴
        TopDown_custom_projectile spawnedProjectile = nextGameObject.GetComponent<TopDown_custom_projectile>();
        if (spawnedProjectile != null) {
            spawnedProjectile.SetWeapon(this);
            if (Owner != null) {
                spawnedProjectile.SetOwner(Owner.gameObject);
            }
        }
        // 프로젝타일 setactive
        nextGameObject.gameObject.SetActive(true);

        Setting_spike_projectile(spawnedProjectile);

        // 스폰된 프로젝타일이 널이 아니면 
        if (spawnedProjectile != null) {
            // 만일 랜덤 스프레드가 true이면 스프레드 설정
            if (RandomSpread) {
                // 이름만보면 랜덤으로 설정해줄거같지만 원하는 각도만큼만 랜덤으로 움직일거고 특정 값을 지정해주는 것은 벡터 speread 변수로 하면된다.
                _randomSpreadDirection.x = UnityEngine.Random.Range(-Spread.x, Spread.x);
                _randomSpreadDirection.y = UnityEngine.Random.Range(-Spread.y, Spread.y);
                _randomSpreadDirection.z = UnityEngine.Random.Range(-Spread.z, Spread.z);
            }
            else if (totalProjectiles > 1) {
                _randomSpreadDirection.x = MMMaths.Remap(projectileIndex, 0, totalProjectiles - 1, -Spread.x, Spread.x);
                _randomSpreadDirection.y = MMMaths.Remap(projectileIndex, 0, totalProjectiles - 1, -Spread.y, Spread.y);
                _randomSpreadDirection.z = MMMaths.Remap(projectileIndex, 0, totalProjectiles - 1, -Spread.z, Spread.z);
            }
            // 스프레드가 아니면 vector3 0으로 설정해서 tranform.forward와 곱해줘도 의미없게 만듬
            else {
                _randomSpreadDirection = Vector3.zero;
            }

            Quaternion spread = Quaternion.Euler(_randomSpreadDirection);

            if (Owner == null) {
                spawnedProjectile.SetDirection(spread * turret.transform.forward, turret.transform.rotation, true);
            } else {
                if (Owner.CharacterDimension == Character.CharacterDimensions.Type3D) {
                    spawnedProjectile.SetDirection(spread * turret.transform.forward, turret.transform.rotation, true);
                } else {
                    Vector3 spawnDirection = spread * turret.transform.right;
                    if (Owner.Orientation2D != null) {
                        spawnedProjectile.SetDirection(spawnDirection, turret.transform.rotation, Owner.Orientation2D.IsFacingRight);
                    } else {
                        // if no Orientation2D is set, we just apply the rotation and use the projectile's current orientation
                        spawnedProjectile.SetDirection(spawnDirection, turret.transform.rotation, true);
                    }
                }
            }
        }
        // 만일 트리거 오브젝트 액티베이션이 트루면 
        if (triggerObjectActivation) {
            // 프로젝타일의 폴러블오브젝트가 널이 아니면 
            if (nextGameObject.GetComponent<MMPoolableObject>() != null) {
                // 폴러블 오브젝트의 스폰 완료를 true로 체인지
                nextGameObject.GetComponent<MMPoolableObject>().TriggerOnSpawnComplete();
            }
        }
        // 프로젝타일 개체 값 반환 ㅇㅇ 
        return nextGameObject;
    }
    /// <summary>
    /// Spawns a copy drone spike, drawing from the drone pool and aiming along the drone's axes.
    /// </summary>
    public GameObject Spawn_physical_copy_turret_spike_projectile(Turret_copy_weapon turret, int damage, Vector3 spawnPosition, int projectileIndex, int totalProjectiles, bool triggerObjectActivation = true)
    {
        GameObject nextGameObject = null;

        nextGameObject = spike_copy_drone_projectile_pooler.GetPooledGameObject();
        // 투사체가 비면 리턴
        if (nextGameObject == null) { return null; }
        // 프로젝타일이 poolableObject 컴포넌트를 가지고 있지 않으면 에러
        if (nextGameObject.GetComponent<MMPoolableObject>() == null) { throw new Exception(gameObject.name + " is trying to spawn objects that don't have a PoolableObject component."); }
        // 투사체 포지션 설정
        nextGameObject.transform.position = spawnPosition;
        // 만일 프로젝타일 스폰 트랜스폼이 널이 아니면 프로젝타일의 포지션을 트랜스폼 포지션으로 설정
        if (_projectileSpawnTransform != null) { nextGameObject.transform.position = _projectileSpawnTransform.position; }
        nextGameObject.GetComponent<TopDown_Custom_DamageOnTouch>().DamageCaused = damage;
        // 스폰 프로젝타일 스크립트 얻어옴
        TopDown_custom_projectile spawnedProjectile = nextGameObject.GetComponent<TopDown_custom_projectile>();
        if (spawnedProjectile != null) {
            spawnedProjectile.SetWeapon(this);
            if (Owner != null) {
                spawnedProjectile.SetOwner(Owner.gameObject);
            }
        }
        // 프로젝타일 setactive
        nextGameObject.gameObject.SetActive(true);

        Setting_spike_projectile(spawnedProjectile);

        // 스폰된 프로젝타일이 널이 아니면 
        if (spawnedProjectile != null) {
            // 만일 랜덤 스프레드가 true이면 스프레드 설정
            if (RandomSpread) {
                // 이름만보면 랜덤으로 설정해줄거같지만 원하는 각도만큼만 랜덤으로 움직일거고 특정 값을 지정해주는 것은 벡터 speread 변수로 하면된다.
                _randomSpreadDirection.x = UnityEngine.Random.Range(-Spread.x, Spread.x);
                _randomSpreadDirection.y = UnityEngine.Random.Range(-Spread.y, Spread.y);
                _randomSpreadDirection.z = UnityEngine.Random.Range(-Spread.z, Spread.z);
            }
            else if (totalProjectiles > 1) {
                _randomSpreadDirection.x = MMMaths.Remap(projectileIndex, 0, totalProjectiles - 1, -Spread.x, Spread.x);
                _randomSpreadDirection.y = MMMaths.Remap(projectileIndex, 0, totalProjectiles - 1, -Spread.y, Spread.y);
                _randomSpreadDirection.z = MMMaths.Remap(projectileIndex, 0, totalProjectiles - 1, -Spread.z, Spread.z);
            }
            // 스프레드가 아니면 vector3 0으로 설정해서 tranform.forward와 곱해줘도 의미없게 만듬
            else {
                _randomSpreadDirection = Vector3.zero;
            }

            Quaternion spread = Quaternion.Euler(_randomSpreadDirection);

            if (Owner == null) {
                spawnedProjectile.SetDirection(spread * turret.transform.forward, turret.transform.rotation, true);
            } else {
                if (Owner.CharacterDimension == Character.CharacterDimensions.Type3D) {
                    spawnedProjectile.SetDirection(spread * turret.transform.forward, turret.transform.rotation, true);
                } else {
                    Vector3 spawnDirection = spread * turret.transform.right;
                    if (Owner.Orientation2D != null) {
                        spawnedProjectile.SetDirection(spawnDirection, turret.transform.rotation, Owner.Orientation2D.IsFacingRight);
                    } else {
                        // if no Orientation2D is set, we just apply the rotation and use the projectile's current orientation
                        spawnedProjectile.SetDirection(spawnDirection, turret.transform.rotation, true);
                    }
                }
            }
        }
        // 만일 트리거 오브젝트 액티베이션이 트루면 
        if (triggerObjectActivation) {
            // 프로젝타일의 폴러블오브젝트가 널이 아니면 
            if (nextGameObject.GetComponent<MMPoolableObject>() != null) {
                // 폴러블 오브젝트의 스폰 완료를 true로 체인지
                nextGameObject.GetComponent<MMPoolableObject>().TriggerOnSpawnComplete();
            }
        }
        // 프로젝타일 개체 값 반환 ㅇㅇ 
        return nextGameObject;
    }

    /// <summary>
    /// Enables poison on the projectile's damage component while the poison weapon addon is
    /// present. Nothing here turns it off, so a pooled projectile keeps it.
    /// </summary>
    protected void Setting_normal_projectile(TopDown_custom_projectile projectile)
    {
        if (Addon_manager.instance.addon_Poison_Core_1_PoisonWeapon != null) {
            // 독 기능 설정
            if (projectile.custom_damageOnTouch.is_poison == false) {
                projectile.custom_damageOnTouch.is_poison = true;
            }
        }
    }
    /// <summary>
    /// Pierce is set or removed on every spawn, so a pooled projectile reused after the upgrade
    /// state changes gets the current state. With pierce on, its health is reset to 2.
    /// </summary>
    protected void Setting_spike_projectile(TopDown_custom_projectile projectile)
    {
        if (is_pierce_projectile) {
            projectile.Get_pierce();
            projectile._health.MaximumHealth = 2;
            projectile._health.InitialHealth = 2;
            projectile._health.CurrentHealth = 2;
        } else {
            projectile.Lose_pierce();
        }

        if (Addon_manager.instance.addon_Poison_Core_1_PoisonWeapon != null) {
            // 독 기능 설정
            if (projectile.custom_damageOnTouch.is_poison == false) {
                projectile.custom_damageOnTouch.is_poison = true;
            }
        }

    }

    public void Spawn_fireball_projectile(Custom_turret turret)
    {
        StartCoroutine(ShootFireBall(turret));
    }
    /// <summary>
    /// Fires shootCount fireballs, one every level_4_wfs. Each picks a random enemy from the
    /// nearest-enemy query around the turret, or a random point 6 to 10 units away when none is
    /// found, and arcs there with a DOTween jump. On landing it spawns the explosion effect and a
    /// damage zone there and hides the fireball.
    /// </summary>
    private IEnumerator ShootFireBall(Custom_turret turret)
    {
        int shootCount;
        if (_isElemental_turret_2_4) {
            shootCount = level_4_fireBallCount + (int)TopDown_custom_myCharacter.character_status_base.projectile_amounts_bonus.Value;
        } else {
            shootCount = fireBallCount + (int)TopDown_custom_myCharacter.character_status_base.projectile_amounts_bonus.Value;
        }

        for (int i = 0; i < shootCount; i++) {

            // Declared inside the loop so each landing callback captures its own destination.
            Vector3 arrivePos;

            List<GameObject> nearest_target = CombatFomulas.Get_nearest_enemies(20, turret.transform.position);
            GameObject target = null;
            // Integer Random.Range excludes its upper bound, so every listed enemy can be picked.
            if (nearest_target.Count > 0) {
                target = nearest_target[UnityEngine.Random.Range(0, nearest_target.Count)];
            }
            if (target == null) {
                arrivePos = CombatFomulas.Get_random_circle_pos_min_max_nearby_transform(6, 10, turret.transform.position);
            } else {
                arrivePos = target.transform.position;
            }

            turret.fire_shoot_feedback?.PlayFeedbacks();

            GameObject fireball = elemental_fireball_projectile_pooler.GetPooledGameObject();
            fireball.transform.position = turret.fireball_shoot_pos.position;
            fireball.SetActive(true);
            // The jump arguments are the height (1), the number of jumps (1) and the duration;
            // Ease.InSine makes the fireball start slowly.
            fireball.transform.DOJump(arrivePos, 1f, 1, fireball_fly_duration).SetEase(Ease.InSine).onComplete += (() =>
            {
                GameObject fireball_explosion = turret_fireball_explosion_pooler.GetPooledGameObject();
                GameObject fireDamageZone = turret_fire_explosion_pooler.GetPooledGameObject();
                fireDamageZone.GetComponent<TopDown_Custom_DamageOnTouch>().DamageCaused = elemental_turret_2_2_fireball_damage;
                fireDamageZone.transform.position = arrivePos;
                fireball_explosion.transform.position = arrivePos;
                fireball_explosion.gameObject.SetActive(true);
                fireDamageZone.SetActive(true);
                fireball.SetActive(false);
            });
            yield return level_4_wfs;
        }
    }

    /// <summary>
    /// Plays the feedback once, then fires turret_elemental_projectile_amounts lasers through the
    /// turret, spaced by level_4_wfs.
    /// </summary>
    public void Spawn_electricity_projectile(Custom_turret turret)
    {
        turret.electricity_shoot_feedback?.PlayFeedbacks();
        StartCoroutine(ShootElementalLaser(turret));
    }
    private IEnumerator ShootElementalLaser(Custom_turret turret)
    {
        for (int i = 0; i < turret_elemental_projectile_amounts; i++) {
            StartCoroutine(turret.Elemental_Shoot_laser());
            yield return level_4_wfs;
        }
    }

    IEnumerator Turret_chain_lightning(Custom_turret turret)
    {
        if (turret.turret_health) {
            if (turret.turret_health.CurrentHealth <= 0) {
                yield break;
            }
        }
        // 타겟 1 찾기 
        GameObject target = null;
        if (target == null) {
            target = turret.Find_random_nearest_target();
            if (target == null) {
                yield break;
            }
        }

        // 타겟 1을 기준으로 타겟 

        List<Chain_lightning_target_data> target_datas = new List<Chain_lightning_target_data>();
        List<LightningBolt2D> bolt_effects = new List<LightningBolt2D>();
        List<GameObject> hit_effects = new List<GameObject>();

        Chain_lightning_target_data first_target_data = new Chain_lightning_target_data();
        first_target_data.target = target;
        first_target_data.index = 0;
        first_target_data.distance = 0;
        first_target_data.target_health = target.GetComponent<MMTopDown.Health>();
        first_target_data.character_script = target.GetComponent<TopDown_custom_character>();
        first_target_data.pos = target.transform.position;

        bool is_critical = false;

        int calculate_damage = elemental_2_1_damage;

        // 터렛 속성 데미지 계산 
        calculate_damage = Mathf.RoundToInt(CombatFomulas.Calculate_Elemental_attack_instant_damage(TopDown_custom_myCharacter.character_status_base, calculate_damage, is_critical));

        GameObject first_bolt = blue_lightning_pooler.GetPooledGameObject();
        LightningBolt2D bolt_script = first_bolt.GetComponent<LightningBolt2D>();
        bolt_script.startPoint = turret.electric_shoot_pos.transform.position;

        // 데이터 추가 
        target_datas.Add(first_target_data);

        // 시작지점 엔드지점 설정 
        Transform first_target_transform = first_target_data.target_health.Model.transform;
        bolt_script.endPoint = first_target_transform.position;

        // 볼트 리스트 추가 
        bolt_effects.Add(bolt_script);

        yield return null;
        first_bolt.SetActive(true);

        // 다음 타겟 찾기 

        if (electric_bounce_max_num > 0) {
            // 타겟 찾기 
            Collider2D[] targets_hit = Physics2D.OverlapCircleAll(bolt_script.endPoint,
                electric_range, electric_target);
            for (int i = 0; i < targets_hit.Length; i++) {
                // 태그 비교해서 펜스 제외 (익셉션 나서 추가함)
                if (!targets_hit[i].CompareTag("Fence")) {
                    MMTopDown.Health targetHealth = targets_hit[i].GetComponent<MMTopDown.Health>();
                    TopDown_custom_character targetCharacter = null;

                    if (targetHealth == null || !targetHealth.enabled || targets_hit[i].gameObject == first_target_data.target) {
                        continue;
                    } else {
                        targetCharacter = targets_hit[i].gameObject.GetComponent<TopDown_custom_character>();
                    }

                    Chain_lightning_target_data target_data = new Chain_lightning_target_data();

                    // 거리는 인덱스를 찾을 때 까지 계속 반복 
                    target_data.target = targets_hit[i].gameObject;
                    target_data.index = target_datas.Count;
                    target_data.distance = Vector2.Distance(targets_hit[i].gameObject.transform.position, first_target_data.target.transform.position);
                    target_data.target_health = targetHealth;
                    target_data.pos = targets_hit[i].transform.position;
                    if (targetCharacter != null) {
                        target_data.character_script = targetCharacter;
                    }

                    target_datas.Add(target_data);
                    // 1이고 갯수가 1일경우 터짐 
                    if (electric_bounce_max_num == 1 || target_datas.Count == electric_bounce_max_num) {
                        break;
                    }
                }
            }

            target_datas.Sort((a, b) =>
            {
                if (a.distance < b.distance) {
                    return -1;
                } else if (a.distance > b.distance) {
                    return 1;
                } else {
                    if (a.index < b.index) {
                        return -1;
                    } else if (a.index > b.index) {
                        return 1;
                    } else {
                        return 0;
                    }
                }
            });

            int bounce_count = target_datas.Count;
            for (int c = 0; c < bounce_count; c++) {
                Transform start_model_transform;
                if (c == 0) {
                    start_model_transform = first_target_transform;
                } else {
                    start_model_transform = target_datas[c].target_health.Model.transform;
                }

                // 마지막 인덱스인지 아닌지 체크하고 다음 볼트 생성 
                if (c != bounce_count - 1) {
                    // 볼트 생성
                    GameObject next_bolt = blue_lightning_pooler.GetPooledGameObject();
                    LightningBolt2D bolt_2D = next_bolt.GetComponent<LightningBolt2D>();

                    // 시작지점과 끝지점 잡고 

                    Transform next_model_transform = target_datas[c + 1].target_health.Model.transform;
                    bolt_2D.startPoint = start_model_transform.position;
                    bolt_2D.endPoint = next_model_transform.position;

                    bolt_effects.Add(bolt_2D);
                    yield return null;

                    // 볼트 생성 완료 
                    next_bolt.SetActive(true);
                    // 이펙트 생성 
                    GameObject hit_pooler = blue_lightning_hit_pooler.GetPooledGameObject();
                    hit_pooler.transform.position = start_model_transform.position;
                    hit_effects.Add(hit_pooler);
                    hit_pooler.SetActive(true);
                } else {
                    GameObject hit_pooler = blue_lightning_hit_pooler.GetPooledGameObject();
                    Transform next_model_transform = target_datas[c].target_health.Model.transform;
                    hit_pooler.transform.position = next_model_transform.position;
                    hit_effects.Add(hit_pooler);
                    hit_pooler.SetActive(true);
                }
                // 타겟 1개씩 돌면서 데미지를 가함  
                if (c == 0) {
                    target_datas[c].target_health.Damage(calculate_damage, lightning_attacker, 0, 0, Vector3.zero, is_critical);
                } else {
                    target_datas[c].target_health.Damage(calculate_damage, upgrade_chain_lightning_attacker, 0, 0, Vector3.zero, is_critical);
                }
            }


        } else {
            GameObject hit_pooler = blue_lightning_hit_pooler.GetPooledGameObject();
            hit_pooler.transform.position = target_datas[0].target.transform.position;
            hit_effects.Add(hit_pooler);
            hit_pooler.SetActive(true);
            target_datas[0].target_health.Damage(calculate_damage, lightning_attacker, 0, 0, Vector3.zero, is_critical);
        }

        float timer = 0;
        float effect_duration = 0.53f;
        while (timer < effect_duration) {
            timer += Time.deltaTime;
            // 볼트가 있는 동안 
            // 볼트를 돌면서 좌표 최신화 
            for (int i = 0; i < bolt_effects.Count; i++) {
                if (bolt_effects[i].gameObject.activeInHierarchy) {
                    if (i == 0) {
                        if (TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon != null) {
                            if (target_datas[i].target_health.gameObject.activeInHierarchy) {
                                bolt_effects[i].startPoint = turret.electric_shoot_pos.transform.position;
                                bolt_effects[i].endPoint = target_datas[i].target_health.Model.transform.position;
                            }else {
                                bolt_effects[i].startPoint = turret.electric_shoot_pos.transform.position;
                                bolt_effects[i].endPoint = target_datas[i].pos;
                            }
                        }
                    } else {
                        // 이전 타겟의 최신 좌표로 시작지점 설정 
                        if (target_datas[i - 1].target_health.gameObject.activeInHierarchy) {
                            bolt_effects[i].startPoint = target_datas[i - 1].target_health.Model.transform.position;
                        } else {
                            bolt_effects[i].startPoint = target_datas[i - 1].pos;
                        }

                        // 현재 타겟의 최신 좌표로 끝지점 설정 
                        if (target_datas[i].target_health.gameObject.activeInHierarchy) {
                            bolt_effects[i].endPoint = target_datas[i].target_health.Model.transform.position;
                        } else {
                            bolt_effects[i].endPoint = target_datas[i].pos;
                        }
                    }
                } else {
                    bolt_effects.Remove(bolt_effects[i]);
                }
            }

            for (int i = 0; i < hit_effects.Count; i++) {
                Transform hit_transform = target_datas[i].target_health.Model.transform;
                hit_effects[i].transform.position = hit_transform.position;
            }
            yield return null;
        }


    }

    /// <summary>
    /// Starts turret_summon_amounts summons. In legend mode with at least three turrets, main and
    /// support turrets take the legend path, where only the main turret spawns a unit and a support
    /// turret plays its summon feedback alone. Other turrets summon ordinary units.
    /// </summary>
    public void Spawn_summon_projectile(Custom_turret turret)
    {
        if (summon_dodobot_feedback) {
            summon_dodobot_feedback?.PlayFeedbacks();
        }
        for (int i = 0; i < turret_summon_amounts; i++) {
            if (_isSummon_legend && spawned_turrets.Count >= 3) {
                if (!turret.is_main_summon_turret && !turret.is_support_summon_turret) {
                    StartCoroutine(Summon_living_dead(turret));
                } else {
                    StartCoroutine(Summon_legend_living(turret));
                }
            } else {
                StartCoroutine(Summon_living_dead(turret));
            }
        }
    }
    /// <summary>
    /// Skips a turret with no health left. Otherwise it spawns one ordinary unit with touch damage,
    /// the soul-code bonus and bomb damage as configured, around the player under support 3 or
    /// around the turret otherwise.
    /// </summary>
    IEnumerator Summon_living_dead(Custom_turret turret)
    {
        if (turret.turret_health) {
            if (turret.turret_health.CurrentHealth <= 0) {
                yield break;
            }
        }
        turret.summon_feedback?.PlayFeedbacks();
        GameObject monkey = monkey_pooler.GetPooledGameObject();
        TopDown_Custom_DamageOnTouch monkey_damage_script = monkey.GetComponent<TopDown_Custom_DamageOnTouch>();
        monkey_damage_script.DamageCaused = monkey_touch_damage;
        if (SoulCodeManager.Instance.is_summon_hammer) {
            monkey_damage_script.DamageCaused = monkey_touch_damage + SoulCodeManager.Instance.summon_hammer_added_damage;
        }
        if (_isSummon_turret_3_support_1) {
            Custom_bomb_spawn_health monkey_bomb_script = monkey.GetComponent<Custom_bomb_spawn_health>();
            monkey_bomb_script.bomb_damage = monkey_bomb_damage;
        }
        if (_isSummon_turret_3_support_3) {
            summon_point = CombatFomulas.Get_random_circle_point_position(summon_distance, TopDown_custom_myCharacter.instance.transform.position);
        } else {
            summon_point = CombatFomulas.Get_random_circle_point_position(summon_distance, turret.transform.position);
        }
        monkey.transform.position = summon_point;
        monkey.SetActive(true);
        yield break;
    }
    /// <summary>
    /// Places the legend unit at the point CombatFomulas derives from the first three turret
    /// positions, or near the player under support 3. Damage grows with the cap above three: 100
    /// base damage, 10 percent and a cap of 5 give 100 + round(100 × 10 × 2 × 0.01) = 120, while a
    /// cap of 3 adds nothing.
    /// </summary>
    IEnumerator Summon_legend_living(Custom_turret turret)
    {
        if (spawned_turrets.Count >= 3) {
            if (_isSummon_turret_3_support_3) {
                legend_spawn_pos = CombatFomulas.Get_random_circle_point_position(summon_distance, TopDown_custom_myCharacter.instance.transform.position);
            } else {
                legend_spawn_pos = CombatFomulas.Get_center_pos_of_points(spawned_turrets[0].transform.position,
                    spawned_turrets[1].transform.position, spawned_turrets[2].transform.position);
            }
        } else {
            if (_isSummon_turret_3_support_3) {
                legend_spawn_pos = CombatFomulas.Get_random_circle_point_position(summon_distance, TopDown_custom_myCharacter.instance.transform.position);
            } else {
                legend_spawn_pos = CombatFomulas.Get_random_circle_point_position(4, turret.transform.position);
            }
        }

        turret.summon_feedback?.PlayFeedbacks();
        GameObject monkey = null;
        if (turret.is_main_summon_turret == true) {
            monkey = legend_monkey_pooler.GetPooledGameObject();
            TopDown_Custom_DamageOnTouch monkey_damage_script = monkey.GetComponent<TopDown_Custom_DamageOnTouch>();
            monkey_damage_script.DamageCaused = legend_summon_bot_damage + Mathf.RoundToInt((legend_summon_bot_damage * damage_multiplier_percentage * (max_turret_num - 3) * 0.01f));
            if (_isSummon_legend) {
                Custom_bomb_spawn_health monkey_bomb_script = monkey.GetComponent<Custom_bomb_spawn_health>();
                monkey_bomb_script.is_legend_monkey = true;
                // The explosion damage scales by the same formula, so touch and explosion damage
                // grow by the same percentage.
                monkey_bomb_script.bomb_damage = legend_bot_explosion_damage + Mathf.RoundToInt((legend_bot_explosion_damage * damage_multiplier_percentage * (max_turret_num - 3) * 0.01f));
            }
            monkey.transform.position = legend_spawn_pos;
            monkey.SetActive(true);
        }
        yield return null;
    }

    /// <summary>
    /// Counts the target's own hurricane_timer up to pulling_timer, then zeroes it and clears
    /// after_hurricane. Because the timer lives on the target, anything else that resets it changes
    /// the remaining time.
    /// </summary>
    public IEnumerator Hurricane_timer(TopDown_custom_character target_script)
    {

        while (target_script.hurricane_timer < pulling_timer) {
            target_script.hurricane_timer += Time.deltaTime;
            yield return null;
        }
        target_script.hurricane_timer = 0;
        target_script.after_hurricane = false;
    }
    #endregion
}
