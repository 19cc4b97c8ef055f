// A smooth curve through timed points (cubic Hermite with Catmull-Rom tangents), written from SpaceshipAI's swoop and zigzag moves.
using System.Collections.Generic;
using UnityEngine;

public class Curve3D
{
    /// <summary>
    /// The three lists are parallel: index i of each describes the same key, and the keys are kept
    /// sorted by time.
    /// </summary>
    protected readonly List<Vector3> points = new List<Vector3>();
    protected readonly List<float> times = new List<float>();
    protected readonly List<Vector3> tangents = new List<Vector3>();

    public int Count => points.Count;

    //시간 순서대로 점을 넣음
    public void AddPoint(Vector3 point, float time)
    {
        // The scan runs back from the end, so a key whose time equals an existing one goes after
        // it, and adding keys in rising time order moves nothing. New tangents start at zero, so
        // SetTangents must run after the last AddPoint for the curve to be smooth.
        int index = times.Count;
        while (index > 0 && times[index - 1] > time)
        {
            index--;
        }
        points.Insert(index, point);
        times.Insert(index, time);
        tangents.Insert(index, Vector3.zero);
    }

    public void SetTangents()
    {
        int count = points.Count;
        for (int i = 0; i < count; i++)
        {
            // Each slope is the neighbour difference divided by the neighbour time span. At the
            // ends the clamped index makes it one-sided: with keys at t=0, 1, 2, the first tangent
            // is (p1 - p0) / 1.
            Vector3 prev = points[Mathf.Max(0, i - 1)];
            Vector3 next = points[Mathf.Min(count - 1, i + 1)];
            float prev_time = times[Mathf.Max(0, i - 1)];
            float next_time = times[Mathf.Min(count - 1, i + 1)];
            float span = next_time - prev_time;
            tangents[i] = span > 0f ? (next - prev) / span : Vector3.zero;
        }
    }

    public Vector3 GetPointOnCurve(float time)
    {
        int count = points.Count;
        if (count == 0)
        {
            return Vector3.zero;
        }
        if (count == 1 || time <= times[0])
        {
            return points[0];
        }
        if (time >= times[count - 1])
        {
            return points[count - 1];
        }
        int i = 0;
        // Finds segment i with times[i] < time <= times[i+1]. Capping i at count-2 keeps i+1 in
        // range.
        while (i < count - 2 && time > times[i + 1])
        {
            i++;
        }
        float duration = times[i + 1] - times[i];
        if (duration <= 0f)
        {
            return points[i + 1];
        }
        // Tangents are per unit of time, so they are scaled by the segment duration. At t=0 only
        // h00 is 1, which gives points[i]; at t=1 only h01 is 1, which gives points[i+1].
        float t = (time - times[i]) / duration;
        float t2 = t * t;
        float t3 = t2 * t;
        float h00 = 2f * t3 - 3f * t2 + 1f;
        float h10 = t3 - 2f * t2 + t;
        float h01 = -2f * t3 + 3f * t2;
        float h11 = t3 - t2;
        return h00 * points[i] + h10 * duration * tangents[i] + h01 * points[i + 1] + h11 * duration * tangents[i + 1];
    }
}
