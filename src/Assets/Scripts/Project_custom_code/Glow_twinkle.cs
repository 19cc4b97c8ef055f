/*
 * Makes the child sprites pulse after the object is enabled: a coroutine ramps every
 * SpriteRenderer material's "_Glow" float from its starting value up to max_glow_intensity and
 * back, repeatedly for twinkle_time, and OnDisable restores the starting value on every renderer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Dorsatra.Roguelike;
using DarkTonic.MasterAudio;

public class Glow_twinkle : MonoBehaviour
{
    public float twinkle_time = 5f;
    public float twinkle_interval = 0.25f;
    public float max_glow_intensity = 50f;
    private SpriteRenderer[] srs;
    private float default_glow;
    private void Awake()
    {
        srs = GetComponentsInChildren<SpriteRenderer>();
        // The starting value is read from the first renderer only and applied to all, so at least
        // one SpriteRenderer must exist on this object or its children.
        default_glow = srs[0].material.GetFloat("_Glow");
    }
    private void OnEnable()
    {
        StartCoroutine(Twinkle_co());
    }
    private void OnDisable()
    {
        for (int i = 0; i < srs.Length; i++)
        {
            srs[i].material.SetFloat("_Glow", default_glow);
        }
    }
    IEnumerator Twinkle_co()
    {
        float timer = 0;
        while (timer < twinkle_time)
        {
            float twinkle_timer = 0f;
            while (twinkle_timer < twinkle_interval * 0.5f)
            {
                // t goes from 0 to 1 over half an interval of scaled time; at the defaults, 0.0625
                // s into the rise the glow is halfway to 50.
                float intensity = Mathf.Lerp(default_glow, max_glow_intensity, twinkle_timer / (twinkle_interval * 0.5f));
                for (int i = 0; i < srs.Length; i++)
                {
                    srs[i].material.SetFloat("_Glow", intensity);
                }
                twinkle_timer += Time.deltaTime;
                yield return null;
            }
            twinkle_timer = 0f;
            while (twinkle_timer < twinkle_interval * 0.5f)
            {
                float intensity = Mathf.Lerp(max_glow_intensity, default_glow, twinkle_timer / (twinkle_interval * 0.5f));
                for (int i = 0; i < srs.Length; i++)
                {
                    srs[i].material.SetFloat("_Glow", intensity);
                }
                twinkle_timer += Time.deltaTime;
                yield return null;
            }
            // Each pulse adds one whole interval, so the defaults give 5 / 0.25 = 20 pulses.
            timer += twinkle_interval;
        }
    }
}
