/*
 * Projectile that flies for stop_timer seconds, then halts with its damage and collider off while
 * optional particles play. After 0.3 seconds, unless noBackUp is set, it re-arms and tweens back
 * to the player's model before deactivating. Stop_projectile drives this sequence, and _shouldMove
 * gates movement in FixedUpdate.
 */
using MoreMountains.Feedbacks;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using Dorsatra.Roguelike.TopDown_Custom;


public class BackUp_projectile : TopDown_custom_projectile
{   
    public float stop_timer;
    public float rotate_speed = 50;
    public bool noBackUp;

    public ParticleSystem[] backUpParticles;
    
    public MMFeedbacks backUpFeedbacks;

    WaitForSeconds pauseWfs = new WaitForSeconds(0.3f);

    protected override void OnEnable()
    {
        base.OnEnable();

        // At level 2 of the critical chain addon, hits push with AddForce; the stop step later
        // resets knockback to none.
        if (Addon_manager.instance.addon_critical_core_2_chain && Addon_manager.instance.addon_critical_core_2_chain.is_level_2)
        {
            custom_damageOnTouch.DamageCausedKnockbackType = DamageOnTouch.KnockbackStyles.AddForce;
        }


        StartCoroutine(Stop_projectile());

    }

    protected override void OnDisable()
    {
        base.OnDisable();

        // Restores movement and stops the sequence so a pooled instance starts fresh when enabled
        // again.
        _shouldMove = true;

        StopAllCoroutines();
    }

    protected override void FixedUpdate()
    {
        base.Update();

        if (_shouldMove)
        {
            Movement();
        }
    }


    IEnumerator Stop_projectile()
    {
        float timer = 0;

        while(timer < stop_timer)
        {
            timer += Time.deltaTime;

            yield return null;
        }

        _shouldMove = false;

        custom_damageOnTouch.enabled = false;
        _collider2D.enabled = false;
        custom_damageOnTouch.DamageCausedKnockbackType = DamageOnTouch.KnockbackStyles.NoKnockback;

        if(backUpParticles.Length != 0)
        {
            for (int i = 0;i < backUpParticles.Length;i++)
            {
                backUpParticles[i].Play();
            }
        }

        yield return pauseWfs;

        if (noBackUp == false)
        {
            custom_damageOnTouch.enabled = true;
            _collider2D.enabled = true;


            backUpFeedbacks?.PlayFeedbacks();


            

            // The end point is the model's position when the tween starts, reached in 0.3 seconds
            // with an accelerating ease; the completion callback deactivates the projectile.
            transform.DOMove(TopDown_custom_myCharacter.instance._health.Model.transform.position, 0.3f).SetEase(Ease.InQuint).onComplete += () =>
            {
                gameObject.SetActive(false);
            };
        }
    }
}
