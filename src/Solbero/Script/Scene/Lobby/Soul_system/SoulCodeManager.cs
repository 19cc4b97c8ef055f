/*
 * Turns the soul codes the player has equipped into run-time effects: flags that other combat code
 * reads, stat modifiers added through CombatFomulas, and a few weapons that this component aims
 * and fires itself. Start launches Set_soul_code, which waits for the player character, loads the
 * equipped code list from the save, fills the pause-menu slots, sets one flag per recognised code,
 * runs an upgrade delegate for each non-support code and then starts Active_soulcode_set_effect.
 * In parallel, Set_soulcode_set_effect_and_support_soulcode starts that same set-effect coroutine
 * plus Support_sc_on, and the is_effect_on mark on each set keeps Active_soulcode_set_effect from
 * applying a set twice. Setting_soulCode_values rebuilds counts and timers from base values
 * captured in Awake plus the character's bonus stats.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Feedbacks;
using MoreMountains.Tools;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SoulCodeManager : MMMonoBehaviour
{
    #region values

    /// <summary>
    /// Seconds between power rockets; copied into fastShotWfs in Awake, so changing it later does
    /// not alter the cached wait.
    /// </summary>
    public float fastShotTerm = 0.2f;

    /// <summary>
    /// Copied into normalShotWfs in Awake only; later edits do not reach the cached wait.
    /// </summary>
    public float normalShoterm = 0.4f;

    /// <summary>
    /// Copied into slowShotWfs in Awake only.
    /// </summary>
    public float slowShotTerm = 0.7f;

    /// <summary>
    /// When true, Awake switches on every weapon-upgrade and ability flag, but none of the support
    /// flags, whatever the save holds.
    /// </summary>
    [MMInspectorGroup("테스트", true, 4)] public bool testing;

    /// <summary>
    /// Replaced wholesale by the save load in Set_soul_code; entry i is drawn into
    /// pause_soulcode_slots[i], so order matters.
    /// </summary>
    public List<string> pick_soul_codes = new List<string>();

    /// <summary>
    /// Lock state of every soul code, used outside the lobby; loaded from the "Soul_codes_list"
    /// save key only while empty, then reused.
    /// </summary>
    public List<Content_lock_struct> all_soulcode_list = new List<Content_lock_struct>();

    /// <summary>
    /// Created at the end of Awake; Set_soul_code looks up its upgrade_for_soulcode_funcs by pair
    /// code, so it has to exist before Start.
    /// </summary>
    private Functions_collector funcs_collector;

    /// <summary>
    /// Maps a Soulcode_set.set_name to the effect applied when that set is fully unlocked; lookups
    /// assume the name was registered in Setting_soulcode_set_func, since the indexer throws on a
    /// missing key.
    /// </summary>
    public Dictionary<string, Action<GameObject>> soulcode_set_effect_dic = new Dictionary<string, Action<GameObject>>();

    /// <summary>
    /// Set in Awake; with more than one instance, the last one to wake is the one reached here.
    /// </summary>
    public static SoulCodeManager Instance;

    private WaitForSeconds fastShotWfs;


    private WaitForSeconds normalShotWfs;


    private WaitForSeconds slowShotWfs;


    // 일반 소울 코드
    // 1단계 소울코드 치명적 일격
    public int critShotDamage = 30;

    public int heroBombSoulcode_addedDamage = 20;

    // 5단계 소울코드 아이스 빔
    [MMInspectorGroup("아이스 빔", true, 5)]
    public int iceBeamDamage = 20;

    // 12단계 소울코드 짝퉁사마귀
    public List<GameObject> SC_copyDrones = new List<GameObject>();

    /// <summary>
    /// Fired together on each copy-drone volley, one projectile per entry.
    /// </summary>
    public List<Custom_weapon> scCopyDronesWeapons = new List<Custom_weapon>();
    /// <summary>
    /// Volleys per burst; rebuilt in Setting_soulCode_values as the Awake value plus the projectile
    /// bonus, e.g. 12 + 2 = 14.
    /// </summary>
    public int scCopyDroneShootAmounts = 12;
    public int scCopyDroneMissileDamage = 10;
    /// <summary>
    /// Seconds between volleys and between bursts; both are cached as WaitForSeconds in Awake.
    /// </summary>
    public float bulletTerm = 0.1f;
    public float shootTerm = 2f;

    // 15단계 소울코드 자동 유도 미니 미사일
    public int missileDroneNewMissileAmounts = 12;
    public int newMissileDamage = 30;

    // 17단계 소울코드 데스윈드
    public int princessBombSoulcode_addedDamage = 20;

    // 20단계 소울코드 바이러스 러스
    public float chainSwordSC_projectileSpeed_bonus_value = 15f;
    public float infectRadius = 6f;
    public int infect_nums = 4;

    public int viralDartBounceLevel = 2;

    public int ruinBombSoulcode_addedDamage = 20;

    // 29단계 소울코드 재앙
    public int calamityBombSoulcode_addedDamage = 20;

    public float scBoltRange = 8f;
    public int scBoltStartCount = 1;

    public int scThunderExplosionDamage = 20;

    // 원본 보스 스킬 사용 소울코드
    // 1단계 일렉볼
    public int scSkillElectricballDamage = 30;
    public int scSkillElectricballDropRange = 12;

    public int scNormalElectricballDamage = 30;
    public int scNormalElectricballDropRange = 12;
    public float scBallDropTerm = 4f;
    public int scElectricBallSpawnNum = 1;
    /// <summary>
    /// Base for scElectricBallSpawnNum in Setting_soulCode_values; it keeps its own initializer and
    /// is not copied from the public field, so the inspector value of scElectricBallSpawnNum is
    /// overwritten once that method runs.
    /// </summary>
    private int initialScElectricBallSpawnNum = 1;

    // 12단계 버섯
    public float virusMushroomRange = 6f;
    public int sporeNum = 3;
    private int initialSporeNum = 3;

    // 18단계 바이러스 지대
    public int scVirusFloorDamage = 35;

    // 21단계 자폭 드론
    public int scDroneSpawnNum = 3;
    /// <summary>
    /// Same role for scDroneSpawnNum: the base stays 3 whatever the inspector shows.
    /// </summary>
    private int initialScDroneSpawnNum = 3;

    // 24단계 모선
    public int scMotherShipCrushDamage = 80;

    /// <summary>
    /// Also passed to SpawnProjectile as the total alongside each knife's index.
    /// </summary>
    public int sc_knife_amounts = 6; // 발사 체수
    public int knifeDamage = 10;
    /// <summary>
    /// Read in Setting_knivesWeapon rather than Awake, so a change takes effect on the next call to
    /// that method.
    /// </summary>
    public float knifeShootTerm = 0.2f;


    public int sc_fast_whirlwind_range_value = 30;

    public int fireRocketNums = 3;
    public int sc_water_pool_amounts = 3;

    // 3-1. 물리 레이저
    public float physics_bomb_shoot_percentage = 20f;
    public int physics_laser_Bomb_amounts = 2;
    /// <summary>
    /// Base for physics_laser_Bomb_amounts in Setting_soulCode_values; kept from its own
    /// initializer, not copied from the public field.
    /// </summary>
    private int initial_physicsBomb_amounts = 2;
    public int laser_physic_bomb_damage = 20;

    public float dodge_projectile_radius = 3.5f;
    public int dodge_soulcode_damage = 20;

    // 4-1. 물리 해머
    public float spike_scale_value = 1.5f;

    // 4-3. 거인 해머 사이즈 값 수정 (기존 투배 -> 1.5배)
    public float summon_hammer_size_up_value = 1.5f;
    public int summon_hammer_added_damage = 5;

    #endregion


    public int support_3_sc_gold_mine_boss_percentage = 2;


    // 고유 기획 - 순발력
    public int sc_dex_max_count = 400;

    public float sc_dex_atkspeed_percentage = 0.5f;

    // 고유 기획 - 중량급
    public int sc_heavy_weight_max_count = 200;

    public float sc_heavy_weight_range_percentage = 0.5f;

    #region Soulcode configs //

    #region soulcode set system

    [MMInspectorGroup("로비 시너지 표기", true, 4)] public GameObject synergyPanel;

    public GameObject synergy1;
    public Image synergy1_image;


    public GameObject synergy2;
    public Image synergy2_image;

    [MMInspectorGroup("세트 크리티컬", true, 4)] public int set_critical_closed_damage_percentage;

    [MMInspectorGroup("세트 아이스", true, 4)] public int set_ice_cooldown_percentage;

    [MMInspectorGroup("세트 드론", true, 4)] public int set_drone_attack_speed_percentage;

    [MMInspectorGroup("세트 볼트", true, 4)] public int set_bolt_cooldown_percentage;

    [MMInspectorGroup("세트 바이러스", true, 4)] public int set_virus_attack_speed_percentage;

    [MMInspectorGroup("세트 폭탄", true, 4)] public int set_bomb_attack_speed_percentage;

    [MMInspectorGroup("세트 건틀릿", true, 4)] public int set_gun_plasma_num;

    public int set_gun_plasma_damage_value;

    [MMInspectorGroup("세트 해머", true, 4)] public int set_hammer_damage_bonus;

    public int set_hammer_range_bonus;

    [MMInspectorGroup("세트 레이저", true, 4)] public int set_laser_battery_size_bonus;

    public int set_laser_range_bonus;

    [MMInspectorGroup("세트 코드커터", true, 4)] public int set_whirlwind_move_attack_speed_bonus;

    public int set_whirlwind_closed_attack_damage_bonus;

    [MMInspectorGroup("세트 로켓", true, 4)] public int set_rocket_battery_size_bonus;

    public float set_rocket_attack_speed_bonus;

    [MMInspectorGroup("세트 Utility", true, 4)] public int set_utility_dash_count_bonus;

    [MMInspectorGroup("세트 Extra", true, 4)] public int set_extra_health_bonus;

    [MMInspectorGroup("세트 Stack", true, 4)] public int set_stack_all_damage_bonus;

    #endregion


    #region soulegem system

    private bool is_soul_gem_set;

    private Kryz.CharacterStats.StatModifier soulgem_1_ability;


    private Kryz.CharacterStats.StatModifier soulgem_3_ability;


    private Kryz.CharacterStats.StatModifier soulgem_5_ability;


    private Kryz.CharacterStats.StatModifier soulgem_7_ability;


    private Kryz.CharacterStats.StatModifier soulgem_10_1_ability;


    private Kryz.CharacterStats.StatModifier soulgem_10_2_ability;


    private Kryz.CharacterStats.StatModifier soulgem_10_3_ability;


    private Kryz.CharacterStats.StatModifier soulgem_12_ability;


    private Kryz.CharacterStats.StatModifier soulgem_15_ability;


    private Kryz.CharacterStats.StatModifier soulgem_17_ability;


    private Kryz.CharacterStats.StatModifier soulgem_20_ability;


    private Kryz.CharacterStats.StatModifier soulgem_23_ability;


    private Kryz.CharacterStats.StatModifier soulgem_26_1_ability;


    private Kryz.CharacterStats.StatModifier soulgem_26_2_ability;


    private Kryz.CharacterStats.StatModifier soulgem_26_3_ability;


    private Kryz.CharacterStats.StatModifier soulgem_29_ability;


    private Kryz.CharacterStats.StatModifier soulgem_32_ability;


    private Kryz.CharacterStats.StatModifier soulgem_35_ability;


    #endregion

    #region 일반 소울 코드 //

    #region Critical Shot //

    [MMInspectorGroup("싱글 히트 오브젝트", true, 5)] public MMSimpleObjectPooler single_hit_effect_pooler;

    #endregion

    [MMInspectorGroup("크리 데미지 소울코드", true, 5)] public bool is_sap_criticalShot_on;

    public MMSimpleObjectPooler critShotPooler;

    public MMFeedbacks critShotFeedback;

    [MMInspectorGroup("히어로 밤", true, 5)] public bool is_sap_heroBomb_on;


    public bool is_sap_iceBeam_on;

    public MMSimpleObjectPooler iceBeamScPooler;


    [MMInspectorGroup("카피드론", true, 5)] public bool is_sap_copyDrone_on;

    public MMSimpleObjectPooler scCopyDronePooler;

    public MMFeedbacks scCopyDroneShootFeedbacks;

    /// <summary>
    /// Captured from scCopyDroneShootAmounts in Awake so Setting_soulCode_values adds the bonus to
    /// an unchanged base each time.
    /// </summary>
    private int initialScCopyDroneShootAmounts;

    /// <summary>
    /// Built from bulletTerm in Awake and reused on every yield of ScDroneShotRoutine instead of
    /// allocating a wait per volley.
    /// </summary>
    private WaitForSeconds SCdroneBullet_interval;

    private WaitForSeconds SCdroneShoot_routine_wfs;

    [MMInspectorGroup("미사일 드론", true, 10)] public bool is_sap_missileDrone_on;

    /// <summary>
    /// Awake copy of missileDroneNewMissileAmounts, used as the base for bonus recalculation.
    /// </summary>
    private int initialMissileDroneNewMissileAmounts;

    public MMSimpleObjectPooler missileDroneNewMissilePooler;

    public MMSimpleObjectPooler redLaserHItPooler;


    [MMInspectorGroup("공주 폭탄", true, 10)] public bool is_sap_princessBomb_on;


    [MMInspectorGroup("사슬검", true, 10)] public bool is_sap_chain_on;

    public int added_chainSword_nums;


    [MMInspectorGroup("고드름", true, 10)] public bool is_sap_icicle_on;

    public MMSimpleObjectPooler iceSpearPooler;

    public int iceSpearDamage;


    [MMInspectorGroup("바이러스 무기", true, 15)] public bool is_sae_virusWeapon_on;

    public MMSimpleObjectPooler virusInfectionPooler;

    public MMSimpleObjectPooler virusHostPooler;

    public LayerMask infectTargetLayer;


    [MMInspectorGroup("바이러스 다트", true, 15)] public bool is_sae_virusDart_on;


    [MMInspectorGroup("파멸 폭탄", true, 15)] public bool is_sae_ruin_on;


    [MMInspectorGroup("재앙 폭탄", true, 15)] public bool is_sae_calamity_on;


    [MMInspectorGroup("연쇄 볼트", true, 20)] public bool is_sae_bolt_on;

    public LightningBolt2D scStartBolt;

    public ParticleSystem scStartBoltHitParticle;


    [MMInspectorGroup("번개", true, 20)] public bool is_sae_thunder_on;

    public MMSimpleObjectPooler scThunderExplosionPooler;


    [MMInspectorGroup("도끼", true, 20)] public bool is_sae_axe_on;

    public LayerMask soulcode_axe_target; // 타겟이 되는 레이어
    public float axe_jump_distance; // 최대 점프 거리

    public MMSimpleObjectPooler axeGroundHitPooler;


    [MMInspectorGroup("슬래시", true, 20)] public bool is_sae_slash_on;

    public Custom_weapon[] SC_slash_weapons;

    public int scSlashDamage;

    #endregion

    #region 원본 보스 스킬 사용 소울 코드 //

    [MMInspectorGroup("스킬 일렉볼", true, 25)] public bool is_sas_skillElecBall_on;

    // 캐릭터로부터 얼마나 떨어진 곳에서 스폰할 것인지.
    public float scSkillElectricballSpawnAngle;

    public Custom_weapon scSkillElectricBallExplosionWeapon;


    [MMInspectorGroup("노말 일렉볼", true, 25)] public bool is_sas_elecBall_on;

    public MMSimpleObjectPooler scElectricBallPooler;

    public MMSimpleObjectPooler scLightningBoltPooler;

    public MMSimpleObjectPooler scBoltLinePooler;

    public Custom_weapon scNormalElectricBallExplosionWeapon;

    public float scNormalElectricballSpawnAngle;

    /// <summary>
    /// Awake copy of scBallDropTerm; Setting_soulCode_values feeds this original value to the
    /// cooldown formula so reductions do not compound across calls.
    /// </summary>
    private float initialScBallDropTerm;

    /// <summary>
    /// Rebuilt whenever Setting_soulCode_values runs; code that yields on it gets the new interval
    /// from its next wait on.
    /// </summary>
    public WaitForSeconds scBallDropWfs;

    [MMInspectorGroup("블리자드", true, 25)] public bool is_sas_iceOra;


    [MMInspectorGroup("스킬 고드름", true, 25)] public bool is_sas_skillIcicle_on;

    public MMSimpleObjectPooler skillIcicle_spike_pooler;

    public int scSkillIcicleDamage;


    [MMInspectorGroup("버섯", true, 50)] public bool is_sas_virusMushroom_on;

    public MMSimpleObjectPooler sporePooler;


    public MMSimpleObjectPooler small_floor_pooler; // 바이러스 지대에서 사용하는 장판 풀러


    [MMInspectorGroup("바이러스 지대", true, 50)] public bool is_sas_virusFloor_on;

    public MMSimpleObjectPooler floorHandExplosionPooler;


    [MMInspectorGroup("자폭 드론", true, 50)] public bool is_sas_crushDrone_on;


    [MMInspectorGroup("모선", true, 50)] public bool is_sas_motherShip_on;

    #endregion

    #region 건틀릿 업그레이드 소울 코드 //

    #region 샷건 //

    [MMInspectorGroup("건틀릿", true, 51)] [Header("샷건")]
    public bool is_sc_shotgun;

    public Custom_weapon scShotGunWeapon;

    public int sc_shotGunDamage;

    public int sc_shotGunProjectiles;

    #endregion

    #region 게틀링 건 //

    [Header("게틀링 건")]
    public bool is_sc_gatlingGun;

    #endregion


    #region 울프건 //

    [Header("울프 건")] public bool is_sc_wolf_gun;

    public float wolf_range_bonus_percentage;

    /// <summary>
    /// Holds the spread modifier returned by CombatFomulas; while it is non-null, a later
    /// Set_soul_code pass skips adding another one.
    /// </summary>
    private Kryz.CharacterStats.StatModifier wolf_modifier;

    #endregion

    #endregion


    #region 싸이클론 업그레이드 소울 코드 //

    #region 거대 폭풍 //

    [Header("거대 폭풍")]
    [MMInspectorGroup("휠윈드", true, 52)]
    public bool is_sc_big_whirlwind;

    public ForwardWeapon sc_forward_knifeWeapon;

    /// <summary>
    /// Created in Setting_knivesWeapon; Shoot_forward_knives yields on it, so that setup must run
    /// first.
    /// </summary>
    private WaitForSeconds knifeShootWfs;

    /// <summary>
    /// Main weapon cast to Weapon_whirlWind in Setting_knivesWeapon; its whirlwind centre anchors
    /// the knife weapon every frame.
    /// </summary>
    private Weapon_whirlWind whirlwind;

    /// <summary>
    /// Fetched from the main weapon the first time Aim_knifeWeapon runs and kept afterwards.
    /// </summary>
    private Dual_sword_input_changer whirlwindInputChanger;

    #endregion

    #region 초고속 폭풍 //

    [Header("초고속 폭풍")] public bool is_sc_fast_whirlwind;

    #endregion

    #region 모풍 //

    [Header("모풍")] public bool is_sc_mother_whirlwind;

    public MMSimpleObjectPooler sc_tornado_die_particle_pooler;

    #endregion

    #endregion


    #region 로켓 업그레이드 소울 코드 //

    #region 파워 로켓 //

    [Header("파워 로켓")]
    [MMInspectorGroup("로켓 런쳐", true, 65)]
    public bool is_sc_power_rocket;

    public Custom_weapon scPowerRocketWeapon;

    public MMSimpleObjectPooler scPowerRocketExplosionPooler;
    public int sc_powerRocket_damage;

    public int sc_powerRocketNums;

    #endregion

    #region 화염 로켓 //

    [Header("화염 로켓")] public bool is_fire_rocket;

    public MMSimpleObjectPooler scFireRocketPooler;

    public MMSimpleObjectPooler scRedFireZonePooler;

    public MMSimpleObjectPooler scBlueFireZonePooler;

    #endregion


    #region 상어 로켓 //

    [Header("상어 로켓")] public bool is_shark_rocket;

    public MMSimpleObjectPooler sc_water_pooler;

    /// <summary>
    /// Awake copy of sc_water_pool_amounts, used as the base in Setting_soulCode_values.
    /// </summary>
    private int initial_water_pool_amounts;

    #endregion

    #endregion

    #region 레이저 업그레이드 소울 코드 //

    #region 물리 레이저

    [Header("물리 레이저")]
    [MMInspectorGroup("레이저", true, 65)]
    public bool is_physics_laser;

    public MMSimpleObjectPooler physics_laser_bomb_pooler;
    public MMSimpleObjectPooler physics_laser_bomb_explosion_pooler;

    #endregion

    #region 원소 레이저 //

    [Header("원소 레이저")] public bool is_elemental_laser;

    #endregion


    #region 소환 레이저 //

    [Header("소환 레이저")] public bool is_summon_laser;

    #endregion

    #endregion

    #region 해머 업그레이드 소울 코드 //

    #region 물리 해머 //

    [Header("물리 해머")]
    [MMInspectorGroup("해머", true, 65)]
    public bool is_physics_hammer;

    #endregion

    #region 원소 해머 //

    [Header("원소 해머")] public bool is_elemental_hammer;
    public int elemental_hammer_attak_speed_bonus_percentage;

    #endregion

    #region 소환 해머 //

    [Header("소환 해머")] public bool is_summon_hammer;

    #endregion

    #endregion

    #region 보조 소울 코드 //

    #region 서포트 1 //

    [Header("전투보급")]
    [MMInspectorGroup("서포트", true, 65)]
    public bool is_support_1_sc_battle_supply;

    #endregion

    #region 서포트 2 //

    [Header("점멸")] public bool is_support_2_sc_flash;
    public int support_2_flash_add_count;

    

    #endregion

    #region 서포트 3 //

    [Header("고급 채굴기")] public bool is_support_3_sc_gold_mining_machine;

    public int support_3_sc_gold_chance_value;

    #endregion

    #region 서포트 4 //

    [Header("요새")] public bool is_support_4_sc_fortress;

    public Kryz.CharacterStats.StatModifier sc_fortress_summon_damage_modifier;

    // 설치형 무기 (화염 폭탄, 음파 트랩, 스팀 트랩) 한정, 무기 데미지 퍼센테이지 조정.
    public int sc_fortress_summon_damage_percentage;

    #endregion

    #region 서포트 5 //

    /// <summary>
    /// Inspector button that calls Set_sc_dex by name; the bool itself holds no state.
    /// </summary>
    [MMInspectorButton("Set_sc_dex")]
    [Header("순발력")]
    public bool button_1;
    private BuffObject sc_dex_buff;

    public bool is_support_5_sc_dex;

    public Kryz.CharacterStats.StatModifier sc_dex_elemental_damage_modifier;

    /// <summary>
    /// Dot kills counted toward sc_dex_max_count; returns to 0 each time the threshold is reached.
    /// </summary>
    private int sc_dex_stack_current_count = 0;
    /// <summary>
    /// How many times the threshold has been reached, which is how many attack-speed bonuses were
    /// granted.
    /// </summary>
    public int sc_dex_get_count = 0;

    #endregion

    #region 서포트 6 //

    /// <summary>
    /// Inspector button that calls Set_sc_heavy_weight by name.
    /// </summary>
    [MMInspectorButton("Set_sc_heavy_weight")]
    [Header("중량급")] public bool button_0;
    private BuffObject sc_heavy_weight_buff;
    public bool is_support_6_sc_heavyWeight;

    public Kryz.CharacterStats.StatModifier sc_heavyWeight_physical_damage_modifier;

    /// <summary>
    /// Summon-damage kills counted toward sc_heavy_weight_max_count; resets to 0 at the threshold.
    /// </summary>
    private int sc_heavy_weight_current_count = 0;
    /// <summary>
    /// Number of range bonuses granted so far.
    /// </summary>
    public int sc_heavy_weight_get_count = 0;

    #endregion

    #region 서포트 7 //

    //죽음의 손길
    [Header("Death's Touch")] public bool is_support_7_sc_deathTouch;

    public Kryz.CharacterStats.StatModifier sc_deathTouch_total_damage_modifier;

    // 주무기 항목 제외 표기합니다.
    public int sc_deathTouch_total_damage_percentage;

    #endregion

    #region 서포트 8 //

    //수호의 손길
    [Header("Protection's Touch")] public bool is_support_8_sc_protection_touch;

    public Kryz.CharacterStats.StatModifier sc_protectionTouch_total_damage_modifier;

    // 방어막(배리어) 한정, 데미지 퍼센테이지 조정.
    public int sc_protectionTouch_total_damage_percentage;

    #endregion

    #endregion

    #endregion

    #region SOULCODE SET ACTIVE //

    /// <summary>
    /// Registers the effect method for each of the fourteen set names. The
    /// is_soulcode_func_set_over guard is needed because Dictionary.Add throws on a duplicate key
    /// and this method is reached every time Active_soulcode_set_effect runs, which Start can
    /// trigger twice.
    /// </summary>
    public void Setting_soulcode_set_func()
    {
        if (is_soulcode_func_set_over)
        {
            return;
        }

        soulcode_set_effect_dic.Add("Critical", Soulcode_set_critical_effect);
        soulcode_set_effect_dic.Add("Bolt", Soulcode_set_bolt_effect);
        soulcode_set_effect_dic.Add("Drone", Soulcode_set_drone_effect);
        soulcode_set_effect_dic.Add("Ice", Soulcode_set_ice_effect);
        soulcode_set_effect_dic.Add("Bomb", Soulcode_set_bomb_effect);
        soulcode_set_effect_dic.Add("Virus", Soulcode_set_virus_effect);
        soulcode_set_effect_dic.Add("Gun", Soulcode_set_gun_effect);
        soulcode_set_effect_dic.Add("Whirlwind", Soulcode_set_whirlwind_effect);
        soulcode_set_effect_dic.Add("Rocket", Soulcode_set_rocket_effect);
        soulcode_set_effect_dic.Add("Laser", Soulcode_set_laser_effect);
        soulcode_set_effect_dic.Add("Hammer", Soulcode_set_hammer_effect);

        soulcode_set_effect_dic.Add("Utility", Soulcode_set_utility_effect);
        soulcode_set_effect_dic.Add("Stack", Soulcode_set_stack_effect);
        soulcode_set_effect_dic.Add("Extra", Soulcode_set_extra_effect);

        is_soulcode_func_set_over = true;
    }

    #region Coroutine soulcode set func

    /// <summary>
    /// Set only by Setting_soulcode_set_func, once the dictionary is filled.
    /// </summary>
    public bool is_soulcode_func_set_over;

    /// <summary>
    /// Waits for the character and then for its main weapon, because the gun, whirlwind, laser and
    /// hammer effects test the main weapon's type and would find nothing earlier. Each set that is
    /// fully unlocked and not yet marked is_effect_on runs its effect once and is then marked, so a
    /// second run of this coroutine adds no repeated modifiers.
    /// </summary>
    public IEnumerator Active_soulcode_set_effect()
    {
        Setting_soulcode_set_func();

        while (TopDown_custom_myCharacter.instance == null)
        {
            yield return null;
        }

        while (TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon == null)
        {
            yield return null;
        }

        for (int i = 0; i < soulcode_sets.Length; i++)
        {
            if (Check_is_soulcode_set_opened(soulcode_sets[i]) && soulcode_sets[i].is_effect_on == false)
            {
                // Looks up the effect by set name and passes the Addon_manager object; none of the
                // effect methods here read that argument.
                soulcode_set_effect_dic[soulcode_sets[i].set_name].Invoke(Addon_manager.instance.gameObject);
                soulcode_sets[i].is_effect_on = true;
            }
        }

        // Recomputes character stats once, after all set modifiers are in place.
        TopDown_custom_myCharacter.instance.ReApply_stats();
    }

    // 전환된 무기 기준, 소울 코드 세트가 있나 확인
    public void Reapply_weapon_effect(string weapon_name)
    {
        // Reruns the effect of the opened set whose name equals weapon_name, e.g. "Laser" after
        // switching to the laser. It neither checks nor sets is_effect_on, so each call applies
        // the effect again.
        for (int i = 0; i < soulcode_sets.Length; i++)
        {
            if (Check_is_soulcode_set_opened(soulcode_sets[i]) && soulcode_sets[i].set_name == weapon_name)
            {
                soulcode_set_effect_dic[soulcode_sets[i].set_name].Invoke(Addon_manager.instance.gameObject);
            }
        }
    }

    #endregion

    /// <summary>
    /// Returns false at the first locked code and true when none is locked, which includes a set
    /// with no codes; either way it records the answer in is_set_full_opened. The lobby reads lock
    /// state from BattleStaticData.soul_code_list, other scenes from all_soulcode_list.
    /// </summary>
    public bool Check_is_soulcode_set_opened(Soulcode_set addon_set)
    {
        if (SceneManager.GetActiveScene().name == "Lobby_scene")
        {
            for (int i = 0; i < addon_set.soulcodes.Count; i++)
            {
                if (BattleStaticData.soul_code_list.Find((code => code.content_name.Equals(addon_set.soulcodes[i]))).is_content_lock == true)
                {
                    addon_set.is_set_full_opened = false;
                    return false;
                }
            }
        }
        else
        {
            if (all_soulcode_list.Count == 0)
            {
                // Loaded once from the save and reused; a save written afterwards is not re-read
                // unless the list is empty again.
                all_soulcode_list = ES3.Load<List<Content_lock_struct>>("Soul_codes_list");
            }


            for (int i = 0; i < addon_set.soulcodes.Count; i++)
            {
                if (all_soulcode_list.Find((code => code.content_name.Equals(addon_set.soulcodes[i]))).is_content_lock ==
                    true)
                {
                    addon_set.is_set_full_opened = false;
                    return false;
                }
            }
        }

        addon_set.is_set_full_opened = true;
        return true;
    }

    /// <summary>
    /// Critical set: raises the damage bonus against close enemies by
    /// set_critical_closed_damage_percentage.
    /// </summary>
    public void Soulcode_set_critical_effect(GameObject player)
    {
        CombatFomulas.Add_closedEnemy_damageBonus_modifier(set_critical_closed_damage_percentage);
    }

    /// <summary>
    /// Ice and bolt sets both go through the cooldown bonus, each with its own percentage.
    /// </summary>
    public void Soulcode_set_ice_effect(GameObject player)
    {
        CombatFomulas.Add_coolDown_up(set_ice_cooldown_percentage);
    }

    /// <summary>
    /// Virus, drone, bomb and rocket sets all raise attack speed, each with its own field.
    /// </summary>
    public void Soulcode_set_virus_effect(GameObject player)
    {
        CombatFomulas.Add_atk_speed_bonus_up(set_virus_attack_speed_percentage);
    }

    public void Soulcode_set_drone_effect(GameObject player)
    {
        CombatFomulas.Add_atk_speed_bonus_up(set_drone_attack_speed_percentage);
    }

    public void Soulcode_set_bolt_effect(GameObject player)
    {
        CombatFomulas.Add_coolDown_up(set_bolt_cooldown_percentage);
    }

    public void Soulcode_set_bomb_effect(GameObject player)
    {
        CombatFomulas.Add_atk_speed_bonus_up(set_bomb_attack_speed_percentage);
    }

    /// <summary>
    /// The cast yields null when the main weapon is not a gun, so the set does nothing for other
    /// weapons; Reapply_weapon_effect gives it another chance after a switch.
    /// </summary>
    public void Soulcode_set_gun_effect(GameObject player)
    {
        if (TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon as Weapon_gun)
        {
            Weapon_gun My_weapon = TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon as Weapon_gun;

            My_weapon.Plasma_bullet_damage_value(set_gun_plasma_damage_value);
        }
    }

    /// <summary>
    /// Applies both whirlwind bonuses only while the main weapon is a Weapon_whirlWind.
    /// </summary>
    public void Soulcode_set_whirlwind_effect(GameObject player)
    {
        if (TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon as Weapon_whirlWind)
        {
            CombatFomulas.Add_closedEnemy_damageBonus_modifier(set_whirlwind_closed_attack_damage_bonus);
            CombatFomulas.Add_whirlwind_attackingMovementSpeedBonusModifier(set_whirlwind_move_attack_speed_bonus);
        }
    }

    public void Soulcode_set_rocket_effect(GameObject player)
    {
        CombatFomulas.Add_atk_speed_bonus_up(set_rocket_attack_speed_bonus);
    }

    /// <summary>
    /// Adds laser length and battery size on the laser itself, so the bonus lives on that weapon
    /// instance.
    /// </summary>
    public void Soulcode_set_laser_effect(GameObject player)
    {
        if (TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon as Weapon_laser)
        {
            Weapon_laser My_weapon = TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon as Weapon_laser;
            My_weapon.Add_laserLength(set_laser_range_bonus);
            My_weapon.IncreaseBatterySize(set_laser_battery_size_bonus);
        }
    }

    /// <summary>
    /// Same pattern for the hammer: damage and range are added to the weapon instance.
    /// </summary>
    public void Soulcode_set_hammer_effect(GameObject player)
    {
        if (TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon as Weapon_hammer)
        {
            Weapon_hammer My_weapon = TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon as Weapon_hammer;
            My_weapon.Add_hammer_damage(set_hammer_damage_bonus);
            My_weapon.Add_hammer_range(set_hammer_range_bonus);
        }
    }

    public void Soulcode_set_utility_effect(GameObject player)
    {
        // 대시 한정
        CombatFomulas.Add_DashCount_bonus(set_utility_dash_count_bonus);
    }

    /// <summary>
    /// Stack set: bonus to all attack damage.
    /// </summary>
    public void Soulcode_set_stack_effect(GameObject player)
    {
        CombatFomulas.Add_all_attack_damage_bonus(set_stack_all_damage_bonus);
    }

    public void Soulcode_set_extra_effect(GameObject player)
    {
        // 체력 증가
        CombatFomulas.Add_health_bonus_up(set_extra_health_bonus);
    }

    #endregion

    #region Soulcode pair find

    /// <summary>
    /// Linear search for the first pair whose after code equals the given code, returning its
    /// before code, or "" when no pair matches; Set_soul_code uses the result as a key into the
    /// upgrade delegates.
    /// </summary>
    public string Find_pair_before_code(string soulcode)
    {
        for (int i = 0; i < code_pairs.Length; i++)
        {
            if (code_pairs[i].after.Equals(soulcode))
            {
                return code_pairs[i].before;
            }
        }

        return "";
    }

    /// <summary>
    /// Inverse of Find_pair_before_code: maps a before code to the first matching after code, or ""
    /// when absent.
    /// </summary>
    public string Find_pair_after_code(string normal_code)
    {
        for (int i = 0; i < code_pairs.Length; i++)
        {
            if (code_pairs[i].before.Equals(normal_code))
            {
                return code_pairs[i].after;
            }
        }

        return "";
    }

    /// <summary>
    /// Before/after code pairs searched by the two Find_pair methods.
    /// </summary>
    [MMInspectorGroup("소울코드 목록", true, 4)] public Soul_code_pair[] code_pairs;

    /// <summary>
    /// Sets checked for unlock state and applied by name through soulcode_set_effect_dic.
    /// </summary>
    [MMInspectorGroup("소울코드 세트 목록", true, 4)] public Soulcode_set[] soulcode_sets;

    #endregion


    /// <summary>
    /// Captures the inspector values that Setting_soulCode_values later treats as bases before
    /// anything rescales them, and builds the cached waits from the current intervals.
    /// </summary>
    private void Awake()
    {
        Instance = this;
        initial_water_pool_amounts = sc_water_pool_amounts;
        SCdroneBullet_interval = new WaitForSeconds(bulletTerm);
        SCdroneShoot_routine_wfs = new WaitForSeconds(shootTerm);
        initialMissileDroneNewMissileAmounts = missileDroneNewMissileAmounts;
        initialScCopyDroneShootAmounts = scCopyDroneShootAmounts;
        initialScBallDropTerm = scBallDropTerm;
        fastShotWfs = new WaitForSeconds(fastShotTerm);
        normalShotWfs = new WaitForSeconds(normalShoterm);
        slowShotWfs = new WaitForSeconds(slowShotTerm);

        // Replaces any inspector assignment with the pooler found under the "Global_pools" object,
        // which must exist in the scene when this component wakes.
        axeGroundHitPooler = GameObject.Find("Global_pools").transform.Find("SoulcodeGroundAxeHitPool")
            .GetComponent<MMSimpleObjectPooler>();

        if (testing)
        {
            is_elemental_laser = true; // 원소레이저
            is_fire_rocket = true; //화염 로켓
            is_physics_laser = true; //물리 레이저
            is_sae_axe_on = true; //도끼
            is_sae_bolt_on = true; // 연쇄 볼트
            is_sae_calamity_on = true; // 재앙 폭탄
            is_sae_ruin_on = true; // 파멸 폭탄
            is_sae_slash_on = true;
            is_sae_thunder_on = true;
            is_sae_virusDart_on = true; //바이러스 다트
            is_sae_virusWeapon_on = true; //바이러스 무기
            is_sap_chain_on = true; //사슬검
            is_sap_chain_on = true;
            is_sap_copyDrone_on = true; // 카피 드론
            is_sap_criticalShot_on = true; // 크리티컬샷
            is_sap_heroBomb_on = true; //히어로밤
            is_sap_iceBeam_on = true; // 아이스빔
            is_sap_icicle_on = true; // 고드름
            is_sap_missileDrone_on = true; // 미사일 드론
            is_sap_princessBomb_on = true; //데스윈드
            is_sas_crushDrone_on = true; //자폭 드론
            is_sas_elecBall_on = true; //일렉볼
            is_sas_iceOra = true; // 파우
            is_sas_motherShip_on = true; // 모성
            is_sas_skillElecBall_on = true; // 스킬 일렉 클뢰
            is_sas_skillIcicle_on = true; //스킬 고드름
            is_sas_virusFloor_on = true; //바이러스 지대
            is_sas_virusMushroom_on = true; // 버섯
            is_sc_big_whirlwind = true; //거대 폭풍
            is_sc_fast_whirlwind = true; // 빠른 폭풍
            is_sc_gatlingGun = true; // 게틀링
            is_sc_mother_whirlwind = true; //모풍
            is_sc_power_rocket = true; // 파워 로켓
            is_sc_shotgun = true; // 샷건
            is_sc_wolf_gun = true;
            is_shark_rocket = true; //상어 로켓
            is_summon_laser = true; // 소환 레이저
            is_physics_hammer = true; //물리 해머
            is_elemental_hammer = true; // 원소 해머
            is_summon_hammer = true; //  소환 해머
        }

        // Must exist before Set_soul_code reaches its upgrade-delegate lookup.
        funcs_collector = new Functions_collector();
    }

    /// <summary>
    /// Public entry that starts the set-effect and support routine again.
    /// </summary>
    public void Set_soulcode_set()
    {
        StartCoroutine(Set_soulcode_set_effect_and_support_soulcode());
    }

    /// <summary>
    /// Waits for the character, then starts the two routines side by side, so the one-second delay
    /// in Support_sc_on does not hold up the set effects.
    /// </summary>
    public IEnumerator Set_soulcode_set_effect_and_support_soulcode()
    {
        while (TopDown_custom_myCharacter.instance == null)
        {
            yield return null;
        }

        StartCoroutine(Active_soulcode_set_effect());
        StartCoroutine(Support_sc_on());
    }

    /// <summary>
    /// Both routines start here; Set_soul_code also ends by starting Active_soulcode_set_effect, so
    /// that coroutine runs twice and relies on is_effect_on to apply each set only once.
    /// </summary>
    public void Start()
    {
        StartCoroutine(Set_soul_code());
        StartCoroutine(Set_soulcode_set_effect_and_support_soulcode());
    }

    #region 드론 공격 //

    /// <summary>
    /// Fires bursts from every copy drone until the component is disabled, the player's health
    /// drops below zero or the run reaches game over or game clear. The condition is checked only
    /// between bursts, so a burst in progress finishes. With the defaults, 12 volleys 0.1 s apart
    /// take about 1.2 s, followed by a 2 s pause.
    /// </summary>
    public IEnumerator ScDroneShotRoutine()
    {
        while (enabled && TopDown_custom_myCharacter.instance._health.CurrentHealth >= 0 &&
               Infinity_mode_game_manager.instance.state != Combat_state.Game_over &&
               Infinity_mode_game_manager.instance.state != Combat_state.Game_clear)
        {
            for (int shot = 0; shot < scCopyDroneShootAmounts; shot++)
            {
                // Feedback plays once per volley, not once per drone.
                scCopyDroneShootFeedbacks?.PlayFeedbacks();

                for (int i = 0; i < scCopyDronesWeapons.Count; i++)
                {
                    // Each projectile gets the character's gun hit-particle pooler for its hit
                    // effect.
                    scCopyDronesWeapons[i]
                        .SpawnProjectile(scCopyDroneMissileDamage, scCopyDronesWeapons[i]._projectileSpawnTransform.position, 1, 1, true)
                        .GetComponent<TopDown_Custom_DamageOnTouch>().hitParticle_onMe_Pooler =
                        TopDown_custom_myCharacter.instance.gunHitParticlePooler;
                }

                yield return SCdroneBullet_interval;
            }

            yield return SCdroneShoot_routine_wfs;
        }
    }

    #endregion

    #region 샷건 발사 //

    /// <summary>
    /// Turns the shotgun weapon toward the current aim, then spawns sc_shotGunProjectiles
    /// projectiles at the main weapon's position, passing each index and the total. Example: an aim
    /// of (0, 1) gives Atan2 = 90°, so the weapon is rotated 90° about Z.
    /// </summary>
    public void Shot_scShotGun(TopDown_custom_myCharacter player)
    {
        Vector3 aimDirection = TopDown_custom_myCharacter.instance.myCurrentCustomMainWeaponAimScript.CurrentAimAbsolute.normalized;
        Quaternion aimRotation = Quaternion.Euler(Mathf.Clamp(Mathf.Atan2(aimDirection.y, aimDirection.x) * Mathf.Rad2Deg, -180f, 180f) * Vector3.forward);
        scShotGunWeapon.gameObject.transform.rotation = aimRotation;

        for (int i = 0; i < sc_shotGunProjectiles; i++)
        {
            scShotGunWeapon.SpawnProjectile(sc_shotGunDamage,
                TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon.transform.position, i, sc_shotGunProjectiles, false);
        }
    }

    #endregion

    #region 거대 폭풍 나이프 //

    /// <summary>
    /// Prepares the big-whirlwind knives: builds the wait, initializes the knife weapon, places it
    /// at the whirlwind centre and starts the aim loop. The main weapon must be a Weapon_whirlWind,
    /// since the following lines read its centre. Each call adds another handler to
    /// Delegate_attack_start, and every handler starts one knife volley per attack start.
    /// </summary>
    public void Setting_knivesWeapon()
    {
        knifeShootWfs = new WaitForSeconds(knifeShootTerm);
        sc_forward_knifeWeapon.Initialization();
        whirlwind = TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon as Weapon_whirlWind;
        sc_forward_knifeWeapon.transform.position = whirlwind.center_of_whirlwind.position;
        StartCoroutine(Aim_knifeWeapon());
        TopDown_custom_myCharacter.instance.Delegate_attack_start += (character) =>
        {
            StartCoroutine(Shoot_forward_knives());
        };
    }

    /// <summary>
    /// Keeps the knife weapon on the whirlwind centre and turned toward the chosen direction every
    /// frame while is_sc_big_whirlwind stays true.
    /// </summary>
    private IEnumerator Aim_knifeWeapon()
    {
        if (whirlwindInputChanger == null)
        {
            whirlwindInputChanger = TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon.GetComponent<Dual_sword_input_changer>();
        }

        while (is_sc_big_whirlwind)
        {
            sc_forward_knifeWeapon.transform.position = whirlwind.center_of_whirlwind.transform.position;

            Vector3 aimDirection = Vector3.zero;

            // Full auto-aim without manual aiming uses the auto-aim direction on a gamepad and the
            // mouse aim otherwise; a gamepad in any other mode uses shootDirOnAutoAndAim. Every
            // other case keeps the zero vector, for which Atan2 returns 0, so the knives face
            // along +X.
            if (Infinity_mode_data_manager.instance.auto_aim_mode == Auto_aim_mode.Full && !whirlwindInputChanger.aiming_at_automode)
            {
                if (Input_device_checker.instance.current_input == Input_type.GamePad)
                {
                    aimDirection = whirlwindInputChanger.auto_aim_dir;
                }
                else
                {
                    aimDirection = TopDown_custom_myCharacter.instance.myCurrentCustomMainWeaponAimScript.CurrentAimAbsolute;
                }
            }
            else if (Input_device_checker.instance.current_input == Input_type.GamePad)
            {
                aimDirection = whirlwindInputChanger.shootDirOnAutoAndAim;
            }

            Quaternion targetRotation = Quaternion.Euler(Mathf.Clamp(Mathf.Atan2(aimDirection.y, aimDirection.x) * Mathf.Rad2Deg, -180f, 180f) * Vector3.forward);
            // Quaternion.Lerp clamps t to 1, so a factor of 2 sets the rotation straight to the
            // target each frame.
            sc_forward_knifeWeapon.gameObject.transform.rotation =
                Quaternion.Lerp(sc_forward_knifeWeapon.gameObject.transform.rotation, targetRotation, 2f);

            yield return null;
        }
    }

    /// <summary>
    /// Spawns sc_knife_amounts knives, each at a randomly chosen spawn point (integer Random.Range
    /// excludes the upper bound), spaced by knifeShootWfs; the defaults of 6 knives 0.2 s apart
    /// take about 1.2 s.
    /// </summary>
    public IEnumerator Shoot_forward_knives()
    {
        for (int i = 0; i < sc_knife_amounts; i++)
        {
            Vector3 spawnPosition = sc_forward_knifeWeapon.spawnPoses[UnityEngine.Random.Range(0, sc_forward_knifeWeapon.spawnPoses.Count)].position;
            sc_forward_knifeWeapon.SpawnProjectile(knifeDamage, spawnPosition, i, sc_knife_amounts, true);
            yield return knifeShootWfs;
        }
    }

    #endregion

    #region 파워 로켓 발사 //

    /// <summary>
    /// Initializes the power-rocket weapon, starts its aim loop and adds a handler that fires one
    /// salvo per attack start; every call adds another handler.
    /// </summary>
    public void Setting_scPowerRocketWeapon()
    {
        scPowerRocketWeapon.Initialization();
        StartCoroutine(Aim_scPowerRocketWeapon());
        TopDown_custom_myCharacter.instance.Delegate_attack_start += (character) =>
        {
            StartCoroutine(Shoot_scPowerRocketWeapon());
        };
    }

    /// <summary>
    /// Re-aims the rocket weapon every frame while is_sc_power_rocket is true. The auto-aim
    /// direction replaces the mouse aim only when both managers exist, the input is a gamepad,
    /// auto-aim is Full and the player is not aiming manually.
    /// </summary>
    public IEnumerator Aim_scPowerRocketWeapon()
    {
        while (is_sc_power_rocket)
        {
            Vector3 aimDirection = TopDown_custom_myCharacter.instance.myCurrentCustomMainWeaponAimScript.CurrentAimAbsolute;
            // The input changer is fetched again each frame, so a switched main weapon is picked
            // up.
            Weapon_input_changer inputChanger = TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon.GetComponent<Weapon_input_changer>();

            if (Infinity_mode_game_manager.instance != null && Input_device_checker.instance != null &&
                Input_device_checker.instance.current_input == Input_type.GamePad &&
                Infinity_mode_game_manager.instance.auto_aim_mode == Auto_aim_mode.Full &&
                !inputChanger.aiming_at_automode)
            {
                aimDirection = inputChanger.auto_aim_dir;
            }

            Vector3 normalizedDirection = aimDirection.normalized;
            Quaternion aimRotation = Quaternion.Euler(Mathf.Clamp(Mathf.Atan2(normalizedDirection.y, normalizedDirection.x) * Mathf.Rad2Deg, -180f, 180f) * Vector3.forward);
            scPowerRocketWeapon.gameObject.transform.rotation = aimRotation;

            yield return null;
        }
    }

    /// <summary>
    /// Fires sc_powerRocketNums rockets from the character's position fastShotTerm apart (0.2 s by
    /// default), giving each one the explosion pooler and the same damage for its explosion as for
    /// its hit.
    /// </summary>
    public IEnumerator Shoot_scPowerRocketWeapon()
    {
        for (int i = 0; i < sc_powerRocketNums; i++)
        {
            Custom_weapon rocket = scPowerRocketWeapon
                .SpawnProjectile(sc_powerRocket_damage, TopDown_custom_myCharacter.instance.transform.position, i, sc_powerRocketNums, true)
                .GetComponent<Custom_weapon>();
            rocket.custom_hitable_explosion_pooler = scPowerRocketExplosionPooler;
            rocket.customHitableExplosionDamage = sc_powerRocket_damage;
            yield return fastShotWfs;
        }
    }

    #endregion

    /// <summary>
    /// Applies the support codes that act once per run: the supply spawn, dash count, gold chance
    /// and the two kill-counting buffs.
    /// </summary>
    IEnumerator Support_sc_on()
    {
        // When both are started from Start, Set_soul_code begins first and waits for the same
        // character, then sets every flag in the frame it resumes, so after this one-second wait
        // the support flags already reflect the save.
        yield return new WaitForSeconds(1f);

        // SC 1
        if (is_support_1_sc_battle_supply)
        {
            // Picks a spawn point near the player with CombatFomulas and spawns the relic reward
            // there.
            Vector3 randomSpawnPoint = CombatFomulas.Get_random_circle_point_position(3, TopDown_custom_myCharacter.instance.transform.position);

            Infinity_mode_game_manager.instance.Spawn_sc_relic_reward(randomSpawnPoint);
        }


        // SC 2
        if (is_support_2_sc_flash)
        {
            CombatFomulas.Add_DashCount_bonus(support_2_flash_add_count);
        }

        // SC 3
        if (is_support_3_sc_gold_mining_machine)
        {
            CombatFomulas.Add_Gold_drop_chance_bonus(support_3_sc_gold_chance_value);
        }

        // SC 5
        if (is_support_5_sc_dex)
        {
            Set_sc_dex();
        }

        // SC 6
        if (is_support_6_sc_heavyWeight)
        {
            Set_sc_heavy_weight();
        }
    }

    #region 지원형 소울 코드 2 //


    #region 순발력 소울 코드

    /// <summary>
    /// Shows a buff with no duration for the dex code and counts dot kills toward its bonus; each
    /// call subscribes again and would double the count rate.
    /// </summary>
    public void Set_sc_dex()
    {
        sc_dex_buff = BuffPanel.instance.DisplayNoDurationBuff("SSU_05", true);
        TopDown_custom_myCharacter.instance.Delegate_dot_kill += Count_sc_dex;
    }

    /// <summary>
    /// Needs Set_sc_dex to have created sc_dex_buff. With the defaults, the 400th dot kill resets
    /// the count to 0, adds 0.5 attack-speed bonus and raises sc_dex_get_count to 1, and the buff
    /// then shows 0 of 400 with 1 gained.
    /// </summary>
    public void Count_sc_dex()
    {
        sc_dex_stack_current_count++;

        if (sc_dex_stack_current_count >= sc_dex_max_count)
        {
            sc_dex_stack_current_count = 0;
            CombatFomulas.Add_atk_speed_bonus_up(sc_dex_atkspeed_percentage);
            sc_dex_get_count++;
        }

        sc_dex_buff.SetCheckCount(sc_dex_stack_current_count, sc_dex_max_count, sc_dex_get_count);
    }

    #endregion

    #region 중량급 소울 코드

    /// <summary>
    /// Same pattern as Count_sc_dex for summon-damage kills: with the defaults, every 200th such
    /// kill adds 0.5 attack range and the count restarts at 0. Requires Set_sc_heavy_weight to have
    /// created the buff.
    /// </summary>
    public void Count_sc_heavy_weight()
    {
        sc_heavy_weight_current_count++;

        if (sc_heavy_weight_current_count >= sc_heavy_weight_max_count)
        {
            CombatFomulas.Add_atk_range_up(sc_heavy_weight_range_percentage);
            sc_heavy_weight_current_count = 0;
            sc_heavy_weight_get_count++;
        }

        sc_heavy_weight_buff.SetCheckCount(sc_heavy_weight_current_count, sc_heavy_weight_max_count,
            sc_heavy_weight_get_count);
    }

    /// <summary>
    /// Shows the heavy-weight buff and hooks the counter to summon-damage kills; each call adds
    /// another handler.
    /// </summary>
    public void Set_sc_heavy_weight()
    {
        sc_heavy_weight_buff = BuffPanel.instance.DisplayNoDurationBuff("SSU_06", true);
        TopDown_custom_myCharacter.instance.Delegate_summon_damage_kill += Count_sc_heavy_weight;
    }

    #endregion

    #endregion

    /// <summary>
    /// Rebuilds counts and the ball-drop timer from base values plus the character's bonus stats,
    /// so repeated calls do not accumulate. The (int) cast truncates, e.g. a base of 3 water pools
    /// plus a call bonus of 2.7 gives 5. The physics-bomb, electric-ball and crush-drone bases come
    /// from private initializers (2, 1 and 3), not from the inspector.
    /// </summary>
    public void Setting_soulCode_values()
    {
        physics_laser_Bomb_amounts = initial_physicsBomb_amounts +
                                     (int)TopDown_custom_myCharacter.character_status_base.projectile_amounts_bonus.Value;
        sc_water_pool_amounts = initial_water_pool_amounts + (int)TopDown_custom_myCharacter.character_status_base
            .call_amounts_bonus.Value;

        missileDroneNewMissileAmounts = initialMissileDroneNewMissileAmounts +
                                        (int)TopDown_custom_myCharacter.character_status_base
                                            .projectile_amounts_bonus.Value;
        scCopyDroneShootAmounts = initialScCopyDroneShootAmounts +
                                  (int)TopDown_custom_myCharacter.character_status_base.projectile_amounts_bonus.Value;
        // The cooldown formula is applied to the original term, then a new wait is built so later
        // yields use the adjusted interval.
        scBallDropTerm = CombatFomulas.Get_Cooldown_time(initialScBallDropTerm);
        scBallDropWfs = new WaitForSeconds(scBallDropTerm);
        scElectricBallSpawnNum = initialScElectricBallSpawnNum +
                                 (int)TopDown_custom_myCharacter.character_status_base.call_amounts_bonus.Value;
        scDroneSpawnNum = initialScDroneSpawnNum +
                          (int)TopDown_custom_myCharacter.character_status_base.call_amounts_bonus.Value;
    }

    /// <summary>
    /// Waits for the character, loads the equipped codes from the "Equiped_soul_codes" save key and
    /// stops there in the lobby. In a run it fills the pause-menu slots, switches on the flag for
    /// each recognised code, runs each non-support code's upgrade delegate and then starts the set
    /// effects.
    /// </summary>
    public IEnumerator Set_soul_code()
    {
        while (TopDown_custom_myCharacter.instance == null)
        {
            yield return null;
        }

        pick_soul_codes = ES3.Load<List<string>>("Equiped_soul_codes");

        if (SceneManager.GetActiveScene().name == "Lobby_scene")
        {
            yield break;
        }

        if (pick_soul_codes.Count > 0)
        {
            for (int i = 0; i < pick_soul_codes.Count; i++)
            {
                // Slot i belongs to code i, so pause_soulcode_slots needs at least as many entries
                // as there are equipped codes; the Pause_soulcode_slot sits two parents above the
                // slot image.
                Pause_soulcode_slot pauseSoulcodeSlot =
                    Addon_manager.instance.pause_soulcode_slots[i].transform.parent.transform.parent
                        .GetComponent<Pause_soulcode_slot>();

                // Codes starting with SA or SS are checked against the addon name table and all
                // others against the weapon-upgrade name table; a code missing from its table
                // leaves the slot untouched.
                if (pick_soul_codes[i].StartsWith("SA") ||
                    (pick_soul_codes[i].StartsWith("SS")))
                {
                    if (C_Addon_name_DT.GetEntity($"{pick_soul_codes[i]}") == null)
                    {
                    }
                    else
                    {
                        // The sprite is looked up in the upgrade atlas by the code string itself.
                        Addon_manager.instance.pause_soulcode_slots[i].sprite =
                            AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite(pick_soul_codes[i]);
                        pauseSoulcodeSlot.soulcode_code = pick_soul_codes[i];
                        pauseSoulcodeSlot.is_active = true;
                    }
                }
                else
                {
                    if (C_Weapon_upgradeName_DT.GetEntity($"{pick_soul_codes[i]}") == null)
                    {
                    }
                    else
                    {
                        Addon_manager.instance.pause_soulcode_slots[i].sprite =
                            AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite(pick_soul_codes[i]);
                        pauseSoulcodeSlot.soulcode_code = pick_soul_codes[i];
                        pauseSoulcodeSlot.is_active = true;
                    }
                }
            }
        }

        for (int i = 0; i < pick_soul_codes.Count; i++)
        {
            // Maps each code to its flag; a code with no case sets nothing. Flags are only set to
            // true here, never cleared.
            switch (pick_soul_codes[i])
            {
                // 건틀릿 super
                // 무기
                case "SWG_01":
                    is_sc_shotgun = true;
                    break;

                case "SWG_02":
                    is_sc_gatlingGun = true;
                    break;

                case "SWG_03":
                    is_sc_wolf_gun = true;
                    // Only the first SWG_03 pass adds the spread modifier; later passes keep the
                    // stored one.
                    if (wolf_modifier != null) break;
                    
                    wolf_modifier = CombatFomulas.Add_wolf_spread_bonus_up(wolf_range_bonus_percentage);
                    break;

                // 사이클론 super
                // 무기
                case "SWW_01":
                    is_sc_big_whirlwind = true;
                    break;

                case "SWW_02":
                    is_sc_fast_whirlwind = true;
                    break;

                case "SWW_03":
                    is_sc_mother_whirlwind = true;
                    break;
                // 로켓 super
                // 무기
                case "SWR_01":
                    is_sc_power_rocket = true;
                    break;

                case "SWR_02":
                    is_fire_rocket = true;
                    break;

                case "SWR_03":
                    is_shark_rocket = true;
                    break;

                // 레이저 super
                case "SWL_01":
                    is_physics_laser = true;
                    break;

                case "SWL_02":
                    is_elemental_laser = true;
                    break;

                case "SWL_03":
                    is_summon_laser = true;
                    break;
                // 해머 super
                case "SWH_01":
                    is_physics_hammer = true;
                    break;

                case "SWH_02":
                    is_elemental_hammer = true;
                    break;

                case "SWH_03":
                    is_summon_hammer = true;
                    break;

                // 패시브 - sap
                case "SAP_01":
                    is_sap_criticalShot_on = true;
                    break;

                case "SAP_02":
                    is_sap_icicle_on = true;
                    break;

                case "SAP_03":
                    is_sap_iceBeam_on = true;
                    break;

                case "SAP_04":
                    is_sap_copyDrone_on = true;
                    break;

                case "SAP_05":
                    is_sap_missileDrone_on = true;
                    break;

                case "SAP_06":
                    is_sap_princessBomb_on = true;
                    break;

                case "SAP_07":
                    is_sap_chain_on = true;
                    break;

                case "SAP_08":
                    is_sap_heroBomb_on = true;
                    break;

                // 액티브 - sae
                case "SAE_01":
                    is_sae_virusWeapon_on = true;
                    break;

                case "SAE_02":
                    is_sae_virusDart_on = true;
                    break;

                case "SAE_03":
                    is_sae_calamity_on = true;
                    break;

                case "SAE_04":
                    is_sae_ruin_on = true;
                    break;

                case "SAE_05":
                    is_sae_bolt_on = true;
                    break;

                case "SAE_06":
                    is_sae_thunder_on = true;
                    break;

                case "SAE_07":
                    is_sae_axe_on = true;
                    break;

                case "SAE_08":
                    is_sae_slash_on = true;
                    break;

                // 스킬+sae - sas
                // 보스
                case "SAS_01":
                    is_sas_skillElecBall_on = true;
                    break;

                case "SAS_02":
                    is_sas_elecBall_on = true;
                    break;

                case "SAS_03":
                    is_sas_iceOra = true;
                    break;

                case "SAS_04":
                    is_sas_skillIcicle_on = true;
                    break;

                case "SAS_05":
                    is_sas_virusMushroom_on = true;
                    break;

                case "SAS_06":
                    is_sas_virusFloor_on = true;
                    break;

                case "SAS_07":
                    is_sas_crushDrone_on = true;
                    break;

                case "SAS_08":
                    is_sas_motherShip_on = true;
                    break;

                // sup - ssu
                case "SSU_01":
                    is_support_1_sc_battle_supply = true;
                    break;

                case "SSU_02":
                    is_support_2_sc_flash = true;
                    break;

                case "SSU_03":
                    is_support_3_sc_gold_mining_machine = true;
                    break;

                case "SSU_04":
                    is_support_4_sc_fortress = true;
                    break;

                case "SSU_05":
                    is_support_5_sc_dex = true;
                    break;

                case "SSU_06":
                    is_support_6_sc_heavyWeight = true;
                    break;

                case "SSU_07":
                    is_support_7_sc_deathTouch = true;
                    break;

                case "SSU_08":
                    is_support_8_sc_protection_touch = true;
                    break;
            }

            // Support codes get their effects from Support_sc_on; every other code runs the
            // upgrade delegate keyed by its paired before code, and that key must exist in
            // upgrade_for_soulcode_funcs.
            if (!pick_soul_codes[i].StartsWith("SSU"))
            {
                funcs_collector
                    .upgrade_for_soulcode_funcs[Find_pair_before_code(pick_soul_codes[i])]
                    .Invoke();
            }
        }

        // Runs the set effects again now that the flags are set; is_effect_on stops sets that were
        // already applied from repeating.
        StartCoroutine(Active_soulcode_set_effect());
    }
}
