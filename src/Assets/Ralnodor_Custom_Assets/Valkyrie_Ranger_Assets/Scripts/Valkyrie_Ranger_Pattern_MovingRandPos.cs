/*
 * Moves the character between random map points by dashing. Once the AI brain and its target
 * exist, a looping coroutine keeps one candidate destination ready, redrawing points until one
 * lies beyond the set minimum distances from both the target and the last destination. Call_Move
 * blocks nav-agent movement and dashes to that point, then flags that a new point is needed. The
 * coroutine and the dash alternate through the need_finding_next_move_pos flag. The berserk state
 * picks which speed is written to the blackboard and passed to the dash.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MoreMountains.TopDownEngine;

public class Pattern_MovingRandPos : Berserk_Pattern
{
    /// <summary>
    /// Blackboard key for the current move speed. Start and Berserk_Mode_Setting both write to it.
    /// </summary>
    string move_time_key = "Move_time";

    [MoreMountains.Tools.MMInspectorGroup("Move RandPos Options", true, 1)]
    public AnimationCurve move_curve;
    public Vector2 moving_pivot_left_top;
    public Vector2 moving_pivot_right_bottom;
    public float moving_min_distance;
    public float moving_min_to_target_distnance;
    public float moving_speed;

    CharacterOrientation2D characterOrientation2D;

    [MoreMountains.Tools.MMInspectorGroup("Berserk_Attack_Options", true, 30)]
    public float berserk_moving_speed;

    /// <summary>
    /// Destination chosen by Find_Next_Move_Position and consumed by DashToRandPos.
    /// </summary>
    private Vector2 will_move_position;
    /// <summary>
    /// Last dash destination. It is seeded with the start position, so the first pick must also be
    /// away from where the character stands.
    /// </summary>
    private Vector2 prev_moved_position;

    /// <summary>
    /// Handshake flag between the dash and the search coroutine. True asks for a new point, and
    /// false means will_move_position is ready.
    /// </summary>
    private bool need_finding_next_move_pos;

    float origin_walk_speed;
    float origin_force;
    SB_PolyNavAgent_with_TopDownEngine custom_nav_agent;

    protected override void Start()
    {
        base.Start();
        need_finding_next_move_pos = true;
        prev_moved_position = transform.position;
        characterOrientation2D = GetComponent<CharacterOrientation2D>();
        blackboard.SetVariableValue(move_time_key, moving_speed);
        origin_walk_speed = my_movement.WalkSpeed;
    }

    public void Call_Move()
    {
        nav_agent.isCanMove = false;
        DashToRandPos();
    }

    public void ReFacing()
    {
        face_To_Target_2D.is_fix_face = false;
        Vector3 direction = (ai_brain.Target.position - transform.position).normalized;
        characterOrientation2D.FaceDirection(direction.x > 0 ? 1 : -1);
    }

    public override void Berserk_Mode_Setting()
    {
        if (is_berserk)
        {
            blackboard.SetVariableValue(move_time_key, berserk_moving_speed);
        }
        else
        {
            blackboard.SetVariableValue(move_time_key, moving_speed);

        }
    }

    void OnEnable()
    {
        need_finding_next_move_pos = true;
        // Restarts the search chain every time the component is enabled, because OnDisable stops
        // all coroutines.
        StartCoroutine(Wait_Target_Setting());

    }

    void OnDisable()
    {
        StopAllCoroutines();
    }



    IEnumerator Wait_Target_Setting()
    {
        // Waits for both the brain reference and its target, since the search measures distance to
        // the target.
        while(null == ai_brain)
        {
            yield return null;
        }
        while (null == ai_brain.Target)
        {
            yield return null;
        }

        StartCoroutine(Find_Next_Move_Position());

        Berserk_Mode_Setting();
    }


    Vector2 GetRandomPositionInCircle(CircleCollider2D circle)
    {
        float angle = Random.Range(0, Mathf.PI * 2);
        // Taking the square root of a uniform value spreads points evenly over the disc area
        // instead of clustering them at the centre. For example, a draw of 0.25 gives half the
        // radius.
        float radius = Mathf.Sqrt(Random.Range(0f, 1f)) * circle.radius;
        float x = circle.transform.position.x + radius * Mathf.Cos(angle);
        float y = circle.transform.position.y + radius * Mathf.Sin(angle);
        return new Vector2(x, y);
    }

    

    IEnumerator Find_Next_Move_Position()
    {
        float distance_to_target = 0;
        float distance_to_prevMoved = 0;
        while (true)
        {
            if (need_finding_next_move_pos)
            {
                distance_to_target = 0;
                distance_to_prevMoved = 0;
                // Both distances start at 0, so at least one point is always drawn. A point is
                // accepted only when it is farther than moving_min_to_target_distnance from the
                // target and farther than moving_min_distance from the last destination.
                while (distance_to_target <= moving_min_to_target_distnance ||distance_to_prevMoved <= moving_min_distance)
                {
                    will_move_position = CircleMap_Rand_Pos.Get_RandPos_In_Map();
                    distance_to_target = Vector2.Distance(will_move_position, ai_brain.Target.position);
                    distance_to_prevMoved = Vector2.Distance(will_move_position, prev_moved_position);

                    // Yields after each draw, so a run of rejected points is spread over frames
                    // instead of being looped within one frame.
                    yield return null;
                }

                need_finding_next_move_pos = false;
            }
            yield return null;
        }
        

    }

    void DashToRandPos()
    {
        Vector3 will_move_pos = will_move_position;
        Vector3 direction = (will_move_pos - transform.position).normalized;
        // Direction and length both come from the current position. For example, going from (0,0)
        // to (3,4) gives direction (0.6,0.8) and length 5.
        float dash_distance = Vector2.Distance(transform.position, will_move_pos );
        characterOrientation2D.FaceDirection(direction.x > 0 ? 1 : -1);
        if (is_berserk)
        {
            Action_Dash(direction, move_curve, dash_distance , berserk_moving_speed , true);
        }
        else
        {
            Action_Dash(direction,move_curve , dash_distance  ,moving_speed , true);
        }
        // Recorded before the flag flips, so the next search measures its minimum distance from
        // this destination.
        prev_moved_position = will_move_position;
        need_finding_next_move_pos = true;
    }

    void TeleportToRandPos()
    {
        
        my_movement.WalkSpeed = moving_speed;
        my_movement.ResetSpeed();
    }

    public override void On_Dead()
    {
        dash_component.DashStop();
    }

}
