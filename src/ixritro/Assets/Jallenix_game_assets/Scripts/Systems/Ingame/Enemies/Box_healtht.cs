/*
 * Health component for a spawned box that, when killed, clears its slot in the defense map
 * manager's Is_box_spawned array so that position counts as empty again.
 */
using UnityEngine;
using MoreMountains.TopDownEngine;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Feedbacks;

public class Box_health : TopDown_custom_health
{
    private Defense_map_game_manager defense_map_script;
    public int spark_spawn_pos_index;

    protected override void Awake()
    {
        base.Awake();
        defense_map_script = FindObjectOfType<Defense_map_game_manager>();
    }

    public override void Kill()
    {
        base.Kill();

        // 박스 스폰 여부 업데이트
        if(defense_map_script != null)
        {
            // spark_spawn_pos_index must be a valid index into Is_box_spawned; the manager is
            // looked up once in Awake.
            defense_map_script.Is_box_spawned[spark_spawn_pos_index] = false;
        }
    }
}
