/*
 * Event struct carrying a Breakable_obstacle_event_type, broadcast through MMEventManager by
 * Trigger, which reuses one static instance for each call.
 */
using MoreMountains.Tools;
using UnityEngine;

public struct Breakable_obstacle_event
{
    public Breakable_obstacle_event_type EventType;
    static Breakable_obstacle_event e;

    public Breakable_obstacle_event (Breakable_obstacle_event_type event_Type)
    {
        EventType = event_Type;
    }
    public static void Trigger (Breakable_obstacle_event_type event_Type) {
        e.EventType = event_Type;
        MMEventManager.TriggerEvent(e);
    }
}
