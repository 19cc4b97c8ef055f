/*
 * Drives a scope marker that chases the Player-tagged object, stops, and fires once. Update counts
 * aim_time and then shoot_time, and moves the marker only before it stops; Shoot opens a 0.1
 * second damage window and deactivates the object, and the next OnEnable resets the flags and
 * timers. A flashing coroutine, also timed against aim_time, blinks faster and faster and ends
 * holding warning_color.
 */
using DG.Tweening;
using MoreMountains.TopDownEngine;
using System;
using System.Collections;
using UnityEngine;

public class Ranger_snipe : MonoBehaviour
{
    Transform target;
    public SpriteRenderer sr;
    public float scope_speed = 10.0f;
    public float chasing_speed = 100f;
    public float chasing_dist = 3f;

    public float aim_time = 2f;
    public float shoot_time = 0.5f;
    public bool is_shoot_stance = false;
    public bool is_shoot = false;
    protected float shoot_timer = 0f;
    protected float aim_timer = 0f;

    protected float max_twinkle_time = 0.5f;
    protected float min_twinkle_time = 0.1f;

    public GameObject shoot_damage;
    public GameObject shoot_vfx;

    /// <summary>
    /// Captured once in Awake, so every flash and every re-enable returns to the sprite's starting
    /// colour.
    /// </summary>
    protected Color origin_color;
    public Color warning_color = Color.red;
    private void Awake()
    {
        origin_color = sr.color;
    }
    private void OnEnable()
    {
        if (GameObject.FindGameObjectWithTag("Player") == null)
            return;
        target = GameObject.FindGameObjectWithTag("Player").transform;
        is_shoot_stance = false;
        is_shoot = false;
        aim_timer = 0f;
        shoot_timer = 0f;
        sr.color = origin_color;
        sr.enabled = true;
        StartCoroutine(Scope_twinkle_co());
    }

    private void Update()
    {
        aim_timer += Time.deltaTime;
        if(aim_timer >= aim_time && !is_shoot_stance)
        {
            is_shoot_stance = true;
        }

        if(is_shoot_stance)
        {
            shoot_timer += Time.deltaTime;
            // is_shoot limits Shoot to one call per enable, and the stance is only cleared again
            // by OnEnable.
            if(shoot_timer >= shoot_time && !is_shoot)
            {
                is_shoot = true;
                Shoot();
            }
        }

        float dist = Vector3.Distance(target.position, transform.position);

        // Moves only before the stance begins, and the 0.1 threshold stops it once it sits on the
        // target. Beyond chasing_dist it uses the fast speed: with the default values a distance
        // of 5 gives 100 units per second and a distance of 2 gives 10.
        if (dist > 0.1f && !is_shoot_stance)
        {
            Vector3 dir = target.position - transform.position;
            dir.Normalize();
            float speed = dist > chasing_dist ? chasing_speed : scope_speed;
            transform.position += dir * speed * Time.deltaTime;
        }
    }




    public void Shoot()
    {
        StartCoroutine(Shoot_damage_co());


    }

    private IEnumerator Shoot_damage_co()
    {
        shoot_damage.SetActive(true);
        sr.enabled = false;

        if (shoot_vfx != null)
        {
            foreach (ParticleSystem p in shoot_vfx.GetComponentsInChildren<ParticleSystem>())
            {
                p.Play();
            }
        }

        yield return new WaitForSeconds(0.1f);
        shoot_damage.SetActive(false);

        gameObject.SetActive(false);
    }

    private IEnumerator Scope_twinkle_co()
    {
        float timer = 0f;
        float twinkle_time = max_twinkle_time;

        // Each pass flashes once per twinkle_time and halves it until it is clamped at
        // min_twinkle_time: with the default values 0.5, 0.25, 0.125, then 0.1 for every later
        // pass, summed until aim_time is reached.
        while(timer < aim_time)
        {
            sr.DOColor(warning_color, twinkle_time * 0.5f).SetEase(Ease.Linear).onComplete += () =>
            {
                sr.DOColor(origin_color, twinkle_time * 0.5f).SetEase(Ease.Linear);
            };

            yield return new WaitForSeconds(twinkle_time);
            timer += twinkle_time;

            if(twinkle_time > min_twinkle_time)
                twinkle_time = Mathf.Clamp(twinkle_time * 0.5f, min_twinkle_time, max_twinkle_time);
        }

        // Stops any running colour tween so the solid warning colour set next is not overwritten
        // by a fade back.
        sr.DOKill(false);
        sr.color = warning_color;
        yield break;
    }
}
