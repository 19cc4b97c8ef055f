/*
 * Computes points on Bezier curves in two ways and holds no state. Curve_bezier_point evaluates
 * one point by repeated linear interpolation, recursing on the interpolated points.
 * CalculateCurvePoints samples a whole curve through Transforms using the polynomial form, with
 * binomial coefficients from Combination, Permutation and Factorial. Find_stopover_point builds a
 * control point offset sideways from a segment.
 */
using System.Collections.Generic;
using UnityEngine;

public class Bezier_calculator
{
    /// <summary>
    /// Each level lerps neighbouring points, so the list shrinks by one per call: 3 points at t 0.5
    /// give 2 midpoints, then 1 final point. With fewer than two input points lerps is empty and
    /// lerps[0] throws.
    /// </summary>
    public Vector3 Curve_bezier_point(List<Vector3> points, float t)
    {
        List<Vector3> lerps = new List<Vector3>();
        Vector3 final_point = Vector3.zero;

        for (int i = 1; i < points.Count; i++)
        {
            lerps.Add(Vector3.Lerp(points[i - 1], points[i], t));
        }

        if (lerps.Count > 1)
        {
            final_point = Curve_bezier_point(lerps, t);
        }
        else
        {
            final_point = lerps[0];
        }

        return final_point;
    }

    /// <summary>
    /// The offset is not normalized, so it scales with the a–b distance as well as dist. Example: a
    /// (2,0), b (0,0), lerp_scale 0.5, dist 1 gives c (2,0), d (1,0), e (0,-2) and result (1,2). z
    /// is dropped.
    /// </summary>
    public Vector2 Find_stopover_point(float lerp_scale, Vector3 a, Vector3 b, float dist)
    {
        //벡터 b에서 a로 가는 방향벡터를 구한다.
        Vector2 c = a - b;

        //a와 b 사이를 lerp_scale 비율로 보간한 위치를 구한다.
        Vector2 d = Vector2.Lerp(a, b, lerp_scale);

        //방향벡터를 90도 회전하여 결과 벡터를 구한다.
        Vector2 e = new Vector2(c.y, -c.x);

        //회전한 방향벡터에 거리를 곱하여 보간한 위치에서 빼 결과값을 구한다.
        return d - e * dist;
    }

    public Vector3[] CalculateCurvePoints(int count, Transform[] points)
    {
        if (points == null || points.Length < 2)
            return null;

        // count+1 samples include both ends: count 4 samples u = 0, 0.25, 0.5, 0.75, 1. Because u
        // is accumulated by addition, the last value may differ slightly from exactly 1.
        Vector3[] result = new Vector3[count + 1];

        float t = 1 / (float)count;

        Transform[] coords = points;
        int numOfPoints = coords.Length - 1;

        // 필요한 조합 계산
        int[] combinations = GetCombinationValues(numOfPoints);

        float[] a = new float[numOfPoints + 1];
        float[] b = new float[numOfPoints + 1];

        int index = 0;
        float u = 0.0f;
        while (index < count + 1)
        {
            result[index] = Vector3.zero;

            // a[i] becomes u^i and b[i] becomes (1-u)^i, built by repeated multiplication from the
            // first power.
            a[0] = 1.0f;
            b[0] = 1.0f;
            a[1] = u;
            b[1] = 1.0f - u;
            for (int i = 2; i <= numOfPoints; i++)
            {
                a[i] = a[i - 1] * a[1];
                b[i] = b[i - 1] * b[1];
            }

            for (int i = 0; i <= numOfPoints; i++)
            {
                // Sums C(n,i)·u^i·(1-u)^(n-i)·P_i. With three points n is 2 and the coefficients
                // are 1, 2, 1.
                result[index] += combinations[i] * a[i] * b[numOfPoints - i] * coords[i].position;
            }

            index++;
            u += t;
        }

        return result;
    }

    private int[] GetCombinationValues(int n)
    {
        int[] values = new int[n + 1];
        for (int i = 0; i <= n; ++i)
            values[i] = Combination(n, i);

        return values;
    }

    // 팩토리얼을 이용해 조합 계산
    private int Factorial(int n)
    {
        if (n == 0 || n == 1)
            return 1;

        if (n == 2)
            return 2;

        int result = n;
        for (int i = n - 1; i > 1; --i)
        {
            result *= i;
        }

        return result;
    }

    /// <summary>
    /// Multiplies n·(n-1)·…·(n-r+1); (5,2) gives 5·4 = 20.
    /// </summary>
    private int Permutation(int n, int r)
    {
        if (r == 0)
            return 1;
        if (r == 1)
            return n;

        int result = n;
        int min = n - r + 1;
        for (int i = n - 1; i >= min; --i)
        {
            result *= i;
        }

        return result;
    }

    /// <summary>
    /// Switching to the smaller of r and n-r keeps the product short: C(4,3) becomes C(4,1) =
    /// Permutation(4,1)/Factorial(1) = 4.
    /// </summary>
    private int Combination(int n, int r)
    {
        if (n == r)
            return 1;
        if (r == 0)
            return 1;

        if ((n - r) < r)
        {
            r = n - r;
        }
        return Permutation(n, r) / Factorial(r);
    }
}
