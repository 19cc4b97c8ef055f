/*
 * Event struct carrying a Roguelike_Monster_event_type, broadcast through MMEventManager by
 * Trigger, which overwrites and reuses one static instance.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using UnityEngine;

public struct Roguelike_monster_event
{
    public Roguelike_Monster_event_type eventType;
    static Roguelike_monster_event e;

    public Roguelike_monster_event(Roguelike_Monster_event_type event_type)
    {
        eventType = event_type;
    }
    
    public static void Trigger(Roguelike_Monster_event_type event_Type)
    {
        e.eventType = event_Type;    
        MMEventManager.TriggerEvent(e);
    }
}
