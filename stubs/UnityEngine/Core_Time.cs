// Stand-in for Unity's Time, coroutine yield instructions, Debug and Gizmos (not Unity's code).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        internal static float __time, __unscaledTime, __fixedTime, __realtime, __levelLoadTime, __dt = 1f / 60f, __udt = 1f / 60f;
        internal static bool __inFixed;
        internal static int __frame;
        public static float time { get { return __inFixed ? __fixedTime : __time; } }
        public static float deltaTime { get { return __inFixed ? fixedDeltaTime : __dt; } }
        public static float unscaledTime { get { return __unscaledTime; } }
        public static float unscaledDeltaTime { get { return __udt; } }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float fixedUnscaledDeltaTime { get { return fixedDeltaTime; } }
        public static float timeScale { get; set; } = 1f;
        public static float realtimeSinceStartup { get { return __realtime; } }
        public static int frameCount { get { return __frame; } }
        public static float timeSinceLevelLoad { get { return __time - __levelLoadTime; } }
    }

    public class YieldInstruction { }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float __seconds;
        public WaitForSeconds(float seconds) { __seconds = seconds; }
    }
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }
    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        float __until = -1f;
        public float waitTime { get; set; }
        public WaitForSecondsRealtime(float time) { waitTime = time; }
        public override bool keepWaiting
        {
            get
            {
                if (__until < 0) __until = Time.realtimeSinceStartup + waitTime;
                bool w = Time.realtimeSinceStartup < __until - 1e-5f;
                if (!w) __until = -1f;
                return w;
            }
        }
        public override void Reset() { __until = -1f; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour __owner;
        internal IEnumerator __root;
        internal string __method;
        internal readonly Stack<IEnumerator> __stack = new Stack<IEnumerator>();
        internal bool __done;
        internal int __wait; // 0 next frame, 1 scaled time, 2 end of frame, 3 fixed, 4 custom, 5 coroutine, 6 async
        internal float __until;
        internal int __frame;
        internal object __on;
        internal Coroutine() { }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal float __progress;
        internal bool __done;
        public bool isDone { get { return __done; } }
        public bool allowSceneActivation { get; set; } = true;
        public event Action<AsyncOperation> completed;
        internal void __Complete() { __done = true; __progress = 1f; completed?.Invoke(this); }
    }

    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public static class Debug
    {
        internal static void Write(LogType type, object message, Object context)
        {
            string s = message == null ? "Null" : message.ToString();
            UnityHost.Log.Add(type + ": " + s);
            if (UnityHost.EchoLog) Console.WriteLine("[" + type + "] " + s);
            // Exception entries give the log event the current call stack from
            // Environment.StackTrace instead of the exception's own trace, and every other type
            // gives an empty string; Unity's log event gets the exception's own stack trace for
            // LogException.
            Application.__RaiseLog(s, type == LogType.Exception ? Environment.StackTrace : "", type);
        }
        public static void Log(object message) { Write(LogType.Log, message, null); }
        public static void LogWarning(object message) { Write(LogType.Warning, message, null); }
        public static void LogWarning(object message, Object context) { Write(LogType.Warning, message, context); }
        public static void LogError(object message) { Write(LogType.Error, message, null); }
        public static void LogException(Exception exception) { Write(LogType.Exception, exception, null); }
        /// <summary>
        /// Both draw calls do nothing in this stub, whereas Unity draws the line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class Gizmos
    {
        public static Color color { get; set; }
        /// <summary>
        /// Every Gizmos draw call is empty here, while Unity renders the shape in the Scene view
        /// during OnDrawGizmos; setting color only stores the value.
        /// </summary>
        public static void DrawWireSphere(Vector3 center, float radius) { }
        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
        public static void DrawRay(Vector3 from, Vector3 direction) { }
    }
}
