/*
 * Decides and spawns room rewards in a persistent singleton. Calculate_reward chooses between a
 * fixed run-reward set and a fixed meta-reward set, steering how often meta rewards appear toward
 * a target ratio over the rooms counted so far. Spawn_reward takes a pooled reward object, hands
 * it the waiting_reward type and places it at a given point or near the player inside the
 * navigation area, optionally after a short slow-motion pause. Reward events travel as
 * Get_reward_event through the MoreMountains event manager, which this manager listens to while
 * enabled.
 */
using MoreMountains.TopDownEngine;
using MoreMountains.Tools;
using PolyNav;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Dorsatra.Util;
using Roguelike = Dorsatra.Roguelike;

public struct Get_reward_event
{
    public Roguelike.Level.Reward_type EventType;
    public Character OriginCharacter;

    /// <summary>
    /// Trigger reuses this one static value; being a struct, it is passed to the event manager by
    /// value.
    /// </summary>
    static Get_reward_event e;
    public Get_reward_event(Roguelike.Level.Reward_type eventType, Character originCharacter)
    {
        EventType = eventType;
        OriginCharacter = originCharacter;
    }
    public static void Trigger(Roguelike.Level.Reward_type eventType, Character originCharacter)
    {
        e.EventType = eventType;
        e.OriginCharacter = originCharacter;
        MMEventManager.TriggerEvent(e);
    }
}

//다음 act로 갈 수 있는 포탈에 활용
public class Reward_manager : MMPersistentSingleton<Reward_manager>, MMEventListener<TopDownEngineEvent>, MMEventListener<Get_reward_event>
{
    protected Roguelike.Level.Reward_type[] current_rewards;
    /// <summary>
    /// Reward type handed to the next spawned reward object; set it before calling Spawn_reward.
    /// </summary>
    public Roguelike.Level.Reward_type waiting_reward;

    protected Roguelike.Level.Reward_type[] meta_rewards = { Roguelike.Level.Reward_type.Ethereum, Roguelike.Level.Reward_type.Memory_coin, Roguelike.Level.Reward_type.Doge_coin };

    //Event Listening
    #region event listening
    protected void OnEnable()
    {
        this.MMEventStartListening<TopDownEngineEvent>();
        this.MMEventStartListening<Get_reward_event>();
    }
    protected void OnDisable()
    {
        this.MMEventStopListening<TopDownEngineEvent>();
        this.MMEventStopListening<Get_reward_event>();
    }
    #endregion

    protected void Start()
    {
        //For first game start
        TopDownEngineEvent.Trigger(TopDownEngineEventTypes.LevelComplete, null);
    }

    public void Spawn_reward(bool is_immediate, Transform spawn_point = null)
    {
        StartCoroutine(Spawn_reward_coroutine(is_immediate, spawn_point));
    }

    protected IEnumerator Spawn_reward_coroutine(bool is_immediate, Transform spawn_point = null)
    {
        // The navigation area and player are looked up on every spawn, and both must exist when no
        // spawn point is given.
        poly_nav = FindObjectOfType<PolyNav2D>();
        GameObject player = GameObject.FindGameObjectWithTag("Player");

        if (!is_immediate)
        {
            // The reward appears only after the slow-motion pause has finished.
            yield return StartCoroutine(Clear_slow_time());
        }

        GameObject reward_spawned = reward_objects.GetPooledGameObject();

        // Every spawned reward stays in active_rewards, and the newest entry is the one given
        // waiting_reward.
        active_rewards.Add(reward_spawned.GetComponent<Roguelike.Combat.Reward_activated>());

        active_rewards[active_rewards.Count-1].Set_reward(waiting_reward); //생성되며 보상 콜렉터에게 보상 타잎 정보 전달
        
        float rand_x_value = Random.Range(-2f, -1f);
        float rand_y_value = Random.Range(1f, 2f);

        // Each axis independently takes either the value in [1, 2] or the one in [-2, -1], so the
        // reward lands 1 to 2 units from the player in one of four diagonal quadrants; for
        // example, picks of 1.5 and -1.2 give the offset (1.5, -1.2).
        float x_rp = Random.value > 0.5f ? rand_y_value : rand_x_value;
        float y_rp = Random.value > 0.5f ? rand_y_value : rand_x_value;

        if (spawn_point == null)
        {
            Vector3 position = player.transform.position + new Vector3(x_rp, y_rp);
            // Positions off the navigation mesh are moved to its nearest edge point, so the reward
            // lands inside the walkable area.
            if (!poly_nav.PointIsValid(position))
            {
                position = poly_nav.GetCloserEdgePoint(position);
            }
            reward_spawned.transform.position = position;
        }
        else
        {
            Vector3 position = spawn_point.position;
            reward_spawned.transform.position = position;
        }

        reward_spawned.SetActive(true);
    }

    protected IEnumerator Clear_slow_time()
    {
        // WaitForSeconds runs on scaled time, so at timeScale 0.1 the 0.1-second wait lasts about
        // one real second before normal speed returns.
        Time.timeScale = 0.1f;
        yield return new WaitForSeconds(0.1f);
        Time.timeScale = 1f;
    }

    protected List<Roguelike.Combat.Reward_activated> active_rewards = new List<Roguelike.Combat.Reward_activated>();

    #region reward generating system
    protected Roguelike.Level.Reward_type[] run_rewards = { Roguelike.Level.Reward_type.Add_on, Roguelike.Level.Reward_type.Game_coin, Roguelike.Level.Reward_type.Heart, Roguelike.Level.Reward_type.Black_smith, Roguelike.Level.Reward_type.Rare_candy };
    protected float meta_progress_chance;
    protected float target_meta_rewards_ratio;
    protected float meta_rewards_adjust_speed;
    protected float current_meta_progress_ratio;

    protected int room_count;
    protected int meta_progress_count;

    public MMSimpleObjectPooler reward_objects;

    protected PolyNav2D poly_nav;

    protected WeightedRandomPicker<Roguelike.Level.Reward_type> random_picker = new WeightedRandomPicker<Roguelike.Level.Reward_type>();

    public float picked_addOn_weight = 0.5f;

    /// <summary>
    /// Each call counts one room and returns either the run or the meta array, the same array
    /// instances every time.
    /// </summary>
    public Roguelike.Level.Reward_type[] Calculate_reward()
    {
        room_count++;

        current_meta_progress_ratio = (float)meta_progress_count / room_count;

        // The chance rises above the target when meta rewards fall behind it and drops below it
        // when they are ahead; for example, target 0.3, speed 0.5 and 2 meta rewards in 10 rooms
        // give ratio 0.2 and chance 0.3 + 0.5 × 0.1 = 0.35.
        meta_progress_chance = target_meta_rewards_ratio + meta_rewards_adjust_speed * (target_meta_rewards_ratio - current_meta_progress_ratio);

        // Random.value lies in [0, 1], so a chance of 0 or below always gives run rewards and a
        // chance above 1 always gives meta rewards.
        if (Random.value >= meta_progress_chance)
        {
            //run rewards select
            return run_rewards;
        }
        else
        {
            //meta rewards select
            meta_progress_count++;

            return meta_rewards;
        }
    }

    #endregion

    public List<List<Roguelike.Level.Reward_type>> reward_record = new List<List<Roguelike.Level.Reward_type>>();
    #region event reactivation
    public virtual void OnMMEvent(TopDownEngineEvent engineEvent)
    {
    }
    public virtual void OnMMEvent(Get_reward_event reward_event)
    {
        switch(reward_event.EventType)
        {
            case Roguelike.Level.Reward_type.Add_on:
                break;
            case Roguelike.Level.Reward_type.Black_smith:
                break;
            case Roguelike.Level.Reward_type.Rare_candy:
                break;
            case Roguelike.Level.Reward_type.Heart:
                break;
            case Roguelike.Level.Reward_type.Game_coin:
                break;
        }
    }

    #endregion
}
