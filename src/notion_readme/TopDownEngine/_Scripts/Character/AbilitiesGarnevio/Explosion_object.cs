/*
 * A delayed area explosion, reused from a pool. On enable it lengthens the pool lifetime, shows
 * the range indicator and starts a coroutine. The coroutine waits, plays the feedback, hides the
 * model and damages every Health inside a circle on target_layer, skipping Elite enemies.
 * OnDisable shows the model again and hides the shadow before the object is reused.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MoreMountains.Feedbacks;
using MoreMountains.Tools;
using Dorsatra.Roguelike;
using MoreMountains.TopDownEngine;
using WalldoffStudios.Indicators;

public class Explosion_object : MonoBehaviour
{
    public GameObject range_ui;
    public MMPoolableObject poolable;
    public MMFeedbacks boom_feedback;

    public float boom_ready_time = .5f;
    public float boom_delay = .5f;
    public float boom_after_delay = .5f;
    public float boom_range = 2.5f;
    public Vector2 boom_range_offset;

    public LayerMask target_layer;

    public GameObject model;

    public GameObject shadow;

    public int damage = 10;

    protected IndicatorController indicator;
    protected IndicatorSettings indicator_settings;

    /// <summary>
    /// Caches the indicator and its settings once; OnEnable uses them only if the settings were
    /// found.
    /// </summary>
    protected void Awake()
    {
        poolable = this.GetComponent<MMPoolableObject>();
        if (range_ui != null)
        {
            indicator = range_ui.GetComponent<IndicatorController>();
            if (indicator != null)
            {
                indicator.SetWorldSpace(true);
                indicator_settings = indicator.GetComponentInChildren<IndicatorSettings>();
            }
        }
    }

    protected void OnEnable()
    {
        // Adds boom_delay + boom_after_delay to the pooled lifetime, which is 1 s with the
        // defaults.
        poolable.LifeTime += boom_delay + boom_after_delay;
        if (indicator_settings != null)
        {
            indicator.ToggleAim(true);
            indicator.ShotIndicator();
        }
        Boom();
    }

    public virtual void Boom()
    {
        StartCoroutine(Boom_coroutine());
    }

    protected virtual IEnumerator Boom_coroutine()
    {
        // The two waits add up to 1 s before the blast with the defaults.
        yield return new WaitForSeconds(boom_ready_time);
        yield return new WaitForSeconds(boom_delay);

        boom_feedback?.PlayFeedbacks();

        model.SetActive(false);

        // The circle is centred at the position plus boom_range_offset, with radius boom_range.
        Collider2D[] targets = Physics2D.OverlapCircleAll(this.transform.position + (Vector3)boom_range_offset, boom_range, target_layer);

        // A target with several colliders in range passes through this loop once per collider.
        foreach (var item in targets)
        {
            var health = item.GetComponent<Health>();
            if (health == null)
            {
                continue;
            }

            var info = item.GetComponent<Enemy_info>();

            if (info != null)
            {
                // Elite enemies are never damaged. Colliders without Enemy_info are damaged
                // normally.
                if (info.type == Enemy_tag.Elite)
                {
                    continue;
                }
            }

            health.Damage(damage, this.gameObject, 0, 1f, Vector3.zero, false);
        }
    }

    protected void OnDisable()
    {
        model.SetActive(true);
        shadow.SetActive(false);
    }
}
