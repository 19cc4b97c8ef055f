/*
 * Runs the bomb boss's attack steps as public methods, and most of them refuse to start once the
 * Character is dead. Attacks take bombs from bomb_pool and set is_throw_bomb, destination and
 * position before activating them, because the bomb's OnEnable reads those fields to pick its
 * behaviour. Timed attacks run as coroutines: throwing bombs while walking, laying three timed
 * arcs of bombs, and placing line bombs from linear_bomb_pool around the arena's centre. OnDeath
 * stops every coroutine and every feedback apart from the death one, resets the animator and
 * destroys both pools.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using MoreMountains.Feedbacks;
using UnityEngine;
using NodeCanvas.BehaviourTrees;
using NodeCanvas.Framework;
using ParadoxNotion;
using ParadoxNotion.Design;
using WalldoffStudios.Indicators;
using DarkTonic.MasterAudio;
using Dorsatra.Roguelike;

public class Bomb_lover_script : MMMonoBehaviour
{

    //core
    private Collider2D boss_field;
    private Transform target;
    private Blackboard blackboard;
    private Animator anim;
    private PolyNavAgent_with_TopDownEngine nav_agent;
    private int setted_bomb_count;

    
    [MMInspectorGroup("기본", true, 10)]
    public MMSimpleObjectPooler bomb_pool;
    public bool is_hard_mode;

    public Character character;

    protected void Awake()
    {
        // FindGameObjectWithTag returns null when nothing has the tag, so a Fence object must
        // exist before this Awake runs.
        boss_field = GameObject.FindGameObjectWithTag("Fence").GetComponent<Collider2D>();
        blackboard = GetComponent<Blackboard>();
        anim = GetComponentInChildren<Animator>();
        nav_agent = GetComponent<PolyNavAgent_with_TopDownEngine>();
        character = GetComponent<Character>();
    }

    [MMInspectorGroup("폭탄심기", true, 10)]
    public float move_time = 3;
    public float min_move_dist = 8;
    public float min_throw_distance = 5f;
    public float max_throw_distance = 10f;
    public float bomb_spread_interval = 1;
    
    public void Move_and_set_bombs()
    {

        if (character.ConditionState.CurrentState == CharacterStates.CharacterConditions.Dead)
        {
            return;
        }

        Vector2 random_dir = Vector2.up;
        random_dir = GameObject.FindGameObjectWithTag("Player").transform.position - transform.position;
        random_dir.Normalize();

        // Lets the nav agent move and starts the walk animation; Move_end reverses both.
        nav_agent.isCanMove = true;

        anim.SetBool("Walking", true);

        StartCoroutine(Move_and_set_bombs_co());
    }

    protected IEnumerator Move_and_set_bombs_co()
    {
        if (character.ConditionState.CurrentState == CharacterStates.CharacterConditions.Dead)
        {
            yield break;
        }

        float timer = 0;
        // Starting at the full interval makes the first bomb go out on the first pass of the loop.
        float spread_timer = bomb_spread_interval;
        // The player is looked up once, and each destination follows where the player is at that
        // moment.
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        while (timer < move_time)
        {
            timer += Time.deltaTime;
            spread_timer += Time.deltaTime;
            

            if (spread_timer >= bomb_spread_interval)
            {           
                MasterAudio.PlaySoundAndForget("Bomber_laugh_0");
                GameObject spawned_bomb = bomb_pool.GetPooledGameObject();
                Bomb_lover_bomb spawned_bomb_bomb = spawned_bomb.GetComponent<Bomb_lover_bomb>();
                spawned_bomb_bomb.is_throw_bomb = true;
                // The offset is a random point in the unit circle scaled by a value between
                // min_move_dist and max_throw_distance, so with 8 and 10 it stays within 10 units
                // of the player.
                spawned_bomb_bomb.destination = player.transform.position + (Vector3)UnityEngine.Random.insideUnitCircle * UnityEngine.Random.Range(min_move_dist, max_throw_distance);
                // Position and flags are set before SetActive(true), because the bomb's OnEnable
                // reads them at once.
                spawned_bomb.transform.position = throw_point.position;
                spawned_bomb.SetActive(true);
                spread_timer = 0;
            }
            // Waits Time.deltaTime seconds, about one frame, so the loop follows real time until
            // move_time has passed.
            yield return new WaitForSeconds(Time.deltaTime);


        }
    }

    /// <summary>
    /// Only stops the walk; a running Move_and_set_bombs_co keeps throwing until its move_time runs
    /// out.
    /// </summary>
    public void Move_end()
    {
        if (character.ConditionState.CurrentState == CharacterStates.CharacterConditions.Dead)
        {
            return;
        }

        anim.SetBool("Walking", false);
        nav_agent.isCanMove = false;
    }


    [MMInspectorGroup("빅뱅", true, 12)]
    protected List<Bomb_lover_bomb> setted_bombs = new List<Bomb_lover_bomb>();
    public float set_interval = 0.2f;
    protected Vector3[] start_dirs = new Vector3[3];
    public int count_per_line = 5;
    public float interval_ang = 36f;
    public int hard_addition_count = 2;
    public float throw_addition_bomb_ang = 40;
    public float bombThrowTime = 0.5f;

    public void Big_bang_ready()
    {

        if (character.ConditionState.CurrentState == CharacterStates.CharacterConditions.Dead)
        {
            return;
        }

        anim.SetTrigger("Ignite_ready");

        // Three directions 120° apart, which make the corners of a triangle around the boss.
        start_dirs[0] = transform.up;
        start_dirs[1] = Quaternion.AngleAxis(-120, Vector3.forward) * transform.up;
        start_dirs[2] = Quaternion.AngleAxis(120, Vector3.forward) * transform.up;

        // This bomb is used only to read its indicator's Range and is not activated here.
        GameObject spawned_bomb = bomb_pool.GetPooledGameObject();
        Bomb_lover_bomb spawned_bomb_bomb = spawned_bomb.GetComponent<Bomb_lover_bomb>();
        for (int i = 0; i < start_dirs.Length; i++)
        {
            IndicatorSettings indicator_setting = spawned_bomb.GetComponentInChildren<IndicatorSettings>(true);
            Vector3 fixed_pos = transform.position + start_dirs[i];
            int next_index = i + 1;
            if (next_index >= start_dirs.Length)
                next_index = 0;
            // Each side runs from one corner toward the next direction. With Range 2 and
            // count_per_line 5, it is 2 × 4 = 8 units long.
            Vector3 end_pos = fixed_pos + start_dirs[next_index] * (indicator_setting.Range * (count_per_line - 1));
            // The three sides are laid at the same time, one coroutine each.
            StartCoroutine(Big_bang_ready_co(fixed_pos, end_pos));
        }
        for (int i = 0; i < setted_bombs.Count; i++)
        {
            setted_bombs[i].Wake_up_bomb();
        }



    }

    protected IEnumerator Big_bang_ready_co(Vector3 start_pos, Vector3 end_pos)
    {

        if (character.ConditionState.CurrentState == CharacterStates.CharacterConditions.Dead)
        {
            yield break;
        }

        float ang = 90;
        // Bombs sit on a circle of radius Range around the midpoint of the side.
        Vector2 center = new Vector2((start_pos.x + end_pos.x) * 0.5f, (start_pos.y + end_pos.y) * 0.5f);
        Vector2 start_to_end = end_pos - start_pos;
        start_to_end.Normalize();
        // Perpendicular to the side; rotating it by the starting 90° points back toward start_pos.
        Vector3 up = Quaternion.AngleAxis(90, Vector3.forward) * start_to_end;
        for (int i = 0; i < count_per_line; i++)
        {
            GameObject spawned_bomb = bomb_pool.GetPooledGameObject();
            Bomb_lover_bomb spawned_bomb_bomb = spawned_bomb.GetComponent<Bomb_lover_bomb>();
            IndicatorSettings indicator_setting = spawned_bomb_bomb.GetComponentInChildren<IndicatorSettings>(true);
            // With interval_ang 36 and five bombs, the angles are 90, 126, 162, 198 and 234
            // degrees, a 144° arc.
            Vector3 dir = Quaternion.AngleAxis(ang, Vector3.forward) * up;
            spawned_bomb.transform.position = center + (Vector2)dir * indicator_setting.Range;
            ang += interval_ang;
            // Not thrown, so OnEnable takes the placed path, and Boom_timer sets the fuse to 1 /
            // FillSpeed of the bomb's own indicator.
            spawned_bomb_bomb.is_throw_bomb = false;
            spawned_bomb_bomb.gameObject.SetActive(true);
            spawned_bomb_bomb.Boom_timer(1 / indicator_setting.FillSpeed);
            yield return new WaitForSeconds(set_interval);

        }
        MasterAudio.PlaySoundAndForget("Bomber_laugh_1");
    }

    /// <summary>
    /// Only fires the animator trigger and does not check for death.
    /// </summary>
    public void Big_bang()
    {
        anim.SetTrigger("Ignite");

    }

    [MMInspectorGroup("폭탄던지기", true, 11)]
    public Transform throw_point;
    public void Throw_bomb_ready()
    {

        if (character.ConditionState.CurrentState == CharacterStates.CharacterConditions.Dead)
        {
            return;
        }

        anim.SetTrigger("Throw_bomb_ready");
    }

    public void Throw_bomb()
    {

        if (character.ConditionState.CurrentState == CharacterStates.CharacterConditions.Dead)
        {
            return;
        }

        anim.SetTrigger("Throw_bomb");
        GameObject throw_bomb = bomb_pool.GetPooledGameObject();
        Bomb_lover_bomb center_bomb = throw_bomb.GetComponent<Bomb_lover_bomb>();
        center_bomb.is_throw_bomb = true;
        // The centre bomb lands on the player's position at the moment of the throw.
        center_bomb.destination = GameObject.FindGameObjectWithTag("Player").transform.position;
        throw_bomb.transform.position = throw_point.position;
        throw_bomb.SetActive(true);

        if (is_hard_mode)
        {
            Vector3 destination_dir = center_bomb.destination - throw_point.position;
            float dist = Vector3.Distance(center_bomb.destination, throw_point.position);
            destination_dir.Normalize();
            for (int i = 0; i < hard_addition_count; i++)
            {
                // The first extra bomb turns by +throw_addition_bomb_ang and every later one by
                // the negative angle. The default count of 2 gives one bomb on each side, at the
                // same distance as the centre bomb.
                Vector3 dir = Quaternion.AngleAxis(i == 0 ? throw_addition_bomb_ang : -throw_addition_bomb_ang, Vector3.forward) * destination_dir;
                GameObject spawned_bomb = bomb_pool.GetPooledGameObject();
                center_bomb = spawned_bomb.GetComponent<Bomb_lover_bomb>();
                // throw_time is not reset in the bomb's OnDisable, so the pooled bomb keeps this
                // value on later throws.
                center_bomb.throw_time = bombThrowTime;
                center_bomb.is_throw_bomb = true;
                center_bomb.destination = throw_point.position + dir * dist;
                spawned_bomb.transform.position = throw_point.position;
                spawned_bomb.SetActive(true);
            }
        }
    }

    public void Wake_up_bomb(Bomb_lover_bomb bomb)
    {
        if (character.ConditionState.CurrentState == CharacterStates.CharacterConditions.Dead)
        {
            return;
        }

        // Only removes the bomb from the list; the bomb itself is not woken here.
        if (setted_bombs.Contains(bomb))
        {
            setted_bombs.Remove(bomb);
        }
    }
    [MMInspectorGroup("라인폭탄", true, 12)]
    public int line_bomb_count = 3;
    public float min_spawn_ang = 80;
    public float max_spawn_ang = 120;
    public float min_spawn_dist = 3;
    public float max_spawn_dist = 5;
    public float spawn_line_bomb_interval = 0.5f;
    public MMSimpleObjectPooler linear_bomb_pool;

    public void Spawn_line_bomb()
    {

        if (character.ConditionState.CurrentState == CharacterStates.CharacterConditions.Dead)
        {
            return;
        }

        StartCoroutine(Spawn_line_bomb_co());
    }

    protected IEnumerator Spawn_line_bomb_co()
    {

        if (character.ConditionState.CurrentState == CharacterStates.CharacterConditions.Dead)
        {
            yield break;
        }

        MasterAudio.PlaySoundAndForget("Bomber_laugh_2");
        float ang = 0;

        for (int i = 0; i < line_bomb_count; i++)
        {
            // Angles add up, so each bomb turns 80–120° past the one before; for example 100, then
            // 200, then 310.
            ang += UnityEngine.Random.Range(min_spawn_ang, max_spawn_ang);
            Vector3 dir = Quaternion.AngleAxis(ang, Vector3.forward) * Vector3.up;
            GameObject center_bomb = linear_bomb_pool.GetPooledGameObject();
            Vector3 center = boss_field.transform.position;
            // Each line bomb lands 3 to 5 units from the Fence centre by default.
            center_bomb.transform.position = center + dir * UnityEngine.Random.Range(min_spawn_dist, max_spawn_dist);
            center_bomb.SetActive(true);
            yield return new WaitForSeconds(spawn_line_bomb_interval);

        }

    }

    public void OnDeath()
    {

        Animator anim = GetComponentInChildren<Animator>();
        // Feedbacks are gathered under the child named Feedbacks; the one on the object named
        // DeathFeedback is left playing.
        MMFeedbacks[] mmfs = transform.Find("Feedbacks").GetComponentsInChildren<MMFeedbacks>();
        // Stops every running attack coroutine, so no further bombs are spawned.
        StopAllCoroutines();
        for (int i = 0; i < mmfs.Length; i++)
        {
            if (mmfs[i].gameObject.name.Equals("DeathFeedback"))
                continue;
            mmfs[i].StopFeedbacks();
        }
        anim.ResetTrigger("Throw_bomb_ready");
        anim.ResetTrigger("Ignite_ready");
        anim.SetBool("Walk", false);
        anim.SetBool("Alive", false);

        // Each pool is destroyed only when it is assigned.
        if (bomb_pool != null)
        {
            bomb_pool.DestroyObjectPool();
        }
        if (linear_bomb_pool != null)
        {
            linear_bomb_pool.DestroyObjectPool();
        }

    }
}
