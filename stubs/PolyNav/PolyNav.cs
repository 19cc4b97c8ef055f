// Stand-in for the PolyNav 2D pathfinding package, written from the game's calls and overrides (not the vendor's code): agents go straight to their destination, kept inside the map's box.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace PolyNav
{
    public class PolyNav2D : MonoBehaviour
    {
        static PolyNav2D _current;
        public static PolyNav2D current
        {
            get
            {
                if (_current == null) _current = FindObjectOfType<PolyNav2D>();
                return _current;
            }
        }

        // World-space area used when the object has no BoxCollider2D; a zero size means "everywhere".
        public Vector2 boundsCenter;
        public Vector2 boundsSize;
        public int mapGeneratedCount;

        protected virtual void Awake() { if (_current == null) _current = this; }
        protected virtual void OnDestroy() { if (_current == this) _current = null; }

        /// <summary>
        /// GenerateMap only counts its calls here and builds nothing; in PolyNav it rebuilds the
        /// navigation mesh from the map and its obstacles.
        /// </summary>
        public void GenerateMap() { mapGeneratedCount++; }

        bool GetArea(out Vector2 min, out Vector2 max)
        {
            BoxCollider2D box = GetComponent<BoxCollider2D>();
            if (box != null)
            {
                Vector3 s = transform.lossyScale;
                Vector2 half = new Vector2(box.size.x * Mathf.Abs(s.x), box.size.y * Mathf.Abs(s.y)) * 0.5f;
                Vector2 c = (Vector2)transform.position + new Vector2(box.offset.x * s.x, box.offset.y * s.y);
                min = c - half; max = c + half;
                return true;
            }
            if (boundsSize.x > 0f && boundsSize.y > 0f)
            {
                min = boundsCenter - boundsSize * 0.5f; max = boundsCenter + boundsSize * 0.5f;
                return true;
            }
            min = max = Vector2.zero;
            return false;
        }

        public bool PointIsValid(Vector2 point)
        {
            Vector2 min, max;
            if (!GetArea(out min, out max)) return true;
            return point.x >= min.x && point.x <= max.x && point.y >= min.y && point.y <= max.y;
        }

        public Vector2 GetCloserEdgePoint(Vector2 point)
        {
            Vector2 min, max;
            if (!GetArea(out min, out max)) return point;
            return new Vector2(Mathf.Clamp(point.x, min.x, max.x), Mathf.Clamp(point.y, min.y, max.y));
        }

        /// <summary>
        /// Line of sight here only tests that both ends lie inside the map's box, with nothing
        /// between them checked; PolyNav tests the segment against the map's polygon edges.
        /// </summary>
        public bool CheckLOS(Vector2 posA, Vector2 posB) { return PointIsValid(posA) && PointIsValid(posB); }
    }

    /// <summary>
    /// Obstacles hold nothing and the map never reads them, so agents move straight through them;
    /// PolyNav cuts obstacle shapes out of the walkable area.
    /// </summary>
    public class PolyNavObstacle : MonoBehaviour
    {
    }

    public class PolyNavAgent : MonoBehaviour
    {
        public static readonly List<PolyNavAgent> allAgents = new List<PolyNavAgent>();

        public PolyNav2D map;
        public float maxSpeed = 3.5f;
        public float maxForce = 10f;
        public float stoppingDistance = 0.1f;
        public float slowingDistance = 1f;
        public float lookAheadDistance = 0f;
        public float avoidRadius = 0f;
        public float avoidanceConsiderStuckedTime = 3f;
        public float avoidanceConsiderReachedDistance = 1f;
        public bool rotateTransform = false;
        public float rotateSpeed = 350f;
        public bool repath = true;
        public bool restrict = false;
        public bool closerPointOnInvalid = true;

        public event Action OnNavigationStarted;
        public event Action OnDestinationReached;
        public event Action OnDestinationInvalid;
        public event Action<Vector2> OnNavigationPointReached;

        public Vector2 primeGoal;
        public Vector2 currentVelocity;
        public bool pathPending;
        protected bool isAvoiding;
        protected float avoidingElapsedTime;
        public List<Vector2> activePath = new List<Vector2>();
        Action<bool> reachedCallback;

        public Vector2 position
        {
            get { return transform.position; }
            set { transform.position = new Vector3(value.x, value.y, transform.position.z); }
        }
        public bool hasPath { get { return activePath.Count > 0; } }
        public Vector2 nextPoint { get { return hasPath ? activePath[0] : position; } }
        public Vector2 movingDirection { get { return currentVelocity.sqrMagnitude > 0f ? currentVelocity.normalized : Vector2.zero; } }
        public float remainingDistance
        {
            get
            {
                if (!hasPath) return 0f;
                float d = (activePath[0] - position).magnitude;
                for (int i = 1; i < activePath.Count; i++) d += (activePath[i] - activePath[i - 1]).magnitude;
                return d;
            }
        }
        public Vector2[] path { get { return activePath.ToArray(); } }

        protected virtual void Awake()
        {
            primeGoal = position;
            if (map == null) map = PolyNav2D.current;
        }

        protected virtual void OnEnable() { if (!allAgents.Contains(this)) allAgents.Add(this); }
        protected virtual void OnDisable() { allAgents.Remove(this); }

        public bool SetDestination(Vector2 goal, Action<bool> callback = null)
        {
            if (map == null) map = PolyNav2D.current;
            primeGoal = goal;
            if (map != null && !map.PointIsValid(goal))
            {
                if (!closerPointOnInvalid) { OnInvalid(); if (callback != null) callback(false); return false; }
                goal = map.GetCloserEdgePoint(goal);
            }
            reachedCallback = callback;
            activePath.Clear();
            if ((goal - position).magnitude <= stoppingDistance) { OnArrived(); return true; }
            // The path is the lone goal point, set at once; PolyNav searches for a path around
            // obstacles and can keep it pending until that search completes.
            activePath.Add(goal);
            pathPending = false;
            if (OnNavigationStarted != null) OnNavigationStarted();
            return true;
        }

        public virtual void Stop()
        {
            activePath.Clear();
            currentVelocity = Vector2.zero;
            reachedCallback = null;
        }

        protected void Repath()
        {
            if (!hasPath) return;
            Vector2 goal = activePath[activePath.Count - 1];
            activePath.Clear();
            if (map == null || map.PointIsValid(goal)) activePath.Add(goal);
            else if (closerPointOnInvalid) activePath.Add(map.GetCloserEdgePoint(goal));
        }

        protected void Restrict()
        {
            if (map != null && !map.PointIsValid(position)) position = map.GetCloserEdgePoint(position);
        }

        protected Vector2 Seek(Vector2 target)
        {
            Vector2 desired = (target - position).normalized * maxSpeed;
            return Vector2.ClampMagnitude(desired - currentVelocity, maxForce);
        }

        protected Vector2 Arrive(Vector2 target)
        {
            Vector2 offset = target - position;
            float dist = offset.magnitude;
            float speed = slowingDistance > 0f ? maxSpeed * Mathf.Clamp01(dist / slowingDistance) : maxSpeed;
            Vector2 desired = dist > 0f ? offset / dist * speed : Vector2.zero;
            return Vector2.ClampMagnitude(desired - currentVelocity, maxForce);
        }

        protected virtual void LookAhead() { }

        protected virtual void OnArrived()
        {
            activePath.Clear();
            currentVelocity = Vector2.zero;
            Action<bool> cb = reachedCallback; reachedCallback = null;
            if (OnDestinationReached != null) OnDestinationReached();
            if (cb != null) cb(true);
        }

        protected virtual void OnInvalid()
        {
            activePath.Clear();
            currentVelocity = Vector2.zero;
            Action<bool> cb = reachedCallback; reachedCallback = null;
            if (OnDestinationInvalid != null) OnDestinationInvalid();
            if (cb != null) cb(false);
        }

        protected virtual void OnNavigationPointReached_play()
        {
            if (OnNavigationPointReached != null) OnNavigationPointReached(position);
        }

        // Each frame the agent moves straight towards its next point at maxSpeed.
        protected virtual void LateUpdate()
        {
            if (!hasPath || maxSpeed <= 0f) { currentVelocity = Vector2.zero; return; }
            Vector2 target = activePath[0];
            Vector2 from = position;
            Vector2 next = Vector2.MoveTowards(from, target, maxSpeed * Time.deltaTime);
            currentVelocity = Time.deltaTime > 0f ? (next - from) / Time.deltaTime : Vector2.zero;
            position = next;
            if (restrict || map != null) Restrict();
            if (rotateTransform && currentVelocity.sqrMagnitude > 0f)
            {
                float angle = -Mathf.Atan2(currentVelocity.x, currentVelocity.y) * Mathf.Rad2Deg;
                Vector3 e = transform.localEulerAngles;
                transform.localEulerAngles = new Vector3(e.x, e.y, Mathf.MoveTowardsAngle(e.z, angle, rotateSpeed * Time.deltaTime));
            }
            if ((position - target).magnitude <= (activePath.Count == 1 ? stoppingDistance : 0.001f))
            {
                activePath.RemoveAt(0);
                if (!hasPath) OnArrived();
                else OnNavigationPointReached_play();
            }
        }
    }
}
