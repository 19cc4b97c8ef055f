/*
 * Persists and seeds the game's save data through Easy Save (ES3), and mirrors part of it into
 * fields and the BattleStaticData statics used by the lobby and battle code. Start runs
 * Check_all_data first, whose checkers write a default for every missing key, and only then
 * Load_save_datas, which reads those keys back. Init_all_data wipes everything and reseeds with
 * is_init true. The same singleton turns a Security setting event into cumulative per-map
 * difficulty steps, scales enemy stats from security_variables, resolves localized text from
 * BGDatabase tables, and restores the Dialogue System quest log and weapon aim controls.
 */
using PixelCrushers.DialogueSystem;
using BansheeGz.BGDatabase;
using UnityEngine.SceneManagement;
using System.Collections;
using Unity.Services.Analytics;
using MoreMountains.TopDownEngine;
using DarkTonic.MasterAudio;
using System.Collections.Generic;

using Dorsatra.Roguelike;
using MoreMountains.Feedbacks;
using MoreMountains.Tools;
using UnityEngine;

/// <summary>
/// Scene singleton that also receives Setting_event through the MoreMountains event manager.
/// Listening is tied to OnEnable and OnDisable, so a disabled instance does not react to Security
/// events and does not reconfigure difficulty.
/// </summary>
public class Infinity_mode_data_manager : MonoBehaviour, MMEventListener<Setting_event>
{
    /// <summary>
    /// Awake sets this to the object that is waking, so if a scene holds more than one manager, the
    /// last one to wake wins. The Instance getter searches the scene only while this is still null.
    /// </summary>
    public static Infinity_mode_data_manager instance;
    /// <summary>
    /// Becomes true at the end of Check_all_data, after every checker has run. Nothing in this
    /// class sets it back to false, including a full reset.
    /// </summary>
    public bool is_check_data;
    /// <summary>
    /// Default written to the Selected_map key by Check_map when that key is missing or during a
    /// full reset.
    /// </summary>
    public string initial_map = "Parasol";
    public Font_data[] font_datas;

    //checking
    public Security_variables security_variables = new Security_variables();
    /// <summary>
    /// Copied from current_selected_map_security_level at the end of each Security setting event,
    /// so it holds the level used by the most recent run setup.
    /// </summary>
    public int current_security_level = 0;
    /// <summary>
    /// NonSerialized stops Unity from saving this public list into the scene, so the inspector
    /// cannot override it, and the initializer below is always the list Is_test_device checks.
    /// </summary>
    [System.NonSerialized]
    public List<string> test_device_id = new List<string>{"test-pc-01.example", "test-pc-02.example", "test-pc-03.example", "test-pc-04.example",
                                                        "test-pc-05.example", "test-pc-06.example", "test-pc-07.example", "test-pc-08.example",
                                                        "test-pc-09.example", "test-pc-10.example", "test-pc-11.example", "test-pc-12.example",
                                                        "test-pc-13.example", "test-pc-14.example", "test-pc-15.example", "test-pc-16.example",
                                                        "test-pc-17.example"};
    //auto aim controls
    protected WeaponAim.AimControls[] weapon_aim_controls;
    /// <summary>
    /// Soul code ids, in the fixed order Check_battle_data uses to build and extend the
    /// Soul_codes_list save entry. Saved entries are matched to ids by position, so new codes must
    /// go at the end. The array holds 47 ids, so a saved list of 44 gets the last three appended.
    /// </summary>
    protected string[] soulcode_codes = new string[] {
        "SWG_01", "SWG_02", "SWG_03",
        "SWW_01", "SWW_02", "SWW_03",
        "SWR_01", "SWR_02", "SWR_03",
        "SWL_01", "SWL_02", "SWL_03",
        "SAP_01", "SAP_02", "SAP_03", "SAP_04", "SAP_05", "SAP_06", "SAP_07", "SAP_08",
        "SAE_01", "SAE_02", "SAE_03", "SAE_04", "SAE_05", "SAE_06", "SAE_07", "SAE_08",
        "SAS_01", "SAS_02", "SAS_03", "SAS_04", "SAS_05", "SAS_06", "SAS_07", "SAS_08",
        "SSU_01", "SSU_02", "SSU_03", "SSU_04", "SSU_05", "SSU_06", "SSU_07", "SSU_08",
        "SWH_01", "SWH_02", "SWH_03"
    };

    /// <summary>
    /// Avatar ids. Each one is saved as an owned flag under its own name and as a lock flag under
    /// its name plus _locked. Index 0 is the only avatar seeded as owned and unlocked.
    /// </summary>
    protected string[] avatar_codes = new string[] { "Normal", "Doctor", "Ninja", "Shinobi",
                                        "Mech_mouse", "Bunny", "Sparrow", "Maid", "Nerd",
                                        "Cheese", "Angel", "Demon", "Ice_queen", "Sigekun", "Bee" };

    /// <summary>
    /// Meta upgrade ids. Check_battle_data seeds each one as an int level of 0 under the id and a
    /// float of 0 under the id plus _value.
    /// </summary>
    protected string[] meta_upgrade_codes = new string[] {
        "Upgrade_max_health",
        "Upgrade_move_speed",
        "Upgrade_attack_speed",
        "Upgrade_revive",
        "Upgrade_exp_drop",
        "Upgrade_ethereum_drop",
        "Upgrade_magnet_range",
        "Upgrade_reroll",
        "Upgrade_totalDamage",
        "Upgrade_coolDownHaste",
        "Upgrade_closedEnemy_extraDamage",
        "Upgrade_penaltyWhenStart_damageBonus",
        "Upgrade_dodge_chance",
        "Upgrade_bonus_relics",
        "Upgrade_legendAddon_spawnChance",
        "Upgrade_recoverHealth_whenBossStart"
    };

    /// <summary>
    /// Boss ids, listed in the same order as the First_boss_kill_ keys seeded in
    /// Check_boss_first_kill.
    /// </summary>
    protected string[] boss_ids = new string[] {
        "Bunny_canon",
        "Sword_queen",
        "Parasolime",
        "Bomb_lover",
        "Ranger",
        "BF_arm"
    };

    /// <summary>
    /// Reset to 1 at the start of each Security event, then reloaded from the selected map's stored
    /// level. It sets the upper bound of the cumulative difficulty loop in OnMMEvent.
    /// </summary>
    public int current_selected_map_security_level = 1;
    /// <summary>
    /// Loaded from the Auto_aim_mode key in Load_save_datas. Set_auto_aim_co reads the key directly
    /// and does not use this field.
    /// </summary>
    public Auto_aim_mode auto_aim_mode;
    /// <summary>
    /// In-memory copy of the Ethereum key. Save_new_datas writes it back only when it differs from
    /// the stored value. Set_current_coin also pushes it to the coin label.
    /// </summary>
    public int current_coin;
    public string selected_map = "Parasol";
    /// <summary>
    /// Per-map current and highest-opened security levels. Load_save_datas loads them and caps them
    /// at 15, and Save_new_datas writes them back. The selected-map getters and setters below read
    /// and write them by map name.
    /// </summary>
    public int parasol_current_level = 1;
    public int parasol_opened_level = 1;
    public int spark_current_level = 1;
    public int spark_opened_level = 1;
    public int lormevan_current_level = 1;
    public int lormevan_opened_level = 1;
    /// <summary>
    /// Found lazily by Set_current_coin the first time it is null.
    /// </summary>
    public Coin_text coin_text;

    public static Infinity_mode_data_manager Instance
    {
        // Returns the cached instance. If Awake has not run yet or the cached object was
        // destroyed, it falls back to a scene search, and it can still return null when no such
        // component exists.
        get {

            if (instance == null)
            {
                instance = FindObjectOfType<Infinity_mode_data_manager>();
            }

            return instance;
        }
    }
    protected void Awake()
    {
        // Overwrites any earlier instance, so Instance points at the newest manager once it has
        // woken.
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        // Seeding must come before Load_save_datas. The loads there read keys without a default
        // value, and every key they need is one the checkers write when it is missing.
        Check_all_data();

        Load_save_datas();
    }

    /// <summary>
    /// Runs every checker in normal mode, so each one writes only the keys that are missing and
    /// leaves existing progress untouched. New keys added to a checker therefore reach older saves
    /// the next time this runs.
    /// </summary>
    public void Check_all_data(bool is_init = false)
    {
        Check_boss_first_kill(false);
        Check_avatar_quest_data(false);
        Check_game_setting_data(false);
        Check_permanent_upgrade_data(false);
        Check_equitment(false);
        Check_ethereum(false);
        Check_map(false);
        Check_battle_data(false);
        Check_story_flag_data(false);
        Check_security_level_clear_data(false);

        Check_gain_ooparts();
        Check_relic_pickCount();

        Check_analystic_data();
        Check_gain_ultimate_and_synergy();

        is_check_data = true;
    }

    /// <summary>
    /// Unconditionally rewrites the Lormevan unlock flags, both Lormevan security levels, the
    /// episode and ending quest states, and the Adam flags to their seeded defaults, then sets
    /// IsFullRelease to true. Other maps, the Lormevan first-clear flags and the Lormevan secret
    /// item flag are left as they are.
    /// </summary>
    public void LormevanDataReset()
    {
        ES3.Save<bool>("Lormevan_open", false);
        ES3.Save<bool>("Lormevan_open_celebrate", false);
        ES3.Save<int>("Lormevan_opened_security_level", 1);
        ES3.Save<int>("Lormevan_security_level", 1);
        ES3.Save<QuestState>("Ending_fake", QuestState.Active);
        ES3.Save<QuestState>("Lormevan_episode_01", QuestState.Active);
        ES3.Save<QuestState>("Lormevan_episode_02", QuestState.Active);
        ES3.Save<QuestState>("Lormevan_episode_03", QuestState.Active);
        ES3.Save<QuestState>("Lormevan_episode_04", QuestState.Active);
        ES3.Save<QuestState>("Lormevan_episode_05", QuestState.Active);
        ES3.Save<QuestState>("Lormevan_episode_06", QuestState.Active);
        ES3.Save<QuestState>("Lormevan_episode_07", QuestState.Active);
        ES3.Save<QuestState>("Lormevan_episode_08", QuestState.Active);
        ES3.Save<QuestState>("Lormevan_episode_09", QuestState.Active);
        ES3.Save<QuestState>("Get_secret_lormevan", QuestState.Active);
        ES3.Save<QuestState>("Adam_first_meet", QuestState.Active);
        ES3.Save<bool>("FirstClearAdam", false);
        ES3.Save<QuestState>("Ending_real", QuestState.Active);
        ES3.Save<bool>("IsFullRelease", true);
    }

    /// <summary>
    /// Seeds only the missing avatar keys. The avatar at index 0 starts owned and unlocked; every
    /// other avatar starts unowned and locked. Existing values are never overwritten here.
    /// Check_battle_data runs the same loop and adds an is_init override.
    /// </summary>
    public void Check_avata_data()
    {
        for (int i = 0; i < avatar_codes.Length; i++)
        {
            if (!ES3.KeyExists(avatar_codes[i]))
            {
                if (i == 0)
                {
                    ES3.Save<bool>(avatar_codes[i], true);
                }
                else
                {
                    ES3.Save<bool>(avatar_codes[i], false);
                }
            }

            // The lock state uses a second key built from the id, for example Ninja_locked for
            // Ninja.
            string locked_name = string.Format("{0}_locked", avatar_codes[i]);

            if (!ES3.KeyExists(locked_name))
            {
                if (i == 0)
                {
                    ES3.Save<bool>(locked_name, false);
                }
                else
                {
                    ES3.Save<bool>(locked_name, true);
                }
            }
        }
    }

    /// <summary>
    /// Unconditionally restores the five display and sound options to their defaults. Unlike
    /// Check_game_setting_data, it leaves FPS and every progress key alone. Language is set to the
    /// operating system's SystemLanguage name, such as English.
    /// </summary>
    public void Init_option_data()
    {
        ES3.Save<Vector2>("Screen_resolution", new Vector2(1920, 1080));
        ES3.Save<FullScreenMode>("Full_screen_mode", FullScreenMode.FullScreenWindow);
        ES3.Save<float>("BGM_volume", 50);
        ES3.Save<float>("SFX_volume", 50);
        ES3.Save<string>("Language", Application.systemLanguage.ToString());
    }
    /// <summary>
    /// Full wipe: deletes the Steam-side save, removes every ES3 key, resets the quest log, reseeds
    /// every category with is_init true, and pushes the result to Steam Cloud.
    /// </summary>
    public void Init_all_data()
    {

        try
        {
            Steam_complete_manager.Instance.Delete_save();
            // The keys are collected first and then deleted one by one, so the save file stays in
            // place and only its contents are cleared.
            var keys = ES3.GetKeys();
            foreach (var item in keys)
            {
                ES3.DeleteKey(item);
            }

            // Quest states are held in the Dialogue System log as well as in ES3. Resetting the
            // in-memory log as well keeps a later Save_dialogue_state from writing old Success
            // states back into the fresh save.
            Reset_dialogue_state();

            ES3.Load<bool>("Is_json_save");
            // With is_init true, every checker overwrites its keys whether or not they already
            // exist.
            Check_boss_first_kill(true);
            Check_avatar_quest_data(true);
            Check_game_setting_data(true);
            Check_permanent_upgrade_data(true);
            Check_equitment(true);
            Check_ethereum(true);
            Check_map(true);
            Check_battle_data(true);
            Check_story_flag_data(true);
            Check_gain_ooparts(true);
            Check_relic_pickCount(true);
            Check_analystic_data(true);
            Check_gain_ultimate_and_synergy(true);
            Check_security_level_clear_data(true);

            // The cloud upload runs after seeding, so the uploaded copy already holds every
            // default.
            Steam_complete_manager.Instance.Cloud_save();
        }
        catch
        {
            // Any exception in the try block lands here. The whole save file is deleted at once
            // instead of key by key, then the same seeding runs again and the result is uploaded.
            // The Steam-side deletion from the try block is not repeated.
            ES3.DeleteFile();
            Reset_dialogue_state();

            Check_boss_first_kill(true);
            Check_avatar_quest_data(true);
            Check_game_setting_data(true);
            Check_permanent_upgrade_data(true);
            Check_equitment(true);
            Check_ethereum(true);
            Check_map(true);
            Check_battle_data(true);
            Check_story_flag_data(true);
            Check_gain_ooparts(true);
            Check_relic_pickCount(true);
            Check_analystic_data(true);
            Check_gain_ultimate_and_synergy(true);
            Check_security_level_clear_data(true);

            Steam_complete_manager.Instance.Cloud_save();
        }
    }

    protected void OnEnable()
    {
        // Paired with the stop call in OnDisable, so the event manager never keeps a listener
        // registered for a disabled object.
        this.MMEventStartListening<Setting_event>();
    }

    protected void OnDisable()
    {
        this.MMEventStopListening<Setting_event>();
    }

    /// <summary>
    /// Seeds display, sound, language, frame cap, session counter, tutorial flags and per-map
    /// security keys. Each key is written when it is missing, or always when is_init is true, so a
    /// normal check keeps existing values. Lormevan starts closed, while Parasol and Spark have no
    /// open flag seeded here.
    /// </summary>
    void Check_game_setting_data(bool is_init = false)
    {
        if (!ES3.KeyExists("Screen_resolution") || is_init)
        {
            ES3.Save<Vector2>("Screen_resolution", new Vector2(1920, 1080));
        }

        if (!ES3.KeyExists("Full_screen_mode") || is_init)
        {
            ES3.Save<FullScreenMode>("Full_screen_mode", FullScreenMode.FullScreenWindow);
        }

        if (!ES3.KeyExists("BGM_volume") || is_init)
        {
            ES3.Save<float>("BGM_volume", 50);
        }

        if (!ES3.KeyExists("SFX_volume") || is_init)
        {
            ES3.Save<float>("SFX_volume", 50);
        }

        if (!ES3.KeyExists("Language") || is_init)
        {
            // Stores the SystemLanguage enum name, for example Korean. Get_langage_id and
            // Return_language_code both accept these names.
            ES3.Save<string>("Language", Application.systemLanguage.ToString());
        }

        if (!ES3.KeyExists("FPS") || is_init)
        {
            // FPS is stored as a string. Game_setting converts it with int.Parse, so it must stay
            // a plain integer such as 60.
            ES3.Save<string>("FPS","60");
        }

        if(!ES3.KeyExists("Player_total_session_count") || is_init)
        {
            ES3.Save<int>("Player_total_session_count", 0);
        }

        if (!ES3.KeyExists("Security_penalty_idx") || is_init)
        {
            ES3.Save<int>("Security_penalty_idx", 0);
        }

        // For each map, both the highest opened level and the currently chosen level start at 1.
        // Load_save_datas later caps both at 15.
        if (!ES3.KeyExists("Parasol_opened_security_level") || is_init)
        {
            ES3.Save<int>("Parasol_opened_security_level", 1);
        }

        if (!ES3.KeyExists("Parasol_security_level") || is_init)
        {
            ES3.Save<int>("Parasol_security_level", 1);
        }

        if (!ES3.KeyExists("Spark_opened_security_level") || is_init)
        {
            ES3.Save<int>("Spark_opened_security_level", 1);
        }

        if (!ES3.KeyExists("Spark_security_level") || is_init)
        {
            ES3.Save<int>("Spark_security_level", 1);
        }

        if (!ES3.KeyExists("Lormevan_open") || is_init)
        {
            ES3.Save<bool>("Lormevan_open", false);
        }

        if (!ES3.KeyExists("Lormevan_open_celebrate") || is_init)
        {
            ES3.Save<bool>("Lormevan_open_celebrate", false);
        }

        if (!ES3.KeyExists("Lormevan_opened_security_level") || is_init)
        {
            ES3.Save<int>("Lormevan_opened_security_level", 1);
        }

        if (!ES3.KeyExists("Lormevan_security_level") || is_init)
        {
            ES3.Save<int>("Lormevan_security_level", 1);
        }

        if (!ES3.KeyExists("Is_key_guide_tutorial") || is_init)
        {
            ES3.Save<bool>("Is_key_guide_tutorial", false);
        }

        if (!ES3.KeyExists("Is_seen_tutorial") || is_init)
        {
            ES3.Save<bool>("Is_seen_tutorial", false);
        }

        if (!ES3.KeyExists("Is_seen_spark_tutorial") || is_init)
        {
            ES3.Save<bool>("Is_seen_spark_tutorial", false);
        }

        // Both values are cached in static settings because other code here reads
        // Settings_static_data.lang and fps rather than the save. They are read back from the
        // save, so an existing player choice wins over the default written above.
        Settings_static_data.lang = ES3.Load<string>("Language");
        Settings_static_data.fps = ES3.Load<string>("FPS");
    }

    /// <summary>
    /// Seeds the per-map secret item flags and two avatar quest flags, all false, under the same
    /// missing-or-init rule.
    /// </summary>
    void Check_avatar_quest_data(bool is_init = false)
    {
        if (!ES3.KeyExists("Parasol_find_secret_item") || is_init)
        {
            ES3.Save<bool>("Parasol_find_secret_item", false);
        }

        if (!ES3.KeyExists("Spark_find_secret_item") || is_init)
        {
            ES3.Save<bool>("Spark_find_secret_item", false);
        }

        if (!ES3.KeyExists("Lormevan_find_secret_item") || is_init)
        {
            ES3.Save<bool>("Lormevan_find_secret_item", false);
        }

        if (!ES3.KeyExists("Chicken_two_legend") || is_init)
        {
            ES3.Save<bool>("Chicken_two_legend", false);
        }

        if (!ES3.KeyExists("Doctor_no_spell") || is_init)
        {
            ES3.Save<bool>("Doctor_no_spell", false);
        }
    }

    /// <summary>
    /// Seeds combat counters, soul code storage, avatar ownership, meta upgrade values and the
    /// equipped soul code slots. As with the other checkers, a key is written only when it is
    /// missing, unless is_init is true.
    /// </summary>
    void Check_battle_data(bool is_init = false)
    {
        if (!ES3.KeyExists("Get_first_legend_addon") || is_init)
        {
            ES3.Save<bool>("Get_first_legend_addon", false);
        }

        if (!ES3.KeyExists("Auto_aim_mode") || is_init)
        {
            // Auto aim starts off. Set_auto_aim_co treats any mode other than Full as a request to
            // restore the snapshot aim controls.
            ES3.Save<Auto_aim_mode>("Auto_aim_mode",
                Auto_aim_mode.None);
        }

        if (!ES3.KeyExists("Pick_soul_codes") || is_init)
        {
            // Starts as an empty list, so later loads get a list rather than a missing key.
            ES3.Save<List<string>>("Pick_soul_codes", new List<string>());
        }

        if (!ES3.KeyExists("PhysicalAttack_hitNum") || is_init)
        {
            ES3.Save<int>("PhysicalAttack_hitNum", 0);
        }

        if (!ES3.KeyExists("ElementalAttack_hitNum") || is_init)
        {
            ES3.Save<int>("ElementalAttack_hitNum", 0);
        }

        if (!ES3.KeyExists("CallAttack_hitNum") || is_init)
        {
            ES3.Save<int>("CallAttack_hitNum", 0);
        }

        if (!ES3.KeyExists("PlayerHitted_num") || is_init)
        {
            ES3.Save<int>("PlayerHitted_num", 0);
        }

        if (!ES3.KeyExists("Player_physics_damage_count") || is_init)
        {
            ES3.Save<int>("Player_physics_damage_count", 0);
        }

        if (!ES3.KeyExists("Dodge_count") || is_init)
        {
            ES3.Save<int>("Dodge_count", 0);
        }

        // When the key is missing or on a full reset, a fresh list receives one entry per
        // soulcode_codes id, in array order, each with the flag set to true, and the list is
        // saved.
        if (!ES3.KeyExists("Soul_codes_list") || is_init)
        {
            List<Content_lock_struct> soul_codes = new List<Content_lock_struct>();

            if(soul_codes.Count == 0)
            {
                for (int i = 0; i < soulcode_codes.Length; i++)
                {
                    soul_codes.Add(new Content_lock_struct(soulcode_codes[i], true));
                }

                ES3.Save<List<Content_lock_struct>>("Soul_codes_list", soul_codes);
            }
            else if(soul_codes.Count != soulcode_codes.Length)
            {
                for (int i = 0; i < soulcode_codes.Length; i++)
                {
                    if (soul_codes.Count <= i)
                    {
                        soul_codes.Add(new Content_lock_struct(soulcode_codes[i], true));
                    }
                }
            }
        }
        else
        {
            // When the key exists, the stored list is repaired rather than replaced, so entries
            // the player has already changed keep their state.
            List<Content_lock_struct> soul_codes = ES3.Load<List<Content_lock_struct>>("Soul_codes_list");

            // A null or empty list is refilled with every id and saved. Its length then equals
            // soulcode_codes.Length, so the append step below adds nothing.
            if(soul_codes == null|| soul_codes.Count == 0)
            {
                if (soul_codes == null)
                {
                    soul_codes = new List<Content_lock_struct>();
                }

                for (int i = 0; i < soulcode_codes.Length; i++)
                {
                    soul_codes.Add(new Content_lock_struct(soulcode_codes[i], true));
                }

                ES3.Save<List<Content_lock_struct>>("Soul_codes_list", soul_codes);
            }

            // A shorter list is extended from its current count onward. With 44 stored entries,
            // the ids at indexes 44 to 46 are appended and the list is saved. A list longer than
            // the array is kept as it is.
            if(soul_codes.Count<soulcode_codes.Length)
            {
                for(int i = soul_codes.Count; i < soulcode_codes.Length; i++)
                {
                    soul_codes.Add(new Content_lock_struct(soulcode_codes[i], true));
                }

                ES3.Save<List<Content_lock_struct>>("Soul_codes_list", soul_codes);
            }
        }

        for (int i = 0; i < avatar_codes.Length; i++)
        {
            // Same avatar rule as Check_avata_data, except that is_init forces every avatar back
            // to its default: index 0 owned, all others unowned.
            if (!ES3.KeyExists(avatar_codes[i]) || is_init)
            {
                if (i == 0)
                {
                    ES3.Save<bool>(avatar_codes[i], true);
                }
                else
                {
                    ES3.Save<bool>(avatar_codes[i], false);
                }
            }

            string locked_name = string.Format("{0}_locked", avatar_codes[i]);

            if (!ES3.KeyExists(locked_name) || is_init)
            {
                if (i == 0)
                {
                    ES3.Save<bool>(locked_name, false);
                }
                else
                {
                    ES3.Save<bool>(locked_name, true);
                }
            }
        }

        // Each meta upgrade gets an int level key and a float value key, for example
        // Upgrade_reroll and Upgrade_reroll_value. The int keys are also seeded by
        // Check_permanent_upgrade_data with the same default of 0, so running both leaves the same
        // result.
        for (int i = 0; i < meta_upgrade_codes.Length; i++)
        {
            string upgrade_name = meta_upgrade_codes[i];
            if (!ES3.KeyExists(upgrade_name) || is_init)
            {
                ES3.Save<int>(upgrade_name, 0);
            }

            string upgrade_value = string.Format("{0}_value", upgrade_name);
            if (!ES3.KeyExists(upgrade_value) || is_init)
            {
                ES3.Save<float>(upgrade_value, 0);
            }
        }

        // Four soul code slots, with only the first one open.
        if (!ES3.KeyExists("Equiped_soul_code_slots") || is_init)
        {
            string soul_code_slots_key = "Equiped_soul_code_slots";

            List<bool> slots = new List<bool>();
            slots.Add(true);
            slots.Add(false);
            slots.Add(false);
            slots.Add(false);


            ES3.Save<List<bool>>(soul_code_slots_key, slots);
        }

        if (!ES3.KeyExists("Equiped_soul_codes") || is_init)
        {
            // The equipped soul codes and the gem count start empty and at zero. Load_save_datas
            // copies the equipped list into BattleStaticData.
            ES3.Save<List<string>>("Equiped_soul_codes", new List<string>());
        }

        if (!ES3.KeyExists("Soul_gem_count") || is_init)
        {
            ES3.Save<int>("Soul_gem_count", 0);
        }
    }

    void Check_analystic_data(bool is_init = false)
    {
        // Only the lifetime coin counter is seeded here.
        if (!ES3.KeyExists("Total_get_coin") || is_init)
        {
            ES3.Save<int>("Total_get_coin", 0);
        }

    }

    /// <summary>
    /// Seeds a first-clear flag for security levels 1 to 15 on each of the three maps: 45 keys,
    /// named like Spark_security_level_3_first_clear. The top level, 15, is the same cap
    /// Load_save_datas applies to security levels.
    /// </summary>
    void Check_security_level_clear_data(bool is_init = false)
    {
        if (!ES3.KeyExists("Parasol_security_level_1_first_clear") || is_init)
        {
            ES3.Save<bool>("Parasol_security_level_1_first_clear", false);
        }
        if (!ES3.KeyExists("Parasol_security_level_2_first_clear") || is_init)
        {
            ES3.Save<bool>("Parasol_security_level_2_first_clear", false);
        }
        if (!ES3.KeyExists("Parasol_security_level_3_first_clear") || is_init)
        {
            ES3.Save<bool>("Parasol_security_level_3_first_clear", false);
        }
        if (!ES3.KeyExists("Parasol_security_level_4_first_clear") || is_init)
        {
            ES3.Save<bool>("Parasol_security_level_4_first_clear", false);
        }
        if (!ES3.KeyExists("Parasol_security_level_5_first_clear") || is_init)
        {
            ES3.Save<bool>("Parasol_security_level_5_first_clear", false);
        }
        if (!ES3.KeyExists("Parasol_security_level_6_first_clear") || is_init)
        {
            ES3.Save<bool>("Parasol_security_level_6_first_clear", false);
        }
        if (!ES3.KeyExists("Parasol_security_level_7_first_clear") || is_init)
        {
            ES3.Save<bool>("Parasol_security_level_7_first_clear", false);
        }
        if (!ES3.KeyExists("Parasol_security_level_8_first_clear") || is_init)
        {
            ES3.Save<bool>("Parasol_security_level_8_first_clear", false);
        }
        if (!ES3.KeyExists("Parasol_security_level_9_first_clear") || is_init)
        {
            ES3.Save<bool>("Parasol_security_level_9_first_clear", false);
        }
        if (!ES3.KeyExists("Parasol_security_level_10_first_clear") || is_init)
        {
            ES3.Save<bool>("Parasol_security_level_10_first_clear", false);
        }
        if (!ES3.KeyExists("Parasol_security_level_11_first_clear") || is_init)
        {
            ES3.Save<bool>("Parasol_security_level_11_first_clear", false);
        }
        if (!ES3.KeyExists("Parasol_security_level_12_first_clear") || is_init)
        {
            ES3.Save<bool>("Parasol_security_level_12_first_clear", false);
        }
        if (!ES3.KeyExists("Parasol_security_level_13_first_clear") || is_init)
        {
            ES3.Save<bool>("Parasol_security_level_13_first_clear", false);
        }
        if (!ES3.KeyExists("Parasol_security_level_14_first_clear") || is_init)
        {
            ES3.Save<bool>("Parasol_security_level_14_first_clear", false);
        }
        if (!ES3.KeyExists("Parasol_security_level_15_first_clear") || is_init)
        {
            ES3.Save<bool>("Parasol_security_level_15_first_clear", false);
        }


        if (!ES3.KeyExists("Spark_security_level_1_first_clear") || is_init)
        {
            ES3.Save<bool>("Spark_security_level_1_first_clear", false);
        }
        if (!ES3.KeyExists("Spark_security_level_2_first_clear") || is_init)
        {
            ES3.Save<bool>("Spark_security_level_2_first_clear", false);
        }
        if (!ES3.KeyExists("Spark_security_level_3_first_clear") || is_init)
        {
            ES3.Save<bool>("Spark_security_level_3_first_clear", false);
        }
        if (!ES3.KeyExists("Spark_security_level_4_first_clear") || is_init)
        {
            ES3.Save<bool>("Spark_security_level_4_first_clear", false);
        }
        if (!ES3.KeyExists("Spark_security_level_5_first_clear") || is_init)
        {
            ES3.Save<bool>("Spark_security_level_5_first_clear", false);
        }
        if (!ES3.KeyExists("Spark_security_level_6_first_clear") || is_init)
        {
            ES3.Save<bool>("Spark_security_level_6_first_clear", false);
        }
        if (!ES3.KeyExists("Spark_security_level_7_first_clear") || is_init)
        {
            ES3.Save<bool>("Spark_security_level_7_first_clear", false);
        }
        if (!ES3.KeyExists("Spark_security_level_8_first_clear") || is_init)
        {
            ES3.Save<bool>("Spark_security_level_8_first_clear", false);
        }
        if (!ES3.KeyExists("Spark_security_level_9_first_clear") || is_init)
        {
            ES3.Save<bool>("Spark_security_level_9_first_clear", false);
        }
        if (!ES3.KeyExists("Spark_security_level_10_first_clear") || is_init)
        {
            ES3.Save<bool>("Spark_security_level_10_first_clear", false);
        }
        if (!ES3.KeyExists("Spark_security_level_11_first_clear") || is_init)
        {
            ES3.Save<bool>("Spark_security_level_11_first_clear", false);
        }
        if (!ES3.KeyExists("Spark_security_level_12_first_clear") || is_init)
        {
            ES3.Save<bool>("Spark_security_level_12_first_clear", false);
        }
        if (!ES3.KeyExists("Spark_security_level_13_first_clear") || is_init)
        {
            ES3.Save<bool>("Spark_security_level_13_first_clear", false);
        }
        if (!ES3.KeyExists("Spark_security_level_14_first_clear") || is_init)
        {
            ES3.Save<bool>("Spark_security_level_14_first_clear", false);
        }
        if (!ES3.KeyExists("Spark_security_level_15_first_clear") || is_init)
        {
            ES3.Save<bool>("Spark_security_level_15_first_clear", false);
        }


        if (!ES3.KeyExists("Lormevan_security_level_1_first_clear") || is_init)
        {
            ES3.Save<bool>("Lormevan_security_level_1_first_clear", false);
        }
        if (!ES3.KeyExists("Lormevan_security_level_2_first_clear") || is_init)
        {
            ES3.Save<bool>("Lormevan_security_level_2_first_clear", false);
        }
        if (!ES3.KeyExists("Lormevan_security_level_3_first_clear") || is_init)
        {
            ES3.Save<bool>("Lormevan_security_level_3_first_clear", false);
        }
        if (!ES3.KeyExists("Lormevan_security_level_4_first_clear") || is_init)
        {
            ES3.Save<bool>("Lormevan_security_level_4_first_clear", false);
        }
        if (!ES3.KeyExists("Lormevan_security_level_5_first_clear") || is_init)
        {
            ES3.Save<bool>("Lormevan_security_level_5_first_clear", false);
        }
        if (!ES3.KeyExists("Lormevan_security_level_6_first_clear") || is_init)
        {
            ES3.Save<bool>("Lormevan_security_level_6_first_clear", false);
        }
        if (!ES3.KeyExists("Lormevan_security_level_7_first_clear") || is_init)
        {
            ES3.Save<bool>("Lormevan_security_level_7_first_clear", false);
        }
        if (!ES3.KeyExists("Lormevan_security_level_8_first_clear") || is_init)
        {
            ES3.Save<bool>("Lormevan_security_level_8_first_clear", false);
        }
        if (!ES3.KeyExists("Lormevan_security_level_9_first_clear") || is_init)
        {
            ES3.Save<bool>("Lormevan_security_level_9_first_clear", false);
        }
        if (!ES3.KeyExists("Lormevan_security_level_10_first_clear") || is_init)
        {
            ES3.Save<bool>("Lormevan_security_level_10_first_clear", false);
        }
        if (!ES3.KeyExists("Lormevan_security_level_11_first_clear") || is_init)
        {
            ES3.Save<bool>("Lormevan_security_level_11_first_clear", false);
        }
        if (!ES3.KeyExists("Lormevan_security_level_12_first_clear") || is_init)
        {
            ES3.Save<bool>("Lormevan_security_level_12_first_clear", false);
        }
        if (!ES3.KeyExists("Lormevan_security_level_13_first_clear") || is_init)
        {
            ES3.Save<bool>("Lormevan_security_level_13_first_clear", false);
        }
        if (!ES3.KeyExists("Lormevan_security_level_14_first_clear") || is_init)
        {
            ES3.Save<bool>("Lormevan_security_level_14_first_clear", false);
        }
        if (!ES3.KeyExists("Lormevan_security_level_15_first_clear") || is_init)
        {
            ES3.Save<bool>("Lormevan_security_level_15_first_clear", false);
        }
    }

    void Check_gain_ooparts(bool is_init = false)
    {
        //item relics
        if (!ES3.KeyExists("Super_sian") || is_init)
        {
            // Seeds one acquisition flag per relic, all false: the named relics first, then
            // Relic_7 through Relic_25.
            ES3.Save<bool>("Super_sian", false);
        }

        if (!ES3.KeyExists("Infinite_bandana") || is_init)
        {
            ES3.Save<bool>("Infinite_bandana", false);
        }

        if (!ES3.KeyExists("Praise_sun") || is_init)
        {
            ES3.Save<bool>("Praise_sun", false);
        }

        if (!ES3.KeyExists("Infinite_bandana") || is_init)
        {
            ES3.Save<bool>("Infinite_bandana", false);
        }

        if (!ES3.KeyExists("Steam_pack") || is_init)
        {
            ES3.Save<bool>("Steam_pack", false);
        }

        if (!ES3.KeyExists("Doctor_eye") || is_init)
        {
            ES3.Save<bool>("Doctor_eye", false);
        }     
        
        if (!ES3.KeyExists("Dia_pick") || is_init)
        {
            ES3.Save<bool>("Dia_pick", false);
        }

        if (!ES3.KeyExists("Green_hat_heart") || is_init)
        {
            ES3.Save<bool>("Green_hat_heart", false);
        }     
        
        if (!ES3.KeyExists("Relic_7") || is_init)
        {
            ES3.Save<bool>("Relic_7", false);
        }

        if (!ES3.KeyExists("Relic_8") || is_init)
        {
            ES3.Save<bool>("Relic_8", false);
        }

        if (!ES3.KeyExists("Relic_9") || is_init)
        {
            ES3.Save<bool>("Relic_9", false);
        }

        if (!ES3.KeyExists("Relic_10") || is_init)
        {
            ES3.Save<bool>("Relic_10", false);
        }
        if (!ES3.KeyExists("Relic_11") || is_init)
        {
            ES3.Save<bool>("Relic_11", false);
        }

        if (!ES3.KeyExists("Relic_12") || is_init)
        {
            ES3.Save<bool>("Relic_12", false);
        }

        if (!ES3.KeyExists("Relic_13") || is_init)
        {
            ES3.Save<bool>("Relic_13", false);
        }

        if (!ES3.KeyExists("Relic_14") || is_init)
        {
            ES3.Save<bool>("Relic_14", false);
        }

        if (!ES3.KeyExists("Relic_15") || is_init)
        {
            ES3.Save<bool>("Relic_15", false);
        }
        if (!ES3.KeyExists("Relic_16") || is_init)
        {
            ES3.Save<bool>("Relic_16", false);
        }

        if (!ES3.KeyExists("Relic_17") || is_init)
        {
            ES3.Save<bool>("Relic_17", false);
        }

        if (!ES3.KeyExists("Relic_18") || is_init)
        {
            ES3.Save<bool>("Relic_18", false);
        }

        if (!ES3.KeyExists("Relic_19") || is_init)
        {
            ES3.Save<bool>("Relic_19", false);
        }

        if (!ES3.KeyExists("Relic_20") || is_init)
        {
            ES3.Save<bool>("Relic_20", false);
        }
        if (!ES3.KeyExists("Relic_21") || is_init)
        {
            ES3.Save<bool>("Relic_21", false);
        }

        if (!ES3.KeyExists("Relic_22") || is_init)
        {
            ES3.Save<bool>("Relic_22", false);
        }

        if (!ES3.KeyExists("Relic_23") || is_init)
        {
            ES3.Save<bool>("Relic_23", false);
        }

        if (!ES3.KeyExists("Relic_24") || is_init)
        {
            ES3.Save<bool>("Relic_24", false);
        }

        if (!ES3.KeyExists("Relic_25") || is_init)
        {
            ES3.Save<bool>("Relic_25", false);
        }
    }

    void Check_relic_pickCount(bool is_init = false)
    {
        //pick Count
        if (!ES3.KeyExists("Super_sian_pickCount") || is_init)
        {
            // Seeds a pick counter at 0 for each relic from Check_gain_ooparts, named with the
            // relic id plus _pickCount.
            ES3.Save<int>("Super_sian_pickCount", 0);
        }

        if (!ES3.KeyExists("Infinite_bandana_pickCount") || is_init)
        {
            ES3.Save<int>("Infinite_bandana_pickCount", 0);
        }

        if (!ES3.KeyExists("Praise_sun_pickCount") || is_init)
        {
            ES3.Save<int>("Praise_sun_pickCount", 0);
        }

        if (!ES3.KeyExists("Steam_pack_pickCount") || is_init)
        {
            ES3.Save<int>("Steam_pack_pickCount", 0);
        }

        if (!ES3.KeyExists("Doctor_eye_pickCount") || is_init)
        {
            ES3.Save<int>("Doctor_eye_pickCount", 0);
        }

        if (!ES3.KeyExists("Dia_pick_pickCount") || is_init)
        {
            ES3.Save<int>("Dia_pick_pickCount", 0);
        }

        if (!ES3.KeyExists("Green_hat_heart_pickCount") || is_init)
        {
            ES3.Save<int>("Green_hat_heart_pickCount", 0);
        }

        if (!ES3.KeyExists("Relic_7_pickCount") || is_init)
        {
            ES3.Save<int>("Relic_7_pickCount", 0);
        }

        if (!ES3.KeyExists("Relic_8_pickCount") || is_init)
        {
            ES3.Save<int>("Relic_8_pickCount", 0);
        }

        if (!ES3.KeyExists("Relic_9_pickCount") || is_init)
        {
            ES3.Save<int>("Relic_9_pickCount", 0);
        }

        if (!ES3.KeyExists("Relic_10_pickCount") || is_init)
        {
            ES3.Save<int>("Relic_10_pickCount", 0);
        }
        if (!ES3.KeyExists("Relic_11_pickCount") || is_init)
        {
            ES3.Save<int>("Relic_11_pickCount", 0);
        }

        if (!ES3.KeyExists("Relic_12_pickCount") || is_init)
        {
            ES3.Save<int>("Relic_12_pickCount", 0);
        }

        if (!ES3.KeyExists("Relic_13_pickCount") || is_init)
        {
            ES3.Save<int>("Relic_13_pickCount", 0);
        }

        if (!ES3.KeyExists("Relic_14_pickCount") || is_init)
        {
            ES3.Save<int>("Relic_14_pickCount", 0);
        }

        if (!ES3.KeyExists("Relic_15_pickCount") || is_init)
        {
            ES3.Save<int>("Relic_15_pickCount", 0);
        }
        if (!ES3.KeyExists("Relic_16_pickCount") || is_init)
        {
            ES3.Save<int>("Relic_16_pickCount", 0);
        }

        if (!ES3.KeyExists("Relic_17_pickCount") || is_init)
        {
            ES3.Save<int>("Relic_17_pickCount", 0);
        }

        if (!ES3.KeyExists("Relic_18_pickCount") || is_init)
        {
            ES3.Save<int>("Relic_18_pickCount", 0);
        }

        if (!ES3.KeyExists("Relic_19_pickCount") || is_init)
        {
            ES3.Save<int>("Relic_19_pickCount", 0);
        }

        if (!ES3.KeyExists("Relic_20_pickCount") || is_init)
        {
            ES3.Save<int>("Relic_20_pickCount", 0);
        }
        if (!ES3.KeyExists("Relic_21_pickCount") || is_init)
        {
            ES3.Save<int>("Relic_21_pickCount", 0);
        }

        if (!ES3.KeyExists("Relic_22_pickCount") || is_init)
        {
            ES3.Save<int>("Relic_22_pickCount", 0);
        }

        if (!ES3.KeyExists("Relic_23_pickCount") || is_init)
        {
            ES3.Save<int>("Relic_23_pickCount", 0);
        }

        if (!ES3.KeyExists("Relic_24_pickCount") || is_init)
        {
            ES3.Save<int>("Relic_24_pickCount", 0);
        }

        if (!ES3.KeyExists("Relic_25_pickCount") || is_init)
        {
            ES3.Save<int>("Relic_25_pickCount", 0);
        }
    }

    void Check_gain_ultimate_and_synergy(bool is_init = false)
    {
        //Synergies and ultimates
        if (!ES3.KeyExists("WGU_035") || is_init)
        {
            // Seeds acquisition flags for synergy and ultimate codes, all false. The W codes each
            // use three suffixes (_035, _065, _095) and most A codes use two. The ADU codes run
            // from _016 to _186 in steps of ten and are grouped by the inline comments.
            ES3.Save<bool>("WGU_035", false);
        }

        if (!ES3.KeyExists("WGU_065") || is_init)
        {
            ES3.Save<bool>("WGU_065", false);
        }

        if (!ES3.KeyExists("WGU_095") || is_init)
        {
            ES3.Save<bool>("WGU_095", false);
        }

        if (!ES3.KeyExists("WWH_035") || is_init)
        {
            ES3.Save<bool>("WWH_035", false);
        }

        if (!ES3.KeyExists("WWH_065") || is_init)
        {
            ES3.Save<bool>("WWH_065", false);
        }

        if (!ES3.KeyExists("WWH_095") || is_init)
        {
            ES3.Save<bool>("WWH_095", false);
        }

        if (!ES3.KeyExists("WRO_035") || is_init)
        {
            ES3.Save<bool>("WRO_035", false);
        }

        if (!ES3.KeyExists("WRO_065") || is_init)
        {
            ES3.Save<bool>("WRO_065", false);
        }

        if (!ES3.KeyExists("WRO_095") || is_init)
        {
            ES3.Save<bool>("WRO_095", false);
        }

        if (!ES3.KeyExists("WLA_035") || is_init)
        {
            ES3.Save<bool>("WLA_035", false);
        }

        if (!ES3.KeyExists("WLA_065") || is_init)
        {
            ES3.Save<bool>("WLA_065", false);
        }

        if (!ES3.KeyExists("WLA_095") || is_init)
        {
            ES3.Save<bool>("WLA_095", false);
        }

        if (!ES3.KeyExists("WHA_035") || is_init)
        {
            ES3.Save<bool>("WHA_035", false);
        }

        if (!ES3.KeyExists("WHA_065") || is_init)
        {
            ES3.Save<bool>("WHA_065", false);
        }

        if (!ES3.KeyExists("WHA_095") || is_init)
        {
            ES3.Save<bool>("WHA_095", false);
        }

        if (!ES3.KeyExists("WSC_035") || is_init)
        {
            ES3.Save<bool>("WSC_035", false);
        }

        if (!ES3.KeyExists("WSC_065") || is_init)
        {
            ES3.Save<bool>("WSC_065", false);
        }

        if (!ES3.KeyExists("WSC_095") || is_init)
        {
            ES3.Save<bool>("WSC_095", false);
        }

        if (!ES3.KeyExists("ACR_035") || is_init)
        {
            ES3.Save<bool>("ACR_035", false);
        }

        if (!ES3.KeyExists("ACR_065") || is_init)
        {
            ES3.Save<bool>("ACR_065", false);
        }

        if (!ES3.KeyExists("ABO_035") || is_init)
        {
            ES3.Save<bool>("ABO_035", false);
        }

        if (!ES3.KeyExists("ABO_065") || is_init)
        {
            ES3.Save<bool>("ABO_065", false);
        }

        if (!ES3.KeyExists("AIC_035") || is_init)
        {
            ES3.Save<bool>("AIC_035", false);
        }

        if (!ES3.KeyExists("AIC_065") || is_init)
        {
            ES3.Save<bool>("AIC_065", false);
        }

        if (!ES3.KeyExists("ARE_035") || is_init)
        {
            ES3.Save<bool>("ARE_035", false);
        }

        if (!ES3.KeyExists("ARE_065") || is_init)
        {
            ES3.Save<bool>("ARE_065", false);
        }

        if (!ES3.KeyExists("APO_035") || is_init)
        {
            ES3.Save<bool>("APO_035", false);
        }

        if (!ES3.KeyExists("APO_065") || is_init)
        {
            ES3.Save<bool>("APO_065", false);
        }

        if (!ES3.KeyExists("ADR_035") || is_init)
        {
            ES3.Save<bool>("ADR_035", false);
        }

        if (!ES3.KeyExists("ADR_065") || is_init)
        {
            ES3.Save<bool>("ADR_065", false);
        }

        if (!ES3.KeyExists("ADR_065") || is_init)
        {
            ES3.Save<bool>("ADR_065", false);
        }

        if (!ES3.KeyExists("ADR_065") || is_init)
        {
            ES3.Save<bool>("ADR_065", false);
        }

        if (!ES3.KeyExists("ADU_016") || is_init)
        {
            ES3.Save<bool>("ADU_016", false);
        }
        if (!ES3.KeyExists("ADU_026") || is_init)
        {
            ES3.Save<bool>("ADU_026", false);
        }
        if (!ES3.KeyExists("ADU_036") || is_init)
        {
            ES3.Save<bool>("ADU_036", false);
        }
        //second
        if (!ES3.KeyExists("ADU_046") || is_init)
        {
            ES3.Save<bool>("ADU_046", false);
        }
        if (!ES3.KeyExists("ADU_056") || is_init)
        {
            ES3.Save<bool>("ADU_056", false);
        }
        if (!ES3.KeyExists("ADU_066") || is_init)
        {
            ES3.Save<bool>("ADU_066", false);
        }
        if (!ES3.KeyExists("ADU_076") || is_init)
        {
            ES3.Save<bool>("ADU_076", false);
        }
        //Third
        if (!ES3.KeyExists("ADU_086") || is_init)
        {
            ES3.Save<bool>("ADU_086", false);
        }
        if (!ES3.KeyExists("ADU_096") || is_init)
        {
            ES3.Save<bool>("ADU_096", false);
        }
        if (!ES3.KeyExists("ADU_106") || is_init)
        {
            ES3.Save<bool>("ADU_106", false);
        }
        if (!ES3.KeyExists("ADU_116") || is_init)
        {
            ES3.Save<bool>("ADU_116", false);
        }
        //Fourth
        if (!ES3.KeyExists("ADU_126") || is_init)
        {
            ES3.Save<bool>("ADU_126", false);
        }
        if (!ES3.KeyExists("ADU_136") || is_init)
        {
            ES3.Save<bool>("ADU_136", false);
        }
        if (!ES3.KeyExists("ADU_146") || is_init)
        {
            ES3.Save<bool>("ADU_146", false);
        }
        if (!ES3.KeyExists("ADU_156") || is_init)
        {
            ES3.Save<bool>("ADU_156", false);
        }
        //Fifth
        if (!ES3.KeyExists("ADU_166") || is_init)
        {
            ES3.Save<bool>("ADU_166", false);
        }
        if (!ES3.KeyExists("ADU_176") || is_init)
        {
            ES3.Save<bool>("ADU_176", false);
        }
        if (!ES3.KeyExists("ADU_186") || is_init)
        {
            ES3.Save<bool>("ADU_186", false);
        }
    }

    void Check_pick_addons(bool is_init = false)
    {
        if (!ES3.KeyExists("ACR_011_pickCount") || is_init)
        {
            // Seeds pick counters for a set of ACR codes, starting at 0, under the same
            // missing-or-init rule as the other checkers.
            ES3.Save<int>("ACR_011_pickCount", 0);
        }

        if (!ES3.KeyExists("ACR_012_pickCount") || is_init)
        {
            ES3.Save<int>("ACR_012_pickCount", 0);
        }
        if (!ES3.KeyExists("ACR_013_pickCount") || is_init)
        {
            ES3.Save<int>("ACR_013_pickCount", 0);
        }
        if (!ES3.KeyExists("ACR_014_pickCount") || is_init)
        {
            ES3.Save<int>("ACR_014_pickCount", 0);
        }
        if (!ES3.KeyExists("ACR_021_pickCount") || is_init)
        {
            ES3.Save<int>("ACR_021_pickCount", 0);
        }
        if (!ES3.KeyExists("ACR_022_pickCount") || is_init)
        {
            ES3.Save<int>("ACR_022_pickCount", 0);
        }
        if (!ES3.KeyExists("ACR_023_pickCount") || is_init)
        {
            ES3.Save<int>("ACR_023_pickCount", 0);
        }
        if (!ES3.KeyExists("ACR_024_pickCount") || is_init)
        {
            ES3.Save<int>("ACR_024_pickCount", 0);
        }
        if (!ES3.KeyExists("ACR_035_pickCount") || is_init)
        {
            ES3.Save<int>("ACR_035_pickCount", 0);
        }
    }

    void Check_boss_first_kill(bool is_init = false)
    {
        // Seeds two first-kill flags per boss: a normal one and one ending in _hard. The bosses
        // follow the order of boss_ids.
        if (!ES3.KeyExists("First_boss_kill_Bunny_canon") || is_init)
        {
            ES3.Save<bool>("First_boss_kill_Bunny_canon", false);
        }
        if (!ES3.KeyExists("First_boss_kill_Bunny_canon_hard") || is_init)
        {
            ES3.Save<bool>("First_boss_kill_Bunny_canon_hard", false);
        }
        if (!ES3.KeyExists("First_boss_kill_Sword_queen") || is_init)
        {
            ES3.Save<bool>("First_boss_kill_Sword_queen", false);
        }
        if (!ES3.KeyExists("First_boss_kill_Sword_queen_hard") || is_init)
        {
            ES3.Save<bool>("First_boss_kill_Sword_queen_hard", false);
        }
        if (!ES3.KeyExists("First_boss_kill_Parasolime") || is_init)
        {
            ES3.Save<bool>("First_boss_kill_Parasolime", false);
        }
        if (!ES3.KeyExists("First_boss_kill_Parasolime_hard") || is_init)
        {
            ES3.Save<bool>("First_boss_kill_Parasolime_hard", false);
        }
        if (!ES3.KeyExists("First_boss_kill_Bomb_lover") || is_init)
        {
            ES3.Save<bool>("First_boss_kill_Bomb_lover", false);
        }
        if (!ES3.KeyExists("First_boss_kill_Bomb_lover_hard") || is_init)
        {
            ES3.Save<bool>("First_boss_kill_Bomb_lover_hard", false);
        }
        if (!ES3.KeyExists("First_boss_kill_Ranger") || is_init)
        {
            ES3.Save<bool>("First_boss_kill_Ranger", false);
        }
        if (!ES3.KeyExists("First_boss_kill_Ranger_hard") || is_init)
        {
            ES3.Save<bool>("First_boss_kill_Ranger_hard", false);
        }
        if (!ES3.KeyExists("First_boss_kill_BF_arm") || is_init)
        {
            ES3.Save<bool>("First_boss_kill_BF_arm", false);
        }
        if (!ES3.KeyExists("First_boss_kill_BF_arm_hard") || is_init)
        {
            ES3.Save<bool>("First_boss_kill_BF_arm_hard", false);
        }
    }

    void Check_story_flag_data(bool is_init = false)
    {
        // Seeds story progress. Quest-like keys start as QuestState.Active, meeting flags start as
        // false, and the GM mailbox starts holding the first mail. Per-map seen lists are seeded
        // as well. LormevanDataReset also rewrites some of these keys, such as Get_secret_lormevan
        // and the Lormevan episodes.
        if (!ES3.KeyExists("Tutorial") || is_init)
        {
            ES3.Save<QuestState>("Tutorial", QuestState.Active);
        }

        if (!ES3.KeyExists("First_try_dodo_event") || is_init)
        {
            ES3.Save<QuestState>("First_try_dodo_event", QuestState.Active);
        }

        if (!ES3.KeyExists("First_try_adam_event") || is_init)
        {
            ES3.Save<QuestState>("First_try_adam_event", QuestState.Active);
        }

        if (!ES3.KeyExists("First_meet_gm_event") || is_init)
        {
            ES3.Save<QuestState>("First_meet_gm_event", QuestState.Active);
        }
        if (!ES3.KeyExists("First_meet_miyaong_event") || is_init)
        {
            ES3.Save<QuestState>("First_meet_miyaong_event", QuestState.Active);
        }

        if (!ES3.KeyExists("Get_secret_parasol") || is_init)
        {
            // The three secret-item quests, one per map, start Active.
            ES3.Save<QuestState>("Get_secret_parasol", QuestState.Active);
        }

        if (!ES3.KeyExists("Get_secret_spark") || is_init)
        {
            ES3.Save<QuestState>("Get_secret_spark", QuestState.Active);
        }

        if (!ES3.KeyExists("Get_secret_lormevan") || is_init)
        {
            ES3.Save<QuestState>("Get_secret_lormevan", QuestState.Active);
        }

        if (!ES3.KeyExists("First_clear_any_map") || is_init)
        {
            ES3.Save<QuestState>("First_clear_any_map", QuestState.Active);
        }

        if (!ES3.KeyExists("Open_soul_code") || is_init)
        {
            ES3.Save<QuestState>("Open_soul_code", QuestState.Active);
        }

        if (!ES3.KeyExists("First_meet_second_boss_any_map") || is_init)
        {
            ES3.Save<QuestState>("First_meet_second_boss_any_map", QuestState.Active);
        }

        if (!ES3.KeyExists("First_get_secret_any_map") || is_init)
        {
            ES3.Save<QuestState>("First_get_secret_any_map", QuestState.Active);
        }

        if (!ES3.KeyExists("Main_story_ended") || is_init)
        {
            ES3.Save<QuestState>("Main_story_ended", QuestState.Active);
        }

        if (!ES3.KeyExists("Story_event_timers") || is_init)
        {
            // Starts as an empty list of timers.
            ES3.Save<List<Story_event_timer>>("Story_event_timers", new List<Story_event_timer>());
        }

        if (!ES3.KeyExists("Meet_Critical") || is_init)
        {
            ES3.Save<bool>("Meet_Critical", false);
        }

        if (!ES3.KeyExists("Meet_Bolt") || is_init)
        {
            ES3.Save<bool>("Meet_Bolt", false);
        }

        if (!ES3.KeyExists("Meet_Drone") || is_init)
        {
            ES3.Save<bool>("Meet_Drone", false);
        }

        if (!ES3.KeyExists("Meet_RemoteBomb") || is_init)
        {
            ES3.Save<bool>("Meet_RemoteBomb", false);
        }

        if (!ES3.KeyExists("Meet_Poison") || is_init)
        {
            ES3.Save<bool>("Meet_Poison", false);
        }

        if (!ES3.KeyExists("Meet_Ice") || is_init)
        {
            ES3.Save<bool>("Meet_Ice", false);
        }

        if (!ES3.KeyExists("Parasol_clear_1") || is_init)
        {
            ES3.Save<QuestState>("Parasol_clear_1", QuestState.Active);
        }

        if (!ES3.KeyExists("Parasol_clear_2") || is_init)
        {
            ES3.Save<QuestState>("Parasol_clear_2", QuestState.Active);
        }

        if (!ES3.KeyExists("Spark_clear_1") || is_init)
        {
            ES3.Save<QuestState>("Spark_clear_1", QuestState.Active);
        }

        if (!ES3.KeyExists("Spark_clear_2") || is_init)
        {
            ES3.Save<QuestState>("Spark_clear_2", QuestState.Active);
        }

        if (!ES3.KeyExists("Two_map_clear") || is_init)
        {
            ES3.Save<QuestState>("Two_map_clear", QuestState.Active);
        }

        if (!ES3.KeyExists("Clear_any_map_under_6_lv") || is_init)
        {
            ES3.Save<QuestState>("Clear_any_map_under_6_lv", QuestState.Active);
        }

        if (!ES3.KeyExists("GM_mail_idx") || is_init)
        {
            // GM_mail_idx starts at 0, matching the single index seeded in GM_received_mail_idxs
            // below.
            ES3.Save<int>("GM_mail_idx", 0);
        }

        if (!ES3.KeyExists("GM_received_mails") || is_init)
        {

            // The mailbox starts with one received mail, stored both by name and, in the next key,
            // as index 0 in a parallel list.
            List<string> idxs = new List<string>();
            idxs.Add("First_mail");
            ES3.Save<List<string>>("GM_received_mails", idxs);
        }

        if (!ES3.KeyExists("GM_received_mail_idxs") || is_init)
        {

            List<int> idxs = new List<int>();
            idxs.Add(0);
            ES3.Save<List<int>>("GM_received_mail_idxs", idxs);
        }

        #region GM mail seen info
        if (!ES3.KeyExists("GM_mail_seen_info") || is_init)
        {
            // The seen list holds one entry per row of C_GM_mail_name_DT, built in table order,
            // each with the flag set to true.
            List<Content_lock_struct> seen_info = new List<Content_lock_struct>();

            for (int i = 0; i < C_GM_mail_name_DT.CountEntities; i++)
            {
                seen_info.Add(new Content_lock_struct(C_GM_mail_name_DT.GetEntity(i).F_name,true));
            }

            ES3.Save<List<Content_lock_struct>>("GM_mail_seen_info", seen_info);
        }
        else if (ES3.KeyExists("GM_mail_seen_info"))
        {
            // When the key exists and no reset is requested, the list is brought up to the table's
            // row count without touching existing entries.
            int count = C_GM_mail_name_DT.CountEntities;
            List<Content_lock_struct> seen_info = new List<Content_lock_struct>();
            try
            {
                // If loading throws, a full list is saved in its place. seen_info itself stays the
                // empty list created above, so the count check below then appends every row and
                // saves the same full list a second time.
                seen_info = ES3.Load<List<Content_lock_struct>>("GM_mail_seen_info");
            }
            catch
            {
                List<Content_lock_struct> new_seen_info = new List<Content_lock_struct>();

                for (int i = 0; i < C_GM_mail_name_DT.CountEntities; i++)
                {
                    new_seen_info.Add(new Content_lock_struct(C_GM_mail_name_DT.GetEntity(i).F_name,true));
                }

                ES3.Save<List<Content_lock_struct>>("GM_mail_seen_info", new_seen_info);
            }

            

            // Only growth is handled. With 12 table rows and 10 stored entries, rows 10 and 11 are
            // appended and the list is saved. A stored list longer than the table is kept
            // unchanged.
            if (seen_info.Count != count)
            {
                if (seen_info.Count < count)
                {
                    for (int i = seen_info.Count; i < count; i++)
                    {
                        seen_info.Add(new Content_lock_struct(C_GM_mail_name_DT.GetEntity(i).F_name,true));
                    }

                    ES3.Save<List<Content_lock_struct>>("GM_mail_seen_info", seen_info);
                }
            }
        }
        #endregion


        // The || chain stops at the first true term, so the load in the third term runs only when
        // the key exists and is_init is false. A stored null is then rebuilt as six false entries.
        if (!ES3.KeyExists("Parasol_lv_clear_data_seen_list") || is_init
            || ES3.Load<List<bool>>("Parasol_lv_clear_data_seen_list") == null)
        {
            List<bool> parasol_lv_datas = new List<bool>();
            parasol_lv_datas.Add(false);
            parasol_lv_datas.Add(false);
            parasol_lv_datas.Add(false);
            parasol_lv_datas.Add(false);
            parasol_lv_datas.Add(false);
            parasol_lv_datas.Add(false);

            ES3.Save<List<bool>>("Parasol_lv_clear_data_seen_list", parasol_lv_datas);
        }
        if (!ES3.KeyExists("Spark_lv_clear_data_seen_list") || is_init
                    || ES3.Load<List<bool>>("Spark_lv_clear_data_seen_list") == null)
        {
            List<bool> parasol_lv_datas = new List<bool>();
            parasol_lv_datas.Add(false);
            parasol_lv_datas.Add(false);
            parasol_lv_datas.Add(false);
            parasol_lv_datas.Add(false);
            parasol_lv_datas.Add(false);
            parasol_lv_datas.Add(false);

            ES3.Save<List<bool>>("Spark_lv_clear_data_seen_list", parasol_lv_datas);
        }
        // Lormevan uses the same six-entry layout as Parasol and Spark.
        if (!ES3.KeyExists("Lormevan_lv_clear_data_seen_list") || is_init
                    || ES3.Load<List<bool>>("Lormevan_lv_clear_data_seen_list") == null)
        {
            List<bool> parasol_lv_datas = new List<bool>();
            parasol_lv_datas.Add(false);
            parasol_lv_datas.Add(false);
            parasol_lv_datas.Add(false);
            parasol_lv_datas.Add(false);
            parasol_lv_datas.Add(false);
            parasol_lv_datas.Add(false);

            ES3.Save<List<bool>>("Lormevan_lv_clear_data_seen_list", parasol_lv_datas);
        }

        if (!ES3.KeyExists("Valkyries_data_seen_list") || is_init
                   || ES3.Load<List<bool>>("Valkyries_data_seen_list") == null)
        {
            // The Valkyries list is built with seven false entries rather than six.
            List<bool> parasol_lv_datas = new List<bool>();
            parasol_lv_datas.Add(false);
            parasol_lv_datas.Add(false);
            parasol_lv_datas.Add(false);
            parasol_lv_datas.Add(false);
            parasol_lv_datas.Add(false);
            parasol_lv_datas.Add(false);
            parasol_lv_datas.Add(false);

            ES3.Save<List<bool>>("Valkyries_data_seen_list", parasol_lv_datas);
        }

        //Adam
        if (!ES3.KeyExists("Talk_adam_at_first_map_clear") || is_init)
        {
            ES3.Save<QuestState>("Talk_adam_at_first_map_clear", QuestState.Active);
        }

        if (!ES3.KeyExists("Talk_adam_at_first_secret_get") || is_init)
        {
            ES3.Save<QuestState>("Talk_adam_at_first_secret_get", QuestState.Active);
        }

        //lormevan
        if (!ES3.KeyExists("Ending_fake") || is_init)
        {
            ES3.Save<QuestState>("Ending_fake", QuestState.Active);
        }

        if (!ES3.KeyExists("Lormevan_episode_01") || is_init)
        {
            ES3.Save<QuestState>("Lormevan_episode_01", QuestState.Active);
        }

        if (!ES3.KeyExists("Lormevan_episode_02") || is_init)
        {
            ES3.Save<QuestState>("Lormevan_episode_02", QuestState.Active);
        }

        if (!ES3.KeyExists("Lormevan_episode_03") || is_init)
        {
            ES3.Save<QuestState>("Lormevan_episode_03", QuestState.Active);
        }

        if (!ES3.KeyExists("Lormevan_episode_04") || is_init)
        {
            ES3.Save<QuestState>("Lormevan_episode_04", QuestState.Active);
        }

        if (!ES3.KeyExists("Lormevan_episode_05") || is_init)
        {
            ES3.Save<QuestState>("Lormevan_episode_05", QuestState.Active);
        }

        if (!ES3.KeyExists("Lormevan_episode_06") || is_init)
        {
            ES3.Save<QuestState>("Lormevan_episode_06", QuestState.Active);
        }

        if (!ES3.KeyExists("Lormevan_episode_07") || is_init)
        {
            ES3.Save<QuestState>("Lormevan_episode_07", QuestState.Active);
        }

        if (!ES3.KeyExists("Lormevan_episode_08") || is_init)
        {
            ES3.Save<QuestState>("Lormevan_episode_08", QuestState.Active);
        }

        if (!ES3.KeyExists("Lormevan_episode_09") || is_init)
        {
            ES3.Save<QuestState>("Lormevan_episode_09", QuestState.Active);
        }

        // FirstClearAdam is a plain bool, unlike the QuestState keys around it.
        if (!ES3.KeyExists("FirstClearAdam") || is_init)
        {
            ES3.Save<bool>("FirstClearAdam", false);
        }

        if (!ES3.KeyExists("Ending_real") || is_init)
        {
            ES3.Save<QuestState>("Ending_real", QuestState.Active);
        }
    }

    /// <summary>
    /// Applies the stored settings in this order: screen mode and resolution, audio bus volumes,
    /// then the frame cap. The frame cap is parsed from the cached FPS string, which
    /// Check_game_setting_data must already have filled.
    /// </summary>
    public void Game_setting()
    {
        Screen_setting();
        Sound_setting();
        Application.targetFrameRate = int.Parse(Settings_static_data.fps);
    }

    /// <summary>
    /// Volumes are stored on a 0 to 100 scale and converted to 0 to 1, so the default of 50 becomes
    /// 0.5 on each bus and on the playlist master.
    /// </summary>
    public void Sound_setting()
    {
        float total_bgm_volume = ES3.Load<float>("BGM_volume");
        float total_sfx_volume = ES3.Load<float>("SFX_volume");

        MasterAudio.SetBusVolumeByName("SFX", total_sfx_volume * 0.01f);
        MasterAudio.SetBusVolumeByName("UI", total_sfx_volume * 0.01f);
        MasterAudio.SetBusVolumeByName("EXP", total_sfx_volume * 0.01f);
        // The Laser and Boss buses are set only outside the scene named Title_scene.
        if (SceneManager.GetActiveScene().name != "Title_scene")
        {
            MasterAudio.SetBusVolumeByName("Laser", total_sfx_volume * 0.01f);
            MasterAudio.SetBusVolumeByName("Boss", total_sfx_volume * 0.01f);
        }

        MasterAudio.PlaylistMasterVolume = total_bgm_volume * 0.01f;
    }

    /// <summary>
    /// Only FullScreenWindow and Windowed are handled; any other stored mode leaves the screen
    /// unchanged. Windowed mode truncates the stored Vector2 to ints, so (1920, 1080) becomes 1920
    /// by 1080, and it rescales the canvas only when a CanvasScalerManager exists.
    /// </summary>
    public void Screen_setting()
    {
        Vector2 resolution = ES3.Load<Vector2>("Screen_resolution");
        FullScreenMode full_screen = ES3.Load<FullScreenMode>("Full_screen_mode");

        switch (full_screen)
        {
            case FullScreenMode.FullScreenWindow:
                Screen.fullScreenMode = FullScreenMode.FullScreenWindow;
                // The full-screen resolution is delegated to Game_option_manager, so the stored
                // resolution is not used on this branch.
                Game_option_manager.Instance.SetResolution_fullScreen();
                break;

            case FullScreenMode.Windowed:
                Screen.fullScreenMode = FullScreenMode.Windowed;
                Screen.SetResolution((int)resolution.x, (int)resolution.y, false);
                if(CanvasScalerManager.Instance !=null)
                {
                    CanvasScalerManager.Instance.SetCanvasSacale(resolution);
                }
                break;
        }
    }

    //perm upgrade
    void Check_permanent_upgrade_data(bool is_init = false)
    {
        // Seeds every meta upgrade level at 0. The same int keys are also covered by the loop in
        // Check_battle_data.
        if (!ES3.KeyExists("Upgrade_max_health") || is_init)
        {
            ES3.Save<int>("Upgrade_max_health", 0);
        }
        if (!ES3.KeyExists("Upgrade_attack_speed") || is_init)
        {
            ES3.Save<int>("Upgrade_attack_speed", 0);
        }
        if (!ES3.KeyExists("Upgrade_exp_drop") || is_init)
        {
            ES3.Save<int>("Upgrade_exp_drop", 0);
        }
        if (!ES3.KeyExists("Upgrade_reroll") || is_init)
        {
            ES3.Save<int>("Upgrade_reroll", 0);
        }
        if (!ES3.KeyExists("Upgrade_move_speed") || is_init)
        {
            ES3.Save<int>("Upgrade_move_speed", 0);
        }
        if (!ES3.KeyExists("Upgrade_ethereum_drop") || is_init)
        {
            ES3.Save<int>("Upgrade_ethereum_drop", 0);
        }
        if (!ES3.KeyExists("Upgrade_revive") || is_init)
        {
            ES3.Save<int>("Upgrade_revive", 0);
        }
        if (!ES3.KeyExists("Upgrade_magnet_range") || is_init)
        {
            ES3.Save<int>("Upgrade_magnet_range", 0);
        }
        if (!ES3.KeyExists("Upgrade_totalDamage") || is_init)
        {
            ES3.Save<int>("Upgrade_totalDamage", 0);
        }
        if (!ES3.KeyExists("Upgrade_coolDownHaste") || is_init)
        {
            ES3.Save<int>("Upgrade_coolDownHaste", 0);
        }
        if (!ES3.KeyExists("Upgrade_closedEnemy_extraDamage") || is_init)
        {
            ES3.Save<int>("Upgrade_closedEnemy_extraDamage", 0);
        }
        if (!ES3.KeyExists("Upgrade_penaltyWhenStart_damageBonus") || is_init)
        {
            ES3.Save<int>("Upgrade_penaltyWhenStart_damageBonus", 0);
        }
        if (!ES3.KeyExists("Upgrade_dodge_chance") || is_init)
        {
            ES3.Save<int>("Upgrade_dodge_chance", 0);
        }
        if (!ES3.KeyExists("Upgrade_bonus_relics") || is_init)
        {
            ES3.Save<int>("Upgrade_bonus_relics", 0);
        }
        if (!ES3.KeyExists("Upgrade_legendAddon_spawnChance") || is_init)
        {
            ES3.Save<int>("Upgrade_legendAddon_spawnChance", 0);
        }
        if (!ES3.KeyExists("Upgrade_recoverHealth_whenBossStart") || is_init)
        {
            ES3.Save<int>("Upgrade_recoverHealth_whenBossStart", 0);
        }

    }

    void Check_equitment(bool is_init = false)
    {
        // Seeds weapon ownership, avatar choice and equipped weapon. Gauntlet is the only weapon
        // owned from the start, which matches the default Equip_weapon. Normal matches the avatar
        // seeded as owned.
        if (!ES3.KeyExists("Gauntlet") || is_init)
        {
            ES3.Save<bool>("Gauntlet", true);
        }

        if (!ES3.KeyExists("Dual Sword") || is_init)
        {
            ES3.Save<bool>("Dual Sword", false);
        }

        if (!ES3.KeyExists("Rocket") || is_init)
        {
            ES3.Save<bool>("Rocket", false);
        }

        if (!ES3.KeyExists("Laser") || is_init)
        {
            ES3.Save<bool>("Laser", false);
        }

        if (!ES3.KeyExists("Hammer") || is_init)
        {
            ES3.Save<bool>("Hammer", false);
        }

        if (!ES3.KeyExists("Selected_avatar") || is_init)
        {
            ES3.Save<string>("Selected_avatar", "Normal");
        }

        if (!ES3.KeyExists("Equip_weapon") || is_init)
        {
            ES3.Save<string>("Equip_weapon", "Gauntlet");
        }

    }

    void Check_map(bool is_init = false)
    {
        // The default map comes from the initial_map field, which can be set per scene.
        if (!ES3.KeyExists("Selected_map") || is_init)
        {
            ES3.Save<string>("Selected_map", initial_map);
        }
    }

    void Check_ethereum(bool is_init = false)
    {
        // Ethereum is the key that current_coin mirrors in memory.
        if (!ES3.KeyExists("Ethereum") || is_init)
        {
            ES3.Save<int>("Ethereum", 0);
        }
    }

    /// <summary>
    /// Maps a language name to the BGDatabase column that holds its text. System is replaced by the
    /// operating system's SystemLanguage name before matching. Chinese and ChineseSimplified share
    /// one column, and any name not listed, such as Italian, falls back to t_english.
    /// </summary>
    public static string Get_langage_id(string language)
    {
        if (language.Equals("System"))
        {
            return Get_langage_id(Application.systemLanguage.ToString());
        }
        switch (language)
        {
            case "Korean":
                return "t_korean";                
            case "English":
                return "t_english";
            case "ChineseSimplified":
            case "Chinese":
                return "t_chineseSimplified";
            case "German":
                return "t_german";
            case "Portuguese":
                return "t_portuguese";
            case "French":
                return "t_french";
            case "Spanish":
                return "t_spanish";
            case "Japanese":
                return "t_japanese";
            case "ChineseTraditional":
                return "t_chineseTraditional";
            default:
                return "t_english";
        }
    }

    /// <summary>
    /// Saves the new language, updates the static cache, and raises a Language setting event for
    /// listeners. It then switches the Dialogue System language if its manager exists. This class's
    /// own OnMMEvent handler does nothing for Language events.
    /// </summary>
    public void Set_Language(string lang)
    {
        ES3.Save<string>("Language", lang);        
        Settings_static_data.lang = lang;
        Setting_event.Trigger(Setting_type.Language);
        if (DialogueManager.Instance != null)
        {
            DialogueManager.Instance.SetLanguage(Return_language_code(Settings_static_data.lang));
        }
    }

    /// <summary>
    /// Looks up a row by id in the named BGDatabase table and returns its text from the current
    /// language column. A missing table or row returns null. An empty cached language is first
    /// filled from the save, so the save must hold a Language key.
    /// </summary>
    public string Get_localized_text(string table_name, string selected_id)
    {
        var table = BGRepo.I[table_name];
        if (table == null)
        {
            return null;
        }

        var enitity = table.GetEntity(selected_id);
        if (enitity == null)
        {
            return null;
        }

        if (string.IsNullOrEmpty(Settings_static_data.lang))
        {
            Settings_static_data.lang = ES3.Load<string>("Language");
        }

        string language = Get_langage_id(Settings_static_data.lang);

        return enitity.Get<string>(language);
    }

    public string Get_localized_text(string table_name, int idx)
    {
        // Same lookup as the id overload, but selects the row by its index in the table.
        var table = BGRepo.I[table_name];
        if (table == null)
        {
            return null;
        }

        var enitity = table.GetEntity(idx);
        if (enitity == null)
        {
            return null;
        }

        if (string.IsNullOrEmpty(Settings_static_data.lang))
        {
            Settings_static_data.lang = ES3.Load<string>("Language");
        }

        string language = Get_langage_id(Settings_static_data.lang);

        return enitity.Get<string>(language);
    }

    /// <summary>
    /// Same lookup as Get_localized_text, but reads the language column as a list of strings.
    /// </summary>
    public List<string> Get_localized_texts(string table_name, string selected_id)
    {
        var table = BGRepo.I[table_name];
        if (table == null)
        {
            return null;
        }

        var enitity = table.GetEntity(selected_id);
        if (enitity == null)
        {
            return null;
        }

        if (string.IsNullOrEmpty(Settings_static_data.lang))
        {
            Settings_static_data.lang = ES3.Load<string>("Language");
        }

        string language = Get_langage_id(Settings_static_data.lang);

        return enitity.Get<List<string>>(language);
    }

    /// <summary>
    /// Returns a two-element array, name first and description second, from the addon name and
    /// description tables for one id. A missing row yields placeholder text instead of null. Unlike
    /// Get_localized_text, it reads the cached language as is and does not fill it from the save.
    /// </summary>
    public string[] Get_localized_textsFromAddonTooltip(string selected_id)
    {
        BGRepo repo = BGRepo.I;
        BGMetaEntity name_repo = repo["Addon_name_DT"];
        BGMetaEntity desc_repo = repo["Addon_description_DT"];
        BGEntity name_entity = name_repo.GetEntity(selected_id);
        BGEntity desc_entity = desc_repo.GetEntity(selected_id);
        string language = Get_langage_id(Settings_static_data.lang);

        string name;
        if (name_entity != null)
        {
            name = name_entity.Get<string>(language);
        }
        else
        {
            name = "name is null";
        }

        string description;
        if (desc_entity != null)
        {
            description = desc_entity.Get<string>(language);
        }
        else
        {
            description = "description is null";
        }

        string[] result = { name, description };
        return result;
    }

    /// <summary>
    /// Weapon upgrade version of the addon tooltip lookup. It has no fallback for missing rows, so
    /// the id must exist in both tables.
    /// </summary>
    public string[] Get_localized_textsFromWeaponTooltip(string selected_id)
    {
        BGRepo repo = BGRepo.I;
        BGMetaEntity name_repo = repo["Weapon_upgradeName_DT"];
        BGMetaEntity desc_repo = repo["Weapon_upgradeDescription_DT"];
        BGEntity name_entity = name_repo.GetEntity(selected_id);
        BGEntity desc_entity = desc_repo.GetEntity(selected_id);
        string language = Get_langage_id(Settings_static_data.lang);

        string name = name_entity.Get<string>(language);
        string description = desc_entity.Get<string>(language);

        string[] result = { name, description };
        return result;
    }


    /// <summary>
    /// Maps the same language names as Get_langage_id to the codes passed to
    /// DialogueManager.SetLanguage; any name not listed gets en. This switch has no System case, so
    /// System also maps to en.
    /// </summary>
    public string Return_language_code(string language)
    {
        switch (language)
        {
            case "Korean":
                return "ko";
            case "English":
                return "en";
            case "ChineseSimplified":
            case "Chinese":
                return "zh-chs";
            case "Portuguese":
                return "pt";
            case "Japanese":
                return "jp";
            case "German":
                return "de";
            case "French":
                return "fr";
            case "Spanish":
                return "es";
            case "ChineseTraditional":
                return "zh-cht";
            default:
                return "en";
        }
    }

    /// <summary>
    /// Scales an enemy attack by the security percentage for its tier. Normal and Summon share the
    /// normal value; Elite and Boss each have their own. A null enemy is treated as Summon. For
    /// example, damage 10 with a 15 percent bonus gives 10 * 1.15 = 11.5, which the int cast
    /// truncates to 11.
    /// </summary>
    public int Reinforce_enemy_damage(Enemy_info enemy ,int damage)
    {
        Enemy_tag tag = Enemy_tag.Summon;
        if (enemy != null)
        {
            tag = enemy.type;
        }

        switch (tag)
        {
            case Enemy_tag.Normal:
                return (int)(damage * (1 + (security_variables.normal_enemy_dmg.Value * 0.01f)));
            case Enemy_tag.Summon:
                return (int)(damage * (1 + (security_variables.normal_enemy_dmg.Value * 0.01f)));
            case Enemy_tag.Elite:
                return (int)(damage * (1 + (security_variables.elite_enemy_dmg.Value * 0.01f)));
            case Enemy_tag.Boss:
                return (int)(damage * (1 + (security_variables.boss_enemy_dmg.Value * 0.01f)));
            default:
                return damage;
        }
    }

    /// <summary>
    /// Same percentage scaling for hit points. It reads enemy.type directly, so enemy must not be
    /// null here. For example, hp 200 with an elite bonus of 50 gives 200 * 1.5 = 300.
    /// </summary>
    public int Reinforce_enemy_hp(Enemy_info enemy, int hp)
    {
        switch (enemy.type)
        {
            case Enemy_tag.Normal:
                return (int)(hp * (1 + (security_variables.normal_enemy_hp.Value * 0.01f)));
            case Enemy_tag.Summon:
                return (int)(hp * (1 + (security_variables.normal_enemy_hp.Value * 0.01f)));
            case Enemy_tag.Elite:
                return (int)(hp * (1 + (security_variables.elite_enemy_hp.Value * 0.01f)));
            case Enemy_tag.Boss:
                return (int)(hp * (1 + (security_variables.boss_enemy_hp.Value * 0.01f)));
            default:
                return hp;
        }
    }

    /// <summary>
    /// Speed uses the same tiers but stays a float, so nothing is truncated. A speed of 4 with a 25
    /// percent bonus gives 5.
    /// </summary>
    public float Reinforce_enemy_speed(Enemy_info enemy, float speed)
    {
        switch (enemy.type)
        {
            case Enemy_tag.Normal:
                return (speed* (1 + (security_variables.normal_enemy_speed.Value * 0.01f)));
            case Enemy_tag.Summon:
                return (speed * (1 + (security_variables.normal_enemy_speed.Value * 0.01f)));
            case Enemy_tag.Elite:
                return (speed * (1 + (security_variables.elite_enemy_speed.Value * 0.01f)));
            case Enemy_tag.Boss:
                return (speed * (1 + (security_variables.boss_enemy_speed.Value * 0.01f)));
            default:
                return speed;
        }
    }

/// <summary>
/// Handles only Security events. It resets the security variables, reloads the selected map's
/// security level, applies the map's base setup, then replays every step from level 1 up to that
/// level. The steps are cumulative: later levels overwrite earlier wave and exp table choices, and
/// each level_up call is made once per level reached.
/// </summary>
public void OnMMEvent(Setting_event eventType)
    {
        switch (eventType.EventType)
        {
            case Setting_type.Security:
                //set security
                current_selected_map_security_level = 1;
                security_variables.Reset_all_variables();
                string selected_map = null;
                // Test runs take the map from the game manager's test_stage instead of the saved
                // Selected_map.
                if (Infinity_mode_game_manager.instance.is_test)
                {

                    switch (Infinity_mode_game_manager.instance.test_stage)
                    {
                        case Test_stage.Parasol:
                            selected_map = "Parasol";
                            break;
                        case Test_stage.Spark:
                            selected_map = "Spark";
                            break;
                        case Test_stage.Lormevan:
                            selected_map = "Lormevan";
                            break;
                    }
                } else
                {
                    selected_map = ES3.Load<string>("Selected_map");
                }

                // Builds the key from the map name; for example, Spark becomes
                // Spark_security_level.
                current_selected_map_security_level = ES3.Load<int>(string.Format("{0}_security_level", selected_map));

                // Base setup for each map, applied before the cumulative loop and therefore
                // present at every level.
                switch (selected_map)
                {
                    case "Parasol":
                        Security_level_manager.Instance.Set_exp_table("NewWave_final_00");
                        break;
                    case "Spark":
                        Security_level_manager.Instance.Set_exp_table("Spark_final_00");
                        break;
                    case "Lormevan":
                        Security_level_manager.Instance.Lormevan_moveSpeed_level_up();
                        Security_level_manager.Instance.Lormevan_interval_level_up();
                        Security_level_manager.Instance.Set_exp_table("Spark_final_01");
                        break;
                }

                // The boss test skips every per-level step and keeps only the base setup. Level 1
                // matches no case in the loop, so at level 1 nothing beyond the base setup is
                // added either.
                if (!Infinity_mode_game_manager.instance.is_boss_test)
                {
                    // Trace for Parasol at level 5: cases 2 to 5 run in order. Scaled_waves_name
                    // ends as NewWave_final_02, set by case 4. The exp table ends as
                    // NewWave_final_01, set by case 5. Parasol_interval_level_up is called once.
                    for (int i = 1; i <= current_selected_map_security_level; i++)
                    {
                        switch (i)
                        {
                            case 2:
                                switch (selected_map)
                                {
                                    case "Parasol":
                                        Infinity_mode_game_manager.instance.Scaled_waves_name = "NewWave_sword";
                                        break;
                                    case "Spark":
                                        Infinity_mode_game_manager.instance.Scaled_waves_name = "Spark_final_ranger";
                                        break;
                                    // Lormevan already called Lormevan_interval_level_up in the
                                    // base setup. At level 3 it has therefore been called three
                                    // times, and the exp table ends as Lormevan_final_03.
                                    case "Lormevan":
                                        Security_level_manager.Instance.Set_exp_table("Lormevan_final_02");
                                        Infinity_mode_game_manager.instance.Scaled_waves_name = "Lormevan_final_01";
                                        Security_level_manager.Instance.Lormevan_interval_level_up();
                                        break;
                                }
                                break;
                            case 3:
                                switch (selected_map)
                                {
                                    case "Parasol":
                                        Infinity_mode_game_manager.instance.Scaled_waves_name =
                                            "NewWave_final_01";
                                        break;
                                    case "Spark":
                                        Infinity_mode_game_manager.instance.Scaled_waves_name = "Spark_final_01";
                                        break;
                                    case "Lormevan":
                                        Security_level_manager.Instance.Set_exp_table("Lormevan_final_03");
                                        Security_level_manager.Instance.Lormevan_interval_level_up();
                                        break;
                                }
                                break;
                            case 4:
                                switch (selected_map)
                                {
                                    case "Parasol":
                                        Infinity_mode_game_manager.instance.Scaled_waves_name =
                                            "NewWave_final_02";
                                        // From level 4, Parasol and Spark also get a move speed
                                        // step, while Lormevan gets an elite health step instead.
                                        Security_level_manager.Instance.Parasol_moveSpeed_level_up();
                                        break;
                                    case "Spark":
                                        Infinity_mode_game_manager.instance.Scaled_waves_name = "Spark_final_02";
                                        Security_level_manager.Instance.Spark_moveSpeed_level_up();
                                        break;
                                    case "Lormevan":
                                        Infinity_mode_game_manager.instance.Scaled_waves_name = "Lormevan_final_02";
                                        Security_level_manager.Instance.Lormevan_elite_health_up();
                                        break;
                                }
                                break;
                            case 5:
                                switch (selected_map)
                                {
                                    case "Parasol":
                                        Security_level_manager.Instance.Set_exp_table("NewWave_final_01");
                                        // Level 5 adds the map's random penalty on every map.
                                        Security_level_manager.Instance.Set_parasol_randomPenalty();
                                        Security_level_manager.Instance.Parasol_interval_level_up();
                                        break;
                                    case "Spark":
                                        Security_level_manager.Instance.Set_exp_table("Spark_final_01");
                                        Security_level_manager.Instance.Set_spark_randomPenalty();
                                        Security_level_manager.Instance.Spark_interval_level_up();
                                        break;
                                    case "Lormevan":
                                        Security_level_manager.Instance.Set_lormevan_randomPenalty();
                                        Security_level_manager.Instance.Lormevan_elite_health_up();
                                        break;
                                }
                                break;
                            case 6:
                                switch (selected_map)
                                {
                                    case "Parasol":
                                        Security_level_manager.Instance.Parasol_first_middleBoss_addPartterns();
                                        Security_level_manager.Instance.Parasol_interval_level_up();
                                        break;
                                    case "Spark":
                                        Security_level_manager.Instance.Spark_first_middleBoss_addPatterns();
                                        Security_level_manager.Instance.Spark_interval_level_up();
                                        break;
                                    case "Lormevan":
                                        Security_level_manager.Instance.Lormevan_first_middleBoss_addPatterns();
                                        Security_level_manager.Instance.Set_exp_table("Lormevan_final_04");
                                        Security_level_manager.Instance.Lormevan_interval_level_up();
                                        break;
                                }
                                break;
                            case 7:
                                switch (selected_map)
                                {
                                    case "Parasol":
                                        Security_level_manager.Instance.Set_exp_table("NewWave_final_02");
                                        Security_level_manager.Instance.Parasol_damage_level_up();
                                        Security_level_manager.Instance.Parasol_health_level_up();
                                        Security_level_manager.Instance.Parasol_interval_level_up();
                                        Infinity_mode_game_manager.instance.Scaled_waves_name = "NewWave_final_03";
                                        break;
                                    case "Spark":
                                        Security_level_manager.Instance.Set_exp_table("Spark_final_02");
                                        Security_level_manager.Instance.Spark_damage_level_up();
                                        Security_level_manager.Instance.Spark_health_level_up();
                                        Security_level_manager.Instance.Spark_interval_level_up();
                                        Infinity_mode_game_manager.instance.Scaled_waves_name = "Spark_final_03";
                                        break;
                                    case "Lormevan":
                                        Security_level_manager.Instance.Lormevan_damage_level_up();
                                        Security_level_manager.Instance.Lormevan_health_level_up();
                                        Security_level_manager.Instance.Lormevan_elite_health_up();
                                        break;
                                }
                                break;
                            case 8:
                                switch (selected_map)
                                {
                                    case "Parasol":
                                        Security_level_manager.Instance.Set_exp_table("NewWave_final_03");
                                        Security_level_manager.Instance.Parasol_interval_level_up();
                                        break;
                                    case "Spark":
                                        Security_level_manager.Instance.Set_exp_table("Spark_final_03");
                                        Security_level_manager.Instance.Spark_interval_level_up();
                                        break;
                                    case "Lormevan":
                                        Security_level_manager.Instance.Set_exp_table("Lormevan_final_05");
                                        Infinity_mode_game_manager.instance.Scaled_waves_name = "Lormevan_final_03";
                                        Security_level_manager.Instance.Lormevan_interval_level_up();
                                        break;
                                }
                                break;
                            case 9:
                                switch (selected_map)
                                {
                                    case "Parasol":
                                        Security_level_manager.Instance.Parasol_second_middleBoss_addPartterns();
                                        // Boss_health_bonus_up is shared by all maps, but each map
                                        // reaches it at different levels. Parasol calls it at 9
                                        // and 14, Spark at 9 and 14, and Lormevan at 10 and 13, so
                                        // at level 15 each map has called it twice.
                                        Security_level_manager.Instance.Boss_health_bonus_up();
                                        break;
                                    case "Spark":
                                        Security_level_manager.Instance.Spark_second_middleBoss_addPatterns();
                                        Security_level_manager.Instance.Boss_health_bonus_up();
                                        break;
                                    case "Lormevan":
                                        Security_level_manager.Instance.Set_exp_table("Lormevan_final_06");
                                        Security_level_manager.Instance.Lormevan_interval_level_up();
                                        break;
                                }
                                break;
                            case 10:
                                switch (selected_map)
                                {
                                    case "Parasol":
                                        Security_level_manager.Instance.Set_exp_table("NewWave_final_04");
                                        Security_level_manager.Instance.Parasol_interval_level_up();
                                        break;
                                    case "Spark":
                                        Security_level_manager.Instance.Set_exp_table("Spark_final_04");
                                        Security_level_manager.Instance.Spark_interval_level_up();
                                        break;
                                    case "Lormevan":
                                        Security_level_manager.Instance.Lormevan_second_middleBoss_addPatterns();
                                        Security_level_manager.Instance.Boss_health_bonus_up();
                                        Security_level_manager.Instance.Lormevan_elite_health_up();
                                        break;
                                }
                                break;
                            case 11:
                                switch (selected_map)
                                {
                                    case "Parasol":
                                        Infinity_mode_game_manager.instance.Scaled_waves_name = "NewWave_final_04";
                                        Security_level_manager.Instance.Parasol_elite_health_up();
                                        Security_level_manager.Instance.Parasol_damage_level_up();
                                        break;
                                    case "Spark":
                                        Infinity_mode_game_manager.instance.Scaled_waves_name = "Spark_final_04";
                                        Security_level_manager.Instance.Spark_elite_health_up();
                                        Security_level_manager.Instance.Spark_damage_level_up();
                                        break;
                                    case "Lormevan":
                                        Infinity_mode_game_manager.instance.Scaled_waves_name = "Lormevan_final_04";
                                        Security_level_manager.Instance.Lormevan_elite_health_up();
                                        Security_level_manager.Instance.Lormevan_damage_level_up();
                                        break;
                                }
                                break;
                            case 12:
                                switch (selected_map)
                                {
                                    case "Parasol":
                                        Security_level_manager.Instance.Set_exp_table("NewWave_final_05");
                                        Security_level_manager.Instance.Parasol_interval_level_up();
                                        // Level 12 adds the final boss patterns on every map.
                                        Security_level_manager.Instance.Parasol_finalBoss_AddPartterns();
                                        break;
                                    case "Spark":
                                        Security_level_manager.Instance.Set_exp_table("Spark_final_05");
                                        Security_level_manager.Instance.Spark_interval_level_up();
                                        Security_level_manager.Instance.Spark_finalBoss_AddPartterns();
                                        break;
                                    case "Lormevan":
                                        Security_level_manager.Instance.Set_exp_table("Lormevan_final_07");
                                        Security_level_manager.Instance.Lormevan_finalBoss_AddPartterns();
                                        Security_level_manager.Instance.Lormevan_interval_level_up();
                                        Security_level_manager.Instance.Lormevan_health_level_up();
                                        break;
                                }
                                break;
                            case 13:
                                switch (selected_map)
                                {
                                    case "Parasol":
                                        Infinity_mode_game_manager.instance.Scaled_waves_name = "NewWave_final_05";
                                        break;
                                    case "Spark":
                                        Infinity_mode_game_manager.instance.Scaled_waves_name = "Spark_final_05";
                                        break;
                                    case "Lormevan":
                                        Security_level_manager.Instance.Set_exp_table("Lormevan_final_08");
                                        Security_level_manager.Instance.Lormevan_interval_level_up();
                                        Security_level_manager.Instance.Boss_health_bonus_up();
                                        break;
                                }
                                break;
                            case 14:
                                switch (selected_map)
                                {
                                    case "Parasol":
                                        Security_level_manager.Instance.Boss_health_bonus_up();
                                        Security_level_manager.Instance.Parasol_elite_health_up();
                                        break;
                                    case "Spark":
                                        Security_level_manager.Instance.Boss_health_bonus_up();
                                        break;
                                    case "Lormevan":
                                        Security_level_manager.Instance.Set_exp_table("Lormevan_final_09");
                                        Security_level_manager.Instance.Lormevan_interval_level_up();
                                        Security_level_manager.Instance.Lormevan_elite_health_up();
                                        break;
                                }
                                break;
                            case 15:
                                switch (selected_map)
                                {
                                    case "Parasol":
                                        Security_level_manager.Instance.Set_exp_table("NewWave_final_06");
                                        Infinity_mode_game_manager.instance.Scaled_waves_name = "NewWave_adam";
                                        // Level 15, the cap Load_save_datas enforces, is the last
                                        // step for each map. It includes the secret boss spawn
                                        // call.
                                        Security_level_manager.Instance.Parasol_secretBoss_spawn();
                                        Security_level_manager.Instance.Parasol_interval_level_up();
                                        break;
                                    case "Spark":
                                        Security_level_manager.Instance.Set_exp_table("Spark_final_06");
                                        Infinity_mode_game_manager.instance.Scaled_waves_name = "Spark_final_adam";
                                        Security_level_manager.Instance.Spark_secretBoss_spawn();
                                        Security_level_manager.Instance.Spark_interval_level_up();
                                        break;
                                    case "Lormevan":
                                        Infinity_mode_game_manager.instance.Scaled_waves_name = "Lormevan_final_adam";
                                        Security_level_manager.Instance.Lormevan_secretBoss_spawn();
                                        break;
                                }
                                break;
                        }
                    }
                }

                // Publishes the level used for this setup to current_security_level.
                current_security_level = current_selected_map_security_level;
                break;
        }
    }

    protected void OnApplicationQuit()
    {
        // Copies the raw text of the default save file to Back_up.es3, then records game time and
        // real time since startup as an analytics event if the analytics manager exists.
        ES3.SaveRaw(ES3.LoadRawString(), "Back_up.es3");
        if(Analytics_manager.Instance != null)
        {
            Analytics_manager.Instance.Record_custom_event("Turn_on_to_end_time", 
                new Dictionary<string, object>
                {
                    {"Time_time", Time.time },
                    {"Time_realTime", Time.realtimeSinceStartup }
                });
        }
    }

    #region Dialogue manager
    public void Save_dialogue_state()
    {
        // Writes the state of every quest the Dialogue System log currently lists as Active or
        // Success to ES3, using the quest's name as the key. Quests in other states are not saved.
        string[] active_quests = QuestLog.GetAllQuests(QuestState.Active);

        string[] success_quests = QuestLog.GetAllQuests(QuestState.Success);

        for (int i = 0; i < active_quests.Length; i++)
        {
            ES3.Save<QuestState>(active_quests[i], QuestLog.GetQuestState(active_quests[i]));
        }

        for (int j = 0; j < success_quests.Length; j++)
        {
            ES3.Save<QuestState>(success_quests[j], QuestLog.GetQuestState(success_quests[j]));
        }
    }

    public void Load_dialogue_state()
    {
        // For each quest the log lists as Active or Success, takes the saved state, or saves
        // Active when the key is missing, and applies it to the log. Both arrays are built before
        // any state changes, so a quest moved by the first loop is not visited again by the
        // second.
        string[] active_quests = QuestLog.GetAllQuests(QuestState.Active);

        string[] success_quests = QuestLog.GetAllQuests(QuestState.Success);

        for (int i = 0; i < active_quests.Length; i++)
        {

            QuestState state = QuestState.Active;
            if (!ES3.KeyExists(active_quests[i]))
            {
                ES3.Save<QuestState>(active_quests[i], QuestState.Active);
            }
            else
            {
                state = ES3.Load<QuestState>(active_quests[i]);
            }

            QuestLog.SetQuestState(active_quests[i], state);
        }

        for (int j = 0; j < success_quests.Length; j++)
        {

            QuestState state = QuestState.Active;
            if (!ES3.KeyExists(success_quests[j]))
            {
                ES3.Save<QuestState>(success_quests[j], QuestState.Active);
            }
            else
            {
                state = ES3.Load<QuestState>(success_quests[j]);
            }

            QuestLog.SetQuestState(success_quests[j], state);
        }
    }

    public void Reset_dialogue_state()
    {
        // Turns every Failure and Success quest in the log back to Active. ES3 is not touched, and
        // nothing happens when no DialogueManager exists.
        if (DialogueManager.instance == null)
        {
            return;
        }
        string[] success_quests = QuestLog.GetAllQuests(QuestState.Success);
        string[] failed_quests = QuestLog.GetAllQuests(QuestState.Failure);

        for (int j = 0; j < failed_quests.Length; j++)
        {

            QuestLog.SetQuestState(failed_quests[j], QuestState.Active);
        }

        for (int i = 0; i < success_quests.Length; i++)
        {

            QuestLog.SetQuestState(success_quests[i], QuestState.Active);
        }
    }
    #endregion

    #region Set Aim Controls
    public void Set_origin_aims(GameObject player)
    {
        // Runs as a coroutine because the snapshot is taken one frame after the input event is
        // raised.
        StartCoroutine(Set_origin_aim_co(player));
    }
    IEnumerator Set_origin_aim_co(GameObject player)
    {

        // Raises an input event for the current device, waits one frame, then snapshots each
        // WeaponAim's AimControl under the player in child order. Set_auto_aim_co restores from
        // this snapshot by the same index.
        InputEvent.Trigger(Input_device_checker.instance.current_input);

        yield return null;

        WeaponAim[] weapons = player.GetComponentsInChildren<WeaponAim>();
        weapon_aim_controls = new WeaponAim.AimControls[weapons.Length];

        for (int i = 0; i < weapons.Length; i++)
        {
            weapon_aim_controls[i] = weapons[i].AimControl;
        }
    }

    #endregion

    #region Set Auto aim
    public void Set_auto_aim(GameObject player)
    {
        // Does nothing without a game manager, or after the run has ended in game over or clear.
        if (Infinity_mode_game_manager.instance == null)
        {
            return;
        }

        if(Infinity_mode_game_manager.instance.state == Combat_state.Game_over ||
            Infinity_mode_game_manager.instance.state == Combat_state.Game_clear)
        {
            return;

        }

        StartCoroutine(Set_auto_aim_co(player));
    }

    IEnumerator Set_auto_aim_co(GameObject player)
    {

        // Reads the mode from the save rather than from the auto_aim_mode field.
        Auto_aim_mode mode = ES3.Load<Auto_aim_mode>("Auto_aim_mode");

        if (weapon_aim_controls == null || weapon_aim_controls.Length == 0)
        {
            // With no snapshot yet, Set_origin_aim_co runs to completion first; yielding an
            // IEnumerator in a Unity coroutine waits for the nested one to finish.
            yield return Set_origin_aim_co(player);
        }

        WeaponAim[] weapons = player.GetComponentsInChildren<WeaponAim>();

        if (mode == Auto_aim_mode.Full)
        {

            // Full mode hands aiming to the Weapon_input_changer found under the player, so one
            // must exist there.
            player.GetComponentInChildren<Weapon_input_changer>().Auto_aiming();

        }
        else
        {
            // Any other mode restores each weapon's snapshot AimControl by index. This assumes the
            // player has the same WeaponAim children, in the same order, as when the snapshot was
            // taken.
            for (int i = 0; i < weapons.Length; i++)
            {
                weapons[i].AimControl = weapon_aim_controls[i];
            }
        }
    }
    #endregion


    public void Load_save_datas()
    {

        // Copies saved progress into fields and BattleStaticData. Every key read here is one
        // Check_all_data seeds, so this must run after it.
        auto_aim_mode = ES3.Load<Auto_aim_mode>("Auto_aim_mode");
        current_coin = ES3.Load<int>("Ethereum");
        selected_map = ES3.Load<string>("Selected_map");
        string selected_weapon = ES3.Load<string>("Equip_weapon");
        BattleStaticData.selectedWeapon = selected_weapon;
        #region set current level
        parasol_current_level = ES3.Load<int>("Parasol_security_level");
        // Security levels above 15 are capped and written back; a stored 17 becomes 15 in memory
        // and in the save. Values below 1 are left as they are.
        if (parasol_current_level > 15)
        {
            parasol_current_level = 15;
            ES3.Save<int>("Parasol_security_level", 15);
        }

        parasol_opened_level = ES3.Load<int>("Parasol_opened_security_level");

        if (parasol_opened_level > 15)
        {
            parasol_opened_level = 15;
            ES3.Save<int>("Parasol_opened_security_level", 15);
        }

        spark_current_level = ES3.Load<int>("Spark_security_level");
        if (spark_current_level > 15)
        {
            spark_current_level = 15;
            ES3.Save<int>("Spark_security_level", 15);
        }

        spark_opened_level = ES3.Load<int>("Spark_opened_security_level");

        if (spark_opened_level > 15)
        {
            spark_opened_level = 15;
            ES3.Save<int>("Spark_opened_security_level", 15);
        }

        lormevan_current_level = ES3.Load<int>("Lormevan_security_level");
        if (lormevan_current_level > 15)
        {
            lormevan_current_level = 15;
            ES3.Save<int>("Lormevan_security_level", 15);
        }

        lormevan_opened_level = ES3.Load<int>("Lormevan_opened_security_level");

        if (lormevan_opened_level > 15)
        {
            lormevan_opened_level = 15;
            ES3.Save<int>("Lormevan_opened_security_level", 15);
        }
        #endregion

        // Weapon ownership is loaded first, then the soul code state, all into BattleStaticData.
        Load_weapon_data();
        BattleStaticData.equip_soulcodes = ES3.Load<List<string>>("Equiped_soul_codes");
        BattleStaticData.soulcode_slots = ES3.Load<List<bool>>("Equiped_soul_code_slots");
        BattleStaticData.open_soul_code = ES3.Load<QuestState>("Open_soul_code");
        BattleStaticData.soul_code_list = ES3.Load<List<Content_lock_struct>>("Soul_codes_list");
    }

    public void Load_weapon_data()
    {
        // Fills BattleStaticData.weapon_opened for the five weapons. The ContainsKey check avoids
        // Dictionary.Add throwing on a key that is already present, and both branches store the
        // same saved value.
        if (!BattleStaticData.weapon_opened.ContainsKey("Gauntlet"))
        {

            BattleStaticData.weapon_opened.Add("Gauntlet", ES3.Load<bool>("Gauntlet"));
        }
        else
        {
            BattleStaticData.weapon_opened["Gauntlet"] = ES3.Load<bool>("Gauntlet");
        }

        if (!BattleStaticData.weapon_opened.ContainsKey("Dual Sword"))
        {

            BattleStaticData.weapon_opened.Add("Dual Sword", ES3.Load<bool>("Dual Sword"));
        }
        else
        {
            BattleStaticData.weapon_opened["Dual Sword"] = ES3.Load<bool>("Dual Sword");
        }


        if (!BattleStaticData.weapon_opened.ContainsKey("Rocket"))
        {

            BattleStaticData.weapon_opened.Add("Rocket", ES3.Load<bool>("Rocket"));
        }
        else
        {
            BattleStaticData.weapon_opened["Rocket"] = ES3.Load<bool>("Rocket");
        }


        if (!BattleStaticData.weapon_opened.ContainsKey("Laser"))
        {

            BattleStaticData.weapon_opened.Add("Laser", ES3.Load<bool>("Laser"));
        }
        else
        {
            BattleStaticData.weapon_opened["Laser"] = ES3.Load<bool>("Laser");
        }


        if (!BattleStaticData.weapon_opened.ContainsKey("Hammer"))
        {

            BattleStaticData.weapon_opened.Add("Hammer", ES3.Load<bool>("Hammer"));
        }
        else
        {
            BattleStaticData.weapon_opened["Hammer"] = ES3.Load<bool>("Hammer");
        }
    }

    public void Save_weapon_data()
    {
        // Writes runtime weapon ownership back for every weapon except Gauntlet. A weapon present
        // in weapon_opened is saved with its runtime value. A weapon missing from the dictionary
        // is saved as false if the save currently marks it owned, and is otherwise left alone.
        bool is_have_dualSword = ES3.Load<bool>("Dual Sword");
        bool is_have_rocket = ES3.Load<bool>("Rocket");
        bool is_have_Laser = ES3.Load<bool>("Laser");
        bool is_have_hammer = ES3.Load<bool>("Hammer");


        if (BattleStaticData.weapon_opened.ContainsKey("Dual Sword"))
        {
            ES3.Save<bool>("Dual Sword",
            BattleStaticData.weapon_opened["Dual Sword"]);
        }
        else
        {
            if (is_have_dualSword)
            {
                ES3.Save<bool>("Dual Sword",
                    false);
            }
        }

        if (BattleStaticData.weapon_opened.ContainsKey("Rocket"))
        {
            ES3.Save<bool>("Rocket",
            BattleStaticData.weapon_opened["Rocket"]);
        }
        else
        {
            if (is_have_rocket)
            {
                ES3.Save<bool>("Rocket",
                    false);
            }
        }

        if (BattleStaticData.weapon_opened.ContainsKey("Laser"))
        {
            ES3.Save<bool>("Laser",
            BattleStaticData.weapon_opened["Laser"]);
        }
        else
        {
            if (is_have_Laser)
            {
                ES3.Save<bool>("Laser",
                    false);
            }
        }

        if (BattleStaticData.weapon_opened.ContainsKey("Hammer"))
        {
            ES3.Save<bool>("Hammer",
            BattleStaticData.weapon_opened["Hammer"]);
        }
        else
        {
            if (is_have_hammer)
            {
                ES3.Save<bool>("Hammer",
                    false);
            }
        }
    }

    public void Save_new_datas()
    {
        //set var
        int prev_ethe = ES3.Load<int>("Ethereum");
        // The stored values are read first, so each key below is written only when the in-memory
        // value differs.
        string prev_map = ES3.Load<string>("Selected_map");
        string prev_weapon = ES3.Load<string>("Equip_weapon");
        int prev_para_current_security = ES3.Load<int>("Parasol_security_level");
        int prev_para_opened_security = ES3.Load<int>("Parasol_opened_security_level");
        int prev_spark_current_security = ES3.Load<int>("Spark_security_level");
        int prev_spark_opened_security = ES3.Load<int>("Spark_opened_security_level");
        int prev_lormevan_current_security = ES3.Load<int>("Lormevan_security_level");
        int prev_lormevan_opened_security = ES3.Load<int>("Lormevan_opened_security_level");

        //check different
        if (prev_ethe != current_coin)
        {
            ES3.Save<int>("Ethereum", current_coin);
        }

        // selected_map must be non-null here, because Equals is called on it. The same applies to
        // BattleStaticData.selectedWeapon below.
        if (!selected_map.Equals(prev_map))
        {
            ES3.Save<string>("Selected_map", selected_map);
        }

        if (!BattleStaticData.selectedWeapon.Equals(prev_weapon))
        {
            ES3.Save<string>("Equip_weapon", BattleStaticData.selectedWeapon);
        }

        // A changed level above 15 is capped before saving, and the capped value also replaces the
        // field. For example, stored 14 and field 16: the field becomes 15, and 15 is saved. A
        // level equal to the stored one is not checked again.
        if (prev_para_current_security != parasol_current_level)
        {
            if (parasol_current_level > 15)
            {
                parasol_current_level = 15;
            }

            ES3.Save<int>("Parasol_security_level", parasol_current_level);
        }

        if (prev_para_opened_security != parasol_opened_level)
        {
            if (parasol_opened_level > 15)
            {
                parasol_opened_level = 15;
            }

            ES3.Save<int>("Parasol_opened_security_level", parasol_opened_level);
        }

        if (prev_spark_current_security != spark_current_level)
        {
            if (spark_current_level > 15)
            {
                spark_current_level = 15;
            }

            ES3.Save<int>("Spark_security_level", spark_current_level);
        }

        if (prev_spark_opened_security != spark_opened_level)
        {
            if (spark_opened_level > 15)
            {
                spark_opened_level = 15;
            }

            ES3.Save<int>("Spark_opened_security_level", spark_opened_level);
        }

        if (prev_lormevan_current_security != lormevan_current_level)
        {
            if (lormevan_current_level > 15)
            {
                lormevan_current_level = 15;
            }

            ES3.Save<int>("Lormevan_security_level", lormevan_current_level);
        }

        if (prev_lormevan_opened_security != lormevan_opened_level)
        {
            if (lormevan_opened_level > 15)
            {
                lormevan_opened_level = 15;
            }
            ES3.Save<int>("Lormevan_opened_security_level", lormevan_opened_level);
        }

        // Weapon ownership is saved last, through Save_weapon_data.
        Save_weapon_data();
    }

    public int Get_selecte_map_opened_security_level()
    {
        // Looks up the highest opened level for the currently selected map. An unknown or null map
        // name gives 1, because a null string falls through to the default case.
        switch (selected_map)
        {
            case "Parasol":
                return parasol_opened_level;
            case "Spark":
                return spark_opened_level;
            case "Lormevan":
                return lormevan_opened_level;
            default:
                return 1;
        }
    }

    public int Get_selecte_map_opened_security_level(string map)
    {
        // Same lookup for a map named by the caller.
        switch (map)
        {
            case "Parasol":
                return parasol_opened_level;
            case "Spark":
                return spark_opened_level;
            case "Lormevan":
                return lormevan_opened_level;
            default:
                return 1;
        }
    }

    public int Get_selecte_map_current_security_level()
    {
        // Current chosen level for the selected map, with the same fallback of 1.
        switch (selected_map)
        {
            case "Parasol":
                return parasol_current_level;
            case "Spark":
                return spark_current_level;
            case "Lormevan":
                return lormevan_current_level;
            default:
                return 1;
        }
    }

    public int Get_selecte_map_current_security_level(string map)
    {
        switch (map)
        {
            case "Parasol":
                return parasol_current_level;
            case "Spark":
                return spark_current_level;
            case "Lormevan":
                return lormevan_current_level;
            default:
                return 1;
        }
    }

    public int Set_selecte_map_opened_security_level(int value)
    {
        // Stores the value for the selected map without capping it; an unknown map changes
        // nothing. The cap is applied later, when Save_new_datas writes a changed value. The
        // return value is 1 in every case.
        switch (selected_map)
        {
            case "Parasol":
                parasol_opened_level = value;
                break;
            case "Spark":
                spark_opened_level = value;
                break;
            case "Lormevan":
                lormevan_opened_level = value;
                break;
        }

        return 1;
    }

    public int Set_selecte_map_opened_security_level(string map, int value)
    {
        // Same as the selected-map setter, but for a map named by the caller.
        switch (map)
        {
            case "Parasol":
                parasol_opened_level = value;
                break;
            case "Spark":
                spark_opened_level = value;
                break;
            case "Lormevan":
                lormevan_opened_level = value;
                break;
        }

        return 1;
    }

    public int Set_selecte_map_current_security_level(int value)
    {
        // Sets the current level for the selected map, following the same rules as the
        // opened-level setter.
        switch (selected_map)
        {
            case "Parasol":
                parasol_current_level = value;
                break;
            case "Spark":
                spark_current_level = value;
                break;
            case "Lormevan":
                lormevan_current_level = value;
                break;
        }

        return 1;
    }

    public void Set_current_coin(int coin)
    {
        // Finds the coin label the first time it is needed, then updates current_coin and the
        // label. current_coin is set before the label call, and a Coin_text must exist in the
        // scene for the label update.
        if (coin_text == null)
        {
            coin_text = FindObjectOfType<Coin_text>();
        }
        current_coin = coin;
        coin_text.Set_coin_text(coin);

    }


    public void All_load_lobby_data()
    {
        // Lobby load: saved progress through Load_save_datas, then the upgrade and soul code
        // managers when they exist, then the four seen lists into BattleStaticData.
        Load_save_datas();

        if (Infinite_upgrade_manager.instance != null)
        {
            Infinite_upgrade_manager.instance.Load_upgrade_datas();
        }

        if (Upgrade_soulcode_manager.instance != null)
        {
            Upgrade_soulcode_manager.instance.Soulcode_data_load();
            Upgrade_soulcode_manager.instance.Avatar_data_load();
        }

        #region seen data list load
        BattleStaticData.parasol_lv_clear_data_seen_list = ES3.Load<List<bool>>("Parasol_lv_clear_data_seen_list");
        BattleStaticData.spark_lv_clear_data_seen_list = ES3.Load<List<bool>>("Spark_lv_clear_data_seen_list");
        BattleStaticData.lormevan_lv_clear_data_seen_list = ES3.Load<List<bool>>("Lormevan_lv_clear_data_seen_list");
        BattleStaticData.valkyries_data_seen_list = ES3.Load<List<bool>>("Valkyries_data_seen_list");
        #endregion
    }

    public void All_Save_lobby_data()
    {
        // Mirror of All_load_lobby_data. It writes changed fields, lets the upgrade and soul code
        // managers save when they exist, and writes back the seen lists BattleStaticData currently
        // holds, which All_load_lobby_data fills.
        Save_new_datas();

        if (Infinite_upgrade_manager.instance != null)
        {
            Infinite_upgrade_manager.instance.Save_upgrade_datas();
        }

        if (Upgrade_soulcode_manager.instance != null)
        {
            Upgrade_soulcode_manager.instance.Soulcode_data_save();
            Upgrade_soulcode_manager.instance.Avatar_data_save();
        }
        #region seen data list save
        ES3.Save<List<bool>>("Parasol_lv_clear_data_seen_list", BattleStaticData.parasol_lv_clear_data_seen_list);
        ES3.Save<List<bool>>("Spark_lv_clear_data_seen_list", BattleStaticData.spark_lv_clear_data_seen_list);
        ES3.Save<List<bool>>("Lormevan_lv_clear_data_seen_list", BattleStaticData.lormevan_lv_clear_data_seen_list);
        ES3.Save<List<bool>>("Valkyries_data_seen_list", BattleStaticData.valkyries_data_seen_list);
        #endregion
    }

    public bool Is_test_device()
    {
        // True when the machine's SystemInfo.deviceName exactly matches an entry of
        // test_device_id. List.Contains uses ordinal string equality, so the match is
        // case-sensitive.
        return test_device_id.Contains(SystemInfo.deviceName);
    }
}
