/*
 * Drives one chain projectile: it spins while its BackUp_projectile is not moving, draws a line
 * from the player's model to itself every frame, and restores its starting pose when disabled so a
 * reused projectile starts from the same place. A hit-particle pooler is filled in from
 * Addon_manager on enable if none is set.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Chain_projectile : MonoBehaviour
{
    public Transform targetPoint;

    float initial_chain_speed;

    Vector3 originPos;
    Quaternion originRotate;

    public TrailRenderer trail;

    public LineRenderer lineRender;

    public float chain_duration = 1f;

    public float spin_speed;
    public float rotate_speed;

    bool rotate_turn;

    WaitForSeconds pauseWfs = new WaitForSeconds(0.5f);

    TopDown_Custom_DamageOnTouch damageOnTouchScipt;
    BackUp_projectile backUpProjectileScript;
    void Awake()
    {
        // Recorded once in Awake; OnDisable moves the object back to this pose each time.
        originPos = this.transform.position;
        originRotate = this.transform.rotation;

        damageOnTouchScipt = GetComponent<TopDown_Custom_DamageOnTouch>();

        backUpProjectileScript = GetComponent<BackUp_projectile>();
    }

    void Update()
    {
        if (!backUpProjectileScript._shouldMove)
        {
            // Rotates by rotate_speed degrees every frame, so the spin rate depends on frame rate.
            this.transform.Rotate(this.transform.forward, rotate_speed);
        }

        // Both ends are updated every frame so the line stays attached as the player and the
        // projectile move.
        lineRender.SetPosition(0, TopDown_custom_myCharacter.instance._health.Model.transform.position);
        lineRender.SetPosition(1, this.transform.position);
    }

    private void OnEnable()
    {
        if (damageOnTouchScipt.hitParticle_onMe_Pooler == null)
        {
            if (Addon_manager.instance)
            {
                damageOnTouchScipt.hitParticle_onMe_Pooler = Addon_manager.instance.axeHitParticlePooler;
            }
        }
    }
    /// <summary>
    /// Stops the trail and delays damage by the half-second pauseWfs before it can hit again.
    /// </summary>
    IEnumerator Return_blade()
    {
        rotate_turn = true;

        trail.enabled = false;

        yield return pauseWfs;

        damageOnTouchScipt.enabled = true;    
    }

    private void OnDisable()
    {
        rotate_turn = false;

        this.transform.position = originPos;
        this.transform.rotation = originRotate;
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        // Re-shows the sprite of any object tagged Chain once the projectile has left it.
        if (collision.gameObject.CompareTag("Chain"))
        {
            SpriteRenderer chain_render = collision.gameObject.GetComponent<SpriteRenderer>();
            if(chain_render != null)
            {
                chain_render.enabled = true;
            }
        }
    }
}
