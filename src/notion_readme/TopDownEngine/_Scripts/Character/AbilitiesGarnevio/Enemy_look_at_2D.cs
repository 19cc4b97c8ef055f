/*
 * Turns a transform in the 2D plane to face the AIBrain's current target while looking is enabled,
 * and can ease it back to the rotation recorded at Awake. Each frame, Update measures the
 * direction to brain.Target, and Determine_rotation turns it into a Z-axis angle that Rotate
 * applies to target, either at once or smoothed. Set_look switches tracking on and off.
 * Return_origin_rot runs at most one return coroutine, and Cancle_origin_return stops it through
 * the shared is_cancle_return flag. OnDisable restores the starting look flag and rotation for the
 * next enable.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MoreMountains.Tools;

public class Enemy_look_at_2D : MonoBehaviour
{
    public bool PlaySound;
    public string soundName;
    /// <summary>
    /// While true, Update does nothing; Set_look(true) clears it.
    /// </summary>
    public bool look_stop = true;
    protected bool origin_look_stop = true;
    public float rotation_speed;

    /// <summary>
    /// Seconds the return-to-origin lerp takes.
    /// </summary>
    public float return_origin_rot_time = 1f;
    /// <summary>
    /// The Transform that is actually rotated; Awake falls back to this object's own transform.
    /// </summary>
    public Transform target;
    public AIBrain brain;

    protected Quaternion origin_rot;

    public bool is_cancle_return;
    private Coroutine return_origin_coroutine;
    private bool _playedSound;

    private void Awake()
    {
        if (brain == null)
        {
            brain = GetComponent<AIBrain>();
        }

        if (target == null)
        {
            target = transform;
        }

        // Kept so that OnDisable and the return coroutine can restore the starting rotation and
        // look flag.
        origin_rot = transform.rotation;
        origin_look_stop = look_stop;
    }

    protected virtual void Update()
    {
        // With no target there is no direction to face. brain must be set here; Awake only tries
        // GetComponent.
        if (brain.Target == null)
        {
            return;
        }

        if (look_stop)
        {
            return;
        }

        Vector3 shoot_direction = (brain.Target.position - transform.position);
        shoot_direction.Normalize();

        Determine_rotation(shoot_direction);
    }

    private void OnDisable()
    {
        look_stop = origin_look_stop;
        transform.rotation = origin_rot;
        return_origin_coroutine = null;
    }

    protected virtual void Rotate(Quaternion newRotation)
    {
        // A speed of 0 snaps. Otherwise each frame moves a fraction rotation_speed * deltaTime of
        // the way; speed 5 at 60 fps covers about 8% of the remaining angle per frame.
        if (rotation_speed == 0)
        {
            target.transform.rotation = newRotation;
            return;
        }
        target.transform.rotation = Quaternion.Lerp(target.transform.rotation, newRotation, rotation_speed * Time.deltaTime);
    }

    protected void Determine_rotation(Vector3 _direction)
    {
        if (_direction != Vector3.zero)
        {
            // Atan2 gives the angle from +X, so direction (0, 1) yields 90 degrees about Z and the
            // local right axis points at the target.
            var rot = Quaternion.Euler(Mathf.Clamp(Mathf.Atan2(_direction.y, _direction.x) * Mathf.Rad2Deg, -180, 180) * Vector3.forward);
            Rotate(rot);
        }
    }

    public void Return_origin_rot()
    {
        // Refuses to start a second return while one is running.
        if (return_origin_coroutine != null)
        {
            return;
        }

        return_origin_coroutine = StartCoroutine(Return_origin_rot_co());
    }

    protected IEnumerator Return_origin_rot_co()
    {
        float timer = 0;
        // Lerps from the rotation at the moment the return starts. With return_origin_rot_time 1,
        // the object is halfway back at 0.5 s.
        var current_rot = this.transform.rotation;
        while (timer < return_origin_rot_time)
        {
            // The cancel flag is checked every frame before the next step is applied.
            if (is_cancle_return)
            {
                break;
            }
            target.transform.rotation = Quaternion.Lerp(current_rot, origin_rot, (timer / return_origin_rot_time));
            timer += Time.deltaTime;
            yield return null;
        }

        // Clearing the handle lets Return_origin_rot start again. The flag is then reset so that
        // the next return is not aborted at once.
        return_origin_coroutine = null;

        if (is_cancle_return)
        {
            is_cancle_return = false;
        }
    }

    public void Set_look(bool is_look)
    {
        look_stop = !(is_look);
    }

    public void Cancle_origin_return()
    {
        // The flag is raised only while a return runs, so it cannot cut short a later return.
        if (return_origin_coroutine == null)
        {
            return;
        }

        is_cancle_return = true;
    }
}
