/*
 * Pooled chain-lightning explosion. Each time the object is enabled, it rescales its range and
 * target cap from the player's stats, then strikes up to that many colliders on target_layer
 * within range. BombBallExplosion damages each chosen target once and spawns a pooled lightning
 * bolt and hit effect per target. For effect_duration seconds it then keeps each bolt and effect
 * pinned to its target as the target moves. When the remote-bomb sphere addon is set, OnEnable
 * also overrides the attached DamageOnTouch damage with that addon's value.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.TopDownEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BombBall_explosion : MonoBehaviour
{
    /// <summary>
    /// Inspector values captured once in Awake, so each OnEnable scales from the base instead of
    /// compounding on the previous enable's result.
    /// </summary>
    private float initialExplosionRange;

    private int initialTargetNums;

    public float effect_duration = 0.53f;

    public float explosionRange = 10f;

    public int targetNums = 10;

    public int bombBallDamage = 100;

    public LayerMask target_layer;

    private TopDown_Custom_DamageOnTouch damageOnTouch;

    private void Awake()
    {
        initialExplosionRange = explosionRange;

        initialTargetNums = targetNums;

        damageOnTouch = GetComponent<TopDown_Custom_DamageOnTouch>();
    }

    private void OnEnable()
    {
        if (TopDown_custom_myCharacter.instance == null)
        {
            return;
        }

        if(TopDown_custom_myCharacter.character_status_base == null)
        {
            TopDown_custom_myCharacter.instance.Set_character();
        }

        // Example: base range 10 with atk_range_bonus 1.2 gives 12, and base 10 targets plus a
        // projectile bonus of 2 gives 12 targets, with the bonus truncated to int.
        explosionRange = initialExplosionRange * TopDown_custom_myCharacter.character_status_base.atk_range_bonus.Value;

        targetNums = initialTargetNums + (int)TopDown_custom_myCharacter.character_status_base.projectile_amounts_bonus.Value;

        if (TopDown_custom_myCharacter.instance != null)
        {
            StartCoroutine(BombBallExplosion());
        }

        if (damageOnTouch != null && Addon_manager.instance.addon_RemoteBomb_Core_2_Special_sphere)
        {
            damageOnTouch.DamageCaused = Addon_manager.instance.addon_RemoteBomb_Core_2_Special_sphere.special_remote_bomb_damage;
        }
    }

    private IEnumerator BombBallExplosion()
    {
        List<Health> targets = new List<Health>();

        List<LightningBolt2D> bolt_effects = new List<LightningBolt2D>();

        List<GameObject> hit_effects = new List<GameObject>();

        Vector3 endPos = Vector3.zero;

        Collider2D[] hiteds = Physics2D.OverlapCircleAll(transform.position, explosionRange, target_layer);

        if (hiteds.Length > 0)
        {
            // Takes the first targetNums colliders in the OverlapCircleAll result; with fewer
            // hits, all of them are taken.
            if (hiteds.Length >= targetNums)
            {
                for (int i = 0; i < targetNums; i++)
                {
                    Health target_opportuinity = hiteds[i].GetComponent<Health>();

                    targets.Add(target_opportuinity);
                }
            }
            else
            {
                for (int i = 0; i < hiteds.Length; i++)
                {
                    Health target_opportuinity = hiteds[i].GetComponent<Health>();

                    targets.Add(target_opportuinity);
                }
            }
        }

        if(targets.Count > 0)
        {
            for (int i = 0; i < targets.Count; i++)
            {
                int bomb_ball_damage = bombBallDamage;
                // Damage is recomputed for each target from the base value through the elemental
                // formula, then rounded to the nearest int.
                bomb_ball_damage = Mathf.RoundToInt(CombatFomulas.Calculate_Elemental_attack_instant_damage(TopDown_custom_myCharacter.character_status_base, bomb_ball_damage));

                GameObject bolt = Addon_manager.instance.bolt_lightning_pooler.GetPooledGameObject();
                LightningBolt2D boltLightning = bolt.GetComponent<LightningBolt2D>();

                endPos = targets[i].transform.position;

                boltLightning.startPoint = transform.position;
                boltLightning.endPoint = endPos;

                bolt.SetActive(true);

                bolt_effects.Add(boltLightning);

                GameObject explosion = Addon_manager.instance.bolt_normal_hit_effect_pooler.GetPooledGameObject();
                explosion.transform.position = endPos;

                explosion.SetActive(true);

                hit_effects.Add(explosion);

                // This is the only place each target takes damage; the timed loop below moves
                // visuals only.
                targets[i].Damage(bomb_ball_damage, gameObject, 0f, 0f, targets[i].transform.position);
            }

            float timer = 0f;
            while (timer < effect_duration)
            {
                for (int i = 0; i < targets.Count; i++)
                {
                    if (targets[i].gameObject.activeInHierarchy)
                    {
                        endPos = targets[i].transform.position;

                        // The start point's z is forced to 0 every frame, while x and y stay at
                        // the explosion position set when the bolt was created.
                        bolt_effects[i].startPoint = new Vector3(bolt_effects[i].startPoint.x, bolt_effects[i].startPoint.y, 0f);
                        bolt_effects[i].endPoint = endPos;

                        hit_effects[i].transform.position = endPos;
                    }
                    else
                    {
                        // For an inactive target, the bolt and effect are placed at endPos as it
                        // was last assigned in this loop.
                        bolt_effects[i].startPoint = new Vector3(bolt_effects[i].startPoint.x, bolt_effects[i].startPoint.y, 0f);
                        bolt_effects[i].endPoint = endPos;

                        hit_effects[i].transform.position = endPos;
                    }
                }

                timer += Time.deltaTime;
                yield return null;
            }
        }
    }
}
