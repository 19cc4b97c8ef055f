/*
 * Runs a defense-map battle on top of Infinity_mode_game_manager: a coroutine walks the
 * encounter's spawn waves, opens a random subset of four gated spawn boxes for each wave, places
 * enemies inside them and pays out progress that charges a defended core through five thresholds.
 * Boss waves rearrange the shutters, shield the core, wait for the fight to end, and after the
 * third boss can play an extra map sequence before the next wave. Shared state such as
 * progress_count, coreLevel, current_spawn_areas and the shutter animators' Is_open flags ties the
 * spawn loop to the placement, car-push and shutter helpers. Clearing the map saves security-level
 * progress, grants achievements and plays an ending sequence before pausing on the clear panel.
 * Item boxes are dropped into fixed slots on a timer for the whole battle.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.UI;
using UnityEngine.Rendering;
using UnityEngine.Experimental.Rendering.Universal;

using DarkTonic.MasterAudio;

using MoreMountains.Tools;
using MoreMountains.TopDownEngine;

using PolyNav;

using DG.Tweening;

using TMPro;

using Cinemachine;

using PixelCrushers.DialogueSystem;

using ES3Types;

using NodeCanvas.BehaviourTrees;

using Dorsatra.Roguelike;
using Dorsatra.Roguelike.TopDown_Custom;
using Dorsatra.Util;

public class Defense_map_game_manager : Infinity_mode_game_manager
{
    /// <summary>
    /// Navigation mesh taken from PolyNav2D.current in Start; Box_spawn_coroutine uses it to pull
    /// drop points back onto walkable ground.
    /// </summary>
    protected PolyNav2D nav;
    /// <summary>
    /// Pool of spawn-warning markers, looked up by object names under Global_pools; Enemy_spawn_co
    /// takes one marker for each enemy that gets the fade-in entrance.
    /// </summary>
    protected MMSimpleObjectPooler spawn_warning_pool;
    public Defense_core core;
    /// <summary>
    /// Reload slider under the core's Canvas; the wave loop sets it to how far progress has moved
    /// from the previous charging threshold toward the next one.
    /// </summary>
    protected Slider coreSlider;
    /// <summary>
    /// Level counter used as an index by the wave loop: charging_times[coreLevel - 1] is the next
    /// threshold and charging_times[coreLevel - 2] the previous one, with 0 standing in at level 1.
    /// Only the level-up step in Spawn_waves_coroutine raises it.
    /// </summary>
    protected int coreLevel = 1;
    /// <summary>
    /// Gate boxes open for the current wave. The list is rebuilt at the start of every wave and
    /// read by both Place_enemy overloads; its order matches the x, y, z, w components of the
    /// wave's spawn-weight vector.
    /// </summary>
    protected List<BoxCollider2D> current_spawn_areas = new List<BoxCollider2D>();
    /// <summary>
    /// One fifth of seconds_except_boss, used as the spacing between the five charging thresholds.
    /// </summary>
    private float coreChargeIntervaltime;
    [MMInspectorGroup("박스", true, 14)]
    public BoxCollider2D up_spawn_area;
    public BoxCollider2D down_spawn_area;
    public BoxCollider2D left_spawn_area;
    public BoxCollider2D right_spawn_area;
    public MMSimpleObjectPooler item_box_pool;
    /// <summary>
    /// Must follow the order Get_shutter returns: 0 up, 1 down, 2 left, 3 right. Each entry needs
    /// an Animator with an Is_open bool, which the spawn loop and shutter helpers read and write.
    /// </summary>
    public GameObject[] shutters;
    /// <summary>
    /// Both car arrays follow the same up, down, left, right order that Get_car relies on, and each
    /// car needs a Spark_push_car component for Push_car_co.
    /// </summary>
    public GameObject[] push_cars;
    public GameObject[] crush_cars;
    public Transform bf_arm_pos;
    /// <summary>
    /// Set at the start of each wave when the following wave has the Boss type; Push_car_co reads
    /// it to close every shutter ahead of that boss.
    /// </summary>
    private bool is_next_wave_boss;
    public Animator core_anim;
    public Material car_mat;
    public GameObject real_map;
    public GameObject broken_map;
    public GameObject bf_arm_change;
    public GameObject broken_bf_arm;
    public GameObject brokenBFArmHard;
    public GameObject despawn_vfx;
    public GameObject bf_arm_back_collider;
    /// <summary>
    /// Centre and size of the LevelManager's box collider, captured in Spawn_player_act_co and
    /// written back after the third-boss sequence.
    /// </summary>
    protected Vector3 originLevelBoundCenter;
    protected Vector3 originLevelBoundSize;
    protected LevelManager level_manager;
    /// <summary>
    /// Set when a boss wave raises the core's guard. The next non-boss progress step then plays the
    /// guard-removal animation state directly instead of using the Change_state trigger, and clears
    /// the flag.
    /// </summary>
    private bool fix_guntlet_bug_IsBossWaved = false;

    /// <summary>
    /// Seconds an enemy stays invisible under its warning marker before its sprite turns opaque;
    /// also used as the marker's pooled lifetime.
    /// </summary>
    public float spawn_delay = 0.5f;

    public float x_spawn_offset_min = 5f;

    public float y_spawn_offset_min = 5f;

    /* 꺼낸 코어 상태 변수 */
    private float currentTime;

    /// <summary>
    /// Cap on breakable boxes counted across the whole scene, not only boxes spawned by this class.
    /// </summary>
    public int max_box_count = 10;
    public float box_spawn_range = 35f;
    /// <summary>
    /// Seconds between spawn attempts in both box coroutines, whether or not a box was placed.
    /// </summary>
    public float box_spawn_interval = 5f;
    public Vector3 bf_boss_camera_pos = new Vector3(36f, -25f);
    public int bf_boss_pixel_per_unit = 25;
    /// <summary>
    /// Five cumulative progress thresholds built in Start; for example seconds_except_boss 300
    /// gives 60, 120, 180, 240 and 300.
    /// </summary>
    protected List<float> charging_times = new List<float>();

    /// <summary>
    /// Renderers of boxes placed in slot 3; TranslateDefaultLayer and TranslateAboveLayer switch
    /// their sorting layer as a group.
    /// </summary>
    public List<SpriteRenderer> up_box_item_renderers;

    /// <summary>
    /// Box_spawn_spark_coroutine treats this list and Is_box_spawned as parallel: slot i spawns at
    /// box_spawn_poses[i] and is marked in Is_box_spawned[i], so both lists need the same length.
    /// </summary>
    public List<Transform> box_spawn_poses = new List<Transform>();
    public List<bool> Is_box_spawned = new List<bool>();

    protected override void Start()
    {
        // base.Start runs first; seconds_except_boss is read only after it to build the thresholds
        // below.
        base.Start();

        nav = PolyNav2D.current;
        // Lookup by fixed object names; if Global_pools or its Spawn_warning_pool child is absent,
        // this line throws.
        spawn_warning_pool = GameObject.Find("Global_pools").transform.Find("Spawn_warning_pool").GetComponent<MMSimpleObjectPooler>();

        /* 차징 타임 송출 */
        coreChargeIntervaltime = seconds_except_boss * .2f;
        // Thresholds are multiples of the interval: i from 1 to 5 gives 0.2, 0.4, 0.6, 0.8 and 1.0
        // of the non-boss time, so the fifth one is reached exactly when non-boss progress is
        // complete.
        for (int i = 1; i <= 5; i++)
        {
            charging_times.Add(coreChargeIntervaltime * i);
        }

        core = FindObjectOfType<Defense_core>();

        // The first Defense_core found becomes the core, and it must have a child path
        // Canvas/Reload_slider holding a Slider.
        coreSlider = core.transform.Find("Canvas").Find("Reload_slider").GetComponent<Slider>();

        StartCoroutine(Box_spawn_spark_coroutine());
    }
    /// <summary>
    /// Moves a non-boss enemy to a random point inside one of the wave's open gate boxes. Bosses
    /// are left untouched because Get_boss_spawn_point places them, and objects without Enemy_info
    /// are ignored.
    /// </summary>
    public override void Place_enemy(GameObject target)
    {
        Enemy_info enemyInfo = target.GetComponent<Enemy_info>();
        if (enemyInfo == null) return;

        Enemy_tag type = enemyInfo.type;
        if (type == Enemy_tag.Boss)
        {
            return;
        }

        Transform target_player = GameObject.FindGameObjectWithTag("Player").transform;

        BoxCollider2D select_spawn_area = null;
        // Weighted choice is used only when the wave lists at least four weight vectors; otherwise
        // every open gate has the same chance.
        if (current_wave.F_l_gate_spawn_weight != null && current_wave.F_l_gate_spawn_weight.Count > 3)
        {
            WeightedRandomPicker<BoxCollider2D> weight = new WeightedRandomPicker<BoxCollider2D>();

            // The row is chosen by how many gates are open, so one open gate reads the first row,
            // and component i weights current_spawn_areas[i]. Example: row (0.5, 0.3, 0.2, 0) with
            // three open gates favours the first gate picked this wave.
            Vector4 current_feathers = current_wave.F_l_gate_spawn_weight[current_wave.F_i_open_gate_count - 1];

            for (int i = 0; i < current_spawn_areas.Count; i++)
            {
                weight.Add(current_spawn_areas[i], current_feathers[i]);
            }

            select_spawn_area = weight.GetRandomPick();
        }
        else
        {
            select_spawn_area = current_spawn_areas[Random.Range(0, current_spawn_areas.Count)];
        }

        // Corners are built around the transform position using the collider's world extents, so a
        // collider offset from its transform shifts the rectangle. Example: an area at (10, 0)
        // with extents (2, 3) gives x from 8 to 12 and y from -3 to 3.
        Vector2 min_curr_vec = (Vector2)select_spawn_area.transform.position + new Vector2(-select_spawn_area.bounds.extents.x, -select_spawn_area.bounds.extents.y);
        Vector2 max_curr_vec = (Vector2)select_spawn_area.transform.position + new Vector2(select_spawn_area.bounds.extents.x, select_spawn_area.bounds.extents.y);

        // Uniform point in that rectangle with z forced to 0 for the 2D scene.
        Vector3 spawn_pos = new Vector3(Random.Range(min_curr_vec.x, max_curr_vec.x), Random.Range(min_curr_vec.y, max_curr_vec.y), 0f);

        target.transform.position = spawn_pos;
    }

    /// <summary>
    /// Same gate choice and placement as the override, but without the boss exclusion; with
    /// is_spawn_action true it also starts the warning-and-fade entrance through Enemy_spawn.
    /// </summary>
    public void Place_enemy(GameObject target, bool is_spawn_action)
    {
        if (target.GetComponent<Enemy_info>() == null) return;

        Transform target_player = GameObject.FindGameObjectWithTag("Player").transform;


        /* 스폰되는 장소 설정 */
        BoxCollider2D select_spawn_area = null;


        if (current_wave.F_l_gate_spawn_weight != null && current_wave.F_l_gate_spawn_weight.Count > 3)
        {
            WeightedRandomPicker<BoxCollider2D> weight = new WeightedRandomPicker<BoxCollider2D>();

            Vector4 current_feathers = current_wave.F_l_gate_spawn_weight[current_wave.F_i_open_gate_count - 1];

            for (int i = 0; i < current_spawn_areas.Count; i++)
            {
                weight.Add(current_spawn_areas[i], current_feathers[i]);
            }

            select_spawn_area = weight.GetRandomPick();
        }
        else
        {
            select_spawn_area = current_spawn_areas[Random.Range(0, current_spawn_areas.Count)];
        }

        Vector2 min_curr_vec = (Vector2)select_spawn_area.transform.position + new Vector2(-select_spawn_area.bounds.extents.x, -select_spawn_area.bounds.extents.y);
        Vector2 max_curr_vec = (Vector2)select_spawn_area.transform.position + new Vector2(select_spawn_area.bounds.extents.x, select_spawn_area.bounds.extents.y);

        Vector3 spawn_pos = new Vector3(Random.Range(min_curr_vec.x, max_curr_vec.x), Random.Range(min_curr_vec.y, max_curr_vec.y), 0f);

        target.transform.position = spawn_pos;
        if (is_spawn_action)
        {
            Enemy_spawn(target);
        }
    }

    /// <summary>
    /// Drives a whole encounter. For each wave it opens gates, spawns enemies once per interval
    /// while advancing progress and the core charge, handles a boss's arrival and the end of its
    /// fight, and runs the car push when the line-clear window arrives. After the last wave it
    /// saves state, waits for the final boss and calls Game_clear.
    /// </summary>
    protected override IEnumerator Spawn_waves_coroutine(C_Encounter_DT encounter)
    {
        List<C_Enemy_DT> spawn_waves_keys = encounter.F_dt_enemy_set.F_dt_enemies;
        int boss_count = 0;

        yield return null;
        // An encounter that has a single spawn entry but no wave set receives the result of
        // duplicating the Default wave set, stored on the encounter so later reads find it.
        if (encounter.F_dt_spawn_waves == null && encounter.F_dt_spawn != null)
        {
            var temp = C_Spawn_waves_DT.GetEntity("Default").Duplicate() as C_Spawn_waves_DT;
            encounter.F_dt_spawn_waves = temp;
        }
        C_Spawn_waves_DT waves = encounter.F_dt_spawn_waves;
        int wave_count = waves.F_dt_waves.Count;
        is_spawning = true;
        spawn_custom_timer_for_skipwave = 0f;

        // Polling step: the interval and wave timers below advance by a fixed 0.03 for each wait
        // instead of by measured time, so they count in nominal seconds.
        float wfsDeltaTime = 0.03f;
        WaitForSeconds deltaTimeWait = new WaitForSeconds(wfsDeltaTime);

        for (int i = 0; i < waves.F_dt_waves.Count; i++)
        {
            // The wave index is exposed so that a wave skip can raise it above i; the inner loop
            // checks for that, opens every shutter and leaves the wave.
            cheat_index_for_skipwave = i;

            if (state == Combat_state.Game_over) break;

            current_spawn_areas.Clear();

            isBossWave = false;
            bool is_push = false;
            current_wave = waves.F_dt_waves[i];

            // Looks one wave ahead so Push_car_co can close the shutters before a boss wave
            // begins.
            is_next_wave_boss = false;
            if (i + 1 < waves.F_dt_waves.Count)
            {
                if (waves.F_dt_waves[i + 1].F_e_wave_types.Contains(Wave_type.Boss))
                {
                    is_next_wave_boss = true;
                }
            }

            encounter.F_i_current_wave_num = i;
            wave_num = i;
            spawn_ang_min_max = current_wave.F_v_spawn_ang_min_max;

            List<BoxCollider2D> select_list = new List<BoxCollider2D>();

            select_list.Add(left_spawn_area);
            select_list.Add(right_spawn_area);
            select_list.Add(up_spawn_area);
            select_list.Add(down_spawn_area);

            // Boss waves skip gate selection and the start delay, so current_spawn_areas stays
            // empty for them.
            if (!current_wave.F_e_wave_types.Contains(Wave_type.Boss))
            {
                if (current_wave.F_i_open_gate_count > 0)
                {
                    // Picks the configured number of distinct gates by removing each choice from
                    // select_list. Example: 2 open gates leave two entries, and the shutters of
                    // those two are closed. The count cannot exceed the four entries.
                    for (int j = 0; j < current_wave.F_i_open_gate_count; j++)
                    {
                        int index = Random.Range(0, select_list.Count);
                        current_spawn_areas.Add(select_list[index]);
                        select_list.RemoveAt(index);
                    }

                    for (int j = 0; j < select_list.Count; j++)
                    {
                        Animator anim = Get_shutter(select_list[j].gameObject).GetComponent<Animator>();
                        anim.SetBool("Is_open", false);
                    }
                }
                else
                {
                    // With no configured count, 1 to 4 gates open, because Random.Range with int
                    // bounds excludes the upper bound.
                    int random_count = Random.Range(1, 5);
                    for (int j = 0; j < random_count; j++)
                    {
                        int index = Random.Range(0, select_list.Count);
                        current_spawn_areas.Add(select_list[index]);
                        select_list.RemoveAt(index);
                    }

                    for (int j = 0; j < select_list.Count; j++)
                    {
                        Animator anim = Get_shutter(select_list[j].gameObject).GetComponent<Animator>();
                        anim.SetBool("Is_open", false);
                    }
                }
                yield return new WaitForSeconds(current_wave.F_f_start_delay);
            }


            encounter.F_dt_spawn = current_wave;
            string[] enemies = new string[encounter.F_dt_spawn.F_h_spawn_enemies.Keys.Count];
            encounter.F_dt_spawn.F_h_spawn_enemies.Keys.CopyTo(enemies, 0);

            Check_wave_event(current_wave);
            /* 야매 보스랑 찬 에너미 핸들링 코드 */
            GameObject boss = null;
            // intervals[i] and seconds_per_count[i] come from the base manager and need an entry
            // for every wave.
            float next_spawn_interval = intervals[i];
            float time = 0f;
            WaitForSeconds next_spawn_interval_waitSec = new WaitForSeconds(next_spawn_interval);

            // waveCutTimer starts from the inherited waveTimeOnTimeScale and is copied into
            // spawn_custom_timer_for_skipwave after each step; the loop ends once that copy passes
            // seconds_per_count[i].
            float waveCutTimer = waveTimeOnTimeScale;
            while (spawn_custom_timer_for_skipwave <= seconds_per_count[i])
            {
                if (state == Combat_state.Game_over) break;

                if (cheat_index_for_skipwave > i)
                {
                    Open_all_shutter();

                    break;
                }

                float spawnIntervalTimer = 0f;

                // When the enemy cap is reached on a non-boss wave nothing spawns, but progress
                // still advances by one interval, so the bar and core charge keep moving while the
                // field is full.
                if (active_enemies.Count >= maximum_enemy_count && !current_wave.F_e_wave_types.Contains(Wave_type.Boss))
                {
                    if (is_use_progress_bar)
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
                    else
                    {
                        Debug.Log(progress_count.ToString() + " / " + seconds_except_boss.ToString());
                    }

                    // Waits out the interval in 0.03 s steps and stops early if the wave's time
                    // runs out. Example: an interval of 1.0 takes about 34 steps, or 1.02 nominal
                    // seconds.
                    while (spawnIntervalTimer < next_spawn_interval)
                    {
                        if (waveCutTimer >= seconds_per_count[i]) break;

                        yield return deltaTimeWait;
                        spawnIntervalTimer += wfsDeltaTime;
                        waveCutTimer += wfsDeltaTime;
                    }

                    if (waveCutTimer >= seconds_per_count[i]) break;

                    yield return null;

                    // Slider fill between the previous and the next threshold. Example: coreLevel
                    // 2 with thresholds 60 and 120 and waveCutTimer 90 gives (90 - 60) / (120 -
                    // 60) = 0.5. The count check stops indexing once coreLevel is past the fifth
                    // threshold.
                    float start = coreLevel - 2 < 0 ? 0 : charging_times[coreLevel - 2];

                    if (charging_times.Count > coreLevel - 1)
                    {
                        coreSlider.value = (waveCutTimer - start) / (charging_times[coreLevel - 1] - start);
                    }


                    spawn_custom_timer_for_skipwave = waveCutTimer;
                }
                else
                {
                    /* 에너미들을 바로 송출 */
                    for (int j = 0; j < current_wave.F_i_per_spawn_count; j++)
                    {
                        // Find_next_spawn can return null; then nothing is placed or counted, but
                        // the per-spawn frame yield still happens.
                        GameObject spawned_enemy = Find_next_spawn(encounter);

                        if (spawned_enemy != null)
                        {
                            // Enemy_info comes from EnemyCachingManager by object name when
                            // cached, otherwise from the component.
                            Enemy_info info = EnemyCachingManager.enemyInfos.ContainsKey(spawned_enemy.name) ? EnemyCachingManager.enemyInfos[spawned_enemy.name] : spawned_enemy.GetComponent<Enemy_info>();

                            if (info.type == Enemy_tag.Boss)
                            {
                                // Boss order: wait for Boss_wait_co, place the boss, show the
                                // warning ring (only for the first two bosses of the encounter),
                                // show the warning panel, then run Boss_spawn. Setting isBossWave
                                // stops further spawns in this wave.
                                yield return StartCoroutine(Boss_wait_co());
                                spawned_enemy.transform.position = Get_boss_spawn_point(info.enemy_id, spawned_enemy);

                                //보스 위치에 경고 소환
                                if (boss_count < 2 && boss_spawn_warning_range)
                                {
                                    boss_spawn_warning_range.transform.position = spawned_enemy.transform.position;
                                    boss_spawn_warning_range.SetActive(true);
                                }

                                yield return StartCoroutine(Open_boss_warning_panel());

                                Boss_spawn(spawned_enemy.transform, current_wave.F_f_wave_duration);
                                boss_infos.Add(info);
                                boss_count++;
                                isBossWave = true;
                                boss = spawned_enemy;
                            }
                            else
                            {
                                // Enemies inside the viewport get the warning-and-fade entrance;
                                // off-screen ones simply appear.
                                if (Check_in_viewport(spawned_enemy.transform))
                                {
                                    spawned_enemy.SetActive(true);
                                    Enemy_spawn(spawned_enemy);
                                }
                                else
                                {
                                    spawned_enemy.SetActive(true);
                                }
                            }
                            // Bosses are added too, so the boss-wave exit check that waits for an
                            // empty list also waits on them.
                            active_enemies.Add(info);
                        }

                        // Spawns one enemy per frame instead of all of them in one frame.
                        yield return null;
                    }

                    if (isBossWave) break;

                    /* 게임 프로세스 진행 */
                    if (is_use_progress_bar)
                    {
                        if (!current_wave.F_e_wave_types.Contains(Wave_type.Boss))
                        {
                            progress_count += next_spawn_interval;

                            if (progress_bar != null)
                            {
                                progress_bar.SetBar(progress_count, 0, seconds_except_boss);

                                // The core's guard is dropped at the first progress step after a
                                // boss wave; which path is used depends on
                                // fix_guntlet_bug_IsBossWaved.
                                int level = core_anim.GetInteger("Core_level");
                                if (core_anim.GetBool("Guard"))
                                {
                                    if (fix_guntlet_bug_IsBossWaved)
                                    {
                                        core_anim.SetBool("Guard", false);
                                        core_anim.GetComponent<Health>().ImmuneToDamage = false;

                                        core_anim.Play($"Core_Carrier_RemoveAnimation_{level}");

                                        fix_guntlet_bug_IsBossWaved = false;
                                    }
                                    else
                                    {
                                        core_anim.SetBool("Guard", false);
                                        core_anim.GetComponent<Health>().ImmuneToDamage = false;
                                        core_anim.SetInteger("Core_level", level);
                                        core_anim.SetTrigger("Change_state");
                                    }
                                }

                                // The level-up compares thresholds with the animator's Core_level,
                                // not coreLevel: threshold j counts only when j equals that level
                                // and progress has reached it, and the break allows at most one
                                // level per step. A level-up heals the core, raises both levels
                                // and empties the slider.
                                for (int j = 0; j < charging_times.Count; j++)
                                {
                                    if (charging_times[j] <= progress_count)
                                    {
                                        if (j == level)
                                        {
                                            core.Heal_core();
                                            core_anim.SetInteger("Core_level", level + 1);
                                            coreLevel++;
                                            core_anim.SetTrigger("Change_state");

                                            coreSlider.value = 0f;
                                            break;
                                        }
                                    }
                                }
                            }
                            if (progress_glow_bar != null)
                            {
                                progress_glow_bar.SetBar(progress_count, 0, seconds_except_boss);
                            }
                        }
                        else
                        {
                            Debug.Log(progress_count.ToString() + " / " + seconds_except_boss.ToString());
                        }
                    }
                    else
                    {
                        Debug.Log(progress_count.ToString() + " / " + seconds_except_boss.ToString());
                    }

                    while (spawnIntervalTimer < next_spawn_interval)
                    {
                        if (waveCutTimer >= seconds_per_count[i]) break;

                        yield return deltaTimeWait;
                        spawnIntervalTimer += wfsDeltaTime;
                        waveCutTimer += wfsDeltaTime;
                    }

                    if (waveCutTimer >= seconds_per_count[i]) break;

                    float start = coreLevel - 2 < 0 ? 0 : charging_times[coreLevel - 2];

                    if (charging_times.Count > coreLevel - 1)
                    {
                        coreSlider.value = (waveCutTimer - start) / (charging_times[coreLevel - 1] - start);
                    }

                    spawn_custom_timer_for_skipwave = waveCutTimer;

                    // Line clear. Example: seconds_per_count 60 and a clear time of 10 end the
                    // wave once the timer passes 50, and is_push then runs the cars.
                    if (current_wave.F_f_spawn_line_clear_time > 0f)
                    {
                        if (seconds_per_count[i] - current_wave.F_f_spawn_line_clear_time < spawn_custom_timer_for_skipwave)
                        {
                            is_push = true;
                            break;
                        }
                    }
                }
            }

            if (isBossWave)
            {
                if (current_wave.F_e_wave_types.Contains(Wave_type.Boss))
                {
                    /* 방패 생성 */
                    if (!core_anim.GetBool("Guard"))
                    {
                        int level = core_anim.GetInteger("Core_level");

                        core_anim.SetBool("Guard", true);
                        core_anim.GetComponent<Health>().ImmuneToDamage = true;

                        fix_guntlet_bug_IsBossWaved = true;
                    }
                }

                yield return new WaitForSeconds(1f);

                // Waits until active_enemies is empty, the boss has gone inactive after
                // Boss_spawn_co first activated it (is_first_active_on), or the player is dead.
                // The activation check keeps a boss that is still inactive before its entrance
                // from ending the wave.
                while (true)
                {
                    if (active_enemies.Count == 0 || (boss != null && !boss.activeSelf && is_first_active_on))
                    {
                        break;
                    }
                    if (player.GetComponent<Character>().ConditionState.CurrentState == CharacterStates.CharacterConditions.Dead)
                    {
                        break;
                    }

                    yield return null;
                }

                Open_all_shutter();

                // Progress and timer are forced to the wave's end so the next wave and the bar
                // start from the right value.
                progress_count = seconds_per_count[i];
                spawn_custom_timer_for_skipwave = seconds_per_count[i];

                // After the third boss, when this is not the final wave, the mask and install
                // effect move to the boss and the sequence runs over 4.7 + 3.8 + 2.7 = 11.2 s,
                // ending with the level bounds restored to the values recorded at player spawn.
                if (boss_infos.Count == 3 && i < wave_count - 1)
                {
                    adamMapMask.position = boss.transform.position;
                    adamSpaceInstall.transform.position = boss.transform.position;

                    yield return new WaitForSeconds(4.7f);
                    adamSpaceInstall.SetActive(true);

                    MasterAudio.PlaySoundAndForget("Adam_Apear");

                    yield return new WaitForSeconds(3.8f);

                    adamMap.gameObject.SetActive(true);
                    adamMapMask.gameObject.SetActive(true);

                    adamMapMask.DOScale(200, 2f);

                    MasterAudio.PlaySoundAndForget("Adam_Disappear");

                    if (level_manager == null)
                    {
                        level_manager = FindObjectOfType<LevelManager>();
                    }

                    BoxCollider difence = level_manager.GetComponent<BoxCollider>();
                    difence.center = originLevelBoundCenter;
                    difence.size = originLevelBoundSize;

                    yield return new WaitForSeconds(2.7f);
                }
            }
            else
            {
                progress_count = seconds_per_count[i];
                spawn_custom_timer_for_skipwave = seconds_per_count[i];
            }

            if (is_push)
            {
                // The car push blocks until it finishes, and progress is then snapped to the
                // wave's end again.
                yield return StartCoroutine(Push_car_co(current_wave.F_f_spawn_line_clear_time, false));

                progress_count = seconds_per_count[i];
                spawn_custom_timer_for_skipwave = seconds_per_count[i];
            }
            // Per-wave cleanup: elite counts and the boss reference are reset before the next
            // wave.
            elite_count_dic.Clear();
            boss = null;
        }

        // Fills the progress bar completely once every wave has run.
        progress_bar.SetBar(seconds_except_boss, 0, seconds_except_boss);

        is_spawning = false;
        Infinity_mode_data_manager.Instance.Save_dialogue_state();

        Record_session_end_data();

        if (is_can_spawn == false)
        {
            yield break;
        }

        if (Damage_meter_manager.instance != null)
            Damage_meter_manager.instance.battle_end = true;

        if (state != Combat_state.Game_over)
        {
            GameObject boss = null;
            Character boss_character = null;
            // Looks for a boss still listed among active enemies; if there are several, the last
            // one in the list is used. The code waits for it to die and then kills every
            // Enemy-tagged object. With no listed boss, the last entry of boss_infos is passed on,
            // which needs at least one boss in the encounter.
            for (int i = 0; i < active_enemies.Count; i++)
            {
                if (active_enemies[i].type == Enemy_tag.Boss)
                {
                    boss_character = active_enemies[i].character;
                }
            }

            if (boss_character != null)
            {
                boss = boss_character.gameObject;
                while (boss_character.ConditionState.CurrentState != CharacterStates.CharacterConditions.Dead)
                {
                    yield return null;
                }

                GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");

                yield return StartCoroutine(Event_kill_all_enemies(enemies));
            }
            else
            {
                boss = boss_infos[boss_infos.Count - 1].gameObject;

                GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");

                yield return StartCoroutine(Event_kill_all_enemies(enemies));
            }
            Game_clear(boss);
        }
        // The end event starts on game over as well as after a clear.
        StartCoroutine(Trigger_game_end_event());
    }

    /// <summary>
    /// Goes through the thresholds in order. For each one it fills the core's jewel slider each
    /// frame by passing Time.time, the progress_count at the start and the threshold to
    /// calculate_slider_value, until progress_count reaches the threshold. When that threshold's
    /// index equals the animator's Core_level, it heals the core, raises that level, triggers
    /// Change_state and empties the slider.
    /// </summary>
    public IEnumerator Charging_core_slider()
    {
        for (int i = 0; i < charging_times.Count; i++)
        {
            int level = core_anim.GetInteger("Core_level");

            float start_time = progress_count;
            while (charging_times[i] > progress_count)
            {
                currentTime = Time.time;

                core.jewel_charging_slider.value =
                    calculate_slider_value(currentTime, start_time, charging_times[i]);

                yield return null;
            }

            if (charging_times[i] <= progress_count)
            {
                if (i == level)
                {
                    core.Heal_core();
                    core_anim.SetInteger("Core_level", level + 1);
                    core_anim.SetTrigger("Change_state");

                    core.jewel_charging_slider.value = 0f;
                }
            }
        }
    }

    /// <summary>
    /// Clamps t into [x, y] and returns its fraction of the span. Example: x 60, y 120, t 75 gives
    /// 0.25, and t 200 is clamped to 120, giving 1.
    /// </summary>
    private float calculate_slider_value(float t, float x, float y)
    {
        if (t < x)
        {
            t = x;
        }

        if (t > y)
        {
            t = y;
        }

        return (t - x) / (y - x);
    }

    /// <summary>
    /// Fire-and-forget wrapper so callers that are not coroutines can start the entrance.
    /// </summary>
    protected void Enemy_spawn(GameObject enemy)
    {
        StartCoroutine(Enemy_spawn_co(enemy));
    }

    /// <summary>
    /// Entrance sequence: colliders off, character frozen, sprite transparent, shadow hidden,
    /// warning marker shown for spawn_delay; then the sprite turns opaque while the agent stays
    /// stopped for another 0.5 s before everything is restored. Example: with spawn_delay 0.5 the
    /// enemy can neither act nor be hit for about 1 s.
    /// </summary>
    protected IEnumerator Enemy_spawn_co(GameObject enemy)
    {
        Enemy_info info = EnemyCachingManager.enemyInfos.ContainsKey(enemy.name) ? EnemyCachingManager.enemyInfos[enemy.name] : enemy.GetComponent<Enemy_info>();
        Health enemy_health = info.health;
        var cols = enemy_health._character.characterColliders;
        // When the character has no collider array yet, it is filled from the children; those
        // colliders are not disabled this time, but they are enabled at the end like the rest.
        if (cols.Length > 0)
        {
            for (int i = 0; i < cols.Length; i++)
            {
                cols[i].enabled = false;
            }
        }
        else
        {
            enemy_health._character.characterColliders = enemy.GetComponentsInChildren<Collider2D>();
            cols = enemy_health._character.characterColliders;
        }
        // The marker's lifetime is set to spawn_delay, so it returns to the pool at about the
        // moment the sprite appears.
        GameObject warning = spawn_warning_pool.GetPooledGameObject();
        warning.GetComponent<MMPoolableObject>().LifeTime = spawn_delay;

        SpriteRenderer model_sr = info.modelSr;
        Color original_color = model_sr.color;
        PolyNavAgent_with_TopDownEngine agent = info.navAgent;

        enemy_health._character.Freeze();

        model_sr.color = new Color(original_color.r, original_color.g, original_color.b, 0f);

        GameObject shadow = null;
        if (enemy_health._character.Shadow != null)
        {
            shadow = enemy_health._character.Shadow;
        }

        if (shadow != null)
        {
            shadow.SetActive(false);
        }

        warning.transform.position = enemy.transform.position;
        warning.SetActive(true);

        // After the delay the sprite is visible, but the character stays frozen and the agent
        // stopped for half a second.
        yield return new WaitForSeconds(spawn_delay);

        model_sr.color = new Color(original_color.r, original_color.g, original_color.b, 1f);
        agent.isCanMove = false;


        yield return new WaitForSeconds(0.5f);

        if (shadow != null)
        {
            shadow.SetActive(true);
        }
        enemy_health._character.UnFreeze();
        agent.isCanMove = true;

        for (int i = 0; i < cols.Length; i++)
        {
            cols[i].enabled = true;
        }
    }

    /* 비동기식 개발이 초래한 비극 코드 */
    protected override void Boss_spawn(Transform boss, float retention_time)
    {
        // Arranges a boss's arrival: records the boss id, stops its movement, rearranges the
        // shutters, starts Boss_spawn_co with a delay that depends on the boss, raises the
        // progress panel and sets the boss profile image and description.
        Enemy_info info = EnemyCachingManager.enemyInfos.ContainsKey(boss.name) ? EnemyCachingManager.enemyInfos[boss.name] : boss.GetComponent<Enemy_info>();
        string id = info.enemy_id;


        current_boss_id = id;

        Transform target = GameObject.FindGameObjectWithTag("Player").transform;
        info.navAgent.isCanMove = false;

        //보스 전용 셔터 및 연출 진행
        for (int i = 0; i < shutters.Length; i++)
        {
            // Shutter rules: for bosses other than BF_arm, every open shutter is closed except for
            // Adam ids, which keep them open, and closed ones stay closed. BF_arm enables the back
            // collider and leaves only shutter 1, the down gate, closed while opening the others.
            Animator anim = shutters[i].GetComponent<Animator>();
            if (anim.GetBool("Is_open") && !id.Equals("BF_arm"))
            {
                if (id.Contains("Adam"))
                {
                    anim.SetBool("Is_open", true);
                }
                else
                {
                    anim.SetBool("Is_open", false);
                }
            }
            else if (id.Equals("BF_arm"))
            {
                bf_arm_back_collider.SetActive(true);
                if (i == 1 && anim.GetBool("Is_open"))
                {
                    anim.SetBool("Is_open", false);
                }
                else if (i != 1 && !anim.GetBool("Is_open"))
                {
                    anim.SetBool("Is_open", true);
                }
            }
        }

        // Boss_field is found by name; a missing object throws here.
        Collider2D stayBox = GameObject.Find("Boss_field").GetComponent<Collider2D>();
        Vector3 target_pos = target.position + (Vector3)(Random.insideUnitCircle.normalized * boss_spawn_distance);

        if (!stayBox.bounds.Contains(target_pos))
        {
            target_pos = stayBox.ClosestPoint(target_pos);
        }

        if (!id.Equals("BF_arm"))
        {
            // Deactivating first lets an already active effect play again from the start when
            // reactivated.
            boss_spawn_vfx.transform.position = boss.position;
            if (boss_spawn_vfx.activeSelf)
            {
                boss_spawn_vfx.SetActive(false);
            }

            boss_spawn_vfx.SetActive(true);

            // Regular bosses appear after 0.6 s of scaled time.
            StartCoroutine(Boss_spawn_co(boss, 0.6f, false));
        }
        else
        {
            if (id.Contains("Adam"))
            {
                boss.gameObject.SetActive(true);
                info.health.DelayBeforeDestruction = info.enemy_hacked_time;

                StartCoroutine(Boss_spawn_co(boss, 0.9f, true));
            }
            else
            {
                // BF_arm is placed at bf_arm_pos. Its destruction delay is 16 s on security level
                // 6 while the map's secret quest is Unassigned, and 10 s otherwise. It raises the
                // core guard, plays its appearance animation and activates after 8 s of real time.
                boss.position = bf_arm_pos.position;
                Health h = info.health;

                var selected_map = ES3.Load<string>("Selected_map");
                if (ES3.Load<int>($"{selected_map}_security_level") == 6 &&
                    ES3.Load<QuestState>($"Get_secret_{selected_map.ToLower()}") == QuestState.Unassigned)
                    h.DelayBeforeDestruction = 16;
                else
                    h.DelayBeforeDestruction = 10;

                boss.gameObject.SetActive(true);

                if (!core_anim.GetBool("Guard"))
                {
                    int level = core_anim.GetInteger("Core_level");

                    core_anim.SetBool("Guard", true);
                    core_anim.GetComponent<Health>().ImmuneToDamage = true;

                    fix_guntlet_bug_IsBossWaved = true;
                }
                boss.GetComponent<BF_arm_script>().Appear_animation();
                StartCoroutine(Boss_spawn_co(boss, 8f, true));
            }
        }

        // The progress panel's parent slides up 100 units over progress_panel_up_time; its
        // starting position is kept in origin_progress_pos.
        var rec = progress_bar.transform.parent.GetComponent<RectTransform>();
        origin_progress_pos = rec.localPosition;

        rec.DOLocalMoveY(origin_progress_pos.y + 100f, progress_panel_up_time);

        // Checked in order and the first substring match wins, so an id containing both Bomb and
        // BF shows the bomb sprite.
        if (id.Contains("Bomb"))
        {
            boss_profile_image.sprite = bomb_lover_sprite;
        }
        else if (id.Contains("Ranger"))
        {
            boss_profile_image.sprite = ranger_sprite;
        }
        else if (id.Contains("BF"))
        {
            boss_profile_image.sprite = bf_arm_sprite;
        }
        else if (id.Contains("Adam"))
        {
            boss_profile_image.sprite = adam_sprite;
        }
        // The description text id is set to the boss id and localized at once.
        boss_description.GetComponent<Text_localizer>().text_id = id;
        boss_description.GetComponent<Text_localizer>().Set_localized_text(id);
    }

    /// <summary>
    /// Every interval it picks a point box_spawn_range away from the player in a random direction,
    /// moves it onto the navigation mesh edge if needed, and spawns a pooled box while the scene
    /// holds fewer than max_box_count breakable boxes.
    /// </summary>
    protected IEnumerator Box_spawn_coroutine()
    {
        while (gameObject.activeSelf)
        {
            if (player == null)
            {
                yield return null;
                continue;
            }

            int curr_box_count = 0;
            Vector2 random_point_vec = Random.insideUnitCircle;
            random_point_vec.Normalize();
            Vector2 target_pos = player.transform.position + (Vector3)(random_point_vec * box_spawn_range);
            if (!nav.PointIsValid(target_pos))
            {
                target_pos = nav.GetCloserEdgePoint(target_pos);
            }

            // Counts every MapObject-tagged object on the Breakable_obstacles layer, searched
            // again on each cycle.
            GameObject[] object_boxs = GameObject.FindGameObjectsWithTag("MapObject");

            for (int i = 0; i < object_boxs.Length; i++)
            {
                if (LayerMask.LayerToName(object_boxs[i].layer).Equals("Breakable_obstacles"))
                {
                    curr_box_count++;
                }
            }

            if (curr_box_count < max_box_count)
            {
                GameObject go = item_box_pool.GetPooledGameObject();

                go.transform.position = (Vector3)target_pos;

                go.SetActive(true);
            }

            yield return new WaitForSeconds(box_spawn_interval);
        }
    }

    /// <summary>
    /// Both layer methods act only on renderers registered for slot 3 by Box_spawn_spark_coroutine.
    /// </summary>
    public void TranslateDefaultLayer()
    {
        foreach(var renderer in up_box_item_renderers)
        {
            renderer.sortingLayerName = "Default";
        }
    }

    public void TranslateAboveLayer()
    {
        foreach (var renderer in up_box_item_renderers)
        {
            renderer.sortingLayerName = "Above";
        }
    }

    /// <summary>
    /// Slot-based spawner: while below the box cap, it fills the first slot whose Is_box_spawned
    /// flag is false, one box per interval. This coroutine only ever sets flags to true.
    /// </summary>
    protected IEnumerator Box_spawn_spark_coroutine()
    {
        while (gameObject.activeSelf)
        {
            if (player == null)
            {
                yield return null;
                continue;
            }

            int curr_box_count = 0;
            bool is_spawned = false;

            Vector2 random_point_vec = Random.insideUnitCircle;
            random_point_vec.Normalize();
            int pick_index = Random.Range(0, 4);

            Vector3 spawn_pos = Vector3.zero;

            GameObject[] object_boxs = GameObject.FindGameObjectsWithTag("MapObject");

            for (int i = 0; i < object_boxs.Length; i++)
            {
                if (LayerMask.LayerToName(object_boxs[i].layer).Equals("Breakable_obstacles"))
                {
                    curr_box_count++;
                }
            }

            if (curr_box_count < max_box_count)
            {
                for (int i = 0; i < Is_box_spawned.Count; i++)
                {
                    if (!Is_box_spawned[i])
                    {
                        is_spawned = true;
                        pick_index = i;
                        spawn_pos = box_spawn_poses[i].position;
                        Is_box_spawned[i] = true;
                        break;
                    }
                }
                if (is_spawned)
                {
                    GameObject go = item_box_pool.GetPooledGameObject();

                    // The box is told which slot it came from through Box_health.
                    go.GetComponent<Box_health>().spark_spawn_pos_index = pick_index;

                    // Slot 3 boxes also receive this manager and have their renderer registered
                    // for the sorting-layer switch.
                    if (pick_index == 3)
                    {
                        go.GetComponent<Drop_item_call>().spark_map_manager = this;
                        up_box_item_renderers.Add(go.GetComponent<SpriteRenderer>());
                    }

                    go.transform.position = spawn_pos;
                    go.SetActive(true);
                }

            }

            yield return new WaitForSeconds(box_spawn_interval);
        }
    }

    /// <summary>
    /// Maps a gate to its car: up 0, down 1, left 2, and anything else, including the right gate,
    /// 3.
    /// </summary>
    public GameObject Get_car(GameObject spawn_area, bool is_crush = false)
    {
        GameObject[] cars = is_crush ? crush_cars : push_cars;

        if (spawn_area == up_spawn_area.gameObject)
        {
            return cars[0];
        }
        else if (spawn_area == down_spawn_area.gameObject)
        {
            return cars[1];
        }
        else if (spawn_area == left_spawn_area.gameObject)
        {
            return cars[2];
        }
        else
        {
            return cars[3];
        }
    }

    /// <summary>
    /// Same mapping as Get_car; any object that is not the up, down or left gate yields shutter 3.
    /// </summary>
    public GameObject Get_shutter(GameObject spawn_area)
    {
        if (spawn_area == up_spawn_area.gameObject)
        {
            return shutters[0];
        }
        else if (spawn_area == down_spawn_area.gameObject)
        {
            return shutters[1];
        }
        else if (spawn_area == left_spawn_area.gameObject)
        {
            return shutters[2];
        }
        else
        {
            return shutters[3];
        }
    }

    /// <summary>
    /// Opens every shutter, drives all cars to their end points over 5 s, makes them disappear,
    /// closes the shutters if a boss wave follows, sends the cars back, then waits out the rest of
    /// the line-clear time. Example: time 10 gives 5 + 0.2 + 3 = 8.2 s in total, and any time of 7
    /// or less gives 5.2 s.
    /// </summary>
    private IEnumerator Push_car_co(float time, bool is_crush = false)
    {
        MasterAudio.PlaySoundAndForget("DozerPush");

        for (int i = 0; i < shutters.Length; i++)
        {
            Animator anim = shutters[i].GetComponent<Animator>();

            if (!anim.GetBool("Is_open"))
            {
                anim.SetBool("Is_open", true);
            }
        }

        GameObject[] cars = is_crush ? crush_cars : push_cars;

        for (int i = 0; i < cars.Length; i++)
        {
            /* 5초에 걸쳐 밀어내기 */
            cars[i].GetComponent<Spark_push_car>().Go_to_end_point(5f);
        }

        yield return new WaitForSeconds(5f);

        for (int i = 0; i < cars.Length; i++)
        {
            cars[i].GetComponentInChildren<Animator>().SetTrigger("Disappear");
        }

        /* 다음 웨이브가 보스라면 셔터를 미리 닫아두자 */
        if (is_next_wave_boss)
        {
            for (int i = 0; i < shutters.Length; i++)
            {
                Animator anim = shutters[i].GetComponent<Animator>();

                if (anim.GetBool("Is_open"))
                {
                    anim.SetBool("Is_open", false);
                }
            }
        }
        yield return new WaitForSeconds(0.2f);

        for (int i = 0; i < cars.Length; i++)
        {
            cars[i].GetComponent<Spark_push_car>().Go_to_start_point();
        }

        // Subtracts 7 from the line-clear time and clamps the remaining wait at zero.
        float timer = time - 7f;
        if (timer < 0) timer = 0;

        yield return new WaitForSeconds(timer);
    }
    /// <summary>
    /// Opens every closed shutter and plays the gate sound only if at least one shutter actually
    /// changed.
    /// </summary>
    public void Open_all_shutter()
    {
        bool is_d = false;

        for (int i = 0; i < shutters.Length; i++)
        {
            Animator anim = shutters[i].GetComponent<Animator>();

            if (!anim.GetBool("Is_open"))
            {
                is_d = true;
                anim.SetBool("Is_open", true);
            }
        }

        if (is_d)
        {
            MasterAudio.PlaySoundAndForget("SparkGateOpen");
        }
    }

    /// <summary>
    /// Sets the clear state and raises the level-complete event before the clear sequence starts.
    /// </summary>
    protected override void Game_clear(GameObject last_one)
    {
        state = Combat_state.Game_clear;

        /* 트리거를 송출 */
        TopDownEngineEvent.Trigger(TopDownEngineEventTypes.LevelComplete, null);

        StartCoroutine(Game_clear_coroutine(last_one));
    }

    /// <summary>
    /// Clear sequence: core level-up and guard removal, input lock, saved security-level progress,
    /// then one of three ending cutscenes, and finally the paused clear panel waiting for a key.
    /// </summary>
    protected override IEnumerator Game_clear_coroutine(GameObject last_one)
    {
        AchievementManager.Instance.CheckAchievementAtBattleEnd();

        DarkTonic.MasterAudio.MasterAudio.StopPlaylist();
        HUD_set_off(null);

        progress_clear_checker.color = progress_clear_colors[1];

        // The core animator's level is raised once more and its guard and immunity are removed for
        // the finish.
        core_anim.SetBool("Guard", false);
        int level = core_anim.GetInteger("Core_level");
        core_anim.SetInteger("Core_level", level + 1);

        core_anim.GetComponent<Health>().ImmuneToDamage = false;
        core_anim.SetTrigger("Change_state");

        Pause_during_conversation_custom pause_player = FindObjectOfType<Pause_during_conversation_custom>();
        // The shoot button is released one frame before topdown input and input detection are
        // turned off.
        InputManager.Instance.ShootButtonUp();

        yield return null;

        pause_player.Set_topdown_Input(false);
        InputManager.Instance.InputDetectionActive = false;
        player.GetComponentInChildren<Animator>().speed = 1f;

        TopDown_custom_myCharacter.instance.player_health.ImmuneToDamage = true;

        TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon.transform.localRotation = Quaternion.identity;

        string selected_map = ES3.Load<string>("Selected_map");

        // Computed before the save below marks the secret quest Active, so the cutscene uses the
        // state as it was when the clear happened.
        bool is_lv_6 = ES3.Load<int>($"{selected_map}_security_level") == 6 &&
                       ES3.Load<QuestState>($"Get_secret_{selected_map.ToLower()}") == QuestState.Unassigned;

        if (is_lv_6)
            Steam_complete_manager.Instance.TriggerAchievements("industrial_spy");

        if (is_prologue == false)
        {
            // On a map's first clear both level keys start at 1 so the loads below succeed.
            if (ES3.KeyExists($"{selected_map}_opened_security_level") == false)
            {
                ES3.Save($"{selected_map}_opened_security_level", 1);
                ES3.Save($"{selected_map}_security_level", 1);
            }

            int open_level = ES3.Load<int>($"{selected_map}_opened_security_level");
            int current_level = ES3.Load<int>($"{selected_map}_security_level");

            global_current_security_level = current_level;
            global_opend_security_level = open_level;

            if (global_opend_security_level < 1) global_opend_security_level = 1;
            if (global_current_security_level < 1) global_current_security_level = 1;

            // Progression happens only when the run was on the highest opened level; clearing a
            // lower level leaves the saved levels as they are.
            if (open_level == current_level)
            {
                if (open_level < 6)
                {
                    if (ES3.KeyExists($"{selected_map}_clear_{current_level}") == false)
                    {
                        ES3.Save($"{selected_map}_clear_{current_level}", QuestState.Unassigned);
                    }

                    if (ES3.Load<QuestState>($"{selected_map}_clear_{current_level}") == QuestState.Unassigned)
                    {
                        ES3.Save($"{selected_map}_clear_{current_level}", QuestState.Active);
                    }

                    //새 기록을 보유하게 됨
                    ES3.Save("Clear_any_map_under_6_lv", QuestState.Active);

                }

                ES3.Save($"{selected_map}_security_level_{global_opend_security_level}_first_clear", true);

                /* 클리어 당시의 수익을 구함 */
                int revenue_cost = Damage_meter_manager.instance.security_revenue_values[global_current_security_level - 1];

                Damage_meter_manager.instance.security_first_clear_coin_value = revenue_cost;

                if (global_opend_security_level == 6)
                {
                    if (Avatar_condition_data.avatar_open_conditions["Maid"].Invoke()  && 
                        ES3.Load<bool>("Maid_locked") && 
                        !Avatar_condition_data.unlocked_avatar_list.Contains("Maid"))
                    {
                        ES3.Save("Maid_locked", false);
                        Open_avatar_unlock_notice("Maid");

                        Avatar_condition_data.unlocked_avatar_list.Add("Maid");
                    }
                }

                // Levels 1 to 13 advance both keys by one. Level 14 advances to 15 only when
                // Parasol's opened level is above 6 and Lormevan's is exactly 15, and level 15
                // stays where it is.
                if (global_opend_security_level < 14)
                {
                    ES3.Save($"{selected_map}_opened_security_level", global_opend_security_level + 1);
                    ES3.Save($"{selected_map}_security_level", global_opend_security_level + 1);
                }
                else if (global_opend_security_level == 14)
                {
                    int parasol_lv = ES3.Load<int>("Parasol_opened_security_level");
                    int lormevan_lv = ES3.Load<int>("Lormevan_opened_security_level");

                    if (parasol_lv > 6 && lormevan_lv == 15)
                    {
                        ES3.Save($"{selected_map}_opened_security_level", global_opend_security_level + 1);
                        ES3.Save($"{selected_map}_security_level", global_opend_security_level + 1);
                    }
                }
            }

            if (global_current_security_level == 6)
            {
                if (ES3.Load<QuestState>($"Get_secret_{selected_map.ToLower()}") == QuestState.Unassigned)
                    ES3.Save($"Get_secret_{selected_map.ToLower()}", QuestState.Active);
            }

            // From an opened level of 6 upward, both boss upgrade quests are marked Active on
            // every clear.
            if (global_opend_security_level >= 6)
            {
                ES3.Save<QuestState>("Bomb_lover_Upgrade", QuestState.Active);
                ES3.Save<QuestState>("Ranger_Upgrade", QuestState.Active);
            }
        }
        if (ES3.Load<QuestState>("First_clear_any_map") == QuestState.Unassigned)
        {
            ES3.Save("First_clear_any_map", QuestState.Active);
        }

        // The first branch runs when the run did not start at level 15, the current level is at
        // least 3 and the waves are not Spark_final_adam; the second when the opened level is 15;
        // the third otherwise.
        if (security_level_at_start != 15 && global_current_security_level >= 3 && !spawn_waves_name.Equals("Spark_final_adam"))
        {
            BF_arm_script bf_script = FindObjectOfType<BF_arm_script>();
            bool bfIsHard = bf_script.is_hard_mode;

            yield return new WaitForSeconds(3f);
            CinemachineCameraController camera_control = FindObjectOfType<CinemachineCameraController>();
            FindObjectOfType<CinemachineVirtualCamera>().enabled = false;
            camera_control.enabled = false;
            Camera.main.GetComponent<PixelPerfectCamera>().enabled = false;

            yield return null;
            Camera.main.transform.DOMove(new Vector3(core_anim.transform.position.x, core_anim.transform.position.y, Camera.main.transform.position.z), 3.3f).SetUpdate(true);

            float origin_size = Camera.main.orthographicSize;

            float timer = 0f;

            core_anim.GetComponent<MMHealthBar>().AlwaysVisible = false;

            core_anim.SetTrigger("Finger_snap");
            core.jewel_charging_slider.gameObject.SetActive(false);

            // The zoom lerps over 3.3 s but the loop lasts 4.3 s; Mathf.Lerp clamps its factor at
            // 1, so the last second holds the size at 12. Unscaled time keeps it running if the
            // time scale changes.
            while (timer < 4.3f)
            {
                Camera.main.orthographicSize = Mathf.Lerp(origin_size, 12, timer / 3.3f);

                timer += Time.unscaledDeltaTime;

                yield return null;
            }

            GameObject.Find("Gates").SetActive(false);

            if (bf_script != null)
                bf_script.gameObject.SetActive(false);

            BF_arm_hand[] hands = FindObjectsOfType<BF_arm_hand>();

            foreach (BF_arm_hand hand in hands)
            {
                hand.gameObject.SetActive(false);
            }

            // The intact map is swapped for the broken one and the player is moved to the origin.
            broken_map.SetActive(true);
            real_map.SetActive(false);
            player.transform.position = Vector3.zero;

            Camera.main.orthographicSize = origin_size;

            // On level 6 with the secret unassigned, the bf_arm_change timeline plays with an
            // extra upward camera pan and 18 s of waiting; otherwise the hard or normal broken-arm
            // timeline plays for 13 s.
            if (is_lv_6)
            {
                bf_arm_change.SetActive(true);
                bf_arm_change.GetComponent<PlayableDirector>().Play();
                yield return new WaitForSeconds(5f);
                Camera.main.transform.DOMove(Camera.main.transform.position + Vector3.up * 5, 3.3f).SetUpdate(true);
                yield return new WaitForSeconds(13f);
            }
            else
            {
                if (bfIsHard)
                {
                    brokenBFArmHard.SetActive(true);
                    brokenBFArmHard.GetComponent<PlayableDirector>().Play();
                }
                else
                {
                    broken_bf_arm.SetActive(true);
                    broken_bf_arm.GetComponent<PlayableDirector>().Play();
                }
                
                yield return new WaitForSeconds(13f);
            }
        }
        else if (global_opend_security_level == 15)
        {
            // The boss position is read before waiting. The player is then placed 2 units to its
            // right if that point is on the navigation mesh, otherwise 2 units to its left. The
            // last wait is the boss's hacked time minus 10.5 s; a hacked time of 20 leaves 9.5 s.
            Vector3 bossPos = last_one.transform.position;

            yield return new WaitForSecondsRealtime(8.5f);

            broken_map.SetActive(true);
            real_map.SetActive(false);

            if (PolyNav2D.current.PointIsValid(bossPos + Vector3.right * 2))
                player.transform.position = bossPos + Vector3.right * 2f;
            else
                player.transform.position = bossPos + Vector3.left * 2f;

            yield return new WaitForSecondsRealtime(last_one.GetComponent<Enemy_info>().enemy_hacked_time - 8.5f - 2f);
        }
        else
        {
            // Same camera move and zoom as the first branch without the BF_arm cleanup, followed
            // by the victory sound and the mission-complete panel.
            yield return new WaitForSeconds(3f);
            CinemachineCameraController camera_control = FindObjectOfType<CinemachineCameraController>();
            FindObjectOfType<CinemachineVirtualCamera>().enabled = false;
            camera_control.enabled = false;
            Camera.main.GetComponent<PixelPerfectCamera>().enabled = false;

            yield return null;
            Camera.main.transform.DOMove(new Vector3(core_anim.transform.position.x, core_anim.transform.position.y, Camera.main.transform.position.z), 3.3f).SetUpdate(true);

            float origin_size = Camera.main.orthographicSize;

            float timer = 0f;

            core_anim.GetComponent<MMHealthBar>().AlwaysVisible = false;

            core_anim.SetTrigger("Finger_snap");
            core.jewel_charging_slider.gameObject.SetActive(false);

            while (timer < 4.3f)
            {
                Camera.main.orthographicSize = Mathf.Lerp(origin_size, 12, timer / 3.3f);

                timer += Time.unscaledDeltaTime;

                yield return null;
            }

            GameObject.Find("Gates").SetActive(false);

            broken_map.SetActive(true);
            real_map.SetActive(false);
            player.transform.position = Vector3.zero;

            Camera.main.orthographicSize = origin_size;

            MasterAudio.PlaySoundAndForget("Victory_final");

            missionCompletePanel.SetActive(true);


            yield return new WaitForSecondsRealtime(3.5f);

        }
        //기본 클리어 화면 출력
        yield return new WaitForSeconds(1f);

        clear_panel.SetActive(true);
        isOnEndEvent = true;
        Cursor.visible = true; 

        // After the game pauses, the waits use real time and the text tween uses SetUpdate(true),
        // so they still run.
        GameManager.Instance.Pause();

        yield return new WaitForSecondsRealtime(4f);
        TextMeshProUGUI pass_input_text = clear_panel.transform.Find("Press_any_key_text").GetComponent<TextMeshProUGUI>();
        pass_input_text.color = new Color(1, 1, 1, 0);
        pass_input_text.gameObject.SetActive(true);
        pass_input_text.DOColor(Color.white, 1f).SetEase(Ease.Linear).SetUpdate(true);

        StartCoroutine(Game_end_input_co());
    }
    /// <summary>
    /// Boss entrance: starts the boss music, holds the boss still for the given delay, activates it
    /// and clears stray enemies, then after a short grace period runs its conversation and finally
    /// enables its AI, health bar and the boss-start event.
    /// </summary>
    protected override IEnumerator Boss_spawn_co(Transform boss, float time, bool ignore_timeScale = false)
    {
        Enemy_info info = boss.GetComponent<Enemy_info>();
        // Both Adam_spark ids share one playlist clip; other bosses use a clip named after their
        // id with _bgm appended.
        if (info.enemy_id == "Adam_spark_02" || info.enemy_id == "Adam_spark_01")
        {
            MasterAudio.StartPlaylistOnClip(playlist_name, $"Adam_spark");
        }
        else
        {
            MasterAudio.StartPlaylistOnClip(playlist_name, $"{info.enemy_id}_bgm");
        }

        PolyNavAgent_with_TopDownEngine agent = boss.GetComponent<PolyNavAgent_with_TopDownEngine>();

        is_first_active_on = false;

        // Only agents that can normally move are stopped here and restarted after the
        // conversation.
        if (agent.Origin_can_move)
        {
            agent.isCanMove = false;
        }

        if (ignore_timeScale)
        {
            yield return new WaitForSecondsRealtime(time);
        }
        else
        {
            yield return new WaitForSeconds(time);
        }

        // Enemies are collected before the boss activates; those that are not bosses and lie
        // outside the Fence collider's bounds are killed.
        GameObject[] bosses = GameObject.FindGameObjectsWithTag("Enemy");

        boss.gameObject.SetActive(true);

        boss_spawn_warning_range.SetActive(false);
        Collider2D stayBox = GameObject.FindGameObjectWithTag("Fence").GetComponent<Collider2D>();
        for (int i = 0; i < bosses.Length; i++)
        {
            Enemy_info enemy_info = bosses[i].GetComponent<Enemy_info>();

            if (enemy_info == null) continue;
            if (bosses[i] == boss.gameObject || enemy_info.type == Enemy_tag.Boss) continue;

            if (!stayBox.bounds.Contains(bosses[i].transform.position))
            {
                bosses[i].GetComponent<Health>().Kill();
            }
        }

        // From here the wave loop may treat the boss going inactive as the end of the fight.
        is_first_active_on = true;

        float timer = 0f;
        // A 0.1 s grace period; if the player dies during it, the coroutine ends and the boss
        // never gets its conversation, AI or health bar.
        while (timer < .1f)
        {
            if (player.GetComponent<Character>().ConditionState.CurrentState == CharacterStates.CharacterConditions.Dead)
            {
                yield break;
            }

            yield return null;
            if (ignore_timeScale)
            {
                timer += Time.unscaledDeltaTime;
            }
            else
            {
                timer += Time.deltaTime;
            }
        }

        // The conversation is held back while a reward choice, a level-up or a pause is in
        // progress.
        while (state == Combat_state.Select_reward || state == Combat_state.Level_up
            || MMPersistentSingleton<GameManager>.Instance.Paused)
        {
            yield return null;
        }

        // All Adam ids share the Adam conversation; other bosses use a conversation named after
        // their id.
        if (info.enemy_id.Contains("Adam"))
        {
            DialogueManager.instance.StartConversation("Adam");
        }
        else
        {
            DialogueManager.instance.StartConversation(info.enemy_id);
        }
        if (ignore_timeScale)
        {
            yield return new WaitForSecondsRealtime(.3f);
        }
        else
        {
            yield return new WaitForSeconds(.3f);
        }

        // The boss's slay quest is reset to Unassigned on every entrance.
        QuestLog.SetQuestState($"{info.enemy_id}_slay", QuestState.Unassigned);

        while (DialogueManager.instance.isConversationActive)
        {
            yield return null;
        }

        // The first meeting is recorded both in the quest log and in the save file.
        if (QuestLog.GetQuestState($"{info.enemy_id}_first_meet") == QuestState.Unassigned)
        {
            QuestLog.SetQuestState($"{info.enemy_id}_first_meet", QuestState.Active);
            ES3.Save($"{info.enemy_id}_first_meet", QuestState.Active);
        }

        if (agent.Origin_can_move)
        {
            agent.isCanMove = true;
        }

        // The boss's behaviour tree is enabled only after the dialogue, so the boss stays idle
        // during it.
        boss.GetComponent<BehaviourTreeOwner>().enabled = true;
        MMHealthBar boss_health = boss.GetComponent<MMHealthBar>();
        boss_health.SetProgressBar(boss_hp_bar);
        boss_health.Initialization();
        Show_boss_hp();

        Roguelike_character_event.Trigger(Roguelike_character_event_type.Boss_start);
    }

    /// <summary>
    /// Grants map-clear achievements by security level, and only when the player is logged in.
    /// already_hit is true only when playerHitted_num is 0, and it adds the no-hit achievement for
    /// levels 9 to 15. Levels below 9 grant nothing here.
    /// </summary>
    protected override void Check_map_clear_achievement(int level)
    {
        if (!Steam_complete_manager.Instance.Is_steam_logined()) return;

        bool already_hit = Damage_meter_manager.instance.playerHitted_num == 0 && Damage_meter_manager.instance.playerHitted_num <= 1;

        switch (level)
        {
            default:
                break;
            case 9:
                Steam_complete_manager.Instance.TriggerAchievements("Factory_Free_Pass");

                if (Damage_meter_manager.instance != null && already_hit)
                    Steam_complete_manager.Instance.TriggerAchievements("Moving_master_craftsman"); //장인기술: 무빙!
                break;
            case 10:
                if (Damage_meter_manager.instance != null && already_hit)
                    Steam_complete_manager.Instance.TriggerAchievements("Moving_master_craftsman"); //장인기술: 무빙!
                break;
            case 11:
                if (Damage_meter_manager.instance != null && already_hit)
                    Steam_complete_manager.Instance.TriggerAchievements("Moving_master_craftsman"); //장인기술: 무빙!
                break;
            case 12:
                Steam_complete_manager.Instance.TriggerAchievements("Factory_paralysis");

                if (Damage_meter_manager.instance != null && already_hit)
                    Steam_complete_manager.Instance.TriggerAchievements("Moving_master_craftsman"); //장인기술: 무빙!
                break;
            case 13:
                if (Damage_meter_manager.instance != null && already_hit)
                    Steam_complete_manager.Instance.TriggerAchievements("Moving_master_craftsman"); //장인기술: 무빙!
                break;
            case 14:
                if (Damage_meter_manager.instance != null && already_hit)
                    Steam_complete_manager.Instance.TriggerAchievements("Moving_master_craftsman"); //장인기술: 무빙!
                break;
            // Level 15 grants the clear achievement, one achievement chosen by the saved equipped
            // weapon (other weapons get none), and two achievements for a clear without being hit.
            case 15:
                Steam_complete_manager.Instance.TriggerAchievements("CEO_Replacement");
                var current_weapon = ES3.Load<string>("Equip_weapon");
                switch (current_weapon)
                {
                    case "Gauntlet":
                        Steam_complete_manager.Instance.TriggerAchievements("I'm_BRONZEMAN");
                        break;
                    case "Dual Sword":
                        Steam_complete_manager.Instance.TriggerAchievements("Barbarian");
                        break;
                    case "Rocket":
                        Steam_complete_manager.Instance.TriggerAchievements("Vaccine Destroyer");
                        break;
                    case "Laser":
                        Steam_complete_manager.Instance.TriggerAchievements("Clear_master_craftman");
                        break;
                }
                if (Damage_meter_manager.instance != null && already_hit)
                {
                    Steam_complete_manager.Instance.TriggerAchievements("Moving_master_craftsman");
                    Steam_complete_manager.Instance.TriggerAchievements("Ghost");
                }


                break;
        }
    }

    /// <summary>
    /// Player entrance: waits for the player, records level bounds, applies avatar and saved data,
    /// keeps the player frozen and hidden until the intro fade and spawn effect finish, then
    /// unfreezes, shows the tutorial once and opens the mission panel.
    /// </summary>
    protected override IEnumerator Spawn_player_act_co()
    {
        while (GameObject.FindGameObjectWithTag("Player") == null)
        {
            yield return null;
        }

        if (level_manager == null)
        {
            level_manager = FindObjectOfType<LevelManager>();
        }

        // These bounds are written back after the third-boss sequence in Spawn_waves_coroutine.
        BoxCollider difence = level_manager.GetComponent<BoxCollider>();
        originLevelBoundCenter = difence.center;
        originLevelBoundSize = difence.size;

        player = GameObject.FindGameObjectWithTag("Player");

        GameObject model = player.transform.Find("KoalaModel").gameObject;
        GameObject shadow = player.transform.Find("Shadow").gameObject;

        Animator anim = model.GetComponent<Animator>();

        string current_avatar_name = ES3.Load<string>("Selected_avatar");

        // The Normal avatar keeps the model's default animator; any other avatar name loads its
        // animator by that name.
        if (!current_avatar_name.Equals("Normal"))
        {
            anim.runtimeAnimatorController = AddressableDataManager.Instance.GetLoadedAnimator(current_avatar_name);
        }

        if (Avatar_ability_manager.instance.Is_character_has_ability(current_avatar_name))
        {
            Avatar_ability_manager.instance.Set_character_ability(current_avatar_name);
        }
        yield return StartCoroutine(Apply_play_data_coroutine());
        
        ReviveMarkManager.Instance.InitializeReviveMarks();
        
        GameObject main_attach = model.transform.Find("Main_Weapon_attachment").gameObject;
        player.GetComponent<Character>().Freeze();
        model.GetComponent<SpriteRenderer>().enabled = false;

        // A laser weapon is moved under the weapon attachment so hiding the attachment hides it
        // too, and is moved back to the player once the model reappears. The code waits for the
        // weapon to exist first.
        bool isLaser = BattleStaticData.selectedWeapon.Equals("Laser");

        CharacterHandleWeapon handle = null;
        if (isLaser)
        {
            handle = player.GetComponent<CharacterHandleWeapon>();

            while (handle.CurrentWeapon == null)
            {
                yield return null;
            }

            handle.CurrentWeapon.transform.parent = main_attach.transform;
        }

        main_attach.gameObject.SetActive(false);
        shadow.SetActive(false);

        // The player stays hidden for the level intro fade plus player_spawn_delay, and the spawn
        // effect then plays 0.35 s before the model shows.
        yield return new WaitForSeconds(level_manager.IntroFadeDuration + player_spawn_delay);

        player_spawn_vfx.transform.position =
            new Vector3(player.transform.position.x,
                        player.transform.position.y + player_spawn_vfx_y_offset,
                        player.transform.position.z);

        if (player_spawn_vfx.activeSelf)
        {
            player_spawn_vfx.SetActive(false);
        }

        player_spawn_vfx.SetActive(true);

        yield return new WaitForSeconds(.35f);

        model.GetComponent<SpriteRenderer>().enabled = true;

        if (isLaser)
        {
            handle.CurrentWeapon.transform.parent = player.transform;
        }

        main_attach.gameObject.SetActive(true);
        shadow.SetActive(true);
        yield return new WaitForSeconds(.4f);

        player.GetComponent<Character>().UnFreeze();

        Infinity_mode_data_manager.Instance.Set_auto_aim(player);

        // The tutorial flag is created as false on first run; it is saved as true before waiting
        // on the conversation, so the tutorial is not shown again.
        if (!ES3.KeyExists("Is_seen_spark_tutorial"))
        {
            ES3.Save<bool>("Is_seen_spark_tutorial", false);
        }
        if (!ES3.Load<bool>("Is_seen_spark_tutorial"))
        {
            DialogueManager.Instance.StartConversation("Nero_Map_Tutorial");
            ES3.Save<bool>("Is_seen_spark_tutorial", true);
            while (DialogueManager.instance.IsConversationActive)
            {
                yield return null;
            }
        }

        player.GetComponent<Drop_item_finder>().SetFindActive(true);

        StartCoroutine(Open_mission_panel());
    }

    /// <summary>
    /// Places a boss boss_spawn_distance from the player in a random direction, pulls the point to
    /// the Fence collider's nearest point if it falls outside those bounds, then onto the
    /// navigation mesh edge if needed. Example: with the player at the origin and distance 10, a
    /// raw point at (10, 0) outside the fence is moved to the nearest point of the fence collider.
    /// </summary>
    protected override Vector3 Get_boss_spawn_point(string boss_id, GameObject boss)
    {
        Transform target = GameObject.FindGameObjectWithTag("Player").transform;
        boss.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove = false;

        Collider2D stayBox = GameObject.FindGameObjectWithTag("Fence").GetComponent<Collider2D>();
        Vector3 target_pos = target.position + (Vector3)(Random.insideUnitCircle.normalized * boss_spawn_distance);

        if(!stayBox.bounds.Contains(target_pos))
        {
            target_pos = stayBox.ClosestPoint(target_pos);
        }

        if (!PolyNav2D.current.PointIsValid(target_pos))
        {
            target_pos = PolyNav2D.current.GetCloserEdgePoint(target_pos);
        }

        return target_pos;
    }
}
