/*
 * Each frame, advances t by deltaTime × speed, places the object on a Bezier path from start_point
 * through controlPoint to end_point, and wraps t back to 0 after the end, so the motion loops;
 * with speed 1, one pass takes about a second.
 */
using UnityEngine;

public class Test_Bezier : MonoBehaviour
{
    public Transform start_point;
    public Transform end_point;
    public Transform controlPoint;
    public float speed = 1f;

    float t;

    public void Init(Transform start, Transform end, Transform controlPoint)
    {
        start_point = start;
        end_point = end;
        this.controlPoint = controlPoint;
    }

    void Update()
    {
        t += Time.deltaTime * speed;
        // Clamping makes the frame that overshoots land exactly on the end point before the wrap
        // below.
        t = Mathf.Clamp01(t);

        Vector3 bezierPoint = CalculateBezierPoint(t, start_point.position, controlPoint.position, end_point.position);
        transform.position = bezierPoint;

        if (t >= 1f)
        {
            t = 0f;
        }
    }

    /// <summary>
    /// t = 0 gives p0 and t = 1 gives p2; at t = 0.5 the weights are 0.125 for p0, 0.375 for p1 and
    /// 0.5 for p2.
    /// </summary>
    Vector3 CalculateBezierPoint(float t, Vector3 p0, Vector3 p1, Vector3 p2)
    {
        float u = 1f - t;
        float tt = t * t;
        float uu = u * u;
        float uuu = uu * u;
        float ttt = tt * t;

        return uuu * p0 + 3 * uu * t * p1 + 3 * u * tt * p2 + ttt * p2;
    }
}
