/*
 * Drives a boss dash-and-slash. Dash_And_Swing aims from the model toward the target and shortens
 * the dash when its end point lies off the navigation mesh and a wall is hit. It then dashes, and
 * after a swing delay it damages the target if the target stands within wield_range in the half
 * circle ahead of the dash. When the boss is upgraded, a shockwave of sector projectiles follows
 * 0.3 s after the swing, aimed at the target's position at that moment, with a second sector fired
 * the opposite way in berserk mode. is_berserk chooses between the plain and berserk_ values at
 * each step, and Berserk_Mode_Setting writes the ready time and dash speed to the blackboard.
 */
using GALDETRA.UTILL;
using MoreMountains.Feedbacks;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using PolyNav;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using WalldoffStudios.Indicators;

public class Pattern_DashAttack : Berserk_Pattern
{
    [MMInspectorGroup("Dash_Attack_Options", true, 14)]
    public MMFeedbacks slashing_feedback;

    [MMInspectorGroup("Dash_Attack_Options", true, 14)]
    public float dash_ready_time;
    public float dash_distance;
    public float wield_range;
    public float dash_speed;

    public float swing_timing;
    public int swing_damage;

    public AnimationCurve dash_curve;

    [MMInspectorGroup("Berserk_Dash_Attack_Options", true, 30)]
    public float berserk_dash_ready_time;
    public float berserk_dash_distance;
    public float berserk_dash_speed;

    public int berserk_swing_wield_damage;

    public float berserk_swing_timing;

    [MMInspectorGroup("Upgrade_Pattern_Options", true, 30)]
    public Custom_projectile_weapon shockwave_weapon;
    public float projectile_speed;
    public int projectile_damage;

    public int explosion_projectile_count;
    public float explosion_interval_time;

    public float explosion_start_interval_time;
    public float pivot_correction_value;

    public int projectile_count;
    public float sector_form_angle;

    public float berserker_sector_form_angle;

    [MMInspectorGroup("Berserk_Upgrade_Pattern_Options", true, 30)]
    public int berserk_explosion_projectile_count;
    public float berserk_explosion_interval_time;

    public float berserk_explosion_start_interval_time;
    public int berserk_projectile_count;

    [MMInspectorGroup("Dash_Bug_Exception", true, 30)]
    public LayerMask wall_layer;
    public float correction_val_dash_distance_min;

    public Transform model_trans;
        

    const string dash_ready_time_key = "Dash_ready_time";
    const string dash_end_time_key = "Dash_end_time";

    Vector3 dash_start_position;
    Vector3 dash_direction;

    protected override void Start()
    {
        base.Start();
        // Hooking into test_logic lets that base delegate start the dash too.
        test_logic += Call_DashSwing;

        Berserk_Mode_Setting();
    }

    #region Action
    //업그레이드 상태일 때 타겟 방향으로 프로젝틸 발사
    public void Call_Shock_Wave()
    {
        if (is_upgrade)
        {
            // The direction is taken at fire time from the boss to the target, not from the stored
            // dash_direction; the cast to Vector2 drops z.
            Vector2 dash_dir = (ai_brain.Target.transform.position - gameObject.transform.position).normalized;
            Shock_Wave(dash_dir);
        }
    }

    public void Call_DashEnding()
    {
        //다 돌진하면 회전 멈추기
        face_To_Target_2D.is_fix_face = false;
    }

    public void Call_DashSwing()
    {
        StartCoroutine(Dash_And_Swing());
    }

    #endregion

    public override void Berserk_Mode_Setting()
    {
        if (is_berserk)
        {
            blackboard.SetVariableValue(dash_ready_time_key, berserk_dash_ready_time);
            // The Dash_end_time entry receives the dash speed value.
            blackboard.SetVariableValue(dash_end_time_key, berserk_dash_speed);
        }
        else
        {
            blackboard.SetVariableValue(dash_ready_time_key, dash_ready_time);
            blackboard.SetVariableValue(dash_end_time_key, dash_speed);
        }
    }

    /// <summary>
    /// 돌진하기
    /// </summary>
    IEnumerator Dash_And_Swing()
    {
        Target_Info_Init();
        //돌진 방향 구함
        Vector3 dir = (ai_brain.Target.transform.position - model_trans.position).normalized;
        float dash_distance_val;
        float wield_timing_val;

        if (is_berserk)
        {
            dash_distance_val = berserk_dash_distance;
            wield_timing_val = berserk_swing_timing;
        }
        else
        {    
            dash_distance_val = dash_distance;
            wield_timing_val = swing_timing;
        }

        // Probe point at the full dash length. If PolyNav reports it outside the walkable area, a
        // 200-unit ray on wall_layer looks for a wall and the dash is shortened to just before it:
        // a hit at 6 with a correction of 0.5 gives 5.5. With no hit, the full length stays.
        Vector3 distance_checking_vec = model_trans.position + (Vector3)dir * dash_distance_val;
        Debug.DrawLine(model_trans.position, distance_checking_vec, Color.green);

        if (!PolyNav2D.current.PointIsValid(distance_checking_vec))
        {
            RaycastHit2D hit = MMDebug.RayCast(model_trans.position, dir, 200, wall_layer, MMColors.DarkOrange, true);

            if (hit)
            {
                dash_distance_val = hit.distance - correction_val_dash_distance_min;
            }
        }

        //타겟방향으로 Dash_Custom 함수 쓰기
        Action_Dash(dir, dash_curve, dash_distance_val, is_berserk ? berserk_dash_speed : dash_speed, false);
        // Stored for the half-circle test and taken from the same normalized dir as the dash.
        dash_direction = dir;
        //돌진 다하면 원 형태로 휘두르기
        yield return new WaitForSeconds(wield_timing_val);
        // Facing stays fixed from the swing onward until Call_DashEnding releases it.
        face_To_Target_2D.is_fix_face = true;

        Action_Swing_Semicircle();
        // Runs as its own coroutine, so the shockwave's 0.3 s wait does not delay anything here.
        StartCoroutine(CallShockWave());
    }

    IEnumerator CallShockWave()
    {
        // callShock is one cached WaitForSeconds, reused on every call.
        yield return callShock;
        Call_Shock_Wave();
    }

    void Shock_Wave(Vector2 dashed_dir)
    {
        if (is_berserk)
        {
            StartCoroutine(shockwave_weapon.Projectile_Shoot_Sector_Form_To_Target(dashed_dir, transform.position,
                berserk_projectile_count, berserk_explosion_projectile_count, berserk_explosion_start_interval_time,
                 berserk_explosion_interval_time, berserker_sector_form_angle, projectile_damage, projectile_speed,
                 pivot_correction_value, true));
            // The second berserk sector is fired opposite the first, with a pivot correction of 0
            // instead of pivot_correction_value.
            StartCoroutine(shockwave_weapon.Projectile_Shoot_Sector_Form_To_Target(dashed_dir * -1f, transform.position,
                berserk_projectile_count, berserk_explosion_projectile_count, berserk_explosion_start_interval_time,
                 berserk_explosion_interval_time, berserker_sector_form_angle, projectile_damage, projectile_speed,
                 0, true));
        }
        else
        {
            StartCoroutine(shockwave_weapon.Projectile_Shoot_Sector_Form_To_Target(dashed_dir, transform.position, 
                projectile_count, explosion_projectile_count, explosion_start_interval_time, explosion_interval_time,
                sector_form_angle, projectile_damage, projectile_speed, pivot_correction_value, true));
        }
    }

    /// <summary>
    /// 휘두르기 타이밍
    /// </summary>
    void Action_Swing_Semicircle()
    {
        // The hit test runs before the feedback, and the feedback plays whether or not the target
        // is hit.
        bool is_in_circle = Checking_Player_In_Semicircle();
        slashing_feedback?.PlayFeedbacks();

        //반원 형태로 휘두르기
        if (is_in_circle)
        {
            int dmg;

            if (is_berserk)
            {
                dmg = berserk_swing_wield_damage;
            }
            else
            {
                dmg = swing_damage;
            }

            target_health.Damage(dmg, this.gameObject, 0, 0, this.transform.position);
        }
    }

    /// <summary>
    /// 휘두르기 반원 범위에서 플레이어가 맞는지 체크
    /// </summary>
    bool Checking_Player_In_Semicircle()
    {
        // Falls back to the brain's target when no target transform is cached.
        if (null == target_transform)
        {
            target_transform = ai_brain.Target.transform;
        }

        // Range is measured from transform.position, while the dash direction was aimed from
        // model_trans.
        if (!BossUtill.Is_Target_In_Circle(transform.position, wield_range, target_transform.position)
          || target_health.ImmuneToDamage || target_health.Invulnerable)
            return false;

        // 반원 검증
        Vector3 dirToTarget = (target_transform.position - transform.position).normalized;
        // A dot product of 0 or more means the target is at most 90 degrees from dash_direction:
        // with a dash of (1,0), a target direction of (0,1) gives 0 and is hit, while (-0.6,0.8)
        // gives -0.6 and is missed.
        float dot = Vector3.Dot(dash_direction, dirToTarget);

        // 반원 안에 있으면 true
        if (dot >= 0) 
            return true;

        return false;
    }

    public override void On_Dead()
    {
        // On death all waits stop, movement is locked and any running dash is halted, so no swing
        // or shockwave follows.
        StopAllCoroutines();
        nav_agent.isCanMove = false;
        dash_component.DashStop();
    }
    // 애니메이션 한 이벤트가 끝나자 마자 발사되서 추가함
    WaitForSeconds callShock = new WaitForSeconds(0.3f);
}
