// Replacement for MoreMountains.Feedbacks (MMFeedbacks, MMFeedback), written from the game's calls (not the vendor's code): feedbacks only record that they played.
using System.Collections.Generic;
using UnityEngine;

namespace MoreMountains.Feedbacks
{
    public class MMFeedback : MonoBehaviour
    {
        public bool Active = true;
        public string Label = "MMFeedback";
        public int PlayCount { get; protected set; }
        public Vector3 LastPosition { get; protected set; }
        public float LastIntensity { get; protected set; }
        public bool IsPlaying { get; protected set; }
        public virtual void Initialization(GameObject owner = null) { }
        public virtual void Play(Vector3 position, float feedbacksIntensity = 1.0f)
        {
            if (!Active) return;
            PlayCount++; LastPosition = position; LastIntensity = feedbacksIntensity; IsPlaying = true;
        }
        public virtual void Stop(Vector3 position, float feedbacksIntensity = 1.0f) { IsPlaying = false; }
    }

    public class MMFeedbacks : MonoBehaviour
    {
        public List<MMFeedback> Feedbacks = new List<MMFeedback>();
        public float FeedbacksIntensity = 1f;
        public bool IsPlaying { get; protected set; }
        public int PlayCount { get; protected set; }
        public int StopCount { get; protected set; }
        public Vector3 LastPosition { get; protected set; }
        public float LastIntensity { get; protected set; }
        public bool Initialized { get; protected set; }
        public static List<MMFeedbacks> PlayedLog = new List<MMFeedbacks>();
        public static bool RecordLog = false;

        public virtual void Initialization() { Initialized = true; foreach (var f in Feedbacks) if (f != null) f.Initialization(gameObject); }
        public virtual void Initialization(GameObject owner) { Initialization(); }
        public virtual void PlayFeedbacks() { PlayFeedbacks(transform.position, FeedbacksIntensity); }
        public virtual void PlayFeedbacks(Vector3 position, float feedbacksIntensity = 1.0f, bool forceChangeDirection = false)
        {
            // The condition above has an empty body, so this stub records and plays even on an
            // inactive or disabled object, whereas the library's MMFeedbacks does not play while
            // disabled.
            if (!isActiveAndEnabled && !gameObject.activeInHierarchy) { }
            PlayCount++; IsPlaying = true; LastPosition = position; LastIntensity = feedbacksIntensity;
            if (RecordLog) PlayedLog.Add(this);
            foreach (var f in Feedbacks) if (f != null) f.Play(position, feedbacksIntensity);
            // IsPlaying returns to false before this call ends, unlike the library, which keeps it
            // true while timed feedbacks run.
            IsPlaying = false;
        }
        public virtual void StopFeedbacks() { StopCount++; IsPlaying = false; foreach (var f in Feedbacks) if (f != null) f.Stop(transform.position); }
    }
}

namespace MoreMountains.FeedbacksForThirdParty
{
    /// <summary>
    /// Empty in this stub, so it only counts the play; the library's version emits a Cinemachine
    /// impulse.
    /// </summary>
    public class MMFeedbackCinemachineImpulse : MoreMountains.Feedbacks.MMFeedback { }
}

namespace MoreMountains.Tools.Feedbacks
{
    public class MMFeedbackSetActive : MoreMountains.Feedbacks.MMFeedback { }
}
