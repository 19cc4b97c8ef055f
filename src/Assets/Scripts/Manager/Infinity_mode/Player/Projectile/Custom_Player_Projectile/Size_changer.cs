/*
 * Grows an object each time it is enabled. It either tweens to end_size over size_up_time, or
 * grows without limit at an accelerating rate while active. In the second case it also widens the
 * damage circle. OnDisable kills tweens and restores start_size and the cached collider radius, so
 * a pooled object starts small again.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class Size_changer : MonoBehaviour
{
    public Vector3 start_size;
    public Vector3 end_size;
    public float size_up_time;

    public bool infinite_scale_up;
    public float infinite_size_up_speed;
    public float acceleration = 0.5f;

    public CircleCollider2D damage_col;
    protected float start_col_radius;

    private void Awake() {
        if (damage_col != null) {
            start_col_radius = damage_col.radius;
        }
    }

    private void OnEnable() {
        if (infinite_scale_up) {
            StartCoroutine(Infinite_scale_up());
        }
        else {
            transform.DOScale(end_size, size_up_time);
        }
    }

    private void OnDisable() {
        transform.DOKill();
        // Restores start_size, not the scale seen at Awake, so start_size must match the prefab's
        // own scale.
        transform.localScale = start_size;
        if(damage_col != null) {
            damage_col.radius = start_col_radius;
        }
    }

    protected IEnumerator Infinite_scale_up() {
        float speed = infinite_size_up_speed;
        while (gameObject.activeSelf) {
            transform.localScale += Vector3.one * Time.deltaTime * speed;
            if (damage_col != null) {
                // The radius grows 2.5 times as fast as each scale axis.
                damage_col.radius += Time.deltaTime * speed * 2.5f;
            }
            yield return null;
            // Speed rises after the yield. Example: starting at 1 with acceleration 0.5, it is
            // about 2 after two seconds.
            speed += acceleration * Time.deltaTime;
        }
    }
}
