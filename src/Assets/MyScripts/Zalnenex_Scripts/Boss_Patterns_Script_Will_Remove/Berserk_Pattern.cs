/*
 * Base for boss patterns that have a berserk variant. It caches the Blackboard after the base
 * setup and requires subclasses to apply berserk settings and handle death.
 */
using MoreMountains.Tools;
using NodeCanvas.Framework;
using UnityEngine;

public abstract class Berserk_Pattern : Boss_Pattern
{
    [MMInspectorGroup("Berserk Testing Options", true, 5)]
    public bool is_berserk;
    public Type type;
    public bool is_upgrade;

    protected Blackboard blackboard;

    protected override void Start()
    {
        base.Start();
        blackboard = GetComponent<Blackboard>();
    }

    public abstract void Berserk_Mode_Setting();
    public abstract void On_Dead();

    public enum Type
    {
        Ranger, Melee
    }
}
