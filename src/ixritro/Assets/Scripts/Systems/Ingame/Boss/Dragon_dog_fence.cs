/*
 * Boss fence whose flames close in on its centre. Over approach_time, each flame moves a
 * not_burning_ratio fraction of the way toward the fence position. The range collider's radius
 * shrinks by the same fraction. The approach starts in Start, and the target positions are fixed
 * from where the flames are at that moment.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Dragon_dog_fence : Boss_fence
{
    public float not_burning_ratio = 0.6f;
    public GameObject[] flames;
    public CircleCollider2D range_collider;
    public float approach_time = 60;

    void Start()
    {
        StartCoroutine(Approach_flame(false));
    }

    protected IEnumerator Approach_flame(bool is_burning)
    {
        // timer
        float timer = 0;

        // values
        List<Vector3> origin_pos = new List<Vector3>();
        List<Vector3> target_pos = new List<Vector3>();

        // setting
        for(int i = 0; i < flames.Length; ++i)
        {
            origin_pos.Add(flames[i].transform.position);
            // With ratio 0.6, a flame 10 units from the centre ends 4 units away.
            target_pos.Add(Vector3.Lerp(origin_pos[i], transform.position, not_burning_ratio));
        }

        float origin_range = range_collider.radius;
        // The radius shrinks by the same fraction, so with ratio 0.6 an origin radius of 5 ends at
        // 2.
        float target_range = Mathf.Lerp(origin_range, 0f, not_burning_ratio);

        // while
        while(timer<approach_time)
        {
            for(int i = 0; i < flames.Length; ++i)
            {
                float ratio = timer/approach_time;

                range_collider.radius = Mathf.Lerp(origin_range, target_range, ratio);
                flames[i].transform.position = Vector3.Lerp(origin_pos[i], target_pos[i], ratio);
            }
    
            yield return null;

            // The timer advances after the yield, so the first frame uses ratio 0.
            timer +=(Time.deltaTime);
        }
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        // Draws the live collider radius, so the gizmo shrinks as the approach runs;
        // range_collider must be assigned.
        Gizmos.DrawWireSphere(transform.position, range_collider.radius);
    }

    protected override void On_over_retention_time()
    {
        base.On_over_retention_time();
    }
}
