/*
 * A condition that sets the agent's navigation movement flag every time it is checked: isStop true
 * blocks movement and passes, false allows movement and fails.
 */
using Dorsatra.Roguelike;
using NodeCanvas.Framework;
using ParadoxNotion.Design;
using UnityEngine;
namespace Dorsatra.Rogulike.BehaviorTree
{
    [Category("EnemyAction")]
    public class Condition_stop_move : ConditionTask
    {
        //If mode is wait, return true.
        //Else, return false.
        public bool isStop = false;
        protected PolyNavAgent_with_TopDownEngine nav;
        protected override string OnInit()
        {
            nav = agent.GetComponent<PolyNavAgent_with_TopDownEngine>();

            return null;
        }

        protected override bool OnCheck()
        {
            nav.isCanMove = !isStop;
            return isStop;
        }
    }
}
