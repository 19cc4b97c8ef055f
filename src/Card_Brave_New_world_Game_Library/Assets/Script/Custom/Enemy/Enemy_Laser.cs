/*
 * An enemy beam tied to an owner. On enable it collects the particle systems under startVFX and
 * endVFX, targets the object tagged Player, sets LifeTime from the three phase lengths and fades
 * the beam in. Each Update draws the line from the owner, or from firePoint in pivot mode, and
 * raycasts to clip it at the first hit. It deals tick damage once the wind-up has passed and
 * starts the fade-out after LifeTime. before_direction and before_end_point carry the beam heading
 * from frame to frame and are cleared on disable.
 */
using System;
using Dorsatra.Util;
using Steamworks;
using UnityEngine;
using UnityEngine.Rendering.Universal;
using MoreMountains.TopDownEngine;
using System.Collections;
using System.Collections.Generic;

public class Enemy_laser : Projectile
{
    public Camera cam;
    public LineRenderer lineRenderer;
    public Transform firePoint;
    public GameObject target;
    public LayerMask ignore_layer;
    /// <summary>
    /// Seconds between damage ticks while the beam stays on a Health; added to the current time to
    /// set damage_timeStamp.
    /// </summary>
    public float damage_tick;
    protected float damage_timeStamp;
    public float atk_point;
    public float distance;

    protected float life_time_stamp;
    public float start_thickness;
    public float active_thickness;


    /// <summary>
    /// Wind-up length: the fade-in and the fade-out both run over it, and no damage is dealt until
    /// it has passed since start_timeStamp.
    /// </summary>
    public float before_delay;
    public float after_delay;
    public float only_life_time;
    /// <summary>
    /// Degrees per second, used both to turn the beam toward the target and to orbit the owner in
    /// pivot mode.
    /// </summary>
    public float aiming_speed;

    public GameObject startVFX;
    public GameObject endVFX;
    Quaternion rotation;

    /// <summary>
    /// Set once Update has turned the renderer and particles on; DisableLaser clears it so the next
    /// active frame turns them on again.
    /// </summary>
    protected bool is_enable_reset;


    public bool isRotateAroundPivot = false;
    protected float timer_pivot_rotate = 0;
    protected float timer_laser_rotate = 0;

    protected Vector2 first_direction = Vector2.zero;
    /// <summary>
    /// Previous frame's beam end and unit heading; a zero vector means unset, so UpdateLaser seeds
    /// them on the first frame.
    /// </summary>
    protected Vector2 before_end_point = Vector2.zero;
    protected Vector2 before_direction = Vector2.zero;

    public float start_alpha = .3f;
    public float active_alpha = 1;

    List<ParticleSystem> particles = new();

    protected float origin_dist = 1f;

    protected float start_timeStamp;

    protected override void OnEnable()
    {
        base.OnEnable();
        FillLists();
        DisableLaser();

        life_time_stamp = Time.timeSinceLevelLoad;
        target = GameObject.FindGameObjectWithTag("Player");
        start_timeStamp = Time.timeSinceLevelLoad;

        // For example before_delay 0.5, only_life_time 2 and after_delay 0.5 give a LifeTime of 3
        // seconds.
        LifeTime = before_delay + only_life_time + after_delay;

        StartCoroutine(Start_effect_coroutine());
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        DisableLaser();
        timer_pivot_rotate = 0;
        timer_laser_rotate = 0;

        damage_timeStamp = 0;

        before_end_point = Vector2.zero;
        before_direction = Vector2.zero;
    }

    protected override void Update()
    {
        if (target == null)
        {
            return;
        }

        if (!_owner.activeSelf)
        {
            DisableLaser();
            return;
        }

        if (!is_enable_reset)
        {
            EnableLaser();
            is_enable_reset = true;
        }

        UpdateLaser();

        if (isRotateAroundPivot)
        {
            RotateToTarget();
        }

        if (Time.timeSinceLevelLoad - life_time_stamp > LifeTime)
        {
            StartCoroutine(End_effect_coroutine());
            DisableLaser();
        }
    }

    private void EnableLaser()
    {
        lineRenderer.enabled = true;


        for (int i = 0; i < particles.Count; i++)
        {
            particles[i].Play();
        }
    }

    private void UpdateLaser()
    {
        // Pivot mode starts the line at firePoint while RotateToTarget moves this object;
        // otherwise the line start and this object follow the owner.
        if (isRotateAroundPivot)
        {
            lineRenderer.SetPosition(0, (Vector2)firePoint.position);
            startVFX.transform.position = (Vector2)firePoint.position;
        }
        else
        {
            lineRenderer.SetPosition(0, (Vector2)_owner.transform.position);
            transform.position = (Vector2)_owner.transform.position;
            startVFX.transform.position = (Vector2)_owner.transform.position;
        }

        // The direction to the target only seeds before_direction on the first frame; after that
        // the heading comes from the previous frame.
        var dir = (Vector2)target.transform.position - (Vector2)_owner.transform.position;
        dir.Normalize();


        if (before_direction.magnitude <= float.Epsilon)
        {
            before_direction = dir;
        }

        Vector2 dir2 = Vector2.zero;

        // Candidate end point is position plus previous heading times distance, e.g. position
        // (0,0), heading (1,0) and distance 10 give (10,0).
        dir2 = (Vector2)transform.position + before_direction * distance;

        if (before_end_point.magnitude <= float.Epsilon)
        {
            before_end_point = dir2;
        }

        // Only in non-pivot mode does the end swing toward the target, by a fixed angle step per
        // frame.
        if (!isRotateAroundPivot)
        {
            dir2 = Rotate_around_laser(Vector3.forward, dir2, aiming_speed);
        }

        lineRenderer.SetPosition(1, dir2);

        dir = (Vector2)lineRenderer.GetPosition(1) - (Vector2)lineRenderer.GetPosition(0);
        dir.Normalize();


        // The ray starts at this object and follows the drawn line's direction; ~ignore_layer hits
        // every layer except those in the mask.
        var hit = Physics2D.Raycast(transform.position, dir.normalized, distance, ~ignore_layer);

        if (hit)
        {
            lineRenderer.SetPosition(1, hit.point);

            if (hit.transform.GetComponent<Health>() != null)
            {
                var hitEnemy = hit.transform.GetComponent<Health>();

                if (hitEnemy.ImmuneToDamage || hitEnemy.Invulnerable)
                {
                    // immune targets take no damage, but the beam keeps tracking
                }
                else if (Time.timeSinceLevelLoad > start_timeStamp + before_delay)
                {
                    // damage_timeStamp holds the earliest time of the next tick; it is zero after
                    // a disable, so the first hit after the wind-up deals damage at once.
                    if (Time.timeSinceLevelLoad > damage_timeStamp)
                    {
                        hitEnemy.Damage(_damageOnTouch.DamageCaused, gameObject, _damageOnTouch.InvincibilityDuration, _damageOnTouch.InvincibilityDuration, dir.normalized);
                        damage_timeStamp = Time.timeSinceLevelLoad + damage_tick;
                    }
                }
            }
        }

        endVFX.transform.position = lineRenderer.GetPosition(1);
        before_end_point = lineRenderer.GetPosition(1);

        before_direction = lineRenderer.GetPosition(1) - lineRenderer.GetPosition(0);
        before_direction.Normalize();
    }

    private void DisableLaser()
    {
        lineRenderer.enabled = false;

        for (int i = 0; i < particles.Count; i++)
        {
            particles[i].Stop();
        }
        is_enable_reset = false;
    }

    private void RotateToTarget()
    {
        // Faces this object toward the target, then places it on a circle of radius origin_dist
        // around the owner.
        var dir = (Vector2)(target.transform.position - _owner.transform.position);
        dir.Normalize();
        var angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;

        rotation.eulerAngles = new Vector3(0, 0, angle);

        transform.rotation = rotation;

        var axis = Vector3.forward;
        var pivotDiff = dir * origin_dist;

        Rotate_around_pivot(axis, pivotDiff, aiming_speed, ref timer_pivot_rotate);
    }

    private void FillLists()
    {
        for (int i = 0; i < startVFX.transform.childCount; i++)
        {
            var ps = startVFX.transform.GetChild(i).GetComponent<ParticleSystem>();
            if (ps != null)
            {
                particles.Add(ps);
            }
        }

        for (int i = 0; i < endVFX.transform.childCount; i++)
        {
            var ps = endVFX.transform.GetChild(i).GetComponent<ParticleSystem>();
            if (ps != null)
            {
                particles.Add(ps);
            }
        }
    }

    public override void Destroy()
    {
        base.Destroy();
    }

    protected void Rotate_around_pivot(in Vector3 axis, in Vector3 diff, float speed, ref float t)
    {
        // t accumulates degrees across frames; e.g. origin_dist 1, offset (1,0) and t = 90 place
        // this object one unit above the owner.
        t += speed * Time.deltaTime;

        var rotate = Quaternion.AngleAxis(t, axis) * diff;
        transform.position = _owner.transform.position + rotate;
    }

    protected Vector3 Rotate_around_laser(Vector3 axis, Vector3 current_end, float speed)
    {
        var dir = (Vector2)target.transform.position - (Vector2)_owner.transform.position;
        dir.Normalize();

        // The sign of the cross value between the target direction and the previous heading picks
        // which way the heading turns.
        var cross = Math_util.Cross_vector2_value(dir, before_direction);

        float angle = 0;

        if (cross < 0)
        {
            // For example speed 90 at a 0.02 s frame turns the heading by 1.8 degrees.
            angle = speed * Time.deltaTime;
        }
        else
        {
            angle = -(speed * Time.deltaTime);
        }

        var rotate = Quaternion.AngleAxis(angle, axis) * (Vector3)(before_direction * distance);

        return transform.position + rotate;
    }

    protected IEnumerator Start_effect_coroutine()
    {
        // Width and alpha go linearly from start to active values over before_delay while both VFX
        // objects stay hidden, sitting midway at half of before_delay; with before_delay 0 the VFX
        // show at once.
        float timer = 0;

        startVFX.SetActive(false);
        endVFX.SetActive(false);

        while (timer < before_delay)
        {
            lineRenderer.startWidth = Mathf.Lerp(start_thickness, active_thickness, timer / before_delay);
            lineRenderer.endWidth = Mathf.Lerp(start_thickness, active_thickness, timer / before_delay);

            lineRenderer.startColor = new Color(lineRenderer.startColor.r, lineRenderer.startColor.g, lineRenderer.startColor.b, Mathf.Lerp(start_alpha, active_alpha, timer / before_delay));
            lineRenderer.endColor = new Color(lineRenderer.endColor.r, lineRenderer.endColor.g, lineRenderer.endColor.b, Mathf.Lerp(start_alpha, active_alpha, timer / before_delay));
            timer += Time.deltaTime;

            yield return null;
        }
        startVFX.SetActive(true);
        endVFX.SetActive(true);
    }

    protected IEnumerator End_effect_coroutine()
    {
        // Reverses the fade-in over the same before_delay, narrowing and fading the line; the VFX
        // objects are left as they are.
        float timer = 0;
        while (timer < before_delay)
        {
            lineRenderer.startWidth = Mathf.Lerp(active_thickness, start_thickness, timer / before_delay);
            lineRenderer.endWidth = Mathf.Lerp(active_thickness, start_thickness, timer / before_delay);

            lineRenderer.startColor = new Color(lineRenderer.startColor.r, lineRenderer.startColor.g, lineRenderer.startColor.b, Mathf.Lerp(active_alpha, start_alpha, timer / before_delay));
            lineRenderer.endColor = new Color(lineRenderer.endColor.r, lineRenderer.endColor.g, lineRenderer.endColor.b, Mathf.Lerp(active_alpha, start_alpha, timer / before_delay));
            timer += Time.deltaTime;

            yield return null;
        }
    }
}
