/*
 * Wall_Detector casts rays from its transform along a dash direction against a layer mask, to
 * predict where a dash stops and how it would bounce. Caculate_Will_Arrive_Distance caches the hit
 * distance. Caculate_Will_Reflect_Vector caches the reflected direction for Reflect_Vec and the
 * gizmo, while Get_Reflect_Vector returns it without caching. A physical collision with the
 * Obstacles layer invokes action_When_Wall_Detect.
 */
using System;
using UnityEngine;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;

public class Wall_Detector : MonoBehaviour
{
    public Action action_When_Wall_Detect;
    Vector2 hitted_point;

    float length;
    LayerMask wall_layer;
    Vector2 dash_direction;
    RaycastHit2D _hitted;
    void RayCastingDashDirection()
    {
        // MMDebug.RayCast is called with drawing enabled, so each cast also draws a dark orange
        // debug ray.
        RaycastHit2D cast = MMDebug.RayCast(transform.position, dash_direction.normalized, length, wall_layer, MMColors.DarkOrange, true);
        _hitted= cast;
        hitted_point = cast.point;
    }

    float future_arrive_point_distance;
    public float Future_arrive_point_distance
    {
        get { return future_arrive_point_distance; }
    }

    Vector2 future_reflect_vec;
    public Vector2 Reflect_Vec {
        get
        {
            return future_reflect_vec;
        }
    }

    public float Caculate_Will_Arrive_Distance(Vector2 dir, float distance, LayerMask mask)
    {
        RaycastHit2D cast = MMDebug.RayCast( transform.position, dir.normalized, distance, mask, MMColors.DarkOrange, true);
        // When nothing is hit, the cast distance is 0, so 0 means a clear path rather than a wall
        // right in front.
        future_arrive_point_distance = cast.distance;
        return future_arrive_point_distance;
    }

    public void Caculate_Will_Reflect_Vector(Vector2 dir, float distance, LayerMask mask)
    {
        dash_direction = dir;
        length = distance;
        wall_layer = mask;
        RayCastingDashDirection();

        // On a miss, the hit normal is zero and Reflect returns the direction unchanged.
        // Normalizing keeps a unit vector in both cases.
        future_reflect_vec = Vector2.Reflect(dash_direction, _hitted.normal).normalized;
    }

    private void OnDrawGizmos()
    {
        Gizmos.color = Color.yellow;
        // Drawn from the last hit point with the cached reflect vector, which Get_Reflect_Vector
        // does not update.
        Gizmos.DrawRay(hitted_point, future_reflect_vec);
    }


    public Vector2 Get_Reflect_Vector(Vector2 dir, float distance, LayerMask mask)
    {
        dash_direction = dir;
        length = distance;
        wall_layer = mask;
        RayCastingDashDirection();

        return Vector2.Reflect(dash_direction, _hitted.normal).normalized;
    }

    
    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Compares layer indices. NameToLayer returns -1 when no Obstacles layer exists, which
        // matches no object.
        int mask = LayerMask.NameToLayer("Obstacles");
        if (collision.gameObject.layer.Equals(mask))
        {
            action_When_Wall_Detect.Invoke();
        }

    }
}
