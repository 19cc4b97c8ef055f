/*
 * Animates a shadow under a lobbed projectile. The first OnEnable caches scale, renderer, parent
 * and color, applies initial_color and deactivates itself, so the shadow starts hidden. Each later
 * enable runs Shadow_move. It unparents the shadow, restores its color and plays a DOTween
 * sequence toward destination + offset over reach_time. Scale rises to max_size and back to
 * min_size. When the sequence ends, the shadow waits disable_delay, returns to its parent and
 * deactivates. Callers set destination and reach_time, and may call Set_start_position, before
 * activating.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class Parabola_shadow : MonoBehaviour
{
    protected SpriteRenderer sr;
    protected Color origin_color;
    protected Transform origin_parent;

    public bool is_use_move = true;
    public bool is_use_scale = true;
    public bool is_set_off_after_use = true;

    public Vector3 offset;
    public Color initial_color;
    public float delay;
    public float disable_delay = 0.5f;

    protected float origin_alpha;

    public Vector3 destination;
    public float reach_time;

    protected Vector3 min_size;
    public Vector3 max_size;

    protected bool is_init;

    public void OnEnable() {
        if (!is_init) {
            min_size = transform.localScale;
            sr = GetComponent<SpriteRenderer>();
            origin_parent = transform.parent;

            origin_color = sr.color;
            sr.color = initial_color;
            is_init = true;
            // Deactivates during its own first enable, so a setup pass happens once and later
            // activations go straight to Shadow_move.
            gameObject.SetActive(false);
        }
        else {
            Shadow_move();
        }
    }

    public void Shadow_move() {
        Vector3 target = destination + offset;
        // Detaching keeps the parent's movement from dragging the shadow off its own path to the
        // target.
        transform.parent = null;
        sr.color = origin_color;

        Sequence sequence = DOTween.Sequence();
        // The grow tween covers the first half of reach_time. Its onComplete starts the shrink
        // tween outside the sequence. Example: reach_time 1 grows for 0.5 s, then shrinks for 0.5
        // s.
        var idolTween = transform.DOScale(max_size, reach_time * 0.5f).SetEase(Ease.OutCubic);
        idolTween.onComplete += delegate {
            transform.DOScale(min_size, reach_time * 0.5f).SetEase(Ease.InCubic);
        };
        
        if (is_use_move) {
            // Join below starts the grow tween together with this move. If movement is off, the
            // sequence ends after half of reach_time while the shrink is still running.
            sequence.Append(transform.DOMove(target, reach_time).SetEase(Ease.Linear));
        }
        if (is_use_scale) {
            sequence.Join(idolTween);
        }

        sequence.onComplete += delegate {
            Delay_set_active(false);
        };
    }

    public void Delay_set_active(bool is_active) {
        StartCoroutine(Delay_set_active_co(is_active));
    }

    protected IEnumerator Delay_set_active_co(bool is_active) {
        yield return new WaitForSeconds(disable_delay);
        // Reparents before deactivating, so the next activation can follow the projectile again.
        transform.parent = origin_parent;
        gameObject.SetActive(is_active);
    }

    public void Set_start_position(Vector3 pos) {
        // Applies the same offset as the destination, so start and end keep one fixed shift.
        transform.position = pos + offset;
    }
}
