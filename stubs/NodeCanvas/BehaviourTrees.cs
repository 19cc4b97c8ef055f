// Replacement for NodeCanvas's behaviour trees and graph owners (a small tree the host builds in code), written from the game's calls (not the vendor's code).
using System;
using System.Collections.Generic;
using UnityEngine;
using NodeCanvas.Framework;

namespace NodeCanvas.Framework
{
    public abstract class Graph : ScriptableObject
    {
        public Component agent { get; private set; }
        public IBlackboard blackboard { get; private set; }
        public bool isRunning { get; private set; }
        public bool isPaused { get; private set; }
        public float elapsedTime { get; private set; }
        public Status lastStatus { get; protected set; }
        public event Action<bool> onFinish;

        protected abstract Status Tick();
        protected abstract void ResetNodes(bool interrupted);
        protected abstract void PauseNodes();

        /// <summary>
        /// The autoUpdate argument is ignored, and GraphOwner.Update ticks every running graph each
        /// frame; in NodeCanvas, passing false leaves the graph to be updated only by explicit
        /// UpdateGraph calls.
        /// </summary>
        public void StartGraph(Component newAgent, IBlackboard newBlackboard, bool autoUpdate = true, Action<bool> callback = null)
        {
            if (isRunning) { if (isPaused) isPaused = false; return; }
            agent = newAgent; blackboard = newBlackboard;
            isRunning = true; isPaused = false; elapsedTime = 0; lastStatus = Status.Resting;
            if (callback != null) onFinish += callback;
        }

        public void UpdateGraph(float deltaTime)
        {
            if (!isRunning || isPaused) return;
            elapsedTime += deltaTime;
            OnGraphUpdate();
        }

        protected virtual void OnGraphUpdate() { lastStatus = Tick(); }

        public void Stop(bool success = true)
        {
            if (!isRunning) return;
            isRunning = false; isPaused = false;
            ResetNodes(true);
            var cb = onFinish; onFinish = null;
            if (cb != null) cb(success);
        }

        public void Pause()
        {
            if (!isRunning || isPaused) return;
            isPaused = true;
            PauseNodes();
        }
    }

    public abstract class GraphOwner : MonoBehaviour
    {
        public enum EnableAction { EnableBehaviour, DoNothing }
        public enum DisableAction { DisableBehaviour, PauseBehaviour, DoNothing }
        public EnableAction enableAction = EnableAction.EnableBehaviour;
        public DisableAction disableAction = DisableAction.DisableBehaviour;
        IBlackboard _blackboard;

        public abstract Graph graph { get; set; }
        public IBlackboard blackboard
        {
            get { if (_blackboard == null) _blackboard = GetComponent<Blackboard>(); return _blackboard; }
            set { _blackboard = value; }
        }

        public void StartBehaviour()
        {
            var g = graph;
            if (g == null) return;
            if (blackboard == null) blackboard = gameObject.AddComponent<Blackboard>();
            g.StartGraph(this, blackboard);
        }

        public void StopBehaviour(bool success = true) { if (graph != null) graph.Stop(success); }
        public void PauseBehaviour() { if (graph != null) graph.Pause(); }
        public void RestartBehaviour() { StopBehaviour(); StartBehaviour(); }

        protected virtual void OnEnable() { if (enableAction == EnableAction.EnableBehaviour) StartBehaviour(); }
        protected virtual void OnDisable()
        {
            if (disableAction == DisableAction.DisableBehaviour) StopBehaviour();
            else if (disableAction == DisableAction.PauseBehaviour) PauseBehaviour();
        }
        protected virtual void Update() { if (graph != null) graph.UpdateGraph(Time.deltaTime); }
        protected virtual void OnDestroy() { StopBehaviour(); }
    }

    public abstract class GraphOwner<T> : GraphOwner where T : Graph
    {
        [SerializeField] T _graph;
        static readonly System.Runtime.CompilerServices.ConditionalWeakTable<GraphOwner, T> instances = new System.Runtime.CompilerServices.ConditionalWeakTable<GraphOwner, T>();
        T instance
        {
            get { T g; return instances.TryGetValue(this, out g) ? g : null; }
            set { instances.Remove(this); if (value != null) instances.Add(this, value); }
        }
        public T behaviour
        {
            get { return _graph; }
            set { if (_graph == value) return; if (instance != null) instance.Stop(); _graph = value; instance = null; }
        }
        public override Graph graph
        {
            get
            {
                if (_graph == null) return null;
                if (instance == null) instance = Clone(_graph);
                return instance;
            }
            set { behaviour = (T)value; }
        }
        protected virtual T Clone(T source) { return source; }
    }
}

namespace NodeCanvas.BehaviourTrees
{
    public abstract class BTNode
    {
        public Status status { get; protected set; } = Status.Resting;
        public abstract Status Tick(Component agent, IBlackboard blackboard);
        public virtual void Reset(bool interrupted) { status = Status.Resting; }
        public virtual void Pause() { }
        internal abstract BTNode CloneNode();
    }

    public class ActionNode : BTNode
    {
        public ActionTask action;
        public ActionNode() { }
        public ActionNode(ActionTask action) { this.action = action; }
        public override Status Tick(Component agent, IBlackboard blackboard)
        {
            if (action == null) return status = Status.Optional;
            var s = action.ExecuteAction(agent, blackboard);
            return status = s == Status.Error ? Status.Failure : s;
        }
        public override void Reset(bool interrupted) { if (action != null) action.Interrupt(); base.Reset(interrupted); }
        public override void Pause() { if (action != null) action.Pause(); }
        internal override BTNode CloneNode() { return new ActionNode(action == null ? null : (ActionTask)action.CloneTask()); }
    }

    public class ConditionNode : BTNode
    {
        public ConditionTask condition;
        public ConditionNode() { }
        public ConditionNode(ConditionTask condition) { this.condition = condition; }
        public override Status Tick(Component agent, IBlackboard blackboard)
        {
            if (condition == null) return status = Status.Optional;
            return status = condition.CheckCondition(agent, blackboard) ? Status.Success : Status.Failure;
        }
        public override void Reset(bool interrupted) { if (condition != null) condition.Disable(); base.Reset(interrupted); }
        internal override BTNode CloneNode() { return new ConditionNode(condition == null ? null : (ConditionTask)condition.CloneTask()); }
    }

    public abstract class BTComposite : BTNode
    {
        public readonly List<BTNode> children = new List<BTNode>();
        protected int current;
        public BTComposite Add(params BTNode[] nodes) { children.AddRange(nodes); return this; }
        protected abstract Status Continue { get; }

        public override Status Tick(Component agent, IBlackboard blackboard)
        {
            for (; current < children.Count; current++)
            {
                var s = children[current].Tick(agent, blackboard);
                if (s == Status.Running) return status = Status.Running;
                if (s == Status.Optional) continue;
                if (s != Continue) { Reset(false); return status = s; }
            }
            Reset(false);
            return status = Continue;
        }

        public override void Reset(bool interrupted)
        {
            foreach (var c in children) c.Reset(interrupted);
            current = 0; base.Reset(interrupted);
        }

        public override void Pause() { if (current < children.Count) children[current].Pause(); }

        internal override BTNode CloneNode()
        {
            var c = (BTComposite)Activator.CreateInstance(GetType());
            foreach (var ch in children) c.children.Add(ch.CloneNode());
            return c;
        }
    }

    public class Sequencer : BTComposite { protected override Status Continue { get { return Status.Success; } } }

    public class BehaviourTree : Graph
    {
        public BTNode primeNode;
        public bool repeat = true;
        public float updateInterval;
        float sinceUpdate;
        public event Action<BehaviourTree, Status> onRootStatusChanged;

        protected override void OnGraphUpdate()
        {
            if (updateInterval > 0) { sinceUpdate += Time.deltaTime; if (sinceUpdate < updateInterval) return; sinceUpdate = 0; }
            base.OnGraphUpdate();
            if (onRootStatusChanged != null) onRootStatusChanged(this, lastStatus);
            if (lastStatus != Status.Running && !repeat) Stop(lastStatus == Status.Success);
        }

        protected override Status Tick() { return primeNode == null ? Status.Optional : primeNode.Tick(agent, blackboard); }
        protected override void ResetNodes(bool interrupted) { if (primeNode != null) primeNode.Reset(interrupted); }
        protected override void PauseNodes() { if (primeNode != null) primeNode.Pause(); }

        public BehaviourTree CloneTree()
        {
            var c = CreateInstance<BehaviourTree>();
            c.name = name; c.repeat = repeat; c.updateInterval = updateInterval;
            c.primeNode = primeNode == null ? null : primeNode.CloneNode();
            return c;
        }
    }

    public class BehaviourTreeOwner : GraphOwner<BehaviourTree>
    {
        protected override BehaviourTree Clone(BehaviourTree source) { return source.CloneTree(); }
    }
}
