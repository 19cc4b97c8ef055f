/*
 * Specializes guardian spawning for this boss. Enabling does nothing. Spawning shields the boss,
 * clears the blackboard's not-spawned flag and places guardians evenly on a ring from a random
 * start angle. Each guardian gets the inherited movement settings, is activated and chained to the
 * boss, and gains a protect field on the upgraded pattern. It then subscribes
 * Boss_Damage_Enable_Check to its death event, registers with the map manager and is counted.
 */
using Dorsatra.Roguelike;
using GALDETRA.UTILL;
using MoreMountains.Tools;
using UnityEngine;

public class AdamPattern_SpawnGuardian : Pattern_SpawnGuardian
{

    /// <summary>
    /// Left empty, so enabling this component skips the base class's enable logic.
    /// </summary>
    protected override void OnEnable()
    {

    }

    protected override  void Spawn_Guardian_Monsters()
    {
        // Health and blackboard are looked up on first use if they were not assigned earlier.
        if (null == boss_health)
        {
            boss_health = GetComponent<TopDown_custom_health>();
        }

        boss_health.is_shield_on = true;
        shield_obj.gameObject.SetActive(true);

        if (null == blackboard)
        {
            blackboard = GetComponent<NodeCanvas.Framework.Blackboard>();

        }

        blackboard.SetVariableValue(is_not_spawned_guardian_key, false);
        

        var angle = Random.Range(0f, 360f);
        var plus_angle = 360f / will_spawn_guardian_count;
        for (int i = 0; i < will_spawn_guardian_count; i++)
        {
            GameObject gameobject = guardian_pooler.GetPooledGameObject();

            if (gameobject == null)
            {
                // If the pool runs out, spawning stops; the shield stays on and the guardians
                // already placed stay counted.
                return;
            }

            var guardian = gameobject.GetComponent<Guardian>();
            guardian.Init_Guardian_Info(rotate_angle, is_clockwise, max_radius, min_radius, distance_correction_value,
                move_distance_time_range_min, move_distance_time_range_max, this.transform);

            Vector2 pos = transform.position;
            Vector2 direction_to_angle = BossUtill.Get_Direction_To_Angle(angle + plus_angle * i);
            Vector2 new_position = pos + direction_to_angle * spawn_distance;
            gameobject.transform.position = new_position;
            gameobject.SetActive(true);
            guardian.Active_Start(); 
            guardian.Protect_Chain_Active_On(transform);

            if (is_upgrade_pattern)
            {
                guardian.Protect_Field_Active_On();
            }

            guardian.action_guardian_dead += Boss_Damage_Enable_Check;
            Lormevan_map_manager.lormevan_instance.RegisterActiveEnemies(gameobject.GetComponent<Enemy_info>());
            ++now_spawned_guardian_count;

        }

    }
}
