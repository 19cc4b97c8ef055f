// Replacement for MoreMountains.Tools (singletons, state machine, events, maths, helpers), written from the game's calls (not the vendor's code).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace MoreMountains.Tools
{
    public class MMMonoBehaviour : MonoBehaviour { }

    public class MMSingleton<T> : MonoBehaviour where T : Component
    {
        protected static T _instance;
        public static bool HasInstance { get { return _instance != null; } }
        public static T Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = FindObjectOfType<T>();
                    if (_instance == null)
                    {
                        GameObject obj = new GameObject();
                        obj.name = typeof(T).Name + "_AutoCreated";
                        _instance = obj.AddComponent<T>();
                    }
                }
                return _instance;
            }
        }
        protected virtual void Awake()
        {
            if (!Application.isPlaying) return;
            _instance = this as T;
        }
    }

    public class MMPersistentSingleton<T> : MonoBehaviour where T : Component
    {
        public bool AutomaticallyUnparentOnAwake = true;
        protected static T _instance;
        protected bool _enabled;
        public static bool HasInstance { get { return _instance != null; } }
        public static T Current { get { return _instance; } }
        public static T Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = FindObjectOfType<T>();
                    if (_instance == null)
                    {
                        GameObject obj = new GameObject();
                        obj.name = typeof(T).Name + "_AutoCreated";
                        _instance = obj.AddComponent<T>();
                    }
                }
                return _instance;
            }
        }
        protected virtual void Awake()
        {
            if (!Application.isPlaying) return;
            if (AutomaticallyUnparentOnAwake) transform.SetParent(null);
            if (_instance == null)
            {
                _instance = this as T;
                DontDestroyOnLoad(transform.gameObject);
                _enabled = true;
            }
            else if (this != _instance)
            {
                Destroy(this.gameObject);
            }
        }
    }

    public interface MMEventListenerBase { }
    public interface MMEventListener<T> : MMEventListenerBase { void OnMMEvent(T eventType); }

    public static class MMEventManager
    {
        static readonly Dictionary<Type, List<MMEventListenerBase>> _subscribersList = new Dictionary<Type, List<MMEventListenerBase>>();
        public static void AddListener<MMEvent>(MMEventListener<MMEvent> listener) where MMEvent : struct
        {
            Type eventType = typeof(MMEvent);
            if (!_subscribersList.TryGetValue(eventType, out var list)) { list = new List<MMEventListenerBase>(); _subscribersList[eventType] = list; }
            if (!list.Contains(listener)) list.Add(listener);
        }
        public static void RemoveListener<MMEvent>(MMEventListener<MMEvent> listener) where MMEvent : struct
        {
            Type eventType = typeof(MMEvent);
            if (!_subscribersList.TryGetValue(eventType, out var list)) return;
            for (int i = list.Count - 1; i >= 0; i--)
                if (ReferenceEquals(list[i], listener)) { list.RemoveAt(i); break; }
            if (list.Count == 0) _subscribersList.Remove(eventType);
        }
        public static void TriggerEvent<MMEvent>(MMEvent newEvent) where MMEvent : struct
        {
            if (!_subscribersList.TryGetValue(typeof(MMEvent), out var list)) return;
            var copy = list.ToArray();
            for (int i = copy.Length - 1; i >= 0; i--)
            {
                if (!list.Contains(copy[i])) continue;
                (copy[i] as MMEventListener<MMEvent>).OnMMEvent(newEvent);
            }
        }
        public static bool HasListener<MMEvent>() where MMEvent : struct
        {
            return _subscribersList.TryGetValue(typeof(MMEvent), out var list) && list.Count > 0;
        }
        public static void Clear() { _subscribersList.Clear(); }
    }

    public static class EventRegister
    {
        public static void MMEventStartListening<EventType>(this MMEventListener<EventType> caller) where EventType : struct { MMEventManager.AddListener<EventType>(caller); }
        public static void EventStartListening<EventType>(this MMEventListener<EventType> caller) where EventType : struct { MMEventManager.AddListener<EventType>(caller); }
        public static void EventStopListening<EventType>(this MMEventListener<EventType> caller) where EventType : struct { MMEventManager.RemoveListener<EventType>(caller); }
        public static void MMEventStopListening<EventType>(this MMEventListener<EventType> caller) where EventType : struct { MMEventManager.RemoveListener<EventType>(caller); }
    }

    public struct MMGameEvent
    {
        public string EventName;
        public MMGameEvent(string newName) { EventName = newName; }
    }

    public struct MMStateChangeEvent<T> where T : struct, IComparable, IConvertible, IFormattable
    {
        public GameObject Target; public MMStateMachine<T> TargetStateMachine; public T NewState; public T PreviousState;
        public MMStateChangeEvent(MMStateMachine<T> stateMachine) { Target = stateMachine.Target; TargetStateMachine = stateMachine; NewState = stateMachine.CurrentState; PreviousState = stateMachine.PreviousState; }
    }
    public interface MMIStateMachine { }

    public class MMStateMachine<T> : MMIStateMachine where T : struct, IComparable, IConvertible, IFormattable
    {
        public bool TriggerEvents { get; set; }
        public GameObject Target;
        public T CurrentState { get; protected set; }
        public T PreviousState { get; protected set; }
        public delegate void OnStateChangeDelegate();
        public OnStateChangeDelegate OnStateChange;
        public MMStateMachine(GameObject target, bool triggerEvents) { Target = target; TriggerEvents = triggerEvents; }
        public virtual void ChangeState(T newState)
        {
            if (EqualityComparer<T>.Default.Equals(newState, CurrentState)) return;
            PreviousState = CurrentState;
            CurrentState = newState;
            OnStateChange?.Invoke();
            if (TriggerEvents) MMEventManager.TriggerEvent(new MMStateChangeEvent<T>(this));
        }
        public virtual void RestorePreviousState()
        {
            CurrentState = PreviousState;
            OnStateChange?.Invoke();
            if (TriggerEvents) MMEventManager.TriggerEvent(new MMStateChangeEvent<T>(this));
        }
    }

    [Serializable]
    public class MMCooldown
    {
        public enum CooldownStates { Idle, Consuming, PauseOnEmpty, Refilling }
        public bool Unlimited = false;
        public float ConsumptionDuration = 2f;
        public float PauseOnEmptyDuration = 1f;
        public float RefillDuration = 1f;
        public bool CanInterruptConsumption = true;
        public float CurrentDurationLeft;
        public CooldownStates CooldownState = CooldownStates.Idle;
        public int current_count = 1;
        public int max_Count = 1;
        protected float _emptyReachedTimestamp = 0f;
        protected float _refillTimer = 0f;

        public virtual void Initialization()
        {
            CurrentDurationLeft = ConsumptionDuration;
            CooldownState = CooldownStates.Idle;
            _emptyReachedTimestamp = 0f;
            _refillTimer = 0f;
            if (max_Count < 1) max_Count = 1;
            current_count = max_Count;
        }
        public virtual bool Ready() { return Unlimited || current_count > 0; }
        public virtual void Start()
        {
            if (!Ready()) return;
            if (!Unlimited && current_count > 0) current_count--;
            CurrentDurationLeft = ConsumptionDuration;
            if (CooldownState == CooldownStates.Idle || CooldownState == CooldownStates.Consuming) { CooldownState = CooldownStates.Consuming; _refillTimer = 0f; }
        }
        public virtual void Stop()
        {
            if (CooldownState == CooldownStates.Consuming && CanInterruptConsumption) { CurrentDurationLeft = 0f; _emptyReachedTimestamp = Time.time; CooldownState = CooldownStates.PauseOnEmpty; }
        }
        public float Progress
        {
            get
            {
                if (Unlimited || current_count >= max_Count) return 1f;
                if (CooldownState == CooldownStates.Refilling) return RefillDuration <= 0f ? 1f : Mathf.Clamp01(_refillTimer / RefillDuration);
                return 0f;
            }
        }
        public virtual void Update()
        {
            if (Unlimited) return;
            switch (CooldownState)
            {
                case CooldownStates.Idle:
                    if (current_count < max_Count) { CooldownState = CooldownStates.Refilling; _refillTimer = 0f; }
                    break;
                case CooldownStates.Consuming:
                    CurrentDurationLeft -= Time.deltaTime;
                    if (CurrentDurationLeft <= 0f) { CurrentDurationLeft = 0f; _emptyReachedTimestamp = Time.time; CooldownState = CooldownStates.PauseOnEmpty; }
                    break;
                case CooldownStates.PauseOnEmpty:
                    if (Time.time - _emptyReachedTimestamp >= PauseOnEmptyDuration) { CooldownState = CooldownStates.Refilling; _refillTimer = 0f; }
                    break;
                case CooldownStates.Refilling:
                    if (current_count >= max_Count) { CooldownState = CooldownStates.Idle; CurrentDurationLeft = ConsumptionDuration; break; }
                    _refillTimer += Time.deltaTime;
                    CurrentDurationLeft = ConsumptionDuration * Mathf.Clamp01(RefillDuration <= 0f ? 1f : _refillTimer / RefillDuration);
                    if (_refillTimer >= RefillDuration)
                    {
                        current_count = Mathf.Min(current_count + 1, max_Count);
                        _refillTimer = 0f;
                        if (current_count >= max_Count) { CooldownState = CooldownStates.Idle; CurrentDurationLeft = ConsumptionDuration; }
                    }
                    break;
            }
        }
    }

    public static class MMMaths
    {
        /// <summary>
        /// When A and B are about equal this stub returns C, whereas the library's Remap applies
        /// the formula below without that check and divides by zero. Example: Remap(5, 0, 10, 0, 1)
        /// gives 0 + 5/10 × 1 = 0.5.
        /// </summary>
        public static float Remap(float x, float A, float B, float C, float D)
        {
            if (Mathf.Approximately(B, A)) return C;
            return C + (x - A) / (B - A) * (D - C);
        }
        public static float RoundToClosest(float value, float[] possibleValues, bool pickSmallestDistance = false)
        {
            if (possibleValues == null || possibleValues.Length == 0) return 0f;
            float closest = possibleValues[0];
            foreach (float v in possibleValues)
            {
                float d1 = Mathf.Abs(closest - value), d2 = Mathf.Abs(v - value);
                if (d1 > d2 || (pickSmallestDistance && d1 == d2 && v < closest)) closest = v;
            }
            return closest;
        }
    }

    public static class MMColors
    {
        public static Color DarkOrange = new Color(1f, 0.549f, 0f, 1f);
    }

    public static class MMDebug
    {
        /// <summary>
        /// The color and drawGizmo arguments are ignored here, so nothing is drawn even when
        /// drawGizmo is true; the library's version also draws the ray when asked. The hit comes
        /// straight from Physics2D.Raycast.
        /// </summary>
        public static RaycastHit2D RayCast(Vector2 rayOriginPoint, Vector2 rayDirection, float rayDistance, LayerMask mask, Color color, bool drawGizmo = false)
        {
            return Physics2D.Raycast(rayOriginPoint, rayDirection, rayDistance, mask);
        }
        /// <summary>
        /// Empty in this stub, so no arrow is ever drawn; the library's method draws the shaft and
        /// head with debug lines.
        /// </summary>
        public static void DebugDrawArrow(Vector3 origin, Vector3 direction, Color color, float arrowHeadLength = 0.2f, float arrowHeadAngle = 35f) { }
    }

    public static class MMLayers
    {
        public static bool LayerInLayerMask(int layer, LayerMask layerMask) { return ((1 << layer) & layerMask.value) != 0; }
    }

    public static class LayermaskExtensions
    {
        public static bool MMContains(this LayerMask mask, int layer) { return ((1 << layer) & mask.value) != 0; }
    }

    public static class MMTime
    {
        public static string FloatToTimeString(float t, bool displayHours = false, bool displayMinutes = true, bool displaySeconds = true, bool displayMilliseconds = false)
        {
            int intTime = (int)t;
            int hours = intTime / 3600, minutes = intTime / 60 % 60, seconds = intTime % 60, ms = (int)(t * 1000) % 1000;
            if (!displayHours) minutes = intTime / 60;
            var parts = new List<string>();
            if (displayHours) parts.Add(hours.ToString("00"));
            if (displayMinutes) parts.Add(minutes.ToString("00"));
            if (displaySeconds) parts.Add(seconds.ToString("00"));
            string s = string.Join(":", parts);
            if (displayMilliseconds) s += "." + ms.ToString("000");
            return s;
        }
    }

    public static class MMCoroutine
    {
        public static IEnumerator WaitFor(float seconds)
        {
            for (float timer = 0f; timer < seconds; timer += Time.deltaTime) yield return null;
        }
    }

    public static class MMVectorExtensions
    {
        public static Vector3 MMSetY(this Vector3 v, float y) { return new Vector3(v.x, y, v.z); }
    }

    public static class GameObjectExtensions
    {
        public static T MMGetComponentNoAlloc<T>(this GameObject @this) where T : Component { return @this.GetComponent<T>(); }
    }

    public static class TransformExtensions
    {
        public static void ChangeLayersRecursively(this Transform transform, int layerIndex)
        {
            transform.gameObject.layer = layerIndex;
            foreach (Transform child in transform) child.ChangeLayersRecursively(layerIndex);
        }
    }

    [Serializable]
    public class MMTweenType
    {
        public MMTween.MMTweenCurve MMTweenCurve;
        public AnimationCurve Curve;
        public MMTweenType(MMTween.MMTweenCurve newCurve) { MMTweenCurve = newCurve; }
        public MMTweenType(AnimationCurve newCurve) { Curve = newCurve; }
    }

    public class MMTween : MonoBehaviour
    {
        public enum MMTweenCurve { LinearTween, EaseInQuadratic, EaseOutQuadratic, EaseInOutQuadratic, EaseInCubic, EaseOutCubic, EaseInOutCubic, AntiLinearTween, AlmostIdentity }
    }

    public enum TimescaleModes { Scaled, Unscaled }
    public enum MMTimeScaleMethods { For, Reset, Unfreeze }

    public struct MMTimeScaleEvent
    {
        public MMTimeScaleMethods TimeScaleMethod; public float TimeScale; public float Duration; public bool Lerp; public float LerpSpeed; public bool Infinite;
        /// <summary>
        /// The event is raised first. Only when no listener is registered does this stub change
        /// Time.timeScale itself: it sets it for an infinite For call and resets it to 1 for
        /// Unfreeze or Reset, and a timed For with no listener changes nothing. The library's
        /// Trigger only raises the event.
        /// </summary>
        public static void Trigger(MMTimeScaleMethods timeScaleMethod, float timeScale, float duration, bool lerp, float lerpSpeed, bool infinite)
        {
            MMTimeScaleEvent e = new MMTimeScaleEvent { TimeScaleMethod = timeScaleMethod, TimeScale = timeScale, Duration = duration, Lerp = lerp, LerpSpeed = lerpSpeed, Infinite = infinite };
            MMEventManager.TriggerEvent(e);
            if (!MMEventManager.HasListener<MMTimeScaleEvent>())
            {
                if (timeScaleMethod == MMTimeScaleMethods.For && infinite) Time.timeScale = timeScale;
                else if (timeScaleMethod == MMTimeScaleMethods.Unfreeze || timeScaleMethod == MMTimeScaleMethods.Reset) Time.timeScale = 1f;
            }
        }
    }

    public struct MMFadeInEvent
    {
        public float Duration; public MMTweenType Curve; public int ID; public bool IgnoreTimeScale; public Vector3 WorldPosition;
        public static void Trigger(float duration, MMTweenType tween = null, int id = 0, bool ignoreTimeScale = true, Vector3 worldPosition = new Vector3())
        { MMEventManager.TriggerEvent(new MMFadeInEvent { Duration = duration, Curve = tween, ID = id, IgnoreTimeScale = ignoreTimeScale, WorldPosition = worldPosition }); }
    }
    public struct MMFadeOutEvent
    {
        public float Duration; public MMTweenType Curve; public int ID; public bool IgnoreTimeScale; public Vector3 WorldPosition;
        public static void Trigger(float duration, MMTweenType tween = null, int id = 0, bool ignoreTimeScale = true, Vector3 worldPosition = new Vector3())
        { MMEventManager.TriggerEvent(new MMFadeOutEvent { Duration = duration, Curve = tween, ID = id, IgnoreTimeScale = ignoreTimeScale, WorldPosition = worldPosition }); }
    }

    public enum MMCameraEventTypes { SetTargetCharacter, SetConfiner, StartFollowing, StopFollowing, RefreshPosition, ResetPriorities }

    public struct MMFlashEvent
    {
        public Color FlashColor; public float FlashDuration; public float FlashAlpha; public int FlashID; public int ChannelData; public TimescaleModes Timescale; public bool Stop;
        public static void Trigger(Color flashColor, float duration, float alpha, int flashID, int channel, TimescaleModes timescaleMode, bool stop = false)
        { MMEventManager.TriggerEvent(new MMFlashEvent { FlashColor = flashColor, FlashDuration = duration, FlashAlpha = alpha, FlashID = flashID, ChannelData = channel, Timescale = timescaleMode, Stop = stop }); }
    }

    public class MMAutoRotate : MonoBehaviour
    {
        public enum UpdateModes { Update, LateUpdate, FixedUpdate }
        public bool Rotating = true;
        public Space RotationSpace = Space.Self;
        public UpdateModes UpdateMode = UpdateModes.Update;
        public Vector3 RotationSpeed = new Vector3(100f, 0f, 0f);
        protected virtual void Update() { if (UpdateMode == UpdateModes.Update) Rotate(); }
        protected virtual void FixedUpdate() { if (UpdateMode == UpdateModes.FixedUpdate) Rotate(); }
        protected virtual void LateUpdate() { if (UpdateMode == UpdateModes.LateUpdate) Rotate(); }
        public virtual void Rotate() { if (Rotating) transform.Rotate(RotationSpeed * (UpdateMode == UpdateModes.FixedUpdate ? Time.fixedDeltaTime : Time.deltaTime), RotationSpace); }
        public virtual void Rotate(bool status) { Rotating = status; }
    }

    public class MMUIFollowMouse : MonoBehaviour
    {
        protected Vector2 _newPosition;
        /// <summary>
        /// The screen-space mouse position is written straight to transform.position; the library's
        /// component converts it through its canvas first.
        /// </summary>
        protected virtual void LateUpdate()
        {
            _newPosition = Input.mousePosition;
            transform.position = _newPosition;
        }
    }
}

namespace MoreMountains.Tools
{
    public class MMPreventPassingThrough2D : MonoBehaviour
    {
        public LayerMask ObstaclesLayerMask;
        public float SkinWidth = 0.1f;
        public bool RepositionRigidbody = true;
        protected Vector3 _positionLastFrame;
        protected bool _initialized;
        protected virtual void OnEnable() { _positionLastFrame = transform.position; _initialized = true; }
        protected virtual void FixedUpdate()
        {
            if (!_initialized) return;
            Vector3 movement = transform.position - _positionLastFrame;
            if (movement.sqrMagnitude > 0.0001f && ObstaclesLayerMask.value != 0)
            {
                RaycastHit2D hit = Physics2D.Raycast(_positionLastFrame, movement.normalized, movement.magnitude, ObstaclesLayerMask);
                if (hit.collider != null && hit.collider.gameObject != gameObject && RepositionRigidbody)
                    transform.position = (Vector3)hit.point - movement.normalized * SkinWidth;
            }
            _positionLastFrame = transform.position;
        }
    }
}
