/*
 * Pops the object in on each enable: it snaps to zero scale and tweens back to its Awake scale
 * over scale_time.
 */
using DG.Tweening;
using MoreMountains.Tools;
using UnityEngine;

public class Reward_button : MonoBehaviour
{
    Vector3 origin_scale;

    public float delay;
    public float scale_time;

    private void Awake()
    {
        origin_scale = transform.localScale;
    }

    private void OnEnable()
    {
        transform.localScale = Vector3.zero;

        transform.DOScale(origin_scale, scale_time);
    }
}
