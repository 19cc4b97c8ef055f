// Sets a text from the localized tables (through Infinity_mode_data_manager.Get_localized_text), written from its callers (boss bars, security texts, title notice, codex).
using MoreMountains.Tools;
using TMPro;
using UnityEngine;

public class Text_localizer : MonoBehaviour, MMEventListener<Setting_event>
{
    //BGDatabase 테이블 이름
    public string table_name = "System_text_DT";
    //테이블의 row 이름
    public string text_id;

    protected TextMeshProUGUI text_ui;

    protected virtual void Awake()
    {
        text_ui = GetComponent<TextMeshProUGUI>();
    }

    protected virtual void OnEnable()
    {
        this.MMEventStartListening<Setting_event>();
        Set_localized_text();
    }

    protected virtual void OnDisable()
    {
        this.MMEventStopListening<Setting_event>();
    }

    public void Set_localized_text(string id)
    {
        text_id = id;
        Set_localized_text();
    }

    public void Set_localized_text()
    {
        if (string.IsNullOrEmpty(text_id) || Infinity_mode_data_manager.Instance == null)
        {
            return;
        }
        //아직 언어가 정해지지 않았으면 (첫 실행 전) 그대로 둠
        if (string.IsNullOrEmpty(Settings_static_data.lang) && !ES3.KeyExists("Language"))
        {
            return;
        }
        if (text_ui == null)
        {
            text_ui = GetComponent<TextMeshProUGUI>();
        }
        string localized = Infinity_mode_data_manager.Instance.Get_localized_text(table_name, text_id);
        if (text_ui != null && localized != null)
        {
            text_ui.text = localized;
        }
    }

    public void OnMMEvent(Setting_event eventType)
    {
        if (eventType.EventType == Setting_type.Language)
        {
            Set_localized_text();
        }
    }
}
