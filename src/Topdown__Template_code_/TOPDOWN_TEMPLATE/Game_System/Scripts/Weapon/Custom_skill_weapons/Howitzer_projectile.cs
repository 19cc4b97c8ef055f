/*
 * A projectile that jumps in an arc to arrivePos with a DOTween jump. When it lands, it turns on
 * its circular collider, damages every Health found in a circle on TargetLayerMask, and then kills
 * itself through its own Health. The jump starts from SetOwner, so it begins once an owner is
 * assigned. Until the landing callback sets isTriggerOn, this override's OnDeath does nothing.
 * Half of damage_zone_radius.x sizes both the collider and the damage circle.
 */
using UnityEngine;
using DG.Tweening;
using MoreMountains.TopDownEngine;
using MoreMountains.Feedbacks;

public class Howitzer_projectile : Projectile
{
    public float reach_time = 1;
    public LayerMask TargetLayerMask;
    public Vector3 arrivePos;
    public GameObject damage_zone_sprite;
    /// <summary>
    /// Only x is read, and half of it is used as the radius, so x acts as a diameter: x = 4 gives
    /// radius 2.
    /// </summary>
    public Vector3 damage_zone_radius;
    public float damage_range = 1f;
    public int damage;
    protected Transform target;
    /// <summary>
    /// Becomes true in the landing callback and gates OnDeath.
    /// </summary>
    protected bool isTriggerOn = false;

    public MMFeedbacks spawn_feedback;
    public MMFeedbacks reached_feedback;
    public MMFeedbacks destroy_feedback;

    protected Health health;
    protected CircleCollider2D _damageAreaCollider2D;

    protected override void OnEnable()
    {
        base.OnEnable();
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        if (_damageAreaCollider2D != null)
        {
            _damageAreaCollider2D.enabled = false;
        }
    }

    protected override void FixedUpdate()
    {
        base.Update();
    }

    public override void Movement()
    {
        // Uses jump power Speed, a single jump and duration reach_time. The onComplete callback
        // runs once on arrival.
        transform.DOJump(arrivePos, Speed, 1, reach_time, false).SetEase(Ease.InSine).onComplete += () =>
        {
            isTriggerOn = true;
            if (damage_zone_sprite != null)
                damage_zone_sprite.SetActive(false);
            if (destroy_feedback != null)
                destroy_feedback.PlayFeedbacks();

            EnableDamageArea();
            // Passes the Health fetched in Initialization, so Initialization must have run before
            // the landing.
            Check_floor(health);
        };
    }

    protected override void OnDeath()
    {
        // Deaths before landing skip the base death handling.
        if (isTriggerOn)
        {
            base.OnDeath();
        }
    }

    public override void SetOwner(GameObject newOwner)
    {
        base.SetOwner(newOwner);
        // Movement is called here, so the tween starts only when an owner is set.
        Movement();
    }

    protected override void Initialization()
    {
        base.Initialization();
        _damageAreaCollider2D = GetComponent<CircleCollider2D>();
        health = GetComponent<Health>();
        Create_damage_area();
    }

    public void Check_floor(Health health)
    {
        // Uses the same radius as the collider built in Create_damage_area.
        Collider2D[] collider = Physics2D.OverlapCircleAll(transform.position, damage_zone_radius.x / 2, TargetLayerMask);

        foreach (Collider2D col in collider)
        {
            Health temp_health = col.GetComponent<Health>();
            if (temp_health != null)
            {
                // Damage is applied per collider, so an object with several colliders in range is
                // hit once for each.
                temp_health.Damage(damage, gameObject, 0.1f, 0f, Vector3.zero, false);
            }
        }
        health.Kill();
    }

    private void Create_damage_area()
    {
        // The collider stays disabled until EnableDamageArea runs on landing.
        _damageAreaCollider2D.radius = damage_zone_radius.x / 2f;
        _damageAreaCollider2D.enabled = false;
    }

    private void EnableDamageArea()
    {
        if (_damageAreaCollider2D != null)
        {
            _damageAreaCollider2D.enabled = true;
        }
    }
}
