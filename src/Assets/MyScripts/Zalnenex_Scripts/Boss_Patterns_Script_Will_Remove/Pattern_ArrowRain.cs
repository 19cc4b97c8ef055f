/*
 * Boss arrow-rain attack whose public Call_ methods are invoked by other code. Start configures
 * the Arrow_Rain_Weapon and the Blackboard timing variables for the current mode, and prepares a
 * hidden buff object at the partner. In normal mode, Call_Drawing picks ring positions around
 * partner_transform once and marks them, Call_Shooting_In_Grap_Range fires a rain at each, and
 * Call_Shooting fires one aimed rain or turns on the buff after a delay. In berserk mode,
 * Call_Shooting repeatedly records the target's position, marks it and fires at it later in the
 * same order.
 */
using System.Collections;
using System.Collections.Generic;
using MoreMountains.Tools;
using UnityEngine;
using DarkTonic.MasterAudio;

public class Pattern_ArrowRain : Berserk_Pattern
{
    [MMInspectorGroup("New Shooting Options", true, 50)]
    public float correction_value;
    /// <summary>
    /// The number of evenly spaced ring positions Drawing tries. Positions that fail its checks are
    /// skipped.
    /// </summary>
    public int rain_area_count;
    float shoot_cool_timer;
    /// <summary>
    /// Holds the level time of the last buff activation. Only the buff branch of Shooting writes
    /// it.
    /// </summary>
    public float Shoot_cool_timer
    {
        get { return shoot_cool_timer; }
    }

    [MMInspectorGroup("Buff Options", true, 50)]
    public bool is_buff_type;
    public GameObject partner_buff_object;
    public float buff_cool_time;
    public float buff_time;
    public int buff_damage;
    public float buff_damage_interval_time;

    [MMInspectorGroup("Shooting Options", true, 50)]
    public Arrow_Rain_Weapon arrow_rain_weapon;
    public float bow_draw_time;
    public float shooting_time;
    public Transform partner_transform;

    [MMInspectorGroup("Rain Area Options", true, 50)]
    public float detect_wall_radius;
    public Warning_Outline_Use warning_outline;
    public int range_damage;
    public float damage_interval_time;
    public float rain_life_time;

    /// <summary>
    /// Target positions recorded in berserk mode, in the order Warning_Outline_Set adds them.
    /// BerserkShooting reads them by shoot_index.
    /// </summary>
    List<Vector3> list_setted_positions;

    [MMInspectorGroup("Berserk_Attack_Options", true, 30)]
    public int arrow_rain_count;
    public float arrow_shoot_interval_time;
    public int berserk_tick_damage;
    public float field_life_time;

    public float berserk_shooting_time;

    [MMInspectorGroup("Rain_Area_Warning_Options", true, 30)]
    public float warning_range;
    public float warning_delay;
    public float warning_icon_size;

    [MMInspectorGroup("BlackBoard_Options", true, 30)]
    public float shoot_ready_time;
    public float berserk_shoot_ready_time;
    public Animator animator;

    /// <summary>
    /// Blackboard variable names that Berserk_Mode_Setting fills with the current mode's ready and
    /// shooting times.
    /// </summary>
    private const string shoot_ready_time_key = "RainArrow_Shoot_Ready_Time";
    private const string shooting_time_key = "RainArrow_Shooting_Time";

    [MMInspectorGroup("OutLine_Options", true, 30)]
    public WarningOutLine berserker_out_line_info; public WarningOutLine normal_out_line_info;

    /// <summary>
    /// The next entry of list_setted_positions to fire at. Call_Shooting resets it together with
    /// the list.
    /// </summary>
    int shoot_index;
    List<Vector3> list_in_range_will_shoot_pos;

    Collider_TickDamage_Script partner_buff_script;
    /// <summary>
    /// Set once Drawing has chosen ring positions. Drawing skips recomputing them until Pos_Reset
    /// clears the flag.
    /// </summary>
    bool is_pos_settted;

    protected override void Start()
    {
        base.Start();

        list_setted_positions = new List<Vector3>();

        // Runs after base.Start so the Blackboard is already cached. It reads is_berserk as it
        // stands at this moment.
        Berserk_Mode_Setting();

        list_in_range_will_shoot_pos = new List<Vector3>();

        partner_buff_script = partner_buff_object.GetComponent<Collider_TickDamage_Script>();
        // The two-argument Init sets no life time and turns off one-time mode. Destroy_Time_Set
        // gives the buff a life time each time Shooting activates it.
        partner_buff_script.Init(buff_damage, buff_damage_interval_time);
        partner_buff_object.gameObject.SetActive(false);
    }

    public void Pos_Reset()
    {
        is_pos_settted = false;
    }

    public override void On_Dead()
    {
        StopAllCoroutines();
    }

    public void Warning_Outline_Set()
    {
        Vector3 spawn_pos = partner_transform.position;

        // In berserk mode the warning goes at the target's current position, and that position is
        // queued for a later shot. Otherwise it goes at the partner. Both cases use the berserker
        // outline settings.
        if (is_berserk)
        {
            spawn_pos = ai_brain.Target.position;
            list_setted_positions.Add(spawn_pos);
        }
        warning_outline.Spawn_delay_warning_ui(spawn_pos, berserker_out_line_info);
    }

    public void Call_Drawing()
    {
        Drawing();
        if(is_berserk)
        {
            MasterAudio.PlaySoundAndForget("TweenBossHardRangerArrowRain");
        }
        else
        {
            MasterAudio.PlaySoundAndForget("TweenBossRangerArrowRain");
        }
    }

    public void Call_Shooting_In_Grap_Range()
    {
        Shooting_In_Grap_Range();
    }

    public void Call_Shooting()
    {   
        if(is_berserk)
        {
            // Clears the index and the list before Berserk_Shooting refills them, so positions
            // from an earlier call are dropped.
            shoot_index = 0;
            list_setted_positions.Clear();
            
            StartCoroutine(Berserk_Shooting());

            return;
        }

        Warning_Outline_Set();

        // Normal mode waits twice warning_delay after placing the warning. With warning_delay 0.5,
        // the shot comes 1 s later.
        StartCoroutine(Shooting_Delay(warning_delay * 2f));
    }

    public override void Berserk_Mode_Setting()
    {
        // is_berserk is read on every call, so switching modes needs another call here to swap the
        // weapon damage and the Blackboard timings.
        if(is_berserk)
        {
            arrow_rain_weapon.Init_BerserkMode(berserk_tick_damage, field_life_time);
            blackboard.SetVariableValue(shoot_ready_time_key, berserk_shoot_ready_time);
            blackboard.SetVariableValue(shooting_time_key, berserk_shooting_time);
        }
        else
        {
            arrow_rain_weapon.Init(range_damage, damage_interval_time, rain_life_time);
            blackboard.SetVariableValue(shoot_ready_time_key, shoot_ready_time);
            blackboard.SetVariableValue(shooting_time_key, shooting_time);
        }
    }

    private IEnumerator Berserk_Shooting()
    {
        // Each pass marks and records one target position, schedules its shot after twice
        // warning_delay, then waits. With 3 rains, a 0.4 s interval and warning_delay 0.5,
        // warnings appear at 0, 0.4 and 0.8 s, and shots land at 1.0, 1.4 and 1.8 s.
        for (int i = 0; i < arrow_rain_count; i++)
        {
            Warning_Outline_Set();
            StartCoroutine(Shooting_Berserk_Delay(warning_delay * 2f));

            yield return new WaitForSeconds(arrow_shoot_interval_time);
        }
    }

    void Drawing()
    {
        // Berserk mode only plays its animation. Choosing ring positions is a normal-mode step.
        if(is_berserk)
        {
            animator.Play("rain_arrow_shoot_berserk");
            return;
        }
        if (is_pos_settted)
        {
            return;
        }
        list_in_range_will_shoot_pos.Clear();

        float start_angle = Random.Range(0f, 360f);
        // With rain_area_count 6 and a random start of 20, Drawing tries 20, 80, 140, 200, 260 and
        // 320 degrees, each at correction_value from the partner.
        float add_angle = (float)360f / rain_area_count;

        for (int i = 0; i < rain_area_count; i++)
        {
            Vector2 dir = Get_Direction_To_Angle(start_angle);

            dir *= correction_value;

            Vector2 rain_will_spawn_pos = (Vector2)partner_transform.position + dir;
            start_angle += add_angle;

            // Points off the PolyNav2D map, or within detect_wall_radius of an Obstacles collider,
            // are dropped. This means fewer than rain_area_count areas may be marked.
            if (false == PolyNav.PolyNav2D.current.PointIsValid(rain_will_spawn_pos))
            {
                continue;
            }

            if (null != Physics2D.OverlapCircle(rain_will_spawn_pos, detect_wall_radius, LayerMask.GetMask("Obstacles")))
                continue;

            list_in_range_will_shoot_pos.Add(rain_will_spawn_pos);
        }

        foreach (Vector3 v in list_in_range_will_shoot_pos)
        {

            warning_outline.Spawn_delay_warning_ui(v, normal_out_line_info, 1.0f * Vector3.one);
        }

        // The flag is set even when every point was rejected, which leaves an empty list for
        // Shooting_In_Grap_Range.
        is_pos_settted = true;
    }

    private IEnumerator Shooting_Delay(float delay_time)
    {
        yield return new WaitForSeconds(delay_time);
        Shooting();
    }

    private IEnumerator Shooting_Berserk_Delay(float delay_time)
    {
        yield return new WaitForSeconds(delay_time);
        BerserkShooting();       
    }

    void BerserkShooting()
    {
        Vector3 spawn_pos = ai_brain.Target.transform.position;

        // Each delayed shot takes the next index, so shots use the queued positions in the order
        // their warnings were shown. The target position above is only a fallback.
        if (is_berserk)
        {
            spawn_pos = list_setted_positions[shoot_index];
            shoot_index += 1;
        }

        arrow_rain_weapon.Shooting_Arrow_Rain(spawn_pos);
    }

    void Shooting_In_Grap_Range()
    {
        for (int i = 0; i < list_in_range_will_shoot_pos.Count; i++)
        {
            Vector3 spawn_pos = list_in_range_will_shoot_pos[i];

            arrow_rain_weapon.Shooting_Arrow_Rain(spawn_pos);
        }
    }

    Vector2 Get_Direction_To_Angle(float angle)
    {
        var result = new Vector2(Mathf.Cos(angle * Mathf.Deg2Rad), Mathf.Sin(angle * Mathf.Deg2Rad));
        return result;
    }

    void Shooting()
    {
        // The buff variant fires no rain. It records the time, activates the partner's tick-damage
        // object and gives it buff_time seconds to live.
        if (is_buff_type)
        {
            shoot_cool_timer = Time.timeSinceLevelLoad;
            partner_buff_object.SetActive(true);
            partner_buff_script.Destroy_Time_Set(buff_time);
            return;
        }

        // The rain lands correction_value units from the partner in the target's direction. With
        // the target 10 units to the right and correction_value 3, it lands 3 units to the right
        // of the partner.
        Vector2 dir = (ai_brain.Target.transform.position - partner_transform.position).normalized;
        dir *= correction_value;
        arrow_rain_weapon.Shooting_Arrow_Rain((Vector2)partner_transform.position + dir);
    }
}
