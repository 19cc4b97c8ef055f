/*
 * A projectile that flies along Direction for stop_timer seconds and then halts by clearing
 * _shouldMove. When back_to_sword is set and movement is on, it heads toward the player character
 * at return_speed instead. OnDisable resets both flags, so a reused instance starts moving outward
 * again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Sword_zaya_projectile : Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_projectile
{
    [Header("Zaya")]
    public bool back_to_sword = false;
    public float stop_timer;
    public float return_speed;

    protected override void OnEnable()
    {
        base.OnEnable();
        StartCoroutine(Stop_projectile());
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        _shouldMove = true;
        back_to_sword = false;
    }

    protected override void FixedUpdate()
    {
        base.Update();
        if (_shouldMove)
        {
            Movement();
        }
    }

    public override void Movement()
    {
        if (back_to_sword == false)
        {
            // Speed is scaled down tenfold: a Speed of 50 moves 5 units per second along
            // Direction.
            _movement = Direction * (Speed / 10) * Time.deltaTime;
            if (_rigidBody != null)
            {
                // Both 3D and 2D bodies are moved if both are present.
                _rigidBody.MovePosition(transform.position + _movement);
            }
            if (_rigidBody2D != null)
            {
                _rigidBody2D.MovePosition(transform.position + _movement);
            }

            Speed += Acceleration * Time.deltaTime;
        }
        else
        {
            Vector2 direction = (Vector2)(Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.transform.position - this.transform.position).normalized;
            // The return pace depends only on return_speed. Speed still grows below, but it is not
            // used on this path.
            _movement = (Vector3)(direction * return_speed * Time.deltaTime);

            // Only a 2D body is moved on the return path.
            if (_rigidBody2D != null)
            {
                _rigidBody2D.MovePosition(transform.position + _movement);
            }

            Speed += Acceleration * Time.deltaTime;
        }
    }

    IEnumerator Stop_projectile()
    {
        float timer = 0f;

        // Counts frame deltas. If stop_timer is 0 or less, the loop is skipped and the projectile
        // stops immediately.
        while (timer < stop_timer)
        {
            timer += Time.deltaTime;
            yield return null;
        }

        _shouldMove = false;
    }
}
