/*
 * Puts a boss into an enraged state. Turn_Angry_Mode shows angry_obj, then starts three coroutines
 * that run side by side: an outline pulse on the sprite material, a damage-immunity window of
 * translate_time seconds, and a heal loop. It also hides every aim indicator. OnDisable sets the
 * outline alpha back to zero and stops all of these coroutines at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using WalldoffStudios.Indicators;

public class Angry_Mode_On : MonoBehaviour
{
    public float translate_time = 3.0f;
    public GameObject angry_obj;
    public float blink_min;
    public float blink_max;
    public float blink_value;
    public SpriteRenderer model_renderer;
    private Material material;
    private TopDown_custom_health health;

    private const string shader_outline = "_OutlineAlpha";

    public IndicatorController[] indicators;

    private void Awake()
    {
        // Reading .material gives this renderer its own material instance, so outline changes
        // affect only this sprite.
        material = model_renderer.material;
        health = GetComponent<TopDown_custom_health>();
    }

    private void OnDisable()
    {      
        material = model_renderer.material;
        material.SetFloat(shader_outline, 0.0f);
        StopAllCoroutines();
    }

    public void Turn_Angry_Mode()
    {
        angry_obj.SetActive(true);
        StartCoroutine(Start_Blinking());
        StartCoroutine(Start_Invincibility());
        TurnOffAllIndicaters();
        AngryHealing();
    }

    private IEnumerator Start_Invincibility()
    {
        health.ImmuneToDamage = true;
        yield return new WaitForSeconds(translate_time);
        // Immunity clears translate_time seconds after Turn_Angry_Mode.
        health.ImmuneToDamage = false;
    }

    public void TurnOffAllIndicaters()
    {
        for (int i = 0; i < indicators.Length; i++)
        {
            indicators[i].ToggleAim(false);
            indicators[i].IndicatorResetFillAmount();
        }
    }

    public void AngryHealing()
    {
        StartCoroutine(HealingCo());
    }

    private IEnumerator HealingCo()
    {
        // Heals in 30-point calls, one per frame, while health is at or below 80% of maximum. With
        // maximum 1000, current 500 and 30 added per call, it runs 11 times and stops at 830. If
        // health starts above 80%, nothing happens.
        while (health.CurrentHealth <= (health.MaximumHealth * 0.8f))
        {
            health.UpdateHealthBar(true);
            health.Heal_health(30);
            yield return null;
        }
    }      

    private IEnumerator Start_Blinking()
    {
        float value = material.GetFloat(shader_outline);
        bool add = true;

        while (true)
        {
            // The value ping-pongs: it rises by blink_value until it exceeds blink_max, then falls
            // until it reaches zero or below. With blink_max 1 and blink_value 0.3 it goes roughly
            // 0.3, 0.6, 0.9, 1.2, 0.9, 0.6, 0.3, 0, 0.3.
            if(value > blink_max)
            {
                add = false;
            }
            if(value <= 0.0f)
            {
                add = true;
            }

            if(add)
            {
                value += blink_value;
            }
            else
            {
                value -= blink_value;
            }

            material.SetFloat(shader_outline, value);

            // Waiting Time.deltaTime seconds makes each step last about one frame, so the pulse
            // speed depends on both blink_value and the frame rate.
            yield return new WaitForSeconds(Time.deltaTime);
        }
    }
}
