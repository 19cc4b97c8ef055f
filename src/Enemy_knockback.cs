/*
 * Finds the TopDownController on this object or a parent at Start, and holds knockback interval,
 * mask and power settings.
 */
using MoreMountains.TopDownEngine;
using UnityEngine;

public class Enemy_knockback : MonoBehaviour
{
    public Vector2 knockback_interval_range = new Vector2(1f, 1.5f);
    public LayerMask mask;
    public float knockback_power;
    
    protected TopDownController controller;
    protected float timeStamp;

    private void Start()
    {
        controller = GetComponentInParent<TopDownController>();
    }
}
