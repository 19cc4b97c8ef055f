/*
 * Keeps the Dialogue System's language in step with the game's language setting. It applies the
 * mapped code when enabled and again on each Language setting event while enabled.
 */
using MoreMountains.Tools;
using UnityEngine;

public class Dialogue_localizer : MonoBehaviour
    ,MMEventListener<Setting_event>
{
    public void OnMMEvent(Setting_event eventType)
    {
        switch(eventType.EventType)
        {
            case Setting_type.Language:
                PixelCrushers.DialogueSystem.DialogueManager.instance.SetLanguage(Return_language_code(Settings_static_data.lang)
                );
                break;
        }
    }

    private void OnEnable()
    {
        this.MMEventStartListening<Setting_event>();

        PixelCrushers.DialogueSystem.DialogueManager.instance.SetLanguage(Return_language_code(Settings_static_data.lang)
            );
    }

    private void OnDisable()
    {
        this.MMEventStopListening<Setting_event>();
    }

    /// <summary>
    /// Maps setting names to language codes. "Chinese" and "ChineseSimplified" share "zh-chs", and
    /// any unknown or null name falls back to "en".
    /// </summary>
    public string Return_language_code(string language)
    {
        switch (language)
        {
            case "Korean":
                return "ko";
            case "English":
                return "en";
            case "ChineseSimplified":
            case "Chinese":
                return "zh-chs";
            default:
                return "en";
        }
    }

}
