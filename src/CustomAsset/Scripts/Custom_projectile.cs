/*
 * Extends the engine projectile with scripted motion: a movement flag restored on each enable, a
 * coroutine that orbits a pivot and then fires at a target, and timed coroutines that drive
 * Movement by hand. Rotate_Around hands off to Set_Info_And_Shooting, which runs
 * CallMovement_And_Destroy for three seconds before deactivating the object. Disabling stops every
 * running coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using MoreMountains.Feedbacks;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using UnityEngine;
using DamageNumbersPro;
using PolyNav;
using DarkTonic.MasterAudio;

public class Custom_projectile : Projectile
{
    /// <summary>
    /// Copied into _shouldMove on Start and on each enable, so a pooled projectile comes back with
    /// the same auto-movement setting.
    /// </summary>
    [MMInspectorGroup("Custom", true, 50)]
    public bool movement = false;
    void Start()
    {
        _shouldMove = movement;

    }

    protected override void OnEnable()
    {
        base.OnEnable();
        // Assigned after base.OnEnable, so this value is the one left in place when enabling
        // finishes.
        _shouldMove = movement;
    }


    public IEnumerator Rotate_Around(Transform pivot, float time,  float power, Transform target, float speed)
    {
        float finish_time = Time.timeSinceLevelLoad + time;
        
        while (Time.timeSinceLevelLoad <= finish_time)
        {
            // Turns power degrees per frame around the pivot's current position, so the orbit
            // speed depends on frame rate and follows a moving pivot.
            transform.RotateAround(pivot.position, Vector3.forward, power);
            yield return null;

        }
        // If no target is left after orbiting, the projectile is just deactivated.
        if (target == null)
        {
            TestingDisableMethod();
            yield break;
        }
        Vector3 direction = (target.transform.position - transform.position).normalized;
        Set_Info_And_Shooting(direction, speed);
    }

    void Set_Info_And_Shooting(Vector3 direction, float speed)
    {
        Direction = direction;
        Speed = speed;

        StartCoroutine(CallMovement_And_Destroy(3));
    }

    /// <summary>
    /// Drives Movement every frame for moveTime seconds, whatever _shouldMove says, and leaves the
    /// object active afterwards.
    /// </summary>
    public IEnumerator CallMovement(float moveTime)
    {
        float finish_time = Time.timeSinceLevelLoad + moveTime;
        while (Time.timeSinceLevelLoad <= finish_time)
        {
            Movement();
            yield return null;
        }
    }
    public IEnumerator CallMovement_And_Destroy(float moveTime)
    {
        float finish_time = Time.timeSinceLevelLoad + moveTime;
        while (Time.timeSinceLevelLoad <= finish_time)
        {
            Movement();
            yield return null;
        }
        TestingDisableMethod();
    }

    /// <summary>
    /// Moves through whichever rigidbody exists, then grows Speed; e.g. Speed 5, Acceleration 2 and
    /// a 0.5 s frame give 6.
    /// </summary>
    public override void Movement()
    {
        // we create a vector equal to the movement's direction times the speed times the deltatime
        _movement = Direction * Speed * Time.deltaTime;

        // we move the object based on this vector
        if (_rigidBody != null)
        {
            _rigidBody.MovePosition(transform.position + _movement);
        }

        if (_rigidBody2D != null)
        {
            _rigidBody2D.MovePosition(transform.position + _movement);
        }
        Speed += Acceleration * Time.deltaTime;
    }


    void TestingDisableMethod()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Does not call the base handler. It only halts movement and any running orbit or
    /// timed-movement coroutine.
    /// </summary>
    protected override void OnDisable()
    {
        _shouldMove = false;
        StopAllCoroutines();
    }
}
