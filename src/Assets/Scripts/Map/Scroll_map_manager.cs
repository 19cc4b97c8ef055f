/*
 * Keeps the map seeming endless around the player. Each frame it moves tiles that have fallen too
 * far behind the player by a fixed step, and hands off-screen non-boss enemies to the
 * infinity-mode manager to be placed again. A coroutine waits for the Player-tagged object, resets
 * the navigation collider size, then repeatedly re-centres and rebuilds the PolyNav map on the
 * player until the player dies. All three paths share the player transform, which is looked up by
 * tag the first time one of them needs it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PolyNav;
using MoreMountains.TopDownEngine;
using Dorsatra.Roguelike;


public class Scroll_map_manager : MonoBehaviour {
    /// <summary>
    /// Set in Awake with no check, so if several instances exist the last one to wake is kept.
    /// </summary>
    public static Scroll_map_manager instance;
    
    public int map_size;
    /// <summary>
    /// Worked case with a check distance of 60 and a move distance of 120: a tile at x=0 and the
    /// player at x=61 differ by 61, which exceeds 60, so the tile jumps to x=120.
    /// </summary>
    public float tile_check_distance;
    public float tile_move_distance;
    //distance for tile move to (new position = move distance + tile position)

    public Transform[] tiles;
    protected Transform player;
    public Transform poly_nav;
    protected Transform current_on_tile;
    protected float angle;

    public bool is_update = true;
    //periodically regenerate the nav around the player

    public float regenerate_time = 1;

    public Vector2 original_size = new Vector2(100f, 100f);
    //the original size of box collider2d

    public float update_map_interval = 5f;
    //the interval for nav generate after start

    public bool is_scroll_tile = true;
    //enable tile moving

    public bool is_scroll_enemy = true;
    //enable enemy scrolling

    private void Awake() {
        instance = this;
    }

    void Start() {

        // Read only once here; turning it on later does not start the coroutine.
        if (is_update) {
            StartCoroutine(Regenerate_map_coroutine());
        }
    }

    // Update is called once per frame
    void Update() {
        if (is_scroll_tile) {
            Scroll_tiles();
        }

        if (is_scroll_enemy) {
            Scroll_enemies_spread_around();
        }
    }

    protected void Scroll_tiles() {
        if (player == null) { 
            GameObject player_object = GameObject.FindGameObjectWithTag("Player");
            if (player_object == null) {
                return;
            }
            player = player_object.transform;
        }
        // X and y are tested separately, so a tile can shift on both axes in one frame. It moves
        // at most one step per axis per frame.
        for (int i = 0; i < tiles.Length; i++) {
            //change tiles pos if player is over the check distance
            if (Mathf.Abs(player.position.x - tiles[i].position.x) > tile_check_distance) {
                //forward
                if (player.position.x > tiles[i].position.x) {
                    tiles[i].position = new Vector3(tiles[i].position.x + tile_move_distance, tiles[i].position.y, tiles[i].position.z);
                    //backward
                }
                else {
                    tiles[i].position = new Vector3(tiles[i].position.x - tile_move_distance, tiles[i].position.y, tiles[i].position.z);
                }
            }

            if (Mathf.Abs(player.position.y - tiles[i].position.y) > tile_check_distance) {
                //forward
                if (player.position.y > tiles[i].position.y) {
                    tiles[i].position = new Vector3(tiles[i].position.x, tiles[i].position.y + tile_move_distance, tiles[i].position.z);
                    //backward
                }
                else {
                    tiles[i].position = new Vector3(tiles[i].position.x, tiles[i].position.y - tile_move_distance, tiles[i].position.z);
                }
            }
        }
    }

    protected void Scroll_enemies_spread_around() {
        if (player == null) {
            GameObject player_object = GameObject.FindGameObjectWithTag("Player");
            if (player_object == null) {
                return;
            }
            player = player_object.transform;
        }

        GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");

        //if boss appears, prohibit enemies scroll.
        if (Infinity_mode_game_manager.instance != null && Infinity_mode_game_manager.instance.current_wave != null &&
            Infinity_mode_game_manager.instance.current_wave.F_e_wave_types.Contains(Wave_type.Boss)) {
            // While the current wave includes a boss type, no enemy is relocated, not just the
            // boss itself.
            return;
        }

        for (int i = 0; i < enemies.Length; i++) {
            Enemy_info enemy_info = enemies[i].GetComponent<Enemy_info>();
            if (enemy_info == null) {
                continue;
            }
            // Boss-tagged enemies are never relocated, even outside a boss wave.
            if (enemy_info.type != Enemy_tag.Boss) {
                //check its state
                Character enemy_character = enemy_info.GetComponent<Character>();

                //place outside the player's viewport
                if (Infinity_mode_game_manager.instance != null &&
                    !Infinity_mode_game_manager.instance.Check_in_viewport(enemies[i].transform, Infinity_mode_game_manager.instance.viewport_offset) &&
                    !enemy_info.is_speed_up && enemy_info.is_scrollable && enemy_character.MovementState.CurrentState != CharacterStates.MovementStates.Dashing) {
                    // Only enemies outside the viewport plus its offset are relocated, and only if
                    // they are not sped up, are marked scrollable and are not dashing.
                    Infinity_mode_game_manager.instance.Place_enemy(enemies[i]);
                }
            }
        }
    }


    protected IEnumerator Regenerate_map_coroutine() {
        // Polls once per frame until a Player-tagged object exists.
        while (GameObject.FindGameObjectWithTag("Player") == null) {
            yield return null;
        }
        if (player == null) {
            player = GameObject.FindGameObjectWithTag("Player").transform;
        }
        poly_nav.GetComponent<BoxCollider2D>().size = original_size;
        PolyNav2D nav = poly_nav.GetComponent<PolyNav2D>();
        Character player_char = player.GetComponent<Character>();

        // Death is checked only after each wait has ended, so one more rebuild can happen after
        // the player dies. The coroutine then ends and is not restarted.
        while (player_char.ConditionState.CurrentState != CharacterStates.CharacterConditions.Dead) {
            yield return new WaitForSeconds(update_map_interval);
            // Clearing the flag pauses rebuilding but keeps the loop alive, so setting it again
            // resumes rebuilding.
            if (is_update) {
                nav.transform.position = player.transform.position;
                nav.GenerateMap();
            }
        }

    }

    /// <summary>
    /// Only resizes the collider; the map is rebuilt by Update_nav or by the coroutine.
    /// </summary>
    public void Set_nav_size(Vector2 size) {
        poly_nav.GetComponent<BoxCollider2D>().size = size;
    }

    /// <summary>
    /// Rebuilds at the nav object's current position without re-centring it on the player.
    /// </summary>
    public void Update_nav() {
        poly_nav.GetComponent<PolyNav2D>().GenerateMap();
    }
}
