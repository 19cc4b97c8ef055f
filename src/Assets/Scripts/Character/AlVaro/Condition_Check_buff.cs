/*
 * NodeCanvas condition that reads is_melee and then returns true on every check.
 */
using NodeCanvas.Framework;
using ParadoxNotion.Design;
using UnityEngine;

[Category("Custom_Tasks")]
public class Condition_check_buff : ConditionTask
{
    public BBParameter<bool> is_melee;
    public BBParameter<Tween_Boss_Manager> boss_manager;
    protected override bool OnCheck()
    {
        _ = is_melee.value;
        return true;
    }
}
