/*
 * Animates a pooled attack warning: on enable, the range circle and icon grow in 0.2 s while the
 * delay circle grows to the same range over delay seconds. Disabling zeroes all three scales so
 * the next reuse starts from nothing.
 */
using DG.Tweening;
using MoreMountains.Tools;
using UnityEngine;

public class Delay_attack_warning_ui : MonoBehaviour
{

    public Transform range_circle;
    public Transform delay_circle;
    public Transform warning_icon;

    public float range = 3;
    public float delay = 1;
    public float icon_size = 0.21f;
    public float end_delay = 0.1f;

    private void OnEnable()
    {
        range_circle.DOScale(range, 0.2f).SetEase(Ease.Linear);
        delay_circle.DOScale(range, delay).SetEase(Ease.Linear);
        warning_icon.DOScale(icon_size, 0.2f).SetEase(Ease.Linear);
    }

    private void OnDisable()
    {
        range_circle.localScale = Vector3.zero;
        delay_circle.localScale = Vector3.zero;
        warning_icon.localScale = Vector3.zero;
    }

    public void Set_return_pool_time()
    {
        // With the defaults this is 1 + 0.1 = 1.1 s.
        GetComponent<MMPoolableObject>().LifeTime = delay + end_delay;
    }
}
