/*
 * Dodge drone for the player's laser weapon. Added_dodge_Shoot tweens it to a point on a circle
 * around the weapon's dodge center, then plays a spawn particle and places a pooled explosion
 * whose damage comes from the weapon. Each call advances added_index so that the next call uses
 * the next position. Update keeps Model on this transform, and FindTarget prefers an
 * OrbitCaller-tagged collider in range over a random one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Dorsatra.Roguelike.TopDown_Custom;
using DarkTonic.MasterAudio;
using DG.Tweening;
using MoreMountains.TopDownEngine;
using UnityEngine;

public class LaserDodge : MonoBehaviour
{
    public Hovl_Laser dodgeLaser;
    public float termDuration = 1.5f;
    public float ShootDuration = 4f;
    public float yOffset = 6f;

    public bool added_dodge;
    public int added_index;

    /// <summary>
    /// Built once in Awake from termDuration, so changing termDuration later has no effect on this
    /// wait.
    /// </summary>
    private WaitForSeconds TermDurationWfs;
    public LayerMask targetLayer;
    public float targetSearchingRange = 8f;

    public GameObject Model;

    private Weapon_laser laserWeaponScript;
    public GameObject spawnPos;
    public ParticleSystem spawnParticle;

    public Vector3 shoot_pos;
    void Awake()
    {
        TermDurationWfs = new WaitForSeconds(termDuration);
    }

    void Update()
    {
        if (Model != null)
        {
            Model.transform.position = transform.position;
        }
    }

    void OnEnable()
    {
        // The weapon link is made here and is required by Added_dodge_Shoot.
        if (laserWeaponScript == null)
        {
            laserWeaponScript = TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon as Weapon_laser;
        }
    }

    public void Added_dodge_Shoot(TopDown_custom_myCharacter player)
    {
        // The angle value passed is dodge_degree × (added_index + 1). For example, a dodge_degree
        // of 60 with added_index 2 passes 180, placed at dodge_range from dodge_center_Point.
        shoot_pos = CombatFomulas.CircleDegreePos(laserWeaponScript.dodge_degree*(added_index+1) , laserWeaponScript.dodge_range, laserWeaponScript.dodge_center_Point);
        
        transform.DOMove(shoot_pos, 0.15f).SetEase(Ease.InOutQuart)
            .onComplete += delegate
        {
            
            spawnParticle.Play();
            var explosion = laserWeaponScript.dodgeLaserExplosionPooler.GetPooledGameObject();
            explosion.transform.position = spawnPos.transform.position;
            var explosionScript = explosion.GetComponent<TopDown_Custom_DamageOnTouch>();
            explosionScript.DamageCaused = laserWeaponScript.dodgeLaserDamage;
            
            // When summon laser is on, the soul code damage is added on top of the base dodge
            // damage.
            if (SoulCodeManager.Instance && SoulCodeManager.Instance.is_summon_laser)
            {
                explosionScript.DamageCaused = laserWeaponScript.dodgeLaserDamage + SoulCodeManager.Instance.dodge_soulcode_damage;
            }
            
            explosion.SetActive(true);
        };
        // The index advances as soon as the tween starts. With added_max_dodge 3 it runs 0, 1, 2,
        // 3 and then back to 0, giving added_max_dodge + 1 positions.
        added_index++;

        if (added_index > laserWeaponScript.added_max_dodge)
        {
            added_index = 0;
            
        }
    }

    IEnumerator UFORoutine()
    {
        // Loops while the player is alive. With no target it waits one frame. With a target it
        // hides dodgeLaser and waits termDuration.
        while (TopDown_custom_myCharacter.instance._health.CurrentHealth > 0)
        {
            if (FindTarget() == null)
            {
                yield return null;
            }
            else
            {
                dodgeLaser.gameObject.SetActive(false);
                yield return TermDurationWfs;
            }
        }
    }

    public GameObject FindTarget()
    {
        var _targets = Physics2D.OverlapCircleAll(transform.position, targetSearchingRange, targetLayer);
        bool firstTarget_bool = false;
        GameObject firstTarget = null;
        for (int i = 0; i < _targets.Length; i++)
        {
            // An OrbitCaller-tagged collider wins. If there are several, the last one found is
            // kept.
            if (_targets[i].gameObject.CompareTag("OrbitCaller"))
            {
                firstTarget_bool = true;
                firstTarget = _targets[i].gameObject;
            }
        }

        if (_targets.Length != 0)
        {
            if (!firstTarget_bool)
            {
                // Otherwise picks any collider in range at random. The method returns null when
                // nothing is in range.
                firstTarget = _targets[UnityEngine.Random.Range(0, _targets.Length)].gameObject;
            }
        }
        
        return firstTarget;
    }
}
