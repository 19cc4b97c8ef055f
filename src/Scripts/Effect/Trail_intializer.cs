/*
 * Clears this object's TrailRenderer when its Health reports death and again on disable, so the
 * next enable starts without the old trail.
 */
using UnityEngine;
using MoreMountains.TopDownEngine;

public class Trail_intializer : MonoBehaviour
{
    Health health;
    TrailRenderer trail;

    private void Awake()
    {
        trail = GetComponent<TrailRenderer>();
        health = GetComponent<Health>();
    }

    private void OnEnable()
    {
        // Subscribing here and unsubscribing in OnDisable keeps exactly one handler attached per
        // enabled period.
        health.OnDeath += Init_trail;
    }

    private void OnDisable()
    {
        health.OnDeath -= Init_trail;
        trail.Clear();
    }

    private void Init_trail()
    {
        trail.Clear();
    }
}
