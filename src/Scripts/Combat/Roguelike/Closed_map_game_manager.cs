/*
 * Runs a closed-map combat session as an Infinity_mode_game_manager subclass. Enemies are placed
 * at an accumulating angle around the player or this object, snapped onto the PolyNav area, and
 * frozen briefly behind a pooled warning marker. The wave coroutine times each wave in 0.03-second
 * steps, holds spawning at the enemy cap, and hands bosses to Boss_spawn and Boss_spawn_co. After
 * the last wave it waits for the final boss, clears enemies and calls Game_clear, and
 * Game_clear_coroutine updates ES3 security levels, quests and achievements. Start sets nav and
 * the warning pool, which placement needs, and launches the item box loop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Dorsatra.Roguelike;
using Dorsatra.Roguelike.TopDown_Custom;
using DarkTonic.MasterAudio;
using DG.Tweening;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using NodeCanvas.BehaviourTrees;
using PixelCrushers.DialogueSystem;
using TMPro;

using UnityEngine;
using PolyNav;
using UnityEngine.UI;
using Random = UnityEngine.Random;

/// <summary>
/// Fields such as angle, spawn_around_distance, the x/y offset maxima, intervals and
/// seconds_per_count are inherited, so their values come from the base class and the inspector.
/// </summary>
public class Closed_map_game_manager : Infinity_mode_game_manager
{
    /// <summary>
    /// Read every time a warning marker is taken from the pool and used as its lifetime, so a
    /// runtime change applies to later spawns.
    /// </summary>
    [MMInspectorGroup("닫힌 맵 전용 프로퍼티", true, 14)]
    public float spawn_delay = 0.5f;

    public float x_spawn_offset_min = 5;
    public float y_spawn_offset_min = 5;
    /// <summary>
    /// Compared with the count of every object tagged MapObject on the Breakable_obstacles layer,
    /// not only boxes this manager placed, so pre-placed breakables also use up the limit.
    /// </summary>
    public int max_box_count = 10;
    /// <summary>
    /// Radius of a ring centred on the world origin, not on the player; boxes land on that ring or
    /// on the nearest nav edge point to it.
    /// </summary>
    public float box_spawn_range = 35f;
    /// <summary>
    /// Seconds between placement attempts; the wait happens even when the limit blocks a placement.
    /// </summary>
    public float box_spawn_interval = 5f;
    public MMSimpleObjectPooler item_box_pool;
    public Collider2D box_spawn_collider;
    /// <summary>
    /// Filled from PolyNav2D.current in Start; both Place_enemy overloads and the box loop call it,
    /// so none of them may run before Start.
    /// </summary>
    protected PolyNav2D nav;
    /// <summary>
    /// Looked up by object name in Start and exposed read-only through SpawnWarningPool.
    /// </summary>
    protected MMSimpleObjectPooler spawn_warning_pool;
    public MMSimpleObjectPooler SpawnWarningPool => spawn_warning_pool;
    private WaitForSeconds spawnDelayWfs;
    /// <summary>
    /// Cached once in Awake and reused by every Enemy_spawn_co run, so the half-second wait does
    /// not allocate per enemy.
    /// </summary>
    private WaitForSeconds halfOfSecondWfs;

    protected override void Awake()
    {
        // Base Awake runs first so inherited state exists before the waits are cached.
        base.Awake();
        spawnDelayWfs = new WaitForSeconds(spawn_delay);
        halfOfSecondWfs = new WaitForSeconds(0.5f);
    }

    protected override void Start()
    {
        // Base Start runs before nav is read, and the box loop starts only after nav and the
        // warning pool are assigned, since it calls nav on its first pass with a player.
        base.Start();
        nav = PolyNav2D.current;
        // Throws if "Global_pools" or its "Spawn_warning_pool" child is missing, because Find
        // returns null and .transform or GetComponent is then called on it.
        spawn_warning_pool = GameObject.Find("Global_pools").transform.Find("Spawn_warning_pool")
            .GetComponent<MMSimpleObjectPooler>();
        StartCoroutine(Box_spawn_coroutine());
    }

    /// <summary>
    /// Moves an existing enemy to a point around the player, or around this object when
    /// is_use_fixed_spawn_base is set. Example: angle 350 plus a random step of 30 gives 380 % 360
    /// = 20; rotating up by 20° gives (-sin20, cos20) × distance, so distance 10 gives (-3.42,
    /// 9.40), and clamping with x max 5 and y max 8 yields (-3.42, 8).
    /// </summary>
    public override void Place_enemy(GameObject target)
    {
        Enemy_info target_enemy_info = target.GetComponent<Enemy_info>();

        // Objects without Enemy_info are left where they are.
        if (target_enemy_info == null)
        {
            return;
        }

        // Searched on every call; if no object carries the Player tag, the search returns null and
        // .transform throws.
        Transform player_transform = GameObject.FindGameObjectWithTag("Player").transform;
        // angle is shared state that keeps accumulating across calls, so consecutive enemies step
        // around the circle instead of stacking. The modulo keeps it between -360 and 360.
        angle += UnityEngine.Random.Range(spawn_ang_min_max.x, spawn_ang_min_max.y);
        angle %= 360;

        Vector3 spawn_offset = Quaternion.AngleAxis(angle, Vector3.forward) * Vector2.up * spawn_around_distance;

        // Enemies that are not scrollable use y_spawn_offset_max as the radius instead of
        // spawn_around_distance.
        if (!target_enemy_info.is_scrollable)
        {
            spawn_offset = Quaternion.AngleAxis(angle, Vector3.forward) * Vector2.up * y_spawn_offset_max;
        }

        // With the player as base, the offset is clamped to a rectangle of ±x_spawn_offset_max by
        // ±y_spawn_offset_max. With a fixed base, the raw circle offset is kept.
        if (!is_use_fixed_spawn_base)
        {
            spawn_offset.x = Mathf.Clamp(spawn_offset.x, -x_spawn_offset_max, x_spawn_offset_max);
            spawn_offset.y = Mathf.Clamp(spawn_offset.y, -y_spawn_offset_max, y_spawn_offset_max);
        }

        Vector3 compare_pos = player_transform.transform.position + spawn_offset;

        if (is_use_fixed_spawn_base)
        {
            compare_pos = transform.position + spawn_offset;
        }

        // A point outside the walkable area is pulled to the nearest edge point, so enemies never
        // start off the nav mesh.
        if (!nav.PointIsValid(compare_pos))
        {
            compare_pos = nav.GetCloserEdgePoint(compare_pos);
        }

        target.transform.position = compare_pos;
    }

    /// <summary>
    /// Same placement as the override, except it always uses the player as base and always clamps.
    /// When is_spawn_action is true, it also runs the warning and freeze sequence.
    /// </summary>
    public void Place_enemy(GameObject target, bool is_spawn_action)
    {
        Enemy_info target_enemy_info = target.GetComponent<Enemy_info>();

        if (target_enemy_info == null)
        {
            return;
        }
        

        Transform player_transform = GameObject.FindGameObjectWithTag("Player").transform;
        angle += UnityEngine.Random.Range(spawn_ang_min_max.x, spawn_ang_min_max.y);
        angle %= 360;

        Vector3 spawn_offset = Quaternion.AngleAxis(angle, Vector3.forward) * Vector2.up * spawn_around_distance;

        if (!target_enemy_info.is_scrollable)
        {
            spawn_offset = Quaternion.AngleAxis(angle, Vector3.forward) * Vector2.up * y_spawn_offset_max;
        }

        spawn_offset.x = Mathf.Clamp(spawn_offset.x, -x_spawn_offset_max, x_spawn_offset_max);
        spawn_offset.y = Mathf.Clamp(spawn_offset.y, -y_spawn_offset_max, y_spawn_offset_max);

        Vector3 compare_pos = player_transform.transform.position + spawn_offset;

        if (!nav.PointIsValid(compare_pos))
        {
            compare_pos = nav.GetCloserEdgePoint(compare_pos);
        }
        
        target.transform.position = compare_pos;

        // Without the spawn action, the enemy is only moved and keeps its current active state.
        if (!is_spawn_action) return;
        Enemy_spawn(target);
    }


    /// <summary>
    /// Walks the encounter's waves in order. Each wave spawns rounds of F_i_per_spawn_count enemies
    /// every intervals[i] seconds until seconds_per_count[i] is reached, or, for a boss wave, until
    /// the boss or player dies. It then resolves the end of the run.
    /// </summary>
    protected override IEnumerator Spawn_waves_coroutine(C_Encounter_DT encounter)
    {
        // Counts bosses spawned in this run; only the first two get the boss warning range marker.
        int boss_count = 0;
         // One frame passes before the encounter's tables are read.
         yield return null;
         
         // An encounter that has a single spawn table but no wave list is given the Duplicate() of
         // the "Default" waves entity, so the loop below always has a wave list.
         if (encounter.F_dt_spawn_waves == null && encounter.F_dt_spawn != null)
         {
             C_Spawn_waves_DT spawn_waves_dt =
                 C_Spawn_waves_DT.GetEntity("Default").Duplicate() as C_Spawn_waves_DT;

             encounter.F_dt_spawn_waves = spawn_waves_dt;
         }

         var waves = encounter.F_dt_spawn_waves;

         // Kept so a boss wave can tell whether it is the last wave before running the three-boss
         // transition.
         int wave_count = waves.F_dt_waves.Count;

         is_spawning = true;

         spawn_custom_timer_for_skipwave = 0f;
         // Every wait is counted as exactly 0.03 seconds whatever the frame actually took, so
         // interval and wave timers are approximate. An interval of 2 needs 67 waits (2.01).
         float wfsDeltaTime = 0.03f;
         WaitForSeconds deltaTimeWait = new WaitForSeconds(wfsDeltaTime);
         GameObject boss = null;
         for (int i = 0; i < waves.F_dt_waves.Count; i++)
         {
             // Set to the current wave each pass; if other code raises it above i, the spawn loop
             // for this wave stops at its next check.
             cheat_index_for_skipwave = i;
             
             if (state == Combat_state.Game_over)
             {
                 break;
             }

             isBossWave = false;
             current_wave = waves.F_dt_waves[i];
             encounter.F_i_current_wave_num = i;
             wave_num = i;
             // Each wave supplies the random angle step range that Place_enemy adds to angle.
             spawn_ang_min_max = current_wave.F_v_spawn_ang_min_max;
             // encounter.F_dt_spawn is replaced with each wave in turn before Find_next_spawn is
             // asked for enemies.
             encounter.F_dt_spawn = current_wave;
             string[] enemy_keys = new string[encounter.F_dt_spawn.F_h_spawn_enemies.Keys.Count];
             encounter.F_dt_spawn.F_h_spawn_enemies.Keys.CopyTo(enemy_keys, 0);

             Check_wave_event(current_wave);

            boss = null; //잠재적으로 생길 걍 쇼1번보스 Back ground 맵 오브젝트 하고 충돌날수있음.

            float next_spawn_interval;
            // intervals and seconds_per_count are indexed by wave number, so both must hold at
            // least as many entries as there are waves.
            next_spawn_interval = intervals[i];
            // The per-wave timer starts from waveTimeOnTimeScale instead of zero, and only waits
            // advance it. Time spent in spawn frames and boss coroutines is not counted.
            float waveCutTimer = waveTimeOnTimeScale;
                  
            // At the start of a wave this compares the value carried over from the previous wave,
            // which a non-boss wave left at its own seconds_per_count. The first completed round
            // replaces it with waveCutTimer.
            while (spawn_custom_timer_for_skipwave <= seconds_per_count[i])
            {            
                if (state == Combat_state.Game_over || cheat_index_for_skipwave > i) //어떤 상황에서도 게임 오버가 된 다면 웨이브 멈춤.
                {
                    break;
                }
                
                float spawnIntervalTimer = 0f;
                // At the enemy cap, outside Boss-type waves, no enemy spawns this round, but the
                // progress bar and timers still advance by a full interval, so the wave can run
                // out while capped.
                if (active_enemies.Count >= maximum_enemy_count && !current_wave.F_e_wave_types.Contains(Wave_type.Boss))
                {
                    if (is_use_progress_bar)
                    {
                        // Progress is counted in seconds against seconds_except_boss, the bar's
                        // maximum.
                        progress_count += next_spawn_interval;
                        if(progress_bar != null)
                            progress_bar.SetBar(progress_count, 0, seconds_except_boss);
                        if(progress_glow_bar != null)
                            progress_glow_bar.SetBar(progress_count, 0, seconds_except_boss);
                    }

                    while (spawnIntervalTimer < next_spawn_interval && waveCutTimer < seconds_per_count[i])
                    {
                        yield return deltaTimeWait;
                        spawnIntervalTimer += wfsDeltaTime;
                        waveCutTimer += wfsDeltaTime;
                    }
                    
                    // Leaves the wave as soon as its time is used up, even partway through a
                    // capped round.
                    if (waveCutTimer >= seconds_per_count[i])
                    {
                        break;
                    }
                    
                    yield return null;
                    
                    // Keeps the outer loop condition in step with the per-wave timer before the
                    // next round.
                    spawn_custom_timer_for_skipwave = waveCutTimer;
                    //길찾기 실패로 인해 에러 발생 가능성 있음.
                    continue; //방어 코드
                }

                 // Spawns one enemy per frame; a null result from Find_next_spawn leaves an empty
                 // slot but still costs a frame.
                 for (int inner_count = 0; inner_count < current_wave.F_i_per_spawn_count; inner_count++)
                 {
                     GameObject spawned_enemy = Find_next_spawn(encounter);
                     

                     if (spawned_enemy != null)
                     {
                         // Cached info is looked up by GameObject name, and GetComponent is the
                         // fallback, so the cache key must equal the object's name.
                         Enemy_info enemy_info = 
                             EnemyCachingManager.enemyInfos.ContainsKey(spawned_enemy.name) ? 
                             EnemyCachingManager.enemyInfos[spawned_enemy.name] :
                             spawned_enemy.GetComponent<Enemy_info>();
                         // Spawning stops while the boss sequence runs: Boss_wait_co, placement at
                         // the boss point, an optional warning range, and the warning panel,
                         // before Boss_spawn is called.
                         if (enemy_info.type == Enemy_tag.Boss)
                         {
                             yield return StartCoroutine(Boss_wait_co());
                             spawned_enemy.transform.position = Get_boss_spawn_point(enemy_info.enemy_id, spawned_enemy);

                             if (boss_count < 2 && boss_spawn_warning_range != null)
                             {
                                 boss_spawn_warning_range.transform.position = spawned_enemy.transform.position;
                                 boss_spawn_warning_range.SetActive(true);
                             }

                             yield return StartCoroutine(Open_boss_warning_panel());

                             Boss_spawn(spawned_enemy.transform, current_wave.F_f_wave_duration);
                             boss_count++;
                             boss_infos.Add(enemy_info);
                             isBossWave = true;
                             boss = spawned_enemy;
                         }
                         else
                         {
                             //Nav_mesh initializer에서 배치 검사.
                             if (Check_in_viewport(spawned_enemy.transform))
                             {
                                 Enemy_spawn(spawned_enemy);
                                 spawned_enemy.SetActive(true);
                             }
                             else
                             {
                                 spawned_enemy.SetActive(true);
                             }
                         }

                         // Bosses are added too, so they count toward maximum_enemy_count.
                         active_enemies.Add(enemy_info);
                     }
                     
                     yield return null;
                     
                 }//각 배치 로직이 끝나면 다음 스폰 인터벌.
                 
                 // Once a round containing a boss has finished spawning its remaining enemies, the
                 // wave stops timing and switches to waiting for the boss.
                 if (isBossWave) break;
                 // Boss-type waves never advance the progress bar.
                 if (is_use_progress_bar && !current_wave.F_e_wave_types.Contains(Wave_type.Boss))
                 {
                     progress_count += next_spawn_interval;
                     if (progress_bar != null)
                         progress_bar.SetBar(progress_count, 0, seconds_except_boss);
                     if (progress_glow_bar != null)
                         progress_glow_bar.SetBar(progress_count, 0, seconds_except_boss);
                 }

                 // Only waiting here adds to spawnIntervalTimer, so the gap between rounds is the
                 // full interval, measured after the round's spawn frames.
                 while (spawnIntervalTimer < next_spawn_interval && waveCutTimer < seconds_per_count[i])
                 {
                     yield return deltaTimeWait;
                     spawnIntervalTimer += wfsDeltaTime;
                     waveCutTimer += wfsDeltaTime;
                 }

                 if (waveCutTimer >= seconds_per_count[i])
                 {
                     break;
                 }
                 
                 spawn_custom_timer_for_skipwave = waveCutTimer;
             }

             if (isBossWave)
             {
                 // After a one-second pause, the loop polls each frame until either the boss or
                 // the player character is dead.
                 yield return new WaitForSeconds(1f);

                 var boss_char = 
                     EnemyCachingManager.enemyInfos.ContainsKey(boss.name) ? 
                     EnemyCachingManager.enemyInfos[boss.name].character : 
                     boss.GetComponent<Character>();
                 
                while (true)
                {
                    if ((boss != null && boss_char.ConditionState.CurrentState == CharacterStates.CharacterConditions.Dead)
                        || TopDown_custom_myCharacter.instance.ConditionState.CurrentState == CharacterStates.CharacterConditions.Dead)
                    {
                        break;
                    }

                    yield return null;
                }
                 
                // This runs only when exactly three boss entries have been recorded and more waves
                // follow. The mask and install object move to the boss, then the sequence runs: 4
                // s, the install appears with a sound, 3.5 s, the map and mask show, the mask
                // scales to 200 over 2 s with a second sound, then 2.7 s (about 12.2 scaled
                // seconds).
                if (boss_infos.Count == 3 && i < wave_count - 1)
                 {
                     //치지직~~
                    adamMapMask.position = boss_char.transform.position;
                    adamSpaceInstall.transform.position = boss_char.transform.position;
                    yield return new WaitForSeconds(4);
                    adamSpaceInstall.SetActive(true);
                    MasterAudio.PlaySoundAndForget("Adam_Apear");
                    yield return new WaitForSeconds(3.5f);
                    adamMap.gameObject.SetActive(true);
                    adamMapMask.gameObject.SetActive(true);
                    adamMapMask.DOScale(200, 2f);
                    MasterAudio.PlaySoundAndForget("Adam_Disappear");
                    yield return new WaitForSeconds(2.7f);
                 }
                boss_char = null;
             }
             else
             {
                 // A non-boss wave snaps progress and the shared timer to its end value, so a wave
                 // cut short by the cap or a skip still fills the bar to that point.
                 progress_count = seconds_per_count[i];
                 spawn_custom_timer_for_skipwave = seconds_per_count[i];
             }

             // Elite counts are reset for every wave, boss or not.
             elite_count_dic.Clear();
             boss = null;

         }

         // The value is truncated to an int while the maximum is not, so 120.7 becomes 120 of
         // 120.7.
         progress_bar.SetBar((int)seconds_except_boss, 0, seconds_except_boss);

         is_spawning = false;
         Infinity_mode_data_manager.Instance.Save_dialogue_state();
         Record_session_end_data();
         
         // When is_can_spawn is false, the coroutine ends here and Trigger_game_end_event is never
         // started.
         if (is_can_spawn)
         {
             if (Damage_meter_manager.instance != null)
             {
                 Damage_meter_manager.instance.battle_end = true;
             }
             if (state != Combat_state.Game_over)
             {
                 Character boss_char = null;
                 // If several bosses are still active, the last one in the list is chosen.
                 for(int i = 0; i < active_enemies.Count; i++)
                 {
                     if (active_enemies[i].type == Enemy_tag.Boss)
                     {
                         boss_char = active_enemies[i].character;
                     }
                 }
                 
                 //보스 웨이브가 줄고, 모든 스테이지의 마지막 웨이브가 보스가 나오도록 한 결과,
                 //마지막 보스를 boss 변수로 지칭하게 됨. 인증하면 끝남 ㅅㄱ
                 //그래서 이후에는 시간 초과 땜에 else문으로 우회하게 된다.
                 //만약 이부분 건드려 지면 보스 웨이브가 줄고 마지막 보스와 일반 몬스터의 싸움 큰일난다.
                 if (boss_char != null)
                 {
                     boss = boss_char.gameObject;

                     while (boss_char.ConditionState.CurrentState != CharacterStates.CharacterConditions.Dead)
                     {
                         yield return null;
                     }
                     
                     // Gathered right before the kill event, so it includes enemies spawned while
                     // waiting for the boss.
                     GameObject[] spawned_enemies = GameObject.FindGameObjectsWithTag("Enemy");
                     yield return StartCoroutine(Event_kill_all_enemies(spawned_enemies));
                 }
                 else
                 {
                     boss = boss_infos[boss_infos.Count-1].gameObject;

                     GameObject[] spawned_enemies = GameObject.FindGameObjectsWithTag("Enemy");
                     yield return StartCoroutine(Event_kill_all_enemies(spawned_enemies));
                 }

                 Game_clear(boss);
             }
         }
         else
         {
             yield break;
         }
         
         // Reached both after a clear and after game over, as long as spawning was allowed.
         StartCoroutine(Trigger_game_end_event());
     }
     
    protected override void Update()
    {
        base.Update(); //부모의 업데이트.
    }

    /// <summary>
    /// The coroutine runs on this manager rather than on the enemy, so it can start while the enemy
    /// is still inactive, which an inactive object's own StartCoroutine could not do.
    /// </summary>
    protected void Enemy_spawn(GameObject enemy)
    {
        StartCoroutine(Enemy_spawn_co(enemy));
    }

    /// <summary>
    /// Keeps a new enemy harmless for one frame plus half a second: colliders off, movement off,
    /// character frozen, shadow hidden. It then restores all of these and clears isSpawning.
    /// </summary>
    protected IEnumerator Enemy_spawn_co(GameObject enemy)
    {
        Enemy_info info = EnemyCachingManager.enemyInfos.ContainsKey(enemy.name) ? 
            EnemyCachingManager.enemyInfos[enemy.name] : 
            enemy.GetComponent<Enemy_info>();
        
        var enemy_health = info.health;
        Collider2D[] cols = enemy_health._character.characterColliders;
        
        // When no colliders are cached yet, they are collected from the children and left enabled
        // on this run. Only an already cached list is disabled during the delay, and both cases
        // are enabled again at the end.
        if (enemy_health._character.characterColliders.Length == 0)
        {
            enemy_health._character.characterColliders = enemy.GetComponentsInChildren<Collider2D>();
            cols = enemy_health._character.characterColliders;
        }
        else
        {
            for (int i = 0; i < cols.Length; i++)
            {
                cols[i].enabled = false;
            }
        }
        
        var warning_obj = spawn_warning_pool.GetPooledGameObject();
        // The marker's lifetime follows spawn_delay, while the freeze below lasts one frame plus
        // 0.5 seconds, so the two can end at different times.
        warning_obj.GetComponent<MMPoolableObject>().LifeTime = spawn_delay;

        SpriteRenderer enemy_sr = info.modelSr;
        Color origin_color = enemy_sr.color;
        var agent = info.navAgent;
        
        info.isSpawning = true;
        agent.isCanMove = false;
        enemy_health._character.Freeze();
        // The color keeps its RGB and changes only alpha; the earlier line sets it to 0 and the
        // later one sets it to 1, not back to the original alpha.
        enemy_sr.color = new Color(origin_color.r, origin_color.g, origin_color.b, 0f);
        GameObject shadow_obj = null;

        if (enemy_health._character.Shadow != null)
        {
            shadow_obj = enemy_health._character.Shadow;
        }

        if (shadow_obj != null)
        {
            shadow_obj.SetActive(false);
        }
        
        //적의 배치를 우선하고, 발암성이지만 경고 표시는 적의 배치 이후에 호출하는 형식으로 변경. 2022-09-15
        warning_obj.transform.position = enemy.transform.position;
        warning_obj.SetActive(true);

        enemy_sr.color = new Color(origin_color.r, origin_color.g, origin_color.b, 1f);
        yield return null;        
        yield return halfOfSecondWfs; //main thread -> update 구문 때문에....
        
        if (shadow_obj != null)
        {
            shadow_obj.SetActive(true);
        }

        enemy_health._character.UnFreeze();
        info.isSpawning = false;
        // Movement is turned back on unconditionally, whatever isCanMove held before the sequence.
        agent.isCanMove = true;

        for (int i = 0; i < cols.Length; i++)
        {
            cols[i].enabled = true;
        }
    }

    public override void Destroy_enemy(Enemy_info enemy)
    {
        base.Destroy_enemy(enemy);
    }
    
    /// <summary>
    /// Branches on substrings of enemy_id. Any id containing "Parasolime" activates the boss now
    /// and waits in real time (0.9 s for ids that also contain "Adam", 3 s otherwise). Every other
    /// boss gets the spawn VFX and stays inactive until Boss_spawn_co activates it after 0.6 scaled
    /// seconds.
    /// </summary>
    protected override void Boss_spawn(Transform boss, float retention_time)
    {
        Enemy_info boss_info = 
            EnemyCachingManager.enemyInfos.ContainsKey(boss.gameObject.name) ? 
            EnemyCachingManager.enemyInfos[boss.gameObject.name] :
            boss.GetComponent<Enemy_info>();

        string boss_id = boss_info.enemy_id;
        current_boss_id = boss_id;

        if (boss_id.Contains("Parasolime"))
        {
            if (boss_id.Contains("Adam"))
            {
                boss.gameObject.SetActive(true);
                boss_info.health.DelayBeforeDestruction = boss_info.enemy_hacked_time;
                StartCoroutine(Boss_spawn_co(boss, 0.9f, true));
            }
            else
            {
                boss.gameObject.SetActive(true);
                var health = boss_info.health;
                // The model stays visible after death, and the destruction delay is 18 when the
                // selected map's security level is 6 and Get_secret_parasol is Active. Otherwise,
                // the delay is the boss's enemy_hacked_time.
                health.DisableModelOnDeath = false;

                //11/15 수파보 해금에 패러솔미 언락을 추가.
                //gold parasol
                var current_selected_map = ES3.Load<string>("Selected_map");
                var current_selected_security_level = ES3.Load<int>($"{current_selected_map}_security_level");
                var is_get_gold_parasol = ES3.Load<QuestState>("Get_secret_parasol") == QuestState.Active;
                if (current_selected_security_level == 6 && is_get_gold_parasol)
                {
                    health.DelayBeforeDestruction = 18;
                }
                else
                {
                    health.DelayBeforeDestruction = boss_info.enemy_hacked_time;
                }

                
                boss.GetComponentInChildren<Parasolime_script>().Appear_animation();
                StartCoroutine(Boss_spawn_co(boss, 3f, true));
            }
        }
        else
        {
            boss_spawn_vfx.transform.position = boss.position;
            // Switching the VFX off and on restarts it even if it was still active from an earlier
            // boss.
            boss_spawn_vfx.SetActive(false);
            boss_spawn_vfx.SetActive(true);
            StartCoroutine(Boss_spawn_co(boss, 0.6f));
        }

        // The original panel position is stored in origin_progress_pos before the panel moves up
        // 100 units over progress_panel_up_time.
        RectTransform pane = progress_bar.transform.parent.GetComponent<RectTransform>();
        origin_progress_pos = pane.localPosition;
        pane.DOLocalMoveY(origin_progress_pos.y + 100, progress_panel_up_time);

        // The checks run in order, so an id containing both "Parasolime" and "Adam" gets
        // silme_sprite. An id matching none of them keeps the previous sprite.
        if (boss_id.Contains("Bunny"))
        {
            boss_profile_image.sprite = bunny_sprite;
        }
        else if (boss_id.Contains("Sword"))
        {
            boss_profile_image.sprite = sword_queen_sprite;
        }
        else if (boss_id.Contains("Parasolime"))
        {
            boss_profile_image.sprite = silme_sprite;
        }
        else if (boss_id.Contains("Adam"))
        {
            boss_profile_image.sprite = adam_sprite;
        }
    }
    
    /// <summary>
    /// Runs while this GameObject is active. It polls each frame until a player exists, then tries
    /// one box per box_spawn_interval.
    /// </summary>
    protected IEnumerator Box_spawn_coroutine()
    {
        while (gameObject.activeSelf)
        {
            if (player == null)
            {
                yield return null;
            }
            else
            {
                int box_count = 0;
                // The random point is normalized onto the unit circle and scaled, so boxes lie on
                // the ring itself. Range 35 with direction (0.6, 0.8) gives (21, 28).
                Vector2 box_pos = Random.insideUnitCircle;
                box_pos.Normalize();
                box_pos = Vector3.zero + (Vector3) (box_pos * box_spawn_range);

                if (!nav.PointIsValid(box_pos)) //상자가 못가는 곳에 있다면?
                {
                    box_pos = nav.GetCloserEdgePoint(box_pos); //가장 가까운 접근점 반환.
                }

                // The count is rebuilt from a full tag search on every attempt, so destroyed
                // breakables free up room on the next pass.
                var breakables = GameObject.FindGameObjectsWithTag("MapObject");
                foreach (var breakable in breakables)
                {
                    if (LayerMask.LayerToName(breakable.layer).Equals("Breakable_obstacles"))
                    {
                        box_count += 1;
                    }
                }

                if (box_count < max_box_count)
                {
                    var box = item_box_pool.GetPooledGameObject();

                    box.transform.position = box_pos;
                    box.SetActive(true);
                }

                yield return new WaitForSeconds(box_spawn_interval);
            }
        }
    }

    /// <summary>
    /// Waits until the player exists and animators are loaded, applies the skin, ability and saved
    /// play data, and hides and freezes the player through the intro fade. It then plays the spawn
    /// VFX, reveals and unfreezes the player, and runs the tutorial or opens the mission panel.
    /// </summary>
    protected override IEnumerator Spawn_player_act_co()
    {
        while (GameObject.FindGameObjectWithTag("Player") == null)
        {
            yield return null;
        }

        while (!AddressableDataManager.Instance.LoadAnimatorSuccess)
        {
            yield return null;
        }

        var level_manager = FindObjectOfType<LevelManager>();
        player = GameObject.FindGameObjectWithTag("Player");
        GameObject model = player.transform.Find("KoalaModel").gameObject;
        GameObject shadow = player.transform.Find("Shadow").gameObject;
        Animator animator = model.GetComponent<Animator>();


        var selected_skin = ES3.Load<string>("Selected_avatar");
        // The "Normal" skin keeps the animator controller already on the model.
        if (!selected_skin.Equals("Normal"))
        {
            animator.runtimeAnimatorController = AddressableDataManager.Instance.GetLoadedAnimator(selected_skin);
        }

        switch (Avatar_ability_manager.instance.Is_character_has_ability(selected_skin))
        {
            case true:
                Avatar_ability_manager.instance.Set_character_ability(selected_skin);
                break;
            default:
                break;
        }
        
        yield return StartCoroutine(Apply_play_data_coroutine());
        ReviveMarkManager.Instance.InitializeReviveMarks();

        GameObject main_attach = model.transform.Find("Main_Weapon_attachment").gameObject;

        // The player stays frozen until after the reveal, so input during the intro has no effect.
        player.GetComponent<Character>().Freeze();
        model.GetComponent<SpriteRenderer>().enabled = false;

        var is_laser = BattleStaticData.selectedWeapon.Equals("Laser");
        CharacterHandleWeapon handle = null;

        // The laser weapon is parented under the main attachment while that attachment is hidden,
        // so it disappears with it. It is moved back under the player after the reveal.
        if (is_laser)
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

        // The player stays hidden for the level's intro fade plus player_spawn_delay before the
        // VFX plays.
        yield return new WaitForSeconds(level_manager.IntroFadeDuration + player_spawn_delay);

        player_spawn_vfx.transform.position = new Vector3(
            player.transform.position.x,
            player.transform.position.y + player_spawn_vfx_y_offset,
            player.transform.position.z);

        player_spawn_vfx.SetActive(false);
        player_spawn_vfx.SetActive(true);

        yield return new WaitForSeconds(0.35f); //화면 펼쳐지는데 걸리는 시간.

        model.GetComponent<SpriteRenderer>().enabled = true;

        if (is_laser)
        {
            handle.CurrentWeapon.transform.parent = player.transform;
        }

        main_attach.gameObject.SetActive(true);
        shadow.SetActive(true);

        yield return new WaitForSeconds(0.4f);

        player.GetComponent<Character>().UnFreeze();
        Infinity_mode_data_manager.Instance.Set_auto_aim(player);

        // A missing key is first saved as false, so the load below always finds a value and a
        // first run counts as not seen.
        if (!ES3.KeyExists("Is_seen_tutorial"))
        {
            ES3.Save<bool>("Is_seen_tutorial", false);
        }
        var is_seen_tutorial = ES3.Load<bool>("Is_seen_tutorial");

        if (!is_seen_tutorial)
        {
            DialogueManager.instance.StartConversation("Dodo_Parasol_Tutorial");
            // The flag is saved before the conversation ends, so quitting mid-tutorial does not
            // show it again.
            ES3.Save<bool>("Is_seen_tutorial", true);

            if (Story_event_manager.Instance != null)
            {
                // 튜토리얼을 끝냈다면, (게임시작 시 Dodo Parasol_Tutorial 대화가 나옴.) 도도 파라솔이 나오는 퀘스트를 success로 만들어버림.
                Story_event_manager.Instance.Set_event_state("First_try_dodo_event", QuestState.Success);
                Story_event_manager.Instance.Set_event_state("First_try_adam_event", QuestState.Success);
                Story_event_manager.Instance.Set_event_state("First_meet_gm_event", QuestState.Success);
                Story_event_manager.Instance.Set_event_state("First_meet_miyaong_event", QuestState.Success);
            }
            
            is_tutorial = true;
            // One frame passes before conversation activity is polled, and the tutorial quest is
            // marked only after it ends.
            yield return null;
            while (DialogueManager.instance.IsConversationActive)
            {
                yield return null;
            }

            QuestLog.SetQuestState("Tutorial_addon", QuestState.Success);
        }
        
        player.GetComponent<Drop_item_finder>().SetFindActive(true);

        // In tutorial mode, the popup must report isTutorialEnd before the coroutine finishes, and
        // the mission panel is not opened.
        if (is_tutorial)
        {
            TutorialPopUpObject.SetActive(true);
            yield return null;
            var tutorialPopUp = TutorialPopUpObject.GetComponent<TutorialPopUp>();

            while (!tutorialPopUp.isTutorialEnd)
            {
                yield return null;
            }
        }
        else
        {
            StartCoroutine(Open_mission_panel());
        }
    }

    /// <summary>
    /// Freezes input, makes the player immune, and plays an ending wait that depends on the level.
    /// It then unlocks levels, quests and rewards when the highest opened level was played, and
    /// shows the clear or prologue screen. All waits are real-time because the game is paused near
    /// the end.
    /// </summary>
    protected override IEnumerator Game_clear_coroutine(GameObject last_one)
    {
        MMPersistentSingleton<AchievementManager>.Instance.CheckAchievementAtBattleEnd();
        MasterAudio.StopPlaylist();
        
        progress_clear_checker.color = progress_clear_colors[1];
        TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon.transform.localRotation = Quaternion.identity;
        HUD_set_off(null);
        var pause = FindObjectOfType<Pause_during_conversation_custom>();
        // Fire is released, one frame passes, and only then is input detection turned off, so a
        // held shoot button does not stay pressed.
        MMSingleton<InputManager>.Instance.ShootButtonUp();
        yield return null;
        pause.Set_topdown_Input(false);
        MMSingleton<InputManager>.Instance.InputDetectionActive = false;
        player.GetComponentInChildren<Animator>().speed = 1f;
        TopDown_custom_myCharacter.instance.player_health.ImmuneToDamage = true;
        TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon.transform.localRotation = Quaternion.identity;

        #region 레벨 업보드 / 다음 레벨 언락, 맵 클리어 달성감 계산.
        var selected_map = ES3.Load<string>("Selected_map");
        global_opend_security_level = ES3.Load<int>($"{selected_map}_opened_security_level");
        global_current_security_level = ES3.Load<int>($"{selected_map}_security_level");

        //아이템 모드로 인한 isprolog 체크
        if (!is_prologue && !is_test)
        {
            //레벨이 저장되지 않았을 경우 디폴트값 설정. 기존에 이런 로직이 없어서 이렇게 추가
            if (!ES3.KeyExists($"{selected_map}_opened_security_level"))
            {
                ES3.Save<int>($"{selected_map}_opened_security_level", 1);
                ES3.Save<int>($"{selected_map}_security_level", 1);
            }

            if (global_opend_security_level < 1) //0 방어 코드.
            {
                global_opend_security_level = 1;
            }

            if (global_current_security_level < 1)
            {
                global_current_security_level = 1;
            }



            // With opened and current both at 6, the achievement fires, and after 7.5 s the player
            // moves next to the parasol's success object, offset by (-1, -2). The remaining hacked
            // time and 5 s more follow, so a hacked time of 12 totals 17 s.
            if (last_one != null)
            {
                //수파보 클리어시 연출 추가.

                if (global_opend_security_level == 6 && global_opend_security_level == global_current_security_level)
                {
                    MMPersistentSingleton<Steam_complete_manager>.Instance.TriggerAchievements("Secret_01");
                    yield return new WaitForSecondsRealtime(7.5f);
                    var parasol = FindObjectOfType<Parasolime_script>();
                    player.transform.position = parasol.success_go.transform.position - new Vector3(1, 2);
                    yield return new WaitForSecondsRealtime(last_one.GetComponent<Enemy_info>().enemy_hacked_time - 7.5f);
                    
                    yield return new WaitForSecondsRealtime(5f);
                }
                else if (global_opend_security_level == 15)
                {
                    Vector3 boss_pos = last_one.transform.position;
                    yield return new WaitForSecondsRealtime(8.5f);

                    //SparkAdam 보스에게 끌려가기
                    if (PolyNav2D.current.PointIsValid(boss_pos + Vector3.right * 2))
                    {
                        player.transform.position = boss_pos + Vector3.right * 2;

                    }
                    else
                    {
                        player.transform.position = boss_pos + Vector3.left * 2;
                    }
                    yield return new WaitForSecondsRealtime(last_one.GetComponent<Enemy_info>().enemy_hacked_time - 8.5f - 2);
                }
                else
                {
                    yield return new WaitForSecondsRealtime(last_one.GetComponent<Enemy_info>().enemy_hacked_time);
                    // Below current level 3, an extra victory panel and sound follow the
                    // hacked-time wait, taking 4.5 s more.
                    if (global_current_security_level < 3)
                    {
                        //1초간 아무것도 없다가 퍼짐.
                        yield return new WaitForSecondsRealtime(1f);
                        MasterAudio.PlaySoundAndForget("Victory_final");
                        missionCompletePanel.SetActive(true);
                        yield return new WaitForSecondsRealtime(3.5f);
                    }
                }
            }



            // Everything in this block requires that the highest opened level was the one played.
            if (global_opend_security_level == global_current_security_level)//최고 레벨에 도달해 있을 때만.
            {
                #region 클리어 달성감
                // A missing per-level clear quest is created as Active and then promoted to
                // Success in the same pass.
                if (global_opend_security_level < 6)
                {
                    if (!ES3.KeyExists($"{selected_map}_clear_{global_opend_security_level.ToString()}"))
                    {
                        ES3.Save<QuestState>($"{selected_map}_clear_{global_opend_security_level.ToString()}", QuestState.Active);

                    }

                    var before_quest_state = ES3.Load<QuestState>($"{selected_map}_clear_{global_opend_security_level.ToString()}");


                    if (before_quest_state == QuestState.Active)
                    {
                        ES3.Save<QuestState>($"{selected_map}_clear_{global_opend_security_level.ToString()}", QuestState.Success);
                    }

                    ES3.Save<QuestState>("Clear_any_map_under_6_lv", QuestState.Success);
                }

                ES3.Save<bool>($"{selected_map}_security_level_{global_opend_security_level}_first_clear", true);
                Check_map_clear_achievement(global_opend_security_level);

                // Revenue values are indexed by current level minus one, so level 1 reads index 0;
                // the array must cover every level.
                var current_security_value =
                    Damage_meter_manager.instance.security_revenue_values[global_current_security_level - 1];

                Damage_meter_manager.instance.security_first_clear_coin_value = current_security_value;

                // Maid is unlocked only when its open condition holds, the saved Maid_locked flag
                // is still true, and it is not already in the unlocked list.
                if (global_opend_security_level == 6)
                {
                    //맵 클리어 보상으로 메이드 스킨 해금
                    if (Avatar_condition_data.avatar_open_conditions["Maid"]() 
                        && ES3.Load<bool>("Maid_locked")
                        && !Avatar_condition_data.unlocked_avatar_list.Contains("Maid"))
                    {
                        ES3.Save<bool>("Maid_locked", false);
                        Open_avatar_unlock_notice("Maid");
                        Avatar_condition_data.unlocked_avatar_list.Add("Maid");
                    }

                    //수파보 이벤트에서 찾았던 황금 수파보 체크
                    if (ES3.Load<QuestState>($"Get_secret_{selected_map.ToLower()}") == QuestState.Active)
                    {
                        ES3.Save<QuestState>($"Get_secret_{selected_map.ToLower()}", QuestState.Success);
                    }
                }


                //가장 처음의 스파크아담에서 클리어시, 아담 연구소로 진행됨.
                if (global_opend_security_level < 14)
                {
                    //클리어 시 갱신되는 보안단계 설정.
                    ES3.Save<int>($"{selected_map}_opened_security_level", global_opend_security_level + 1);
                    ES3.Save<int>($"{selected_map}_security_level", global_opend_security_level + 1);
                }
                else if (global_opend_security_level == 14)
                {
                    var spark_level = ES3.Load<int>("Spark_opened_security_level");
                    var lormevan_level = ES3.Load<int>("Lormevan_opened_security_level");

                    if (spark_level > 6 && lormevan_level == 15)
                    {
                        ES3.Save<int>($"{selected_map}_opened_security_level", global_opend_security_level + 1);
                        ES3.Save<int>($"{selected_map}_security_level", global_opend_security_level + 1);
                    }
                }


                #endregion
            }


            // Applies whenever the opened level is at least 6, even if a lower level was played.
            if (global_opend_security_level >= 6)
            {
                ES3.Save<QuestState>("Bunny_canon_Upgrade", QuestState.Success);
                ES3.Save<QuestState>("Sword_queen_Upgrade", QuestState.Success);
            }
        }

        #endregion

        // Outside the prologue/test check, so this quest can complete in any mode.
        if (ES3.Load<QuestState>("First_clear_any_map") == QuestState.Active) //동료 소환 퀘스트
        {
            ES3.Save<QuestState>("First_clear_any_map", QuestState.Success);
        }

        #region 최종 보스 승리 패널 체크
        // The prologue path fades in its splash with an unscaled tween, grants gold, pauses and
        // ends without the press-any-key prompt or Game_end_input_co.
        if (!is_prologue)
        {
            yield return new WaitForSecondsRealtime(2f);
            clear_panel.SetActive(true);
        }
        else
        {
            yield return new WaitForSecondsRealtime(1f);
            prologue_end_splash.SetActive(true);
            prologue_end_splash.GetComponent<CanvasGroup>().DOFade(1f, 1f).SetUpdate(true);
            Damage_meter_manager.instance.Prologue_end_get_gold();
            MMPersistentSingleton<GameManager>.Instance.Pause(PauseMethods.PauseMenu);
            Cursor.visible = true;
            yield break;
        }

        isOnEndEvent = true;
        Cursor.visible = true;
        MMPersistentSingleton<GameManager>.Instance.Pause(PauseMethods.PauseMenu);
        yield return new WaitForSecondsRealtime(4.0f);

        //엔딩 연출.
        var pipt = clear_panel.transform.Find("Press_any_key_text").GetComponent<TextMeshProUGUI>();
        pipt.color = new Color(1, 1, 1, 0);
        pipt.gameObject.SetActive(true);
        // SetUpdate(true) lets the fade run while the game manager has paused the game.
        pipt.DOColor(Color.white, 1f).SetEase(Ease.Linear).SetUpdate(true);

        //start a coroutine that waits for input from the player to continue
        StartCoroutine(Game_end_input_co());
        #endregion
    }

    /// <summary>
    /// Starts the boss's music clip, waits for the given delay, activates the boss and runs its
    /// intro dialogue. It then unlocks movement and AI, links the boss health bar, and raises
    /// Boss_start.
    /// </summary>
    protected override IEnumerator Boss_spawn_co(Transform boss, float time, bool ignore_timeScale = false)
    {
        Enemy_info boss_info = boss.GetComponent<Enemy_info>();

        // Both listed Adam parasol ids share the "Adam_parasol" clip; every other id plays the
        // clip named "<id>_bgm".
        if (boss_info.enemy_id.Equals("Adam_parasol_02") || boss_info.enemy_id.Equals("Adam_parasol_01"))
        {
            MasterAudio.StartPlaylistOnClip(playlist_name, "Adam_parasol");
        }
        else
        {
            MasterAudio.StartPlaylistOnClip(playlist_name, $"{boss_info.enemy_id}_bgm");
        }

        PolyNavAgent_with_TopDownEngine agent = boss.GetComponent<PolyNavAgent_with_TopDownEngine>();
        is_first_active_on = false;

        // The boss cannot move during the delay and the dialogue; it can move again only at the
        // end, and only if Origin_can_move is true.
        agent.isCanMove = false;

        if (ignore_timeScale)
        {
            yield return new WaitForSecondsRealtime(time);
        }
        else
        {
            yield return new WaitForSeconds(time);
        }

        boss.gameObject.SetActive(true);

        boss_spawn_warning_range.SetActive(false);

        var fence = current_boss_fence.gameObject;
        
        is_first_active_on = true;

        // If the player dies during this 0.1 s check, the coroutine ends early. The boss is then
        // left unable to move, its AI and health bar are left unset, and no dialogue starts.
        float timer = 0f;
        
        while (timer < 0.1f)
        {
            if (TopDown_custom_myCharacter.instance.ConditionState.CurrentState == CharacterStates.CharacterConditions.Dead)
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

        // The dialogue is held back until reward selection, level-up and pause have all ended.
        while (state == Combat_state.Select_reward || state == Combat_state.Level_up || MMPersistentSingleton<GameManager>.Instance.Paused) //선택 중 or 레벨업 중
        {
            yield return null;
        }

        // Any id containing "Adam" uses the shared "Adam" conversation; other bosses use a
        // conversation named by their id.
        if (boss_info.enemy_id.Contains("Adam"))
        {
            DialogueManager.instance.StartConversation("Adam");
        }
        else
        {
            DialogueManager.instance.StartConversation(boss_info.enemy_id);
        }
        
        if (ignore_timeScale)
        {
            yield return new WaitForSecondsRealtime(0.3f);
        }
        else
        {
            yield return new WaitForSeconds(0.3f);
        }

        QuestLog.SetQuestState($"{boss_info.enemy_id}_slay", QuestState.Active);

        while (DialogueManager.instance.isConversationActive)
        {
            yield return null;
        }

        // The first-meet state is promoted both in the quest log and in the ES3 save, so the
        // unlock holds even without the story event path.
        if (QuestLog.GetQuestState($"{boss_info.enemy_id}_first_meet") == QuestState.Active)
        {
            QuestLog.SetQuestState($"{boss_info.enemy_id}_first_meet", QuestState.Success);
            ES3.Save<QuestState>($"{boss_info.enemy_id}_first_meet", QuestState.Success); //스토리 이벤트 안쓰는 보스도 언락할 수 있는 문제 해결.
        }

        if (agent.Origin_can_move)
        {
            agent.isCanMove = true;
        }

        boss.GetComponent<BehaviourTreeOwner>().enabled = true;
        MMHealthBar m_health_bar = boss.GetComponent<MMHealthBar>();
        // The boss bar is linked before Initialization, so the health bar's first update targets
        // the shared boss_hp_bar.
        m_health_bar.SetProgressBar(boss_hp_bar); //progress bar와 값 연결.
        m_health_bar.Initialization();

        Show_boss_hp();

        //대화 문구 지워질떄 보스 대사 같이 업데이트
        boss_description.GetComponent<Text_localizer>().text_id = boss_info.enemy_id;
        boss_description.GetComponent<Text_localizer>().Set_localized_text(boss_info.enemy_id);

        Roguelike_character_event.Trigger(Roguelike_character_event_type.Boss_start);
    }

    /// <summary>
    /// Triggers achievements for a cleared opened level, returning early when not logged in. Levels
    /// 9 to 15 can award the no-damage achievement, and 9, 12 and 15 also have their own. Level 15
    /// adds one for the weapon saved under "Equip_weapon" and "Ghost" for a no-damage clear. Levels
    /// below 9 trigger nothing.
    /// </summary>
    protected override void Check_map_clear_achievement(int level)
    {
        if (!MMPersistentSingleton<Steam_complete_manager>.Instance.Is_steam_logined())
        {
            return;
        }

        // True only when playerHitted_num is exactly 0.
        bool is_no_damage_clear = Damage_meter_manager.instance.playerHitted_num == 0 &&
                      !(Damage_meter_manager.instance.playerHitted_num > 1);

        switch (level)
        {
            case 9:
                MMPersistentSingleton<Steam_complete_manager>.Instance.TriggerAchievements("Lab_Free_Pass");
                if (Damage_meter_manager.instance != null &&
                    is_no_damage_clear) //아담의 실험실을 처음으로 클리어한 후, Damage meter manager 스크립트의 playerHitted_num 전역변수가 0일때.
                {
                    MMPersistentSingleton<Steam_complete_manager>.Instance.TriggerAchievements("Moving_master_craftsman");
                }
                break;
            case 10:
                if (Damage_meter_manager.instance != null && is_no_damage_clear)
                {
                    MMPersistentSingleton<Steam_complete_manager>.Instance.TriggerAchievements("Moving_master_craftsman");
                }
                break;
            case 11:
                if (Damage_meter_manager.instance != null && is_no_damage_clear)
                {
                    MMPersistentSingleton<Steam_complete_manager>.Instance.TriggerAchievements("Moving_master_craftsman");
                }

                break;
            case 12:
                MMPersistentSingleton<Steam_complete_manager>.Instance.TriggerAchievements("lab_with_no_secrets");
                if (Damage_meter_manager.instance != null && is_no_damage_clear)
                {
                    MMPersistentSingleton<Steam_complete_manager>.Instance.TriggerAchievements("Moving_master_craftsman");
                }
                break;
            case 13:
                if (Damage_meter_manager.instance != null && is_no_damage_clear)
                {
                    MMPersistentSingleton<Steam_complete_manager>.Instance.TriggerAchievements("Moving_master_craftsman");
                }
                break;
            case 14:
                if (Damage_meter_manager.instance != null && is_no_damage_clear)
                {
                    MMPersistentSingleton<Steam_complete_manager>.Instance.TriggerAchievements("Moving_master_craftsman");
                }
                break;
            case 15:
                MMPersistentSingleton<Steam_complete_manager>.Instance.TriggerAchievements("Open_source_lab");
                var weapon = ES3.Load<string>("Equip_weapon");

                // Weapon names outside the four listed cases award no weapon achievement.
                switch (weapon)
                {
                    case "Gauntlet":
                        MMPersistentSingleton<Steam_complete_manager>.Instance.TriggerAchievements("I'm_BRONZEMAN");
                        break;
                    case "Dual Sword":
                        MMPersistentSingleton<Steam_complete_manager>.Instance.TriggerAchievements("Barbarian");
                        break;
                    case "Rocket":
                        MMPersistentSingleton<Steam_complete_manager>.Instance.TriggerAchievements("Vaccine Destroyer");
                        break;
                    case "Laser":
                        MMPersistentSingleton<Steam_complete_manager>.Instance.TriggerAchievements("Clear_master_craftman");
                        break;
                }

                if (Damage_meter_manager.instance != null && is_no_damage_clear)
                {
                    MMPersistentSingleton<Steam_complete_manager>.Instance.TriggerAchievements("Moving_master_craftsman");
                    MMPersistentSingleton<Steam_complete_manager>.Instance.TriggerAchievements("Ghost");
                }
                break;
        }
    }
}
