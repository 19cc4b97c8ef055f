/*
 * Projectile tweened to arrivePos over reach_time. With is_not_howitzer it moves straight with an
 * InSine ease; otherwise it makes one DOJump arc whose height is Speed. When the tween completes
 * while the object is still active, it plays bounceShakingFeedbacks and hides the model. If
 * explosionPooler is set, it also activates a pooled explosion at the landing spot carrying
 * explosionDamage. FixedUpdate only spins the model.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using DarkTonic.MasterAudio;
using DG.Tweening;
using MoreMountains.Feedbacks;
using MoreMountains.Tools;
using UnityEngine;

public class Custom_howitzer : TopDown_custom_projectile
{
    public Vector3 base_Projectile_Scale;
    public Vector3 arrivePos;
    public float reach_time;
    public bool isFixScale;
    public bool is_ground;
    public bool is_stop;
    public GameObject model;
    public MMFeedbacks bounceShakingFeedbacks;
    public float rotateSpeed = 0;

    public MMSimpleObjectPooler explosionPooler;
    public int explosionDamage;
    public bool is_not_howitzer;
    protected override void Awake()
    {
        base.Awake();
        // Captured once, so each enable multiplies the prefab scale rather than the previous
        // result.
        base_Projectile_Scale = transform.localScale;
    }
    protected override void OnEnable()
    {
        model.SetActive(true);
        // Without the player character this early return also skips base.OnEnable and Movement, so
        // the projectile does not move.
        if (TopDown_custom_myCharacter.instance == null)
        {
            return;
        }

        if (TopDown_custom_myCharacter.character_status_base == null)
        {
            TopDown_custom_myCharacter.instance.Set_character();
        }

        if (!isFixScale)
        {
            // For example base scale (1,1,1) with atk_range_bonus 1.2 gives (1.2,1.2,1.2).
            transform.localScale = base_Projectile_Scale * TopDown_custom_myCharacter.character_status_base.atk_range_bonus.Value;
        }

        DOTween.ClearCachedTweens();
        is_ground = false;
        is_stop = false;
        base.OnEnable();
        Movement();
    }

    public override void Movement()
    {
        if (is_not_howitzer)
        {
                transform.DOMove(arrivePos, reach_time).SetEase(Ease.InSine).onComplete += () =>
                {
                    // Guards against the object having been disabled, e.g. returned to its pool,
                    // before the tween ended.
                    if (transform != null && gameObject.activeInHierarchy)
                    {
                        bounceShakingFeedbacks?.PlayFeedbacks();
                        model.SetActive(false);
                        if(explosionPooler != null)
                        {
                            var mine = explosionPooler.GetPooledGameObject();
                            // Damage is set before SetActive so the explosion carries it from its
                            // first active frame.
                            mine.GetComponent<TopDown_Custom_DamageOnTouch>().DamageCaused = explosionDamage;
                            mine.transform.position = transform.position;
                            mine.SetActive(true);
                        }  
                    }
                };
        }
        else
        {
            transform.DOJump(arrivePos,Speed,1,reach_time,false).SetEase(Ease.InSine).onComplete += () =>
            {
                if (transform != null && gameObject.activeInHierarchy)
                {
                    bounceShakingFeedbacks?.PlayFeedbacks();
                    model.SetActive(false);
                    if(explosionPooler != null)
                    {
                        var mine = explosionPooler.GetPooledGameObject();
                        mine.GetComponent<TopDown_Custom_DamageOnTouch>().DamageCaused = explosionDamage;
                        mine.transform.position = transform.position;
                        mine.SetActive(true);
                    }
                }
            };
        }
    }
    /// <summary>
    /// Replaces the base FixedUpdate without calling it; the model turns rotateSpeed degrees per
    /// physics step.
    /// </summary>
    protected override void FixedUpdate()
    {
        Model_rotate();
    }

    public void Model_rotate()
    {
        model.transform.Rotate(new Vector3(0f, 0f, rotateSpeed));
    }
}
