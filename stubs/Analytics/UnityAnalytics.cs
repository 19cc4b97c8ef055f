// Stand-in for Unity Gaming Services Core and Analytics, written from the game's needs (not Unity's code): nothing is sent, recorded events are kept in a list.
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Unity.Services.Core
{
    public enum ServicesInitializationState { Uninitialized, Initializing, Initialized }

    public static class UnityServices
    {
        public static ServicesInitializationState State { get; private set; }
        /// <summary>
        /// State jumps straight to Initialized and the task is already done; the Unity service
        /// passes through Initializing and its task can fail.
        /// </summary>
        public static Task InitializeAsync() { State = ServicesInitializationState.Initialized; return Task.CompletedTask; }
    }
}

namespace Unity.Services.Analytics
{
    public interface IAnalyticsService
    {
    }

    public class AnalyticsService : IAnalyticsService
    {
        public class RecordedEvent
        {
            public string name;
            public Dictionary<string, object> parameters;
            public override string ToString() { return name; }
        }

        public static readonly AnalyticsService Instance = new AnalyticsService();
        public readonly List<RecordedEvent> Events = new List<RecordedEvent>();
        public bool Collecting { get; private set; }
        public int FlushCount { get; private set; }

        public void StartDataCollection() { Collecting = true; }
        public void CustomData(string eventName, IDictionary<string, object> parameters)
        {
            Events.Add(new RecordedEvent { name = eventName, parameters = parameters != null ? new Dictionary<string, object>(parameters) : new Dictionary<string, object>() });
        }
        public void Flush() { FlushCount++; }
    }
}
