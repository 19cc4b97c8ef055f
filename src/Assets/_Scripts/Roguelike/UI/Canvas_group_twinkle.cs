/*
 * Makes a CanvasGroup blink. Each enable builds a DOTween sequence that fades alpha to
 * minimum_alpha and back to maximun_alpha, repeated twinkle_count times; DOTween treats -1 as
 * endless. The sequence runs on unscaled time when is_unscale_time is set, and OnDisable kills it
 * so the next enable starts a new one.
 */
using UnityEngine;
using DG.Tweening;

public class Canvas_group_twinkle : MonoBehaviour
{
    /// <summary>
    /// Fetched in Awake, which runs before OnEnable, so a CanvasGroup must be on the same
    /// GameObject.
    /// </summary>
    private CanvasGroup c_group;
    public float minimum_alpha = 0.5f;
    public float maximun_alpha = 1.0f;

    public int twinkle_count = -1;
    public float fade_in_time = 0.5f;
    public float fade_out_time = 0.5f;
    public bool is_unscale_time = true;

    Sequence twinkle_sequence;

    void Awake()
    {
        c_group = GetComponent<CanvasGroup>();
    }

    private void OnEnable()
    {
        twinkle_sequence = DOTween.Sequence();

        twinkle_sequence.Append(c_group.DOFade(minimum_alpha, fade_out_time));
        twinkle_sequence.Append(c_group.DOFade(maximun_alpha, fade_in_time));

        twinkle_sequence.SetUpdate(is_unscale_time).SetLoops(twinkle_count);
    }

    private void OnDisable()
    {
        twinkle_sequence.Kill();
    }
}
