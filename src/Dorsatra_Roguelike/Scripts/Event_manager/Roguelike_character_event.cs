/*
 * Event struct carrying a character event type and an optional target GameObject, broadcast
 * through MMEventManager by static Trigger overloads that share one reused instance.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using UnityEngine;

public struct Roguelike_character_event
{
    public Roguelike_character_event_type EventType;
    public GameObject target;

    static Roguelike_character_event e;

    public Roguelike_character_event(Roguelike_character_event_type eventType)
    {
        EventType = eventType;
        target = null;
    }

    public static void Trigger(Roguelike_character_event_type eventType)
    {
        // target is not reset here, so listeners still see whatever GameObject the last
        // two-argument call stored.
        e.EventType = eventType;
        MMEventManager.TriggerEvent(e);
    }

    public static void Trigger(Roguelike_character_event_type eventType, GameObject go)
    {
        e.EventType = eventType;
        e.target = go;
        MMEventManager.TriggerEvent(e);
    }
}
