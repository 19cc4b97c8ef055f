/*
 * Runs the Lormevan map on top of Closed_map_game_manager: it spawns timed enemy waves, tracks
 * which enemies are alive, and stages boss fights and the victory sequence. Spawn_waves_coroutine
 * fills active_enemies, list_elite_enemies and the twin-boss fields. Destroy_enemy and
 * Event_kill_all_enemies empty them again and drop experience or boss rewards. Boss_spawn sets
 * current_boss_id, which Show_boss_hp, Boss_spawn_co and Destroy_enemy then read to pick the
 * twin-boss or single-boss UI. Once the last wave ends and the last boss dies, Game_clear leads to
 * Game_clear_coroutine, which writes security-level progress, quest states and unlocks through ES3
 * before showing the clear panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using DG.Tweening;
using DamageNumbersPro;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using NodeCanvas.BehaviourTrees;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Dorsatra.Roguelike;
using Dorsatra.Roguelike.TopDown_Custom;
using PolyNav;
using TMPro;
using Debug = UnityEngine.Debug;
using Random = UnityEngine.Random;

public class Lormevan_map_manager : Closed_map_game_manager
{
    /// <summary>
    /// Static handle to the current map manager. Awake assigns it, so it points at the most
    /// recently awakened instance.
    /// </summary>
    public static Lormevan_map_manager lormevan_instance;
    
    #region 알라프 던전 전용 
    /// <summary>
    /// Inspector-facing UI for the twin boss: one health bar, panel and description for the melee
    /// half and one for the ranger half.
    /// </summary>
    [MMInspectorGroup("Lormevan 맵 전용 프로퍼티", true, 14)]
    public GameObject melee_bar_panel;
    public GameObject ranger_bar_panel;

    public GameObject TweenMeleeProfile;
    public GameObject TweenRangerProfile;
    
    public MMProgressBar melee_healthbar_divide_left;
    public MMProgressBar ranger_healthbar_divide_right;
    
    public TextMeshProUGUI melee_boss_description;
    public TextMeshProUGUI ranger_boss_description;
    
    /// <summary>
    /// Elites still alive. Spawn_waves_coroutine adds to it, and Destroy_enemy and
    /// Event_kill_all_enemies remove from it. Get_Random_Elite_Transform reads it.
    /// </summary>
    private List<Enemy_info> list_elite_enemies = new List<Enemy_info>();
    
    /// <summary>
    /// Set when a TweenBoss or TweenBoss_hard spawns. Its two halves are tracked in active_enemies
    /// in place of the parent object, and Destroy_enemy removes them through these fields.
    /// </summary>
    private Enemy_info tween_melee_info;
    private Enemy_info tween_ranger_info;
    private Tween_Boss_Manager tween_manager;
    
    /// <summary>
    /// Child object named "Hild_Ending", found in Awake. It is positioned and animated in the
    /// cutscene that follows the third boss.
    /// </summary>
    protected GameObject hildRun;
    
    public GameObject hidden_item;
    
    #endregion
    
    

    /// <summary>
    /// Calls the base Awake first and then publishes the instance. Transform.Find here needs a
    /// direct child named "Hild_Ending"; if it is missing, .gameObject throws during Awake.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        lormevan_instance = this;

        hildRun = transform.Find("Hild_Ending").gameObject;
    }

    /// <summary>
    /// The hidden item is scheduled only while the saved flag "Lormevan_find_secret_item" is false,
    /// so after it has been found it never shows again.
    /// </summary>
    protected override void Start()
    {
        base.Start();
        
        if (ES3.Load<bool>("Lormevan_find_secret_item") == false)
        {
            StartCoroutine(Spawn_lormevan_hidden_item());
        }
    }

    #region 알라프 던전 전용 함수들

    /// <summary>
    /// Thin public wrappers over the inherited active_enemies list. They let other scripts add or
    /// remove an enemy from the count that caps spawning.
    /// </summary>
    public void RegisterActiveEnemies(Enemy_info info)
    {
        this.active_enemies.Add(info);
    }

    public void UnRegisterActiveEnemies(Enemy_info info)
    {
        this.active_enemies.Remove(info);
    }

    /// <summary>
    /// Returns up to count transforms of other living elites, for an elite that needs allies. It
    /// walks list_elite_enemies in stored order and does not shuffle. Inactive objects, the caller
    /// itself and enemies with zero or less health are skipped. It returns null instead of an empty
    /// array when the list is empty, when nothing qualifies, or when count is 0 (the break fires on
    /// the first pass). Example: with elites [A(self), B(inactive), C, D] and count 1, only C is
    /// returned.
    /// </summary>
    public Transform[] Get_Random_Elite_Transform(Enemy_info my,int count)
    {
        if (list_elite_enemies.Count == 0)
        {
            return null;
        }
        
        int i = 0;
        List<Transform> select_elite_enemies = new List<Transform>();
        
        foreach (var e in list_elite_enemies)
        {
            // This check sits before the filters, so it counts only accepted elites, not every
            // element visited.
            if (i == count)
            {
                break;
            }

            if (e.gameObject.activeSelf == false)
            {
                continue;
            }

            if (e == my)
            {
                continue;
            }

            if (e.character._health.CurrentHealth <= 0)
            {
                continue;
            }

            select_elite_enemies.Add(e.gameObject.transform);
            i++;
        }

        if (select_elite_enemies.Count == 0)
        {
            return null;
        }
      
        return select_elite_enemies.ToArray();
    }

    /// <summary>
    /// Waits a random 200 to 599 whole seconds, since the int overload of Random.Range excludes the
    /// upper bound, then reveals hidden_item. The timer adds scaled Time.deltaTime, so paused or
    /// slowed time stretches the wait.
    /// </summary>
    private IEnumerator Spawn_lormevan_hidden_item()
    {
        var time = Random.Range(200, 600);
        float timer = 0f;
        
        while (time >= timer)
        {
            timer += Time.deltaTime;
            yield return null;
        }

        if (hidden_item != null)
        {
            hidden_item.SetActive(true);
        }
    }

    #endregion



    /// <summary>
    /// Kills every object in the array that has TopDown_custom_health, one per frame, to clear the
    /// field after the final boss. Bosses are left alone. Null entries and objects without the
    /// health component are skipped. Objects with health but no Enemy_info are killed without
    /// touching any tracking list.
    /// </summary>
    protected override IEnumerator Event_kill_all_enemies(GameObject[] enemies)
    {
        for (var j = 0; j < enemies.Length; j++)
        {
            if (enemies[j] == null)
            {
                continue;
            }

            if (enemies[j].GetComponent<TopDown_custom_health>() == null)
            {
                continue;
            }

            Enemy_info info = enemies[j].GetComponent<Enemy_info>();

            if (info == null)
            {
                enemies[j].GetComponent<TopDown_custom_health>().Event_kill();
                yield return null;
            }
            else
            {
                if (enemies[j].GetComponent<TopDown_custom_health>() != null)
                {
                    // Before the kill, the enemy is removed from active_enemies and, for elites,
                    // from list_elite_enemies. Destroy_enemy's Contains guard then treats it as
                    // already handled.
                    if (info.type != Enemy_tag.Boss)
                    {
                        this.active_enemies.Remove(info);

                        if (info.type == Enemy_tag.Elite)
                        {
                            list_elite_enemies.Remove(info);
                        }
                        
                        enemies[j].GetComponent<TopDown_custom_health>().Event_kill();
                        yield return null;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Handles an enemy's death. Enemies not in active_enemies are ignored, which makes a second
    /// call for the same enemy a no-op. The default branch covers every type that is neither Boss
    /// nor Summon and drops an experience orb. Bosses get reward, quest, music and UI handling.
    /// Summons drop nothing but still fall through to the list cleanup after the switch.
    /// </summary>
    public override void Destroy_enemy(Enemy_info enemy)
    {
        if (this.active_enemies.Contains(enemy) == false)
        {
            return;
        }
        
        switch (enemy.type)
        {
            default:
                GameObject exp_currency_object = null;
                
                // The orb size is chosen by comparing the enemy's experience with the two
                // thresholds in add_exp_table. Example: with thresholds 10 and 30, exp 8 uses pool
                // 0, exp 25 uses pool 1, and exp 40 uses pool 2. The orb always carries the
                // enemy's exact exp value, whatever its size.
                if (enemy.info.F_f_exp <= this.add_exp_table[0])
                {
                    exp_currency_object = exp_currency_pools[0].GetPooledGameObject();
                }
                else if (enemy.info.F_f_exp > this.add_exp_table[0] &&
                         enemy.info.F_f_exp <= this.add_exp_table[1])
                {
                    exp_currency_object = exp_currency_pools[1].GetPooledGameObject();
                }
                else
                {
                    exp_currency_object = exp_currency_pools[2].GetPooledGameObject();
                }

                var exp_script = exp_currency_object.GetComponent<Exp_currency>();

                exp_script.exp = enemy.info.F_f_exp;

                var enemy_position = enemy.transform.position;
                exp_currency_object.transform.position = enemy_position;

                exp_currency_object.SetActive(true);

                // If the death point is outside the PolyNav navigable area, the orb is pulled
                // toward the player right away, so it does not stay stranded where the player
                // cannot walk.
                if (PolyNav2D.current.PointIsValid(enemy_position) == false)
                {
                    exp_script.Pulled(TopDown_custom_myCharacter.instance.transform);
                }

                break;
            
            case Enemy_tag.Boss:
                // Twin boss: both description labels hide on either half's death. The reward and
                // both profiles appear only once tween_manager reports both halves dead.
                if ("TweenBoss" == this.current_boss_id || "TweenBoss_hard" == this.current_boss_id)
                {
                    melee_boss_description.gameObject.SetActive(false);
                    ranger_boss_description.gameObject.SetActive(false);
                
                    if (tween_manager.melee_dead && tween_manager.ranger_dead)
                    {
                        Spawn_boss_reward(enemy.transform.position);
                        
                        
                        TweenMeleeProfile.SetActive(false);
                        TweenRangerProfile.SetActive(false);
                    }
                    
                    
                }
                else
                {
                    // Single bosses: the first two recorded bosses always drop a reward. The third
                    // drops one only when the run started at security level 15 or the wave set is
                    // "NewWave_adam". A count above 3 drops nothing.
                    if (this.boss_infos.Count < 3)
                    {
                        Spawn_boss_reward(enemy.transform.position);
                    }
                    else if (this.boss_infos.Count == 3)
                    {
                        if (this.boss_infos.Count >= 3 && this.security_level_at_start == 15)
                        {
                            Spawn_boss_reward(enemy.transform.position);
                        }
                        else if (this.spawn_waves_name.Equals("NewWave_adam"))
                        {
                            Spawn_boss_reward(enemy.transform.position);
                        }
                    }
                
                    boss_description.gameObject.SetActive(false);
                    this.boss_profile_parent.SetActive(false);
                }
                
                
                // The quest key "{enemy_id}_slay" is set to Success here. Boss_spawn_co set
                // "{conversation_name}_slay" to Active, and the two keys match whenever the id
                // does not contain "Adam".
                Check_first_kill_achievement(enemy.enemy_id);
                QuestLog.SetQuestState($"{enemy.enemy_id}_slay",QuestState.Success);

                // The base music resumes here for every boss except the twin halves. For them it
                // resumes further down, only when both halves are dead.
                if ("Valkyrie_Melee" != enemy.enemy_id && "Valkyrie_Ranger" != enemy.enemy_id)
                {
                    MasterAudio.StartPlaylistOnClip(playlist_name, $"Base_bgm");
                }
                
                ((RectTransform)progress_bar.transform.parent).DOLocalMoveY(origin_progress_pos.y, progress_panel_down_time);

                if ("Valkyrie_Melee" == enemy.enemy_id || "Valkyrie_Ranger" == enemy.enemy_id )
                {
                    if (tween_manager.melee_dead && tween_manager.ranger_dead)
                    {
                        Boss_kill_minions();
                        MasterAudio.StartPlaylistOnClip(playlist_name, $"Base_bgm");
                    }
                }
                else
                {
                    Boss_kill_minions();
                }

                break;
            
            case Enemy_tag.Summon:
                break;
            
        }
        // For the twin halves, the stored melee or ranger info is removed depending on the
        // melee_dead flag, not the object passed in. Every other enemy is removed directly, and
        // elites also leave the elite list.
        if (enemy.enemy_id == "Valkyrie_Melee" || enemy.enemy_id == "Valkyrie_Ranger")
        {
            if (tween_manager.melee_dead)
            {
                this.active_enemies.Remove(tween_melee_info);
            }
            else
            {
                this.active_enemies.Remove(tween_ranger_info);
            }
        }
        else
        {
            this.active_enemies.Remove(enemy);
        
            if (enemy.type == Enemy_tag.Elite)
            {
                list_elite_enemies.Remove(enemy);
            }
        }
    }

    /// <summary>
    /// Main wave loop. Each wave waits its start delay, then repeatedly spawns batches and waits
    /// the spawn interval until the wave's time budget is spent, the game is over, or the skip
    /// index moves past it. A boss spawn ends the spawning part of its wave, and the loop then
    /// waits for that boss to die. After all waves it waits for any remaining boss, clears the
    /// field, calls Game_clear and starts the end event.
    /// </summary>
    protected override IEnumerator Spawn_waves_coroutine(C_Encounter_DT encounter)
    {
        yield return null;

        // An encounter that has a single spawn entry but no waves table gets a Duplicate() of the
        // "Default" waves table, so the code below always reads F_dt_waves from
        // encounter.F_dt_spawn_waves.
        if (encounter.F_dt_spawn_waves == null)
        {
            if (encounter.F_dt_spawn != null)
            {
                C_Spawn_waves_DT default_waves = C_Spawn_waves_DT.GetEntity("Default").Duplicate() as C_Spawn_waves_DT;
                encounter.F_dt_spawn_waves = default_waves;
            }
        }

        C_Spawn_waves_DT waves = encounter.F_dt_spawn_waves;
        int wave_count = waves.F_dt_waves.Count;

        is_spawning = true;

        spawn_custom_timer_for_skipwave = 0f;
        
        // Every pause waits 0.03 seconds and adds exactly 0.03 to the timers. The timers therefore
        // count wait steps, not measured elapsed time.
        float wfsDeltaTime = 0.03f;
        WaitForSeconds deltaTimeWait = new WaitForSeconds(wfsDeltaTime);

        for (int i = 0; i < waves.F_dt_waves.Count; i++)
        {
            // Setting the skip index to the current wave lets other code end the wave early by
            // raising the index above i, which the inner loop checks each pass.
            cheat_index_for_skipwave = i;
            if (state == Combat_state.Game_over)
            {
                break;
            }

            isBossWave = false;
            current_wave = waves.F_dt_waves[i];
            encounter.F_i_current_wave_num = i;
            wave_num = i;
            
            spawn_ang_min_max = current_wave.F_v_spawn_ang_min_max;
            yield return new WaitForSeconds(current_wave.F_f_start_delay);

            encounter.F_dt_spawn = current_wave;

            Check_wave_event(current_wave);
            
            GameObject boss = null;
            
            // intervals and seconds_per_count are indexed by wave number, so both need at least as
            // many entries as F_dt_waves.
            float next_spawn_interval = intervals[i];
            
            // waveCutTimer starts from waveTimeOnTimeScale each wave and grows by 0.03 per wait.
            // The wave's spawning ends once it reaches seconds_per_count[i].
            float waveCutTimer = this.waveTimeOnTimeScale;
            
            while (spawn_custom_timer_for_skipwave <= seconds_per_count[i])
            {
                
                if (state == Combat_state.Game_over||cheat_index_for_skipwave>i)
                {
                    break;
                }
                
               
                float spawnIntervalTimer = 0f;
                // At the enemy cap, non-boss waves spawn nothing this round, but the progress bar
                // still advances by one interval and the interval is still waited out. The bar
                // therefore keeps pace with wave time even while spawning is blocked.
                if (this.active_enemies.Count >= maximum_enemy_count &&
                    current_wave.F_e_wave_types.Contains(Wave_type.Boss) == false)
                {
                    if (is_use_progress_bar)
                    {
                        progress_count += next_spawn_interval;
                        if (progress_bar != null)
                        {
                            progress_bar.SetBar(progress_count, 0f, seconds_except_boss);
                        }

                        if (progress_glow_bar != null)
                        {
                            progress_glow_bar.SetBar(progress_count, 0f, seconds_except_boss);
                        }
                    }

                    // Waits the spawn interval in 0.03 steps. Example: an interval of 2 takes
                    // about 67 steps, unless the wave's time budget runs out first, which also
                    // ends the wave through the check below.
                    while (spawnIntervalTimer < next_spawn_interval)
                    {
                        if (waveCutTimer >= seconds_per_count[i])
                        {
                            break;
                        }

                        yield return deltaTimeWait;
                        spawnIntervalTimer += wfsDeltaTime;
                        waveCutTimer += wfsDeltaTime;
                    }
                    
                    if (waveCutTimer >= seconds_per_count[i])
                    {
                        break;
                    }
           
                    
                    yield return null;

                    spawn_custom_timer_for_skipwave = waveCutTimer;
                }
                else
                {
                    // Spawns F_i_per_spawn_count enemies from Find_next_spawn, yielding one frame
                    // after each. A null result just uses up that slot.
                    for (int j = 0; j < current_wave.F_i_per_spawn_count; j++)
                    {
                        GameObject spawned_enemy = Find_next_spawn(encounter);

                        if (spawned_enemy != null)
                        {
                            Enemy_info info = spawned_enemy.GetComponent<Enemy_info>();

                            // Boss order: wait for Boss_wait_co, move the boss to the map center,
                            // show the warning range there, play the warning panel, then
                            // Boss_spawn. The boss is recorded in boss_infos, and the wave is
                            // marked as a boss wave.
                            if (info.type == Enemy_tag.Boss)
                            {
                                yield return StartCoroutine(Boss_wait_co());

                                spawned_enemy.transform.position = Get_boss_spawn_point(info.enemy_id, spawned_enemy);
                                
                                if (boss_spawn_warning_range)
                                {
                                    boss_spawn_warning_range.transform.position = spawned_enemy.transform.position;
                                    boss_spawn_warning_range.SetActive(true);    
                                }

                                yield return StartCoroutine(Open_boss_warning_panel());
                                
                                Boss_spawn(spawned_enemy.transform, current_wave.F_f_wave_duration);

                                boss_infos.Add(info);

                                isBossWave = true;

                                boss = spawned_enemy;
                            }
                            else
                            {
                                // Only enemies inside the camera view get the Enemy_spawn effect.
                                // Enemies outside it are just activated.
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
                            
                            Enemy_info script = spawned_enemy.GetComponent<Enemy_info>();

                            // For the twin boss, its ranger and melee Enemy_info are registered in
                            // active_enemies instead of the parent, and Destroy_enemy works from
                            // these same references.
                            if ("TweenBoss" == script.enemy_id || "TweenBoss_hard" == script.enemy_id)
                            {
                                Tween_Boss_Manager tween = script.gameObject.GetComponent<Tween_Boss_Manager>();
                                Enemy_info ranger_info = tween.ranger.GetComponent<Enemy_info>();
                                Enemy_info melee_info = tween.melee.GetComponent<Enemy_info>();
                                tween_manager = tween;

                                tween_melee_info = melee_info;
                                tween_ranger_info = ranger_info;
                                
                                this.active_enemies.Add(ranger_info);
                                this.active_enemies.Add(melee_info);
                            }
                            else
                            {
                                this.active_enemies.Add(spawned_enemy.GetComponent<Enemy_info>());
                            }
                            

                  

                            if (script.type == Enemy_tag.Elite)
                            {
                                list_elite_enemies.Add(script);
                            }
                        }

                        yield return null;
                    }

                    // A boss spawn stops further batches and skips the progress update and
                    // interval wait.
                    if (isBossWave)
                    {
                        break;
                    }
                    
                    if (is_use_progress_bar && current_wave.F_e_wave_types.Contains(Wave_type.Boss) == false)
                    {
                        progress_count += next_spawn_interval;
                        if (progress_bar != null)
                        {
                            progress_bar.SetBar(progress_count, 0f, seconds_except_boss);
                        }

                        if (progress_glow_bar != null)
                        {
                            progress_glow_bar.SetBar(progress_count, 0f, seconds_except_boss);
                        }
                    }
                    
                    
                    while (spawnIntervalTimer < next_spawn_interval)
                    {
                        if (waveCutTimer >= seconds_per_count[i])
                        {
                            break;
                        }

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
            }
            
            // Boss wave ending: after one second, the destruction delay is cut to 1 second for a
            // Hild boss at level 15, and for the third boss when more waves follow. The loop then
            // polls each frame until the boss object is gone, the boss is Dead, or the player is
            // Dead.
            if (isBossWave)
            {
                yield return new WaitForSeconds(1f);
                if (boss.name.Contains("Hild"))
                {
                    if (security_level_at_start == 15)
                    {
                        boss.GetComponent<Health>().DelayBeforeDestruction = 1f;
                    }
                }

                if (boss != null)
                {
                    Character boss_char = boss.GetComponent<Character>();

                    if (boss_infos.Count == 3)
                    {
                        if (i < wave_count - 1)
                        {
                            boss_char.GetComponent<Health>().DelayBeforeDestruction = 1f; 
                        }
                    }
                    
                    while(true)
                    {
                        if (boss == null)
                        {
                            break;
                        }

                        if (boss != null)
                        {
                            if (boss_char.ConditionState.CurrentState == CharacterStates.CharacterConditions.Dead)
                            {
                                break;
                            }
                        }

                        if (TopDown_custom_myCharacter.instance.ConditionState.CurrentState ==
                            CharacterStates.CharacterConditions.Dead)
                        {
                            break;
                        }
                        
                        yield return null;
                    }
                }

                // A third boss with waves still remaining plays the transition to Adam. The mask
                // and install objects move to the boss position, Hild runs out, Adam appears, a
                // first-meet conversation plays once, and the map mask scales up to 200 over 2
                // seconds. The fixed waits add up to 10.8 seconds plus the conversation.
                if (boss_infos.Count == 3)
                {
                    if (i < wave_count - 1)
                    {
                        Debug.Log("Dead & Adam");

                        adamMapMask.position = boss.transform.position;
                        adamSpaceInstall.transform.position = boss.transform.position;
                        
                        yield return new WaitForSeconds(0.6f);
                        
                        hildRun.transform.position = boss.transform.position;
                        hildRun.gameObject.SetActive(true);
                        
                        yield return new WaitForSeconds(0.4f);
                        hildRun.GetComponent<Animator>().SetTrigger("Run");
                        
                        yield return new WaitForSeconds(2.3f);
                        
                        hildRun.SetActive(false);
                        adamSpaceInstall.SetActive(true);
                        MasterAudio.PlaySoundAndForget("Adam_Apear");
                        
                        yield return new WaitForSeconds(2f);
                          
             
                        // The first meeting is marked Success in both the quest log and ES3, so it
                        // is skipped on later runs.
                        if (QuestLog.GetQuestState($"{"Adam"}_first_meet") == QuestState.Active)
                        {
                            DialogueManager.StartConversation("Adam");
                            
                            yield return null;
                            while (DialogueManager.Instance.IsConversationActive)
                            {
                                yield return null;
                            }

                            QuestLog.SetQuestState($"{"Adam"}_first_meet", QuestState.Success);
                            ES3.Save<QuestState>($"{"Adam"}_first_meet", QuestState.Success);
                        }
                        
                        yield return new WaitForSeconds(1.3f);
                        
                        adamMap.gameObject.SetActive(true);
                        adamMapMask.gameObject.SetActive(true);
                        adamMapMask.DOScale(200, 2f);
                        
                        yield return new WaitForSeconds(1.5f);
                        
                        MasterAudio.PlaySoundAndForget("Adam_Disappear");
                        yield return new WaitForSeconds(2.7f);

                    }
                }
            }
            else
            {
                // After a non-boss wave, the progress count and skip timer snap to that wave's end
                // time, so the bar and the next wave's loop start from the exact boundary and not
                // from an accumulated step value.
                progress_count = seconds_per_count[i];
                spawn_custom_timer_for_skipwave = seconds_per_count[i];
            }
            
            // Elite counts are cleared between waves, so any per-wave elite limit starts fresh.
            elite_count_dic.Clear();

            boss = null;
        }
        

        // The bar is shown full, spawning is flagged off, and session data is saved before any
        // clear logic runs.
        progress_bar.SetBar((int) seconds_except_boss, 0f, seconds_except_boss);
        is_spawning = false;

        Infinity_mode_data_manager.Instance.Save_dialogue_state();
        Record_session_end_data();
        
        // When spawning has been disabled, the coroutine stops here, with no clear sequence and no
        // end event.
        if (is_can_spawn == false)
        {
            yield break;
        }

        if (Damage_meter_manager.instance != null)
        {
            Damage_meter_manager.instance.battle_end = true;
        }
        

        // Unless the game is over, it looks for a Boss-tagged Enemy_info still in the scene (the
        // last one found wins), waits for it to be Dead, and kills the remaining "Enemy"-tagged
        // objects. With no living boss, the last recorded boss is handed to Game_clear instead.
        if (state != Combat_state.Game_over)
        {
            GameObject boss = null;

            var enemies = GameObject.FindObjectsOfType<Enemy_info>();
            Character boss_char = null;
            for (int i = 0; i < enemies.Length; i++)
            {
                if (enemies[i].type == Enemy_tag.Boss)
                {
                    boss_char = enemies[i].GetComponent<Character>();
                }
            }
            
            if (boss_char != null)
            {
                boss = boss_char.gameObject;
                while (true)
                {
                    if (boss_char.ConditionState.CurrentState == CharacterStates.CharacterConditions.Dead)
                    {
                        break;
                    }

                    yield return null;
                }
                
                var enemy_objects = GameObject.FindGameObjectsWithTag("Enemy");
 
                yield return StartCoroutine(Event_kill_all_enemies(enemy_objects));
            }
            else
            {
                if (boss_infos[boss_infos.Count - 1] != null)
                {
                    boss = boss_infos[boss_infos.Count - 1].gameObject;
                }
                
                var enemy_objects = GameObject.FindGameObjectsWithTag("Enemy");
 
                yield return StartCoroutine(Event_kill_all_enemies(enemy_objects));
            }

            yield return new WaitForSeconds(1f);
            
            Game_clear(boss);
                
        }

        // The end event starts both after a clear and after a game over.
        StartCoroutine(Trigger_game_end_event());
    }
    
    /// <summary>
    /// Victory sequence. It freezes player control, makes the player immune, writes security-level
    /// progress and quest states to ES3, then pauses the game and shows the clear panel. Waits use
    /// WaitForSecondsRealtime so they still run while the game is paused.
    /// </summary>
    protected override IEnumerator Game_clear_coroutine(GameObject last_one)
    {        
        MMPersistentSingleton<AchievementManager>.Instance.CheckAchievementAtBattleEnd();
        MasterAudio.StopPlaylist();

        progress_clear_checker.GetComponent<Image>().color = progress_clear_colors[1];

        TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon.transform.localRotation = Quaternion.identity;

        HUD_set_off(null);

        var pause = FindObjectOfType<Pause_during_conversation_custom>();

        // The shoot button is released and one frame passes before top-down input and input
        // detection are turned off, so the weapon does not stay in a firing state.
        MMSingleton<InputManager>.Instance.ShootButtonUp();

        yield return null;
        
        pause.Set_topdown_Input(false);
        
        MMSingleton<InputManager>.Instance.InputDetectionActive = false;
       
        
        player.GetComponentInChildren<Animator>().speed = 1f;
        TopDown_custom_myCharacter.instance.player_health.ImmuneToDamage = true;
        TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon.transform.localRotation = Quaternion.identity;

        string selected_map = ES3.Load<string>("Selected_map");
        global_opend_security_level = ES3.Load<int>($"{selected_map}_opened_security_level");
        global_current_security_level = ES3.Load<int>($"{selected_map}_security_level");

        // Progress is written only outside the prologue and test modes. Missing level keys are
        // created at 1, and the loaded values are clamped to at least 1.
        if (this.is_prologue == false && this.is_test == false)
        {
            if (ES3.KeyExists($"{selected_map}_opened_security_level") == false)
            {
                ES3.Save<int>($"{selected_map}_opened_security_level", 1);
                ES3.Save<int>($"{selected_map}_security_level", 1);
            }
            
            if (global_opend_security_level < 1)
            {
                global_opend_security_level = 1;
            }

            if (global_current_security_level < 1)
            {
                global_current_security_level = 1;
            }
            

            // The length of the wait depends on the starting level. Level 1 waits the last boss's
            // enemy_hacked_time (or 3 seconds with no boss), then plays the mission-complete
            // panel. Other levels below 15 wait 13.5 seconds. Level 15 waits only when 15 is also
            // the opened level.
            if (security_level_at_start == 1)
            {
                if (last_one != null)
                {
                    yield return new WaitForSecondsRealtime(last_one.GetComponent<Enemy_info>().enemy_hacked_time);    
                }
                else
                {
                    yield return new WaitForSecondsRealtime(3f);
                }
                
                MasterAudio.PlaySoundAndForget("Victory_final");
                missionCompletePanel.SetActive(true);
                
                yield return new WaitForSecondsRealtime(3.5f);
            }
            else if (security_level_at_start != 15)
            {
                yield return new WaitForSecondsRealtime(13.5f);
            }
            else
            {
                // At level 15, after 8.5 seconds the player is moved 2 units right of where the
                // boss stood, or 2 units left if the right side is off the nav area. The remaining
                // wait is the hacked time minus 10.5. Example: a hacked time of 14 gives 3.5 more
                // seconds.
                if (global_opend_security_level == 15)
                {
                    var bossPos = last_one.transform.position;
                    
                    yield return new WaitForSecondsRealtime(8.5f);
                    
                    if (PolyNav2D.current.PointIsValid(bossPos + Vector3.right * 2f))
                    {
                        player.transform.position = bossPos + Vector3.right * 2f;    
                    }
                    else
                    {
                        player.transform.position = bossPos + Vector3.left * 2f;
                    }
                    
                    yield return new WaitForSecondsRealtime(last_one.GetComponent<Enemy_info>().enemy_hacked_time - 8.5f - 2f);
                }
            }
            
            // Progress is granted only when the cleared level is the highest one opened. Replaying
            // a lower level changes nothing here.
            if (global_opend_security_level == global_current_security_level)
            {
                if (global_opend_security_level < 6)
                {
                    // For levels below 6, the per-level clear quest is created as Active if
                    // missing and then promoted to Success. Example: clearing level 3 on map X
                    // sets "X_clear_3" to Success.
                    if (ES3.KeyExists($"{selected_map}_clear_{global_opend_security_level.ToString()}") == false)
                    {
                        ES3.Save<QuestState>($"{selected_map}_clear_{global_opend_security_level.ToString()}", QuestState.Active);
                    }

                    if (ES3.Load<QuestState>($"{selected_map}_clear_{global_opend_security_level.ToString()}") ==
                        QuestState.Active)
                    {
                        ES3.Save<QuestState>($"{selected_map}_clear_{global_opend_security_level.ToString()}",
                            QuestState.Success);
                    }

                    ES3.Save<QuestState>($"Clear_any_map_under_6_lv", QuestState.Success);
                }

                ES3.Save<bool>($"{selected_map}_security_level_{global_opend_security_level}_first_clear", true);
                Check_map_clear_achievement(global_opend_security_level);

                // security_revenue_values is indexed from 0, so level 1 reads entry 0. The array
                // needs an entry for every reachable level.
                int security_first_clear_value = Damage_meter_manager.instance
                    .security_revenue_values[global_current_security_level - 1];
                Damage_meter_manager.instance.security_first_clear_coin_value = security_first_clear_value;

                // Unlocks the next level. Below 14 it always opens one more. Level 14 opens 15
                // only when Parasol and Spark both have an opened level above 6. Clearing 15 for
                // the first time raises Parasol and Spark from 14 to 15 and fires the SlayAdam
                // Steam achievement.
                if (global_opend_security_level < 14)
                {
                    ES3.Save<int>($"{selected_map}_opened_security_level", global_opend_security_level + 1);
                    ES3.Save<int>($"{selected_map}_security_level", global_opend_security_level + 1);
                }
                else if (global_opend_security_level == 14)
                {
                    var parasol_level = ES3.Load<int>($"Parasol_opened_security_level");
                    var spark_level = ES3.Load<int>($"Spark_opened_security_level");

                    if (parasol_level > 6 && spark_level > 6)
                    {
                        ES3.Save<int>($"{selected_map}_opened_security_level", global_opend_security_level + 1);
                        ES3.Save<int>($"{selected_map}_security_level", global_opend_security_level + 1);
                    }
                }
                else if (global_opend_security_level == 15)
                {
                    var first_Adam_clear = ES3.KeyExists($"FirstClearAdam");

                    var parasol_level = ES3.Load<int>($"Parasol_opened_security_level");
                    var spark_level = ES3.Load<int>($"Spark_opened_security_level");

                    if (first_Adam_clear == false || ES3.Load<bool>($"FirstClearAdam") == false)
                    {
                        ES3.Save<bool>($"FirstClearAdam", true);
                        
                        if (parasol_level == 14)
                        {
                            ES3.Save<int>("Parasol_opened_security_level", 15);
                        }
                        
                        if (spark_level == 14)
                        {
                            ES3.Save<int>("Spark_opened_security_level",15);
                        }
                        MMPersistentSingleton<Steam_complete_manager>.Instance.TriggerAchievements("SlayAdam");
                    }
                }
            }

            // Clearing at current level 6 completes the map's secret quest if that quest is
            // Active. The key uses the lowercase map name.
            if (global_current_security_level == 6)
            {
                if (ES3.Load<QuestState>($"Get_secret_{selected_map.ToLower()}") == QuestState.Active)
                {
                    ES3.Save<QuestState>($"Get_secret_{selected_map.ToLower()}", QuestState.Success);
                }
            }

            // Reaching opened level 6 or higher marks the three boss upgrade quests as Success.
            if (global_opend_security_level >= 6)
            {
                ES3.Save<QuestState>("Dark_Wizard_upgrade", QuestState.Success);
                ES3.Save<QuestState>("TweenBoss_upgrade", QuestState.Success);
                ES3.Save<QuestState>("Hild_upgrade", QuestState.Success);
            }
        }

        
        Cursor.visible = true;
        // The game is paused before the clear panel is shown, so the waits and tweens below rely
        // on unscaled time.
        MMPersistentSingleton<GameManager>.Instance.Pause(PauseMethods.PauseMenu);
        
        this.clear_panel.SetActive(true);
        this.isOnEndEvent = true;
        var opend_level = ES3.Load<int>($"Lormevan_opened_security_level");
        var ending_key = ES3.Load<QuestState>($"Ending_fake");

        // The fake-ending quest key completes once Lormevan has opened level 7 or higher,
        // whichever map was just cleared.
        if (opend_level >= 7)
        {
            if (ending_key == QuestState.Active)
            {
                ES3.Save<QuestState>($"Ending_fake", QuestState.Success);
            }
        }
            
        
        if (selected_map == "Lormevan")
        {
            // Levels above fake_ending_condition_level complete an episode quest named after the
            // difference with a leading 0. Example: a condition level of 6 and a current level of
            // 8 give "Lormevan_episode_02".
            if (global_current_security_level > fake_ending_condition_level)
            {
                var key= $"Lormevan_episode_0{global_current_security_level - fake_ending_condition_level}";
            
                if (ES3.Load<QuestState>(key) == QuestState.Active)
                {
                    ES3.Save<QuestState>(key, QuestState.Success);
                }
            }
        }
        
        yield return new WaitForSecondsRealtime(4f);
        
        
        // After 4 real seconds, the "Press_any_key_text" child fades in from transparent over 1
        // second. SetUpdate(true) makes the tween ignore the pause. Then the end-input coroutine
        // starts.
        var press_any_key_text = clear_panel.transform.Find("Press_any_key_text").
            GetComponent<TextMeshProUGUI>();
        press_any_key_text.color = new Color(1, 1, 1, 0f);
        		
        press_any_key_text.gameObject.SetActive(true);
        press_any_key_text.DOColor(Color.white, 1f).SetEase(Ease.Linear).SetUpdate(true);

        StartCoroutine(Game_end_input_co());
    }

    /// <summary>
    /// Every boss spawns at the "Map_center" object whatever its id. Its movement is turned off
    /// here, and Boss_spawn_co later restores it only if Origin_can_move is set.
    /// </summary>
    protected override Vector3 Get_boss_spawn_point(string boss_id, GameObject boss)
    {
        boss.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove = false;
        
        return GameObject.Find("Map_center").transform.position;
    }

    protected override void Update()
    {
        base.Update();
    }

    /// <summary>
    /// Records current_boss_id, which the twin-boss checks in Destroy_enemy, Show_boss_hp and
    /// Boss_spawn_co read. It chooses the entrance delay, sets the boss UI texts and raises the
    /// progress panel. Every branch sets DelayBeforeDestruction to the boss's enemy_hacked_time, so
    /// the death animation lasts that long unless the wave loop later shortens it.
    /// </summary>
    protected override void Boss_spawn(Transform boss, float retention_time)
    {
        var info = boss.GetComponent<Enemy_info>();
        var id = info.enemy_id;

        current_boss_id = id;
        
        // Ids without "Hild" replay the spawn VFX (turned off first so activation restarts it) and
        // use a 0.6 second delay on scaled time. Ids containing "Hild" use unscaled time: 0.9
        // seconds if the id also contains "Adam", 2.4 seconds otherwise.
        if (id.Contains("Hild") == false)
        {
            this.boss_spawn_vfx.transform.position = boss.position;

            if (this.boss_spawn_vfx.activeSelf)
            {
                this.boss_spawn_vfx.SetActive(false);
            }

            this.boss_spawn_vfx.SetActive(true);
            boss.GetComponent<Health>().DelayBeforeDestruction = boss.GetComponent<Enemy_info>().enemy_hacked_time;
            StartCoroutine(Boss_spawn_co(boss, 0.6f));
        }
        else
        {
            if (id.Contains("Adam"))
            {
                boss.gameObject.SetActive(true);
                boss.GetComponent<Health>().DelayBeforeDestruction = boss.GetComponent<Enemy_info>().enemy_hacked_time;
                StartCoroutine(Boss_spawn_co(boss, 0.9f, true));
            }
            else
            {
                boss.gameObject.SetActive(true);
                boss.GetComponent<Health>().DelayBeforeDestruction = boss.GetComponent<Enemy_info>().enemy_hacked_time;
                StartCoroutine(Boss_spawn_co(boss, 2.4f, true));
            }
        }

        // The twin boss binds its two split health bars, sets fixed text ids for the two
        // description labels, and saves the panel's origin before moving it up by 100.
        // Destroy_enemy moves it back to that origin.
        if ("TweenBoss" == this.current_boss_id || "TweenBoss_hard" == this.current_boss_id)
        {
            boss.GetComponent<Tween_Boss_Manager>().Set_Progress_Bar(melee_healthbar_divide_left, ranger_healthbar_divide_right);

            var melee_description_script =
                this.melee_boss_description.GetComponent<Text_localizer>();
        
            var ranger_description_script = 
                this.ranger_boss_description.GetComponent<Text_localizer>();

            melee_description_script.text_id = "Yoko";
            ranger_description_script.text_id = "Poko";
        
            melee_description_script.Set_localized_text();
            ranger_description_script.Set_localized_text();

            var panel_transform = (RectTransform) progress_bar.transform.parent;
            this.origin_progress_pos = panel_transform.localPosition;
            
            panel_transform.DOLocalMoveY(this.origin_progress_pos.y + 100f, progress_panel_up_time)
                .SetUpdate(true);
        }
        else
        {
            var description_script =
                this.boss_description.GetComponent<Text_localizer>();

            description_script.text_id = id;
            description_script.Set_localized_text(id);
		
		
            var panel_transform = (RectTransform) progress_bar.transform.parent;
            this.origin_progress_pos = panel_transform.localPosition;
            panel_transform.DOLocalMoveY(this.origin_progress_pos.y + 100f, progress_panel_up_time)
                .SetUpdate(true);
        }

        // The profile sprite is picked by substring in this order, so an id containing "Dark" gets
        // the dragon-cat sprite even if it also contains another name. Ids matching none keep the
        // previous sprite.
        if (id.Contains("Dark"))
        {
            this.boss_profile_image.sprite = dragon_cat_sprite;
        }
        else if (id.Contains("Hild"))
        {
            this.boss_profile_image.sprite = hild_sprite;
        }
        else if (id.Contains("Adam"))
        {
            this.boss_profile_image.sprite = adam_sprite;
        }
    }

    /// <summary>
    /// Shows either the two split bars and labels for the twin boss, or the single profile, bar and
    /// description for every other boss. The choice comes from current_boss_id.
    /// </summary>
    public override void Show_boss_hp()
    {
        if ("TweenBoss" == this.current_boss_id || "TweenBoss_hard" == this.current_boss_id)
        {
            this.melee_bar_panel.SetActive(true);
            this.ranger_bar_panel.SetActive(true);
            this.melee_healthbar_divide_left.ShowBar();
            this.ranger_healthbar_divide_right.ShowBar();
            this.melee_boss_description.gameObject.SetActive(true);
            this.ranger_boss_description.gameObject.SetActive(true);
        }
        else
        {
            boss_profile_parent.SetActive(true);
            this.boss_hp_bar.ShowBar();
            this.boss_description.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Boss entrance. The boss is held still and immune for the given delay, then activated, and
    /// its intro conversation plays. Music, movement and AI behaviour trees switch on only after
    /// the conversation ends, followed by the health bar and the Boss_start event.
    /// </summary>
    protected override IEnumerator Boss_spawn_co(Transform boss, float time, bool ignore_timeScale = false)
    {
        var boss_info = boss.GetComponent<Enemy_info>();
        var boss_agent = boss.GetComponent<PolyNavAgent_with_TopDownEngine>();

        // is_first_active_on is false while the boss is held and becomes true right after it is
        // activated.
        is_first_active_on = false;

        if (boss_agent.Origin_can_move)
        {
            boss_agent.isCanMove = false;
        }
        
        boss_info.health.ImmuneToDamage = true;

        if (ignore_timeScale)
        {
            yield return new WaitForSecondsRealtime(time);
        }
        else
        {
            yield return new WaitForSeconds(time);
        }

 

        boss_info.health.ImmuneToDamage = false;
 
        boss.gameObject.SetActive(true);
        boss_spawn_warning_range.SetActive(false);
        
        is_first_active_on = true;
        
        // Waits about 0.1 seconds after activation. If the player dies in that window, the
        // coroutine stops, and the conversation, music, AI and health bar never start for this
        // boss.
        float timer = 0;

        while (timer < 0.1f)
        {
            if (player.GetComponent<Character>().ConditionState.CurrentState ==
                CharacterStates.CharacterConditions.Dead)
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

        string conversation_name = boss_info.enemy_id;
            
        // Every id containing "Adam" shares the conversation, slay quest and first-meet key named
        // "Adam".
        if (conversation_name.Contains("Adam"))
        {
            conversation_name = "Adam";
        }

        // The conversation waits until no reward or level-up selection is open and the game is not
        // paused, so it does not start over those screens.
        while (true)
        {
            if (state != Combat_state.Select_reward && state != Combat_state.Level_up
                                                    && MMPersistentSingleton<GameManager>.Instance.Paused == false)
            {
                break;
            }

            yield return null;
        }


        DialogueManager.instance.StartConversation(conversation_name);
        
        if (ignore_timeScale)
        {
            yield return new WaitForSecondsRealtime(0.3f);
        }
        else
        {
            yield return new WaitForSeconds(0.3f);
        }
        
        QuestLog.SetQuestState($"{conversation_name}_slay", QuestState.Active);

        while (true)
        {
            if (DialogueManager.instance.isConversationActive == false)
            {
                break;
            }

            yield return null;
        }
        

        if (QuestLog.GetQuestState($"{conversation_name}_first_meet") == QuestState.Active)
        {
            QuestLog.SetQuestState($"{conversation_name}_first_meet", QuestState.Success);
            ES3.Save<QuestState>($"{conversation_name}_first_meet", QuestState.Success);
        }
        

        // The two Lormevan Adam ids play the "Adam_lormevan" clip. Every other boss plays
        // "{conversation_name}_bgm", so that clip has to exist in the playlist.
        if (boss_info.enemy_id == "Adam_lormevan_02" || boss_info.enemy_id =="Adam_lormevan_01")
        {
            MasterAudio.StartPlaylistOnClip(playlist_name, $"Adam_lormevan");    
        }
        else
        {
            MasterAudio.StartPlaylistOnClip(playlist_name, $"{conversation_name}_bgm");
        }

        if (boss_agent.Origin_can_move)
        {
            boss_agent.isCanMove = true;
        }

        // The twin boss has separate behaviour trees on its ranger and melee halves, and both are
        // enabled together. Every other boss enables the tree on its own object.
        if ("TweenBoss" == current_boss_id || "TweenBoss_hard" == current_boss_id)
        {
            var boss_objs = new BehaviourTreeOwner[2];

            var tweenScript = boss.gameObject.GetComponent<Tween_Boss_Manager>();

            boss_objs[0] = tweenScript.ranger.GetComponent<BehaviourTreeOwner>();
            boss_objs[1] = tweenScript.melee.GetComponent<BehaviourTreeOwner>();

            boss_objs[0].enabled = true;
            boss_objs[1].enabled = true;
        }
        else
        {
            boss.GetComponent<BehaviourTreeOwner>().enabled = true;    
        }
        
        
        // Only single bosses bind the shared boss_hp_bar through MMHealthBar. The twin boss's bars
        // were bound in Boss_spawn.
        if ("TweenBoss" != this.current_boss_id && "TweenBoss_hard" != this.current_boss_id)
        {
            var healthbar = boss.GetComponent<MMHealthBar>();
            healthbar.SetProgressBar(boss_hp_bar);
            healthbar.Initialization();
        }

        this.Show_boss_hp();

        Roguelike_character_event.Trigger(Roguelike_character_event_type.Boss_start);
    }
   
   
   
}
