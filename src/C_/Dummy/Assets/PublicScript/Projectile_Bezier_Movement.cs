/*
 * Moves the object along a cubic Bezier curve from start_point to real_end_point over duration
 * seconds, then deactivates it. Init stores the points and the easing curve. OnEnable resets the
 * timers and starts Start_Movement. Each frame, the elapsed time goes through movement_curve to
 * get t. OnDisable puts localPosition back to zero and stops the coroutine, so the object is ready
 * to be pooled again.
 */
using GALDETRA.UTILL;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Projectile_Bezier_Movement : MonoBehaviour
{
    public float duration;
    public AnimationCurve movement_curve;
    Vector2 start_point;
    Vector2 end_point;
    Vector2 real_end_point;
    Vector2 controlPoint;

    float t;
    float time;
    float speed = 1.2f;
    float start_time;
    Vector2 direction;
    /// <summary>
    /// Call this before activating the object: the first position is computed inside OnEnable,
    /// because StartCoroutine runs the loop's first pass right away.
    /// </summary>
    public void Init(Vector2 start, Vector2 end, Vector2 controlPoint, Vector2 real_end_point, float duration,AnimationCurve curve)
    {
        this.duration = duration;
        this.start_point = start;
        this.end_point = end;
        this.controlPoint = controlPoint;
        this.real_end_point = real_end_point;
        movement_curve = curve;
    }

    private void OnEnable()
    {
        direction = Vector2.zero;
        t = 0;
        time = 0;
        // Elapsed time comes from timeSinceLevelLoad, not from summed deltaTime, so each frame's
        // position depends only on how long ago the object was enabled.
        start_time = Time.timeSinceLevelLoad;
        StartCoroutine(Start_Movement());
    }

    private void OnDisable()
    {
        transform.localPosition = Vector3.zero;
        StopAllCoroutines();
    }

    IEnumerator Start_Movement()
    {
        while (time <= duration)
        {
            time = Time.timeSinceLevelLoad - start_time;
            // Normalised time goes through the curve: with duration 2 and time 1, t =
            // movement_curve.Evaluate(0.5).
            t = movement_curve.Evaluate(time / duration);

            // Vector2 arguments widen to Vector3 with z = 0, so the object is placed on the z = 0
            // plane.
            Vector3 bezierPoint = CalculateBezierPoint(t, start_point, controlPoint, end_point, real_end_point);
            transform.position = bezierPoint;

            // Only in the last 0.05 s, and only once per flight, because the zero check stops
            // later frames from overwriting it.
            if (time >= duration - 0.05f && direction == Vector2.zero)
            {
                direction = BossUtill.Get_Direction_To_Target(transform.position, end_point);
            }

            yield return null;
        }

        gameObject.SetActive(false);
    }

    /// <summary>
    /// Standard cubic Bernstein form: t = 0 gives p0, t = 1 gives p3, and t = 0.5 weights the
    /// points 0.125, 0.375, 0.375 and 0.125.
    /// </summary>
    Vector3 CalculateBezierPoint(float t, Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3)
    {
        float u = 1f - t;
        float tt = t * t;
        float uu = u * u;
        float uuu = uu * u;
        float ttt = tt * t;

        return uuu * p0 + 3 * uu * t * p1 + 3 * u * tt * p2 + ttt * p3;
    }
}
