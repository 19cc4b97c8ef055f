/*
 * Player damage area with two behaviours chosen by transforming_one_time. In one-time mode, a
 * single hit deactivates the object. Otherwise, damage repeats every tick interval after the
 * player enters, until the player leaves. The longer Init overload also schedules deactivation
 * when a poolable component is present. Destroy_Time_Set schedules deactivation and tracks elapsed
 * time for Remain_time. Destroy stops all coroutines before deactivating, and OnDisable cancels
 * any pending Invokes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MoreMountains.TopDownEngine;
using MoreMountains.Tools;

public class Collider_TickDamage_Script : MonoBehaviour
{
    int tick_damage;
    float tick_damage_interval_time;
    public bool transforming_one_time;
    /// <summary>
    /// Seconds left since the last Destroy_Time_Set. With a life of 5 and 2 s elapsed, it returns
    /// 3.
    /// </summary>
    public float Remain_time { get { return life_time - active_on_timer;  } }

    float active_on_timer;
    bool trigger_enter;
    float life_time;
    Health will_decrease_health;

    MMPoolableObject MMPoolableObject;

    public void Init(int damage, float tick_interval_time)
    {
        transforming_one_time = false;

        tick_damage = damage;
        tick_damage_interval_time = tick_interval_time;
    }

    public void Destroy_Time_Set(float time)
    {
        life_time = time;
        active_on_timer = 0.0f;

        StartCoroutine(Caculate_Life_Time());

        Invoke("Destroy", time);
    }

    public void Init(int damage, float tick_interval_time, float life_time, bool transforming_one_time = false)
    {
        MMPoolableObject = GetComponent<MMPoolableObject>();

        if (MMPoolableObject != null)
        {
            // Deactivation is scheduled when life_time is positive or above the pool's LifeTime.
            // If there is no MMPoolableObject, nothing is scheduled.
            if(MMPoolableObject.LifeTime < life_time)
            {
                Invoke("Destroy", life_time);
            }
            else if (life_time > 0f)
            {
                Invoke("Destroy", life_time);
            }
        }

        this.tick_damage = damage;
        this.tick_damage_interval_time = tick_interval_time;
        this.transforming_one_time = transforming_one_time;
    }

    private IEnumerator Caculate_Life_Time()
    {
        float start_time = Time.timeSinceLevelLoad;

        while (true)
        {
            // Elapsed level time since Destroy_Time_Set, refreshed every frame for Remain_time.
            active_on_timer = Time.timeSinceLevelLoad - start_time;
            yield return null;
        }
    }

    void OnDisable()
    {
        // Cancelling here keeps an old Destroy timer from switching off this object after it is
        // reused.
        CancelInvoke();
    }

    private void Destroy()
    {
        StopAllCoroutines();
        // This also ends the life-time tracker and any running tick loops.
        this.gameObject.SetActive(false);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.CompareTag("Player"))
        {
            if(transforming_one_time)
            {
                collision.gameObject.GetComponent<Health>().Damage(tick_damage, this.gameObject, 0f, 0f, transform.position);
                gameObject.SetActive(false);

                return;
            }

            // Each entry starts another tick coroutine. All running loops damage the Health stored
            // by the most recent entry.
            trigger_enter = true;

            Health health = collision.gameObject.GetComponent<Health>();
            will_decrease_health = health;

            StartCoroutine(Start_TickDamaging());
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            // Leaving stops every coroutine on this component, including Caculate_Life_Time, so
            // Remain_time stops changing from then on.
            StopAllCoroutines();
        }
    }

    private IEnumerator Start_TickDamaging()
    {
        while (trigger_enter)
        {
            // The first hit comes one interval after entry. With a 0.5 s interval, hits land at
            // 0.5, 1.0 and 1.5 s. The loop ends only through StopAllCoroutines, since
            // trigger_enter stays true.
            yield return new WaitForSeconds(tick_damage_interval_time);
            will_decrease_health.Damage(tick_damage, gameObject, 0, 0, transform.position);
        }
    }
}
