/*
 * Boss relic pickup that rolls one relic when enabled and grants it on pick. OnEnable builds the
 * candidate list from C_Relic_DT, picks one at random, shows its icon and records it as dropped.
 * Pick runs that relic's function, plays the player's heal feedback once and adds the relic to the
 * owned list. It also sets is_pick on the sibling Relic_health so its Kill drops no coins.
 */
using MoreMountains.TopDownEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Reward_random_single_relic : Reward_base
{
    [SerializeField] protected Bezier_calculator bezier = new Bezier_calculator();
    protected float magnet_distance = 5;
    protected float magnet_speed = 1;
    /// <summary>
    /// These fields drive Bezier_line_co: the timer advances by deltaTime times speed, and speed
    /// grows by acceleration each frame.
    /// </summary>
    protected float move_time = 0.6f;
    protected float acceleration = 0.01f;


    public SpriteRenderer model_sprite;
    /// <summary>
    /// Candidate relic names, rebuilt on every enable.
    /// </summary>
    List<string> relics = new List<string>();

    public string selected_relic;

    Relic_health relic_health;

    public bool is_pulling;

    public LayerMask target_layer; // 감지할 레이어

    private void Awake()
    {
        relic_health = GetComponent<Relic_health>();
    }

    protected override void OnEnable()
    {
        if (Infinity_mode_game_manager.instance)
        {
            relics.Clear();
            selected_relic = null;
            // A candidate must be of Boss type, have positive capacity, allow random rolls, and be
            // neither owned nor already dropped this run.
            C_Relic_DT.ForEachEntity(entity =>
            {
                if (entity.F_e_type == Relic_type.Boss &&
                    entity.F_i_capacity > 0 &&
                    !entity.F_noRandom &&
                    !Infinity_mode_game_manager.instance.current_have_relics.Contains(entity.F_name) &&
                    !Infinity_mode_game_manager.instance.current_dropped_single_relics.Contains(entity.F_name))
                {
                    relics.Add(entity.F_name);
                }
            });

            // With no candidates, selected_relic stays null and the sprite is unchanged. Pick then
            // grants nothing but still sets is_pick.
            if (relics.Count > 0)
            {
                selected_relic = relics[Random.Range(0, relics.Count)];
                model_sprite.sprite = C_Relic_DT.GetEntity(selected_relic).F_s_icon;
                // Recorded when rolled rather than when picked, so later drops in the run skip
                // this relic even if it is never picked up.
                Infinity_mode_game_manager.instance.current_dropped_single_relics.Add(selected_relic);
            }
        }

        base.OnEnable();
    }

    protected override void Pick(GameObject picker)
    {
        if (!string.IsNullOrEmpty(selected_relic))
        {
            new Relic_func_database().relic_functions[selected_relic](picker);
        }
        Pulled(picker.transform);
        if (!string.IsNullOrEmpty(selected_relic))
        {
            Infinity_mode_game_manager.instance.current_have_relics.Add(selected_relic);
        }
        // Relies on Awake having found a Relic_health on the same GameObject.
        relic_health.is_pick = true;
    }

    public void Pulled(Transform target)
    {
        // Repeat calls do nothing until is_pulling is cleared.
        if (is_pulling)
        {
            return;
        }

        is_pulling = true;
        Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.player_health.heal_feedback?.PlayFeedbacks();
    }

    protected IEnumerator Bezier_line_co(Transform target)
    {
        float timer = 0;
        // Picks a random side of the line, +0.5 or -0.5, for the curve's control point.
        float direction = Random.value >= 0.5f ? 0.5f : -0.5f;
        Vector2 stopover = bezier.Find_stopover_point(Random.Range(0.1f, 0.2f), transform.position, target.position, direction);
        float speed = magnet_speed;

        while (timer <= move_time)
        {
            // The start point is the current position each frame, so the curve is re-anchored as
            // the object moves toward a possibly moving target.
            var points = new List<Vector3>
            {
                transform.position,    // 시작점
                stopover,  // 제어점
                target.position         // 도착 지점
            };

            // Bezier curve 계산
            transform.position = bezier.Curve_bezier_point(points, timer / move_time);


            // For example, at 60 fps with speed 1 the first step adds about 0.0167; speed then
            // rises by 0.01 per frame whatever the frame rate.
            timer += Time.deltaTime * speed;
            speed += acceleration;


            if (timer > move_time)
            {
                timer = move_time;
            }
            yield return null;


        }
    }
}
