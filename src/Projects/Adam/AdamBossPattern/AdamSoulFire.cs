/*
 * A single soul fire that can be told to explode. Call_Start_Explosion shows a warning outline
 * sized from the explosion collider and blinks the model's material. After casting_time it stops
 * the blink, plays the feedbacks and turns on the damage object. Start initializes the damage
 * script and caches the material the blink uses. OnDisable resets the blend and stops coroutines,
 * so a pooled fire comes back without a running countdown. Init only stores the pivot, speed and
 * distance it is given.
 */
using System.Collections;
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using DG.Tweening;
using MoreMountains.Feedbacks;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using UnityEngine;

public class AdamSoulFire : MMMonoBehaviour
{
    [MMInspectorGroup("Warning_Setting", true, 49)]
    public WarningOutLine custom_outline;

    public float out_line_expent_min_val;

    [MMInspectorGroup("Explosion_Blink_Options", true, 49)]
    public float blink_min;
    public float blink_max;
    public float blink_value;
    public MMFeedbacks explosionFeedbacks;

    [MMInspectorGroup("Options", true, 1)]
    public float explosion_life_time;

    public int touch_damage;
    public int explosion_damage;
    
    public float set_active_false_delay;


    [MMInspectorGroup("Setting", true, 5)]
    public Collider_TriggerEnter_Damage_Script explosion_damage_script;

    public GameObject damage_obj;
    public GameObject model_obj;
    public SpriteRenderer model_renderer;

    private Warning_Outline_Use waring_outline_use;
    private CircleCollider2D explosion_circle_collider;
    private Material material;
    private Coroutine blink_coroutine;
    private Transform rotateTrans;
    private float rotateSpeed;
    private float distance;

    private void OnEnable()
    {
        model_obj.SetActive(true);

    }

    void Start()
    {
        waring_outline_use = GetComponent<Warning_Outline_Use>();

        explosion_circle_collider = explosion_damage_script.gameObject.GetComponent<CircleCollider2D>();

        explosion_damage_script.Init(explosion_damage, explosion_life_time);

        // Reading renderer.material gives this renderer its own material instance, so blinking one
        // fire leaves the others unchanged.
        material = model_renderer.material;
    }

    private void OnDisable()
    {
        // The material is also fetched here in case the object is disabled before Start has run.
        if (null == material)
        {
            material = model_renderer.material;
        }

        material.SetFloat("_HitEffectBlend", 0);
        StopAllCoroutines();
    }

    public void Init(Transform pivot, float speed, float distance)
    {
        this.distance = distance;
        rotateTrans = pivot;
        rotateSpeed = speed;
    }

    public void Call_Start_Explosion(float casting_time)
    {
        StartCoroutine(Start_Explosion(casting_time));
    }

    IEnumerator Start_Explosion(float casting_time)
    {
        if (!gameObject.activeSelf)
        {
            yield break;
        }

        float half_time = casting_time * .5f;

        custom_outline.life_time = casting_time;
        // The outer line finishes out_line_expent_min_val earlier than the inner circle; casting 2
        // with a value of 0.5 gives an expand time of 1.5.
        custom_outline.out_line_expand_time = casting_time - out_line_expent_min_val;
        custom_outline.in_circle_expand_time = casting_time;
        custom_outline.in_circle_range = explosion_circle_collider.radius * 4;
        custom_outline.out_line_range = explosion_circle_collider.radius * 4;
        SB_Custom_Warning_Outline ui = waring_outline_use.Spawn_delay_warning_UI_Get(transform.position, custom_outline, transform, true);
        blink_coroutine = StartCoroutine(Start_Blinking());

        // The two half waits add up to casting_time before the explosion.
        yield return new WaitForSeconds(half_time);

        yield return new WaitForSeconds(half_time);
        Explosion();
        ui.gameObject.SetActive(false);
    }

    IEnumerator Start_Blinking()
    {
        // The blend climbs by blink_value until it passes blink_max, then falls until it is 0 or
        // below; with max 1 and step 0.5 it goes 0.5, 1, 1.5, 1, 0.5, 0, 0.5, so it can overshoot
        // the max by one step.
        float value = material.GetFloat("_HitEffectBlend");
        bool add = true;
        while (true)
        {
            if (value > blink_max)
            {
                add = false;
            }

            if (value <= 0)
            {
                add = true;
            }

            if (add)
            {
                value += blink_value;
            }
            else
            {
                value -= blink_value;
            }

            material.SetFloat("_HitEffectBlend", value);
            // Roughly one step per frame.
            yield return new WaitForSeconds(Time.deltaTime);
        }
    }

    void Explosion()
    {
        // The blend is reset only if a blink was started.
        if (blink_coroutine != null)
        {
            StopCoroutine(blink_coroutine);
            material.SetFloat("_HitEffectBlend", 0);
        }

        explosionFeedbacks?.PlayFeedbacks();
        // Turning on damage_obj releases the explosion; the fire itself stays active here.
        damage_obj.SetActive(true);
    }
}
