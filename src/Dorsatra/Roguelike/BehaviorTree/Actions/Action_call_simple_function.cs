/*
 * Asks the blackboard's boss manager to run Setting_Pattern_Index and reports success, all within
 * one execution.
 */
using UnityEngine;
using ParadoxNotion.Design;
using NodeCanvas.Framework;
using MoreMountains.TopDownEngine;
using Newtonsoft.Json.Linq;

namespace Dorsatra.Roguelike.BehaviorTree
{
    public class Action_call_simple_function : ActionTask
    {
        public BBParameter<Tween_Boss_Manager> boss_manager;

        protected override void OnExecute()
        {
            if(boss_manager.value.Is_berserk)
            {
                EndAction(true);
            }
            boss_manager.value.Setting_Pattern_Index();
            EndAction(true);
        }
    }
}
