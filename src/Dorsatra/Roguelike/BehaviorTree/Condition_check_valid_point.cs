/*
 * A condition that is true when the agent's position lies inside the current PolyNav2D map, and
 * false when there is no current map.
 */
using PolyNav;
using NodeCanvas.Framework;

namespace Dorsatra.Roguelike.BehaviorTree
{
    [ParadoxNotion.Design.Category("EnemyAction")]
    public class Condition_check_valid_point : ConditionTask
    {
        protected override string OnInit()
        {
            return null;
        }

        protected override void OnEnable()
        {
        }

        protected override void OnDisable()
        {
        }

        protected override bool OnCheck()
        {
            if (PolyNav2D.current == null)
            {
                return false;
            }

            // The position's z is dropped when it is converted for the 2D map test.
            return PolyNav2D.current.PointIsValid(agent.transform.position);
        }
    }
}
