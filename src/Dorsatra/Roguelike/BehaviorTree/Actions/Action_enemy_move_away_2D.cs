/*
 * Drives a Character's movement ability away from the object tagged "Player", one axis at a time,
 * and fails once the straight-line distance to it exceeds MaximumDistance. The movement ability is
 * looked up once at init and the target is found each time the action starts. Each update then
 * pushes a unit input per axis away from the target and zeroes any axis whose gap already passes
 * the limit. Stopping zeroes both axes.
 */
using MoreMountains.TopDownEngine;
using NodeCanvas.Framework;
using UnityEngine;
using MoreMountains.Tools;
using UnityEngine.Serialization;

namespace Dorsatra.Roguelike.BehaviorTree
{
    [ParadoxNotion.Design.Category("EnemyAction")]
    public class Action_enemy_move_away_2D : ActionTask
    {
        /// the maximum distance away from the target this Character can reach.
        [Tooltip("the maximum distance away from the target this Character can reach.")]
        public BBParameter<float> MaximumDistance = 5f;
        public LayerMask ObstacleLayerMask = LayerManager.ObstaclesLayerMask;
        public float ObstaclesDetectionDistance = 1f;
        public float ObstaclesCheckFrequency = 1f;

        public Vector2 MinimumRandomDirection = new Vector2(-1f, -1f);
        public Vector2 MaximumRandomDirection = new Vector2(1f, 1f);

        protected CharacterMovement _characterMovement = null;
        protected GameObject target;
        protected Vector2 _direction = Vector2.zero;
        protected Collider2D _collider;
        public BBParameter<float> _lastObstacleDetectionTimestamp = 0f;

        public BBParameter<float> moveTimestamp = 0;
        public BBParameter<float> intervalTimestamp = 0;

        protected AIDecisionDetectTargetRadius2D radius2D;

        protected override string OnInit()
        {
            // Resolved once at init; the null-conditional leaves the field null when no Character
            // sits on or above the agent.
            _characterMovement = agent.GetComponentInParent<Character>()?.FindAbility<CharacterMovement>();
            return null;
        }

        protected override void OnExecute()
        {
            // Looked up on each start rather than at init; a null result makes Move fail the
            // action on its first update.
            target = GameObject.FindGameObjectWithTag("Player");
        }

        protected override void OnUpdate()
        {
            Move();
        }

        /// <summary>
        /// Stops the movement.
        /// </summary>
        protected override void OnStop()
        {
            // Null-conditional, so stopping does not throw when no movement ability was found.
            _characterMovement?.SetHorizontalMovement(0f);
            _characterMovement?.SetVerticalMovement(0f);
        }

        protected override void OnPause()
        {
        }

        /// <summary>
        /// Makes the Character move.
        /// </summary>
        protected virtual void Move()
        {
            // Without a target there is nothing to flee from, so the action fails at once.
            if (target == null)
            {
                EndAction(false);
                return;
            }

            // The input sign points away from the target: with the agent at x 2 and the target at
            // x 5, the input is -1 and the agent heads further left.
            if (agent.transform.position.x < target.transform.position.x)
            {
                _characterMovement.SetHorizontalMovement(-1f);
                _direction.x = -1f;
            }
            else
            {
                _characterMovement.SetHorizontalMovement(1f);
                _direction.x = 1f;
            }

            if (agent.transform.position.y < target.transform.position.y)
            {
                _characterMovement.SetVerticalMovement(-1f);
                _direction.y = -1f;
            }
            else
            {
                _characterMovement.SetVerticalMovement(1f);
                _direction.y = -1f;
            }

            // Per-axis limit: with MaximumDistance 5, dx 6 and dy 2, horizontal input becomes 0
            // while vertical input continues.
            if (Mathf.Abs(agent.transform.position.x - target.transform.position.x) > MaximumDistance.value)
            {
                _characterMovement.SetHorizontalMovement(0f);
            }

            if (Mathf.Abs(agent.transform.position.y - target.transform.position.y) > MaximumDistance.value)
            {
                _characterMovement.SetVerticalMovement(0f);
            }

            // The straight-line check can fire while both axes still move: with dx 4 and dy 4,
            // neither axis passes 5 but the distance is about 5.66, so the action fails.
            if (Vector2.Distance(agent.transform.position, target.transform.position) > MaximumDistance.value)
            {
                EndAction(false);
            }
        }

        /// <summary>
        /// We check if our path is obstructed.
        /// </summary>
        protected virtual void CheckForObstacles()
        {
            // Throttle: with ObstaclesCheckFrequency 1 and a last stamp of 3.2, the cast next runs
            // at 4.2 seconds since level load.
            if (Time.timeSinceLevelLoad - _lastObstacleDetectionTimestamp.value < ObstaclesCheckFrequency)
            {
                return;
            }

            // Casts the collider's bounds along _direction for a distance equal to the vector's
            // length; _collider must be assigned before this runs.
            RaycastHit2D raycast = Physics2D.BoxCast(_collider.bounds.center, _collider.bounds.size, 0, _direction.normalized, _direction.magnitude, ObstacleLayerMask);
            if (raycast)
            {
                OnlyPickRandomDirection();
            }

            // Stamped whether or not something was hit, so the next cast always waits a full
            // period.
            _lastObstacleDetectionTimestamp = Time.timeSinceLevelLoad;
        }
        

        /// <summary>
        /// Picks a new random direction
        /// </summary>
        protected virtual void OnlyPickRandomDirection()
        {
            // Each component is drawn on its own and the vector is not normalized; with the
            // defaults it lies in the square from -1 to 1.
            _direction.x = Random.Range(MinimumRandomDirection.x, MaximumRandomDirection.x);
            _direction.y = Random.Range(MinimumRandomDirection.y, MaximumRandomDirection.y);
        }
    }
}
