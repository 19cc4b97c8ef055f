/*
 * A boss pattern that scatters pooled soul fires in a ring around the boss, each flying a zigzag
 * path, and can later make every live one explode. Spawned SoulFire components are kept in a list
 * and given a reference back to this pattern. Each one removes itself through
 * UnRegister_Will_Disable_Soul when it is disabled. A blackboard bool is set true on spawn and
 * cleared when the list empties or everything is destroyed. The explosion_test inspector flag
 * fires the explosion once from Update.
 */
using DarkTonic.MasterAudio;
using MoreMountains.Tools;
using System;
using System.Collections.Generic;
using UnityEngine;
using NodeCanvas.Framework;
using GALDETRA.UTILL;

public class Pattern_SpawnWanderSoul : Boss_Pattern
{
    [MMInspectorGroup("Explosion_Pattern_Options",true, 50)]
    public float explosion_casting_time;
    public bool explosion_test;

    [MMInspectorGroup("Pattern_Options",true, 48)]
    public int wander_soul_count;
    public float spawn_distance;

    [MMInspectorGroup("WanderSoul_Options", true, 46)]
    public float wander_soul_life_time_min;
    public float wander_soul_life_time_max;
    public float zig_zag_correction_angle;

    public float move_speed;
    public float zig_zag_distance;

    public int zig_zag_count_max;
    public int zig_zag_count_min;

    public float move_start_interval;

    public MMSimpleObjectPooler soul_pool;
    /// <summary>
    /// Live soul fires from this pattern: filled on spawn and drained by each SoulFire's OnDisable.
    /// </summary>
    private List<SoulFire> list_spawend_soulfire;
    public List<SoulFire> List_spawned_soulfire
    {
        get
        {
            return list_spawend_soulfire;
        }
    }

    Action other_test;

    Blackboard blackboard;

    const string explosion_soul_fire_bool_key = "Is_SoulFire_Remain";
    protected override void Start()
    {
        base.Start();
        blackboard = GetComponent<Blackboard>();
        list_spawend_soulfire = new List<SoulFire>();
        test_logic += Spawn_Wander_Soul;
        other_test += Explosion_Spawned_Wander_Soul;
    }

    protected override void Update()
    {
        base.Update();
        if (explosion_test)
        {
            // other_test holds only the explosion handler added in Start; clearing the flag makes
            // one tick of the checkbox fire it once.
            other_test();
            explosion_test = false;
        }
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

    public void UnRegister_Will_Disable_Soul(SoulFire fire)
    {
        list_spawend_soulfire.Remove(fire);
        // Only when the last soul fire leaves does the blackboard learn that none remain.
        if (list_spawend_soulfire.Count == 0)
        {
            blackboard.SetVariableValue(explosion_soul_fire_bool_key, false);
        }
    }

    private void Explosion_Spawned_Wander_Soul()
    {
        MasterAudio.PlaySoundAndForget("DragonCat_SkullExplosion");
        foreach(SoulFire soulFire in list_spawend_soulfire)
        {
            // Each soul fire starts its own warning and its own countdown of
            // explosion_casting_time seconds.
            soulFire.Call_Start_Explosion(explosion_casting_time);
        }
    }

    private void Spawn_Wander_Soul()
    {
        float start_angle = UnityEngine.Random.Range(0f, 360f);

        blackboard.SetVariableValue(explosion_soul_fire_bool_key, true);
        // Even spacing: 6 souls from a start angle of 0 spawn at 0, 60, 120, 180, 240 and 300
        // degrees, and each moves off along its own spawn direction.
        float interval_angle = 360f / wander_soul_count;
        for (int i = 0; i < wander_soul_count; i++)
        {
            GameObject spawn_monster = soul_pool.GetPooledGameObject();
            if (spawn_monster == null)
            {
                return;
            }
            Zigzag_Movement zigzag = spawn_monster.GetComponent<Zigzag_Movement>();
            SoulFire soul = spawn_monster.GetComponent<SoulFire>();
            list_spawend_soulfire.Add(soul);
            soul.pattern = this;
            Vector2 origin_pos = transform.position;

            Vector2 direction = BossUtill.Get_Direction_To_Angle(start_angle + interval_angle * i);

            Vector2 will_spawn_pos = origin_pos + direction * spawn_distance;

            // Each soul gets its own random life time between the min and max values.
            float life_time = UnityEngine.Random.Range(wander_soul_life_time_min, wander_soul_life_time_max);

            // Init runs before SetActive, so these values are in place by the time the object is
            // enabled.
            zigzag.Init(life_time,
                 move_start_interval,
                 zig_zag_correction_angle,
                 move_speed,
                 zig_zag_distance,
                 zig_zag_count_max,
                 zig_zag_count_min,
                 direction);

            spawn_monster.transform.position = will_spawn_pos;
            spawn_monster.SetActive(true);
        }

    }

    private void Destroy_All_Soul_Fire()
    {
        // Iterates over a copy, because each SetActive(false) triggers SoulFire.OnDisable, which
        // removes that soul from this same list.
        foreach (var soul in list_spawend_soulfire.ToArray())
        {
            soul.gameObject.SetActive(false);
        }
        blackboard.SetVariableValue(explosion_soul_fire_bool_key, false);
    }
}
