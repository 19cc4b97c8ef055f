// Replacement for NodeCanvas's task API (tasks, blackboard, BBParameter binding), written from the game's calls (not the vendor's code).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace ParadoxNotion
{
    public enum CompareMethod { EqualTo, GreaterThan, LessThan, GreaterOrEqualTo, LessOrEqualTo }
}

namespace ParadoxNotion.Design
{
    [AttributeUsage(AttributeTargets.Class)] public class CategoryAttribute : Attribute { public readonly string category; public CategoryAttribute(string category) { this.category = category; } }
    [AttributeUsage(AttributeTargets.Field)] public class RequiredFieldAttribute : Attribute { }
}

namespace NodeCanvas.Framework
{
    public enum Status { Failure = 0, Success = 1, Running = 2, Resting = 3, Error = 4, Optional = 5 }

    [Serializable]
    public abstract class Variable
    {
        public string name;
        public object value { get { return GetValueBoxed(); } set { SetValueBoxed(value); } }
        public abstract Type varType { get; }
        public event Action<object> onValueChanged;
        protected abstract object GetValueBoxed();
        protected abstract void SetValueBoxed(object v);
        protected void Changed(object v) { if (onValueChanged != null) onValueChanged(v); }
        public override string ToString() { return name; }
    }

    [Serializable]
    public class Variable<T> : Variable
    {
        T _value;
        public Variable() { }
        public Variable(string name, T value) { this.name = name; _value = value; }
        public new T value { get { return _value; } set { _value = value; Changed(value); } }
        public override Type varType { get { return typeof(T); } }
        protected override object GetValueBoxed() { return _value; }
        protected override void SetValueBoxed(object v) { value = v == null ? default(T) : (T)Blackboard.Convert(v, typeof(T)); }
    }

    public interface IBlackboard
    {
        string name { get; }
        Variable GetVariable(string varName, Type ofType = null);
        Variable SetVariableValue(string varName, object value);
    }

    public class Blackboard : MonoBehaviour, IBlackboard
    {
        [SerializeField] List<Variable> _variables = new List<Variable>();
        string IBlackboard.name { get { return name; } }

        public Variable GetVariable(string varName, Type ofType = null)
        {
            var v = varName == null ? null : _variables.Find(x => x.name == varName);
            if (v == null || ofType == null || ofType.IsAssignableFrom(v.varType) || CanConvert(v.varType, ofType)) return v;
            return null;
        }
        public T GetVariableValue<T>(string varName) { var v = GetVariable(varName, typeof(T)); return v == null ? default(T) : (T)Convert(v.value, typeof(T)); }
        public Variable SetVariableValue(string varName, object value)
        {
            var v = GetVariable(varName);
            if (v == null) { v = AddVariable(varName, value == null ? typeof(object) : value.GetType()); }
            v.value = value;
            return v;
        }
        public Variable AddVariable(string varName, Type type)
        {
            RemoveVariable(varName);
            var v = (Variable)Activator.CreateInstance(typeof(Variable<>).MakeGenericType(type ?? typeof(object)));
            v.name = varName;
            _variables.Add(v);
            return v;
        }
        public bool RemoveVariable(string varName) { return _variables.RemoveAll(x => x.name == varName) > 0; }

        internal static bool CanConvert(Type from, Type to)
        {
            if (to.IsAssignableFrom(from)) return true;
            if (typeof(IConvertible).IsAssignableFrom(from) && typeof(IConvertible).IsAssignableFrom(to)) return true;
            return to == typeof(Vector3) && from == typeof(Vector2) || to == typeof(Vector2) && from == typeof(Vector3)
                || typeof(Component).IsAssignableFrom(from) && (to == typeof(GameObject) || typeof(Component).IsAssignableFrom(to))
                || from == typeof(GameObject) && typeof(Component).IsAssignableFrom(to);
        }

        internal static object Convert(object v, Type to)
        {
            if (v == null || to.IsInstanceOfType(v)) return v;
            if (to.IsEnum) return Enum.ToObject(to, v);
            if (v is Vector2 && to == typeof(Vector3)) return (Vector3)(Vector2)v;
            if (v is Vector3 && to == typeof(Vector2)) return (Vector2)(Vector3)v;
            var c = v as Component;
            if (c != null) return to == typeof(GameObject) ? (object)c.gameObject : c.GetComponent(to);
            var go = v as GameObject;
            if (go != null && typeof(Component).IsAssignableFrom(to)) return go.GetComponent(to);
            if (v is IConvertible && typeof(IConvertible).IsAssignableFrom(to)) return System.Convert.ChangeType(v, to);
            return to.IsValueType ? Activator.CreateInstance(to) : null;
        }
    }

    public abstract class BBParameter
    {
        public string name;
        public IBlackboard bb { get; private set; }
        public abstract Type varType { get; }
        public abstract object objectValue { get; set; }
        public bool isNone { get { return name == string.Empty; } }
        public bool isDefined { get { return !string.IsNullOrEmpty(name); } }
        public Variable varRef { get { return isDefined && bb != null ? bb.GetVariable(name, varType) : null; } }
        public void BindTo(IBlackboard blackboard) { bb = blackboard; }
        public override string ToString()
        {
            if (isNone) return "<b>NONE</b>";
            if (isDefined) return "$" + name;
            var o = objectValue;
            return o == null ? "NULL" : o.ToString();
        }
    }

    public class BBParameter<T> : BBParameter
    {
        T _value;
        public BBParameter() { }
        public BBParameter(T value) { _value = value; }
        public override Type varType { get { return typeof(T); } }
        public T value
        {
            get
            {
                var v = varRef;
                return v != null ? (T)Blackboard.Convert(v.value, typeof(T)) : _value;
            }
            set
            {
                if (isDefined && bb != null) { var v = varRef; if (v != null) v.value = Blackboard.Convert(value, v.varType); else bb.SetVariableValue(name, value); }
                else _value = value;
            }
        }
        public override object objectValue { get { return value; } set { this.value = value == null ? default(T) : (T)Blackboard.Convert(value, typeof(T)); } }
        public static implicit operator BBParameter<T>(T value) { return new BBParameter<T>(value); }
    }

    public abstract class Task
    {
        Component currentAgent;
        IBlackboard currentBlackboard;
        Component initializedFor;
        bool initialized;
        internal MonoBehaviour coroutineHost;

        public Component agent { get { return currentAgent; } }
        public IBlackboard blackboard { get { return currentBlackboard; } set { currentBlackboard = value; BindParameters(value); } }
        public virtual Type agentType { get { return null; } }
        protected virtual string info { get { return GetType().Name; } }
        public string name { get { return GetType().Name; } }
        public bool isActive = true;

        protected virtual string OnInit() { return null; }

        public bool Set(Component newAgent, IBlackboard newBlackboard)
        {
            if (!ReferenceEquals(newBlackboard, currentBlackboard)) blackboard = newBlackboard;
            var t = agentType;
            if (newAgent != null && t != null && !t.IsInstanceOfType(newAgent))
            {
                var resolved = newAgent.GetComponent(t);
                if (resolved == null) { Debug.LogError("Task " + name + ": agent " + newAgent.name + " has no " + t.Name); return false; }
                newAgent = resolved;
            }
            currentAgent = newAgent;
            if (initialized && ReferenceEquals(initializedFor, newAgent)) return true;
            initialized = true; initializedFor = newAgent;
            string error = OnInit();
            if (error != null) { Debug.LogError("Task " + name + " init failed: " + error); initialized = false; return false; }
            return true;
        }

        void BindParameters(IBlackboard bb)
        {
            for (var type = GetType(); type != null && type != typeof(Task); type = type.BaseType)
                foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (typeof(BBParameter).IsAssignableFrom(f.FieldType))
                    {
                        var p = (BBParameter)f.GetValue(this);
                        if (p == null) { p = (BBParameter)Activator.CreateInstance(f.FieldType); f.SetValue(this, p); }
                        p.BindTo(bb);
                    }
        }

        internal Task CloneTask()
        {
            var c = (Task)MemberwiseClone();
            c.initialized = false; c.initializedFor = null; c.currentAgent = null; c.currentBlackboard = null;
            for (var type = GetType(); type != null && type != typeof(Task); type = type.BaseType)
                foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (typeof(BBParameter).IsAssignableFrom(f.FieldType) && f.GetValue(this) != null)
                    {
                        var src = (BBParameter)f.GetValue(this);
                        var p = (BBParameter)Activator.CreateInstance(f.FieldType);
                        p.name = src.name; if (!src.isDefined) p.objectValue = src.objectValue;
                        f.SetValue(c, p);
                    }
            return c;
        }

        MonoBehaviour Host()
        {
            if (coroutineHost != null) return coroutineHost;
            var mb = currentAgent as MonoBehaviour;
            if (mb != null && mb.isActiveAndEnabled) return mb;
            return TaskRunner.Instance;
        }

        /// <summary>
        /// NodeCanvas runs task coroutines on its shared MonoManager. This stub runs them on
        /// coroutineHost when it is set, or else on the agent while it is active and enabled, so
        /// deactivating or destroying the agent's GameObject stops them. Only when neither host is
        /// available does the hidden TaskRunner run them.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine) { return Host().StartCoroutine(routine); }
        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.__owner.StopCoroutine(routine); }
        public override string ToString() { return info; }
    }

    internal class TaskRunner : MonoBehaviour
    {
        static TaskRunner instance;
        internal static TaskRunner Instance
        {
            get
            {
                if (instance == null)
                {
                    var go = new GameObject("[NodeCanvas tasks]");
                    go.hideFlags = HideFlags.HideInHierarchy;
                    DontDestroyOnLoad(go);
                    instance = go.AddComponent<TaskRunner>();
                }
                return instance;
            }
        }
    }

    public abstract class ActionTask : Task
    {
        Status status = Status.Resting;
        float timeStarted;
        public bool isRunning { get; private set; }
        public bool isPaused { get; private set; }
        public float elapsedTime { get { return isRunning || isPaused ? Time.time - timeStarted : 0f; } }

        protected virtual void OnExecute() { }
        protected virtual void OnUpdate() { }
        protected virtual void OnStop() { }
        protected virtual void OnStop(bool interrupted) { OnStop(); }
        protected virtual void OnPause() { }

        // An action ended between ticks (from a coroutine or callback) reports that end on the next tick instead of starting again.
        bool executing, latch;

        public Status ExecuteAction(Component agent, IBlackboard blackboard)
        {
            if (!isActive) return Status.Optional;
            if (latch) { latch = false; return status; }
            if (isPaused) { isPaused = false; }
            executing = true;
            try
            {
                if (!isRunning)
                {
                    if (!Set(agent, blackboard)) { status = Status.Failure; return Status.Error; }
                    status = Status.Running; isRunning = true; timeStarted = Time.time;
                    OnExecute();
                    if (!isRunning) return status;
                }
                OnUpdate();
                return isRunning ? Status.Running : status;
            }
            finally { executing = false; }
        }

        public void EndAction() { EndAction(true); }
        public void EndAction(bool? success)
        {
            if (!isRunning) return;
            status = success == null ? Status.Resting : success.Value ? Status.Success : Status.Failure;
            isRunning = false; isPaused = false;
            latch = !executing && success != null;
            OnStop(false);
        }

        public void Interrupt()
        {
            latch = false;
            if (!isRunning) return;
            status = Status.Resting; isRunning = false; isPaused = false;
            OnStop(true);
        }

        public void Pause()
        {
            if (!isRunning || isPaused) return;
            isPaused = true;
            OnPause();
        }
    }

    public abstract class ActionTask<T> : ActionTask where T : class
    {
        public override Type agentType { get { return typeof(T); } }
        public new T agent { get { return base.agent as T; } }
    }

    public abstract class ConditionTask : Task
    {
        public bool invert;
        bool enabledNow;
        protected virtual bool OnCheck() { return true; }
        protected virtual void OnEnable() { }
        protected virtual void OnDisable() { }

        public bool CheckCondition(Component agent, IBlackboard blackboard)
        {
            if (!isActive) return false;
            if (!Set(agent, blackboard)) return false;
            if (!enabledNow) { enabledNow = true; OnEnable(); }
            return invert ? !OnCheck() : OnCheck();
        }

        public void Disable()
        {
            if (!enabledNow) return;
            enabledNow = false; OnDisable();
        }
    }

    public abstract class ConditionTask<T> : ConditionTask where T : class
    {
        public override Type agentType { get { return typeof(T); } }
        public new T agent { get { return base.agent as T; } }
    }
}

namespace NodeCanvas.Tasks.Actions
{
    [ParadoxNotion.Design.Category("✫ Utility")]
    public class Wait : NodeCanvas.Framework.ActionTask
    {
        public NodeCanvas.Framework.BBParameter<float> waitTime = 1f;
        public bool succeed = true;
        protected override void OnUpdate() { if (elapsedTime >= waitTime.value) EndAction(succeed); }
    }
}
