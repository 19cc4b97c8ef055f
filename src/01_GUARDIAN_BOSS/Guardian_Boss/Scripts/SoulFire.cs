/*
 * A soul fire minion that wanders on a Zigzag_Movement, deals touch damage and explodes on
 * command. Call_Start_Explosion shows an outline warning sized from the explosion collider and
 * starts a blink loop on the material's _HitEffectBlend. It pauses movement halfway through the
 * cast, then stops blinking and enables the damage object. Movement resumes when the explosion
 * damage script raises its disable event. Disabling resets the blend, stops coroutines and removes
 * the soul from its Pattern_SpawnWanderSoul. Rage upgrades scale speed and both damages for a
 * while, then restore the values cached in Start.
 */
using DarkTonic.MasterAudio;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using NodeCanvas.Framework;
using System.Collections;
using UnityEngine;

public class SoulFire : Wizard_Minion
{
    [MMInspectorGroup("Warning_Setting", true, 49)]
    public WarningOutLine custom_outline;
    public float out_line_expent_min_val;

    [MMInspectorGroup("Explosion_Blink_Options", true, 49)]
    public float blink_min;
    public float blink_max;
    public float blink_value;


    [MMInspectorGroup("Upgrade_Setting", true, 13)]
    public float upgrade_touch_damage_ratio;
    public float upgrade_explosion_damage_ratio;
    public float upgrade_movement_speed_ratio;

    [MMInspectorGroup("Options", true, 1)]
    public float explosion_life_time;
    public int touch_damage;
    public int explosion_damage;
    public float set_active_false_delay;

    [MMInspectorGroup("Setting", true, 5)]
    public Collider_TriggerEnter_Damage_Script explosion_damage_script;
    public Zigzag_Movement movement;
    public GameObject damage_obj;
    public GameObject model_obj;
    public SpriteRenderer model_renderer;
    public Pattern_SpawnWanderSoul pattern;

    Warning_Outline_Use waring_outline_use;

    CircleCollider2D explosion_circle_collider;

    /// <summary>
    /// Speed read in Start; it is the base for upgrades and the value restored afterward.
    /// </summary>
    float existing_movement_speed;

    /// <summary>
    /// Renderer.material returns a per-renderer instance, so blinking changes only this soul.
    /// </summary>
    Material material;
    Coroutine blink_coroutine;
    private void OnEnable()
    {
        model_obj.SetActive(true);
    }
    void Start()
    {
        waring_outline_use = GetComponent<Warning_Outline_Use>();
        explosion_circle_collider = explosion_damage_script.gameObject.GetComponent<CircleCollider2D>();
        existing_movement_speed = movement.Speed;

        explosion_damage_script.Init(explosion_damage, explosion_life_time);
        explosion_damage_script.event_On_Disable.AddListener(() =>
        { 
            movement.ResumeMovement(); 
        });
        material = model_renderer.material;
    }

    private void OnDisable()
    {
        // A soul not spawned by the pattern skips cleanup; the material is fetched here because a
        // disable can happen before Start.
        if(null == pattern)
        {
            return;
        }
        if(null == material)
        {
            material = model_renderer.material;
        }
        material.SetFloat("_HitEffectBlend", 0);
        StopAllCoroutines();
        // Keeps the pattern's list limited to live souls; when the list empties, the pattern
        // clears its remain flag.
        pattern.UnRegister_Will_Disable_Soul(this);
    }

    public override void OnDead()
    {
        base.OnDead();
    }

    public void UnRegister_In_List()
    {
        pattern.UnRegister_Will_Disable_Soul(this);
    }
    public void Call_Start_Explosion(float casting_time)
    {
        StartCoroutine(Start_Explosion(casting_time));
    }
    IEnumerator Start_Explosion(float casting_time)
    {
        // The cast splits into two halves: 2 s gives 1 s of moving while blinking, then 1 s
        // standing still before the blast.
        float half_time = casting_time * 0.5f;
        custom_outline.life_time = casting_time;
        // The outline grows for the cast time minus out_line_expent_min_val, e.g. 2 - 0.5 = 1.5 s,
        // so it finishes before the inner circle.
        custom_outline.out_line_expand_time = casting_time - out_line_expent_min_val;
        custom_outline.in_circle_expand_time = casting_time;
        // Both warning ranges are four times the collider radius, e.g. a radius of 0.5 gives 2.
        custom_outline.in_circle_range = explosion_circle_collider.radius * 4f;
        custom_outline.out_line_range = explosion_circle_collider.radius * 4f;
        waring_outline_use.Spawn_delay_warning_ui(transform.position, custom_outline, transform);
        blink_coroutine = StartCoroutine(Start_Blinking());
        yield return new WaitForSeconds(half_time);
        movement.PauseMovement();
        yield return new WaitForSeconds(half_time);


        Explosion();
    }

    IEnumerator Start_Blinking()
    {
        float value = material.GetFloat("_HitEffectBlend");
        bool add = true;
        // Ping-pongs the blend until it is stopped: with a step of 0.25 and a max of 1 it runs
        // 0.25, 0.5, 0.75, 1, 1.25, then back down 1, 0.75, 0.5, 0.25, 0, then up again.
        while(true)
        {
            if(value > blink_max)
            {
                add = false;
            }

            if(value <= 0)
            {
                add = true;
            }

            if(true == add)
            {
                value += blink_value;
            }
            else
            {
                value -= blink_value;
            }
            material.SetFloat("_HitEffectBlend", value);
            // Waiting deltaTime seconds steps the blend about once per frame.
            yield return new WaitForSeconds(Time.deltaTime);
        }
    }

    void Explosion()
    {
        if (blink_coroutine != null)
        {
            StopCoroutine(blink_coroutine);
            // The blend is reset so the sprite does not stay partly flashed after the blast.
            material.SetFloat("_HitEffectBlend", 0);
        }
        damage_obj.SetActive(true);
    }

    public override void Upgrade()
    {
    }

    public override void Go_Back_To_Before_Upgrade()
    {
        rage_icon_obj.gameObject.SetActive(false);
        movement.Speed = existing_movement_speed;
        explosion_damage_script.Set_Damage(explosion_damage);
        damage_script.origin_damage = touch_damage;
        damage_script.DamageCaused = touch_damage;
    }

    public override IEnumerator Upgrade_For_A_Moment(float time)
    {
        rage_icon_obj.gameObject.SetActive(true);
        movement.Speed = existing_movement_speed * upgrade_movement_speed_ratio;
        // Ratios multiply the base values and truncate to int, e.g. explosion 10 × 1.5 gives 15
        // and touch 3 × 1.5 gives 4.
        float will_set_damage = explosion_damage * upgrade_explosion_damage_ratio;
        explosion_damage_script.Set_Damage((int)will_set_damage);
        will_set_damage = touch_damage * upgrade_touch_damage_ratio;
        damage_script.origin_damage = (int)will_set_damage;
        damage_script.DamageCaused = (int)will_set_damage;
        yield return new WaitForSeconds(time);
        // Values return to the Start baseline; overlapping calls each restore at their own end.
        Go_Back_To_Before_Upgrade();
    }
}
