/*
 * Spawns pooled arrow-rain areas at requested points. One of the two Init methods must run before
 * Shooting_Arrow_Rain. Init_BerserkMode stores a one-time damage and life time, while Init stores
 * a tick damage, a tick interval and a life time. The is_berserk_mode flag they set decides which
 * values are passed to each spawned area's Collider_TickDamage_Script.
 */
using UnityEngine;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using MoreMountains.Feedbacks;

public class Arrow_Rain_Weapon : MMMonoBehaviour
{
    public bool is_berserk_mode;

    private MMSimpleObjectPooler object_pool;

    float one_time_life_time;
    float tick_damage_life_time;
    int one_time_damange;

    float tick_damage_interval_time;
    int tick_damage;

    private void Start()
    {
        // The pool is looked up in Start, so Shooting_Arrow_Rain cannot be used before Start has
        // run.
        object_pool = GetComponent<MMSimpleObjectPooler>();
    }

    public void Init_BerserkMode(int dmg, float life_time)
    {
        is_berserk_mode = true;
        one_time_damange = dmg;
        one_time_life_time = life_time;
        // This clears only the normal-mode life time. The tick interval from an earlier Init is
        // kept and is still passed along in berserk mode.
        tick_damage_life_time = 0.0f;
    }

    public void Init(int dmg, float tick_interval_time, float life_time) 
    {
        is_berserk_mode = false;
        tick_damage = dmg;
        tick_damage_interval_time = tick_interval_time;
        tick_damage_life_time = life_time;
    }

    public void Shooting_Arrow_Rain(Vector2 position)
    {
        GameObject nextGameObject = object_pool.GetPooledGameObject();

        // mandatory checks
        if (nextGameObject == null) { return; }
        if (nextGameObject.GetComponent<MMPoolableObject>() == null)
        {
            throw new System.Exception(gameObject.name + " is trying to spawn objects that don't have a PoolableObject component.");
        }
       
        // Berserk mode passes one_time_damange and one_time_life_time, and normal mode passes
        // tick_damage and tick_damage_life_time. The interval goes through unchanged either way.
        nextGameObject.GetComponent<Collider_TickDamage_Script>().Init(is_berserk_mode ? one_time_damange : tick_damage, tick_damage_interval_time, is_berserk_mode ? one_time_life_time : tick_damage_life_time);

        nextGameObject.transform.position = position;

        nextGameObject.SetActive(true);
    }
}
