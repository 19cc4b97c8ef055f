// Replacement for the TopDown Engine's AI (AIBrain, AIState, AIAction, AIDecision and the decisions the game calls), written from the game's calls (not the vendor's code).
using System;
using System.Collections.Generic;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using UnityEngine;

namespace MoreMountains.Tools
{
    public abstract class AIAction : MonoBehaviour
    {
        public string Label;
        public bool ActionInProgress { get; set; }
        protected AIBrain _brain;
        protected virtual void Awake() { _brain = GetComponentInParent<AIBrain>(); }
        public virtual void Initialization() { }
        public abstract void PerformAction();
        public virtual void OnEnterState() { ActionInProgress = true; }
        public virtual void OnExitState() { ActionInProgress = false; }
    }

    public abstract class AIDecision : MonoBehaviour
    {
        public string Label;
        public bool DecisionInProgress { get; set; }
        protected AIBrain _brain;
        protected virtual void Awake() { _brain = GetComponentInParent<AIBrain>(); }
        public virtual void Initialization() { }
        public abstract bool Decide();
        public virtual void OnEnterState() { DecisionInProgress = true; }
        public virtual void OnExitState() { DecisionInProgress = false; }
    }

    [Serializable]
    public class AITransition
    {
        public AIDecision Decision;
        public string TrueState;
        public string FalseState;
    }

    [Serializable]
    public class AIState
    {
        public string StateName;
        public List<AIAction> Actions = new List<AIAction>();
        public List<AITransition> Transitions = new List<AITransition>();
        protected AIBrain _brain;
        public virtual void SetBrain(AIBrain brain) { _brain = brain; }
        public virtual void EnterState()
        {
            foreach (AIAction a in Actions) if (a != null) a.OnEnterState();
            foreach (AITransition t in Transitions) if (t != null && t.Decision != null) t.Decision.OnEnterState();
        }
        public virtual void ExitState()
        {
            foreach (AIAction a in Actions) if (a != null) a.OnExitState();
            foreach (AITransition t in Transitions) if (t != null && t.Decision != null) t.Decision.OnExitState();
        }
        public virtual void PerformActions()
        {
            foreach (AIAction a in Actions) if (a != null) a.PerformAction();
        }
        public virtual void EvaluateTransitions()
        {
            foreach (AITransition t in Transitions)
            {
                if (t == null || t.Decision == null) continue;
                string next = t.Decision.Decide() ? t.TrueState : t.FalseState;
                if (!string.IsNullOrEmpty(next)) { _brain.TransitionToState(next); break; }
            }
        }
    }

    public class AIBrain : MonoBehaviour
    {
        public List<AIState> States = new List<AIState>();
        public AIState CurrentState { get; protected set; }
        public float TimeInThisState;
        public Transform Target;
        public Vector3 _lastKnownTargetPosition = Vector3.zero;
        public bool BrainActive = true;
        public bool ResetBrainOnStart = true;
        public bool ResetBrainOnEnable = false;
        public float ActionsFrequency = 0f;
        public float DecisionFrequency = 0f;

        protected AIDecision[] _decisions;
        protected AIAction[] _actions;
        protected float _lastActionsUpdate = 0f;
        protected float _lastDecisionsUpdate = 0f;

        protected virtual void Awake()
        {
            foreach (AIState state in States) state.SetBrain(this);
            _decisions = GetComponentsInChildren<AIDecision>(true);
            _actions = GetComponentsInChildren<AIAction>(true);
        }

        protected virtual void Start() { if (ResetBrainOnStart) ResetBrain(); }
        protected virtual void OnEnable() { if (ResetBrainOnEnable) ResetBrain(); }

        protected virtual void Update()
        {
            if (!BrainActive || CurrentState == null || Time.timeScale == 0f) return;
            if (Time.time - _lastActionsUpdate > ActionsFrequency) { CurrentState.PerformActions(); _lastActionsUpdate = Time.time; }
            if (!BrainActive) return;
            if (Time.time - _lastDecisionsUpdate > DecisionFrequency) { CurrentState.EvaluateTransitions(); _lastDecisionsUpdate = Time.time; }
            TimeInThisState += Time.deltaTime;
            if (Target != null) _lastKnownTargetPosition = Target.position;
        }

        public virtual void TransitionToState(string newStateName)
        {
            if (CurrentState == null) { CurrentState = FindState(newStateName); CurrentState?.EnterState(); return; }
            if (newStateName != CurrentState.StateName)
            {
                CurrentState.ExitState();
                CurrentState = FindState(newStateName);
                TimeInThisState = 0f;
                CurrentState?.EnterState();
            }
        }

        protected virtual AIState FindState(string stateName)
        {
            foreach (AIState state in States) if (state.StateName == stateName) return state;
            return null;
        }

        public virtual void ResetBrain()
        {
            if (_decisions == null) _decisions = GetComponentsInChildren<AIDecision>(true);
            if (_actions == null) _actions = GetComponentsInChildren<AIAction>(true);
            foreach (AIDecision d in _decisions) d.Initialization();
            foreach (AIAction a in _actions) a.Initialization();
            BrainActive = true;
            enabled = true;
            if (CurrentState != null) CurrentState.ExitState();
            TimeInThisState = 0f;
            if (States.Count > 0) { CurrentState = States[0]; CurrentState.EnterState(); }
        }
    }

}

namespace MoreMountains.TopDownEngine
{
    public class AIDecisionDetectTargetRadius2D : AIDecision
    {
        public float Radius = 3f;
        public Vector3 DetectionOriginOffset = Vector3.zero;
        public LayerMask TargetLayer;
        public bool ObstacleDetection = true;
        public LayerMask ObstacleMask;
        protected Collider2D _detectionCollider;
        protected Character _character;
        protected CharacterOrientation2D _orientation2D;
        protected bool _init = false;

        public override void Initialization()
        {
            _character = GetComponentInParent<Character>();
            _orientation2D = _character != null ? _character.FindAbility<CharacterOrientation2D>() : null;
            _init = true;
        }

        public override bool Decide() { return DetectTarget(); }

        protected virtual bool DetectTarget()
        {
            if (_brain == null) _brain = GetComponentInParent<AIBrain>();
            // The detection origin is the position plus DetectionOriginOffset as given. The
            // engine's version mirrors the offset's x to the side the character faces when a
            // CharacterOrientation2D is present. Here the `_orientation2D` found in Initialization
            // is never read, so the circle and the obstacle ray both start on the same side
            // whichever way the character faces.
            Vector3 origin = transform.position + DetectionOriginOffset;
            _detectionCollider = Physics2D.OverlapCircle(origin, Radius, TargetLayer);
            if (_detectionCollider == null) return false;
            if (ObstacleDetection)
            {
                Vector2 dir = (Vector2)(_detectionCollider.transform.position - origin);
                RaycastHit2D hit = Physics2D.Raycast(origin, dir.normalized, dir.magnitude, ObstacleMask);
                if (hit.collider != null) return false;
            }
            if (_brain != null) _brain.Target = _detectionCollider.transform;
            return true;
        }
    }

    public class AIDecisionDistanceToTarget : AIDecision
    {
        public enum ComparisonModes { StrictlyLowerThan, LowerThan, Equals, GreaterThan, StrictlyGreaterThan }
        public ComparisonModes ComparisonMode = ComparisonModes.LowerThan;
        public float Distance;

        public override bool Decide() { return EvaluateDistance(); }

        protected virtual bool EvaluateDistance()
        {
            if (_brain == null) _brain = GetComponentInParent<AIBrain>();
            if (_brain == null || _brain.Target == null) return false;
            float distance = Vector3.Distance(transform.position, _brain.Target.position);
            switch (ComparisonMode)
            {
                case ComparisonModes.StrictlyLowerThan: return distance < Distance;
                case ComparisonModes.LowerThan: return distance <= Distance;
                case ComparisonModes.Equals: return Mathf.Approximately(distance, Distance);
                case ComparisonModes.GreaterThan: return distance >= Distance;
                case ComparisonModes.StrictlyGreaterThan: return distance > Distance;
            }
            return false;
        }
    }
}
