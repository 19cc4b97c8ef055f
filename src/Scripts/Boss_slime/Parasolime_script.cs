/*
 * Drives a slime boss fight. It keeps a list of live minion slimes and spawns them from the edges
 * of a rectangle around the arena fence until the boss dies. It also offers attack routines as
 * public methods that start coroutines: edge-to-edge waves, falling split slimes, tentacles,
 * predation healing, minion mines and bubble trails. Minions from the fence loop enter
 * active_minions, LateUpdate prunes inactive ones, and Check_candidate caps each type by counting
 * that list. The explosion routine moves chosen minions into boom_minions until Slime_explosion
 * detonates them. Death_anim_player stops coroutines, tweens and feedbacks before choosing a death
 * animation, while Appear_animation runs an intro under game pause with unscaled animator and
 * camera timing.
 */
using System.Collections;
using System.Collections.Generic;
using Dorsatra.Roguelike.TopDown_Custom;
using Cinemachine;
using DarkTonic.MasterAudio;
using DG.Tweening;
using MoreMountains.Feedbacks;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using NodeCanvas.BehaviourTrees;
using NodeCanvas.Framework;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using Dorsatra.Roguelike;

public class Parasolime_script : MMMonoBehaviour
{
    /// <summary>
    /// Types in active_minions are counted by Check_minion_count against the per-type caps below,
    /// so a cap bounds how many of that type are live at once, not how many are spawned in total.
    /// </summary>
    [MMInspectorGroup("파라솔라임 기본", true, 9)]
    public List<Minion_slime> active_minions = new List<Minion_slime>(); // 메인 슬라임이 보유중인 미니언
    public int normal_minion_max_count = 50; // 일반 최대 생성 수
    public int heal_minion_max_count = 5; // 회복 최대 생성 수
    public int boom_minion_max_count = 10; // 폭탄 최대 생성 수
    public int parasolimeJrMaxCount = 10;

    /// <summary>
    /// Set on the first OnEnable, which only caches components; every later enable starts the fence
    /// spawn loop instead, so spawning begins from the second activation onward.
    /// </summary>
    protected bool is_init = false;
    
    public MMSimpleObjectPooler normal_slime_pool;
    public MMSimpleObjectPooler heal_slime_pool;
    public MMSimpleObjectPooler boom_slime_pool;
    /// <summary>
    /// Shared by split slime landings (through Floor_spawn_co) and the dash trail in
    /// Spawn_bubbles_co.
    /// </summary>
    public MMSimpleObjectPooler bubble_floor_pool;
    public MMSimpleObjectPooler bubble_projectile_pool;
    public MMSimpleObjectPooler parasolimeJrPool;

    [MMInspectorGroup("펜스 슬라임 생성", true, 8)]
    [MMVector("Min", "Max")]
    public Vector2 fence_spawn_interval = new Vector2(0.8f, 1.1f); // 슬라임 소환 간격
    /// <summary>
    /// Treated as a rectangle centred on the fence. Its half sizes give the spawn edges in
    /// Fence_spawn_co and, plus offset_dist, the start and end points of each wave.
    /// </summary>
    public Vector2 field_size = new Vector2(60, 35); // 유닛 필드 가로 세로
    
    
    public bool is_hard_mode;

    protected PolyNavAgent_with_TopDownEngine nav_agent;
    public Blackboard blackboard;
    public Animator anim;

    protected BehaviourTreeOwner btOwner;

    public float offset_dist = 5; // 맵 외부 떨어진 거리
    /// <summary>
    /// Used as seconds per unit. An X wave lasts (field_size.x + 2 * offset_dist) * this, so a
    /// width of 60 with offset 5 gives 70 * 0.025 = 1.75 s, and a Y wave with height 35 gives 45 *
    /// 0.025 = 1.125 s.
    /// </summary>
    public float move_1_unit_per_time = 0.025f;// 슬라임 이동 속도
    public Vector2 x_col_right_move_offset = new Vector2(0.2f,0.5f); //  X 웨이브 방향에 따른 칼라이더 위치 조절 옵션
    public Vector2 x_col_left_move_offset = new Vector2(-0.2f,0.5f); // X 웨이브 방향에 따른 칼라이더 위치 조절 옵션
    public Vector2 y_col_up_move_offset = new Vector2(0,0.7f);// Y 웨이브 방향에 따른 칼라이더 위치 조절 옵션
    public Vector2 y_col_down_move_offset = new Vector2(0,0.5f); // Y 웨이브 방향에 따른 칼라이더 위치 조절 옵션
    public float wave_interval = 1; // 슬라임 웨이브 간격
    public int slime_wave_count = 1; // 슬라임 웨이브 개수
    
    [MMInspectorGroup("슬라임 웨이브", true, 10)]
    protected Boss_fence fence;
    public MMSimpleObjectPooler x_wave_pool;
    public MMSimpleObjectPooler y_wave_pool;
    /// <summary>
    /// Filled lazily from the fence's Warning_wave children. Slime_wave_co uses indexes 0 and 1 for
    /// horizontal waves and 2 and 3 for vertical ones, so that object needs at least four children.
    /// </summary>
    protected GameObject[] wave_warning;
    
    public MMSimpleObjectPooler slime_fall_pool; // 슬라임 떨어짐 풀
    [MMInspectorGroup("증식", true, 11)]
    public int split_count = 5; // 슬라임 생성 개수
    [MMVector("Min", "Max")]
    public Vector2 split_power = new Vector2(3, 5); // 슬라임 떨어지는 높이 Min, Max
    [MMVector("Min", "Max")]
    public Vector2 split_range = new Vector2(10, 15); // 슬라임 떨어지는 범위 Min, Max
    public float split_duration = 1; // 슬라임 떨어지는 시간
    public float split_interval = 0.3f; // 슬라임 떨어지는 간격
    
    
    [MMInspectorGroup("슬라임 촉수", true, 12)]
    public MMSimpleObjectPooler tentacle_pool;
    public int tentacle_count = 7; // 촉수 생성 갯수
    [MMVector("Min", "Max")]
    public Vector2 tentacle_interval = new Vector2(0.5f, 0.8f);  // 촉수 생성 간격 Min, Max
    [MMVector("Min", "Max")]
    public Vector2 tentacle_range = new Vector2(10f,15f); // 촉수가 생성될 범위
    public float tentacle_appear_ready_time = 0.7f; // 촉수 기본 연출 대기 시간
    public float tentacle_appear_time = 0.3f; // 촉수 연출 시간
    public List<GameObject> tentacle_list = new List<GameObject>();
    public float tentacleMoveSpeed = 5f;
    public float tentacleMinMoveDist = 10f; //최소 이동 거리
    public float tentacleMinMoveTime = 1f; //최소 이동 시간
    
    /// <summary>
    /// Rounded to an int and applied once per active minion during Predation, so 12 live minions
    /// give 12 heals of 100 each.
    /// </summary>
    [MMInspectorGroup("포식", true, 13)]
    public float recovery_per_count = 100f; // 포식 시 장판 터질 때마다 회복

    [MMInspectorGroup("슬라임 익스플로전", true, 14)]
    public int[] explosion_counts = { 5, 8, 10 }; // 지뢰 생성 count
    public float explosion_ready_time = 3f; // 지뢰가 설치되는 시간
    public float slime_twinkle_interval = 0.2f; // 지뢰 반짝이는 간격
    public float explosion_move_speed = 3; // 지뢰깔 때빨라지는 스피드

    [MMInspectorGroup("방울 소환", true, 15)]
    public int bubble_spawn_count = 3;

    [MMInspectorGroup("처치", true, 16)]
    public GameObject continue_go;
    public GameObject success_go;

    [MMInspectorGroup("연출", true, 16)]
    public MMFeedbacks howling_feedbacks;
    /// <summary>
    /// Looked up with GetComponent in Appear_co if left unassigned; Predation, the explosion
    /// routine and Death_anim_player use it directly.
    /// </summary>
    public Health health;
    

    private void OnEnable()
    {
        // The first enable only caches the parent nav agent and behaviour tree owner; the spawn
        // coroutine starts on later enables.
        if (!is_init)
        {
            is_init = true;
            nav_agent = GetComponentInParent<PolyNavAgent_with_TopDownEngine>();
            btOwner = GetComponentInParent<BehaviourTreeOwner>();
        }
        else
        {
            StartCoroutine(Fence_spawn_co());
        }
    }

    /// <summary>
    /// Minions taken out of active_minions by the explosion routine wait here, readied but not
    /// detonated, until Slime_explosion triggers them and clears the list.
    /// </summary>
    protected List<Minion_slime> boom_minions = new List<Minion_slime>();
    public void Howling()
    {
        howling_feedbacks?.PlayFeedbacks();
        MasterAudio.PlaySoundAndForget("Parasolime_howling");
    }
    
    public void Parasolime_appear()
    {
        MasterAudio.PlaySoundAndForget("Parasolime_appear_0");
        MasterAudio.PlaySoundAndForget("Parasolime_appear_1");
    }
    
    // 유닛 목록에서 삭제
    private void LateUpdate()
    {
        // Pruning every frame keeps the per-type counts and the total cap in Fence_spawn_co based
        // on live minions only; pooled minions that were deactivated drop out here.
        active_minions.RemoveAll(minion => !minion.gameObject.activeSelf);
    }

    public void Slime_wave()
    {
        // The fence is looked up once and cached; the wave coroutine reads its position and its
        // Warning_wave child.
        if (fence == null)
            fence = FindObjectOfType<Boss_fence>();
        Transform target = null;
        
        
        // 목표
        target = fence.transform;

        // Waves are centred on the fence position.
        StartCoroutine(Slime_wave_co(target));
    }

    public void Start_jump_sound()
    {
        MasterAudio.PlaySoundAndForget("Slime_jump");
    }

    protected IEnumerator Slime_wave_co(Transform target)
    {
        // Warning objects are collected once from the fence and reused by later waves.
        if (wave_warning == null ||
            wave_warning.Length == 0)
        {
            var waveWarningRoot = fence.transform.Find("Warning_wave");

            var gos = new GameObject[waveWarningRoot.childCount];
            for (int i = 0; i < waveWarningRoot.childCount; i++)
            {
                gos[i] = waveWarningRoot.GetChild(i).gameObject;
            }

            wave_warning = gos;
        }
        
        
        int wave_count = slime_wave_count;
        
        MasterAudio.PlaySoundAndForget("SlimeWaveCome");

        for (int i = 0; i < wave_count; i++)
        {
            // Each wave independently picks horizontal or vertical travel and one of two
            // directions, giving four equally likely cases that each light one warning object.
            bool is_x = Random.value > 0.5f;
            GameObject wave = null;
            
            bool is_left = Random.value > 0.5f;

            if (is_x)
            {
                var move_target_dist = 
                    new Vector3(field_size.x * 0.5f + offset_dist, 0, 0);
                Vector3 target_pos;
                
                wave = x_wave_pool.GetPooledGameObject();
                // In hard mode only colliders under the BaseLine child get the directional offset;
                // otherwise every 2D collider under the wave does.
                var col_root = is_hard_mode ? wave.transform.Find("BaseLine") : wave.transform;
                Debug.Log(col_root);
                var colliders = col_root.GetComponentsInChildren<Collider2D>();
                
                // is_left starts the wave at the left edge (fence x minus half the width minus
                // offset_dist) and moves it right; with default sizes it travels from -35 to +35
                // relative to the fence.
                if (is_left)
                {
                    wave_warning[0].SetActive(true);
                    
                    var origin = target.position - move_target_dist;
                    target_pos = target.position + move_target_dist;
                    
                    wave.transform.position = origin;
                    
                    // Child x scales are forced positive here and negative in the other branch, so
                    // a reused pooled wave faces its travel direction whatever its previous use
                    // was.
                    for (int j = 0; j < wave.transform.childCount; j++)
                    {
                        var scale = wave.transform.GetChild(j).localScale;
                        wave.transform.GetChild(j).localScale = 
                            new Vector3(Mathf.Abs(scale.x), scale.y, scale.z);
                    }

                    for (int j = 0; j < colliders.Length; j++)
                    {
                        // The right-moving offset matches the rightward travel set up in this
                        // branch.
                        colliders[j].offset = x_col_right_move_offset;
                    }
                    
                }
                else
                {
                    wave_warning[1].SetActive(true);
                    
                    var origin = target.position + move_target_dist;
                    target_pos = target.position - move_target_dist;
                    
                    wave.transform.position = origin;
                    
                    for (int j = 0; j < wave.transform.childCount; j++)
                    {
                        var scale = wave.transform.GetChild(j).localScale;
                        wave.transform.GetChild(j).localScale = 
                            new Vector3(-Mathf.Abs(scale.x), scale.y, scale.z);
                    }
                    
                    for (int j = 0; j < colliders.Length; j++)
                    {
                        colliders[j].offset = x_col_left_move_offset;
                    }
                }
                
                wave.SetActive(true);
            
                // Linear easing keeps the speed constant at 1 / move_1_unit_per_time units per
                // second, which is 40 units per second with the default.
                wave.transform.DOMove(target_pos,
                    (field_size.x + offset_dist * 2) * move_1_unit_per_time
                    ).SetEase(Ease.Linear).onComplete +=
                () =>
                {
                    // On completion the wave returns to the pool by deactivating, and both
                    // warnings of this axis are hidden.
                    wave.SetActive(false);
                    wave_warning[0].SetActive(false);
                    wave_warning[1].SetActive(false);
                };
            }
            else
            {
                
                var move_target_dist = 
                    new Vector3(0, field_size.y * 0.5f + offset_dist, 0);
                Vector3 target_pos;
                
                wave = y_wave_pool.GetPooledGameObject();
                var col_root = is_hard_mode ? wave.transform.Find("BaseLine") : wave.transform;
                var colliders = col_root.GetComponentsInChildren<Collider2D>();
                
                // On the vertical axis, is_left means the wave starts below the fence and moves
                // up, lighting warning 3; the other branch starts above the fence and lights
                // warning 2.
                if (is_left)
                {
                    wave_warning[3].SetActive(true);
                    
                    var origin = target.position - move_target_dist;
                    target_pos = target.position + move_target_dist;
                    
                    wave.transform.position = origin;
                    
                    for (int j = 0; j < colliders.Length; j++)
                    {
                        colliders[j].offset = y_col_up_move_offset;
                    }
                }
                else
                {
                    wave_warning[2].SetActive(true);
                    
                    var origin = target.position + move_target_dist;
                    target_pos = target.position - move_target_dist;
                    
                    wave.transform.position = origin;
                    
                    for (int j = 0; j < colliders.Length; j++)
                    {
                        colliders[j].offset = y_col_down_move_offset;
                    }
                    
                }
                
                wave.SetActive(true);
                
                wave.transform.DOMove(target_pos,
                    (field_size.y + offset_dist * 2) * move_1_unit_per_time
                ).SetEase(Ease.Linear).onComplete +=
                    () =>
                    {
                        wave.SetActive(false);
                        wave_warning[2].SetActive(false);
                        wave_warning[3].SetActive(false);
                    };
            }
            
            // Waves are launched wave_interval apart without waiting for the previous one to
            // finish, so with a 1 s interval and a 1.75 s horizontal wave, two waves can be on
            // screen together.
            yield return new WaitForSeconds(wave_interval);
        }
    }

    // 포식 시 흔들리는 연출
    public void Predation_shake(float shake_time)
    {
        // The scale captured here is restored at the end. Each loop tweens 0.1 s to 1x and then
        // 0.1 s to 1.05x, so ten loops pulse for about 2 s before a final 0.1 s return.
        var origin_scale = transform.localScale;
        
        var seq = DOTween.Sequence();
        seq.Append(transform.DOScale(origin_scale * 1, 0.1f));
        seq.Append(transform.DOScale(origin_scale * 1.05f, 0.1f));
        seq.SetLoops(10);
        seq.onComplete += () =>
        {
            transform.DOScale(origin_scale, 0.1f);
        };
    }
    
    public void Slime_split()
    {
        StartCoroutine(Split_slime_co());
    }

    private IEnumerator Split_slime_co()
    {
        var slimes = new List<GameObject>();
        for (int i = 0; i < split_count; i++)
        {
            var slime = slime_fall_pool.GetPooledGameObject();

            // Colliders stay off while the slime is in flight.
            var cols = slime.GetComponentsInChildren<Collider2D>();
            foreach (var col in cols)
            {
                col.enabled = false;
            }

            slimes.Add(slime);
            slime.transform.position = transform.position;
            slime.SetActive(true);
            
            var length = Random.Range(split_range.x, split_range.y);
            var height = Random.Range(split_power.x, split_power.y);
            var duration = split_duration;
            // The jump height grows slightly with distance: a height of 4 and a length of 12 give
            // 4 + 0.12 = 4.12.
            var split_power_temp = height + length * 0.01f;

            // A random unit direction scaled by length puts the landing point between
            // split_range.x and split_range.y units from the boss.
            var move_dir = Random.insideUnitCircle.normalized * length;

            var shadow = slime.transform.Find("Parabola_shadow").GetComponent<Parabola_shadow>();

            if (shadow != null)
            {
                // The shadow gets the landing point, the flight time and a disable delay of half
                // that time.
                shadow.Set_start_position(slime.transform.position + (Vector3)move_dir);
                shadow.reach_time = duration;
                shadow.disable_delay = duration * 0.5f;
                shadow.gameObject.SetActive(true);
            }
            
            var target_pos = slime.transform.position + (Vector3)move_dir;
            
            slime.transform.DOJump(target_pos, 
                    split_power_temp, 
                    1, 
                    duration)
                .SetEase(Ease.InQuad);

            // Each slime schedules its own landing; with 5 slimes 0.3 s apart and 1 s flights, the
            // last one lands about 2.2 s after the call.
            StartCoroutine(Floor_spawn_co(duration, slime));
            
            yield return new WaitForSeconds(split_interval);
        }
    }

    IEnumerator Floor_spawn_co(float time, GameObject slime)
    {
        // Waits the full flight time so the bubble floor appears where the jump tween ends.
        yield return new WaitForSeconds(time);
        var bubble = bubble_floor_pool.GetPooledGameObject();

        bubble.transform.position = slime.transform.position;
        bubble.SetActive(true);
        
        // The falling slime goes back to its pool as soon as the floor replaces it.
        slime.SetActive(false);
    }

    private void Split_slime_activate(GameObject slime)
    {
        StartCoroutine(Split_slime_activate_co(slime));
    }

    IEnumerator Split_slime_activate_co(GameObject slime)
    {
        // Half a second after the call, movement and every child collider of the slime are turned
        // back on.
        yield return new WaitForSeconds(0.5f);
        slime.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove = true;
        var cols = slime.GetComponentsInChildren<Collider2D>();
        foreach (var col in cols)
        {
            col.enabled = true;
        }
    }

    /// <summary>
    /// Starts from all pools allowed in the current mode, then drops any whose type already has at
    /// least its cap of live minions; an empty result means every type is full.
    /// </summary>
    private List<MMSimpleObjectPooler> Check_candidate()
    {
        var list = new List<MMSimpleObjectPooler>();
        
        list.Add(normal_slime_pool);
        list.Add(boom_slime_pool);
        list.Add(heal_slime_pool);

        if (is_hard_mode)
        {
            list.Add(parasolimeJrPool);
        }
        
        // With the default cap of 50, the 50th live Normal minion removes this pool until
        // LateUpdate prunes one.
        if (normal_minion_max_count <= Check_minion_count("Normal"))
        {
            list.Remove(normal_slime_pool);
        }

        if (boom_minion_max_count <= Check_minion_count("Boom"))
        {
            list.Remove(boom_slime_pool);
        }

        if (heal_minion_max_count <= Check_minion_count("Heal"))
        {
            list.Remove(heal_slime_pool);
        }

        if (is_hard_mode)
        {
            if (parasolimeJrMaxCount <= Check_minion_count("ParasolimeJr"))
            {
                list.Remove(parasolimeJrPool);
            }
        }
        
        return list;
    }

    /// <summary>
    /// Counts minions in active_minions whose type matches the given name; an unrecognised name
    /// returns 0.
    /// </summary>
    private int Check_minion_count(string check_name)
    {
        var count = 0;

        switch (check_name)
        {
            case "Normal":
                for (int i = 0; i < active_minions.Count; i++)
                {
                    if (active_minions[i].type == Minion_slime.SlimeType.Normal)
                    {
                        count++;
                    }
                }
            
                return count;
                
            case "Boom":
                for (int i = 0; i < active_minions.Count; i++)
                {
                    if (active_minions[i].type == Minion_slime.SlimeType.Boom)
                    {
                        count++;
                    }
                }
            
                return count;
                
            case "Heal":
                for (int i = 0; i < active_minions.Count; i++)
                {
                    if (active_minions[i].type == Minion_slime.SlimeType.Heal)
                    {
                        count++;
                    }
                }
            
                return count;
            
            
            case "ParasolimeJr":
                for (int i = 0; i < active_minions.Count; i++)
                {
                    if (active_minions[i].type == Minion_slime.SlimeType.Jr)
                    {
                        count++;
                    }
                }
            
                return count;
        }

        return 0;
    }
    
    // 촉수 생성
    
    public void Slime_tentacle()
    {
        StartCoroutine(Slime_tentacle_co());
    }
    
    private IEnumerator Slime_tentacle_co()
    {
        // Each tentacle waits tentacle_appear_ready_time, then tentacle_appear_time, then a random
        // interval. With the defaults that is 1.5 to 1.8 s each, or about 10.5 to 12.6 s for
        // seven.
        for (int i = 0; i < tentacle_count; i++)
        {

            var tentacle = tentacle_pool.GetPooledGameObject();
            
            var script = tentacle.GetComponent<Slime_tentacle>();
            // The tentacle's Death_tentacle runs when its Health reports death.
            tentacle.GetComponent<Health>().OnDeath +=
                script.Death_tentacle;
            
            // Kept so that Reposition_tentacle_co can move the tentacles and the blackboard can
            // read their count.
            tentacle_list.Add(tentacle);

            var x_range = 
                ((BoxCollider2D)fence.transform.Find("Spawn_area").GetComponent<BoxCollider2D>()).bounds;
            
            
            // The position is the fence position plus a random offset within the Spawn_area box's
            // half extents, so the area is centred on the fence rather than on the box.
            tentacle.transform.position = fence.transform.position + 
                                          new Vector3(Random.Range(-x_range.extents.x, x_range.extents.x), 
                                              Random.Range(-x_range.extents.y, x_range.extents.y));
            
            tentacle.SetActive(true);

            if (is_hard_mode)
            {
                // In hard mode the tentacle gets the player's Health as its target before
                // HardModeSetting runs.
                script.target = GameObject.FindGameObjectWithTag("Player").GetComponent<Health>();
                script.HardModeSetting();
            }
            
            var model_root = tentacle.transform.Find("Model_root");
            // The model starts flattened on Y and grows back with an OutBack overshoot after the
            // ready wait.
            model_root.localScale = new Vector3(1, 0, 1);

            yield return new WaitForSeconds(tentacle_appear_ready_time);
            
            model_root.DOScaleY(1, tentacle_appear_time).SetEase(Ease.OutBack);

            yield return new WaitForSeconds(tentacle_appear_time);
            
            // The collider is enabled only after the grow animation, so it stays off during both
            // the wait and the rise.
            tentacle.GetComponent<Collider2D>().enabled = true;
            
            yield return new WaitForSeconds(Random.Range(tentacle_interval.x, tentacle_interval.y));
        }

        if (blackboard != null)
        {
            // The behaviour tree's tentacle_count is set only after every tentacle is out, using
            // the whole size of tentacle_list.
            blackboard.SetVariableValue("tentacle_count", tentacle_list.Count);
        }
    }
    
    // 포식 시작
    public void Predation()
    {
        // Each active minion is told to feed, and the boss heals once per minion inside the same
        // loop.
        for (int i = 0; i < active_minions.Count; i++)
        {
            active_minions[i].Slime_feed();
            health.Heal_health(Mathf.RoundToInt(recovery_per_count));
        }
    }
    
    // 슬라임 폭발 준비
    public void Slime_explosion_ready()
    {
        StartCoroutine(Slime_explosion_ready_co());
    }

    private IEnumerator Slime_explosion_ready_co()
    {
        var player = GameObject.FindGameObjectWithTag("Player");
        var count = 0;

        // This is float division and the thresholds are strict, so a ratio of exactly 0.7 falls to
        // the second count and exactly 0.5 to the third.
        var hpRatio = (float)health.CurrentHealth / health.MaximumHealth;
        
        if (hpRatio > 0.7f)
        {
            count = explosion_counts[0];
        }
        else if (hpRatio > 0.5f)
        {
            count = explosion_counts[1];
        }
        else 
        {
            count = explosion_counts[2];
        }
        
        // Preparation is spread over explosion_ready_time: 5 mines at high health come 3 / 5 = 0.6
        // s apart, and 10 mines come 0.3 s apart.
        float interval = explosion_ready_time / count;
        for (int i = 0; i < count; i++)
        {
            // Skips a step while the list holds no more than i minions. Because each pick also
            // removes one, 6 minions with a count of 5 are picked at i 0, 1 and 2, and steps 3 and
            // 4 only wait.
            if (active_minions.Count <= i) // 오브젝트 풀 부족 시 예외 처리
            {
                yield return new WaitForSeconds(interval);
                continue;
            }
            
            // 플레이어 위치 기준 가장 가까운 미니언
            var dist_min_minion_index = 0;
            // With a start of 1000, a minion is chosen by distance only if it is closer than 1000
            // units; otherwise index 0 stays selected.
            var min_dist = 1000f;

            for (int j = 0; j < active_minions.Count; j++)
            {
                var dist = Vector3.Distance(player.transform.position,
                    active_minions[j].transform.position);

                if (dist < min_dist)
                {
                    dist_min_minion_index = j;
                    min_dist = dist;
                }
            }
            
            // The minion nearest the player is stopped, given the explosion speed and moved into
            // boom_minions, so later picks and LateUpdate no longer see it in active_minions.
            var selected_minion = active_minions[dist_min_minion_index];
            selected_minion.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove = false;
            selected_minion.GetComponent<CharacterMovement>().MovementSpeed = explosion_move_speed;
            
            active_minions.Remove(selected_minion);
            boom_minions.Add(selected_minion);
            
            selected_minion.Boom_ready(slime_twinkle_interval);
            
            yield return new WaitForSeconds(interval);
        }
    }
    
    public void Slime_explosion()
    {
        // Detonation follows the order in which minions were readied.
        for (int i = 0; i < boom_minions.Count; i++)
        {
            boom_minions[i].Slime_boom();
        }
        
        boom_minions.Clear();
    }

    // 펜스 슬라임 생성
    private IEnumerator Fence_spawn_co()
    {
        // Used only as a flag. The first pass resolves it and spawns nothing, so the first minion
        // appears one spawn interval after the loop starts.
        Transform target = null;

        // Waits one frame before reading the parent Character and starting the loop.
        yield return null;

        var character = transform.parent.GetComponent<Character>();
        
        // With the defaults the total is 65, or 75 in hard mode; the per-type caps in
        // Check_candidate already stop spawning once every type is full.
        int slimeMaxCount = normal_minion_max_count
                            + boom_minion_max_count
                            + heal_minion_max_count;

        if (is_hard_mode)
        {
            slimeMaxCount += parasolimeJrMaxCount;
        }
        
        // Runs until the parent Character's condition becomes Dead, and each pass waits a random
        // time between fence_spawn_interval.x and fence_spawn_interval.y.
        while (character.ConditionState.CurrentState != CharacterStates.CharacterConditions.Dead)
        {
            if (active_minions.Count > slimeMaxCount) // 최대 수
            {
                yield return null;
                continue;
            }
            
            // 타겟 미리 선정
            if (target == null)
            {
                if (fence == null)
                {
                    fence = FindObjectOfType<Boss_fence>();
                }

                if (fence == null)
                {
                    target = GameObject.FindGameObjectWithTag("Player").transform;
                }
                else
                {
                    target = fence.transform;
                }
            }
            else
            {
                var poolCandidate = Check_candidate();
                
                MMSimpleObjectPooler selected_pool = null;
                // The pick is uniform among pools whose type still has room.
                if (poolCandidate.Count > 1)
                    selected_pool = poolCandidate[Random.Range(0, poolCandidate.Count)];
                else if (poolCandidate.Count > 0)
                    selected_pool = poolCandidate[0];

                if (selected_pool == null)
                {
                    yield return null;
                    continue;
                }
                
                var minion =selected_pool.GetPooledGameObject();
                    
                // The minion is registered in active_minions before activation, so the next
                // candidate check already counts it.
                active_minions.Add(minion.GetComponent<Minion_slime>());

                // Picks a side of the field rectangle. With the default 60 by 35 field, an X edge
                // gives x at ±30 and y anywhere in ±17.5; a Y edge gives the reverse.
                bool is_x_edge = Random.value > 0.5f;
                var spawn_offset = Vector3.zero;
                if (is_x_edge)
                {
                    spawn_offset.x = Random.value > 0.5f ? field_size.x * 0.5f : -(field_size.x * 0.5f);
                    spawn_offset.y = Random.Range(-(field_size.y * 0.5f), field_size.y * 0.5f);
                }
                else
                {
                    spawn_offset.y = Random.value > 0.5f ? field_size.y * 0.5f : -(field_size.y * 0.5f);
                    spawn_offset.x = Random.Range(-(field_size.x * 0.5f), field_size.x * 0.5f);
                }
                
                minion.transform.position = fence.transform.position + spawn_offset;
                    
                minion.SetActive(true);
            }

            yield return new WaitForSeconds(Random.Range(fence_spawn_interval.x, fence_spawn_interval.y));
        }
        
        // After death, the warning objects are collected again from the fence's Warning_wave
        // child.
        var x_wave_path = fence.transform.Find("Warning_wave");

        var x_wave_gos = new GameObject[x_wave_path.childCount];
        for (int i = 0; i < x_wave_path.childCount; i++)
        {
            x_wave_gos[i] = x_wave_path.GetChild(i).gameObject;
        }

        wave_warning = x_wave_gos;
    }

    public void Spawn_bubbles()
    {
        StartCoroutine(Spawn_bubbles_co());
    }

    private IEnumerator Spawn_bubbles_co()
    {
        var dash = GetComponentInParent<CharacterDash2D>();
        float timer = 0;

        // The timer advances by a third of the dash duration per bubble, so bubbles drop at 0,
        // 1/3, 2/3 and about the full duration: three or four bubbles, depending on float
        // rounding.
        while (timer <= dash.DashDuration)
        {
            var bubble = bubble_floor_pool.GetPooledGameObject();
            bubble.transform.position = transform.position;
            bubble.SetActive(true);
            
            yield return new WaitForSeconds(dash.DashDuration / 3);
            timer += dash.DashDuration / 3;
        }
    }

    public void Reposition_tentacle()
    {
        StartCoroutine(Reposition_tentacle_co());
    }
    
    private IEnumerator Reposition_tentacle_co()
    {
        // The blackboard gets the current count before the move.
        if (blackboard != null)
        {
            blackboard.SetVariableValue("tentacle_count", tentacle_list.Count);
        }
        
        var tentacles = new List<Slime_tentacle>();
        for (int i = 0; i < tentacle_list.Count; i++)
        {
            tentacles.Add(tentacle_list[i].GetComponent<Slime_tentacle>());
            // Every tentacle starts disappearing first, and all of them move only after
            // tentacle_appear_ready_time.
            tentacles[i].Disappear_tentacle();
        }

        yield return new WaitForSeconds(tentacle_appear_ready_time);
        
        for (int i = 0; i < tentacle_list.Count; i++)
        {
            var x_range = 
                ((BoxCollider2D)fence.transform.Find("Spawn_area").GetComponent<BoxCollider2D>()).bounds;
            
            // Each tentacle's target point is computed from its own transform, tentacleMinMoveDist
            // and the fence's Spawn_area bounds.
            var moveTargetPos = CombatFomulas.FindMovePointAround(tentacle_list[i].transform,
                tentacleMinMoveDist, x_range, 10f);
            
            // The move and the reappear share tentacleMinMoveTime, and tentacles start one frame
            // apart.
            tentacle_list[i].transform.DOMove(moveTargetPos, tentacleMinMoveTime);
            
            tentacles[i].AppearTentacle(tentacleMinMoveTime, tentacle_appear_time);
            
            yield return null;
        }
    }
    
    public void Death_anim_player()
    {
        // 초기화 코드
        var name = ES3.Load<string>("Selected_map");
        
        // Every attack trigger is cleared so that one queued before death cannot fire over the
        // death animation.
        anim.ResetTrigger("Predation_ready");
        anim.ResetTrigger("Dash_ready");

        anim.ResetTrigger("Slime_explosion_ready");
        anim.ResetTrigger("Slime_split_ready");
        anim.ResetTrigger("Slime_wave_ready");
        anim.ResetTrigger("Slime_tentacle_ready");
        
        // Every feedback under the parent's Feedbacks child is stopped except the one named
        // DeathFeedback.
        var fbs = transform.parent.Find("Feedbacks").GetComponentsInChildren<MMFeedbacks>();
        for (int i = 0; i < fbs.Length; i++)
        {
            if (fbs[i].gameObject.name.Equals("DeathFeedback")) continue;
            
            fbs[i].StopFeedbacks();
        }
        
        // Stops the fence spawn loop and any attack coroutine still running on this component,
        // then kills tweens on this transform, such as the predation shake.
        StopAllCoroutines();
        
        transform.DOKill();

        // A saved security level of 15 for the selected map, or the NewWave_adam wave name,
        // selects the DeadAdam animation with a 4.5 s destruction delay.
        if (ES3.Load<int>($"{name}_security_level") == 15 ||
            Infinity_mode_game_manager.instance.spawn_waves_name.Equals("NewWave_adam")
            )
        {
            health.DelayBeforeDestruction = 4.5f;
            
            anim.SetTrigger("DeadAdam");
        }
        else
        {
            // In the other branch the camera follows a new object left at the boss position, so it
            // stays put while the death animation plays.
            var vCam = FindObjectOfType<CinemachineVirtualCamera>();
            var follow = Instantiate(new GameObject());
            follow.transform.position = transform.position;
            vCam.Follow = follow.transform;
            
            // Level 6 with the Get_secret_parasol quest active plays Dead_and_change and shows
            // success_go after 7.5 s; otherwise Dead plays and continue_go shows after 0.5 s.
            if (ES3.Load<int>($"{name}_security_level") == 6 &&
                ES3.Load<QuestState>("Get_secret_parasol") == QuestState.Active)
            {
                anim.SetTrigger("Dead_and_change");
                
                StartCoroutine(Turn_on_clear_effect(success_go, 7.5f));
            }
            else
            {
                anim.SetTrigger("Dead");
                StartCoroutine(Turn_on_clear_effect(continue_go, 0.5f));
            }
        }

    }

    protected IEnumerator Turn_on_clear_effect(GameObject go, float time)
    {
        // Unparenting detaches the object from the boss hierarchy before the wait, and the wait
        // uses real time so time scale does not stretch it.
        go.transform.parent = null;
        yield return new WaitForSecondsRealtime(time);
        go.SetActive(true);
    }
    
    public void Appear_animation()
    {
        StartCoroutine(Camera_zoom());
        StartCoroutine(Appear_co());
    }
    
    protected IEnumerator Appear_co()
    {
        // The intro does not start while the game is paused.
        while (GameManager.Instance.Paused)
        {
            yield return null;
        }

        if (health == null)
        {
            health = GetComponent<Health>();
        }

        // The boss and the player are immune and the game is paused during the intro; the animator
        // switches to unscaled time so the intro animation still plays during the pause.
        health.ImmuneToDamage = true;
        TopDown_custom_myCharacter.instance.player_health.ImmuneToDamage = true;
        GameManager.Instance.Pause(PauseMethods.NoPauseMenu);
        
        var beforeState = Infinity_mode_game_manager.instance.state;
        Infinity_mode_game_manager.instance.state = Combat_state.BossAppear;
        
        anim.updateMode = AnimatorUpdateMode.UnscaledTime;
        
        // The 3.5 s matches Camera_zoom's 0.5 s plus 3 s, so control returns as the camera resumes
        // following.
        yield return new WaitForSecondsRealtime(3.5f);
        anim.updateMode = AnimatorUpdateMode.Normal;

        // The previous combat state is restored, then one frame passes before the unpause check.
        Infinity_mode_game_manager.instance.state = beforeState;
        
        yield return null;
        
        // If the state has become reward selection or level up, the game stays paused for that
        // screen.
        if (Infinity_mode_game_manager.instance.state != Combat_state.Select_reward &&
            Infinity_mode_game_manager.instance.state != Combat_state.Level_up)
        {
            GameManager.Instance.UnPause(PauseMethods.NoPauseMenu);
        }

        health.ImmuneToDamage = false;
        TopDown_custom_myCharacter.instance.player_health.ImmuneToDamage = false;
    }
    
    
    protected IEnumerator Camera_zoom()
    {
        var player_t = GameObject.FindGameObjectWithTag("Player").transform.transform;
        var vCam = FindObjectOfType<CinemachineVirtualCamera>();
        // Ignoring time scale lets the Cinemachine brain keep updating while Appear_co has the
        // game paused.
        Camera.main.GetComponent<CinemachineBrain>().m_IgnoreTimeScale = true;
        
        yield return new WaitForSecondsRealtime(0.5f);
        vCam.Follow = transform;
        
        yield return new WaitForSecondsRealtime(3);
        
        // Sends the StartFollowing camera event after the real-time waits.
        MMCameraEvent.Trigger(MMCameraEventTypes.StartFollowing);
        Camera.main.GetComponent<CinemachineBrain>().m_IgnoreTimeScale = false;
    }
    
    /// <summary>
    /// Lerps the main camera from its starting position toward pos over time seconds of unscaled
    /// time.
    /// </summary>
    protected IEnumerator Move_cam(Vector3 pos, float time)
    {
        float timer = 0;
        
        var cam_controller = Camera.main.transform;
        var origin = cam_controller.position;

        while (timer < time)
        {
            // timer / time runs from 0 toward 1, and the loop ends once timer reaches time.
            cam_controller.position = Vector3.Lerp(origin, pos, timer / time);

            timer += Time.unscaledDeltaTime;

            yield return null;
        }
    }
}
