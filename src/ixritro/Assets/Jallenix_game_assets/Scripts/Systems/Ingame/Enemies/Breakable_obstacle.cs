/*
 * Obstacle that listens for Breakable_obstacle_event while enabled and, on a Break event, invokes
 * its assigned death delegate. Enabling it registers the listener and turns its sprite renderers
 * and first child collider back on. Disabling it raises a Break_obstacle character event and
 * unregisters. Spawn_direction runs a fade-in that raises alpha and lowers glitch and glow over
 * spawn_time.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using MoreMountains.Tools;
using MoreMountains.Feedbacks;

public class Breakable_obstacle : MonoBehaviour, MMEventListener<Breakable_obstacle_event>
{
    public bool is_spark;
    public int spark_spawn_pos_index;
    public float spawn_time = 1f;
    public float glitch_amount = 2f;
    public float glow_color_intensity = 2f;

    public delegate void Breakable_obstacle_death_delegate();
    public Breakable_obstacle_death_delegate breakable_obstacle_death_delegate;

    protected SpriteRenderer[] renderers;
   
    void Awake()
    {
        // Cached here because Awake runs before OnEnable on the same object, and OnEnable calls
        // Set_renderers with this array.
        renderers = GetComponentsInChildren<SpriteRenderer>();
    }

    public void OnMMEvent(Breakable_obstacle_event eventType)
    {
        // The event is not matched to a particular obstacle, so every enabled obstacle invokes its
        // own delegate on each Break event.
        if(eventType.EventType == Breakable_obstacle_event_type.Break)
        {
            if(breakable_obstacle_death_delegate != null)
            {
                breakable_obstacle_death_delegate();
            }
        }
    }

    void OnEnable()
    {
        MMEventManager.AddListener<Breakable_obstacle_event>(this); 

        // renderer On
        Set_renderers(true);

        // collider On
        GetComponentInChildren<Collider2D>().enabled = true;
    }

    void OnDisable()
    {
        Roguelike_character_event.Trigger(Roguelike_character_event_type.Break_obstacle); 
        MMEventManager.RemoveListener<Breakable_obstacle_event>(this); 
    }

    public void Set_renderers(bool set)
    {
        for(int i = 0; i < renderers.Length; ++i)
        {
            renderers[i].enabled = set;
        }
    }

    protected void Spawn_direction()
    {
        StartCoroutine(Spawn_direction_co());
    }

    protected IEnumerator Spawn_direction_co()
    {
        SpriteRenderer[] model_srs = GetComponentsInChildren<SpriteRenderer>();
        float timer = 0f;

        while(timer<spawn_time)
        {
            for (int i = 0; i < model_srs.Length; i++)
            {
                // With spawn_time 1 and the default glitch_amount 2, at timer 0.5 alpha is 0.5,
                // glitch is 1 and glow is half of glow_color_intensity.
                model_srs[i].material.SetColor("Main Color", new Color(1f, 1f, 1f, Mathf.Lerp(0, 1, timer/spawn_time)));
                model_srs[i].material.SetFloat("_GlitchAmount", Mathf.Lerp(glitch_amount, 0f, timer/spawn_time));
                model_srs[i].material.SetFloat("_Glow", Mathf.Lerp(glow_color_intensity, 0f, timer/spawn_time));
            }
            // The timer advances after the values are set, so the first frame shows the start
            // values; the last frame drawn may stop just short of the end values.
            timer += Time.deltaTime;
            yield return null;
        }   
    }
}
