// The lobby panel that shows which NPCs have something to say, written from Story_event_manager.Set_quest_mark and Lobby_manager.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TalkToNPCPanel : MonoBehaviour
{
    public static TalkToNPCPanel instance;

    public GameObject panel;
    //NPC 아이콘 (오브젝트 이름 = NPC 이름: Dodo, Adam, GM, Miyaong)
    public List<GameObject> npc_icons = new List<GameObject>();
    public float show_time = 3f;
    //패널이 떠 있는 동안 true
    public bool isOn;

    protected Coroutine show_coroutine;

    protected virtual void Awake()
    {
        instance = this;
    }

    public void SetIcons(List<string> icon_names)
    {
        for (int i = 0; i < npc_icons.Count; i++)
        {
            if (npc_icons[i] != null)
            {
                npc_icons[i].SetActive(icon_names.Contains(npc_icons[i].name));
            }
        }
        if (icon_names.Count == 0)
        {
            Close_panel();
            return;
        }
        if (show_coroutine != null)
        {
            StopCoroutine(show_coroutine);
        }
        show_coroutine = StartCoroutine(Show_panel_co());
    }

    protected IEnumerator Show_panel_co()
    {
        isOn = true;
        if (panel != null)
        {
            panel.SetActive(true);
        }
        yield return new WaitForSecondsRealtime(show_time);
        Close_panel();
    }

    public void Close_panel()
    {
        isOn = false;
        show_coroutine = null;
        if (panel != null)
        {
            panel.SetActive(false);
        }
    }
}
