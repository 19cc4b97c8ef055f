/*
 * Keeps Addon_manager's lists of addon ids and weapon-upgrade ids, its rarity and legend chances
 * and its per-element weight modifiers, and defines the poison addons built on Addon_base. Most
 * poison addons register themselves on Addon_manager.instance from Activate_level_1_button. They
 * apply a base effect in Activate, and those with tiers add stat or count changes in
 * Level_up_and_set_value when addon_level reaches 2, 3 or 4. The dart addon hooks the player's
 * attack-start delegate and fires a weapon owned by the manager. The mushroom and floor addons run
 * coroutines that spawn projectiles around the player until the game is over or cleared. Counts
 * come from Setting_addon_values, which adds character-wide bonuses to a base captured in Awake,
 * so the dart and mushroom level-ups change that base and then call it again.
 */
using Dorsatra.Roguelike;
using Dorsatra.Roguelike.TopDown_Custom;
using Dorsatra.Util;
using Kryz.CharacterStats;
using MoreMountains.Feedbacks;
using MoreMountains.Tools;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
public partial class Addon_manager : MonoBehaviour



{
    public enum AddonNum
    {
        Prologue_4 = 0,
        Early_access_5 = 1,
        Standard_6 = 2



    }




    public List<Addon_base> current_active_addon_base_scripts = new List<Addon_base>();

    public List<Addon_base> forCalculateWeight_addonBaseScripts = new List<Addon_base>();
    public List<string> total_active_nodes_id_list = new List<string>();
    public int addonWeightUpPercentage = 100;
    [Header("유물 툴팁")]
    public List<GameObject> relic_tag_tooltips = new List<GameObject>();
    public List<TextMeshProUGUI> relic_tag_names = new List<TextMeshProUGUI>();
    public List<TextMeshProUGUI> relic_tag_descriptions = new List<TextMeshProUGUI>();





    /// <summary>
    /// Flags keyed by Addon_type for the legend and duo states of each type.
    /// </summary>
    public Dictionary<Addon_type, bool> addons_legendOn = new Dictionary<Addon_type, bool>();
    public Dictionary<Addon_type, bool> addons_duoOn = new Dictionary<Addon_type, bool>();
    /// <summary>
    /// Maps one Addon_type to another, so a lookup with one type of a pair gives its partner.
    /// </summary>
    public Dictionary<Addon_type, Addon_type> duo_sets = new Dictionary<Addon_type, Addon_type>();
    public List<Addon_base> all_addon_base_scripts = new List<Addon_base>();


    /// <summary>
    /// There is one total id list per element: critical, bolt, ice, poison, remote bomb and drone.
    /// Each has a matching *_available_id_list below and a private weights list at the end of the
    /// class, so adding an element means adding an entry in all three places.
    /// </summary>
    public List<string> addon_critical_total_id_list = new List<string>();
    public List<string> addon_bolt_total_id_list = new List<string>();
    public List<string> addon_ice_total_id_list = new List<string>();
    public List<string> addon_poison_total_id_list = new List<string>();
    public List<string> addon_remoteBomb_total_id_list = new List<string>();
    public List<string> addon_drone_total_id_list = new List<string>();

    public List<Addon_base> all_duoAddon_scripts = new List<Addon_base>();



    /// <summary>
    /// The header labels these as the addons that can be chosen, kept apart from the totals above.
    /// MMInspectorGroup only folds them together in the inspector.
    /// </summary>
    [Header("선택 가능 애드온 리스트")]
    [MMInspectorGroup("선택 가능 애드온 리스트", true, 13)]



    public List<string> addon_critical_available_id_list = new List<string>();
    public List<string> addon_bolt_available_id_list = new List<string>();
    public List<string> addon_ice_available_id_list = new List<string>();
    public List<string> addon_poison_available_id_list = new List<string>();
    public List<string> addon_remoteBomb_available_id_list = new List<string>();
    public List<string> addon_drone_available_id_list = new List<string>();

    /// <summary>
    /// The header labels this as the list of addon ids already chosen.
    /// </summary>
    [Header("선택한 애드온 리스트")]
    [MMInspectorGroup("선택한 애드온 리스트", true, 13)]

    public List<string> current_activate_addons_ids_list = new List<string>();

    public List<CheckGemRecover> gemCounters = new List<CheckGemRecover>();


    
    
    
    
    int lokiLevelUpCount = 50;





    [Header("선택 가능 애드온 리스트")]
    [MMInspectorGroup("선택 가능 애드온 리스트", true, 13)]
    //여기에 애드온이 있는지에 따라... 업그레이드 조건이 바뀜
    public List<string> Total_list_weapon_gun = new List<string>();
    public List<string> Total_list_weapon_whirlwind = new List<string>();
    public List<string> Total_list_weapon_howitzer = new List<string>();
    public List<string> Total_list_weapon_laser = new List<string>();
    public List<string> Total_list_weapon_sword = new List<string>();
    public List<string> Total_list_weapon_hammer = new List<string>();
    public List<string> Total_list_weapon_scythe = new List<string>();

    /// <summary>
    /// There are seven weapon upgrade pools, one per weapon, in the same order as the
    /// Total_list_weapon_* lists above.
    /// </summary>
    [Header("선택 가능 무기 업그레이드 리스트")]
    [MMInspectorGroup("선택 가능 무기 업그레이드 리스트", true, 13)]
    public List<string> gun_available_upgrade_list = new List<string>();
    public List<string> whirlwind_available_upgrade_list = new List<string>();
    public List<string> howitzer_available_upgrade_list = new List<string>();
    public List<string> laser_available_upgrade_list = new List<string>();
    public List<string> sword_available_upgrade_list = new List<string>();
    public List<string> hammer_available_upgrade_list = new List<string>();
    public List<string> scythe_available_upgrade_list = new List<string>();



    /// <summary>
    /// Upgrade ids are split into those removed from offer and those currently active.
    /// </summary>
    [Header("선택한 웨폰 업그레이드  리스트")]
    [MMInspectorGroup("선택한 웨폰 업그레이드  리스트", true, 13)]

    public List<string> deleted_weapon_upgrade_list = new List<string>();

    public List<string> current_activated_weapon_upgrade_list = new List<string>();

    /// <summary>
    /// The default rarity chances 0.6 + 0.25 + 0.1 + 0.05 add up to 1.0.
    /// </summary>
    [Header("애드온 등급 확률")]
    public StatVariable bronze_addon_chance = new StatVariable(.6f);
    public StatVariable silver_addon_chance = new StatVariable(.25f);
    public StatVariable gold_addon_chance = new StatVariable(.1f);
    public StatVariable platinum_addon_chance = new StatVariable(.05f);

    WeightedRandomPicker<string> Addon_random_picker = new WeightedRandomPicker<string>();


    //전설인지 아닌지 판단하는 것
    public StatVariable normal_addon_pick_chance = new StatVariable(.9f);
    public StatVariable legend_addon_pick_chance = new StatVariable(.1f);
    WeightedRandomPicker<string> Addon_legend_picker = new WeightedRandomPicker<string>();

    public float weight_when_picked = 1.5f;
    public List<GameObject> testing_buttons = new List<GameObject>();
    public List<Enemy_info> test_enemies = new List<Enemy_info>();



    //애드온 가중치 프로퍼티
    List<StatModifier> criticalWeights = new List<StatModifier>();
    List<StatModifier> boltWeights = new List<StatModifier>();
    List<StatModifier> iceWeights = new List<StatModifier>();
    List<StatModifier> poisonWeights = new List<StatModifier>();
    List<StatModifier> droneWeights = new List<StatModifier>();
    List<StatModifier> bombWeights = new List<StatModifier>();

}

/// <summary>
/// Legend tier of the dart line. Activating it enlarges the dart addon's base ring size.
/// </summary>
public class Addon_poison_core_1_legend : Addon_base
{
    public override void Activate(TopDown_custom_myCharacter player)
    {
        base.Activate(player);
        Add_dart_legend();
    }

    public override void Deactive(TopDown_custom_myCharacter player)
    {
        base.Deactive(player);
    }
    public int core_1_legend_added_dart_amounts = 4;

    /// <summary>
    /// Reaches the dart addon through the manager, so that addon must already be registered there
    /// by its own Activate_level_1_button, or the null reference throws. Only initial_amounts
    /// changes, and shoot_dart_amounts follows when the dart addon's Setting_addon_values runs
    /// next. For example, 6 becomes 10 before the projectile bonus. Each Activate call adds the
    /// amount again.
    /// </summary>
    public void Add_dart_legend()
    {
        Addon_manager.instance.addon_Poison_Core_1_Support_Poison_Dart.initial_amounts += core_1_legend_added_dart_amounts;
    }

    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();
        // Registration makes this instance reachable as
        // Addon_manager.instance.addon_Poison_Core_1_Legend. The other addons here follow the same
        // pattern.
        Addon_manager.instance.addon_Poison_Core_1_Legend = this;
    }
}

/// <summary>
/// Poison weapon core. Activation applies a physical attack penalty, and later tiers add attack
/// speed, move speed, reload and poison stack changes.
/// </summary>
public class Addon_poison_core_1_poisonWeapon : Addon_base
{
    public int level_1_physicalDamagePenalty = 10;
    public StatModifier poisonWeapon_level_2_atkBonus_modifier;
    public float poisonWeapon_level_2_atkBonus_percentage;

    public StatModifier poisonWeapon_level_2_moveSpeedBonus_modifier;
    public float poisonWeapon_level_2_moveSpeedBonus_percentage;
    public int poisonWeapon_level_3_batteryAmounts_value = 10;




    public StatModifier poisonWeapon_level_3_reload_modifier;
    public float poisonWeapon_level_3_reload_percentage = 20;


    public int level_3_atk_speed_percentage = 10;

    public int poisonWeapon_level_4_poisonMaximumStack_value = 3;
    public float poisonWeapon_level_4_maximumDamagePercentage_to_normal = 10;
    public float poisonWeapon_level_4_maximumDamagePercentage_to_boss = 0.3f;







    public override void Activate(TopDown_custom_myCharacter player)
    {
        base.Activate(player);
        // Passes the penalty value (10 by default) to CombatFomulas once per Activate call.
        CombatFomulas.Physical_attack_penalty_modifier(level_1_physicalDamagePenalty);


    }

    public override void Deactive(TopDown_custom_myCharacter player)
    {
        base.Deactive(player);
        // Clearing the manager's reference means code that checks that field stops finding this
        // addon after deactivation.
        Addon_manager.instance.addon_Poison_Core_1_PoisonWeapon = null;
    }

    /// <summary>
    /// addon_level is read after the base call, so the branch matches the level just reached.
    /// Levels outside 2 to 4 change nothing here.
    /// </summary>
    public override void Level_up_and_set_value(int level)
    {
        base.Level_up_and_set_value(level);
        if (addon_level == 2)
        {
            // Stores the returned modifiers in fields so they stay reachable after the call. The
            // level-3 attack-speed modifier below is not stored.
            poisonWeapon_level_2_atkBonus_modifier = CombatFomulas.Add_atk_speed_bonus_up(poisonWeapon_level_2_atkBonus_percentage);
            poisonWeapon_level_2_moveSpeedBonus_modifier = CombatFomulas.Add_moveSpeed_bonus_up(poisonWeapon_level_2_moveSpeedBonus_percentage);
        }
        else if (addon_level == 3)
        {
            CombatFomulas.Add_atk_speed_bonus_up(level_3_atk_speed_percentage);
            poisonWeapon_level_3_reload_modifier = CombatFomulas.Add_reload_time_down(poisonWeapon_level_3_reload_percentage);
        }
        else if (addon_level == 4)
        {

            // Assigns rather than adds, so the poison max stack becomes exactly the configured
            // value (3 by default), whatever it was before.
            Status_effect_manager.instance.poison_max_stack = poisonWeapon_level_4_poisonMaximumStack_value;
        }
    }

    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();
        Addon_manager.instance.addon_Poison_Core_1_PoisonWeapon = this;
    }
}
/// <summary>
/// Poison dart support addon. It counts attack starts to fire a full ring of darts from the
/// manager's poison_dart_weapon, and from level 3 it also fires aimed darts on every attack.
/// </summary>
public class Addon_poison_core_1_support_poison_dart : Addon_base
{
    public int level_1_physicalDamagePenalty = 10;
    /// <summary>
    /// Attack-start counter, shown read-only in the inspector. Shoot_dart advances it and wraps it.
    /// </summary>
    [MMFReadOnly]
    public int current_count = 0;
    /// <summary>
    /// Number of attack starts between ring volleys.
    /// </summary>
    public int shoot_count;


    public float dart_level_2_infection_percentage = 40f;
    public int dart_level_4_add_dart_amounts = 3;

    public int dart_damage;
    public int shoot_dart_amounts; //독 다트 총 발사량

    public MMSimpleObjectPooler poisonHitPooler;

    /// <summary>
    /// Base ring size before the projectile bonus. Awake seeds it from the inspector value of
    /// shoot_dart_amounts, and level-ups and the legend addon add to it.
    /// </summary>
    public int initial_amounts;

    public int dart_level_2_add_amounts;

    void Awake()
    {
        // Captures the inspector ring size once, so later recomputations add bonuses to this base
        // instead of to an already-boosted count.
        initial_amounts = shoot_dart_amounts;
    }

    public override void Activate(TopDown_custom_myCharacter player)
    {
        base.Activate(player);
        CombatFomulas.Physical_attack_penalty_modifier(level_1_physicalDamagePenalty);
        // The shared weapon must be parented and initialized before any dart can be spawned from
        // it.
        Set_dart_weapon();
        // Removing before adding keeps the handler subscribed once, even if Activate runs again.
        // Without it each activation would fire another volley per attack.
        player.Delegate_attack_start -= Shoot_dart;
        player.Delegate_attack_start += Shoot_dart;


    }


    /// <summary>
    /// Runs on every attack start. The aimed level-3 shot happens on every call, and the ring fires
    /// only when the counter reaches shoot_count.
    /// </summary>
    public void Shoot_dart(TopDown_custom_myCharacter player)
    {
        current_count++;

        if (this.is_level_3)
        {
            Level_3_shoot();
        }
        // With shoot_count 5 the counter goes 1 to 5, fires at 5 and resets to 0. If the counter
        // has overshot, for example 4 then 5 after shoot_count drops to 3, the excess 2 carries
        // over instead of being lost.
        if (current_count >= shoot_count)
        {
            if (current_count > shoot_count)
            {
                current_count -= shoot_count;
            }
            else
            {
                current_count = 0;
            }
            Shoot_dart_weapon();

        }
    }



    public bool get_electricDart = false;



    public int electricDartDamage;

    public void Level_3_shoot()
    {
        // Starts from the current absolute aim of the main weapon.
        var shootDir = TopDown_custom_myCharacter.instance.myCurrentCustomMainWeaponAimScript.CurrentAimAbsolute;

        // With a gamepad in infinity mode and full auto-aim, the auto-aim direction replaces the
        // stick aim, unless the input changer reports aiming_at_automode.
        if (Infinity_mode_game_manager.instance != null && Input_device_checker.instance.current_input == Input_type.GamePad)
        {
            var weapoonInputChanger = TopDown_custom_myCharacter.instance.myCurrentCustomMainWeaponAimScript.GetComponent<Weapon_input_changer>();
            if (Infinity_mode_game_manager.instance != null && Input_device_checker.instance.current_input == Input_type.GamePad && !weapoonInputChanger.aiming_at_automode)
            {
                if (Infinity_mode_game_manager.instance.auto_aim_mode == Auto_aim_mode.Full)
                {
                    shootDir = weapoonInputChanger.auto_aim_dir;

                }
            }
        }

        var createDir = shootDir.normalized;
        // Converts the direction to a z rotation. For example, (0, 1) gives atan2 = 90 degrees, so
        // the weapon faces up. Atan2 already lies within -180 to 180.
        var createRotation = Quaternion.Euler(Mathf.Clamp(Mathf.Atan2(createDir.y, createDir.x) * Mathf.Rad2Deg, -180, 180) * Vector3.forward);
        Addon_manager.instance.poison_dart_weapon.gameObject.transform.rotation = createRotation;

        GameObject projectileGameObject = null;
        var spawnedDarts = new List<GameObject>();

        var currentTotalAmount = 1;
        // One dart plus the truncated projectile bonus. A bonus of 1.9 adds 1, giving 2 darts.
        currentTotalAmount = currentTotalAmount + (int)(Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.character_status_base.projectile_amounts_bonus.Value);







        if (get_electricDart == false)
        {
            for (var i = 0; i < currentTotalAmount; i++)
            {
                // Passes the index and total so the weapon can place each dart of the volley.
                projectileGameObject = Addon_manager.instance.poison_dart_weapon.SpawnProjectile(dart_damage, Addon_manager.instance.poison_dart_weapon.gameObject.transform.position, i, currentTotalAmount);
                spawnedDarts.Add(projectileGameObject);

            }
        }
        else
        {
            for (var i = 0; i < currentTotalAmount; i++)
            {
                projectileGameObject = Addon_manager.instance.poison_dart_weapon.SpawnProjectile(electricDartDamage, Addon_manager.instance.poison_dart_weapon.gameObject.transform.position, i, currentTotalAmount);
                spawnedDarts.Add(projectileGameObject);
            }
        }

        // With the virus dart flag on, every dart spawned in this call gets the same bounce count.
        if (SoulCodeManager.Instance.is_sae_virusDart_on)
        {
            var bounceAmount = SoulCodeManager.Instance.viralDartBounceLevel;



            foreach (var spawnedDart in spawnedDarts)
            {
                var projectileScript = spawnedDart.GetComponent<TopDown_custom_projectile>();

                projectileScript.is_bouncy = true;
                projectileScript.AmountOfBounces = new Vector2Int(bounceAmount, bounceAmount);
                projectileScript._bouncesLeft = bounceAmount;

                if (get_electricDart == true)
                {
                    // Projectile health is 3 plus the bounce count for electric darts and 1 plus
                    // the bounce count otherwise. With 2 bounces that gives 5 and 3.
                    projectileScript._health.MaximumHealth = 3 + bounceAmount;
                    projectileScript._health.InitialHealth = 3 + bounceAmount;
                }
                else
                {
                    projectileScript._health.MaximumHealth = 1 + bounceAmount;
                    projectileScript._health.InitialHealth = 1 + bounceAmount;
                }
            }

        }
        // Fires once per aimed volley, however many darts were spawned.
        Roguelike_character_event.Trigger(Roguelike_character_event_type.PoisonDartShoot);

    }

    public void Shoot_dart_weapon()
    {

        // The integer Random.Range excludes its maximum, so the ring starts at a random 0 to 89
        // degree offset.
        Addon_manager.instance.poison_dart_weapon.transform.rotation = Quaternion.Euler(0f, 0f, Random.Range(0, 90));

        // No darts are spawned when shoot_dart_amounts is 0 or less, so the division below never
        // runs on zero.
        for (var i = 0; i < shoot_dart_amounts; i++)
        {
            var angle = 0f;
            if (i == 0)
            {
                angle = 0;
            }
            else
            {
                // Integer division: 4 darts step 90 degrees each, covering 0, 90, 180 and 270 past
                // the start offset. 7 darts step 51 degrees, so the last sits 306 degrees round.
                angle = 360 / shoot_dart_amounts;
                Addon_manager.instance.poison_dart_weapon.transform.Rotate(new Vector3(0f, 0f, angle));
            }

            GameObject dartObject = null;
            if (get_electricDart == false)

            {
                // Each ring dart is spawned as index 1 of 1. Its direction comes only from the
                // weapon's accumulated rotation.
                dartObject = Addon_manager.instance.poison_dart_weapon.SpawnProjectile(dart_damage, Addon_manager.instance.poison_dart_weapon.transform.position, 1, 1);
            }
            else
            {
                dartObject = Addon_manager.instance.poison_dart_weapon.SpawnProjectile(electricDartDamage, Addon_manager.instance.poison_dart_weapon.transform.position, 1, 1);
            }

            if (SoulCodeManager.Instance.is_sae_virusDart_on)
            {
                var bounceAmount = SoulCodeManager.Instance.viralDartBounceLevel;

                var projectileScript = dartObject.GetComponent<TopDown_custom_projectile>();
                // Only with the virus dart flag are ring darts given this addon's hit particle
                // pooler.
                projectileScript.custom_damageOnTouch.hitParticle_onMe_Pooler = poisonHitPooler;
                projectileScript.is_bouncy = true;
                projectileScript.AmountOfBounces = new Vector2Int(bounceAmount, bounceAmount);
                projectileScript._bouncesLeft = bounceAmount;

                if (get_electricDart == true)
                {
                    projectileScript._health.MaximumHealth = 3 + bounceAmount;
                    projectileScript._health.InitialHealth = 3 + bounceAmount;
                }
                else
                {
                    projectileScript._health.MaximumHealth = 1 + bounceAmount;
                    projectileScript._health.InitialHealth = 1 + bounceAmount;
                }

            }

            // Fires once per dart, so a 4-dart ring raises the event 4 times.
            Roguelike_character_event.Trigger(Roguelike_character_event_type.PoisonDartShoot);
        }

    }

    public void Set_dart_weapon()
    {
        // Parenting the manager's shared weapon to the player makes it follow the character.
        // Initialization runs before the object is switched on.
        Addon_manager.instance.poison_dart_weapon.gameObject.transform.parent = TopDown_custom_myCharacter.instance.gameObject.transform;
        Addon_manager.instance.poison_dart_weapon.Initialization();
        Addon_manager.instance.poison_dart_weapon.gameObject.SetActive(true);

    }

    public override void Setting_addon_values()
    {
        base.Setting_addon_values();

        // The bonus is truncated before adding. With initial_amounts 6 and a bonus of 1.8, the
        // ring has 7 darts.
        var amounts = initial_amounts + (int)Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.character_status_base.projectile_amounts_bonus.Value;
        shoot_dart_amounts = amounts;
    }

    public override void Deactive(TopDown_custom_myCharacter player)
    {

        base.Deactive(player);
        // Unsubscribing stops both the ring and the aimed shots, since both start from this
        // handler.
        player.Delegate_attack_start -= Shoot_dart;
    }

    /// <summary>
    /// Level 2 and level 4 grow the base count, and Setting_addon_values then rebuilds
    /// shoot_dart_amounts from it. Level 3 changes nothing here, because Shoot_dart reads
    /// is_level_3 instead.
    /// </summary>
    public override void Level_up_and_set_value(int level)
    {
        base.Level_up_and_set_value(level);

        if (addon_level == 2)
        {
            initial_amounts += dart_level_2_add_amounts;
        }
        else if (addon_level == 4)
        {
            initial_amounts += dart_level_4_add_dart_amounts;
        }

        Setting_addon_values();

    }

    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();
        Addon_manager.instance.addon_Poison_Core_1_Support_Poison_Dart = this;
    }
}

/// <summary>
/// Legend tier of the mushroom line. Beyond the base calls it only registers itself with the
/// manager.
/// </summary>
public class Addon_poison_core_2_legend : Addon_base
{
    void Awake()
    {

    }

    public override void Setting_addon_values()
    {
        base.Setting_addon_values();
    }

    public override void Activate(TopDown_custom_myCharacter player)
    {
        base.Activate(player);

    }
    public void Setting_PoisonShower()
    {

    }

    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();
        Addon_manager.instance.addon_Poison_Core_2_Legend = this;
    }
}


/*포이즌 마이캐릭터 포이즌 버섯 단계
 4단계 무조건 1개 추가
 
 */

public class Addon_poison_core_2_mushroom : Addon_base
{
    /// <summary>
    /// 독버섯 설치 수량
    /// </summary>
    public int install_amounts = 1;

    /// <summary>
    /// Base install count. Awake copies install_amounts into it, level 4 adds to it, and
    /// Setting_addon_values adds the call-amount bonus to it to produce install_amounts.
    /// </summary>
    int initial_install_amounts = 1;

    //설치 틱
    public float install_tick;


    /// <summary>
    /// Damage before the duo bonus. Level 3 raises it permanently.
    /// </summary>
    public int mushroom_damage;

    /// <summary>
    /// 최종 데미지에 레벨별 데미지, 크리티컬 데미지에 따른 수치 
    /// </summary>
    public int calculate_damage;

    /// <summary>
    /// Cached wait object rebuilt by Setting_addon_values. The loop reads the field on each pass,
    /// so a new tick applies from the next wait.
    /// </summary>
    WaitForSeconds install_tick_wfs;
    /// <summary>
    /// Read here only by the edit-mode gizmo.
    /// </summary>
    public float mushroom_check_radius;

    public float installDistanceFromPlayer = 3f;

    public MMFeedbacks installFeedback;

    public int level_2_rangeBonus_value = 10;

    public int mushroom_level_3_explosion_add_damage_value = 30;

    public int mushroom_level_4_added_amounts = 1;

    void Awake()
    {
        initial_install_amounts = install_amounts;

    }
    /// <summary>
    /// Setting_addon_values must run before the routine starts. Otherwise install_tick_wfs is still
    /// null, and yielding null waits only one frame, which would install mushrooms every frame.
    /// </summary>
    public override void Activate(TopDown_custom_myCharacter player)
    {
        base.Activate(player);

        Setting_addon_values();

        Set_weapon();

        Install_mushroom();


    }

    public override void Deactive(TopDown_custom_myCharacter player)
    {
        base.Deactive(player);
    }




    public void Set_weapon()
    {
        Addon_manager.instance.mushroom_weapon.gameObject.transform.parent = TopDown_custom_myCharacter.instance.gameObject.transform;
        Addon_manager.instance.mushroom_weapon.Initialization();
        Addon_manager.instance.mushroom_weapon.gameObject.SetActive(true);
    }

    public void Install_mushroom()
    {
        // Each call starts its own independent coroutine on this component.
        StartCoroutine(Mushroom_routine());

    }

    public IEnumerator Mushroom_routine()
    {

        // The loop ends when the component is disabled or the game reaches Game_over or
        // Game_clear. It also needs Infinity_mode_game_manager.instance to exist.
        while (this.enabled == true && (Infinity_mode_game_manager.instance.state != Combat_state.Game_over && Infinity_mode_game_manager.instance.state != Combat_state.Game_clear))
        {
            installFeedback?.PlayFeedbacks();
            calculate_damage = mushroom_damage;

            // The manager field is tested as a Unity object, so the duo bonus counts only while
            // that addon is assigned and not destroyed.
            if (Addon_manager.instance.Addon_Duo_Call_FrozenMushroom)
            {
                calculate_damage = mushroom_damage + Addon_manager.instance.Addon_Duo_Call_FrozenMushroom.FrozenMushRoomDamage;
            }

            for (int i = 0; i < install_amounts; i++)
            {
                // Spawns at the origin and then moves the mushroom to a random spot within
                // installDistanceFromPlayer of the player.
                var projectileGameObject = Addon_manager.instance.mushroom_weapon.SpawnProjectile(calculate_damage, Vector3.zero);
                projectileGameObject.transform.position = CombatFomulas.Get_random_pos_nearby_transform(installDistanceFromPlayer, TopDown_custom_myCharacter.instance.transform.position);
                Roguelike_character_event.Trigger(Roguelike_character_event_type.PoisonMushroomInstall);
            }

            yield return install_tick_wfs;

        }


    }




    public override void Setting_addon_values()
    {
        base.Setting_addon_values();

        // The call bonus is truncated. With a base of 1 and a bonus of 1.7, 2 mushrooms are placed
        // each tick.
        install_amounts = initial_install_amounts + (int)Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.character_status_base.call_amounts_bonus.Value;
        // The tick passes through CombatFomulas.Get_Cooldown_time before it is cached as a
        // WaitForSeconds.
        var waitForSeconds = CombatFomulas.Get_Cooldown_time(install_tick);
        install_tick_wfs = new WaitForSeconds(waitForSeconds);
    }



    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();
        Addon_manager.instance.addon_Poison_Core_2_Mushroom = this;
    }

    public override void Level_up_and_set_value(int level)
    {
        base.Level_up_and_set_value(level);

        if (addon_level == 2)
        {
            // Triples the placement distance, so 3 becomes 9. Running this branch again would
            // triple it again.
            installDistanceFromPlayer = installDistanceFromPlayer * 3;
            CombatFomulas.Add_atk_range_up(level_2_rangeBonus_value);
        }
        else if (addon_level == 3)
        {
            mushroom_damage = mushroom_damage + mushroom_level_3_explosion_add_damage_value;

        }
        else if (addon_level == 4)
        {
            initial_install_amounts += mushroom_level_4_added_amounts;
        }
        // Runs after every level-up, so the level-4 base increase reaches install_amounts right
        // away.
        Setting_addon_values();

    }

    #region Unity 유니티 이벤트

    /// <summary>
    /// The radius is drawn only in edit mode. During play nothing is drawn.
    /// </summary>
    protected void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.blue;
        if (!Application.isPlaying)
        {
            DrawGizmos();
        }
    }
    /// <summary>
    /// When in edit mode, draws gizmos on scene view when the object is selected
    /// </summary>
    protected virtual void DrawGizmos()
    {
        Gizmos.DrawWireSphere(this.transform.position, this.mushroom_check_radius);
    }
    #endregion
}

/// <summary>
/// Poison floor support addon. While it is active, a coroutine drops damage zones on a circle
/// around the player, and these can be set up for slowing or for electric strikes.
/// </summary>
public class Addon_poison_core_2_support_poison_floor : Addon_base
{
    public int floor_amounts = 1;

    /// <summary>
    /// Base floor count captured in Awake. The call bonus is added on top in Setting_addon_values.
    /// </summary>
    int initialFloor_amounts;

    public int floor_damage = 10;


    public float floor_create_tick;
    /// <summary>
    /// Base interval captured in Awake. Setting_addon_values builds the wait from this rather than
    /// from floor_create_tick, and level 4 shrinks it.
    /// </summary>
    float initial_floor_createTick;

    public float distance_from_player;

    WaitForSeconds floor_tick_wfs;

    public MMFeedbacks floorInstallFeedbacks;

    public MMSimpleObjectPooler poison_floor_damage_zone_pooler;

    public float poisonFloor_level_2_range_percentage = 10f;
    StatModifier poisonFloor_level_2_range_modifier;

    public float poisonFloor_level_2_call_bonus_percentage = 10f;
    StatModifier poisonFloor_level_2_call_bonus_modifier;

    public float poisonFloor_level_3_cooldownBonus_percentage = 10f;
    StatModifier poisonFloor_level_3_cooldownBonus_modifier;

    public float poisonFloor_level_3_duration_percentage = 10f;
    StatModifier poisonFloor_level_3_duration_modifier;

    public int level_4_coolDownPercentage = 20;

    private void Awake()
    {
        initialFloor_amounts = floor_amounts;
        initial_floor_createTick = floor_create_tick;
    }

    /// <summary>
    /// The interval is rebuilt from initial_floor_createTick, so a level-4 reduction takes effect
    /// only when this method runs again.
    /// </summary>
    public override void Setting_addon_values()
    {
        base.Setting_addon_values();
        var waitForSeconds = CombatFomulas.Get_Cooldown_time(initial_floor_createTick);
        floor_tick_wfs = new WaitForSeconds(waitForSeconds);
        floor_amounts = initialFloor_amounts + (int)Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.character_status_base.call_amounts_bonus.Value;

    }

    /// <summary>
    /// Unlike the mushroom addon, this does not call Setting_addon_values itself. floor_tick_wfs
    /// must already be built, or the loop yields a single frame per pass.
    /// </summary>
    public override void Activate(TopDown_custom_myCharacter player)
    {
        base.Activate(player);
        Set_floor_weapon();
        StartCoroutine(Create_poison_floor_routine());




    }

    public override void Deactive(TopDown_custom_myCharacter player)
    {
        base.Deactive(player);

    }

    public void Set_floor_weapon()
    {
        Addon_manager.instance.poison_floor_weapon.transform.parent = TopDown_custom_myCharacter.instance.gameObject.transform;
        Addon_manager.instance.poison_floor_weapon.Initialization();
        Addon_manager.instance.poison_floor_weapon.gameObject.SetActive(true);
    }
    public IEnumerator Create_poison_floor_routine()
    {
        // Continues only while addon_activated is true and the game is neither over nor cleared.
        while (addon_activated == true && (Infinity_mode_game_manager.instance.state != Combat_state.Game_over && Infinity_mode_game_manager.instance.state != Combat_state.Game_clear))
        {
            floorInstallFeedbacks?.PlayFeedbacks();

            for (var i = 0; i < floor_amounts; i++)
            {
                // Picks a random whole-degree angle from 0 to 359 and places the floor at
                // distance_from_player from the player on that bearing.
                var randomPos = CombatFomulas.Get_circle_position(Random.Range(0, 360), distance_from_player, TopDown_custom_myCharacter.instance.transform.position);
                var damage = floor_damage;
                // The virus floor flag replaces floor_damage, and the same value goes to the
                // spawned weapon and to the zone.
                if (SoulCodeManager.Instance.is_sas_virusFloor_on)
                {
                    damage = SoulCodeManager.Instance.scVirusFloorDamage;
                }
                var projectileGameObject = Addon_manager.instance.poison_floor_weapon.SpawnProjectile(damage, randomPos);
                var zone_damage = projectileGameObject.GetComponent<Damage_on_cooltime>();
                // The zone gets this addon's pooler and the chosen damage before it is
                // repositioned and activated.
                zone_damage.custom_zone_damage_pooler = this.poison_floor_damage_zone_pooler;
                zone_damage.custom_zone_damage = damage;
                // From level 3 each new zone also slows.
                if (is_level_3 == true && zone_damage != null)
                {

                    zone_damage.is_slowZone = true;
                }

                // While the duo addon is assigned, each floor's circle weapon switches to the
                // electric pooler and takes its strike count and damage from that duo addon.
                if (Addon_manager.instance.Addon_Duo_Call_BzzzBubbleBubble)
                {
                    var randomCircleCustomWeaponScript = projectileGameObject.GetComponent<RandomCircleCustomWeapon>();




                    randomCircleCustomWeaponScript.Custom_weapon_ObjectPooler = Addon_manager.instance.electricPoisonFloorPooler;
                    randomCircleCustomWeaponScript.projectileAmounts = Addon_manager.instance.Addon_Duo_Call_BzzzBubbleBubble.elecPosionThunderAmounts;
                    randomCircleCustomWeaponScript.RandomCircleWeaponDamage = Addon_manager.instance.Addon_Duo_Call_BzzzBubbleBubble.electricPoisonThunderFloorDamage;


                }

                // The position is set again and the object activated only after all components
                // have been configured.
                projectileGameObject.transform.position = randomPos;
                projectileGameObject.SetActive(true);
            }
            yield return floor_tick_wfs;
        }
    }

    /// <summary>
    /// Level 2 stores the call attack bonus modifier. Level 4 cuts the base interval by
    /// level_4_coolDownPercentage.
    /// </summary>
    public override void Level_up_and_set_value(int level)
    {
        base.Level_up_and_set_value(level);

        if (addon_level == 2)
        {
            poisonFloor_level_2_call_bonus_modifier = CombatFomulas.Call_attack_bonus_modifier(poisonFloor_level_2_call_bonus_percentage);
        }
        else if (addon_level == 4)
        {
            // With a 5 second base and 20 percent, 5 - 5 * 20 * 0.01 = 4 seconds. Each call
            // subtracts from the already-reduced value.
            initial_floor_createTick = initial_floor_createTick - (initial_floor_createTick * level_4_coolDownPercentage * 0.01f);
        }
    }
}

/// <summary>
/// Poison dash addon. It fixes the dash distance and stacks move speed and attack speed bonuses by
/// tier.
/// </summary>
public class Addon_poison_dash_1 : Addon_base
{
    public int level_1_movementSpeed_up_Value = 15;
    public int level_2_movementSpeedUp_value = 5;
    public int level_3_atkSpeedUp_value = 7;

    public override void Activate(TopDown_custom_myCharacter player)
    {
        base.Activate(player);
        // Sets the dash distance to a fixed 3.5 rather than scaling whatever distance was there
        // before.
        player.dash_script.DashDistance = 3.5f;
        CombatFomulas.Add_moveSpeed_bonus_up(level_1_movementSpeed_up_Value);
    }

    public override void Deactive(TopDown_custom_myCharacter player)
    {
        base.Deactive(player);
    }

    public override void Level_up_and_set_value(int level)
    {
        base.Level_up_and_set_value(level);

        // Level 2 adds a further 5 move speed on top of the 15 from activation. Level 3 adds 7
        // attack speed.
        if (addon_level == 2)
        {
            CombatFomulas.Add_moveSpeed_bonus_up(level_2_movementSpeedUp_value);
        }
        else if (addon_level == 3)
        {
            CombatFomulas.Add_atk_speed_bonus_up(level_3_atkSpeedUp_value);
        }
    }

    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();
        Addon_manager.instance.addon_Poison_Dash_1 = this;
    }
}
/// <summary>
/// Poison loop addon. Activation raises poison damage by poison_damage_up_value through
/// CombatFomulas.
/// </summary>
public class Addon_poison_loop : Addon_base
{

    public int poison_damage_up_value = 1;



    public override void Activate(TopDown_custom_myCharacter player)
    {
        base.Activate(player);

        // Applied once per Activate call, with 1 by default.
        CombatFomulas.Add_poisonDamage(poison_damage_up_value);


    }

    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();
        Addon_manager.instance.addon_poison_loop = this;
    }
}
