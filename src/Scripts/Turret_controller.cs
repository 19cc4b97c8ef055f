/*
 * Turret movement controller that turns knockback into a contact attack. While the impact is
 * stronger than 0.2, touch damage is on and the impact pushes the rigidbody. When it fades to 0.2
 * or below, touch damage is turned off once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Dorsatra.Roguelike.TopDown_Custom;
using DarkTonic.MasterAudio;
using DG.Tweening;
using MoreMountains.TopDownEngine;
using UnityEngine;
using Random = UnityEngine.Random;


public class Turret_controller : TopDownController2D
{
    public float impact_time = 1f;
    public float originForce;
    private Coroutine End_impact;
    public Custom_turret turret_script;
    public TopDown_Custom_DamageOnTouch turret_damage_on_touch;
    public bool is_impact_on;
    
    protected override void ApplyImpact()
    {
        if (_impact.magnitude > 0.2f)
        {
            if (!is_impact_on)
            {
                
                turret_damage_on_touch.enabled = true;
                is_impact_on = true;
            }
            
            _rigidBody.AddForce(_impact);

            // originForce acts as a flag: 1 means an impact was applied, so the end step below
            // runs only once per impact.
            originForce = 1f;
        }

        if (originForce == 1f && _impact.magnitude <= 0.2f)
        {
            Impact_end();
           
            originForce = 0f;
            
        }

        


        // The impact eases toward zero by 5 × deltaTime of the remaining amount per call. At 60
        // fps that is about 8% per frame.
        _impact = Vector3.Lerp(_impact, Vector3.zero, 5 * Time.deltaTime);
    }

    public void Impact_end()
    {
       

        turret_damage_on_touch.enabled = false;
        is_impact_on = false;
    }

    IEnumerator Check_end_impact()
    {
        float timer = 0;
        while (timer <= impact_time)
        {
            timer += Time.deltaTime;
            yield return null;
        }
    }

}
