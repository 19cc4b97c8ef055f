/*
 * Runs an orbiting soul-fire boss pattern around this object. Spawning pulls wander_soul_count
 * soul fires from a pool into a ring at spawn_distance, records them in a list and sets a
 * blackboard flag. It then starts three coroutines: one turns the ring each frame, one swings
 * spawn_distance between the min and max so the radius pulses, and one asks every listed soul to
 * explode on a fixed interval. Souls can also be exploded at once through the public call, and
 * they leave the list through UnRegister_Will_Disable_Soul. Destroying stops all coroutines,
 * deactivates each listed soul and empties the list; Start must run before any call.
 */
using System.Collections;
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using GALDETRA.UTILL;
using MoreMountains.Feedbacks;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using NodeCanvas.Framework;
using UnityEngine;

public class AdamPattern_CopySpawnWanderSoul : MMMonoBehaviour
{
    [MMInspectorGroup("Explosion_Pattern_Options", true, 50)]
    public float explosion_casting_time;
    public bool explosion_test;
    public float explosion_interval_time;

    [MMInspectorGroup("Pattern_Options", true, 48)]
    public int wander_soul_count;
    public float spawn_distance;

    [MMInspectorGroup("WanderSoul_Options", true, 46)]
    public float distance_move_interval_time;
    public float distance_move_min;
    public float distance_move_max;
    public float distance_move_speed;

    public float move_speed;
    public float move_start_interval;

    public MMSimpleObjectPooler soul_pool;
    public MMAutoRotate rotateObject;
    
    private List<AdamSoulFire> list_spawend_soulfire;
    /// <summary>
    /// Read-only access to the live list, so callers see later additions and removals.
    /// </summary>
    public List<AdamSoulFire> List_spawned_soulfire => list_spawend_soulfire;

    protected Blackboard blackboard;
    const string explosion_soul_fire_bool_key = "Is_SoulFire_Remain";

    protected void Start()
    {
        blackboard = GetComponent<Blackboard>();
        list_spawend_soulfire = new List<AdamSoulFire>();
    }

    public void Call_Destroy_SoulFire()
    {
        Destroy_All_Soul_Fire();         
    }

    public void Call_Spawn_Wander_Soul()
    {
        Spawn_Wander_Soul();
    }

    public void Call_Explosion_Wander_Soul()
    {
        Explosion_Spawned_Wander_Soul();
    }

    public void UnRegister_Will_Disable_Soul(AdamSoulFire fire)
    {
        // Later explosion rounds and the destroy pass no longer touch a removed soul; removing one
        // that is not in the list changes nothing.
        list_spawend_soulfire.Remove(fire);
    }

    void Explosion_Spawned_Wander_Soul()
    {
        MasterAudio.PlaySoundAndForget("DragonCat_SkullExplosion");
        foreach (var soul in list_spawend_soulfire)
        {
            soul.Call_Start_Explosion(explosion_casting_time);
        }
    }

    IEnumerator ExplosionSoul()
    {
        while (true)
        {
            yield return new WaitForSeconds(explosion_interval_time);

            foreach (var soul in list_spawend_soulfire)
            {
                soul.Call_Start_Explosion(explosion_casting_time);
            }
        }
    }



    IEnumerator RoateSouls()
    {
        float angle = 0;
        // Even spacing for the ring: with 4 souls, each sits a quarter turn after the previous
        // one.
        float plus_angle = 360f / wander_soul_count;
        while (true)
        {
            // The base angle advances by move_speed per second and resets to 0 at 360, dropping
            // any overshoot past 360.
            angle += move_speed * Time.deltaTime;
            if (angle >= 360)
            {
                angle = 0;
            }

            for (int i = 0; i < wander_soul_count; i++)
            {
                Vector2 pos = transform.position;
                Vector2 direction_to_angle = BossUtill.Get_Direction_To_Angle(angle + plus_angle * i);
                Vector2 new_position = pos + direction_to_angle * spawn_distance;
                // Positions are rebuilt every frame from the current spawn_distance, which
                // DistanceCaculator keeps changing, so the ring spins and breathes together; the
                // list must hold at least wander_soul_count souls.
                list_spawend_soulfire[i].transform.position = new_position;
            }        
            yield return null;
        }
    }


    public IEnumerator DistanceCaculator()
    {
        // far means the radius is growing. With min 2 and max 4 the radius grows to 4, holds for
        // distance_move_interval_time, shrinks to 2, holds again and repeats.
        bool far = true;

        while (true)
        {
            if (spawn_distance >= distance_move_max & far)
            {
                far = false;
                yield return new WaitForSeconds(distance_move_interval_time);
            }
            else if (spawn_distance <= distance_move_min && !far)
            {
                far = true;
                yield return new WaitForSeconds(distance_move_interval_time);
            }
            else
            {
                spawn_distance += distance_move_speed * Time.deltaTime * (far ? 1 : -1);
                yield return null;
            }
        }
    }

    void Spawn_Wander_Soul()
    {
        // A random start angle changes where the ring begins on each spawn.
        float angle = Random.Range(0f, 360f);
        float plus_angle = 360f / wander_soul_count;

        for (int i = 0; i < wander_soul_count; i++)
        {
            GameObject gameobject = soul_pool.GetPooledGameObject();

            if (gameobject == null)
            {
                // An exhausted pool ends spawning early, so the flag and the three coroutines are
                // not started and fewer than wander_soul_count souls may already be listed.
                return;
            }

            var copy_soul_script = gameobject.GetComponent<AdamSoulFire>();
            list_spawend_soulfire.Add(copy_soul_script);

            Vector2 pos = transform.position;
            Vector2 direction_to_angle = BossUtill.Get_Direction_To_Angle(angle + plus_angle * i);
            Vector2 new_position = pos + direction_to_angle * spawn_distance;
            gameobject.transform.position = new_position;

            // The soul receives the center, speed and radius in effect at spawn; later radius
            // changes made here are not passed to it.
            copy_soul_script.Init(transform, move_speed, spawn_distance);

            gameobject.transform.parent = rotateObject.transform;
            gameobject.SetActive(true);
        }

        blackboard.SetVariableValue(explosion_soul_fire_bool_key, true);
        StartCoroutine(RoateSouls());
        StartCoroutine(DistanceCaculator());
        StartCoroutine(ExplosionSoul());
    }

    void Destroy_All_Soul_Fire()
    {
        // Stopping the coroutines first ends the rotation, the radius pulsing and the timed
        // explosions before the souls they touch are disabled.
        StopAllCoroutines();
        // Iterating a copy keeps the loop valid even if a soul removes itself from the list while
        // it is being deactivated.
        foreach (var soulFire in new List<AdamSoulFire>(list_spawend_soulfire))
        {
            soulFire.gameObject.SetActive(false);
        }
        list_spawend_soulfire.Clear();
    }


}
