/*
 * Runs one combat session of the survival mode as a scene singleton. It loads the encounter's wave
 * table, builds one object pool per enemy type, and then drives spawning, experience and
 * level-ups, reward and relic choices, boss entrances and the clear or game-over endings. Start
 * computes cumulative wave end times and per-wave spawn intervals. It then hands off to
 * CreatePoolAndStartGameCo, which waits for addressable assets, creates the pools and launches
 * GameTimer and Spawn_waves_coroutine. Each spawn goes through Get_next_spawn (a weighted pick
 * under per-type caps) and Find_next_spawn (pool fetch, setup and placement), and the enemy joins
 * active_enemies, the shared list that caps spawning, holds boss waves open and is pruned by
 * Destroy_enemy. Update turns gained experience into Level_up_coroutine, which pauses the game and
 * passes Select_rewards' list to Drop_rewards, and the player reference is only set once
 * Spawn_player_act_co has run on the engine's spawn event.
 */
using DarkTonic.MasterAudio;
using DamageNumbersPro;
using System.Collections.Generic;
using UnityEngine;
using MoreMountains.TopDownEngine;
using System.Collections;
using UnityEngine.Rendering.Universal;
using UnityEngine.Rendering;
using Dorsatra.Roguelike.Level;
using Dorsatra.Roguelike.TopDown_Custom;
using Dorsatra.Util;
using Dorsatra.Roguelike;
using System.Linq;
using PolyNav;
using System;
using MoreMountains.Tools;
using UnityEngine.UI;
using MoreMountains.Feedbacks;
using TMPro;
using MoreMountains.InventoryEngine;
using DG.Tweening;
using UnityEngine.U2D;
using UnityEngine.SceneManagement;
using PixelCrushers.DialogueSystem;
using NodeCanvas.BehaviourTrees;
using Newtonsoft.Json;

/// <summary>
/// Subclasses override the virtual steps (spawning, placement, rewards, boss handling), and
/// CreatePoolAndStartGameCo tells them apart by their runtime type. Listening to TopDownEngineEvent
/// lets it react to player spawn and player death through OnMMEvent.
/// </summary>
public class Infinity_mode_game_manager : MMMonoBehaviour, MMEventListener<TopDownEngineEvent>
{
    #region 変数
    // インスタンス
    public static Infinity_mode_game_manager instance;

    [MMInspectorGroup("SB 전용 아이콘", true, 10)]
    public SpriteAtlas AddonMainAtlas;
    /// <summary>
    /// When non-empty before Start, this replaces spawn_waves_name as the encounter to load, unless
    /// is_test is set or a WaveTestOptionManager exists.
    /// </summary>
    public string Scaled_waves_name
    {
        get => scaled_waves_name;
        set
        {
            scaled_waves_name = value;
        }
    }
    /// <summary>
    /// Returns the same list object as active_enemies, so callers see additions and removals as
    /// they happen rather than a snapshot.
    /// </summary>
    public List<Enemy_info> Active_enemies => active_enemies;

    public GameObject TutorialPopUpObject;
    [MMInspectorGroup("기본정보", true, 10)]
    public GameObject bouncyWall;
    public string exp_wave_name;
    /// <summary>
    /// Encounter id passed to C_Encounter_DT.GetEntity in Start. Destroy_enemy also compares it to
    /// a fixed wave-set name to allow a fourth boss relic drop.
    /// </summary>
    public string spawn_waves_name;
    protected string scaled_waves_name;
    /// <summary>
    /// Both security level fields are reloaded from the save inside Game_clear_coroutine, not
    /// carried over from security_level_at_start.
    /// </summary>
    public int global_opend_security_level;
    public int global_current_security_level;
    /// <summary>
    /// Shared phase flag. Spawning and the angle changer stop on Game_over, GameTimer stops on
    /// Game_over or Game_clear, and Boss_spawn_co holds its dialogue while this is Select_reward or
    /// Level_up.
    /// </summary>
    public Combat_state state;
    public string playlist_name;
    /// <summary>
    /// One spawn interval in seconds per wave, appended in wave order by Start and read by wave
    /// index in Spawn_waves_coroutine, so it must hold as many entries as the wave list.
    /// </summary>
    public List<float> intervals = new List<float>();
    public int maximum_time = 1800;
    public float spawn_point_offset = 300f;
    public float player_spawn_delay = 0.2f;
    public float player_spawn_vfx_y_offset = 0.2f;
    public DialogueDatabase combat_dialogue;
    [MMReadOnly]
    public int current_level = 1;
    /// <summary>
    /// Live enemies counted for maximum_enemy_count, for per-type caps in Get_next_spawn and for
    /// the boss waits. Entries are added on spawn and removed by Destroy_enemy, the kill helpers
    /// and the F2 debug key.
    /// </summary>
    public List<Enemy_info> active_enemies = new List<Enemy_info>();
    public List<Enemy_info> dummy_enemies = new List<Enemy_info>();
    public bool is_spawning = false;
    public bool is_use_progress_bar = true;
    public bool is_test = false;
    public bool is_boss_test = false;
    public Test_stage test_stage;
    public TextMeshProUGUI timer_text;
    protected GameObject player;
    public GameObject player_spawn_vfx;
    /// <summary>
    /// Experience toward the next level. Update compares it with goal_exp every frame and sets it
    /// back to zero on level-up, so any excess over the goal is not carried into the next level.
    /// </summary>
    public float current_exp = 0f;
    public float goal_exp;
    public string selected_map;
    [MMReadOnly]
    public float wave_timeStamp = 0f;
    [MMReadOnly]
    public int wave_num = 0;
    /// <summary>
    /// Stays 0 until Set_data_after_upgrade reads it after Apply_upgrade. It decides how many
    /// rewards Select_rewards draws and how many relic slots Show_boss_relics fills.
    /// </summary>
    private int slot_upgrade;
    public int current_run_ethereum = 0;
    protected int show_run_ethereum = 0;
    public GameObject clear_panel;
    public GameObject fail_panel;
    public MMProgressBar progress_bar;
    public MMProgressBar progress_glow_bar;
    /// <summary>
    /// Sum of non-boss wave durations computed in Start. It is the progress bar maximum, so boss
    /// waves add no length to the bar.
    /// </summary>
    protected float seconds_except_boss = 0;
    /// <summary>
    /// Seconds of progress shown on the bar, advanced by the current wave's spawn interval on each
    /// spawn tick of a non-boss wave, whether or not an enemy was actually spawned.
    /// </summary>
    protected float progress_count = 0;
    /// <summary>
    /// Cumulative end time of each wave in seconds since level load, leaving out boss durations; a
    /// boss wave repeats the previous wave's entry.
    /// </summary>
    protected float[] seconds_per_count;
    public float guide_close_time = 30f;
    public GameObject guide_panel;
    public GameObject guide_mk;
    public GameObject guide_pad;
    protected Vector2 screen_size;
    public TextMeshProUGUI level_text;
    /// <summary>
    /// When false, CreatePoolAndStartGameCo starts neither the timer nor the wave loop, and it
    /// adopts the Enemy-tagged objects already in the scene into active_enemies instead.
    /// </summary>
    public bool is_can_spawn = true;
    public float completeBuildAddSpawnOffset = 1.15f;
    /// <summary>
    /// While active_enemies holds this many or more, each spawn tick only advances the progress bar
    /// and waits.
    /// </summary>
    public int maximum_enemy_count = 150;
    public GameObject dead_curtain;
    public CanvasGroup[] ui_canvas_groups;
    public UnityEngine.UI.Image progress_clear_checker;
    public UnityEngine.Color[] progress_clear_colors;
    [System.NonSerialized]
    public GameObject last_selected_go;
    /// <summary>
    /// Assigned in Start only after the Setting_event check, so that check sees whatever value the
    /// field held before Start ran.
    /// </summary>
    protected bool is_prologue = false;
    public GameObject slash_screen;
    public GameObject prologue_end_splash;
    public C_Wave_template_DT current_wave;
    protected UnityEngine.Camera main_cam;
    [MMVector("Min", "Max")]
    public Vector2 base_ang_change_time_min_max = new Vector2(5, 10);
    protected bool is_tutorial = false;
    public Auto_aim_mode auto_aim_mode;
    protected TextMeshProUGUI notice_cheat;
    public CanvasGroup aim_guide;
    public GameObject mission_panel;
    public GameObject boss_warning_panel;
    public GameObject avatar_unlock_panel;
    public TextMeshProUGUI avatar_name_text;
    /// <summary>
    /// When set, Main_addon_reroll and Relic_reroll no longer decrement reroll_count; toggled by
    /// the F5 debug key.
    /// </summary>
    public bool is_infinite_reroll = false;
    /// <summary>
    /// The map's selected security level, loaded and capped in Start. Destroy_enemy uses it to
    /// decide which boss kills drop relics.
    /// </summary>
    public int security_level_at_start;
    protected Transform adamMap;
    protected Transform adamMapMask;
    protected GameObject adamSpaceInstall;
    public Transform AdamMap => adamMap;
    public Transform AdamMapMask => adamMapMask;
    /// <summary>
    /// Run time that GameTimer accumulates in fixed 0.03 s steps. waveTimeOnTimeScale stops
    /// accumulating while isBossWave is set.
    /// </summary>
    protected float timeOnTimeScale;
    public float TimeOnTimeScale => timeOnTimeScale;
    protected float waveTimeOnTimeScale;

    /// <summary>
    /// Debug flag toggled by the 6 key; while set, Gain_exp ignores all experience.
    /// </summary>
    protected bool isLevelSkip;
    /// <summary>
    /// Set by Play_game_over_glitch. Trigger_game_end_event waits on it before raising Game_end.
    /// </summary>
    protected bool isOnEndEvent;
    protected bool isHUDOn = true;
    protected WaitForSeconds popUpTerm = new WaitForSeconds(0.2f);

    #endregion 변수
    #region Awake - start
    /// <summary>
    /// Runs before Start and caches children by fixed names. Relic_pool and AdamSpaceInstall are
    /// dereferenced at once, so they must exist, and the CompleteCanvas lookup expects this object
    /// to sit two levels below its parent canvas.
    /// </summary>
    protected virtual void Awake()
    {
        // 인스턴스
        instance = this;

        // 페이드 아웃
        MMFadeInEvent.Trigger(0f);

        // 대사 데이터베이스
        DialogueManager.instance.databaseManager.defaultDatabase = combat_dialogue;
        // Resetting with KeepAllLoaded makes the combat database the default while keeping the
        // databases that are already loaded.
        DialogueManager.instance.databaseManager.Reset(DatabaseResetOptions.KeepAllLoaded);

        // 대사 데이터 로드
        Infinity_mode_data_manager.Instance.Load_dialogue_state();
        // Applies the saved Language key to the dialogue system once DialogueManager.instance is
        // available.
        StartCoroutine(Diaolgue_system_set_language_co());
        Infinity_mode_data_manager.Instance.Check_all_data();

        // 어시스트 에임
        auto_aim_mode = ES3.Load<Auto_aim_mode>("Auto_aim_mode");

        // 테스트 용
        notice_cheat = GUIManager.Instance.transform.Find("Canvas").Find("Notice_cheat").GetComponent<TextMeshProUGUI>();
        relicPool = transform.Find("Relic_pool").GetComponent<MMSimpleObjectPooler>();

        // Removing before adding keeps a single subscription of this handler if Awake runs again
        // on this object; OnDisable removes it as well.
        Application.wantsToQuit -= Cloud_save_before_exit;
        Application.wantsToQuit += Cloud_save_before_exit;

        // SpaceBurger
        adamMap = transform.Find("AdamSpaceMap");
        adamMapMask = transform.Find("AdamSpaceSpriteMask");
        adamSpaceInstall = transform.Find("AdamSpaceInstall").gameObject;

        // missionCompletePanel is resolved relative to this object's grandparent, so the manager
        // must stay under the same canvas hierarchy.
        missionCompletePanel = transform.parent.parent.Find("CompleteCanvas").gameObject;
    }
    /// <summary>
    /// Handler for Application.wantsToQuit, where returning false cancels the quit. On the first
    /// quit while logged in it starts Close_game_save and cancels. The callback sets
    /// is_cloud_saved_before_quit and calls Application.Quit again, which re-enters here and now
    /// returns true. When not logged in, or once the flag is set, the quit goes ahead at once.
    /// </summary>
    public bool Cloud_save_before_exit()
    {
        if (!is_cloud_saved_before_quit)
        {
            if (Steam_complete_manager.Instance.Is_steam_logined())
            {
                Steam_complete_manager.Instance.Close_game_save((complete, hasError) =>
                {
                    // Both outcomes set the flag and quit, so a failed save still lets the game
                    // close instead of cancelling the quit again.
                    if (!hasError)
                    {
                        is_cloud_saved_before_quit = true;
                        Application.Quit();
                        return;
                    }
                    is_cloud_saved_before_quit = true;
                    Application.Quit();
                });
                return false;
            }
            return true;
        }
        return true;
    }
    private bool is_cloud_saved_before_quit = false;
    /// <summary>
    /// Reads the run settings from the save, caps the security level, sets the first experience
    /// goal and precomputes wave timing and spawn intervals. Only then does it hand the encounter
    /// to CreatePoolAndStartGameCo; intervals and seconds_per_count must be complete before that
    /// coroutine starts spawning.
    /// </summary>
    protected virtual void Start()
    {
        Infinity_mode_data_manager.instance.Game_setting();
        selected_map = ES3.Load<string>("Selected_map");

        // The key is built from the map name, for example Parasol_security_level, and the same
        // pattern is used for the opened level and the clear quests.
        security_level_at_start = ES3.Load<int>($"{selected_map}_security_level");

        var parasal_questState = ES3.Load<QuestState>("Get_secret_parasol");
        var spark_questState = ES3.Load<QuestState>("Get_secret_spark");
        var lormevan_questState = ES3.Load<QuestState>("Get_secret_lormevan");

        // Both results of this condition are 15, so the cap is 15 whatever the three quest states.
        // A stored level above it is lowered and written back to both the current and the opened
        // key.
        int allow_levelCap = (parasal_questState == QuestState.Failure
                    && spark_questState == QuestState.Failure
                    && lormevan_questState == QuestState.Failure) ? 15 : 15;

        if (security_level_at_start > allow_levelCap)
        {
            security_level_at_start = allow_levelCap;
            ES3.Save($"{selected_map}_security_level", allow_levelCap);
            ES3.Save($"{selected_map}_opened_security_level", allow_levelCap);
        }

        // expVolume starts at the saved SFX volume and is lowered by 2 on each level-up in Update.
        expMaxVolume = ES3.Load<float>("SFX_volume");
        expVolume = expMaxVolume;
        Infinity_mode_data_manager.Instance.Sound_setting();

        // Restores normal time if the clock was left at zero while the engine does not consider
        // the game paused.
        if (Time.timeScale <= 0 && !GameManager.Instance.Paused)
        {
            Time.timeScale = 1;
        }

        main_cam = Camera.main;
        // The screen size is cached once here, and the spawn point helpers use this cached size
        // afterwards.
        screen_size.x = Screen.width;
        screen_size.y = Screen.height;

        if (!is_prologue)
        {
            Setting_event.Trigger(Setting_type.Security);
        }


        // goal_exp comes from index current_level, which starts at 1, so index 0 of the table
        // never serves as a goal. With an empty table, goal_exp keeps its serialized value.
        exp_table = Security_level_manager.Instance.modified_exps;
        if (exp_table.Count > 0)
        {
            goal_exp = exp_table[current_level];

            if (exp_bar != null)
            {
                exp_bar.UpdateBar(0f, 0f, exp_table[current_level]);
            }
            if (exp_glow_bar != null)
            {
                exp_glow_bar.UpdateBar(0f, 0f, exp_table[current_level]);
            }
        }

        progress_clear_checker.color = progress_clear_colors[0];
        StartCoroutine(Change_spawn_base_ang_co());
        is_prologue = Addon_manager.instance.gameVersion == Addon_manager.AddonNum.Prologue_4;


        // 테스트 웨이브
        if (!string.IsNullOrEmpty(scaled_waves_name) && !is_test && WaveTestOptionManager.Instance == null)
        {
            // Only a plain run takes the scaled wave set; test modes keep the inspector's
            // spawn_waves_name.
            spawn_waves_name = scaled_waves_name;
        }

        /// 기존 로직
        var encounter = C_Encounter_DT.GetEntity(spawn_waves_name);
        C_Spawn_waves_DT waves = encounter.F_dt_spawn_waves;
        List<float> middle_boss_timestamp = new List<float>();
        seconds_per_count = new float[waves.F_dt_waves.Count];
        // Example with durations 60 and 60, then a boss wave, then 60: seconds_per_count becomes
        // 60, 120, 120, 180, middle_boss_timestamp holds 120, and seconds_except_boss ends at 180.
        for (int i = 0; i < waves.F_dt_waves.Count; i++)
        {
            if (waves.F_dt_waves[i].F_e_wave_types.Contains(Wave_type.Boss) == false)
            {
                seconds_except_boss += waves.F_dt_waves[i].F_f_wave_duration;
            }
            else
            {
                middle_boss_timestamp.Add(seconds_except_boss);
            }
            seconds_per_count[i] = seconds_except_boss;
        }
        Debug.Log("Total wave Seconds " + seconds_except_boss);
        int boss_count = 0;
        for (int i = 0; i < waves.F_dt_waves.Count; i++)
        {
            if (waves.F_dt_waves[i].F_e_wave_types.Contains(Wave_type.Boss))
            {
                boss_count++;
            }
            // F_f_spawn_interval_max is treated as the base interval and turned into a rate so the
            // security bonuses can scale it. Example: a 2 s base with a 1.25 bonus gives 0.5 ×
            // 1.25 = 0.625 per second, and the stored interval becomes 1.6 s; a bonus above 1
            // shortens the interval.
            float base_interval = 1 / waves.F_dt_waves[i].F_f_spawn_interval_max;
            float spawn_count = waves.F_dt_waves[i].F_f_spawn_interval_max;

            base_interval *= Infinity_mode_data_manager.Instance.security_variables.enemies_spawn_interval_bonus.Value;
            // Waves from index 14 onward also multiply the last-spawn bonus into the rate.
            if (i >= 14)
            {
                base_interval *= Infinity_mode_data_manager.instance.security_variables.enemies_last_spawn_interval_bonus.Value;
            }

            float next_spawn_interval = 1 / base_interval;
            intervals.Add(next_spawn_interval);
        }

        // 시간 게이지 보스 연출
        if (Progress_action_manager.instance != null)
        {
            // The gate icons receive the number of boss waves minus one, the total non-boss
            // seconds and the bar positions where boss waves sit.
            Progress_action_manager.instance.Set_gate_icons(middle_boss_timestamp.Count - 1, seconds_except_boss, middle_boss_timestamp, true);
        }

        // ********** 적 spawn 주기 타입 **********
        // 웨이브
        use_wave_spawn_interval = true;

        // The coroutine waits for assets before anything spawns, so Start returns before any enemy
        // exists.
        StartCoroutine(CreatePoolAndStartGameCo(encounter));


        string language_code = Infinity_mode_data_manager.instance.Return_language_code(Settings_static_data.lang);
        // Switches the dialogue language only when the settings language differs from the one
        // already active.
        if (!language_code.Equals(DialogueManager.instance.displaySettings.localizationSettings.language))
        {
            DialogueManager.instance.SetLanguage(language_code);
        }


    }
    /// <summary>
    /// Advances the run clock by a fixed 0.03 per scaled wait, so it stands still while the time
    /// scale is zero. Each wait can last a little longer than 0.03 s, so the shown time can trail
    /// real play time. It ends once the state is Game_over or Game_clear.
    /// </summary>
    private IEnumerator GameTimer()
    {
        float delta_time = 0.03f;
        // One cached WaitForSeconds is reused for every tick instead of allocating a new one each
        // time.
        WaitForSeconds deltaTimeWFS = new WaitForSeconds(delta_time);
        while (state != Combat_state.Game_over && state != Combat_state.Game_clear)
        {
            yield return deltaTimeWFS;
            timeOnTimeScale += delta_time;
            if (isBossWave == false)
            {
                waveTimeOnTimeScale += delta_time;
            }
            timer_text.text = MMTime.FloatToTimeString(timeOnTimeScale, false, true, true);
        }
    }
    /// <summary>
    /// Makes sure the enemy assets are loaded, builds the pools, starts the level intro, and then
    /// starts either the spawning loop or the adoption of pre-placed enemies. After that it fades
    /// in, sets up music and the guide, and checks for an avatar unlock.
    /// </summary>
    IEnumerator CreatePoolAndStartGameCo(C_Encounter_DT encounter)
    {
        // 이미 로딩 중이면 로드 요청 없이 완료만 대기
        if (!AddressableDataManager.Instance.IsLoading && AddressableDataManager.Instance.MonsterHandleCount == 0)
        {
            // The asset label follows the runtime subclass: Lormevan_map_manager and
            // Defense_map_game_manager get their own labels, and any other manager uses the
            // Parasol label.
            if ((this as Lormevan_map_manager) != null)
            {
                AddressableDataManager.Instance.LoadObjects(AddressableDataManager.Instance.LormevanLoadLabel);

            }
            else if ((this as Defense_map_game_manager) != null)
            {
                AddressableDataManager.Instance.LoadObjects(AddressableDataManager.Instance.SparkLoadLabel);
            }
            else
            {
                AddressableDataManager.Instance.LoadObjects(AddressableDataManager.Instance.ParasolLoadLabel);
            }
        }
        while (!AddressableDataManager.Instance.LoadSuccess)
            yield return null;

        // The pools must exist before Spawn_waves_coroutine starts, because Find_next_spawn looks
        // them up by child name.
        CreateEnemyPools(encounter.F_dt_enemy_set.F_dt_enemies);

        // Scene Intro 시작
        LevelManager.instance.LevelStart();
        if (is_can_spawn)
        {
            StartCoroutine(GameTimer());
            StartCoroutine(Spawn_waves_coroutine(encounter));
        }
        else
        {
            // Pre-placed enemies found by tag go straight into active_enemies, so the boss and cap
            // logic counts them like spawned ones.
            GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
            for (int i = 0; i < enemies.Length; i++)
            {
                active_enemies.Add(enemies[i].GetComponent<Enemy_info>());
            }
        }


        // 페이드 아웃
        MMFadeOutEvent.Trigger(0.4f);



        StartCoroutine(Close_guide_panel());
        if (level_text != null)
        {
            level_text.text = current_level.ToString();
        }

        MasterAudio.ChangePlaylistByName(playlist_name, true);
        MasterAudio.RestartPlaylist();

        // slot_upgrade is filled in later, once Apply_upgrade has finished during the player spawn
        // sequence.
        StartCoroutine(Set_data_after_upgrade());

        // The unlock check runs the condition delegate stored under the avatar key. It fires once,
        // because the saved lock flag is cleared and the name is added to the unlocked list.
        if (Avatar_condition_data.avatar_open_conditions["Mech_mouse"]())
        {
            if (ES3.Load<bool>("Mech_mouse_locked") && !Avatar_condition_data.unlocked_avatar_list.Contains("Mech_mouse"))
            {
                ES3.Save("Mech_mouse_locked", false);

                Open_avatar_unlock_notice("Mech_mouse");
                Avatar_condition_data.unlocked_avatar_list.Add("Mech_mouse");
            }

        }
    }
    /// <summary>
    /// Waits until DialogueManager.instance exists, then applies the language code for the saved
    /// Language setting.
    /// </summary>
    IEnumerator Diaolgue_system_set_language_co()
    {
        while (DialogueManager.instance == null)
        {
            yield return null;
        }
        DialogueManager.instance.SetLanguage(Infinity_mode_data_manager.Instance.Return_language_code(ES3.Load<string>("Language")));
    }
    #endregion Awake - start

    protected float spawn_custom_timer_for_skipwave = 0;
    /// <summary>
    /// Wave index the F7 debug key has skipped to; it only moves forward.
    /// </summary>
    protected int cheat_index_for_skipwave = 0;
    [MMInspectorGroup("Test", true, 13)]
    public TextMeshProUGUI debug_text;
    public GameObject debug_panel;
    /// <summary>
    /// Concatenation of every captured error, rebuilt by HandleLog and shown in the debug panel by
    /// F8.
    /// </summary>
    private string myLog;
    private BoxCollider2D _playerCollider;
    private Queue myLogQueue = new Queue();
    private Enemy_info[] info_setters;
    #region 테스트 - 업데이트
    /// <summary>
    /// Each frame handles the aim toggle, the debug keys on listed test devices, level-up detection
    /// and closing the pause menu.
    /// </summary>
    protected virtual void Update()
    {

        // The toggle reads the saved mode rather than the field. None switches to Full and Full
        // switches to None; any other mode is forced to None and shows no notice text.
        if (Input.GetButtonDown("Change_aim"))
        {
            if (GameManager.Instance.Paused)
            {
                return;
            }
            // Killing running tweens first keeps an earlier fade from overriding the new notice.
            notice_cheat.DOKill();
            aim_guide.DOKill();

            notice_cheat.color = new Color(1f, 1f, 1f, 0f);
            aim_guide.alpha = 0;

            if (player != null)
            {
                var current = ES3.Load<Auto_aim_mode>("Auto_aim_mode");
                if (current == Auto_aim_mode.None)
                {
                    auto_aim_mode = Auto_aim_mode.Full;

                    ES3.Save("Auto_aim_mode", Auto_aim_mode.Full);
                    Setting_event.Trigger(Setting_type.Auto_aim);
                    notice_cheat.text = Infinity_mode_data_manager.Instance.Get_localized_text("System_text_DT", "Turn_on_auto");
                }
                else if (current == Auto_aim_mode.Full)
                {

                    auto_aim_mode = Auto_aim_mode.None;
                    ES3.Save("Auto_aim_mode", Auto_aim_mode.None);
                    Setting_event.Trigger(Setting_type.Auto_aim);
                    notice_cheat.text = Infinity_mode_data_manager.Instance.Get_localized_text("System_text_DT", "Turn_off_auto");

                }
                else
                {
                    auto_aim_mode = Auto_aim_mode.None;
                    ES3.Save("Auto_aim_mode", Auto_aim_mode.None);
                    Setting_event.Trigger(Setting_type.Auto_aim);
                }

                notice_cheat.color = Color.white;
                aim_guide.alpha = 1;
                // SetUpdate(true) makes the fades ignore the time scale, so they still play while
                // the game is paused.
                aim_guide.GetComponent<CanvasGroup>().DOFade(0f, 4f).SetUpdate(true);
                notice_cheat.DOColor(new Color(1f, 1f, 1f, 0f), 2f)
                    .SetUpdate(true);

                Infinity_mode_data_manager.Instance.Set_auto_aim(player);
            }

        }
        // The debug keys work only when the device name appears in test_device_id. The else-if
        // chain handles at most one of them per frame.
        if (Infinity_mode_data_manager.Instance.test_device_id.Contains(SystemInfo.deviceName))
        {
            if (Input.GetKeyDown(KeyCode.F1))
            {
                // F1 toggles the player's damage immunity and flashes the result in the notice
                // text.
                if (player.GetComponent<Health>().ImmuneToDamage)
                {
                    player.GetComponent<Health>().ImmuneToDamage = false;
                    notice_cheat.text = "캐릭터 무적해제";
                }
                else
                {
                    player.GetComponent<Health>().ImmuneToDamage = true;
                    notice_cheat.text = "캐릭터 무적";
                }
                notice_cheat.DOKill();

                notice_cheat.color = Color.white;
                notice_cheat.DOColor(new Color(1f, 1f, 1f, 0f), 2f)
                    .SetUpdate(true);
            }
            else if (Input.GetKeyDown(KeyCode.F2))
            {
                // F2 kills every boss it finds. The boss with id TweenBoss is instead destroyed
                // outright along with its ranger and melee parts, which are first taken out of
                // active_enemies so they no longer count toward the boss waits.
                Enemy_info[] enemies = FindObjectsOfType<Enemy_info>();
                for (int i = 0; i < enemies.Length; i++)
                {
                    if (enemies[i].type == Enemy_tag.Boss)
                    {
                        if (enemies[i].enemy_id == "TweenBoss")
                        {
                            Tween_Boss_Manager tweenBoss = enemies[i].GetComponent<Tween_Boss_Manager>();
                            active_enemies.Remove(tweenBoss.ranger.GetComponent<Enemy_info>());
                            active_enemies.Remove(tweenBoss.melee.GetComponent<Enemy_info>());
                            Destroy(tweenBoss.ranger);
                            Destroy(tweenBoss.melee);
                            Destroy(enemies[i].gameObject);

                        }
                        else
                        {
                            enemies[i].GetComponent<Health>().Kill(); //보스 킬타이밍
                        }
                    }
                }
            }
            else if (Input.GetKeyDown(KeyCode.F3))
            {
                // F3 deals 100 damage to the object tagged Core and does nothing when there is
                // none.
                GameObject core = GameObject.FindGameObjectWithTag("Core");
                if (core == null)
                {
                    return;
                }
                core.GetComponent<Health>().Damage(100, gameObject, 0, 0f, Vector3.zero, false);
            }
            else if (Input.GetKeyDown(KeyCode.F4))
            {
                notice_cheat.text = "플레이어 킬";
                notice_cheat.DOKill();
                notice_cheat.color = Color.white;
                notice_cheat.DOColor(new Color(1f, 1f, 1f, 0f), 2f)
                    .SetUpdate(true);
                player.GetComponent<Health>().Kill();

            }
            else if (Input.GetKeyDown(KeyCode.F5))
            {
                is_infinite_reroll = !is_infinite_reroll;
                if (is_infinite_reroll)
                {
                    notice_cheat.text = "새로고침 무한 가능";
                }
                else
                {
                    notice_cheat.text = "새로고침 무한 해제";
                }
                notice_cheat.DOKill();
                notice_cheat.color = Color.white;
                notice_cheat.DOColor(new Color(1f, 1f, 1f, 0f), 2f)
                    .SetUpdate(true);
            }
            else if (Input.GetKeyDown(KeyCode.F7))
            {
                if (cheat_index_for_skipwave < seconds_per_count.Length - 1) // 마지막 웨이브는 보스 웨이브이기에 포텐큐브 생성해버림.
                {
                    Destroy_all_enemies(true);
                    cheat_index_for_skipwave++;
                    // This only moves the progress bar to the target wave's end; the spawn loop
                    // itself still follows Time.timeSinceLevelLoad.
                    progress_count = seconds_per_count[cheat_index_for_skipwave];
                    spawn_custom_timer_for_skipwave = seconds_per_count[cheat_index_for_skipwave];
                }
            }
            else if (Input.GetKeyDown(KeyCode.F6))
            {
                // F6 adds a full goal's worth of experience, so the next Update starts a level-up.
                current_exp += exp_table[current_level];
            }
            else if (Input.GetKeyDown(KeyCode.F8))
            {
                debug_text.text = myLog;
                if (debug_panel.gameObject.activeInHierarchy)
                {
                    debug_panel.gameObject.SetActive(false);
                }
                else
                {
                    debug_panel.gameObject.SetActive(true);
                }
            }
            else if (Input.GetKeyDown(KeyCode.F9))
            {
                debug_text.text = "보스 데미지";
                Enemy_info[] enemies = FindObjectsOfType<Enemy_info>();
                for (int i = 0; i < enemies.Length; i++)
                {
                    if (enemies[i].type == Enemy_tag.Boss)
                    {
                        enemies[i].GetComponent<Health>().Damage(5000, gameObject, 0, 0f, Vector3.zero, false);
                    }
                }
            }
            else if (Input.GetKeyDown(KeyCode.Alpha6))
            {
                // The 6 key toggles isLevelSkip, and Gain_exp ignores experience while it is set.
                isLevelSkip = !isLevelSkip;
                debug_text.text = isLevelSkip ? "Level skip" : "Leveling";
            }
            else if (Input.GetKeyDown(KeyCode.Alpha7))
            {
                // The 7 key shows or hides the HUD and buff panel through the same methods the
                // conversation events use.
                isHUDOn = !isHUDOn;
                debug_text.text = isHUDOn ? "HUD On" : "HUD Off";
                if (isHUDOn)
                {
                    HUD_set_on(null);
                }
                else
                {
                    HUD_set_off(null);
                }
            }
            else if (Input.GetKeyDown(KeyCode.Alpha8))
            {
                debug_text.text = "Super Dodge";
                CombatFomulas.Add_dodge_percentage_modifier(100);
            }
            else if (Input.GetKeyDown(KeyCode.F11))
            {
                // F11 marks Ending_fake and Lormevan_episode_01 through Lormevan_episode_09 as
                // Active in the save.
                QuestState[] lormevanEpisodeDatas = new QuestState[10];
                ES3.Save("Ending_fake", QuestState.Active);
                for (int i = 1; i < lormevanEpisodeDatas.Length; i++)
                {
                    ES3.Save($"Lormevan_episode_0{i}", QuestState.Active);
                }
            }
            else if (Input.GetKeyDown(KeyCode.F12))
            {
                DialogueManager.StartConversation("Adam");
            }

        }

        // 레벨업 시작 코루틴
        if (current_exp >= goal_exp)
        {
            if (state == Combat_state.Game_clear || state == Combat_state.Game_over)
            {
                return;
            }
            // Each level-up lowers the EXP bus by 2 points; from 100, the tenth level-up leaves it
            // at 80, applied as 0.8.
            expVolume += -2f;
            MasterAudio.SetBusVolumeByName("EXP", expVolume * 0.01f);
            StartCoroutine(Level_up_coroutine());
            current_level++;
            current_exp = 0;
            if (level_text != null)
            {
                level_text.text = current_level.ToString();
            }

            Roguelike_character_event.Trigger(Roguelike_character_event_type.Level_up);

            // Past the last table entry, goal_exp keeps its old value and Gain_exp stops adding
            // experience.
            if (exp_table.Count > current_level)
            {
                goal_exp = exp_table[current_level];
            }
        }

        if (GUIManager.Instance.PauseScreen.activeSelf)
        {
            if (Input.GetButtonDown("Close_panel"))
                GameManager.Instance.UnPause(PauseMethods.PauseMenu);
        }
    }
    /// <summary>
    /// Subscribed in OnEnable only on test devices. An error adds one entry and an exception adds
    /// the message plus the stack trace, and myLog is then rebuilt from every queued entry. All
    /// other log types are ignored.
    /// </summary>
    void HandleLog(string logString, string stackTrace, LogType type)
    {
        switch (type)
        {
            case LogType.Error:
                myLog = logString;
                string newString = "\n [" + type + "] : " + myLog;
                myLogQueue.Enqueue(newString);
                myLog = string.Empty;
                foreach (string mylog in myLogQueue)
                {
                    myLog += mylog;
                }
                break;
            case LogType.Exception:
                myLog = logString;
                string newString1 = "\n [" + type + "] : " + myLog;
                myLogQueue.Enqueue(newString1);
                newString1 = "\n" + stackTrace;
                myLogQueue.Enqueue(newString1);
                myLog = string.Empty;
                foreach (string mylog in myLogQueue)
                {
                    myLog += mylog;
                }
                break;
        }
    }
    #endregion 테스트 - 업데이트
    #region 레벨업
    /// <summary>
    /// Waits until time has started and the game manager has finished unfreezing, then pauses
    /// without a menu and replays the level-up effect. It picks the rewards, plays a sound and
    /// waits in real time, shows the addon tutorial conversation when due, and finally opens the
    /// reward panel through Drop_rewards.
    /// </summary>
    protected virtual IEnumerator Level_up_coroutine()
    {
        while (Time.time <= 0)
        {
            yield return null;
        }
        // The as-cast expects GameManager.Instance to be a Roguelike_gameManager.
        while ((GameManager.Instance as Roguelike_gameManager).Is_unfreezing)
        {
            yield return null;
        }
        if (!GameManager.Instance.Paused)
        {
            (GameManager.Instance as Roguelike_gameManager).Pause(pauseMethod: PauseMethods.NoPause);
        }
        // Navigation events are switched on so a controller can move between the reward buttons.
        if (!UnityEngine.EventSystems.EventSystem.current.sendNavigationEvents)
        {
            UnityEngine.EventSystems.EventSystem.current.sendNavigationEvents = true;
        }
        Transform levelup_vfx = player.transform.Find("Level_up_vfx");
        // Turning the effect off and on again restarts it even if it was still playing.
        levelup_vfx.gameObject.SetActive(false);
        levelup_vfx.gameObject.SetActive(true);
        // Rewards are picked before the sound so the blacksmith case can use the longer weapon
        // upgrade effect and place the helper next to the player.
        List<Reward_type> selected_reward = Select_rewards();
        state = Combat_state.Select_reward;
        if (selected_reward.Contains(Reward_type.Black_smith))
        {
            MasterAudio.PlaySoundAndForget("LevelUp_weapon");
            dodo_level_up.transform.position = player.transform.position + Vector3.right * 4f;
            dodo_level_up.SetActive(true);
            // Real-time waits are needed here because the game was paused above.
            yield return new WaitForSecondsRealtime(weapon_up_vfx_time);
        }
        else
        {
            MasterAudio.PlaySoundAndForget("LevelUp_addon");
            yield return new WaitForSecondsRealtime(level_up_vfx_time);
        }

        // 가이드대사
        if (QuestLog.GetQuestState("Tutorial_addon") == QuestState.Success)
        {
            DialogueManager.StartConversation("Dodo_Parasol_Tutorial");
            while (DialogueManager.instance.IsConversationActive)
            {
                yield return null;
            }
            QuestLog.SetQuestState("Tutorial_addon", QuestState.Failure);
        }
        Drop_rewards(selected_reward);
    }

    /// <summary>
    /// Drives the saturation of the first Volume's ColorAdjustments from 0 toward -100 over time
    /// seconds of scaled time.
    /// </summary>
    protected virtual IEnumerator Color_saturation(float time)
    {
        ColorAdjustments result;
        FindObjectOfType<Volume>().profile.TryGet(out result);

        for (float timer = 0; timer < time; timer += Time.deltaTime)
        {
            result.saturation.value = Mathf.Lerp(0, -100, timer / time);
            yield return null;
        }
    }
    #endregion 레벨업
    #region 적 소환 조정 로직
    /// <summary>
    /// Picks a point just outside the screen and converts it to world space. Axis 0 uses the left
    /// or right edge at a random height, axis 1 the bottom or top edge at a random width, and axis
    /// 2 a corner; each chosen coordinate is then pushed spawn_point_offset pixels further out.
    /// Example: on a 1920-wide screen, picking the right edge gives x = 1920 + 300 = 2220.
    /// </summary>
    protected virtual Vector2 Get_spawn_point()
    {
        // The integer overload excludes the maximum, so axis is 0, 1 or 2.
        int axis = UnityEngine.Random.Range(0, 3);
        float x = 0;
        float y = 0;
        float rate = UnityEngine.Random.value;
        switch (axis)
        {
            case 0:
                if (rate > 0.5f)
                {
                    x = screen_size.x;
                }
                y = UnityEngine.Random.Range(0, screen_size.y);
                if (x > screen_size.x * 0.5f)
                {
                    x += spawn_point_offset;
                }
                else
                {
                    x -= spawn_point_offset;
                }
                break;

            case 1:
                if (rate > 0.5f)
                {
                    y = screen_size.y;
                }
                x = UnityEngine.Random.Range(0, screen_size.x);
                if (y > screen_size.x * 0.5f)
                {
                    y += spawn_point_offset;
                }
                else
                {
                    y -= spawn_point_offset;
                }
                break;
            case 2:
                float x_rate = UnityEngine.Random.value;
                float y_rate = UnityEngine.Random.value;
                if (x_rate > 0.5f)
                {
                    x = screen_size.x;
                }
                if (y_rate > 0.5f)
                {
                    y = screen_size.y;
                }
                if (x > screen_size.x * 0.5f)
                {
                    x += spawn_point_offset;
                }
                else
                {
                    x -= spawn_point_offset;
                }
                if (y > screen_size.x * 0.5f)
                {
                    y += spawn_point_offset;
                }
                else
                {
                    y -= spawn_point_offset;
                }
                break;
        }
        return main_cam.ScreenToWorldPoint(new Vector3(x, y));
    }

    /// <summary>
    /// Moves a pooled enemy to an offset around a base point and, when scrolling is on, speeds it
    /// toward the screen. Scrollable enemies use the base angle plus a random offset from the
    /// wave's angle range at spawn_around_distance, while non-scrollable ones use the base angle
    /// alone at y_spawn_offset_max. The offset is then clamped on each axis to the x and y limits.
    /// </summary>
    public virtual void Place_enemy(GameObject target)
    {
        Enemy_info info = target.GetComponent<Enemy_info>();
        if (info == null)
        {
            return;
        }
        Vector3 temp_pos;
        // An object tagged Player must exist even when the fixed spawn base is used.
        Transform player_tf = GameObject.FindGameObjectWithTag("Player").transform;
        // Example: angle 90 with an angle range of (0, 0) and a distance of 10 rotates up
        // counterclockwise to (-10, 0). The modulo keeps sums above 360 within one turn.
        temp_pos = Quaternion.AngleAxis((angle + UnityEngine.Random.Range(spawn_ang_min_max.x, spawn_ang_min_max.y)) % 360, Vector3.forward) * Vector2.up * spawn_around_distance;
        if (!info.is_scrollable)
        {
            temp_pos = Quaternion.AngleAxis(angle, Vector3.forward) * Vector2.up * y_spawn_offset_max;
        }

        temp_pos.x = Mathf.Clamp(temp_pos.x, -x_spawn_offset_max, x_spawn_offset_max);
        temp_pos.y = Mathf.Clamp(temp_pos.y, -y_spawn_offset_max, y_spawn_offset_max);
        // With is_use_fixed_spawn_base the offset is measured from this manager's position;
        // otherwise it is measured from the player.
        if (is_use_fixed_spawn_base)
        {
            target.transform.position = transform.position + temp_pos;
        }
        else
        {
            target.transform.position = player_tf.transform.position + temp_pos;
        }

        if (is_scroll)
        {
            // This condition reduces to any cluster unit or any non-boss enemy.
            if (info.gameObject.CompareTag("Cluster_unit") || (!info.gameObject.CompareTag("Cluster_unit") && info.type != Enemy_tag.Boss))
            {
                Speed_up_join_screen(info.transform);
            }
        }
    }

    /// <summary>
    /// Also starts the exp orb guide popup once. Until Game_over, it picks a new base angle in [0,
    /// 360) after each random wait within base_ang_change_time_min_max. The waits use scaled time,
    /// so angle changes pause while the game is paused.
    /// </summary>
    protected virtual IEnumerator Change_spawn_base_ang_co()
    {
        StartCoroutine(PopUp_expOrbGuide());
        while (state != Combat_state.Game_over)
        {
            angle = UnityEngine.Random.Range(0f, 360f);
            yield return new WaitForSeconds(UnityEngine.Random.Range(base_ang_change_time_min_max.x, base_ang_change_time_min_max.y));
        }
    }

    // viewport상에 존재하는가?
    public virtual bool Check_in_viewport(Transform target)
    {
        // Bounds are strict, so a target exactly on a screen edge counts as outside.
        Vector3 viewportPoint = main_cam.WorldToViewportPoint(target.position);
        if (viewportPoint.x < 1f && viewportPoint.x > 0)
        {
            if (viewportPoint.y < 1f && viewportPoint.y > 0)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// distance widens the accepted range on every side; for example, 0.1 accepts viewport
    /// coordinates from -0.1 to 1.1.
    /// </summary>
    public virtual bool Check_in_viewport(Transform target, float distance)
    {
        Vector3 viewportPoint = main_cam.WorldToViewportPoint(target.position);
        if (viewportPoint.x < 1f + distance && viewportPoint.x > 0 - distance)
        {
            if (viewportPoint.y < 1f + distance && viewportPoint.y > 0 - distance)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Returns pixel coordinates without converting them to world space, unlike the overload below.
    /// </summary>
    public virtual Vector2 Return_random_point_viewport()
    {
        return new Vector2(UnityEngine.Random.Range(0, screen_size.x), UnityEngine.Random.Range(0, screen_size.y));
    }

    public virtual Vector2 Return_random_point_viewport(Vector2 offset)
    {
        // Keeps the point offset pixels away from each screen edge before converting it to world
        // space.
        Vector2 temp = new Vector2(UnityEngine.Random.Range(0 + offset.x, screen_size.x - offset.x), UnityEngine.Random.Range(0 + offset.y, screen_size.y - offset.y));
        temp = main_cam.ScreenToWorldPoint(temp);
        return temp;
    }

    /// <summary>
    /// Viewport margin that Speed_up_for_join_screen uses to decide that an enemy has reached the
    /// screen.
    /// </summary>
    public float viewport_offset;
    /// <summary>
    /// Per-axis limits that Place_enemy clamps spawn offsets to; the y limit is also the spawn
    /// distance for non-scrollable enemies.
    /// </summary>
    public float y_spawn_offset_max;
    public float x_spawn_offset_max;
    /// <summary>
    /// Temporary walk speed for enemies that are still off screen.
    /// </summary>
    public float speed_out_screen;
    /// <summary>
    /// Sets the enemy's walk speed to speed_out_screen until it comes within viewport_offset of the
    /// view, then restores it. The is_speed_up flag on Enemy_info stops a second coroutine for the
    /// same enemy, and the wait on activeSelf covers enemies that are placed before they are
    /// activated.
    /// </summary>
    protected virtual IEnumerator Speed_up_for_join_screen(Transform target)
    {
        Enemy_info enemy = target.GetComponent<Enemy_info>();
        if (enemy.is_speed_up)
            yield break;
        enemy.is_speed_up = true;
        while (!target.gameObject.activeSelf)
        {
            yield return null;
        }
        Transform player = GameObject.FindGameObjectWithTag("Player").transform;
        float origin_walk_speed;
        if (target.gameObject.CompareTag("Cluster_unit"))
        {
            // GetComponentsInChildren returns the root's own Enemy_info first, so cluster members
            // start at index 1, and a cluster needs at least one child Enemy_info.
            Enemy_info[] info_setters = target.GetComponentsInChildren<Enemy_info>();
            // Every member is later restored to this first member's original speed, not to its
            // own.
            origin_walk_speed = info_setters[1].GetComponent<CharacterMovement>().WalkSpeed;
            for (int i = 1; i < info_setters.Length; i++)
            {
                CharacterMovement cluster_movement = info_setters[i].GetComponent<CharacterMovement>();
                cluster_movement.WalkSpeed = speed_out_screen;
                cluster_movement.ResetSpeed();
            }

            bool is_approached = false;
            // The boost ends as soon as any one member is inside the margin, or when the cluster
            // is deactivated.
            while (target.gameObject.activeSelf && !is_approached)
            {
                for (int i = 1; i < info_setters.Length; i++)
                {
                    if (Check_in_viewport(info_setters[i].transform, viewport_offset))
                    {
                        is_approached = true;
                    }
                }
                yield return null;
            }

            for (int i = 1; i < info_setters.Length; i++)
            {
                CharacterMovement cluster_movement = info_setters[i].GetComponent<CharacterMovement>();
                cluster_movement.WalkSpeed = origin_walk_speed;
                cluster_movement.ResetSpeed();
            }
        }
        else
        {
            CharacterMovement movement = target.GetComponent<CharacterMovement>();
            origin_walk_speed = movement.WalkSpeed;
            movement.WalkSpeed = speed_out_screen;
            movement.ResetSpeed();
            while (target.gameObject.activeSelf && !Check_in_viewport(target, viewport_offset))
            {
                yield return null;
            }
            movement.WalkSpeed = origin_walk_speed;
            movement.ResetSpeed();
        }
        enemy.is_speed_up = false;

    }

    /// <summary>
    /// Public entry point, so other components can start the coroutine on this manager.
    /// </summary>
    public virtual void Speed_up_join_screen(Transform target)
    {
        StartCoroutine(Speed_up_for_join_screen(target));
    }

    protected virtual IEnumerator Close_guide_panel()
    {
        // Waits in real time, so the guide closes after guide_close_time even while paused.
        yield return new WaitForSecondsRealtime(guide_close_time);
        guide_panel.GetComponent<CanvasGroup>().DOFade(0, 0.5f);
    }

    /// <summary>
    /// Starts the bombing event for the whole wave duration when the wave is tagged Bombing.
    /// </summary>
    protected virtual void Check_wave_event(C_Wave_template_DT wave)
    {

        if (wave.F_e_wave_types.Contains(Wave_type.Bombing))
        {
            Wave_event_manager.instance.Bombing_event(wave.F_f_wave_duration);
        }
    }
    #endregion
    /// <summary>
    /// Shows the exp orb popup for 4 s of scaled time when Addon_manager has one assigned.
    /// </summary>
    public virtual IEnumerator PopUp_expOrbGuide()
    {
        if (Addon_manager.instance.ExpOrbPopUpUi)
        {
            float timer = 0;
            Addon_manager.instance.ExpOrbPopUpUi.SetActive(true);
            while (timer < 4f)
            {
                timer += Time.deltaTime;
                yield return null;
            }
            Addon_manager.instance.ExpOrbPopUpUi.SetActive(false);
        }
    }
    #region 적 소환
    protected Dictionary<string, int> elite_count_dic = new Dictionary<string, int>();
    /// <summary>
    /// Remaining elite allowance per wave template object. It is seeded from F_i_elite_whole_num
    /// the first time Get_next_spawn sees that template, decremented on each elite pick, and not
    /// cleared between waves.
    /// </summary>
    private Dictionary<C_Wave_template_DT, int> wave_elite_max_dic = new Dictionary<C_Wave_template_DT, int>();
    public bool is_scroll = true;
    /// <summary>
    /// Every boss spawned this run, in spawn order; Destroy_enemy uses its count to decide relic
    /// drops.
    /// </summary>
    public List<Enemy_info> boss_infos = new List<Enemy_info>();
    public float boss_spawn_wait_time = 5f; // 소환스타일 남는 시간
    protected Boss_fence current_boss_fence;
    protected bool endSetEnemyPool;
    /// <summary>
    /// True from the moment a boss spawns until the next wave begins; GameTimer stops wave time
    /// while it is set.
    /// </summary>
    protected bool isBossWave;
    /// <summary>
    /// Runs every wave in order. Each wave waits its start delay, fires its events, and spawns on
    /// its interval until the scene time reaches the wave's cumulative end time, while a full field
    /// only advances the progress bar. A boss spawn ends the wave's loop, after which the coroutine
    /// waits for active_enemies to empty. After the last wave it records analytics, waits for the
    /// final boss to die, event-kills the rest and calls Game_clear.
    /// </summary>
    protected virtual IEnumerator Spawn_waves_coroutine(C_Encounter_DT encounter)
    {
        // When the encounter has a single spawn template but no wave set, a copy of the Default
        // wave set is attached so there are waves to run.
        if (encounter.F_dt_spawn_waves == null && encounter.F_dt_spawn != null)
        {
            C_Spawn_waves_DT clone_wave = C_Spawn_waves_DT.GetEntity("Default").Duplicate() as C_Spawn_waves_DT;
            encounter.F_dt_spawn_waves = clone_wave;
        }
        C_Spawn_waves_DT waves = encounter.F_dt_spawn_waves;
        var length = waves.F_dt_waves.Count;
        is_spawning = true;
        int boss_count = 0;

        for (int i = 0; i < waves.F_dt_waves.Count; i++)
        {
            if (state == Combat_state.Game_over)
            {
                break;
            }
            isBossWave = false;
            current_wave = waves.F_dt_waves[i];
            encounter.F_i_current_wave_num = i;
            wave_num = i;
            spawn_ang_min_max = current_wave.F_v_spawn_ang_min_max;
            // The start delay uses scaled time, so it pauses along with the game.
            yield return new WaitForSeconds(current_wave.F_f_start_delay);
            // F_dt_spawn is the template Get_next_spawn reads, so it is switched before the first
            // spawn of this wave.
            encounter.F_dt_spawn = current_wave;
            String[] wave_enemys = new string[encounter.F_dt_spawn.F_h_spawn_enemies.Keys.Count];
            encounter.F_dt_spawn.F_h_spawn_enemies.Keys.CopyTo(wave_enemys, 0);

            // 웨이브 이벤트 체크
            Check_wave_event(current_wave);

            // The end time is measured against time since level load, so delays, earlier waves and
            // boss fights all count toward it; a wave whose end time has already passed spawns
            // nothing.
            while (Time.timeSinceLevelLoad < seconds_per_count[i])
            {
                if (state == Combat_state.Game_over)
                {
                    break;
                }

                float next_spawn_interval = intervals[i];

                // At the cap, the tick still advances the progress bar by one interval and waits,
                // so the bar keeps pace with time.
                if (active_enemies.Count >= maximum_enemy_count)
                {
                    if (is_use_progress_bar && !current_wave.F_e_wave_types.Contains(Wave_type.Boss))
                    {
                        progress_count += next_spawn_interval;
                        if (progress_bar != null)
                        {
                            progress_bar.SetBar(progress_count, 0, seconds_except_boss);
                        }
                        if (progress_glow_bar != null)
                        {
                            progress_glow_bar.SetBar(progress_count, 0, seconds_except_boss);
                        }
                    }
                    yield return new WaitForSeconds(next_spawn_interval);
                    continue;
                }


                GameObject boss = null;
                // F_i_per_spawn_count enemies are drawn per tick; a null draw, when nothing is
                // eligible, just skips that slot.
                for (int j = 0; j < current_wave.F_i_per_spawn_count; j++)
                {
                    GameObject spawned_enemy = Find_next_spawn(encounter);
                    if (spawned_enemy != null)
                    {
                        Enemy_info info = spawned_enemy.GetComponent<Enemy_info>();

                        // 보스 특수 소환
                        if (info.type == Enemy_tag.Boss)
                        {
                            // A boss is positioned while still inactive. The loop then waits up to
                            // boss_spawn_wait_time for the field to clear before its entrance
                            // starts.
                            spawned_enemy.transform.position = Get_boss_spawn_point(info.enemy_id, spawned_enemy);
                            yield return StartCoroutine(Boss_wait_co());
                            Boss_spawn(spawned_enemy.transform, current_wave.F_f_wave_duration);
                            boss_infos.Add(info);

                            boss_count++;
                            isBossWave = true;
                            boss = spawned_enemy;
                        }
                        else
                        {
                            spawned_enemy.SetActive(true);
                        }
                        // Bosses and normal enemies both go into active_enemies, so the boss keeps
                        // the end-of-wave wait open until it is destroyed.
                        active_enemies.Add(info);
                    }
                    // Enemies of a batch appear one per frame.
                    yield return null;
                }
                if (isBossWave)
                {
                    // After a boss entrance the loop waits and then stops, so this wave spawns
                    // nothing further.
                    yield return new WaitForSeconds(boss_spawn_wait_time);
                    break;
                }

                if (is_use_progress_bar && !current_wave.F_e_wave_types.Contains(Wave_type.Boss))
                {
                    progress_count += next_spawn_interval;
                    if (progress_bar != null)
                    {
                        progress_bar.SetBar(progress_count, 0, seconds_except_boss);
                    }
                    if (progress_glow_bar != null)
                    {
                        progress_glow_bar.SetBar(progress_count, 0, seconds_except_boss);
                    }
                }

                yield return new WaitForSeconds(next_spawn_interval);

            }
            #region 보스세기

            // 혹시 BOSS가 있다면, 보스가 끝날때까지 기다림.
            if (isBossWave)
            {
                // The extra 5 s runs first; after that, any enemy still in active_enemies, boss or
                // not, keeps the wave from ending.
                yield return new WaitForSeconds(5f);
                while (true)
                {
                    if (active_enemies.Count == 0)
                    {
                        break;
                    }
                    yield return null;
                }
            }
            #endregion 보스세기

            // Elite bookkeeping keyed by name is reset per wave; the per-template allowance is
            // not.
            elite_count_dic.Clear();
        }

        Infinity_mode_data_manager.Instance.Save_dialogue_state();

        // The bar is filled completely once all waves are done.
        progress_bar.SetBar(seconds_except_boss, 0, seconds_except_boss);
        is_spawning = false;
        // Analytics are recorded whether the loop finished normally or broke out on game over.
        Record_session_end_data();
        if (!is_can_spawn)
        {
            yield break;
        }

        if (Damage_meter_manager.instance != null)
        {
            Damage_meter_manager.instance.battle_end = true;
        }

        if (state != Combat_state.Game_over)
        {
            GameObject boss = null;
            // The last boss found is the one waited on. With no boss but other enemies left, the
            // first enemy found is passed to Game_clear, which waits for its hacked time.
            Enemy_info[] enemies = FindObjectsOfType<Enemy_info>();
            Character lastboss = null;
            for (int i = 0; i < enemies.Length; i++)
            {
                if (enemies[i].type == Enemy_tag.Boss)
                {
                    lastboss = enemies[i].GetComponent<Character>();
                }
            }
            if (lastboss != null)
            {
                boss = lastboss.gameObject;
                // Polls the boss's condition every frame until it is Dead, then kills the
                // remaining tagged enemies one per frame.
                while (lastboss.ConditionState.CurrentState != CharacterStates.CharacterConditions.Dead)
                {
                    yield return null;
                }
                GameObject[] remainingEnemies = GameObject.FindGameObjectsWithTag("Enemy");
                yield return StartCoroutine(Event_kill_all_enemies(remainingEnemies));
            }
            else if (enemies.Length > 0)
            {
                boss = enemies[0].gameObject;
                GameObject[] remainingEnemies = GameObject.FindGameObjectsWithTag("Enemy");
                yield return StartCoroutine(Event_kill_all_enemies(remainingEnemies));
            }
            Game_clear(boss);
        }
    }

    /// <summary>
    /// Waits for isOnEndEvent from the game-over sequence, then clears the enemy cache and raises
    /// Game_end.
    /// </summary>
    public IEnumerator Trigger_game_end_event()
    {
        while (!isOnEndEvent)
        {
            yield return null;
        }
        EnemyCachingManager.enemyInfos.Clear();
        Roguelike_character_event.Trigger(Roguelike_character_event_type.Game_end);
    }
    /// <summary>
    /// Without a boss it waits 80 s; with one, it waits until the boss's health falls to 80% of its
    /// value at the start, for example from 1000 to 800. Unless the run is already lost, it then
    /// swaps the death screen for the prologue splash, plays the closing conversation and flashes
    /// the slash screen. Finally it kills the player with destroy-on-death after 3 s and plays the
    /// conversation again before the splash fades in.
    /// </summary>
    protected virtual IEnumerator Prologue_end_coroutine(GameObject boss)
    {
        if (boss == null)
        {
            yield return new WaitForSeconds(80);
        }
        else
        {
            Health hp = boss.GetComponent<Health>();
            int target_hp = (int)(hp.CurrentHealth * 0.8f);
            while (hp.CurrentHealth > target_hp)
            {
                yield return null;
            }
        }

        if (state == Combat_state.Game_over)
        {
            yield break;
        }

        if (prologue_end_splash != null)
        {
            GUIManager.Instance.DeathScreen = prologue_end_splash;
        }
        DialogueManager.instance.StartConversation("Tutorial_last_boss");
        // One frame passes so the conversation is active before polling begins.
        yield return null;

        while (DialogueManager.instance.isConversationActive)
        {
            yield return null;
        }

        slash_screen.SetActive(true);
        yield return new WaitForSeconds(0.58f);
        slash_screen.SetActive(false);

        TopDown_custom_health player_hp = player.GetComponent<TopDown_custom_health>();
        player_hp.DestroyOnDeath = true;
        player_hp.DelayBeforeDestruction = 3f;
        player_hp.Damage(10000, gameObject, 0, 1f, Vector3.zero, false);
        yield return new WaitForSeconds(3);

        DialogueManager.instance.StartConversation("Tutorial_last_boss");

        StartCoroutine(Prologue_end_splash_co());
    }
    /// <summary>
    /// Fades in the splash in unscaled time once the current conversation ends.
    /// </summary>
    protected virtual IEnumerator Prologue_end_splash_co()
    {
        yield return null;

        while (DialogueManager.instance.isConversationActive)
        {
            yield return null;
        }
        prologue_end_splash.GetComponent<CanvasGroup>().DOFade(1, 1).SetUpdate(true);
    }
    /// <summary>
    /// Marks the run as cleared and makes the player immune so nothing after the clear can kill
    /// them, then announces LevelComplete before the clear sequence starts.
    /// </summary>
    protected virtual void Game_clear(GameObject last_one)
    {
        state = Combat_state.Game_clear;
        player.GetComponent<Health>().ImmuneToDamage = true;
        TopDownEngineEvent.Trigger(TopDownEngineEventTypes.LevelComplete, null);

        StartCoroutine(Game_clear_coroutine(last_one));
    }
    /// <summary>
    /// Disables input, waits for the last enemy's hacked time and 2 s of real time, then updates
    /// the saved progress for the map. It shows the clear panel, or the prologue splash, on a
    /// paused screen, updates the ending and episode quests, and waits for a key press to return to
    /// the lobby.
    /// </summary>
    protected virtual IEnumerator Game_clear_coroutine(GameObject last_one)
    {
        progress_clear_checker.color = progress_clear_colors[1];
        TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon.transform.localRotation = Quaternion.identity;
        FindObjectOfType<Pause_during_conversation_custom>().Set_topdown_Input(false);
        TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon.transform.localRotation = Quaternion.identity;
        if (last_one != null)
        {
            yield return new WaitForSeconds(last_one.GetComponent<Enemy_info>().enemy_hacked_time);
        }

        yield return new WaitForSecondsRealtime(2f);

        string selected_map = ES3.Load<string>("Selected_map");

        // Both levels are read from the save here, not taken from security_level_at_start.
        global_opend_security_level = ES3.Load<int>($"{selected_map}_opened_security_level");
        global_current_security_level = ES3.Load<int>($"{selected_map}_security_level");

        if (!is_prologue)
        {
            // If the opened key was never written, both keys start at 1 in the save; the locals
            // loaded above keep their earlier values.
            if (!ES3.KeyExists(selected_map + "_opened_security_level"))
            {
                ES3.Save($"{selected_map}_opened_security_level", 1);
                ES3.Save($"{selected_map}_security_level", 1);
            }

            // For opened levels below 5, an Active clear quest for that level is turned into
            // Success.
            if (global_opend_security_level < 5)
            {
                var QuestData = ES3.Load<QuestState>($"{selected_map}_clear_{global_opend_security_level}");
                if (QuestData == QuestState.Active)
                {
                    ES3.Save($"{selected_map}_clear_{global_opend_security_level}", QuestState.Success);
                }
            }

            // Clearing the highest opened level unlocks the next one. Example: opened 3 and
            // current 3 records a first clear for 3, takes security_revenue_values[2] as
            // first-clear coins and saves both keys as 4. Replaying a lower level changes neither
            // key.
            if (global_opend_security_level == global_current_security_level)
            {
                ES3.Save($"{selected_map}_security_level_{global_opend_security_level}_first_clear", true);
                int value = Damage_meter_manager.instance.security_revenue_values[global_current_security_level - 1];

                Damage_meter_manager.instance.security_first_clear_coin_value = value;

                ES3.Save($"{selected_map}_opened_security_level", global_opend_security_level + 1);
                ES3.Save($"{selected_map}_security_level", global_opend_security_level + 1);
            }


            // Clearing while level 6 is the opened level completes the map's secret quest if it is
            // Active, and may unlock the Maid avatar once.
            if (global_opend_security_level == 6)
            {
                // The key uses the lower-cased map name, for example Get_secret_parasol, the same
                // keys Start reads.
                var QuestData = ES3.Load<QuestState>($"Get_secret_{selected_map.ToLower()}");
                if (QuestData == QuestState.Active)
                {
                    if (Avatar_condition_data.avatar_open_conditions["Maid"]())
                    {
                        if (ES3.Load<bool>("Maid_locked") && !Avatar_condition_data.unlocked_avatar_list.Contains("Maid"))
                        {
                            ES3.Save("Maid_locked", false);

                            Open_avatar_unlock_notice("Maid");
                            Avatar_condition_data.unlocked_avatar_list.Add("Maid");

                        }
                    }

                    ES3.Save($"Get_secret_{selected_map.ToLower()}", QuestState.Success);
                }
            }

            if (ES3.Load<QuestState>("First_clear_any_map") == QuestState.Active)
            {
                ES3.Save("First_clear_any_map", QuestState.Success);
            }
        }

        // 게임 종료 화면 및 상점 이동

        if (!is_prologue)
        {
            clear_panel.SetActive(true);
        }
        else
        {
            // The prologue ends on its splash with gold granted and the game paused, and it skips
            // the normal clear panel and key wait.
            prologue_end_splash.SetActive(true);
            prologue_end_splash.GetComponent<CanvasGroup>().DOFade(1, 1).SetUpdate(true);
            Damage_meter_manager.instance.Prologue_end_get_gold();
            GameManager.Instance.Pause(PauseMethods.PauseMenu);
            Cursor.visible = true;
            yield break;
        }
        Cursor.visible = true;
        GameManager.Instance.Pause(PauseMethods.PauseMenu);
        yield return new WaitForSecondsRealtime(4f);
        TextMeshProUGUI temp = clear_panel.transform.Find("Press_any_key_text").GetComponent<TextMeshProUGUI>();
        temp.color = new Color(1, 1, 1, 0);
        temp.gameObject.SetActive(true);
        temp.DOColor(Color.white, 1f).SetEase(Ease.Linear).SetUpdate(true);


        // Read after the save above, so the current map's value already includes this clear's
        // unlock.
        int lormevan_data = ES3.Load<int>($"Lormevan_opened_security_level");
        int spark_data = ES3.Load<int>($"Spark_opened_security_level");
        int parasol_data = ES3.Load<int>($"Parasol_opened_security_level");
        QuestState fake_ending_data = ES3.Load<QuestState>("Ending_fake");
        QuestState[] lormevan_episode_data = new QuestState[8];
        // Loads Lormevan_episode_02 through Lormevan_episode_09 into indices 0 to 7.
        for (int i = 2; i < lormevan_episode_data.Length + 2; i++)
        {
            string questName = $"Lormevan_episode_0{i}";
            lormevan_episode_data[i - 2] = ES3.Load<QuestState>(questName);
        }

        int fake_ending_condition = fake_ending_condition_level + 1; // 페이크 엔딩 필요조건

        // With fake_ending_condition_level at 6 the threshold is 7, so all three maps need level 7
        // opened, which the first clear of level 6 produces.
        bool is_max_clear = lormevan_data >= fake_ending_condition && spark_data >= fake_ending_condition && parasol_data >= fake_ending_condition;


        if (is_max_clear)
        {
            if (fake_ending_data == QuestState.Active)
            {
                ES3.Save("Ending_fake", QuestState.Success);
            }
        }

        // Example: Lormevan opened at 9 gives selectedMap_Level 8. Index 8 - 6 - 1 = 1 holds
        // Lormevan_episode_03, and if that quest is not Active, Lormevan_episode_03 is saved as
        // Success.
        int selectedMap_Level = lormevan_data - 1;
        if (selected_map == "Lormevan")
        {
            if (selectedMap_Level > fake_ending_condition_level && selectedMap_Level - fake_ending_condition_level - 1 < lormevan_episode_data.Length)
            {
                if (lormevan_episode_data[selectedMap_Level - fake_ending_condition_level - 1] != QuestState.Active)
                {
                    ES3.Save($"Lormevan_episode_0{selectedMap_Level - fake_ending_condition_level + 1}", QuestState.Success);
                }
            }
        }

        StartCoroutine(Game_end_input_co());
    }
    /// <summary>
    /// Waits for any key, cloud-saves when logged in, and copies the whole save to Back_up.es3. It
    /// then loads the lobby through the loading scene and releases the addressable assets.
    /// </summary>
    protected IEnumerator Game_end_input_co()
    {
        bool is_end = false;
        while (!is_end)
        {
            if (Input.anyKey)
            {
                is_end = true;
            }
            yield return null;
        }
        if (Steam_complete_manager.Instance.Is_steam_logined())
        {
            Steam_complete_manager.Instance.Cloud_save(null);
        }
        ES3.SaveRaw(ES3.LoadRawString(), "Back_up.es3");
        MMSceneLoadingManager.LoadScene("Lobby_scene", "Loading_scene");
        AddressableDataManager.Instance.ReleaseAssets();
    }
    // 몹 생성 부분
    protected virtual GameObject Find_next_spawn(C_Encounter_DT encounter)
    {
        C_Spawn_DT selected_spawn = Get_next_spawn(encounter);
        List<C_Enemy_DT> setted_enemies = encounter.F_dt_enemy_set.F_dt_enemies;
        if (selected_spawn == null)
        {
            return null;
        }
        if (selected_spawn.F_dt_enemy == null)
        {
            string enemy_type = selected_spawn.F_dt_enemy.F_name;
            int index = 0;
            int loopCount = setted_enemies.Count;
            C_Enemy_DT temp = C_Enemy_DT.GetEntity(enemy_type);
            while (temp == null && index < loopCount)
            {
                temp = C_Enemy_DT.GetEntity(setted_enemies[UnityEngine.Random.Range(0, setted_enemies.Count)].F_name);
                index++;
            }

            if (index >= loopCount)
            {
                return null;
            }
            selected_spawn.F_dt_enemy = temp.Duplicate() as C_Enemy_DT;
        }

        C_Enemy_DT selected_enemy = selected_spawn.F_dt_enemy;
        Vector2 spawn_offset = new Vector2(UnityEngine.Random.Range(-3f, 3f), UnityEngine.Random.Range(-3f, 3f));

        // The child name must match the one CreateEnemyPools built from F_name plus _pool.
        var pooler = transform.Find(selected_enemy.F_name + "_pool").GetComponent<MMSimpleObjectPooler>();
        GameObject enemy_instance = pooler.GetPooledGameObject();
        if (!enemy_instance.tag.Equals("Cluster_unit"))
        {
            // A single enemy gets the entry's data and the spawn type from the entry.
            enemy_instance.GetComponent<Enemy_info>().Set_info(selected_enemy, selected_spawn.F_e_spawn_enemy_type);
        }
        else
        {
            Enemy_info[] setters = enemy_instance.GetComponentsInChildren<Enemy_info>();
            for (int i = 0; i < setters.Length; i++)
            {
                var enemyData = C_Enemy_DT.GetEntity(setters[i].enemy_id);
                // Each cluster member is set up as Normal, using data looked up by its own
                // enemy_id.
                setters[i].Set_info(enemyData, Enemy_tag.Normal);
            }
        }
        if (enemy_instance != null)
        {
            Place_enemy(enemy_instance);
        }

        if (!enemy_instance.tag.Equals("Cluster_unit"))
        {
            // Reviving resets the health of a reused pool instance before it is activated again.
            enemy_instance.GetComponent<Health>().Revive();
        }
        else
        {
            Health[] healths = enemy_instance.GetComponentsInChildren<Health>();
            foreach (Health health in healths)
            {
                health.Revive();
            }
        }
        return enemy_instance;
    }

    /// <summary>
    /// Builds a weighted picker from the current wave's spawn table on every call. Infinite-spawn
    /// entries always join with their wave weight. Other normal entries join only while fewer of
    /// that enemy are alive than its cap, or when the cap is 0, and elite entries join while the
    /// wave's remaining elite allowance is above zero. It returns null when nothing qualifies.
    /// </summary>
    protected virtual C_Spawn_DT Get_next_spawn(C_Encounter_DT encounter)
    {
        C_Spawn_DT selected_spawn = null;

        var spawnPicker = new WeightedRandomPicker<C_Spawn_DT>();

        C_Wave_template_DT current = encounter.F_dt_spawn;

        String[] wave_enemys = new string[current.F_h_spawn_enemies.Keys.Count];
        current.F_h_spawn_enemies.Keys.CopyTo(wave_enemys, 0);

        int cap = 0;
        for (int i = 0; i < wave_enemys.Length; i++)
        {
            C_Spawn_DT spawn_data = C_Spawn_DT.GetEntity(wave_enemys[i]);
            string enemy_name = spawn_data.F_dt_enemy.F_name;
            C_Enemy_DT enemy_data = C_Enemy_DT.GetEntity(enemy_name);
            if (spawn_data.F_b_infnite_spawns)
            {
                spawnPicker.Add(spawn_data, (double)(float)current.F_h_spawn_enemies[wave_enemys[i]]);
                continue;
            }
            else //무한스폰 체크
            {
                int enemy_count = 0;
                if (enemy_data.F_e_enemy_type != Enemy_tag.Elite)
                {
                    // Counts the live enemies of this type by name. An entry with no info gets it
                    // filled in from enemy_id, but it is counted only from the next call, since
                    // data still holds the null it read.
                    for (int j = 0; j < active_enemies.Count; j++)
                    {
                        var data = active_enemies[j].info;
                        if (data == null)
                        {
                            active_enemies[j].info = C_Enemy_DT.GetEntity(active_enemies[j].enemy_id);
                        }

                        if (data != null && data.F_name.Equals(enemy_data.F_name))
                        {
                            enemy_count++;
                        }
                    }
                    // A per-wave override in F_h_enemy_large_cap takes priority over the enemy's
                    // own F_i_large_unit_cap. Example: a cap of 5 with 5 alive excludes the entry,
                    // while a cap of 0 means no limit.
                    cap = current.F_h_enemy_large_cap != null && current.F_h_enemy_large_cap.ContainsKey(enemy_name) ? (int)current.F_h_enemy_large_cap[enemy_name] : enemy_data.F_i_large_unit_cap;
                    if (enemy_count < cap)
                    {
                        spawnPicker.Add(spawn_data, (double)(float)current.F_h_spawn_enemies[wave_enemys[i]]);
                    }
                    else if (cap == 0)
                    {
                        spawnPicker.Add(spawn_data, (double)(float)current.F_h_spawn_enemies[wave_enemys[i]]);
                    }
                }
                else if (enemy_data.F_e_enemy_type == Enemy_tag.Elite)
                {
                    // The allowance is seeded only on the first visit for this template object and
                    // then persists across calls.
                    if (wave_elite_max_dic.ContainsKey(current) == false)
                        wave_elite_max_dic.Add(current, current.F_i_elite_whole_num);

                    cap = wave_elite_max_dic[current];
                    // enemy_count stays 0 on the elite branch, so this test is whether any of the
                    // allowance remains.
                    if (enemy_count < cap)
                    {
                        spawnPicker.Add(spawn_data, (double)(float)current.F_h_spawn_enemies[wave_enemys[i]]);
                    }

                }
            }

        }
        if (selected_spawn != null)
            return selected_spawn;

        if (spawnPicker.Count == 0)
            return null;

        C_Spawn_DT selected = spawnPicker.GetRandomPick();

        // Picking an elite uses up one unit of the allowance; with 2 to start, after two elite
        // picks no elite entry qualifies for that template again.
        if (selected.F_dt_enemy.F_e_enemy_type == Enemy_tag.Elite)
        {
            cap = wave_elite_max_dic[current] - 1;
            wave_elite_max_dic[current] = cap;
        }

        return selected;
    }

    /// <summary>
    /// Creates one EnemySimpleObjectPooler child per enemy in the set, sized by the enemy's
    /// capacity and pool size and filled at once from the loaded prefab. Boss entries switch to a
    /// _hard prefab when the map's matching upgrade flag is on. The map's three boss names are
    /// checked in order as first middle boss, second middle boss and final boss.
    /// </summary>
    protected void CreateEnemyPools(List<C_Enemy_DT> setted_enemies)
    {
        int boss_count = 0;
        bool is_first_middleBoss_upgrade = false;
        bool is_second_middleBoss_upgrade = false;
        bool is_finalBoss_upgrade = false;
        // Map names other than these three leave every upgrade flag false.
        switch (selected_map)
        {
            case "Parasol":
                is_first_middleBoss_upgrade = Security_level_manager.Instance.is_parasol_first_middleBoss_upgrade;
                is_second_middleBoss_upgrade = Security_level_manager.Instance.is_parasol_second_middleBoss_upgrade;
                is_finalBoss_upgrade = Security_level_manager.Instance.is_parasol_finalBoss_upgrade;
                break;
            case "Spark":
                is_first_middleBoss_upgrade = Security_level_manager.Instance.is_spark_first_middleBoss_upgrade;
                is_second_middleBoss_upgrade = Security_level_manager.Instance.is_spark_second_middleBoss_upgrade;
                is_finalBoss_upgrade = Security_level_manager.Instance.is_spark_finalBoss_upgrade;
                break;
            case "Lormevan":
                is_first_middleBoss_upgrade = Security_level_manager.Instance.is_Lormevan_first_middleBoss_upgrade;
                is_second_middleBoss_upgrade = Security_level_manager.Instance.is_Lormevan_second_middleBoss_upgrade;
                is_finalBoss_upgrade = Security_level_manager.Instance.is_Lormevan_finalBoss_upgrade;
                break;
        }

        // 테스트 옵션의 보스 하드모드
        bool is_test_hard = WaveTestOptionManager.Instance != null && WaveTestOptionManager.Instance.isBossHardMode;
        bool first_hard = WaveTestOptionManager.Instance == null ? is_first_middleBoss_upgrade : is_first_middleBoss_upgrade | is_test_hard;
        bool second_hard = WaveTestOptionManager.Instance == null ? is_second_middleBoss_upgrade : is_second_middleBoss_upgrade | is_test_hard;
        bool final_hard = WaveTestOptionManager.Instance == null ? is_finalBoss_upgrade : is_finalBoss_upgrade | is_test_hard;

        for (int i = 0; i < setted_enemies.Count; i++)
        {
            string enemy_type = setted_enemies[i].F_e_enemy_type.ToString();
            string prefab_name = setted_enemies[i].F_s_prefab_name;
            if (enemy_type.Equals("Boss"))
            {
                if (first_hard && prefab_name.Equals(EnemyCachingManager.bossNameLists[selected_map][0]))
                {
                    enemy_type = $"{enemy_type}/Hard";
                    prefab_name = $"{prefab_name}_hard";
                }
                else if (second_hard && prefab_name.Equals(EnemyCachingManager.bossNameLists[selected_map][1]))
                {
                    enemy_type = $"{enemy_type}/Hard";
                    prefab_name = $"{prefab_name}_hard";
                }
                else if (final_hard && prefab_name.Equals(EnemyCachingManager.bossNameLists[selected_map][2]))
                {
                    enemy_type = $"{enemy_type}/Hard";
                    prefab_name = $"{prefab_name}_hard";
                }
                boss_count++;
            }
            EnemyCachingManager.enemyInfos.Clear();
            // The prefab must already be loaded under this name; for hard variants the name
            // includes the _hard suffix.
            GameObject prefab = AddressableDataManager.Instance.GetLoadedObject(prefab_name);
            GameObject pool_object = new GameObject($"{setted_enemies[i].F_name}_pool");
            EnemySimpleObjectPooler pooler = pool_object.AddComponent<EnemySimpleObjectPooler>();
            pooler.GameObjectToPool = prefab;
            pooler.Capacity = setted_enemies[i].F_i_pool_capacity;
            pooler.PoolSize = setted_enemies[i].F_i_pool_size;
            pooler.FillObjectPool();
            // Parenting the pool under this manager is what lets Find_next_spawn find it through
            // transform.Find.
            pool_object.transform.parent = transform;
        }
    }


    /// <summary>
    /// Handles a dying enemy once: anything not in active_enemies is ignored, which also blocks a
    /// second call for the same enemy. A boss may drop a relic, hides the boss UI, fires its
    /// achievement and slay quest, restores the music and progress panel, and kills all minions. A
    /// summon drops nothing, and any other enemy drops an exp gem sized by its exp value.
    /// </summary>
    public virtual void Destroy_enemy(Enemy_info enemy)
    {
        if (active_enemies.Contains(enemy) == false)
        {
            return;
        }
        switch (enemy.type)
        {
            case Enemy_tag.Boss:
                #region 해금 소환

                // The first three bosses drop relics, and a fourth drops one only at start level
                // 15 or in the NewWave_adam wave set. boss_infos already includes this boss,
                // because it is added at spawn.
                if (boss_infos.Count < 3 || (boss_infos.Count == 3 && (boss_infos.Count >= 3 && security_level_at_start == 15 || spawn_waves_name.Equals("NewWave_adam"))))
                {
                    bool is_special_boss = false;
                    // At start level 1 the first boss, and at start level 2 the second boss, drop
                    // no relic, except on Lormevan.
                    if (boss_infos.Count == 1 && security_level_at_start == 1 || boss_infos.Count == 2 && security_level_at_start == 2)
                    {
                        is_special_boss = true;
                    }
                    if (selected_map.Equals("Lormevan"))
                    {
                        is_special_boss = false;
                    }

                    if (is_special_boss == false)
                    {
                        Spawn_boss_reward(enemy.transform.position);
                    }
                }
                #endregion 해금 소환

                boss_description.gameObject.SetActive(false);
                boss_profile_parent.SetActive(false);
                // 업적 전용
                Check_first_kill_achievement(enemy.enemy_id);
                // 조사 끝 전용
                QuestLog.SetQuestState($"{enemy.enemy_id}_slay", QuestState.Success);
                MasterAudio.StartPlaylistOnClip(playlist_name, "Base_bgm");
                // Moves the progress panel back to the position saved in Boss_spawn, so a boss
                // must pass through Boss_spawn before it is destroyed here.
                progress_bar.transform.parent.GetComponent<RectTransform>().DOLocalMoveY(origin_progress_pos.y, progress_panel_down_time);
                Boss_kill_minions();
                break;
            case Enemy_tag.Summon:
                break;
            default:
                // 상태에 따른 보석(돈) 드랍
                GameObject currency = null;

                // Tier choice by the add_exp_table thresholds. Example with thresholds 5 and 20:
                // exp 3 uses pool 0, exp 10 uses pool 1 and exp 50 uses pool 2.
                if (enemy.info.F_f_exp <= add_exp_table[0])
                {
                    currency = exp_currency_pools[0].GetPooledGameObject();
                }

                else if (enemy.info.F_f_exp > add_exp_table[0] && enemy.info.F_f_exp <= add_exp_table[1])
                {
                    currency = exp_currency_pools[1].GetPooledGameObject();
                }

                else
                {
                    currency = exp_currency_pools[2].GetPooledGameObject();
                }

                currency.GetComponent<Exp_currency>().exp = enemy.info.F_f_exp;
                currency.transform.position = enemy.transform.position;
                currency.SetActive(true);

                break;
        }

        active_enemies.Remove(enemy);
    }
    /// <summary>
    /// Triggers a fixed achievement for six boss ids; any other id does nothing.
    /// </summary>
    protected void Check_first_kill_achievement(string enemy)
    {
        switch (enemy)
        {
            case "Bunny_canon":
                Steam_complete_manager.Instance.TriggerAchievements("rabbit_keeper");
                break;
            case "Sword_queen":
                Steam_complete_manager.Instance.TriggerAchievements("Sword_confiscation");
                break;
            case "Parasolime":
                Steam_complete_manager.Instance.TriggerAchievements("Squishy");
                break;
            case "Bomb_lover":
                Steam_complete_manager.Instance.TriggerAchievements("bomb_disposal_squad");
                break;
            case "Ranger":
                Steam_complete_manager.Instance.TriggerAchievements("gun_control");
                break;
            case "BF_arm":
                Steam_complete_manager.Instance.TriggerAchievements("Open_your_fist");
                break;

        }
    }

    /// <summary>
    /// Takes a small gem worth 10 exp and places it at startPos. It tweens one jump of height 4 to
    /// endPos over 0.4 to 0.8 s and returns the gem's collider to the caller.
    /// </summary>
    public CircleCollider2D Drop_randomPos_exp(Vector3 startPos, Vector3 endPos)
    {
        GameObject currency = exp_currency_pools[0].GetPooledGameObject();
        Exp_currency exp_Currency = currency.GetComponent<Exp_currency>();
        CircleCollider2D expCollider = currency.GetComponent<CircleCollider2D>();
        exp_Currency.exp = 10;
        currency.SetActive(true);
        currency.transform.position = startPos;

        currency.transform.DOJump(endPos, 4, 1, UnityEngine.Random.Range(0.4f, 0.8f));
       
        return expCollider;
    }

    /// <summary>
    /// Adds experience scaled by the player's exp gain bonus and refreshes both bars; the level-up
    /// itself is left to Update. It is ignored while level skip is on or once the table is used up.
    /// </summary>
    public virtual void Gain_exp(float exp)
    {
        if (isLevelSkip)
        {
            return;
        }

        if (current_level >= exp_table.Count)
        {
            return;
        }
        current_exp += exp * TopDown_custom_myCharacter.character_status_base.expGetAmount_bonus.Value;

        // Up to a third of the goal the pickup sound plays at pitch 1; above that the pitch is 3 ×
        // progress, for example 1.5 at half the goal and 3 at the goal.
        if (current_exp <= goal_exp * 0.33f)
        {
            MasterAudio.PlaySoundAndForget("Exp_get", 1f, 1f);
        }
        else
        {
            float pitchRise = 3 * (current_exp / goal_exp);
            MasterAudio.PlaySoundAndForget("Exp_get", 1f, pitchRise);
        }

        if (exp_bar != null)
        {
            exp_bar.UpdateBar(current_exp, 0, goal_exp);
        }

        if (exp_glow_bar != null)
        {
            exp_glow_bar.UpdateBar(current_exp, 0, goal_exp);
        }
    }
    #endregion 몹 생성 부분
    #region 드랍 리워드()
    [MMInspectorGroup("Exp", true, 11)]
    public List<float> exp_table = new List<float>();
    /// <summary>
    /// Two exp thresholds that pick which of the three gem pools a normal enemy drops from.
    /// </summary>
    public List<float> add_exp_table = new List<float>();
    public float magnet_distance = 2f;
    public float level_up_vfx_time = 0.3f;
    public float weapon_up_vfx_time = 1f;
    public float progress_panel_up_time = 0.5f;
    public float progress_panel_down_time = 0.5f;
    [MMInspectorGroup("Reward", true, 12)]
    protected WeightedRandomPicker<Reward_type> reward_picker = new WeightedRandomPicker<Reward_type>();
    public float min_spawn_offset = 2f;
    public float max_spawn_offset = 4f;
    protected bool use_wave_spawn_interval = true;
    public float expVolume = 100;
    public float expMaxVolume = 100;
    /// <summary>
    /// Gem pools by size tier; index 0 also serves Drop_randomPos_exp.
    /// </summary>
    public MMSimpleObjectPooler[] exp_currency_pools;
    public MMSimpleObjectPooler exp_mixer_currency_pool;
    public MMProgressBar exp_bar;
    public MMProgressBar exp_glow_bar;
    public GameObject dodo_level_up;
    public GameObject reward_canvas;
    public GameObject[] reward_button;
    public GameObject relic_canvas;
    public GameObject[] relic_button;
    public int relic_slot_count;
    public GameObject boss_relic_object;
    public GameObject sc_relic_object;
    public Tooltip_spawner tooltip_spawner;
    public Button main_addon_reroll_btn;
    public Button relic_reroll_btn;
    protected MMSimpleObjectPooler relicPool;
    protected GameObject missionCompletePanel;
    /// <summary>
    /// Coroutine handles for the gamepad reroll listeners; each listener clears its own handle when
    /// its panel closes, so a new one can start.
    /// </summary>
    private Coroutine relic_reroll_input_co;
    private Coroutine addon_reroll_input_co;
    /// <summary>
    /// Index into relic_button and dropRelicList for the relic button in focus; reset to 0 whenever
    /// rewards are shown.
    /// </summary>
    public int currentRewardIdx;

    /// <summary>
    /// Waits until Apply_upgrade has set is_set_upgrade, then reads the bonus relic upgrade level
    /// into slot_upgrade.
    /// </summary>
    IEnumerator Set_data_after_upgrade()
    {
        while(!is_set_upgrade)
        {
            yield return null;
        }
        slot_upgrade = ES3.Load<int>("Upgrade_bonus_relics");

    }

    /// <summary>
    /// Names of relics the player owns; duplicates count toward a relic's capacity in
    /// Is_can_get_relic and Remove_excess_relics.
    /// </summary>
    public List<string> current_have_relics = new List<string>();
    // 단순 보상 데이터

    public List<string> current_dropped_single_relics = new List<string>();
    public float reward_panel_open_time = 0.5f;
    public List<Addon_type> selected_addon_type = new List<Addon_type>();
    /// <summary>
    /// Fills and shows the reward panel for the list from Select_rewards. When the first entry is
    /// Relic, the relic buttons get distinct random eligible relics; otherwise each entry fills one
    /// reward button, with a random type for add-ons and the weapon icon for anything else. It also
    /// refreshes the reroll label, starts the gamepad reroll listener and selects the first button.
    /// </summary>
    protected virtual void Drop_rewards(List<Reward_type> selected_reward)
    {
        if (selected_reward == null)
        {
            return;
        }
        // The bars are refreshed only while the level is still inside the table.
        if (current_level < exp_table.Count)
        {
            if (exp_bar != null)
            {
                exp_bar.UpdateBar(current_exp, 0, goal_exp);
            }

            if (exp_glow_bar != null)
            {
                exp_glow_bar.UpdateBar(current_exp, 0, goal_exp);
            }
        }

        var reroll_text = Infinity_mode_data_manager.Instance.Get_localized_text("System_text_DT", "Reroll");
        // The remaining reroll count is appended inside a TextMeshPro color tag.
        reroll_text = reroll_text + $" <color=#00F699>{reroll_count.ToString()}</color>";
        main_addon_reroll_btn.GetComponentInChildren<TextMeshProUGUI>().text = reroll_text;
        if (reroll_count > 0)
        {
            main_addon_reroll_btn.interactable = true;
        }
        else
        {
            main_addon_reroll_btn.interactable = false;
        }

        // The panel is opened and faded in only when it is closed, so a reroll refills the open
        // panel without replaying the fade.
        if (!reward_canvas.activeSelf)
        {
            reward_canvas.transform.Find("Top_frame").Find("Direction_description").GetComponent<TextMeshProUGUI>().text = "웨폰 애드온을 선택.";
            reward_canvas.transform.Find("Reward_description").GetComponent<TextMeshProUGUI>().text = "웨폰 애드온에 대한 설명입니다!!";
            reward_canvas.SetActive(true);
            reward_canvas.GetComponent<CanvasGroup>().DOFade(1, reward_panel_open_time).SetUpdate(true);

            if(open_ui_feedback != null)
            {
                open_ui_feedback.PlayFeedbacks();
            }

        }
        if (selected_reward[0] == Reward_type.Relic)
        {
            List<C_Relic_DT> candidates = C_Relic_DT.FindEntities(relic => Is_can_get_relic(relic));
            for (int i = 0; i < reward_button.Length; i++)
            {
                C_Relic_DT select = candidates[UnityEngine.Random.Range(0, candidates.Count)];
                // Removing each pick keeps the offered relics distinct.
                candidates.Remove(select);
                relic_button[i].GetComponent<Reward_select_button>().Set_current_reward(select);

                relic_button[i].transform.Find("Reward_image").GetComponent<Image>().sprite = select.F_s_icon;
                relic_button[i].SetActive(true);
                StartCoroutine(Button_activate_timer(relic_button[i], 1f));
            }
        }
        else
        {
            List<Addon_type> selected_addons = new List<Addon_type> { };

            for (int i = 0; i < selected_reward.Count; i++)
            {
                Reward_select_button select_button = reward_button[i].GetComponent<Reward_select_button>();
                select_button.button_idx = i;


                Sprite sprite = null;
                if (selected_reward[i] == Reward_type.Add_on)
                {
                    Addon_type picked_type = Addon_manager.instance.Select_addon_type();
                    if (selected_addons.Count > 0)
                    {
                        // Redraws while the type has already been offered. Once every Addon_type
                        // value has been offered, the duplicate is kept so the loop can end.
                        while (selected_addons.Contains(picked_type))
                        {
                            if (selected_addons.Count >= Enum.GetValues(typeof(Addon_type)).Length)
                            {
                                break;
                            }
                            picked_type = Addon_manager.instance.Select_addon_type();
                        }
                    }
                    sprite = Find_addon_sprite(picked_type);
                    selected_addons.Add(picked_type);
                    select_button.Set_current_reward(selected_reward[i], picked_type);
                }
                else
                {
                    sprite = Find_weapon_sprite();
                    select_button.Set_current_reward(selected_reward[i]);

                }
                reward_button[i].transform.Find("Reward_image").GetComponent<Image>().sprite = sprite;
                reward_button[i].SetActive(true);
            }
        }
        if (reroll_count > 0)
        {
            main_addon_reroll_btn.interactable = true;
        }
        else
        {
            main_addon_reroll_btn.interactable = false;
        }

        // Only one listener runs at a time.
        if (addon_reroll_input_co == null)
            addon_reroll_input_co = StartCoroutine(Main_addon_controller_reroll());

        state = Combat_state.Select_reward;
        currentRewardIdx = 0;
        // Gives controller focus to the first reward button.
        reward_button[0].GetComponent<Selectable>().Select();
        Security_level_manager.Instance.random_penalty_text.gameObject.SetActive(true);

    }

    /// <summary>
    /// Offers two add-on choices without consulting the reward table; it can be triggered from the
    /// inspector through the test_get_addon button.
    /// </summary>
    public void Drop_addon_reward()
    {
        List<Addon_type> selected_addons = new List<Addon_type>();
        List<Reward_type> selected_reward = new List<Reward_type> { Reward_type.Add_on, Reward_type.Add_on };

        var reroll_text = Infinity_mode_data_manager.Instance.Get_localized_text("System_text_DT", "Reroll");
        reroll_text = reroll_text + $" <color=#00F699>{reroll_count.ToString()}</color>";
        main_addon_reroll_btn.GetComponentInChildren<TextMeshProUGUI>().text = reroll_text;
        if (reroll_count > 0)
        {
            main_addon_reroll_btn.interactable = true;
        }
        else
        {
            main_addon_reroll_btn.interactable = false;
        }

        if (addon_reroll_input_co == null)
            addon_reroll_input_co = StartCoroutine(Main_addon_controller_reroll());

        if (!reward_canvas.activeSelf && !selected_reward.Contains(Reward_type.Black_smith))
        {
            reward_canvas.transform.Find("Top_frame").Find("Direction_description").GetComponent<TextMeshProUGUI>().text = "웨폰 애드온을 선택.";
            reward_canvas.transform.Find("Reward_description").GetComponent<TextMeshProUGUI>().text = "웨폰 애드온에 대한 설명입니다!!";
            reward_canvas.SetActive(true);
            reward_canvas.GetComponent<CanvasGroup>().DOFade(1, reward_panel_open_time).SetUpdate(true);

            if (open_ui_feedback != null)
            {
                open_ui_feedback.PlayFeedbacks();
            }
        }
        else if (selected_reward.Contains(Reward_type.Black_smith))
        {
            new Reward_weapon_upgrader().PickItem(player);
            state = Combat_state.Select_reward;
            return;
        }

        for (int i = 0; i < selected_reward.Count; i++)
        {
            Sprite sprite = null;
            Addon_type picked_type = Addon_manager.instance.Select_addon_type();
            if (selected_addons.Count > 0)
            {
                while (selected_addons.Contains(picked_type))
                {
                    if (selected_addons.Count >= Enum.GetValues(typeof(Addon_type)).Length)
                    {
                        break;
                    }
                    picked_type = Addon_manager.instance.Select_addon_type();
                }
            }
            sprite = Find_addon_sprite(picked_type);
            selected_addons.Add(picked_type);

            Reward_select_button select_button = reward_button[i].GetComponent<Reward_select_button>();
            select_button.button_idx = i;
            select_button.Set_current_reward(selected_reward[i], picked_type);
            reward_button[i].transform.Find("Reward_image").GetComponent<Image>().sprite = sprite;
            reward_button[i].SetActive(true);
        }
    }

    protected List<C_Relic_DT> dropRelicList = new List<C_Relic_DT>();

    public void SetRelicButtonIndex(GameObject button)
    {
        currentRewardIdx = ReturnCurrentRelicButtonIdx(button);
    }
    /// <summary>
    /// Returns the button's position in relic_button, or 0 when it is not a relic button.
    /// </summary>
    public int ReturnCurrentRelicButtonIdx(GameObject button)
    {
        int index = 0;
        for(int i = 0; i < relic_button.Length; i++)
        {
            if(relic_button[i] == button)
            {
                return i;
            }
        }
        return index;
    }
    public void RelicSelectClick()
    {
        // dropRelicList is filled in button order by Show_boss_relics, so index currentRewardIdx
        // matches relic_button at the same index.
        relic_button[currentRewardIdx].GetComponent<Reward_select_button>().Click_to_reward_select_mouse(dropRelicList[currentRewardIdx]);
    }
    /// <summary>
    /// Opens the relic panel, pausing without a menu the first time, and offers distinct relics the
    /// player can still take. The number of relics is relic_slot_count: 2 by default, 3 when
    /// slot_upgrade is above 1, and 1 under the relic-slot penalty, which also hides the other two
    /// buttons.
    /// </summary>
    public virtual void Show_boss_relics()
    {
        var lan = Infinity_mode_data_manager.Get_langage_id(Settings_static_data.lang);
        dropRelicList.Clear();

        if (!relic_canvas.activeSelf)
        {
            GameManager.Instance.Pause(PauseMethods.NoPause);
            relic_canvas.SetActive(true);
            relic_canvas.GetComponent<CanvasGroup>().DOFade(1, 0.5f).SetUpdate(true);

            if (open_ui_feedback != null)
            {
                open_ui_feedback.PlayFeedbacks();
            }


            if (!UnityEngine.EventSystems.EventSystem.current.sendNavigationEvents)
            {
                UnityEngine.EventSystems.EventSystem.current.sendNavigationEvents = true;
            }
            if (relic_canvas.GetComponent<Controller_UI_pointer>() != null && !relic_canvas.GetComponent<Controller_UI_pointer>().enabled)
            {
                relic_canvas.GetComponent<Controller_UI_pointer>().enabled = true;
            }
        }

        var candidates = C_Relic_DT.FindEntities(relic => Is_can_get_relic(relic));
        Remove_excess_relics(candidates);


        relic_slot_count = 2;
        if (slot_upgrade > 1)
        {
            relic_slot_count = 3;
        }
        if (Security_level_manager.Instance.is_penalty_relicSlot_3)
        {
            relic_slot_count = 1;
            relic_button[1].SetActive(false);
            relic_button[2].SetActive(false);
        }

        for (int i = 0; i < relic_slot_count; i++)
        {
            // Each pick is removed from the candidates, and the list is filtered again after the
            // button is set.
            int index = UnityEngine.Random.Range(0, candidates.Count);
            C_Relic_DT select = candidates[index];
            Debug.Log(select);
            dropRelicList.Add(select);
            candidates.RemoveAt(index);
            relic_button[i].GetComponent<Reward_select_button>().Set_current_reward(select);

            relic_button[i].transform.Find("Reward_image").GetComponent<Image>().sprite = select.F_s_icon;
            relic_button[i].SetActive(true);
            StartCoroutine(Button_activate_timer(relic_button[i], 0.5f));
            Remove_excess_relics(candidates);
        }
        Debug.Log(dropRelicList.Count);


        var reroll_text = Infinity_mode_data_manager.Instance.Get_localized_text("System_text_DT", "Reroll");
        reroll_text = reroll_text + $" <color=#00F699>{reroll_count.ToString()}</color>";
        relic_reroll_btn.GetComponentInChildren<TextMeshProUGUI>().text = reroll_text;

        if (reroll_count > 0)
        {
            relic_reroll_btn.enabled = true;
        }
        else
        {
            relic_reroll_btn.enabled = false;
        }

        if (relic_reroll_input_co == null)
            relic_reroll_input_co = StartCoroutine(Relic_controller_reroll());

        relic_button[0].GetComponent<Button>().Select();


        // The panel title starts transparent and fades in over 0.3 s of unscaled time.
        var title = relic_canvas.transform.Find("Content").GetComponent<TextMeshProUGUI>();

        title.color = new Color(title.color.r, title.color.g, title.color.b, 0);
        title.DOFade(1, 0.3f).SetUpdate(true);

    }

    /// <summary>
    /// Drops candidates whose owned count already reaches their capacity. i steps back after each
    /// removal so the element that moves into that slot is checked too.
    /// </summary>
    protected virtual void Remove_excess_relics(List<C_Relic_DT> candidates)
    {
        for (int i = 0; i < candidates.Count; i++)
        {
            if (current_have_relics.FindAll(name => name.Equals(candidates[i].F_name)).Count >= candidates[i].F_i_capacity)
            {
                candidates.RemoveAt(i);
                i--;
            }
        }
    }

    /// <summary>
    /// A relic qualifies while the player owns fewer copies than its capacity and its name is not
    /// empty; the prologue version also requires the relic's F_Prologue flag.
    /// </summary>
    protected virtual bool Is_can_get_relic(C_Relic_DT relic)
    {
        if(Addon_manager.instance.gameVersion == Addon_manager.AddonNum.Prologue_4)
            return current_have_relics.FindAll(name => name.Equals(relic.F_name)).Count < relic.F_i_capacity && !string.IsNullOrEmpty(relic.F_name) && relic.F_Prologue;
        else
            return current_have_relics.FindAll(name => name.Equals(relic.F_name)).Count < relic.F_i_capacity && !string.IsNullOrEmpty(relic.F_name);
    }
    /// <summary>
    /// Keeps the button non-interactable for time seconds of real time after it is shown.
    /// </summary>
    protected virtual IEnumerator Button_activate_timer(GameObject button, float time)
    {
        button.GetComponent<Button>().interactable = false;
        yield return new WaitForSecondsRealtime(time);
        button.GetComponent<Button>().interactable = true;
    }

    public virtual void Spawn_tooltips(string[] ids)
    {
        tooltip_spawner.Set_tooltips(ids);
    }

    /// <summary>
    /// Spends one reroll, or none while infinite reroll is on, and refreshes the label and flash.
    /// It resets the legend/duo addon condition and rebuilds the panel with a fresh Select_rewards
    /// draw.
    /// </summary>
    public virtual void Main_addon_reroll()
    {
        if (reroll_count <= 0)
        {
            return;
        }
        Addon_manager.instance.Reset_legend_duo_condition();
        if (!is_infinite_reroll)
        {
            reroll_count--;
        }
        var reroll_text = Infinity_mode_data_manager.Instance.Get_localized_text("System_text_DT", "Reroll");
        reroll_text = reroll_text + $" <color=#00F699>{reroll_count.ToString()}</color>";
        main_addon_reroll_btn.GetComponentInChildren<TextMeshProUGUI>().text = reroll_text;
        Reroll_flash();
        List<Reward_type> selected_reward = Select_rewards();
        Drop_rewards(selected_reward);
    }

    /// <summary>
    /// Spends a reroll like Main_addon_reroll, then redraws the relic choices through
    /// Show_boss_relics.
    /// </summary>
    public virtual void Relic_reroll()
    {
        if (reroll_count <= 0)
        {
            return;
        }
        if (!is_infinite_reroll)
        {
            reroll_count--;
        }
        var reroll_text = Infinity_mode_data_manager.Instance.Get_localized_text("System_text_DT", "Reroll");
        reroll_text = reroll_text + $" <color=#00F699>{reroll_count.ToString()}</color>";
        relic_reroll_btn.GetComponentInChildren<TextMeshProUGUI>().text = reroll_text;
        Reroll_flash();
        Show_boss_relics();
    }

    /// <summary>
    /// Called after the decrement, so spending the last reroll shows no flash.
    /// </summary>
    public virtual void Reroll_flash()
    {
        if (reroll_count <= 0)
        {
            return;
        }
        MMFlashEvent.Trigger(Color.white, 0.2f, 0.5f, 1, 0, TimescaleModes.Unscaled, false);
    }

    #region 보상종류(in_game_randomly) 선택
    /// <summary>
    /// Makes one weighted pick from row current_level - 1 of the reward table.
    /// </summary>
    protected virtual Reward_type Select_reward()
    {
        reward_picker.Clear();
        C_Infinite_mode_reward_DT reward_info = C_Infinite_mode_reward_DT.GetEntity(current_level - 1);

        foreach (Reward_type type in reward_info.F_h_reward_list_weighted.Keys)
        {
            reward_picker.Add(type, (double)(float)reward_info.F_h_reward_list_weighted[type]);
        }
        return reward_picker.GetRandomPick();
    }

    /// <summary>
    /// Builds the reward list for the current level from row current_level - 1 of the reward table,
    /// returning null when the table has fewer rows than the level; for example, 10 rows at level
    /// 11 give null.
    /// </summary>
    protected virtual List<Reward_type> Select_rewards()
    {
        reward_picker.Clear();
        if (C_Infinite_mode_reward_DT.CountEntities < current_level)
            return null;

        C_Infinite_mode_reward_DT reward_info = C_Infinite_mode_reward_DT.GetEntity(current_level - 1);
        List<Reward_type> selected_list = new List<Reward_type>();

        if (reward_info == null)
        {
            return null;
        }
        Reward_type[] rewards = new Reward_type[reward_info.F_h_reward_list_weighted.Count];

        bool is_can_drop_blacksmith = true;

        // Whether the blacksmith reward can appear depends on the add-on upgrades available for
        // the equipped weapon type; any other weapon type leaves it allowed.
        if (TopDown_custom_myCharacter.instance.player_weapon_type == Player_weapon_type.Guntlet)
        {
            is_can_drop_blacksmith = Addon_manager.instance.CalculateAddonNums(Addon_manager.instance.gun_available_upgrade_list);
        }
        else if (TopDown_custom_myCharacter.instance.player_weapon_type == Player_weapon_type.RocketLauncher)
        {
            is_can_drop_blacksmith = Addon_manager.instance.CalculateAddonNums(Addon_manager.instance.howitzer_available_upgrade_list);
        }
        else if (TopDown_custom_myCharacter.instance.player_weapon_type == Player_weapon_type.Whirlwind)
        {
            is_can_drop_blacksmith = Addon_manager.instance.CalculateAddonNums(Addon_manager.instance.whirlwind_available_upgrade_list);
        }
        else if (TopDown_custom_myCharacter.instance.player_weapon_type == Player_weapon_type.Laser)
        {
            is_can_drop_blacksmith = Addon_manager.instance.CalculateAddonNums(Addon_manager.instance.laser_available_upgrade_list);
        }
        else if(TopDown_custom_myCharacter.instance.player_weapon_type == Player_weapon_type.Hammer)
        {
            is_can_drop_blacksmith = Addon_manager.instance.CalculateAddonNums(Addon_manager.instance.hammer_available_upgrade_list);
        }
        else if(TopDown_custom_myCharacter.instance.player_weapon_type == Player_weapon_type.Scythe)
        {
            is_can_drop_blacksmith = Addon_manager.instance.CalculateAddonNums(Addon_manager.instance.scythe_available_upgrade_list);
        }
        reward_info.F_h_reward_list_weighted.Keys.CopyTo(rewards, 0);
        // Both key sets are copied into the same array from index 0, so rewards[0] ends up as the
        // first key of the simple list whenever that list has entries.
        reward_info.F_h_simple_reward_list_weighted.Keys.CopyTo(rewards, 0);
        // A Relic first key means the level offers only a relic choice.
        if (rewards[0] == Reward_type.Relic)
        {
            selected_list.Add(Reward_type.Relic);
        }
        else
        {
            if (reward_info.F_b_is_random_spawn)
            {
                // Without the bonus relic upgrade, two rewards are drawn from the simple weighted
                // list, and the entry's drop count is set to 2. With it, the full weighted list is
                // used, and a drop count of 1 or 2 is raised to 3.
                if (slot_upgrade == 0)
                {
                    reward_info.F_i_drop_count = 2;
                    foreach (Reward_type type in reward_info.F_h_simple_reward_list_weighted.Keys)
                    {
                        if (!is_can_drop_blacksmith && type == Reward_type.Black_smith)
                        {
                            continue;
                        }
                        reward_picker.Add(type, (double)reward_info.F_h_simple_reward_list_weighted[type]);
                    }
                }
                else
                {

                    if (reward_info.F_i_drop_count == 1 || reward_info.F_i_drop_count == 2)
                    {
                        reward_info.F_i_drop_count = 3;
                    }
                    foreach (Reward_type type in reward_info.F_h_reward_list_weighted.Keys)
                    {
                        if (!is_can_drop_blacksmith && type == Reward_type.Black_smith)
                        {
                            continue;
                        }
                        reward_picker.Add(type, (double)(float)reward_info.F_h_reward_list_weighted[type]);
                    }
                }

                if(slot_upgrade > 0)
                {
                    if(reward_info.F_i_drop_count == 1 || reward_info.F_i_drop_count == 2)
                    {
                        reward_info.F_i_drop_count = 3;
                    }
                }

                // Any pick other than Add_on is removed after it is drawn, so it appears at most
                // once, while Add_on can fill several slots; a drop count of 3 could give Add_on,
                // Black_smith, Add_on.
                for (int i = 0; i < reward_info.F_i_drop_count; i++)
                {
                    selected_list.Add(reward_picker.GetRandomPick());
                    if (selected_list[i] != Reward_type.Add_on)
                        reward_picker.Remove(selected_list[i]);
                }
            }
            else
            {
                // Fixed mode cycles through the weighted list's keys in order and wraps around;
                // keys A and B with a drop count of 3 give A, B, A.
                if (reward_info.F_h_reward_list_weighted == null)
                    return null;
                Reward_type[] sortedRewards = new Reward_type[reward_info.F_h_reward_list_weighted.Keys.Count];
                reward_info.F_h_reward_list_weighted.Keys.CopyTo(sortedRewards, 0);
                int index = 0;
                if(slot_upgrade > 0)
                {
                    if(reward_info.F_i_drop_count == 1 || reward_info.F_i_drop_count == 2)
                    {
                        reward_info.F_i_drop_count = 3;
                    }
                }
                for (int i = 0; i < reward_info.F_i_drop_count; i++)
                {
                    selected_list.Add(sortedRewards[index]);
                    index++;
                    if (index >= sortedRewards.Length)
                        index = 0;
                }
            }
        }
        return selected_list;
    }
    /// <summary>
    /// The atlas sprite is looked up by the enum value's name.
    /// </summary>
    protected virtual Sprite Find_addon_sprite(Addon_type addon)
    {
        return AddressableDataManager.Instance.AddonAtlas.GetSprite(addon.ToString());
    }

    protected virtual Sprite Find_weapon_sprite()
    {
        return AddressableDataManager.Instance.AddonAtlas.GetSprite("Weapon");
    }
    #endregion
    #endregion 드랍 리워드()
    #region 스폰
    /// <summary>
    /// Tries one random entry of active_enemies and returns its character if its health is above
    /// zero. Otherwise, or when there are no enemies, it returns null, and the loop never runs more
    /// than once.
    /// </summary>
    public virtual TopDown_custom_character Get_alive_random_enemy()
    {
        TopDown_custom_character target = null;
        while (target == null)
        {
            if (active_enemies.Count <= 0)
            {
                break;
            }
            int random_index = UnityEngine.Random.Range(0, active_enemies.Count);

            TopDown_custom_character temp = active_enemies[random_index].character;

            if (temp._health != null && temp._health.CurrentHealth > 0)
            {
                target = temp;
                break;
            }
            else
            {
                break;
            }
        }
        return target;
    }
    #endregion 스폰
    #region 선택 무기
    /// <summary>
    /// Maps the saved weapon name to the matching Addon_manager equip call; any other name equips
    /// nothing.
    /// </summary>
    protected virtual void Equip_weapon()
    {
        string selected_weapon = ES3.Load<string>("Equip_weapon");

        if (Addon_manager.instance == null)
        {
            return;
        }

        switch (selected_weapon)
        {
            case "Gauntlet":
                Addon_manager.instance.Equip_Gun_weapon();
                break;
            case "Sword":
                Addon_manager.instance.Equip_Sword_weapon();
                break;
            case "Dual Sword":
                Addon_manager.instance.Equip_WhirlWind_weapon();
                break;
            case "Rocket":
                Addon_manager.instance.Equip_howitzer_weapon();
                break;
            case "Laser":
                Addon_manager.instance.Equip_laserWeapon();
                break;
            case "Hammer":
                Addon_manager.instance.Equip_hammer_weapon();
                break;
        }
    }
    #endregion 선택 무기
    #region 업그레이드 능력치 적용
    /// <summary>
    /// Set at the end of Apply_upgrade; Set_data_after_upgrade waits on it.
    /// </summary>
    public bool is_set_upgrade;
    /// <summary>
    /// Rerolls left this run, raised by the reroll upgrade and by the character's reroll stat on
    /// each spawn event.
    /// </summary>
    public int reroll_count = 0;

    /// <summary>
    /// Applies the permanent upgrades from the save. Each stat applies only when its level key is
    /// above 0 and uses the matching _value key. It must run once per run, after the player
    /// character exists, because life, reroll_count and the boss-start heal delegate are added to
    /// rather than set.
    /// </summary>
    protected virtual void Apply_upgrade()
    {
        if (Infinity_mode_data_manager.Instance == null)
        {
            return;
        }
        GameObject player = GameObject.FindGameObjectWithTag("Player");

        // 체력 강화
        if (ES3.Load<int>("Upgrade_max_health") > 0)
        {
        
            CombatFomulas.Add_health_bonus_up(ES3.Load<float>("Upgrade_max_health_value"));
        }

        // 이동 속도 강화
        if (ES3.Load<int>("Upgrade_move_speed") > 0)
        {
        
            CombatFomulas.Add_moveSpeed_bonus_up(ES3.Load<float>("Upgrade_move_speed_value"));
        }

        // 공격 속도 강화
        if (ES3.Load<int>("Upgrade_attack_speed") > 0)
        {
            CombatFomulas.Add_atk_speed_bonus_up(ES3.Load<float>("Upgrade_attack_speed_value"));
        }

        // 부활
        if (ES3.Load<int>("Upgrade_revive") > 0)
        {
            // The value is stored as a float and truncated, so 1.9 grants 1 extra life.
            int revive_count = (int)ES3.Load<float>("Upgrade_revive_value");

            TopDown_custom_myCharacter.instance.life += revive_count;
        }

        // 경험치 획득량 증가

        if (ES3.Load<int>("Upgrade_exp_drop") > 0)
        {
           
            CombatFomulas.Add_Xp_amount_bonus(ES3.Load<float>("Upgrade_exp_drop_value"));
        }

        // 이더리움 획득 확률 증가
        if (ES3.Load<int>("Upgrade_ethereum_drop") > 0)
        {
           
            CombatFomulas.Add_Gold_drop_chance_bonus(ES3.Load<float>("Upgrade_ethereum_drop_value"));
        }

        // 이더리움 및 경험치 획득 범위 증가
        if (ES3.Load<int>("Upgrade_magnet_range") > 0)
        {
           
            CombatFomulas.Add_Xp_range_bonus(ES3.Load<float>("Upgrade_magnet_range_value"));
        }

        // 리롤 확률 증가
        if (ES3.Load<int>("Upgrade_reroll") > 0)
        {
       
            reroll_count += (int)ES3.Load<float>("Upgrade_reroll_value");
        }

        // 총 피해량 보너스
        if (ES3.Load<int>("Upgrade_totalDamage") > 0)
        {
           
            CombatFomulas.Total_damage_bonus_modifier(ES3.Load<float>("Upgrade_totalDamage_value"));
        }

        // 총 쿨다운 감소
        if (ES3.Load<int>("Upgrade_coolDownHaste") > 0)
        {
          
            CombatFomulas.Add_coolDown_up(ES3.Load<float>("Upgrade_coolDownHaste_value"));
        }

        // 근접 피해 보너스
        if (ES3.Load<int>("Upgrade_closedEnemy_extraDamage") > 0)
        {
            TopDown_custom_myCharacter.instance.isClosedExtraDamageOn = true;
            CombatFomulas.Add_closedEnemy_damageBonus_modifier(ES3.Load<float>("Upgrade_closedEnemy_extraDamage_value"));
        }

        // 게임 시작시 보스 피해 보너스
        if (ES3.Load<int>("Upgrade_penaltyWhenStart_damageBonus") > 0)
        {
            TopDown_custom_myCharacter.instance.isStartPenaltyOn = true;
            CombatFomulas.Boss_damage_bonus_modifier(ES3.Load<float>("Upgrade_penaltyWhenStart_damageBonus_value"));
        }

        if (ES3.Load<int>("Upgrade_dodge_chance") > 0)

        {

            CombatFomulas.Add_dodge_percentage_modifier(ES3.Load<float>("Upgrade_dodge_chance_value"));
        }

        ES3.Load<int>("Upgrade_bonus_relics");

        if (ES3.Load<int>("Upgrade_legendAddon_spawnChance") > 0)
        {
           
            CombatFomulas.Add_LegendUpgrade_popUpWeight(ES3.Load<float>("Upgrade_legendAddon_spawnChance_value"));
        }

        if (ES3.Load<int>("Upgrade_recoverHealth_whenBossStart") > 0)
        {
            float recover_base_value = ES3.Load<float>("Upgrade_recoverHealth_whenBossStart_value");
            // The lambda captures the value loaded now and heals by its integer part each time
            // Delegate_boss_start is invoked.
            TopDown_custom_myCharacter.instance.Delegate_boss_start += () =>
            {
                TopDown_custom_myCharacter.instance._health.Heal_health((int)recover_base_value);
            };
        }
        is_set_upgrade = true;
    }




    #endregion 업그레이드 능력치 적용
    #region 선택 캐릭터 적용
    /// <summary>
    /// Exits without applying anything when Addon_manager.instance is missing. Otherwise it waits
    /// for the player character, stores it in player, then equips the saved weapon and applies
    /// upgrades, in that order.
    /// </summary>
    protected virtual IEnumerator Apply_play_data_coroutine()
    {
        while (Addon_manager.instance == null)
        {
            yield break;
        }
        while (TopDown_custom_myCharacter.instance == null)
        {
            yield return null;
        }
        player = TopDown_custom_myCharacter.instance.gameObject;
        Equip_weapon();
        Apply_upgrade();
    }
    #endregion 선택 캐릭터 적용

    #region 보스 소환 부분
    /// <summary>
    /// Records the boss id, restarts the spawn effect at the boss and starts the delayed entrance.
    /// It binds the boss health bar to boss_hp_bar, localizes the description and slides the
    /// progress panel 500 units up, saving the old position for Destroy_enemy.
    /// </summary>
    protected virtual void Boss_spawn(Transform boss, float retention_time)
    {
        string id = boss.GetComponent<Enemy_info>().enemy_id;
        current_boss_id = id;

        boss_spawn_vfx.transform.position = boss.position;

        // Turning the effect off before on restarts it if it is still playing from an earlier
        // boss.
        if (boss_spawn_vfx.activeSelf)
        {
            boss_spawn_vfx.SetActive(false);
        }
        boss_spawn_vfx.SetActive(true);

        StartCoroutine(Boss_spawn_co(boss, 0.6f, false));
        MMHealthBar boss_healthbar = boss.GetComponent<MMHealthBar>();
        boss_healthbar.SetProgressBar(boss_hp_bar);
        boss_healthbar.Initialization();


        boss_description.GetComponent<Text_localizer>().text_id = id;
        boss_description.GetComponent<Text_localizer>().Set_localized_text(id);

        RectTransform progress_panel = progress_bar.transform.parent.GetComponent<RectTransform>();
        origin_progress_pos = progress_panel.localPosition;
        progress_panel.DOLocalMoveY(origin_progress_pos.y + 500, progress_panel_up_time).SetUpdate(true);
    }

    public Sprite bunny_sprite;
    public Sprite sword_queen_sprite;
    public Sprite silme_sprite;
    public Sprite bomb_lover_sprite;
    public Sprite ranger_sprite;
    public Sprite bf_arm_sprite;
    public Sprite dragon_cat_sprite;
    public Sprite yoco_sprite;
    public Sprite poco_sprite;
    public Sprite hild_sprite;
    public Sprite adam_sprite;
    public GameObject boss_spawn_warning_range;
    /// <summary>
    /// Shows the boss profile, health bar and description.
    /// </summary>
    public virtual void Show_boss_hp()
    {
        boss_profile_parent.SetActive(true);
        var origin_scale = boss_hp_bar.transform.localScale;
        boss_hp_bar.ShowBar();
        boss_description.gameObject.SetActive(true);
    }

    /// <summary>
    /// Starts the boss music and keeps the boss still for time seconds, then activates it and kills
    /// every non-boss enemy outside the fence's spawn area. After a short settle it waits for any
    /// reward choice to finish and plays the boss's conversation, updating the slay and first-meet
    /// quests. Finally it re-enables movement and the behaviour tree, shows the HP bar and raises
    /// Boss_start.
    /// </summary>
    protected virtual IEnumerator Boss_spawn_co(Transform boss, float time, bool ignore_timeScale = false)
    {
        Enemy_info info = boss.GetComponent<Enemy_info>();
        MasterAudio.StartPlaylistOnClip(playlist_name, $"{info.enemy_id}_bgm");
        PolyNavAgent_with_TopDownEngine agent = boss.GetComponent<PolyNavAgent_with_TopDownEngine>();
        is_first_active_on = false;
        // Movement is locked only for agents that can normally move, and the same test unlocks
        // them later.
        if (agent.Origin_can_move)
            agent.isCanMove = false;
        if (ignore_timeScale)
        {
            yield return new WaitForSecondsRealtime(time);
        }
        else
        {
            yield return new WaitForSeconds(time);
        }
        // Gathered while the boss is still inactive; bosses are skipped in the loop below anyway.
        GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy"); // 도망갈 아이들


        boss.gameObject.SetActive(true);
        boss_spawn_warning_range.SetActive(false);
        GameObject fence = GameObject.FindGameObjectWithTag("Fence");
        Collider2D range;
        // With a Boss_fence, its Spawn_area child defines the safe area; otherwise the fence's own
        // collider does.
        if (fence.GetComponent<Boss_fence>() != null)
        {
            range = fence.transform.Find("Spawn_area").GetComponent<Collider2D>();
        }
        else
        {
            range = fence.GetComponent<Collider2D>();
        }

        for (int i = 0; i < enemies.Length; i++)
        {
            if (enemies[i] != boss.gameObject && enemies[i].GetComponent<Enemy_info>().type != Enemy_tag.Boss)
            {
                if (!range.bounds.Contains(enemies[i].transform.position))
                {
                    enemies[i].GetComponent<Health>().Kill(); // 도망갈 적들
                }
            }
        }

        is_first_active_on = true;

        float timer = 0;
        while (timer < 0.1f)
        {
            // Stops the entrance if the player dies during the short settle.
            if (player.GetComponent<Character>().ConditionState.CurrentState == CharacterStates.CharacterConditions.Dead)
            {
                yield break;
            }
            yield return null;
            if (ignore_timeScale)
            {
                timer += Time.unscaledDeltaTime;
                continue;
            }
            timer += Time.deltaTime;
        }

        // The dialogue waits until the player has finished choosing a reward.
        while (state == Combat_state.Select_reward || state == Combat_state.Level_up)
        {
            yield return null;
        }

        DialogueManager.StartConversation(info.enemy_id);
        if (ignore_timeScale)
        {
            yield return new WaitForSecondsRealtime(0.3f);
        }
        else
        {
            yield return new WaitForSeconds(0.3f);
        }
        // The slay quest becomes Active here and is set to Success by Destroy_enemy when the boss
        // dies.
        QuestLog.SetQuestState($"{info.enemy_id}_slay", QuestState.Active);
        while (DialogueManager.instance.isConversationActive)
        {
            yield return null;
        }
        if (QuestLog.GetQuestState($"{info.enemy_id}_first_meet") == QuestState.Active)
        {
            QuestLog.SetQuestState($"{info.enemy_id}_first_meet", QuestState.Success);
            ES3.Save($"{info.enemy_id}_first_meet", QuestState.Success);
        }


        if (agent.Origin_can_move)
            agent.isCanMove = true;

        boss.GetComponent<BehaviourTreeOwner>().enabled = true;

        Show_boss_hp();

        Roguelike_character_event.Trigger(Roguelike_character_event_type.Boss_start);
    }

    /// <summary>
    /// Waits until active_enemies is empty or boss_spawn_wait_time of scaled time has passed,
    /// whichever comes first.
    /// </summary>
    protected IEnumerator Boss_wait_co()
    {
        float timer = 0;
        while (active_enemies.Count > 0 && timer < boss_spawn_wait_time)
        {
            timer += Time.deltaTime;
            yield return null;
        }
    }

    /// <summary>
    /// Shows the boss warning for 3.3 s of real time.
    /// </summary>
    protected IEnumerator Open_boss_warning_panel()
    {
        boss_warning_panel.SetActive(true);
        yield return new WaitForSecondsRealtime(3f);
        yield return new WaitForSecondsRealtime(0.3f);
        boss_warning_panel.SetActive(false);
    }

    /// <summary>
    /// Instantiates the boss's fence prefab at the player's position clamped to the fence range;
    /// both Adam_parasol ids use the Sword_queen fence and keep it inactive. It locks the boss's
    /// movement, then picks a point boss_spawn_distance from the player in a random direction. That
    /// point is pulled into the fence's Spawn_area and then onto the PolyNav map.
    /// </summary>
    protected virtual Vector3 Get_boss_spawn_point(string boss_id, GameObject boss)
    {
        Transform player_tf = TopDown_custom_myCharacter.instance.transform;
        bool is_adam_parasol = boss_id.Equals("Adam_parasol_01") || boss_id.Equals("Adam_parasol_02");
        current_boss_fence = null;
        if (is_adam_parasol)
        {
            current_boss_fence = AddressableDataManager.Instance.GetLoadedObject("Sword_queen_fence").GetComponent<Boss_fence>();
        }
        else
        {
            current_boss_fence = AddressableDataManager.Instance.GetLoadedObject(boss_id + "_fence").GetComponent<Boss_fence>();
        }

        GameObject fence = Instantiate(current_boss_fence.gameObject);
        // Example: a player at (25, -3) with a fence_range of (20, 10) puts the fence at (20, -3).
        Vector3 fence_pos = new Vector3(Mathf.Clamp(player_tf.position.x, -current_boss_fence.fence_range.x, current_boss_fence.fence_range.x), Mathf.Clamp(player_tf.position.y, -current_boss_fence.fence_range.y, current_boss_fence.fence_range.y));
        fence.transform.position = fence_pos;
        if (is_adam_parasol)
        {
            fence.gameObject.SetActive(false);
        }
        else
        {
            fence.gameObject.SetActive(true);
            fence.GetComponent<Boss_fence>().Init(boss.GetComponent<Character>());
        }
        boss.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove = false;

        Collider2D spawn_area = fence.transform.Find("Spawn_area").GetComponent<Collider2D>();
        // Normalizing insideUnitCircle gives a random direction, so the point lies exactly
        // boss_spawn_distance away before clamping.
        Vector3 spawn_point = player_tf.position + (Vector3)(UnityEngine.Random.insideUnitCircle.normalized * boss_spawn_distance);
        if (!spawn_area.bounds.Contains(spawn_point))
        {
            spawn_point = spawn_area.ClosestPoint(spawn_point);
        }
        if (!PolyNav2D.current.PointIsValid(spawn_point))
        {
            spawn_point = PolyNav2D.current.GetCloserEdgePoint(spawn_point);
        }

        if (is_adam_parasol)
        {
            fence.gameObject.SetActive(false);
        }
        else
        {
            fence.gameObject.SetActive(true);
        }
        return spawn_point;
    }

    /// <summary>
    /// With is_kill, every Enemy-tagged object is event-killed and active_enemies is cleared.
    /// Otherwise the objects are only deactivated, and the list is left as it is.
    /// </summary>
    protected virtual void Destroy_all_enemies(bool is_kill)
    {
        GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
        if (is_kill)
        {
            for (int i = 0; i < enemies.Length; i++)
            {
                enemies[i].GetComponent<TopDown_custom_health>().Event_kill();
            }
            active_enemies.Clear();
            return;
        }
        for (int i = 0; i < enemies.Length; i++)
        {
            enemies[i].SetActive(false);
        }
    }

    /// <summary>
    /// Event-kills the given enemies one per frame, skipping nulls, objects without
    /// TopDown_custom_health, and bosses; non-boss enemies are also taken out of active_enemies.
    /// </summary>
    protected virtual IEnumerator Event_kill_all_enemies(GameObject[] enemies)
    {
        for (int i = 0; i < enemies.Length; i++)
        {
            // 적으로 판별되지 않거나, 체력 없으면 무시 
            if (enemies[i] == null || enemies[i].GetComponent<TopDown_custom_health>() == null)
            {
                continue;
            }

            if (enemies[i].GetComponent<Enemy_info>() != null)
            {
                // 체력 있으면 처리
                if (enemies[i].GetComponent<TopDown_custom_health>() != null && enemies[i].GetComponent<Enemy_info>().type != Enemy_tag.Boss)
                {
                    active_enemies.Remove(enemies[i].GetComponent<Enemy_info>());
                    enemies[i].GetComponent<TopDown_custom_health>().Event_kill(); //이벤트 킬
                    yield return null;
                }
            }
            else
            {
                enemies[i].GetComponent<TopDown_custom_health>().Event_kill();
                yield return null;
            }
        }
    }

    /// <summary>
    /// Kills every non-boss Enemy-tagged object and every Enemy_object whose health is not
    /// Hidden_item_health, and deactivates Enemy_objects that have no health. It then removes all
    /// non-boss entries from active_enemies.
    /// </summary>
    protected void Boss_kill_minions()
    {
        GameObject[] normal_enemies = GameObject.FindGameObjectsWithTag("Enemy");
        GameObject[] objects = GameObject.FindGameObjectsWithTag("Enemy_object");

        for (int i = 0; i < normal_enemies.Length; i++)
        {
            if (normal_enemies[i] == null)
            {
                continue;
            }

            Enemy_info info = normal_enemies[i].GetComponent<Enemy_info>();
            if (info != null && info.type == Enemy_tag.Boss)
            {
                continue;
            }

            Health health = normal_enemies[i].GetComponent<Health>();
            if (health != null && health as Hidden_item_health == null)
            {
                health.Kill();
            }
        }
        for (int i = 0; i < objects.Length; i++)
        {
            if (objects[i] == null)
            {
                continue;
            }

            Health health = objects[i].GetComponent<Health>();
            if (null == health)
            {
                objects[i].SetActive(false);
            }
            if (health != null && health as Hidden_item_health == null)
            {
                health.Kill();
            }
        }

        for (int i = 0; i < active_enemies.Count; i++)
        {
            if (active_enemies[i].type != Enemy_tag.Boss)
            {
                // Stepping i back after RemoveAt makes the loop check the entry that moved into
                // this slot.
                active_enemies.RemoveAt(i);
                i--;
            }
        }
    }
    #endregion 보스 소환 부분
    #region 난이도 별 필요 조건 게임 종료 조건 체크
    protected virtual void Check_map_clear_achievement(int level)
    {
        switch (level)
        {
            case 9:
                break;
            case 12:
                break;
        }
    }
    #endregion 난이도 별 필요 조건 게임 종료 조건 체크
    #region 드랍 보상 및 획득
    /// <summary>
    /// Takes a relic pickup from relicPool and snaps the point onto the nearest PolyNav edge when
    /// it is off the walkable map.
    /// </summary>
    public virtual void Spawn_boss_reward(Vector3 spawn_point)
    {
        GameObject reward = relicPool.GetPooledGameObject();
        if (!PolyNav2D.current.PointIsValid(spawn_point))
        {
            spawn_point = PolyNav2D.current.GetCloserEdgePoint(spawn_point);
        }
        reward.transform.position = spawn_point;
        reward.SetActive(true);
    }
    /// <summary>
    /// Moves the single sc relic object to the point and shows it.
    /// </summary>
    public void Spawn_sc_relic_reward(Vector3 spawn_point)
    {
        sc_relic_object.transform.position = spawn_point;
        sc_relic_object.SetActive(true);

    }
    #endregion 드랍 보상 및 획득
    #region 버튼 - 확인
    public virtual void Go_to_title()
    {
        // Unpauses first so the engine restores normal time before scene 0 loads.
        if (GameManager.Instance.Paused)
        {
            GameManager.Instance.UnPause(PauseMethods.NoPause);
        }
        SceneManager.LoadScene(0);
    }
    public virtual void Restart()
    {
        if (GameManager.Instance.Paused)
        {
            GameManager.Instance.UnPause(PauseMethods.NoPause);
        }
        // Reloads the active scene by name after unpausing.
        SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// When logged in, it hands closing to Close_game_save with no callback and returns. Otherwise
    /// it calls Application.Quit, which still passes through Cloud_save_before_exit.
    /// </summary>
    public virtual void Game_quit()
    {
        if (Steam_complete_manager.Instance.Is_steam_logined())
        {
            ES3.SaveRaw(ES3.LoadRawString("Back_up.es3"), "Back_up.es3");


            Steam_complete_manager.Instance.Close_game_save(null);

            return;
        }

        ES3.SaveRaw(ES3.LoadRawString("Back_up.es3"), "Back_up.es3");
        Application.Quit();
    }
    #endregion 버튼 - 확인
    #region 연출
    /// <summary>
    /// Random angle range added to the base angle in Place_enemy, taken from each wave as it
    /// starts.
    /// </summary>
    protected Vector2 spawn_ang_min_max;
    [MMInspectorGroup("보스", true, 14)]
    public GameObject boss_profile_parent;
    public Image boss_profile_image;
    public TextMeshProUGUI boss_hp_percentage_text;

    public TextMeshProUGUI tween_melee_percentage_text;
    public TextMeshProUGUI tween_ranger_percentage_text;
    /// <summary>
    /// Base spawn angle in degrees, replaced at random intervals by Change_spawn_base_ang_co.
    /// </summary>
    protected float angle;

    /// <summary>
    /// Distance from the spawn base at which scrollable enemies are placed before clamping.
    /// </summary>
    public float spawn_around_distance;
    public GameObject boss_spawn_vfx;
    public float boss_spawn_distance = 10f;
    public float boss_spawn_move_time = 0.5f;
    /// <summary>
    /// Progress panel position saved in Boss_spawn and restored by Destroy_enemy.
    /// </summary>
    protected Vector3 origin_progress_pos;
    /// <summary>
    /// False during a boss's entrance delay, and true once the enemies outside the fence have been
    /// cleared.
    /// </summary>
    protected bool is_first_active_on;
    /// <summary>
    /// Highest level used for the fake-ending and episode checks in Game_clear_coroutine.
    /// </summary>
    protected int fake_ending_condition_level = 6;
    /// <summary>
    /// Lerps the main camera from its current position to pos over time seconds of unscaled time.
    /// </summary>
    protected IEnumerator Move_cam(Vector3 pos, float time)
    {
        float timer = 0;
        Transform cam_controller = Camera.main.transform;
        Vector3 origin = cam_controller.position;
        while (timer < time)
        {
            cam_controller.position = Vector3.Lerp(origin, pos, timer / time);
            timer += Time.unscaledDeltaTime;
            yield return null;
        }
    }
    public MMProgressBar boss_hp_bar;
    public float boss_hp_bar_show_time = 0.3f;
    public TextMeshProUGUI boss_description;
    public bool is_use_fixed_spawn_base;
    protected string current_boss_id;
    #endregion 연출
    #region 테스트 - 조사 해야될 친구
    /// <summary>
    /// Hides every relic button, returns the state to Ordinary, closes the relic canvas found
    /// beside the GUI manager and unpauses.
    /// </summary>
    public virtual void Skip_reward()
    {
        GameObject canvas = GUIManager.Instance.transform.parent.Find("Relic_canvas").gameObject;
        Reward_select_button[] relic_buttons = relic_canvas.transform.Find("Reward_panel").GetComponentsInChildren<Reward_select_button>();
        Debug.Log(relic_canvas.name + " / " + relic_canvas.GetComponent<RectTransform>().GetInstanceID() + " / " + relic_canvas.activeSelf);
        for (int i = 0; i < relic_buttons.Length; i++)
        {
            relic_buttons[i].gameObject.SetActive(false);
        }
        state = Combat_state.Ordinary;
        canvas.SetActive(false);
        if (GameManager.Instance.Paused)
        {
            GameManager.Instance.UnPause(PauseMethods.NoPause);
        }
    }

    /// <summary>
    /// Runs while the reward panel is open and reacts only to gamepad input. A reroll press
    /// triggers Main_addon_reroll followed by a half-second real-time cooldown, and the handle is
    /// cleared when the panel closes.
    /// </summary>
    protected IEnumerator Main_addon_controller_reroll()
    {
        while (reward_canvas.activeSelf)
        {
            if (Input_device_checker.instance.current_input != Input_type.GamePad)
            {
                yield return null;
                continue;
            }
            if (Input.GetButtonDown("Reroll_controller"))
            {
                Main_addon_reroll();
                yield return new WaitForSecondsRealtime(0.5f);
            }
            yield return null;
        }
        addon_reroll_input_co = null;
    }

    /// <summary>
    /// Same listener for the relic panel, where the skip button also closes the panel through
    /// Skip_reward.
    /// </summary>
    protected IEnumerator Relic_controller_reroll()
    {
        while (relic_canvas.activeSelf)
        {
            if (Input_device_checker.instance.current_input != Input_type.GamePad)
            {
                yield return null;
                continue;
            }
            if (Input.GetButtonDown("Reroll_controller"))
            {
                Relic_reroll();
                yield return new WaitForSecondsRealtime(0.5f);
            }
            else if (Input.GetButtonDown("Skip_controller"))
            {
                Skip_reward();
            }
            yield return null;
        }
        relic_reroll_input_co = null;
    }
    #endregion 테스트 - 조사 해야될 친구
    #region 기타
    /// <summary>
    /// Test entry point that starts a wave set by name unless spawning is already running. The hard
    /// toggle sets all three Parasol boss upgrade flags, and non-boss durations are added to the
    /// existing seconds_except_boss total.
    /// </summary>
    public virtual void Click_to_spawn(string wave_name)
    {
        if (is_spawning)
        {
            return;
        }
        Toggle hard_toggle = ui_canvas_groups[0].transform.Find("Hard_toggle").GetComponent<Toggle>();
        C_Encounter_DT encounter = C_Encounter_DT.GetEntity(wave_name);
        if (hard_toggle.isOn)
        {
            Security_level_manager.Instance.is_parasol_first_middleBoss_upgrade = true;
            Security_level_manager.Instance.is_parasol_second_middleBoss_upgrade = true;
            Security_level_manager.Instance.is_parasol_finalBoss_upgrade = true;
        }
        else
        {
            Security_level_manager.Instance.is_parasol_first_middleBoss_upgrade = false;
            Security_level_manager.Instance.is_parasol_second_middleBoss_upgrade = false;
            Security_level_manager.Instance.is_parasol_finalBoss_upgrade = false;
        }
        for (int i = 0; i < encounter.F_dt_spawn_waves.F_dt_waves.Count; i++)
        {
            if (!encounter.F_dt_spawn_waves.F_dt_waves[i].F_e_wave_types.Contains(Wave_type.Boss))
            {
                seconds_except_boss += encounter.F_dt_spawn_waves.F_dt_waves[i].F_f_wave_duration;
            }
        }
        use_wave_spawn_interval = true;
        StartCoroutine(Spawn_waves_coroutine(encounter));
    }

    /// <summary>
    /// Deactivates every enemy, empties active_enemies, leaves the state at Ordinary and hides the
    /// first Boss_fence found.
    /// </summary>
    public virtual void Clear_wave()
    {
        state = Combat_state.Game_over;
        Destroy_all_enemies(false);
        active_enemies.Clear();
        state = Combat_state.Ordinary;
        FindObjectOfType<Boss_fence>().gameObject.SetActive(false);
    }

    public virtual void Player_immune()
    {
        player.GetComponent<Health>().ImmuneToDamage = true;
    }

    public virtual void Switch_set_active(GameObject go)
    {
        if (go.activeSelf)
        {
            go.SetActive(false);
            return;
        }
        go.SetActive(true);
    }

    /// <summary>
    /// The Transform parameter is unused; it only matches the signature of the conversation events
    /// this is subscribed to.
    /// </summary>
    public virtual void HUD_set_off(Transform tr)
    {
        Transform canvas = GUIManager.Instance.transform.Find("Canvas");
        canvas.Find("HUD").gameObject.SetActive(false);
        canvas.Find("BuffPanel").gameObject.SetActive(false);
    }

    public virtual void HUD_set_on(Transform tr)
    {
        Transform canvas = GUIManager.Instance.transform.Find("Canvas");
        canvas.Find("HUD").gameObject.SetActive(true);
        canvas.Find("BuffPanel").gameObject.SetActive(true);
        // After a conversation, the dialogue UI's main panel is hidden along with showing the HUD.
        DialogueManager.instance.GetComponentInChildren<StandardDialogueUI>().conversationUIElements.mainPanel.gameObject.SetActive(false);
    }

    /// <summary>
    /// Subscribes to engine events and to conversation start and end for the HUD, and on test
    /// devices to log messages for HandleLog; OnDisable undoes each of these.
    /// </summary>
    protected virtual void OnEnable()
    {
        this.MMEventStartListening<TopDownEngineEvent>();
        DialogueManager.instance.conversationStarted += HUD_set_off;
        DialogueManager.instance.conversationEnded += HUD_set_on;

        if (Infinity_mode_data_manager.Instance.test_device_id.Contains(SystemInfo.deviceName))
        {
            Application.logMessageReceived += HandleLog;
        }
    }
    protected virtual void OnDisable()
    {
        this.MMEventStopListening<TopDownEngineEvent>();
        DialogueManager.instance.conversationStarted -= HUD_set_off;
        DialogueManager.instance.conversationEnded -= HUD_set_on;
        if (Infinity_mode_data_manager.Instance.test_device_id.Contains(SystemInfo.deviceName))
        {
            Application.logMessageReceived -= HandleLog;
        }

        Application.wantsToQuit -= Cloud_save_before_exit;
    }

    /// <summary>
    /// On character spawn it starts the spawn sequence and adds the character's reroll stat. On
    /// player death it sets Game_over, hides the UI and enemies, disables the player's collider and
    /// shadow, pauses music, starts the glitch ending and shows only the player model above
    /// everything.
    /// </summary>
    public virtual void OnMMEvent(TopDownEngineEvent engineEvent)
    {
        switch (engineEvent.EventType)
        {
            case TopDownEngineEventTypes.SpawnCharacterStarts:
                StartCoroutine(Spawn_player_act_co());
                reroll_count += (int)TopDown_custom_myCharacter.character_status_base.reroll_count.Value;
                break;
            case TopDownEngineEventTypes.PlayerDeath:
                state = Combat_state.Game_over;
                dead_curtain.transform.position = player.transform.position;
                dead_curtain.SetActive(true);
                for (int i = 0; i < ui_canvas_groups.Length; i++)
                {
                    ui_canvas_groups[i].alpha = 0;
                }
                Destroy_all_enemies(false);
                player.transform.Find("Shadow").gameObject.SetActive(false);
                _playerCollider = player.GetComponent<BoxCollider2D>();
                _playerCollider.enabled = false;
                MasterAudio.PauseAllPlaylists();
                StartCoroutine(Play_game_over_glitch());
                // Every child except KoalaModel is hidden, so only the model remains on screen.
                for (int i = 0; i < player.transform.childCount; i++)
                {
                    if (!player.transform.GetChild(i).name.Equals("KoalaModel"))
                    {
                        player.transform.GetChild(i).gameObject.SetActive(false);
                    }
                }
                player.GetComponent<SortingGroup>().sortingLayerName = "Above";
                player.GetComponent<SortingGroup>().sortingOrder = 1002;
                break;
        }
    }

    /// <summary>
    /// On the first death it marks the tutorial as seen and completes the early story events.
    /// Shortly before the level manager's death screen delay ends it plays the glitch and sets
    /// isOnEndEvent, and after 5 s of real time it shows the press-any-key text and waits for
    /// input.
    /// </summary>
    protected virtual IEnumerator Play_game_over_glitch()
    {
        LevelManager level_manager = FindObjectOfType<LevelManager>();
        if (!ES3.KeyExists("Is_seen_tutorial") || !ES3.Load<bool>("Is_seen_tutorial"))
        {
            ES3.Save("Is_seen_tutorial", true);
            if (Story_event_manager.Instance != null)
            {
                Story_event_manager.Instance.Set_event_state("First_try_dodo_event", QuestState.Success);
                Story_event_manager.Instance.Set_event_state("First_try_adam_event", QuestState.Success);
                Story_event_manager.Instance.Set_event_state("First_meet_gm_event", QuestState.Success);
                Story_event_manager.Instance.Set_event_state("First_meet_miyaong_event", QuestState.Success);
            }
        }
        // The wait ends just before the level manager's death screen delay runs out.
        yield return new WaitForSeconds(level_manager.DelayBeforeDeathScreen - 0.01f);
        MasterAudio.PlaySoundAndForget("Game_over_glitch");
        isOnEndEvent = true;
        yield return new WaitForSecondsRealtime(5f);
        TextMeshProUGUI press_text = GUIManager.Instance.DeathScreen.transform.Find("Press_any_key_text").GetComponent<TextMeshProUGUI>();
        press_text.color = new Color(1, 1, 1, 0);
        press_text.gameObject.SetActive(true);
        press_text.DOColor(Color.white, 1f).SetEase(Ease.Linear).SetUpdate(true);
        StartCoroutine(Game_end_input_co());
    }

    /// <summary>
    /// Waits for the player object and the avatar animators, applies the selected avatar and its
    /// ability, then equips the weapon and applies upgrades. It hides the player during the intro
    /// fade, plays the spawn effect, reveals the model, then unfreezes the player and shows the
    /// mission panel.
    /// </summary>
    protected virtual IEnumerator Spawn_player_act_co()
    {
        while (GameObject.FindGameObjectWithTag("Player") == null)
        {
            yield return null;
        }
        while (!AddressableDataManager.Instance.LoadAnimatorSuccess)
        {
            yield return null;
        }
        LevelManager level_manager = FindObjectOfType<LevelManager>();
        player = GameObject.FindGameObjectWithTag("Player");
        _playerCollider = player.GetComponent<BoxCollider2D>();
        GameObject model = player.transform.Find("KoalaModel").gameObject;
        GameObject shadow = player.transform.Find("Shadow").gameObject;
        Animator animator = model.GetComponent<Animator>();

        // 아바타 적용
        string selected_avatar = ES3.Load<string>("Selected_avatar");
        // The Normal avatar keeps the animator already on the model.
        if (!selected_avatar.Equals("Normal"))
        {
            animator.runtimeAnimatorController = (RuntimeAnimatorController)AddressableDataManager.Instance.GetLoadedAnimator(selected_avatar);
        }
        if (Avatar_ability_manager.instance.Is_character_has_ability(selected_avatar))
        {
            Avatar_ability_manager.instance.Set_character_ability(selected_avatar);
        }
        yield return StartCoroutine(Apply_play_data_coroutine());

        GameObject main_attach = model.transform.Find("Main_Weapon_attachment").gameObject;
        bool isLaser = BattleStaticData.selectedWeapon.Equals("Laser");
        CharacterHandleWeapon handle = null;
        // The laser weapon is moved under the main attachment so hiding the attachment hides it
        // too, and it goes back under the player once revealed.
        if (isLaser)
        {
            handle = player.GetComponent<CharacterHandleWeapon>();
            while (handle.CurrentWeapon == null)
            {
                yield return null;
            }
            handle.CurrentWeapon.transform.parent = main_attach.transform;
        }

        player.GetComponent<Character>().Freeze();
        model.GetComponent<SpriteRenderer>().enabled = false;
        main_attach.gameObject.SetActive(false);
        shadow.SetActive(false);
        // Waits for the level's intro fade plus player_spawn_delay of scaled time before the spawn
        // effect plays.
        yield return new WaitForSeconds(level_manager.IntroFadeDuration + player_spawn_delay);

        player_spawn_vfx.transform.position = new Vector3(player.transform.position.x, player.transform.position.y + player_spawn_vfx_y_offset, player.transform.position.z);
        if (player_spawn_vfx.activeSelf)
        {
            player_spawn_vfx.SetActive(false);
        }
        player_spawn_vfx.SetActive(true);
        yield return new WaitForSeconds(0.35f);

        model.GetComponent<SpriteRenderer>().enabled = true;
        if (isLaser)
        {
            handle.CurrentWeapon.transform.parent = player.transform;
        }
        main_attach.gameObject.SetActive(true);
        shadow.SetActive(true);
        yield return new WaitForSeconds(0.4f);

        player.GetComponent<Character>().UnFreeze();
        StartCoroutine(Open_mission_panel());
        Infinity_mode_data_manager.Instance.Set_auto_aim(player);
    }

    /// <summary>
    /// Shows the mission panel for about 3 s of real time, with a scale shake on opening and
    /// closing.
    /// </summary>
    protected IEnumerator Open_mission_panel()
    {
        Transform real = mission_panel.transform.Find("Real_panel");
        mission_panel.SetActive(true);
        CombatFomulas.Shake_scale_unscaled(real.gameObject, Vector3.one, 0.2f, 1.1f);
        yield return new WaitForSecondsRealtime(3f);
        CombatFomulas.Shake_scale_unscaled(real.gameObject, Vector3.one, 0.2f, 1.1f);
        yield return new WaitForSecondsRealtime(0.18f);
        mission_panel.SetActive(false);
    }

    public void Open_avatar_unlock_notice(string avatar_name)
    {
        StartCoroutine(Open_avatar_unlock_panel(avatar_name));
    }

    /// <summary>
    /// Waits until the scene has run 5 s, then shows the unlocked avatar's image and localized name
    /// for 5 s of real time.
    /// </summary>
    protected IEnumerator Open_avatar_unlock_panel(string avatar_name)
    {
        while (Time.timeSinceLevelLoad < 5f)
        {
            yield return null;
        }
        Transform real = avatar_unlock_panel.transform.Find("Real_panel");
        real.Find("Image").GetComponent<Image>().sprite = C_Avatar_name_DT.GetEntity(avatar_name).F_s_avatar_image;
        avatar_name_text.text = Get_localized_avatar_texts(avatar_name);
        avatar_unlock_panel.SetActive(true);
        CombatFomulas.Shake_scale_unscaled(real.gameObject, Vector3.one, 0.2f, 1.1f);
        yield return new WaitForSecondsRealtime(5f);
        CombatFomulas.Shake_scale_unscaled(real.gameObject, Vector3.one, 0.2f, 1.1f);
        yield return new WaitForSecondsRealtime(0.18f);
        avatar_unlock_panel.SetActive(false);
    }

    /// <summary>
    /// Reads the avatar's name from the field for the current language, falling back to t_english
    /// when no language is set; it returns null when the avatar has no entry.
    /// </summary>
    protected string Get_localized_avatar_texts(string selected_id)
    {
        C_Avatar_name_DT avatar_data = C_Avatar_name_DT.GetEntity(selected_id);
        if (avatar_data == null)
        {
            return null;
        }
        string language_field = "t_english";
        if (!string.IsNullOrEmpty(Settings_static_data.lang))
        {
            language_field = Infinity_mode_data_manager.Get_langage_id(Settings_static_data.lang);
        }
        return avatar_data.Get<string>(language_field);
    }

    /// <summary>
    /// Sends one analytics event at the end of a session with map levels, run level, session count,
    /// death cause, add-on nodes, damage and kill count. It returns early when either the damage
    /// meter or the analytics manager is missing.
    /// </summary>
    public virtual void Record_session_end_data()
    {
        if (Damage_meter_manager.instance == null)
        {
            return;
        }
        if (Analytics_manager.Instance == null)
        {
            return;
        }
        int total_session_count = ES3.Load<int>("Player_total_session_count");
        string pick_level = ES3.Load<string>("Selected_map");
        string pick_weapon = ES3.Load<string>("Equip_weapon");
        string death_cause = "";
        if (Damage_meter_manager.instance.death_cause != null)
        {
            death_cause = Damage_meter_manager.instance.death_cause.name;
        }
        // Add-on node ids and damage totals are sent as JSON strings, since the event parameters
        // are flat values.
        string addon_nodes = JsonConvert.SerializeObject(Addon_manager.instance.total_active_nodes_id_list);
        Dictionary<string, string> damage_data = new Dictionary<string, string>();
        damage_data.Add("Total Damage", Damage_meter_manager.instance.total_damage.ToString());
        string dps = JsonConvert.SerializeObject(damage_data);
        int parasol_level = ES3.Load<int>("Parasol_opened_security_level");
        int spark_level = ES3.Load<int>("Spark_opened_security_level");
        int lormevan_level = ES3.Load<int>("Lormevan_opened_security_level");

        Dictionary<string, object> parameters = new Dictionary<string, object>();
        parameters.Add("Parasol_opened_security_level", parasol_level);
        parameters.Add("Spark_opened_security_level", spark_level);
        parameters.Add("Lormevan_opened_security_level", lormevan_level);
        parameters.Add("userLevel", current_level);
        parameters.Add("Player_total_session_count", total_session_count);
        parameters.Add("Cause_of_death", death_cause);
        parameters.Add("Addon_node_list", addon_nodes);
        parameters.Add("User_pick_level", pick_level);
        parameters.Add("User_pick_weapon", pick_weapon);
        parameters.Add("DPS", dps);
        parameters.Add("Kill_count", Damage_meter_manager.instance.killed_count);
        Analytics_manager.Instance.Record_custom_event("Session_end_info", parameters, false);
    }
    #endregion 기타
    #region 스테이지 전용 스크립트
    [MMInspectorButton("Drop_addon_reward")]
    public bool test_get_addon;
    #endregion
    #region 신규 개편
    [MMInspectorGroup("피드백", true, 13)]
    public MMFeedbacks open_ui_feedback;
    #endregion
}
