/*
 * Sends a PolyNav agent to a random point for move_time seconds, then ends with failure and
 * refuses to restart until rest_time has passed since that end. Each start checks health, sets the
 * agent's speed and calls DoWander. DoWander picks a destination at least minWanderDistance from
 * the agent, centred on the agent, the brain's target or the map, depending on is_random_base. A
 * running action ends on death, on detection when is_patrol is set, or when the move time expires.
 * is_stop_agent_at_notmove also toggles the TopDownEngine agent's isCanMove flag around each move.
 */
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using NodeCanvas.Framework;
using PolyNav;
using UnityEngine;
using UnityEngine.Serialization;

namespace Dorsatra.Roguelike.BehaviorTree
{
    [ParadoxNotion.Design.Category("EnemyAction")]
    public class Action_period_wander : ActionTask
    {
        /// <summary>
        /// Declared with new, hiding any inherited member of the same name; its value is copied
        /// into the agent's maxSpeed on each start.
        /// </summary>
        public new BBParameter<float> speed = 4f;
        public BBParameter<float> minWanderDistance = 5f;
        public BBParameter<float> maxWanderDistance = 20f;

        public bool repeat = true;
        public float move_time = .5f;
        public float rest_time = 1f;
        public bool is_random_base = true;
        protected PolyNavAgent nav_agent;
        protected float wander_timeStamp;
        protected AIDecisionDetectTargetRadius2D detect;
        protected CharacterOrientation2D orientation;
        public bool is_stop_agent_at_notmove = false;
        protected AIBrain brain;
        protected bool is_move_start;
        public bool is_patrol = false;

        protected override string OnInit()
        {
            nav_agent = agent.GetComponent<PolyNavAgent>();
            orientation = agent.GetComponent<CharacterOrientation2D>();
            brain = agent.GetComponent<AIBrain>();
            return base.OnInit();
        }


        protected override void OnExecute()
        {
            if (agent.GetComponent<Health>().CurrentHealth <= 0)
            {
                EndAction(false);
                return;
            }

            // Rest gate: wander_timeStamp is restamped when a move ends, so with rest_time 1 and a
            // move ending at 7.0, any start before 8.0 fails at once; is_move_start lets the very
            // first run skip this gate.
            if (is_move_start && Time.timeSinceLevelLoad < wander_timeStamp + rest_time)
            {
                EndAction(false);
                return;
            }

            is_move_start = true;
            if (is_stop_agent_at_notmove)
            {
                agent.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove = true;
            }

            nav_agent.maxSpeed = speed.value;

            // Fetched on every start; OnUpdate relies on it when is_patrol is set.
            detect = agent.GetComponent<AIDecisionDetectTargetRadius2D>();
            DoWander();
        }

        protected override void OnUpdate()
        {
            if (agent.GetComponent<Health>().CurrentHealth <= 0)
            {
                if (is_stop_agent_at_notmove)
                {
                    agent.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove = false;
                }

                EndAction(false);
                return;
            }

            // Patrol mode ends with success on detection; with no return here, the timeout check
            // below still runs in the same frame.
            if (is_patrol && detect.Decide())
            {
                EndAction();
            }

            // wander_timeStamp holds the move's start from DoWander: starting at 3.0 with
            // move_time 0.5, the move ends after 3.5 and that moment becomes the rest start.
            if (Time.timeSinceLevelLoad > wander_timeStamp + move_time)
            {
                if (is_stop_agent_at_notmove)
                {
                    agent.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove = false;
                }

                wander_timeStamp = Time.timeSinceLevelLoad;
                EndAction(false);
            }
        }

        void DoWander()
        {
            wander_timeStamp = Time.timeSinceLevelLoad;
            float minWanderDistance = this.minWanderDistance.value;
            float maxWanderDistance = this.maxWanderDistance.value;
            // Keeps the minimum between 0.01 and the maximum, so min 30 with max 20 becomes 20.
            minWanderDistance = Mathf.Clamp(minWanderDistance, 0.01f, maxWanderDistance);
            maxWanderDistance = Mathf.Clamp(maxWanderDistance, minWanderDistance, maxWanderDistance);

            // Starts at zero distance from the agent, so the loop always draws at least once.
            var wanderDestination = nav_agent.position;
            // Redraws until the point is at least minWanderDistance from the agent, whatever the
            // disc's centre; there is no attempt limit.
            while ((wanderDestination - nav_agent.position).sqrMagnitude < minWanderDistance * minWanderDistance)
            {
                if (brain.Target != null && !is_random_base)
                {
                    // The disc radius is maxWanderDistance plus the agent's stopping distance.
                    wanderDestination = Random.insideUnitCircle * (maxWanderDistance + nav_agent.stoppingDistance) +
                                        (Vector2)brain.Target.position;
                }
                else if (PolyNav2D.current != null && !is_random_base)
                {
                    wanderDestination = Random.insideUnitCircle * (maxWanderDistance + nav_agent.stoppingDistance) +
                                        (Vector2)PolyNav2D.current.transform.position;
                }
                else
                {
                    wanderDestination = Random.insideUnitCircle * (maxWanderDistance + nav_agent.stoppingDistance) +
                                        nav_agent.position;
                }
            }

            // Points off the walkable map are snapped to the nearest map edge before being used.
            if (!nav_agent.map.PointIsValid(wanderDestination))
            {
                wanderDestination = nav_agent.map.GetCloserEdgePoint(wanderDestination);
            }

            nav_agent.SetDestination(wanderDestination);
            // Faces left (-1) when the destination lies left of the agent, otherwise right.
            int sign = agent.transform.position.x > wanderDestination.x ? -1 : 1;
            orientation.FaceDirection(sign);
        }

        protected override void OnPause()
        {
            // Pausing halts the agent exactly as stopping does.
            OnStop();
        }

        protected override void OnStop()
        {
            nav_agent.Stop();
        }
    }
}
