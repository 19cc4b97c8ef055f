/*
 * Poison floor area. Each time it is enabled it starts two timed coroutines. One waits 0.3 s,
 * grows the area to the player's range-scaled size, turns on cooldown damage and then shows
 * bubbles one at a time. The other waits until shortly before the pooled lifetime ends, turns
 * damage off and shrinks the area away. Disabling hides every bubble and stops all coroutines, so
 * a reused instance starts again from scratch.
 */
using System.Collections;
using System.Collections.Generic;
using MoreMountains.TopDownEngine;
using UnityEngine;
using Dorsatra.Roguelike.TopDown_Custom;

public class Poison_floor_acting : Object_acting
{
    private Projectile ora_projectile;
    private Damage_on_cooltime damage_on_cooltime;

    public List<GameObject> poison_bubbles = new List<GameObject>();
    public List<GameObject> electrics = new List<GameObject>();

    // control
    private float size_down_start_time;
    private float timer;

    private Custom_poolable_object custom_poolable;

    /// <summary>
    /// One cached wait object is reused for every bubble, instead of allocating a new one each
    /// time.
    /// </summary>
    private WaitForSeconds bubble_spawn_tick = new WaitForSeconds(0.07f);
    private void OnEnable()
    {
        // Returning here means no coroutine starts, so without a player character the floor never
        // grows, damages or shrinks.
        if (TopDown_custom_myCharacter.instance == null)
        {
            return;
        }
        if (TopDown_custom_myCharacter.character_status_base == null)
        {
            TopDown_custom_myCharacter.instance.Set_character();
        }

        timer = 0;

        // anchorScale and size_up_scale come from Object_acting. For example, an anchorScale of 1
        // with an atk_range_bonus of 1.5 gives a target scale of 1.5.
        size_up_scale = anchorScale * TopDown_custom_myCharacter.character_status_base.atk_range_bonus.Value;
        if (custom_poolable)
        {
            // Shrinking starts 0.5 s before the pool lifetime ends. A LifeTime of 5 gives 4.5 s,
            // which leaves room for the shrink to play.
            size_down_start_time = custom_poolable.LifeTime - 0.5f;
        }
        else
        {
            size_down_start_time = 4.5f;
        }

        StartCoroutine(Size_control());
        StartCoroutine(Ora_size_down());

        if (SoulCodeManager.Instance)
        {
            if (SoulCodeManager.Instance.is_sas_virusFloor_on)
            {
                // The hit particle pooler is only filled when empty, so the floor-hand explosion
                // pooler is assigned once and then kept across reuses.
                if (damage_on_cooltime.hitParticlePooler == null)
                {
                    damage_on_cooltime.hitParticlePooler = SoulCodeManager.Instance.floorHandExplosionPooler;
                }
            }
        }
    }
    private void OnDisable()
    {
        // Hides the bubbles turned on by Bubble_control, so the next activation rolls them again
        // from all hidden.
        for(int i = 0; i < poison_bubbles.Count; i++)
        {
            poison_bubbles[i].SetActive(false);
        }

        StopAllCoroutines();
    }
    private void Awake()
    {
        ora_projectile = GetComponent<Projectile>();
        damage_on_cooltime = GetComponent<Damage_on_cooltime>();
        custom_poolable = GetComponent<Custom_poolable_object>();
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {

    }
    IEnumerator Ora_size_down()
    {

        timer = 0;

        // This uses the timer field. Size_control declares its own local timer, so the two
        // coroutines do not disturb each other's count.
        while (timer < size_down_start_time)
        {
            timer += Time.deltaTime;
            yield return null;
        }

        // Damage is turned off before the shrink starts, so the fading area no longer hurts
        // anything.
        damage_on_cooltime.enabled = false;
        timer = 0;
        Size_Down_and_Remove();
    }
    IEnumerator Size_control()
    {
        float timer = 0;
        // Growth and damage wait 0.3 s after enable.
        while (timer < 0.3f)
        {
            timer += Time.deltaTime;
            yield return null;
        }
        Size_Up();
        damage_on_cooltime.enabled = true;

        StartCoroutine(Bubble_control());

    }
    IEnumerator Bubble_control()
    {
        for(int i = 0; i < poison_bubbles.Count; i++)
        {
            bool bubbleOn = false;

            // The integer Random.Range returns 0 to 9. Values 4 to 9 pass, so each bubble has a 6
            // in 10 chance to appear.
            if (Random.Range(0, 10) > 3)
            {
                bubbleOn = true;
            }

            if (bubbleOn)
            {
                // The 0.07 s wait comes only before bubbles that appear, so skipped bubbles add no
                // delay.
                yield return bubble_spawn_tick;
                poison_bubbles[i].SetActive(true);
            }
        }
    }

}
