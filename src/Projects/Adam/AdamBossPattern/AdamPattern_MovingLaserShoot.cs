/*
 * Controls a boss that dashes to random map spots and fires the lasers held in ListLasers. While
 * enabled, a coroutine keeps a destination ready. When the request flag is raised, it samples
 * random map positions until one lies far enough from the target, then lowers the flag.
 * DashToRandPos dashes to that stored position and raises the flag again. Shooting_Co runs
 * laser_shooting_count rounds, and in each round it aims every laser near the target, waits the
 * focus time and fires with per-laser delays. Lasers 0 and 1 are always fired and reset; lasers 2
 * and 3 are used only when pase_2 is set.
 */
using System.Collections;
using System.Collections.Generic;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using UnityEngine;
using Dorsatra.Roguelike;

public class AdamPattern_MovingLaserShoot : MMMonoBehaviour
{
    [MMInspectorGroup("직렬화", true, 1)]
    public CharacterOrientation2D characterOrientation2D;
    public CharacterDash2D dash_component;
    public AIBrain ai_brain;
    public Face_to_target_2D face_To_Target_2D;
    public PolyNavAgent_with_TopDownEngine nav_agent;

    [Tooltip("딜레이를 위해서 맞춰서 넣어야 합니다 , 0이 왼쪽이고 1이 오른쪽입니다 , 2가 왼쪽 위 3이 오른쪽 위")]
    public List<GameObject> ListLasers;

    [MMInspectorGroup("랜덤 이동 설정", true, 1)]
    public float moving_min_to_target_distnance;
    public float moving_min_distance;
    public float moving_speed;
    public float left_shoot_delay;
    public float right_shoot_delay;
    public float left_up_shoot_delay;
    public float right_up_shoot_delay;

    public AnimationCurve move_curve;

    [MMInspectorGroup("레이저 설정", true, 1)]
    public bool pase_2;
    public float laser_focusing_target_time;

    public Hild_laser_spear.LaserProperty laser_setting;

    public float laser_rotate_speed;
    public float laser_recover_rotate_time;

    public float re_shooting_ready_delay;
    public int laser_shooting_count;

    private List<Hild_laser_spear> laserScripts;
    /// <summary>
    /// Raised to request a fresh destination and lowered once Find_Next_Move_Position has stored
    /// one in will_move_position.
    /// </summary>
    private bool need_finding_next_move_pos;

    private Vector3 will_move_position;

    void Start()
    {
        // Keeps the order of ListLasers, which the fixed indices 0 to 3 below rely on.
        laserScripts = new List<Hild_laser_spear>();

        foreach (var laser in ListLasers)
        {
            laserScripts.Add(laser.GetComponentInChildren<Hild_laser_spear>());
        }
    }

    private void OnEnable()
    {
        // Each enable restarts the search, because OnDisable stops every coroutine on this
        // component, including the search.
        need_finding_next_move_pos = true;
        StartCoroutine(Find_Next_Move_Position());
    }

    private void OnDisable()
    {
        StopAllCoroutines();
    }


    public void CallShooting()
    {
        StartCoroutine(Shooting_Co());
    }

    IEnumerator Shooting_Co()
    {
        for (int i = 0; i < laser_shooting_count; i++)
        {
            WeaponTargetingSet();
            // Waiting laser_focusing_target_time lets the aiming coroutines started just before
            // finish, since they are given the same duration.
            yield return new WaitForSeconds(laser_focusing_target_time);

            ShootingLaser();
            yield return new WaitForSeconds(re_shooting_ready_delay);
        }
    }

    public void WeaponRotationReset()
    {
        StartCoroutine(laserScripts[0].ResetRotation_Lerp(laser_recover_rotate_time));
        StartCoroutine(laserScripts[1].ResetRotation_Lerp(laser_recover_rotate_time));

        if (pase_2)
        {
            StartCoroutine(laserScripts[2].ResetRotation_Lerp(laser_recover_rotate_time));
            StartCoroutine(laserScripts[3].ResetRotation_Lerp(laser_recover_rotate_time));
        }
    }

    public void WeaponTargetingSet()
    {
        foreach (var laserScript in laserScripts)
        {
            // Each laser aims at its own random point near the target; the integer Random.Range
            // returns 0 to 9 because the upper bound is excluded.
            StartCoroutine(laserScript.Face_To_around_target_Lerp(laser_focusing_target_time,
                CombatFomulas.Get_random_circle_point_position(Random.Range(0, 10), ai_brain.Target.transform.position),
                laser_rotate_speed));
        }
    }

    public void ShootingLaser()
    {
        // Releases the face lock that Action_Dash may set, so the boss can turn again while the
        // lasers fire.
        face_To_Target_2D.is_fix_face = false;

        StartCoroutine(laserScripts[0].Delay_Shoot_Laser(left_shoot_delay));
        StartCoroutine(laserScripts[1].Delay_Shoot_Laser(right_shoot_delay));

        if (pase_2)
        {
            StartCoroutine(laserScripts[2].Delay_Shoot_Laser(left_up_shoot_delay));
            StartCoroutine(laserScripts[3].Delay_Shoot_Laser(right_up_shoot_delay));
        }
    }

    public void CanMoveSet(bool b)
    {
        nav_agent.isCanMove = b;
    }

    public void DashToRandPos()
    {
        Vector3 dest_pos = will_move_position;
        Vector3 dir = (dest_pos - transform.position).normalized;
        // Distance uses only x and y.
        float distance = Vector2.Distance(transform.position, dest_pos);

        // A positive x direction faces right, and anything else faces left, including a
        // destination straight above or below.
        characterOrientation2D.FaceDirection(dir.x > 0 ? 1 : -1);
        // moving_speed is passed as the dash duration, so a larger value makes the dash slower.
        Action_Dash(dir, move_curve, distance, moving_speed, true);

        // Raising the flag starts the search for the following destination while this dash runs.
        need_finding_next_move_pos = true;
    }

    IEnumerator Find_Next_Move_Position()
    {
        float distance_to_target = 0;

        while (true)
        {
            if (need_finding_next_move_pos)
            {
                if (ai_brain.Target == null)
                {
                    // A missing target is replaced by the object tagged Player before distances
                    // are measured.
                    ai_brain.Target = GameObject.FindGameObjectWithTag("Player").transform;
                }

                distance_to_target = 0;

                // Tries one random spot per frame until one is strictly farther than
                // moving_min_to_target_distnance from the target; in the meantime
                // will_move_position holds the latest rejected spot.
                while (distance_to_target <= moving_min_to_target_distnance)
                {
                    will_move_position = CircleMap_Rand_Pos.Get_RandPos_In_Map();
                    distance_to_target = Vector2.Distance(will_move_position, ai_brain.Target.position);
                    yield return null;
                }

                need_finding_next_move_pos = false;
            }

            yield return null;
        }
    }

    void Action_Dash(Vector3 dir, AnimationCurve curve, float distance, float speed, bool fix_face)
    {
        if (null == dash_component || null == face_To_Target_2D)
        {
            // Without a dash or face component nothing happens, and navigation movement is left as
            // it was.
            return;
        }

        // Any running dash is stopped before the new settings are written, and the nav agent's
        // move flag is cleared for the dash; CanMoveSet can turn it back on.
        dash_component.DashStop();
        nav_agent.isCanMove = false;
        face_To_Target_2D.is_fix_face = fix_face;

        dash_component.DashDirection = dir;
        dash_component.DashCurve = curve;
        dash_component.DashDistance = distance;
        dash_component.DashDuration = speed;
        dash_component.DashStart();
    }
}
