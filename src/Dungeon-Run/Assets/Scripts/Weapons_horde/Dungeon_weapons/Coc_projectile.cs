/*
 * Thrown axe that tweens to a landing point near the player when enemies are active. While flying
 * it is a damaging spinning model, and it becomes a harmless landed model when it arrives. Without
 * the axe soul code it lands once and can register for retrieval at addon level 4. With that soul
 * code it lands, then hops once toward a random living enemy within 8 units, or to a random point.
 * Each landing can spawn an axe bomb through Custom_weapon and restores the original damage.
 * Retrieve flies the axe back to the player's model and disables it shortly afterwards.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MoreMountains.TopDownEngine;

using Dorsatra.Roguelike.TopDown_Custom;

using DG.Tweening;

using MoreMountains.Tools;
using MoreMountains.Feedbacks;
using MoreMountains.InventoryEngine;
using UnityEngine.Tilemaps;
using DarkTonic.MasterAudio;
public class Coc_projectile : TopDown_custom_projectile
{
    public Vector3 arrivePos;
    public GameObject spinAxe;
    public GameObject arriveAxe;

    public GameObject TrailObj;

    public float randomRange = 30f;
    public float jumpPower = 10f;
    public float jumpDuration = .5f;
    public Transform axeBombSpawnPos;

    public MMFeedbacks axeBombFeedbacks;
    public MMFeedbacks axeHitGroundFeedbacks;

    private Custom_weapon customWeaponScript;
    private MMSimpleObjectPooler groundhitParticlePooler;
    /// <summary>
    /// 1.5 s delay used by CocAxeAddRetrieve. The instant version skips it.
    /// </summary>
    private WaitForSeconds setRetriveListWfs = new WaitForSeconds(1.5f);
    private WaitForSeconds retrieveTerm = new WaitForSeconds(.2f);

    protected override void Awake()
    {
        base.Awake();

        // axe end position particle pooler
        groundhitParticlePooler = GameObject.Find("Global_pools").transform.Find("AxeArriveParticlePool").GetComponent<MMSimpleObjectPooler>();

        customWeaponScript = GetComponent<Custom_weapon>();
    }
    protected override void OnEnable()
    {
        base.OnEnable();

        // Pooled axes come back in their landed state, so each enable restores the spinning,
        // damaging, colliding and trailing state.
        spinAxe.SetActive(true);
        arriveAxe.SetActive(false);
        custom_damageOnTouch.enabled = true;
        _collider2D.enabled = true;
        TrailObj.SetActive(true);

        if (custom_damageOnTouch.hitParticle_onMe_Pooler == null)
        {
            if (Addon_manager.instance)
            {
                custom_damageOnTouch.hitParticle_onMe_Pooler = Addon_manager.instance.axeHitParticlePooler;
            }
        }

        // spawn to random spot near by me
        if (Infinity_mode_game_manager.instance)
        {
            // arrivePos is only recomputed while enemies are active. Otherwise the axe tweens to
            // whatever arrivePos already holds.
            if (Infinity_mode_game_manager.instance.Active_enemies.Count != 0)
            {
                // Picks a whole-degree angle from 0 to 359 and a point randomRange units from the
                // player. With the default of 30, the point lies on a circle of radius 30 around
                // the player.
                arrivePos = CombatFomulas.Get_circle_position(Random.Range(0, 360), randomRange, TopDown_custom_myCharacter.instance.transform.position);
            }
        }


        // The onComplete delegate holds all landing behaviour. If the SoulCodeManager instance is
        // missing, the axe arrives and nothing else happens.
        transform.DOMove(arrivePos, jumpDuration).SetEase(Ease.InSine).onComplete += () =>
        {
            if (SoulCodeManager.Instance)
            {
                // Without the axe soul code, the axe lands here for good. Damage and collider go
                // off, and the landed model replaces the spinning one.
                if (SoulCodeManager.Instance.is_sae_axe_on == false)
                {
                    // deactivate damage and arrowbox
                    custom_damageOnTouch.enabled = false;
                    _collider2D.enabled = false;
                    spinAxe.SetActive(false);
                    arriveAxe.SetActive(true);

                    axeHitGroundFeedbacks?.PlayFeedbacks();

                    // The x scale is -1 when the player is left of the axe or level with it, and 1
                    // when the player is to its right.
                    if (TopDown_custom_myCharacter.instance.transform.position.x <= transform.position.x)
                    {
                        transform.localScale = new Vector3(-1, 1, 1);
                    }
                    else
                    {
                        transform.localScale = new Vector3(1, 1, 1);
                    }
                    // check addon explosion activation
                    if (Addon_manager.instance.addon_critical_core_1_cocAxe)
                    {
                        if (Addon_manager.instance.addon_critical_core_1_cocAxe.is_axeBomb)
                        {
                            axeBombFeedbacks?.PlayFeedbacks();
                            if (customWeaponScript.Custom_weapon_ObjectPooler)
                            {
                                // The bomb uses the addon's axeBomb_damage and spawns at
                                // axeBombSpawnPos. It only spawns when the weapon has a pooler.
                                customWeaponScript.SpawnProjectile(Addon_manager.instance.addon_critical_core_1_cocAxe.axeBomb_damage, axeBombSpawnPos.position, 1, 1, true);
                            }
                        }
                    }

                    // Restores DamageCaused to origin_damage after each landing.
                    custom_damageOnTouch.DamageCaused = custom_damageOnTouch.origin_damage;

                    // The axe only registers for retrieval while it is still active in the
                    // hierarchy.
                    if (gameObject.activeInHierarchy)
                    {
                        CocAxeAddRetrieve_instant();
                    }

                }
                else
                {
                    // show hit ground particle
                    axeHitGroundFeedbacks?.PlayFeedbacks();
                    // With the soul code, a ground-hit particle from the soul code pool is placed
                    // at the first landing spot. Damage stays on for the hop.
                    GameObject hitParticle = SoulCodeManager.Instance.axeGroundHitPooler.GetPooledGameObject();
                    hitParticle.transform.position = transform.position;
                    hitParticle.SetActive(true);

                    // check addon explosion activation
                    if (Addon_manager.instance.addon_critical_core_1_cocAxe)
                    {
                        if (Addon_manager.instance.addon_critical_core_1_cocAxe.is_axeBomb)
                        {
                            axeBombFeedbacks?.PlayFeedbacks();
                            if (customWeaponScript.Custom_weapon_ObjectPooler)
                            {
                                customWeaponScript.SpawnProjectile(Addon_manager.instance.addon_critical_core_1_cocAxe.axeBomb_damage, axeBombSpawnPos.position, 1, 1, true);
                            }
                        }
                    }

                    custom_damageOnTouch.DamageCaused = custom_damageOnTouch.origin_damage;

                    // find nearest enemies in 8m
                    List<GameObject> nearActive_enemies = CombatFomulas.Get_nearest_enemies(8f, gameObject.transform.position);
                    Vector3 nextPos = transform.position;
                    if (nearActive_enemies.Count == 0)
                    {
                        // With no enemies nearby, the hop goes to a random point at
                        // axe_jump_distance.
                        nextPos = CombatFomulas.Get_random_circle_point_position(SoulCodeManager.Instance.axe_jump_distance, nextPos);
                    }
                    else
                    {
                        GameObject targetEnemy = nearActive_enemies[Random.Range(0, nearActive_enemies.Count)];
                        Health enemyHp = targetEnemy.gameObject.GetComponent<Health>();
                        if (enemyHp != null)
                        {
                            // A picked enemy that is already dead makes the hop go to a random
                            // point instead. If it has no Health component, nextPos stays at the
                            // current position.
                            if (enemyHp.CurrentHealth > 0)
                            {
                                nextPos = targetEnemy.transform.position;
                            }
                            else
                            {
                                nextPos = CombatFomulas.Get_random_circle_point_position(SoulCodeManager.Instance.axe_jump_distance, transform.position);
                            }
                        }
                    }

                    // The hop takes half of jumpDuration. With the default 0.5 s, that is 0.25 s.
                    transform.DOMove(nextPos, jumpDuration * 0.5f).SetEase(Ease.InSine).onComplete += () =>
                    {
                        // deactivate damage and arrowbox
                        custom_damageOnTouch.enabled = false;
                        _collider2D.enabled = false;
                        spinAxe.SetActive(false);
                        arriveAxe.SetActive(true);

                        axeHitGroundFeedbacks?.PlayFeedbacks();

                        if (TopDown_custom_myCharacter.instance.transform.position.x <= transform.position.x)
                        {
                            transform.localScale = new Vector3(-1, 1, 1);
                        }
                        else
                        {
                            transform.localScale = new Vector3(1, 1, 1);
                        }

                        if (Addon_manager.instance.addon_critical_core_1_cocAxe)
                        {
                            if (Addon_manager.instance.addon_critical_core_1_cocAxe.is_axeBomb)
                            {
                                axeBombFeedbacks?.PlayFeedbacks();
                                if (customWeaponScript.Custom_weapon_ObjectPooler)
                                {
                                    customWeaponScript.SpawnProjectile(Addon_manager.instance.addon_critical_core_1_cocAxe.axeBomb_damage, axeBombSpawnPos.position, 1, 1, true);
                                }
                            }
                        }

                        custom_damageOnTouch.DamageCaused = custom_damageOnTouch.origin_damage;
                    };
                }
            }
        };
    }
    protected override void OnDisable()
    {
        base.OnDisable();
    }
    /// <summary>
    /// Waits 1.5 s, then adds this axe to the addon's throwing_axes list, but only at addon level
    /// 4.
    /// </summary>
    public IEnumerator CocAxeAddRetrieve()
    {
        yield return setRetriveListWfs;

        if (Addon_manager.instance.addon_critical_core_1_cocAxe)
        {
            if (Addon_manager.instance.addon_critical_core_1_cocAxe.addon_level == 4)
            {
                Addon_manager.instance.addon_critical_core_1_cocAxe.throwing_axes.Add(this);
            }
        }
    }
    /// <summary>
    /// Same registration as CocAxeAddRetrieve, without the wait.
    /// </summary>
    public void CocAxeAddRetrieve_instant()
    {
        if (Addon_manager.instance.addon_critical_core_1_cocAxe)
        {
            if (Addon_manager.instance.addon_critical_core_1_cocAxe.addon_level == 4)
            {
                Addon_manager.instance.addon_critical_core_1_cocAxe.throwing_axes.Add(this);
            }
        }
    }

    /// <summary>
    /// Turns damage and collider back on, so the axe hurts enemies while flying back.
    /// </summary>
    public void Retrieve()
    {
        // activate damage and arrowbox
        spinAxe.SetActive(true);
        arriveAxe.SetActive(false);
        custom_damageOnTouch.enabled = true;
        _collider2D.enabled = true;
        TrailObj.SetActive(true);

        // Targets the player's health model position as it is when Retrieve is called. The tween
        // does not follow the player if they move.
        Vector3 characterPos = TopDown_custom_myCharacter.instance._health.Model.transform.position;
        // The return flight takes 0.7 of jumpDuration. With the default 0.5 s, that is 0.35 s.
        transform.DOMove(characterPos, jumpDuration * 0.7f).SetEase(Ease.InSine).onComplete += () =>
        {
            // deactivate damage and arrowbox
            custom_damageOnTouch.enabled = false;
            _collider2D.enabled = false;

            if (gameObject.activeInHierarchy)
            {
                StartCoroutine(RetrieveAxe());
            }

            // The retrieve feedback plays only while feedbackOn is false. It then sets the flag,
            // so further axes skip the feedback.
            if (!Addon_manager.instance.addon_critical_core_1_cocAxe.feedbackOn)
            {
                Addon_manager.instance.addon_critical_core_1_cocAxe.retrieveFeedbacks?.PlayFeedbacks();
                Addon_manager.instance.addon_critical_core_1_cocAxe.feedbackOn = true;
            }
        };
    }
    private IEnumerator RetrieveAxe()
    {
        // Waits 0.2 s after arrival, then disables the axe if it is still active.
        yield return retrieveTerm;

        if (this.gameObject.activeInHierarchy)
        {
            this.gameObject.SetActive(false);
        }
    }
}
