/*
 * Enabling the object turns on the spawn effect and shows the dodo after spawn_time. A Get_reward
 * character event plays the despawn effect, hides the dodo after despawn_time, then disables the
 * whole object. Disabling hides all three child objects and stops listening.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;

public class Dodo_level_up_action : MonoBehaviour, MMEventListener<Roguelike_character_event>
{
    [SerializeField] public GameObject dodo;
    [SerializeField] public GameObject spawn_vfx;
    [SerializeField] public GameObject despawn_vfx;

    [SerializeField] public float spawn_time = 0.3f;
    [SerializeField] public float despawn_time = 0.3f;
    [SerializeField] public float active_false_time = 1f;

    void OnEnable()
    {
        this.MMEventStartListening<Roguelike_character_event>();
        spawn_vfx.SetActive(true);
        StartCoroutine(Dodo_active(spawn_time, true, true));
    }

    /// <summary>
    /// The waits ignore Time.timeScale. With object_active false, the second wait is
    /// active_false_time minus time (1 − 0.3 = 0.7 s), so the object turns off 1 s after the
    /// coroutine started.
    /// </summary>
    IEnumerator Dodo_active(float time, bool active, bool object_active)
    {
        yield return new WaitForSecondsRealtime(time);

        dodo.SetActive(active);

        if (!object_active)
        {
            yield return new WaitForSecondsRealtime(active_false_time-time);
            gameObject.SetActive(false);
        }

        
    }

    public void Despawn()
    {
        despawn_vfx.SetActive(true);
        StartCoroutine(Dodo_active(despawn_time, false, false));
    }

    void OnDisable()
    {
        spawn_vfx.SetActive(false);
        despawn_vfx.SetActive(false);
        dodo.SetActive(false);
        this.MMEventStopListening<Roguelike_character_event>();
    }

    public void OnMMEvent(Roguelike_character_event eventType)
    {
        if (eventType.EventType == Roguelike_character_event_type.Get_reward)
        {
            Despawn();
        }

    }
}
