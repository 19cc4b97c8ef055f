/*
 * Helper calls for a character's gatling burst, jump shadow, delayed knockback switch and
 * GameObject toggling. Start caches the NodeCanvas Blackboard and the secondary weapon handler
 * from this object. Jump_shadow therefore needs Start to have run, and the blackboard must hold a
 * Vector3 named jump_destination.
 */
using System;
using Dorsatra.Util;
using Dorsatra.Roguelike.TopDown_Custom;
using System.Collections;
using System.Collections.Generic;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using NodeCanvas.Framework;
using ParadoxNotion;
using ParadoxNotion.Design;
using UnityEngine;
using D = DG.Tweening.DOTween;
using DG.Tweening;
using Random = UnityEngine.Random;

public class Bunny_canon_funcs : MMMonoBehaviour
{
    [MMInspectorGroup("기본",true,11)]
    public bool is_hard_mode;
    
    [MMInspectorGroup("게틀링",true,12)]
    public int shoot_count;
    public float shoot_switch_time = 0.6f;
    public Transform bullet_spawn_point;
    public Transform[] shoot_points;
    public CharacterHandleWeapon weapon_handle;
    
    [MMInspectorGroup("점프",true,13)]
    public Weapon jump_shooter;
    public Parabola_shadow shadow;
    public float jump_time = 1f;
    
    protected Blackboard blackboard;
    protected CharacterHandleSecondaryWeapon jump_shoot_handle;
    
    protected void Start()
    {
        blackboard = GetComponent<Blackboard>();
        jump_shoot_handle = GetComponent<CharacterHandleSecondaryWeapon>();
    }
    
    public void Switch_shoot_point()
    {
        StartCoroutine(Switch_shoot_point_coroutine());
    }

    protected IEnumerator Switch_shoot_point_coroutine()
    {
        // The double cast throws InvalidCastException unless the current weapon is a
        // ProjectileWeapon. Burst length and spacing are set to match the loop below, so the
        // weapon's shots and the spawn point moves share the same count and interval.
        var weapon = (Weapon)(ProjectileWeapon)weapon_handle.CurrentWeapon;
        weapon.BurstLength = shoot_count;
        weapon.BurstTimeBetweenShots = shoot_switch_time;
        for (int i=0;i<shoot_count;i++)
        {
            // Cycles through shoot_points: with shoot_count 5 and two points the indices are
            // 0,1,0,1,0. An empty shoot_points array makes the modulo throw DivideByZeroException.
            int pos_idx = i % shoot_points.Length;
            bullet_spawn_point.position = shoot_points[pos_idx].position;
            yield return new WaitForSeconds(shoot_switch_time);
        }
    }

    public void Jump_shadow()
    {
        // reach_time is set before the shadow is activated and started, so it uses this jump's
        // duration.
        shadow.reach_time = jump_time;
        shadow.gameObject.SetActive(true);
        // The blackboard value is unboxed to Vector3, which throws if jump_destination holds
        // another type.
        shadow.Set_start_position((Vector3)blackboard.GetVariable("jump_destination").value);
    }

    public void Change_knockback_style(bool isKnockback)
    {
        StartCoroutine(Change_knockback_co(isKnockback));
    }
    
    protected IEnumerator Change_knockback_co(bool isKnockback)
    {
        // The style changes half a second after the call, not at once. AddForce turns knockback on
        // and NoKnockback turns it off.
        yield return new WaitForSeconds(0.5f);

        if (isKnockback)
        {
            GetComponent<TopDown_Custom_DamageOnTouch>().DamageCausedKnockbackType = DamageOnTouch.KnockbackStyles.AddForce;
        }
        else
        {
            GetComponent<TopDown_Custom_DamageOnTouch>().DamageCausedKnockbackType = DamageOnTouch.KnockbackStyles.NoKnockback;
        }
    }
    
    public void Set_active_true(GameObject go)
    {
        go.SetActive(true);
    }

    public void Set_active_false(GameObject go)
    {
        go.SetActive(false);
    }
}
