/*
 * Runs a charging chase. Chasing_Pattern_Start switches the boss into a fast, high-force pursuit
 * with contact damage and knockback. It then starts two coroutines: one bleeds maxForce back down
 * toward a floor, and one drops rocks around the target at intervals. The first trigger contact
 * with the player or with an object on the Obstacles layer ends the charge. A player hit only
 * restores stats, while a wall hit also stuns the boss and, in berserk mode, fires a projectile
 * sector back the way it came. ResetStat restores the speed, force and damage captured in Start,
 * stops both coroutines, and runs on every ending path.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Feedbacks;
using WalldoffStudios.Indicators;

//추적 돌진 패턴
public class Pattern_ChasingDash : Berserk_Pattern
{
    [MMInspectorGroup("Throw_Options", true, 40)]
    public float correction_min;
    public float correction_max;

    public float throw_interval_time;
    public float throw_count;

    [MMInspectorGroup("RockWeapon_Options", true, 40)]
    public int rock_count;
    public float rock_scale;
    public float rock_life_time;
    public float rock_damage_life_time;
    public int rock_damage;

    public float rock_fall_warning_range;
    public float rock_fall_warning_delay;
    public float rock_fall_warning_icon_size;

    [MMInspectorGroup("Inspector_Setting", true, 30)]
    public Animator animator;
    public Rock_Fall_Weapon rock_weapon;

    [MMInspectorGroup("Stun_Options", true, 30)]
    public float stun_time;
    public GameObject stun_star_effect;

    [MMInspectorGroup("Attack_Options", true, 10)]
    public int dash_damage;

    [MMInspectorGroup("Dash_Options", true, 14)]
    public float increase_speed_value;
    public float minimun_force_value;
    public float start_increase_force_value;
    public float decrease_force_value;

    [MMInspectorGroup("Berserk_Options", true, 14)]
    public Custom_projectile_weapon shockwave_weapon;
    public float berserk_increase_speed_value;
    public float berserk_minimun_force_value;
    public float berserk_decrease_force_value;
    public float berserk_start_increase_force_value;

    public int projectile_count;
    public int projectile_damage;
    public float sector_form_angle;
    public float projectile_life_time;
    public float projectile_speed;
    public float transform_correction_value;

    public int explosion_projectile_count;
    public float explosion_interval_time;
    public float explosion_start_interval;

    bool is_chasing;
    public bool Is_chasing => is_chasing;

    int default_damage;
    float default_walk_speed;
    float default_force;

    System.Action wall_detector_prev_action;
    TopDown_Custom_DamageOnTouch damage_controller;
    float now_increase_speed_value;
    float now_minimum_force_value;
    float now_decrease_force_value;
    float now_start_increase_force_value;

    protected override void Start()
    {
        base.Start();
        // Defaults are captured once here, and ResetStat writes these values back, so any later
        // change made elsewhere to speed, force or damage is overwritten.
        damage_controller = GetComponent<TopDown_Custom_DamageOnTouch>();

        //기본값 초기화
        default_walk_speed = my_movement.MovementSpeed;
        default_force = nav_agent.maxForce;
        default_damage = damage_controller.DamageCaused;

        // Rock settings are passed on only here, so later changes to these fields have no effect.
        rock_weapon.Init(rock_count, rock_scale, rock_life_time, rock_damage_life_time, rock_damage, rock_fall_warning_range, rock_fall_warning_delay, rock_fall_warning_icon_size);
    }

    public override void On_Dead()
    {
        nav_agent.isCanMove = false;
        // ResetStat already stops both tracked coroutines; StopAllCoroutines also ends a Stun that
        // is still running.
        ResetStat();
        StopAllCoroutines();
    }

    public override void Berserk_Mode_Setting()
    {
        if (is_berserk)
        {
            now_start_increase_force_value = berserk_start_increase_force_value;
            now_minimum_force_value = berserk_minimun_force_value;
            now_increase_speed_value = berserk_increase_speed_value;
            now_decrease_force_value = berserk_decrease_force_value;
        }
        else
        {
            now_start_increase_force_value = start_increase_force_value;
            now_minimum_force_value = minimun_force_value;
            now_increase_speed_value = increase_speed_value;
            now_decrease_force_value = decrease_force_value;
        }
    }

    /// <summary>
    /// Handles are kept so each crash can stop exactly these two coroutines without ending a Stun
    /// in progress.
    /// </summary>
    Coroutine decrease_force;
    Coroutine throw_hammer;
    public void Chasing_Pattern_Start()
    {
        animator.SetBool("Chasing_Pattern", true);
        Berserk_Mode_Setting();

        is_chasing = true;
        nav_agent.isCanMove = true;

        damage_controller.DamageCaused = dash_damage;
        damage_controller.DamageCausedKnockbackType = DamageOnTouch.KnockbackStyles.AddForce;

        // Speed is replaced outright, while maxForce is raised by an offset: a default force of 10
        // with a start value of 20 gives 30.
        my_movement.MovementSpeed = now_increase_speed_value;
        nav_agent.maxForce += now_start_increase_force_value;

        decrease_force = StartCoroutine(Decrease_Force());
        throw_hammer = StartCoroutine(Throw_Hammer_Start());
    }

    IEnumerator Throw_Hammer_Start()
    {
        // throw_count is a float, so 2.5 gives three throws; each throw aims at the target's
        // position at that moment, and the wait also follows the last throw.
        for (int i = 0; i < throw_count; i++)
        {
            rock_weapon.Create_Rock_PlayerAround(ai_brain.Target.transform.position, correction_min, correction_max);
            yield return new WaitForSeconds(throw_interval_time);
        }
    }

    //플레이어랑 부딪친경우
    void Player_Crash()
    {
        if (decrease_force != null)
            StopCoroutine(decrease_force);

        if (throw_hammer != null)
            StopCoroutine(throw_hammer);

        // A player hit releases facing and resets at once, with no stun.
        face_To_Target_2D.is_fix_face = false;
        animator.SetBool("Chasing_Pattern", false);
        ResetStat();
    }
    //벽이랑 부딪친경우
    void Wall_Crash_Stun()
    {
        animator.SetBool("Chasing_Pattern", false);
        if (decrease_force != null)
            StopCoroutine(decrease_force);

        if (throw_hammer != null)
            StopCoroutine(throw_hammer);

        // Stun runs up to its first wait immediately, so stats are already reset when the
        // projectile direction is read below.
        StartCoroutine(Stun());

        if (is_berserk)
            Shoot_Projectile();
    }

    void Shoot_Projectile()
    {
        // Fires opposite to the direction the boss was moving.
        Vector2 dir = nav_agent.movingDirection;
        dir *= -1;
        StartCoroutine(shockwave_weapon.Projectile_Shoot_Sector_Form_To_Target(dir, transform.position, 
            projectile_count, explosion_projectile_count, explosion_start_interval, explosion_interval_time,
               sector_form_angle, projectile_damage, projectile_speed, transform_correction_value, true));
    }

    public void ResetStat()
    {
        if (decrease_force != null)
            StopCoroutine(decrease_force);

        if (throw_hammer != null)
            StopCoroutine(throw_hammer);

        // Clearing is_chasing makes OnTriggerEnter2D ignore further contacts, so only the first
        // hit of a charge is handled.
        is_chasing = false;
        my_movement.MovementSpeed = default_walk_speed;
        nav_agent.maxForce = default_force;
        damage_controller.DamageCaused = default_damage;
        // Knockback is switched off again, and contact damage returns to the default.
        damage_controller.DamageCausedKnockbackType = DamageOnTouch.KnockbackStyles.NoKnockback;
        nav_agent.isCanMove = false;
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (!is_chasing) return;
        if (collision.gameObject.CompareTag("Player") || collision.gameObject.layer == 
            LayerMask.NameToLayer("Obstacles"))
        {
            // The Player tag takes precedence when an object matches both checks.
            if (collision.gameObject.tag == "Player")
            {
                Player_Crash();
            }
            else
            {
                Wall_Crash_Stun();
            }
        }
    }
    IEnumerator Stun()
    {
        ResetStat();
        stun_star_effect.gameObject.SetActive(true);
        // Facing stays fixed for stun_time and is released afterwards.
        face_To_Target_2D.is_fix_face = true;

        animator.SetBool("Stun", true);
        yield return new WaitForSeconds(stun_time);
        face_To_Target_2D.is_fix_face = false;

        animator.SetBool("Stun", false);
        stun_star_effect.gameObject.SetActive(false);
    }
    IEnumerator Decrease_Force()
    {
        // Each frame removes now_decrease_force_value times deltaTime, so going from 30 down to a
        // floor of 12 at 6 per second takes about 3 s. The last step can end slightly below the
        // floor, and the loop ends at once if the force is already at or below it.
        while (nav_agent.maxForce > now_minimum_force_value)
        {
            float val = now_decrease_force_value * Time.deltaTime;
            nav_agent.maxForce -= val;
            yield return null;
        }
    }
}
