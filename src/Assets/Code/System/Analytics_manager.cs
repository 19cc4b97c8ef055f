// Hands the game's analytics events to Unity Analytics (a plain stand-in here), written from its callers (session start/end, relic picks, play time).
using System.Collections.Generic;
using MoreMountains.Tools;
using Unity.Services.Analytics;
using Unity.Services.Core;

public class Analytics_manager : MMPersistentSingleton<Analytics_manager>
{
    public bool is_initialized;

    protected override void Awake()
    {
        base.Awake();
        Initialize_analytics();
    }

    protected async void Initialize_analytics()
    {
        if (UnityServices.State != ServicesInitializationState.Initialized)
        {
            await UnityServices.InitializeAsync();
        }
        AnalyticsService.Instance.StartDataCollection();
        is_initialized = true;
    }

    //커스텀 이벤트 기록. is_flush 면 바로 전송
    public void Record_custom_event(string event_name, Dictionary<string, object> parameters, bool is_flush = true)
    {
        if (!is_initialized)
        {
            Initialize_analytics();
        }
        AnalyticsService.Instance.CustomData(event_name, parameters);
        if (is_flush)
        {
            AnalyticsService.Instance.Flush();
        }
    }
}
