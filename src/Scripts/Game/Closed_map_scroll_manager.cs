/*
 * Pulls wandering enemies back into play on a closed map. A coroutine started in Start checks
 * every scroll_time seconds and hands each non-boss, scrollable, non-dashing enemy that is farther
 * than spawn_around_distance from the player to Closed_map_game_manager.Place_enemy. During a boss
 * wave, or before a player exists, it checks again every frame and moves nothing.
 */
using Dorsatra.Roguelike;
using System.Collections;
using UnityEngine;

public class Closed_map_scroll_manager : MonoBehaviour
{
    public float scroll_time = 0.1f;
    Transform player;
    Closed_map_game_manager closed_map_manager;

    private void Start()
    {
        closed_map_manager = FindObjectOfType<Closed_map_game_manager>();

        StartCoroutine(Scroll_coroutine());
    }

    protected IEnumerator Scroll_coroutine()
    {
        while(gameObject.activeSelf)
        {
            // Retries each frame until a Player-tagged object exists. Without this wait, the
            // transform lookup below would fail.
            if(GameObject.FindGameObjectWithTag("Player") == null)
            {
                yield return null;
                continue;
            }

            // The transform is cached once and not looked up again.
            if(player==null)
            {
                player = GameObject.FindGameObjectWithTag("Player").transform;
            }

            GameObject[] all_enemy = GameObject.FindGameObjectsWithTag("Enemy");
            // Boss waves bypass the scroll_time wait and are rechecked on the next frame.
            if(closed_map_manager!=null&&closed_map_manager.current_wave!=null&&closed_map_manager.current_wave.F_e_wave_types.Contains(Wave_type.Boss))
            {
                yield return null;
                continue;
            }

            for(int i=0; i<all_enemy.Length; i++)
            {
                Enemy_info some_info = all_enemy[i].GetComponent<Enemy_info>();
                if(some_info==null||some_info.type==Enemy_tag.Boss)
                {
                    continue;
                }
                MoreMountains.TopDownEngine.Character some_char = some_info.GetComponent<MoreMountains.TopDownEngine.Character>();
                // With no manager found, no enemy is ever moved. Dashing enemies are skipped so a
                // dash is not cut off by a relocation.
                if(closed_map_manager!=null&&Vector3.Distance(some_info.transform.position, player.position) > closed_map_manager.spawn_around_distance&&some_info.is_scrollable&&some_char.MovementState.CurrentState != MoreMountains.TopDownEngine.CharacterStates.MovementStates.Dashing)
                {
                    closed_map_manager.Place_enemy(all_enemy[i], true);
                }
            }

            yield return new WaitForSeconds(scroll_time);
        }
    }
}
