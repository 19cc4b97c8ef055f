/*
 * Warning marker whose two pivot objects give a dash's world start and end; Start_DoFade fades it
 * in, fades it out, then deactivates it.
 */
using UnityEngine;
using UnityEngine.Playables;
using DG.Tweening;

public class WarningCarpet : MonoBehaviour
{
    public GameObject dash_start_pivot;
    public GameObject dash_end_pivot;

    public SpriteRenderer carpet_sprite;

    bool fadeOut;

    public Vector2 GetStartPosition { get => dash_start_pivot.transform.position; }
    public Vector2 GetEndPosition { get => dash_end_pivot.transform.position; }

    public void Start_DoFade(float time, int count)
    {
        fadeOut = false;
        // The time is split evenly: 1 second gives 0.5 s fading in and 0.5 s fading out.
        float fadeTime = time / 2;

        carpet_sprite.DOFade(1f, fadeTime).OnComplete(() =>
        {
            carpet_sprite.DOFade(0f, fadeTime).OnComplete(() =>
            {
                this.gameObject.SetActive(false);
            });
        });
    }
}
