/*
 * Spins the object around z at default_spin_speed degrees per second. Every change_time seconds it
 * fires a DOTween scale shake and rotation shake, each lasting shake_time.
 */
using DG.Tweening;
using UnityEngine;

public class Note_projectile_spin : MonoBehaviour
{
    public float default_spin_speed = 20f;
    public float change_time = 0.3f;
    public float shake_time = 0.15f;

    private float timer;
  
    void Update()
    {
        transform.Rotate(new Vector3(0f, 0f, default_spin_speed * Time.deltaTime));
        timer += Time.deltaTime;

        if (timer >= change_time) {
            transform.DOShakeScale(shake_time, 1f, 10, 90f);
            transform.DOShakeRotation(shake_time, 90, 10, 90f, true);
            // Reset to zero rather than reduced by change_time, so any overshoot past the interval
            // is dropped.
            timer = 0f;
        }
    }
}
