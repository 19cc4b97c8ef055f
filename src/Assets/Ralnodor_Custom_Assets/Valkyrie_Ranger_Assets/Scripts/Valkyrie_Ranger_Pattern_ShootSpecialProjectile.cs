/*
 * Runs a special shooting pattern that behaves differently by state. In normal mode, Shoot_Ready
 * and Shoot_End toggle an animator bool and point the face-to-target component at a partner
 * transform. Call_Shooting then fires a sector spread toward that partner, once or in timed bursts
 * when upgraded. In berserk mode, the animator plays a tornado state and Call_Shooting starts a
 * timed coroutine that fires along random, rotating, mirrored, multi-branch or sine-modulated
 * directions. Berserk_Mode_Setting writes the ready and shooting durations to the blackboard under
 * two keys.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DarkTonic.MasterAudio;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;

public class Pattern_ShootSpecialProjectile : Berserk_Pattern
{
    [MMInspectorGroup("SinSpecial_Shooting Options", true, 50)]
    public float sin_interval_angle;
    /// <summary>
    /// Swing in degrees for Sin_Wave mode. The shot angle is the base angle plus this value times
    /// the sine offset.
    /// </summary>
    public float sin_angle_range;
    public float amplitude;
    /// <summary>
    /// Base direction for Sin_Wave mode, converted to an angle once when the coroutine starts.
    /// </summary>
    public Vector2 test_direction;

    [MMInspectorGroup("Shooting_Options", true, 50)]
    public Custom_projectile_weapon projectile_weapon;
    public Transform partner_trans;

    public float projectile_speed;
    public int projectile_count;

    public float projectile_lifeTime;

    public int dispersed_count;
    public float dispersed_angle;

    public float shoot_ready_time;

    [MMInspectorGroup("Berserk_Attack_Options", true, 30)]
    public float shooting_time;

    public float shooting_interval_time;

    public Transform bullet_spawn_point;

    public float berserk_projectile_speed;
    public float clock_wise_interval_angle;
    /// <summary>
    /// Selects which direction rule the berserk coroutine applies on each tick.
    /// </summary>
    public BerserkShootingMode berserkShootingMode;
    public float berserk_shoot_ready_time;

    public enum BerserkShootingMode
    {
        Random,
        ClockWise,
        CounterClockWise,
        Taegeuk,
        TransformTaegeuk,
        Sin_Wave
    }

    /// <summary>
    /// Tick delay for berserk firing, fixed in Start from either the upgrade interval or the normal
    /// interval.
    /// </summary>
    float berserk_mode_shooting_interval_time;
    const string special_shoot_ready_time_key = "SpecialShoot_ready_time";
    const string special_shooting_time_key = "SpecialShoot_shooting_time";

    SB_Face_To_Target face_to_target_SB;

    [MoreMountains.Tools.MMInspectorGroup("BlackBoard_Options", true, 30)]
    public Animator animator;
    protected override void Start()
    {
        base.Start();

        face_to_target_SB = GetComponent<SB_Face_To_Target>();
        StartCoroutine(Wait_Target_Setting());
        // is_upgrade is read only once here, so changing it later does not change the berserk tick
        // rate.
        if (is_upgrade)
        {
            berserk_mode_shooting_interval_time = upgrade_berserk_shoot_interval_time;
        }
        else
        {
            berserk_mode_shooting_interval_time = shooting_interval_time;
        }
    }

    public override void On_Dead()
    {
        StopAllCoroutines();
    }

    public void Shoot_Ready()
    {
        if (is_berserk)
        {
            animator.Play("Valkyrie_Ranger_Raccoon_Tornado", 0);
        }
        else
        {
            // Normal mode turns the body toward the partner, which is the same transform the
            // sector shot aims at.
            face_to_target_SB.Facing_other_trans = partner_trans;
            if (is_upgrade)
            {
                animator.SetBool("Shooting_upgrade", true);
            }
            else
            {
                animator.SetBool("Shooting", true);

            }
        }
    }
    public void Shoot_End()
    {
        if (is_berserk)
        {
            animator.SetTrigger("Special_Shoot_End");
        }
        else
        {
            face_to_target_SB.Facing_other_trans = null;
            if (is_upgrade)
            {
                animator.SetBool("Shooting_upgrade", false);
            }
            else
            {

                animator.SetBool("Shooting", false);
            }
        }
    }

    public override void Berserk_Mode_Setting()
    {
        if (is_berserk)
        {
            projectile_weapon.Change_Pool_Projectile();
            // The shooting-time key gets shooting_time, the same duration the berserk coroutines
            // run for.
            blackboard.SetVariableValue(special_shooting_time_key, shooting_time);
            blackboard.SetVariableValue(special_shoot_ready_time_key, berserk_shoot_ready_time);
        }
        else
        {
            if (is_upgrade)
            {
                blackboard.SetVariableValue(special_shoot_ready_time_key, upgrade_shoot_ready_time);
                blackboard.SetVariableValue(special_shooting_time_key, upgrade_shooting_time);
            }
            else
            {
                blackboard.SetVariableValue(special_shoot_ready_time_key, shoot_ready_time);
                blackboard.SetVariableValue(special_shooting_time_key, default_shooting_time);
            }
        }
    }

    public float frequency = 2f;
    public float default_shooting_time = 1f;
    [MMInspectorGroup("Upgrade_Pattern_Options", true, 22)]
    public float upgrade_shooting_time = 1.2f; 
    public void Call_Shooting()
    {
        if (is_berserk)
        {
            Call_Pharaoh_Shooting();

            // The sound plays on every berserk call, and the normal paths play none here.
            MasterAudio.PlaySoundAndForget("RangerHardBerserkShoot");
        }
        else
        {
            if (is_upgrade)
            {
                StartCoroutine(Shooting_Projectile_Upgrade_Ver());
            }
            else
            {
                Shooting_Projectile();
            }
        }
    }

    void Call_Pharaoh_Shooting()
    {
        if(berserkShootingMode == BerserkShootingMode.Sin_Wave)
        {
            StartCoroutine(Special_Sin_Shooting(test_direction));

        }
        else
        {
            StartCoroutine(Pharaoh_Shooting());

        }
    }

    IEnumerator Pharaoh_Shooting()
    {
        // The wait comes before the shot inside the loop, so a shot can fire after end_time. For
        // example, a 2 s duration with 0.5 s ticks gives shots near 0.5, 1.0, 1.5 and 2.0, and
        // possibly 2.5.
        float end_time = Time.timeSinceLevelLoad + shooting_time;
        // Random start angle shared by the rotating modes, so each volley begins in a different
        // direction.
        float rand_angle = UnityEngine.Random.Range(0.0f, 360f);
        while (Time.timeSinceLevelLoad <= end_time)
        {
            yield return new WaitForSeconds(berserk_mode_shooting_interval_time);
            // Sin_Wave has no case here, because Call_Pharaoh_Shooting routes it to
            // Special_Sin_Shooting.
            switch (berserkShootingMode)
            {
                case BerserkShootingMode.Random:
                    projectile_weapon.SpawnProjectile_Set_Infos(bullet_spawn_point.position, Get_Direction_RandomAngle(), berserk_projectile_speed , true);
                    break;
                case BerserkShootingMode.ClockWise:
                    // For example, a start of 30 and a step of 15 give shots at 45, 60 and 75
                    // degrees. CounterClockWise subtracts the step instead.
                    rand_angle += clock_wise_interval_angle;
                    projectile_weapon.SpawnProjectile_Set_Infos(bullet_spawn_point.position, Get_Direction_To_Angle(rand_angle), berserk_projectile_speed , true);
                    break;
                case BerserkShootingMode.CounterClockWise:
                    rand_angle -= clock_wise_interval_angle;
                    projectile_weapon.SpawnProjectile_Set_Infos(bullet_spawn_point.position, Get_Direction_To_Angle(rand_angle), berserk_projectile_speed , true);
                    break;
                case BerserkShootingMode.Taegeuk:
                    rand_angle -= clock_wise_interval_angle;
                    projectile_weapon.SpawnProjectile_Set_Infos(bullet_spawn_point.position, Get_Direction_To_Angle(rand_angle) , berserk_projectile_speed, true);
                    // The second shot is offset by 180 degrees, giving two opposite arms that
                    // rotate together.
                    projectile_weapon.SpawnProjectile_Set_Infos(bullet_spawn_point.position, Get_Direction_To_Angle(rand_angle + 180f), berserk_projectile_speed, true);
                    break;
                case BerserkShootingMode.TransformTaegeuk:
                    rand_angle -= clock_wise_interval_angle;
                    Transform_Taegeuk_Pattern(rand_angle);
                    break;
            }
            
            
        }
    }
    IEnumerator Special_Sin_Shooting(Vector2 dir)
    {
        float end_time = Time.timeSinceLevelLoad + shooting_time;
        float angle = Get_Angle_To_Direction(dir);
        while (Time.timeSinceLevelLoad <= end_time)
        {
           
            // yOffset lies in [-amplitude, amplitude] and is sampled from elapsed level time, not
            // from the shot index.
            float yOffset = Mathf.Sin(2 * Mathf.PI * frequency * Time.timeSinceLevelLoad) * amplitude;
            // The wait grows with the size of the offset, so shots spread out near the wave peaks
            // and bunch up near zero crossings. For example, an interval of 0.1, a
            // shooting_interval_time of 0.2 and a yOffset of -0.5 give a 0.2 s wait.
            yield return new WaitForSeconds(berserk_mode_shooting_interval_time + Mathf.Abs(shooting_interval_time * yOffset));
            if (berserkShootingMode == BerserkShootingMode.Sin_Wave)
            {
                // The shot angle swings around the base. For example, a base of 0, a range of 30
                // and a yOffset of 0.5 fire at 15 degrees.
                projectile_weapon.SpawnProjectile_Set_Infos(bullet_spawn_point.position, Get_Direction_To_Angle(angle + sin_angle_range * yOffset), berserk_projectile_speed, true);
            }
        }
    }

    void Transform_Taegeuk_Pattern(float angle)
    {
        // Branches are spaced evenly. For example, 4 branches at angle 10 fire toward 10, 100, 190
        // and 280 degrees.
        float angle_range = 360f / branch_count;
        for(int i = 0; i < branch_count; i++)
        {
            projectile_weapon.SpawnProjectile_Set_Infos(bullet_spawn_point.position, Get_Direction_To_Angle(angle + (angle_range * i)), berserk_projectile_speed , true);
        }

    }

    Vector2 Get_Direction_RandomAngle()
    {
        float rand_angle = UnityEngine.Random.Range(0f, 360f);
        // Unit vector for a uniformly random angle in degrees.
        Vector2 test_angle = new Vector2
               (Mathf.Cos(rand_angle * Mathf.Deg2Rad), Mathf.Sin(rand_angle * Mathf.Deg2Rad));
        return test_angle;
    }

    float Get_Angle_To_Direction(Vector2 dir)
    {
        // Atan2 gives degrees in (-180, 180]. For example, (0,1) gives 90.
        return Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;

    }
    Vector2 Get_Direction_To_Angle(float angle)
    {
       // Inverse of Get_Angle_To_Direction. For example, 90 degrees gives (0,1), up to float
       // rounding.
       return new Vector2
               (Mathf.Cos(angle * Mathf.Deg2Rad), Mathf.Sin(angle * Mathf.Deg2Rad));
    }

    IEnumerator Wait_Target_Setting()
    {
        while (null == ai_brain.Target)
        {
            yield return null;
        }
        // Runs only once a target exists, so that is when the blackboard is first written.
        Berserk_Mode_Setting();
    }
    [MoreMountains.Tools.MMInspectorGroup("Berserk_Attack_Taegeuk_Options", true, 30)]
    public int branch_count;
    public float upgrade_berserk_shoot_interval_time;
    public int burst_shoot_count;
    public float burst_shoot_interval_time;
    public float upgrade_shoot_ready_time;
    IEnumerator Shooting_Projectile_Upgrade_Ver()
    {
        // Each burst step fires a full sector spread and then waits. The wait after the last shot
        // only delays the end of the coroutine.
        for (int i = 0; i < burst_shoot_count; i++)
        {
            Shooting_Projectile();
            yield return new WaitForSeconds(burst_shoot_interval_time);
        }
    }

    void Shooting_Projectile()
    {
        // The sector coroutine is started on this component, so StopAllCoroutines in On_Dead also
        // halts it.
        StartCoroutine(projectile_weapon.Projectile_Shoot_Sector_Form_To_Target(partner_trans,dispersed_count,dispersed_angle , true));
        my_movement.ResetSpeed();
    }
}
