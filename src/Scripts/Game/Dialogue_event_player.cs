/*
 * Gives dialogue events one-argument entry points into game managers: it opens a combat setting
 * tab, marks a quest Active or Success, plays a sound by name, refreshes quest marks or logs a Lua
 * variable. Calls prefer the managers' static instances and fall back to a scene search.
 */
using PixelCrushers.DialogueSystem;
using UnityEngine;

public class Dialogue_event_player : MonoBehaviour
{
    public void Open_combat_setting_tab(int idx)
    {
        // If the static instance is unset and no manager is in the scene, the call does nothing.
        if(Combat_setting_manager.instance == null)
        {
            Combat_setting_manager temp = FindObjectOfType<Combat_setting_manager>();
            if(temp!=null)
            {
                temp.Open_setting_panel(idx);
            }
        }
        else
        {
            Combat_setting_manager.instance.Open_setting_panel(idx);
        }

    }

    public void Set_conversation_event_state(string quest_name)
    {
        if(Story_event_manager.Instance == null)
        {
            Story_event_manager temp = FindObjectOfType<Story_event_manager>();
            if(temp!=null)
            {
                temp.Set_event_state(quest_name, QuestState.Active);
            }
        }
        else
        {
            Story_event_manager.Instance.Set_event_state(quest_name, QuestState.Active);
        }
    }

    public void Set_conversation_event_state_success(string quest_name)
    {
        if(Story_event_manager.Instance == null)
        {
            Story_event_manager temp = FindObjectOfType<Story_event_manager>();
            if(temp != null)
            {
                temp.Set_event_state(quest_name, QuestState.Success);
            }
        }
        else
        {
            Story_event_manager.Instance.Set_event_state(quest_name, QuestState.Success);
        }
    }

    public void Audio_play(string clip_name)
    {
        DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget(clip_name);
    }

    /// <summary>
    /// Unlike the other methods, this one has no scene search, so it does nothing while
    /// Story_event_manager.Instance is null.
    /// </summary>
    public void Set_quest_mark()
    {
        if(Story_event_manager.Instance != null)
        {
            Story_event_manager.Instance.Refresh_conversation_event_data();
            Story_event_manager.Instance.Set_quest_mark(false);
        }
    }

    public void Check_valiable()
    {
        // Reads the Dialogue System Lua variable "randomValue" as an integer and only logs it.
        Debug.Log("random value " + DialogueLua.GetVariable("randomValue").asInt);
    }

}
