/*
 * Pooled range indicator: on enable, the base sprite is set to goal_scale and, when
 * is_use_active_sprite is on, the active sprite grows toward it over charging_time. After that, an
 * optional end feedback plays once. The lifetime is split into charging time plus destroy_delay,
 * so the indicator lingers after charging finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MoreMountains.Tools;
using MoreMountains.Feedbacks;

public class UI_range : MMPoolableObject
{
    public bool is_use_active_sprite = true;
    public Range_ui_type type;
    protected SpriteRenderer base_sr;
    protected SpriteRenderer active_sr;
    public float charging_time;
    public Vector3 goal_scale;
    public float destroy_delay;

    protected MMFeedbacks end_feedback;
    protected void Awake()
    {
        base_sr = transform.Find("Base_sprite").GetComponent<SpriteRenderer>();
        active_sr = transform.Find("Active_sprite").GetComponent<SpriteRenderer>();
        // With LifeTime 1 and destroy_delay 0.5, LifeTime becomes 1.5 and charging_time becomes 1,
        // leaving half a second after the charge.
        LifeTime += destroy_delay;
        charging_time = LifeTime - destroy_delay;
    }
    protected override void OnEnable()
    {
        base.OnEnable();
        base_sr.transform.localScale = goal_scale;
        // Circle grows from a point; Rectagle keeps full height and grows only along x.
        switch (type)
        {
            case Range_ui_type.Circle:
                active_sr.transform.localScale = Vector3.zero;
                break;

            case Range_ui_type.Rectagle:
                active_sr.transform.localScale = new Vector3(0, goal_scale.y, 0);
                break;
        }
        if (is_use_active_sprite)
            StartCoroutine(Charging_coroutine());
    }

    protected IEnumerator Charging_coroutine()
    {
        float timer = 0;
        Vector3 origin_scale = active_sr.transform.localScale;
        while (timer < charging_time)
        {
            active_sr.transform.localScale = Vector3.Lerp(origin_scale, goal_scale, timer / charging_time);
            timer += Time.deltaTime;
            yield return null;
        }
        end_feedback?.PlayFeedbacks();
        // Cleared so a reused pooled object won't replay it unless Set_end_feedback is called
        // again.
        end_feedback = null;
    }
    public void Set_life_time(float life_time)
    {
        LifeTime = life_time;
        charging_time = LifeTime - destroy_delay;
    }
    public void Set_end_feedback(MMFeedbacks feedback)
    {
        end_feedback = feedback;
    }
}
