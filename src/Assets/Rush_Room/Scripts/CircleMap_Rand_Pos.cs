/*
 * Returns a random point inside the circle given by this object's CircleCollider2D radius,
 * centered on the object's position at Start. The values are static, so Start must run first and
 * the last instance to start wins.
 */
using UnityEngine;

public class CircleMap_Rand_Pos : MonoBehaviour
{
    static CircleCollider2D range_circle_collider;
    static Vector2 pos;

    private void Start()
    {
        pos = gameObject.transform.position;
        range_circle_collider = GetComponent<CircleCollider2D>();
    }

    public static Vector2 Get_RandPos_In_Map()
    {
        Vector2 random_vec = Random.insideUnitCircle * range_circle_collider.radius;
        return pos + random_vec;
    }
}
