/*
 * Drives a clone's projectile barrage. Call_Shooting starts a coroutine that spawns projectiles
 * through the projectile weapon for shooting_time seconds, one shot after each interval.
 * berserkShootingMode chooses the pattern: random angles, a stepping stream, opposed pairs, evenly
 * spread branches, or a sine-modulated spray around test_direction. Angles are in degrees and are
 * turned into unit vectors measured from the positive x axis. Shoot_End and On_Dead stop the
 * barrage by stopping every coroutine on this component. Start copies the interval, so it has to
 * run before any shooting.
 */
using System.Collections;
using System.Collections.Generic;
using MoreMountains.TopDownEngine;
using UnityEngine;

public class TweenCopyWhirlwindShooting : MoreMountains.Tools.MMMonoBehaviour
{
    #region Corsair 소각기 전용

    [MoreMountains.Tools.MMInspectorGroup("SinSpecial_Shooting Options", true, 50)]
    public float sin_interval_angle = 15f;
    public float sin_angle_range = 45f;
    public float amplitude = 1f;
    public Vector2 test_direction;
    #endregion




    #region 멤버 변수 및 프로퍼티
    [MoreMountains.Tools.MMInspectorGroup("Shooting_Options", true, 50)]
    public Custom_projectile_weapon projectile_weapon;
    public Transform partner_trans;

    public float projectile_speed;
    public int projectile_count;
    public float projectile_lifeTime;
    public int dispersed_count;
    public float dispersed_angle;
    public float shoot_ready_time;

    [MoreMountains.Tools.MMInspectorGroup("Berserk_Attack_Options", true, 30)]
    public float shooting_time;
    public float shooting_interval_time;
    public Transform bullet_spawn_point;
    public float berserk_projectile_speed;

    public float clock_wise_interval_angle;
    public BerserkShootingMode berserkShootingMode;
    public float berserk_shoot_ready_time;

    [MoreMountains.Tools.MMInspectorGroup("Berserk_Attack_Taegeuk_Options", true, 30)]
    public int branch_count;


    [MoreMountains.Tools.MMInspectorGroup("BlackBoard_Options", true, 30)]
    public Animator animator;
    #endregion


    #region 열거형 및 구조체
    public enum BerserkShootingMode
    {
        Random,
        ClockWise,
        CounterClockWise,
        Taegeuk,
        TransformTaegeuk,
        Sin_Wave
    }



    private float berserk_mode_shooting_interval_time;

    protected void Start()
    {
        // Base delay between shots. Sine mode adds to it, scaling shooting_interval_time by the
        // offset.
        berserk_mode_shooting_interval_time = shooting_interval_time;
    }


    public void On_Dead()
    {
        StopAllCoroutines();
    }
    #endregion










    #region 연출부
    /// 애니메이션 관련
    public void Shoot_Ready()
    {
        animator.Play("Valkyrie_Ranger_Raccoon_Tornado", 0);
    }

    public void Shoot_End()
    {
        animator.SetTrigger("Special_Shoot_End");
        // Stops every coroutine on this component, not only the current barrage.
        StopAllCoroutines();
    }
    #endregion















    #region 소용돌이 슈팅 패턴
    public void Call_Shooting()
    {
        Call_Pharaoh_Shooting();
    }

    private void Call_Pharaoh_Shooting()
    {
        // Sine mode runs its own coroutine aimed along test_direction; all other modes share the
        // switch in Pharaoh_Shooting.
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

        // Time is measured on the level clock. Because the wait comes before each shot, the last
        // shot can land up to one interval after end_time.
        var end_time = Time.timeSinceLevelLoad + shooting_time;

        // Random starting angle shared by the stepping modes, which move it by
        // clock_wise_interval_angle on each shot.
        float rand_angle = Random.Range(0.0f, 360f);

        while (Time.timeSinceLevelLoad <= end_time)
        {
            yield return new WaitForSeconds(berserk_mode_shooting_interval_time);

            switch (berserkShootingMode)
            {
                case BerserkShootingMode.Random:
                    projectile_weapon.SpawnProjectile_Set_Infos(bullet_spawn_point.position, (Vector3)Get_Direction_RandomAngle(), berserk_projectile_speed);
                    break;
                case BerserkShootingMode.ClockWise:
                    // Example: a start of 30 and a step of 15 aim at 45, 60 and 75 degrees. The
                    // counter-clockwise case steps down instead.
                    rand_angle += clock_wise_interval_angle;
                    projectile_weapon.SpawnProjectile_Set_Infos(bullet_spawn_point.position, (Vector3)Get_Direction_To_Angle(rand_angle), berserk_projectile_speed);
                    break;
                case BerserkShootingMode.CounterClockWise:
                    rand_angle -= clock_wise_interval_angle;
                    projectile_weapon.SpawnProjectile_Set_Infos(bullet_spawn_point.position, (Vector3)Get_Direction_To_Angle(rand_angle), berserk_projectile_speed);
                    break;
                case BerserkShootingMode.Taegeuk:
                    rand_angle -= clock_wise_interval_angle;
                    projectile_weapon.SpawnProjectile_Set_Infos(bullet_spawn_point.position, (Vector3)Get_Direction_To_Angle(rand_angle), berserk_projectile_speed);
                    // The second projectile points exactly opposite the first.
                    projectile_weapon.SpawnProjectile_Set_Infos(bullet_spawn_point.position, (Vector3)Get_Direction_To_Angle(rand_angle + 180f), berserk_projectile_speed);
                    break;
                case BerserkShootingMode.TransformTaegeuk:
                    rand_angle -= clock_wise_interval_angle;
                    // Fires branch_count evenly spaced projectiles, and the whole pattern turns by
                    // one step each shot.
                    Transform_Taegeuk_Pattern(rand_angle);
                    break;

            }


        }
    }

    public float frequency = 2f;
    public float default_shooting_time = 1f;

    IEnumerator Special_Sin_Shooting(Vector2 dir)
    {

        var end_time = Time.timeSinceLevelLoad + shooting_time;
        var angle = Get_Angle_To_Direction(dir);

        while (Time.timeSinceLevelLoad <= end_time)
        {
            

            // yOffset swings between -amplitude and +amplitude at frequency cycles per second of
            // level time.
            var yOffset = Mathf.Sin(2f * Mathf.PI * frequency    * Time.timeSinceLevelLoad) * amplitude;

            // The wait grows with the size of the offset. Example: interval 0.1,
            // shooting_interval_time 0.1 and offset 0.5 give a wait of 0.1 + 0.05 = 0.15 seconds.
            // The aim then uses this offset, which was computed before the wait.
            yield return new WaitForSeconds(berserk_mode_shooting_interval_time + Mathf.Abs(shooting_interval_time * yOffset));
            
            if (berserkShootingMode == BerserkShootingMode.Sin_Wave)
                {
                    // The aim sways around the base angle by sin_angle_range times the offset.
                    // Example: base 0, range 45 and offset 0.5 aim at 22.5 degrees.
                    projectile_weapon.SpawnProjectile_Set_Infos(bullet_spawn_point.position, (Vector3)Get_Direction_To_Angle(angle + sin_angle_range * yOffset), berserk_projectile_speed);
                }
        }
    }


    private void Transform_Taegeuk_Pattern(float angle)
    {
        // Example: 4 branches give shots at angle, +90, +180 and +270. With 0 branches the loop
        // never runs and nothing is spawned.
        var dis_angle = 360f / branch_count;
        for (int i = 0; i < branch_count; i++)
        {
            projectile_weapon.SpawnProjectile_Set_Infos
                (bullet_spawn_point.position,
                (Vector3)Get_Direction_To_Angle(angle + dis_angle * i),
                berserk_projectile_speed);
        }
    }



    /// <summary>
    /// 각도 계산으로 랜덤 방향 반환
    /// </summary>
    /// <returns></returns>
    Vector2 Get_Direction_RandomAngle()
    {
        float randomAngle = Random.Range(0f, 360f);
        return new Vector2(Mathf.Cos(randomAngle * Mathf.Deg2Rad), Mathf.Sin(randomAngle * Mathf.Deg2Rad));
    }

    private float Get_Angle_To_Direction(Vector2 dir)
    {
        // Returns degrees from the positive x axis, from -180 to 180.
        return Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
    }

    Vector2 Get_Direction_To_Angle(float angle)
    {
        // Unit vector for an angle in degrees: 0 points right, 90 points up.
        return new Vector2(Mathf.Cos(angle * Mathf.Deg2Rad), Mathf.Sin(angle * Mathf.Deg2Rad));
    }

    #endregion















    #region 여유가 된다면...
    private void Shooting_Projectile()
    {
        // Runs the weapon's sector-spread coroutine on this component, aimed at partner_trans with
        // dispersed_count shots across dispersed_angle.
        StartCoroutine(projectile_weapon.Projectile_Shoot_Sector_Form_To_Target(partner_trans, dispersed_count, dispersed_angle));
    }
    #endregion
}
