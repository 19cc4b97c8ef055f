/*
 * Boss affix that plays a catapult shoot feedback several times per activation, either all in one
 * frame or spaced out by a coroutine. Init passes the pooler name to the weapon and the warning
 * range, delay and icon size to the catapult script, so it has to run before the first activation.
 * While a spaced volley is running, a flag makes later activations do nothing. Disabling the
 * object stops that coroutine and clears the flag.
 */
using MoreMountains.Feedbacks;
using MoreMountains.TopDownEngine;
using MoreMountains.Tools;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Affixes_Catapult_Boomb : Monster_Affixes
{

    [MMInspectorGroup("CatapultWeapon", true, 23)]
    public Custom_catapult_weapon catapult_weapon;
    public Custom_catapult_script catapult_script;

    [MMInspectorGroup("CatapultFeedbacs", true, 23)]
    public MMFeedbacks catapult_ShootFeedback;
    public MMFeedbacks catapult_ShootEndFeedback;


    [MMInspectorGroup("Original CatapultOptions", true, 23)]
    public float warning_range = 8f;
    public float warning_delay = 1.5f;
    public float warning_icon_size = 0.42f;
    public string bullet_pooler_name = "Catapult_projectile_pool";



    [MMInspectorGroup("Affixes Options", true, 22)]
    public int count_shooting;
    public bool is_divide_shoot;
    public float divide_shooting_interval_time;
    bool already_active = false;
    Coroutine divide_shoot_coroutine;



    public override void Init()
    {
        catapult_weapon.Setting_Affixes_Options(bullet_pooler_name);
        catapult_script.Setting_Affixes_Options(warning_range, warning_delay, warning_icon_size);
    }
    public override void Affixes_Active()
    {
        if (!is_divide_shoot)
        {
            // Plays the feedback count_shooting times in the same frame. A count of zero or less
            // plays nothing.
            Shooting_One_Shoot();

        }
        else
        {
            // A new request is ignored while a spaced volley is still running, so volleys never
            // overlap.
            if (!already_active)
            {
                divide_shoot_coroutine = StartCoroutine(Shooting_Divide_Shoot());
            }




        }
    }

    void Shooting_One_Shoot()
    {
        for (int i = 0; i < count_shooting; i++)
        {
            catapult_ShootFeedback?.PlayFeedbacks();
        }
    }


    IEnumerator Shooting_Divide_Shoot()
    {
        already_active = true;
        for (int i = 0; i < count_shooting; i++)
        {
            catapult_ShootFeedback?.PlayFeedbacks();
            // Example: with count_shooting 3 and an interval of 0.5, shots come at 0, 0.5 and 1.0
            // seconds, and the flag clears after one more wait, at 1.5 seconds.
            yield return new WaitForSeconds(divide_shooting_interval_time);
        }

        already_active = false;
    }


    private void OnDisable()
    {
        if (is_divide_shoot)
        {
            if (divide_shoot_coroutine != null) StopCoroutine(divide_shoot_coroutine);
            divide_shoot_coroutine = null;
        }
        // Reset here because a coroutine stopped on disable never reaches its own reset line. A
        // stale true flag would block every later spaced volley.
        already_active = false;
    }
}
