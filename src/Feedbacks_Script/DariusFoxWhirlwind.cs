/*
 * Runs a spinning dash that bounces around the arena. Hammering_Start resets the bounce counter
 * and launches the first dash at the target, and FixedUpdate then moves the transform directly
 * along dash_direction each physics step. Re_Hammering is called whenever wall_detector reports a
 * wall, or when the next step would leave the PolyNav walkable area. It either sends the dash off
 * again, toward the target or along the detector's reflected vector, or ends the pattern once the
 * bounce limit is reached. In berserk mode, every contact also drops rocks, and the limit comes
 * from berserk_wall_bound_count.
 */
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using PolyNav;
using UnityEngine;

public class Pattern_HammeringWhirlwind : Berserk_Pattern
{
    [MMInspectorGroup("Custom_Dash", true, 12)]
    public float custom_dash_speed;
    public float berserk_custom_dash_speed;

    [MMInspectorGroup("Bug_Exception_Options", true, 12)]
    public bool call_dash_test;

    [MMInspectorGroup("Feedback", true, 12)]
    public MoreMountains.Feedbacks.MMFeedbacks feedback_when_wall_crash;


    [MMInspectorGroup("Whirlwind_Action_Options", true, 24)]
    public float collider_on_interval_time;
    public bool whirlwind_to_player;
    public LayerMask wall_layer;
    public float whirlwind_dash_distance;
    public Wall_Detector wall_detector;
    public int wall_bound_count;
    public AnimationCurve dash_curve;

    [MMInspectorGroup("Whirlwind_Options", true, 24)]
    public float hammer_tick_damage_delay_time;
    public int hammer_damage;
    public float hammering_ready_time;

    [MMInspectorGroup("Berserk_Dash_Attack_Options", true, 30)]
    public Rock_Fall_Weapon rock_weapon;
    public int berserk_wall_bound_count;
    public float berserk_hammering_ready_time;

    [MMInspectorGroup("Berserk_Rock_Fall_Options", true, 40)]
    public int rock_count;
    public float rock_scale;
    public float rock_life_time;
    public float rock_damage_life_time;
    public int rock_damage;

    public float rock_fall_warning_range;
    public float rock_fall_warning_delay;
    public float rock_fall_warning_icon_size;

    string berserk_ready_time_key = "Whirlwind_call_start_time";

    Coroutine dash_coroutine;
    bool custom_dashing;
    Vector3 dash_direction;
    float dash_timer;

    bool hammering;
    public bool Hammering => hammering;

    int whirlwind_bound_count;
    Vector3 prev_dash_direction;

    bool testing_bug_fix;

    bool ranger_was_dead;
    public bool Ranger_was_dead { get { return ranger_was_dead; } set { ranger_was_dead = value; } }
    bool is_out_of_map;

    protected override void Start()
    {
        base.Start();
        whirlwind_bound_count = 0;
        ranger_was_dead = false;
        is_out_of_map = false;

        rock_weapon.Init(rock_count, rock_scale, rock_life_time, rock_damage_life_time,
            rock_damage, rock_fall_warning_range, rock_fall_warning_delay, rock_fall_warning_icon_size);

        // This field is a bounce counter; Hammering_Start sets it to 0 before each run, and
        // Re_Hammering reads the limit from the fields directly.
        whirlwind_bound_count = wall_bound_count;
    }

    public override void Berserk_Mode_Setting()
    {
        if (is_berserk)
        {
            whirlwind_bound_count = berserk_wall_bound_count;
            // The blackboard gets the active mode's hammering ready time under the
            // Whirlwind_call_start_time key.
            blackboard.SetVariableValue(berserk_ready_time_key, berserk_hammering_ready_time);
        }
        else
        {
            whirlwind_bound_count = wall_bound_count;
            blackboard.SetVariableValue(berserk_ready_time_key, hammering_ready_time);
        }
    }


    public void Hammering_Start()
    {
        // Calls made while a run is active are ignored.
        if (hammering) return;
        hammering = true;
        Target_Info_Init();
        // The dash cooldown is lifted for the whole run and restored in Hammering_End.
        dash_component.Cooldown.Unlimited = true;

        // Re_Hammering is subscribed only while the delegate is empty, so repeated runs do not add
        // it twice.
        if (null == wall_detector.action_When_Wall_Detect)
        {
            wall_detector.action_When_Wall_Detect += Re_Hammering;
        }

        // The wall detector switches on only after collider_on_interval_time, so no contact is
        // reported before then.
        Invoke("Detector_On", collider_on_interval_time);
        whirlwind_bound_count = 0;
        Dash_Hammering();
    }

    public override void On_Dead()
    {
        Hammering_End();
        StopAllCoroutines();
        dash_component.DashStop();
    }

    void Detector_On()
    {
        wall_detector.gameObject.SetActive(true);
    }
    //타겟으로 돌진
    void Dash_Hammering()
    {
        //방향 구하기
        Vector3 dir;
        // The first dash, or every dash when whirlwind_to_player is set, heads for the target;
        // later dashes follow the reflection read from the detector.
        if (whirlwind_bound_count == 0 || whirlwind_to_player)
        {
            dir = GALDETRA.UTILL.BossUtill.Get_Direction_To_Target(transform.position, target_transform.position);
        }
        else
        {
            custom_dashing = false;

            dir = wall_detector.Reflect_Vec;
        }

        prev_dash_direction = dir;

        // Called with this direction now; the Reflect_Vec read on the next bounce comes from the
        // detector.
        wall_detector.Caculate_Will_Reflect_Vector(dir, whirlwind_dash_distance, wall_layer);
        Custom_Dash_Setting(dir);
    }

    /// <summary>
    /// Undoes what Hammering_Start set up: stops movement, disables the detector, releases facing,
    /// clears the run flag and restores the dash cooldown.
    /// </summary>
    void Hammering_End()
    {
        custom_dashing = false;
        dash_component.DashStop();
        wall_detector.gameObject.SetActive(false);

        face_To_Target_2D.is_fix_face = false;
        hammering = false;

        dash_component.Cooldown.Unlimited = false;
    }

    void Re_Hammering()
    {
        feedback_when_wall_crash?.PlayFeedbacks();

        // With a limit of 3, the counter goes 1, 2, 3 over three re-dashes, and the fourth contact
        // ends the run, for four dashes in total.
        if (whirlwind_bound_count < (is_berserk ? berserk_wall_bound_count : wall_bound_count))
        {
            whirlwind_bound_count++;
            Dash_Hammering();
        }
        else
        {
            Hammering_End();
        }

        // In berserk mode, rocks fall on every contact, the final one included.
        if (is_berserk)
        {
            rock_weapon.Create_Rocks();
        }
    }
    void Custom_Dash_Setting(Vector3 direction)
    {
        custom_dashing = true;
        dash_timer = 0;
        dash_direction = direction;
    }

    private void OnDisable()
    {
        // Stops the looping melee sound bus through MasterAudio whenever the component is
        // disabled.
        DarkTonic.MasterAudio.MasterAudio.StopBus("Tween_melee_loop");
    }

    private void FixedUpdate()
    {
        // custom_dashing gates all motion: Custom_Dash_Setting sets it, and Hammering_End or an
        // off-map step clears it.
        if (custom_dashing == false) return;

        custom_dashing = true;
        Vector3 new_pos;

        float dash_speed_correction;
        if (is_berserk)
        {
            // Inside FixedUpdate, Time.deltaTime returns the fixed step, so a speed of 20 at 0.02
            // s moves 0.4 units per step.
            dash_speed_correction = berserk_custom_dash_speed * Time.deltaTime;
        }
        else
        {
            dash_speed_correction = custom_dash_speed * Time.deltaTime;
        }

        new_pos = transform.position + dash_direction * dash_speed_correction;

        // 다음 위치가 이동 가능한 맵 영역 밖이면 조금 물러난 뒤 다시 돌진한다
        if (!PolyNav2D.current.PointIsValid(new_pos))
        {
            custom_dashing = false;
            // The boss backs off 0.3 units against the dash before the bounce is handled, keeping
            // it inside the walkable area.
            Vector3 pos = transform.position + dash_direction * -0.3f;
            transform.position = pos;

            Re_Hammering();

            return;
        }

        transform.position = new_pos;

    }
}
