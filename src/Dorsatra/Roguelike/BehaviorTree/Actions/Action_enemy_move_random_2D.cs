/*
 * Makes a Character alternate between moving in a random direction for moveTime seconds and
 * standing still for intervalTime seconds. Each PickRandomDirection call flips isInterval and
 * stamps the timer for the phase it enters. CheckForDuration calls it when the current phase runs
 * out, and Move applies _direction only while not resting. Obstacle checks run at most once per
 * ObstaclesCheckFrequency; when the box cast hits, they redraw the direction without changing
 * phase. The collider, movement ability and detection component are cached at init and must exist
 * for updates to work.
 */
using MoreMountains.TopDownEngine;
using NodeCanvas.Framework;
using UnityEngine;
using MoreMountains.Tools;
using UnityEngine.Serialization;

namespace Dorsatra.Roguelike.BehaviorTree
{
    [ParadoxNotion.Design.Category("EnemyAction")]
    public class Action_enemy_move_random_2D : ActionTask
    {
        public LayerMask ObstacleLayerMask = LayerManager.ObstaclesLayerMask;
        public float ObstaclesDetectionDistance = 1f;
        public float ObstaclesCheckFrequency = 1f;
        /// <summary>
        /// Length of a moving phase in seconds; intervalTime is the length of a resting phase.
        /// </summary>
        public float moveTime;
        public float intervalTime;

        public Vector2 MinimumRandomDirection = new Vector2(-1f, -1f);
        public Vector2 MaximumRandomDirection = new Vector2(1f, 1f);

        protected CharacterMovement _characterMovement = null;
        protected Vector2 _direction = Vector2.zero;
        protected Collider2D _collider;
        public BBParameter<float> _lastObstacleDetectionTimestamp = 0f;

        public BBParameter<float> moveTimestamp = 0;
        public BBParameter<float> intervalTimestamp = 0;

        protected AIDecisionDetectTargetRadius2D radius2D;

        /// <summary>
        /// Public and never reset on start, so the phase carries over between runs; from false, the
        /// PickRandomDirection call in OnExecute flips it to true, so a fresh action begins with a
        /// rest.
        /// </summary>
        public bool isInterval = false;

        protected override string OnInit()
        {
            _characterMovement = agent.GetComponentInParent<Character>()?.FindAbility<CharacterMovement>();
            // GetComponentInParent also searches the agent's own object first.
            _collider = agent.GetComponentInParent<Collider2D>();
            radius2D = agent.GetComponent<AIDecisionDetectTargetRadius2D>();
            return null;
        }

        protected override void OnExecute()
        {
            PickRandomDirection();
            // The returned decision is ignored here; only the call itself is made.
            radius2D.Decide();
        }

        protected override void OnUpdate()
        {
            // The obstacle check runs before the duration check, so if both fire in one frame, the
            // phase change redraws over the obstacle's new direction.
            CheckForObstacles();

            CheckForDuration();

            Move();
        }

        /// <summary>
        /// Stops the movement.
        /// </summary>
        protected override void OnStop()
        {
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
            // Nothing is sent while resting; the zero input was already applied when the rest
            // began.
            if (!isInterval)
            {
                _characterMovement.SetMovement(_direction);
            }
        }

        /// <summary>
        /// We check if our path is obstructed.
        /// </summary>
        protected virtual void CheckForObstacles()
        {
            if (Time.timeSinceLevelLoad - _lastObstacleDetectionTimestamp.value < ObstaclesCheckFrequency)
            {
                return;
            }

            // Same box cast as in the flee action: collider bounds swept along _direction for its
            // length.
            RaycastHit2D raycast = Physics2D.BoxCast(_collider.bounds.center, _collider.bounds.size, 0, _direction.normalized, _direction.magnitude, ObstacleLayerMask);
            if (raycast)
            {
                OnlyPickRandomDirection();
            }

            _lastObstacleDetectionTimestamp = Time.timeSinceLevelLoad;
        }

        /// <summary>
        /// Picks a new random direction once the current move or rest period is over
        /// </summary>
        protected virtual void CheckForDuration()
        {
            // Example: with moveTime 2 and moveTimestamp 10, the first update after 12.0 ends the
            // move and starts a rest.
            if (isInterval)
            {
                if (Time.timeSinceLevelLoad - intervalTimestamp.value > intervalTime)
                {
                    PickRandomDirection();
                }
            }
            else
            {
                if (Time.timeSinceLevelLoad - moveTimestamp.value > moveTime)
                {
                    PickRandomDirection();
                }
            }
        }

        protected virtual void PickRandomDirection()
        {
            _direction.x = Random.Range(MinimumRandomDirection.x, MaximumRandomDirection.x);
            _direction.y = Random.Range(MinimumRandomDirection.y, MaximumRandomDirection.y);

            // Every call switches phase, so direction draws and phase changes always happen
            // together here.
            isInterval = !isInterval;

            if (!isInterval)
            {
                moveTimestamp = Time.timeSinceLevelLoad;
            }
            else
            {
                intervalTimestamp = Time.timeSinceLevelLoad;
                // Entering rest zeroes the input once, because Move sends nothing while resting.
                _characterMovement?.SetHorizontalMovement(0f);
                _characterMovement?.SetVerticalMovement(0f);
            }
        }

        /// <summary>
        /// Picks a new random direction
        /// </summary>
        protected virtual void OnlyPickRandomDirection()
        {
            // Redraws only the vector and leaves phase and timers alone, so an obstacle hit does
            // not lengthen or shorten the current period.
            _direction.x = Random.Range(MinimumRandomDirection.x, MaximumRandomDirection.x);
            _direction.y = Random.Range(MinimumRandomDirection.y, MaximumRandomDirection.y);
        }
    }
}
