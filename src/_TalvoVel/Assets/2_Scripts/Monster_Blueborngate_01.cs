/*
 * Controls an outline on this sprite's material: Set_outline shows it at a given alpha,
 * Reset_outline at full alpha, Off_outline hides it, and Off_outline_by_time hides it for a span
 * before restoring it. Color, pixel width and glow come from the inspector fields and are written
 * again each time.
 */
using System.Collections;
using UnityEngine;

public class Warning_outline : MonoBehaviour
{
    private SpriteRenderer sr;
    public Color outline_color;
    public int outline_width;
    public float outline_glow;
    public SpriteRenderer[] srs;

    private void Start()
    {
        sr = GetComponent<SpriteRenderer>();
    }

    public void Set_outline(float alpha)
    {
        // Does nothing when the renderer or its material is missing.
        if (sr && sr.material)
        {
            sr.material.SetColor("_OutlineColor", outline_color);
            sr.material.SetInt("_OutlinePixelWidth", outline_width);
            sr.material.SetFloat("_OutlineGlow", outline_glow);
            sr.material.SetFloat("_OutlineAlpha", alpha);
        }
    }

    public void Off_outline()
    {
        sr.material.SetFloat("_OutlineAlpha", 0);
    }

    public void Reset_outline()
    {
        if (sr && sr.material)
        {
            sr.material.SetColor("_OutlineColor", outline_color);
            sr.material.SetInt("_OutlinePixelWidth", outline_width);
            sr.material.SetFloat("_OutlineGlow", outline_glow);
            sr.material.SetFloat("_OutlineAlpha", 1);
        }
    }

    public void Off_outline_by_time(float duration)
    {
        // Each call starts its own coroutine; overlapping calls each restore the outline when they
        // finish.
        StartCoroutine(Off_outline_time(duration));
    }

    /// <summary>
    /// Hides the outline, counts frame time until it passes duration, then restores full alpha;
    /// duration 1 at 60 fps restores after about 60 frames.
    /// </summary>
    private IEnumerator Off_outline_time(float duration)
    {
        float timer = 0f;

        sr.material.SetColor("_OutlineColor", outline_color);
        sr.material.SetInt("_OutlinePixelWidth", outline_width);
        sr.material.SetFloat("_OutlineGlow", outline_glow);
        sr.material.SetFloat("_OutlineAlpha", 0);
        while (timer <= duration)
        {
            timer += Time.deltaTime;
            yield return null;
        }
        sr.material.SetColor("_OutlineColor", outline_color);
        sr.material.SetInt("_OutlinePixelWidth", outline_width);
        sr.material.SetFloat("_OutlineGlow", outline_glow);
        sr.material.SetFloat("_OutlineAlpha", 1);
    }
}
