/*
 * Pickup that opens an addon choice. On pick it stores the addon type in the connector UI, copies
 * that type's duo and legend flags, and resets the dialogue quest flags. The first pick of a type
 * in an infinity run, a duo or a legend goes through a conversation coroutine that opens the
 * connector UI when the talk ends. Any other pick opens the UI at once. Afterwards the coroutines
 * of the other offered rewards are stopped and the shared popup list is cleared.
 */
using MoreMountains.Tools;
using System.Collections;
using TMPro;
using UnityEngine;
using PixelCrushers.DialogueSystem;
using System.Collections.Generic;
using MoreMountains.TopDownEngine;
using DarkTonic.MasterAudio;
using System;
using UnityEngine.SceneManagement;

public class Reward_addon : Reward_base
{
    public Addon_type addon_item_type;

    public TextMeshProUGUI hacker_description_txt;
    public int button_idx;


    protected override void Pick(GameObject picker)
    {
        // With no current weapon the pick returns before any state is changed.
        if (Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon == null)
        {
            return;
        }


        Addon_manager.instance.addon_connector_ui.GetComponent<Addon_connector_ui>().current_selected_addon_item_type = addon_item_type;

        // These shared flags are also read by Build_ui_base when it decides whether to offer nodes
        // ending in '5' (legendOn) or '6' (duoOn).
        Addon_manager.instance.duoOn = Addon_manager.instance.addons_duoOn[addon_item_type];
        Addon_manager.instance.legendOn = Addon_manager.instance.addons_legendOn[addon_item_type];

        // All three branch flags are cleared first, so only the branch chosen below leaves one of
        // them Active for the dialogue.
        if (QuestLog.GetQuestState("Is_first_node") != QuestState.Unassigned)
        {
            QuestLog.SetQuestState("Is_first_node", QuestState.Unassigned);
        }
        if (QuestLog.GetQuestState("Is_duo") != QuestState.Unassigned)
        {
            QuestLog.SetQuestState("Is_duo", QuestState.Unassigned);
        }
        if (QuestLog.GetQuestState("Is_legend") != QuestState.Unassigned)
        {
            QuestLog.SetQuestState("Is_legend", QuestState.Unassigned);
        }

        // The first pick of this type during an infinity run is recorded and takes priority over
        // the duo and legend branches.
        if (Infinity_mode_game_manager.instance != null && !Infinity_mode_game_manager.instance.selected_addon_type.Contains(addon_item_type))
        {
            Infinity_mode_game_manager.instance.selected_addon_type.Add(addon_item_type);
            QuestLog.SetQuestState("Is_first_node", QuestState.Active);
            Infinity_mode_game_manager.instance.StartCoroutine(Addon_connector_open_co());
        }
        else if (Addon_manager.instance.duoOn)
        {

            // The loop casts indices back to Addon_type, so it relies on the enum values running 0
            // to count-1.
            int addon_numbers = System.Enum.GetValues(typeof(Addon_type)).Length;

            QuestLog.SetQuestState("Is_duo", QuestState.Active);
            for (int i = 0; i < addon_numbers; i++)
            {
                string current_quest_name = $"{((Addon_type)i).ToString()}_duo";

                // Only the "<Type>_duo" quest whose index equals duo_sets[type] becomes Active,
                // and every other one is reset. For example, if duo_sets maps to value 2, only
                // value 2's quest is Active.
                if (i == (int)Addon_manager.instance.duo_sets[addon_item_type])
                {
                    QuestLog.SetQuestState(current_quest_name, QuestState.Active);
                }
                else
                {
                    QuestLog.SetQuestState(current_quest_name, QuestState.Unassigned);
                }
            }

            (Infinity_mode_game_manager.instance != null ? (MonoBehaviour)Infinity_mode_game_manager.instance : Addon_manager.instance).StartCoroutine(Addon_connector_open_co());
        }
        else if (Addon_manager.instance.legendOn)
        {
            // As in the duo branch, the conversation coroutine runs on the infinity manager when
            // one exists, otherwise on Addon_manager, not on this reward.
            QuestLog.SetQuestState("Is_legend", QuestState.Active);

            (Infinity_mode_game_manager.instance != null ? (MonoBehaviour)Infinity_mode_game_manager.instance : Addon_manager.instance).StartCoroutine(Addon_connector_open_co());

        }
        else
        {
            // No dialogue is needed here, so the connector UI opens immediately.
            Addon_connector_on(transform);
        }



        // Stops any pending Popup_button loops on the other offered rewards, so none of them can
        // complete a pick after this one.
        for (int i = 0; i < Addon_manager.instance.current_popup_rewards.Count; i++)
        {
            if (Addon_manager.instance.current_popup_rewards[i] != this)
            {
                Addon_manager.instance.current_popup_rewards[i].StopAllCoroutines();
            }
        }
        Addon_manager.instance.current_popup_rewards.Clear();
    }

    public void Addon_connector_on(Transform tr)
    {
        // The localizer is optional. If the text or its Text_localizer is missing, the UI still
        // opens with the existing text.
        Text_localizer text = null;

        if (hacker_description_txt != null)
        {
            text = hacker_description_txt.GetComponent<Text_localizer>();
        }


        if (text != null)
        {
            text.Set_localized_text($"{addon_item_type.ToString()}_hacker_description");
        }

        Addon_manager.instance.addon_connector_ui.SetActive(true);
    }

    IEnumerator Addon_connector_open_co()
    {

        yield return null;


        // The first meeting with each type is saved under "Meet_<Type>", so Is_first_meet is
        // Active only once per save.
        if (!ES3.Load<bool>($"Meet_{addon_item_type.ToString()}", false))
        {
            ES3.Save($"Meet_{addon_item_type.ToString()}", true);
            QuestLog.SetQuestState("Is_first_meet", QuestState.Active);
        }
        else
        {
            QuestLog.SetQuestState("Is_first_meet", QuestState.Unassigned);
        }

        DialogueManager.StartConversation(addon_item_type.ToString());


        // After a frame, polls every frame until the conversation ends, then opens the connector
        // UI.
        yield return null;
        while (DialogueManager.instance.isConversationActive)
        {
            yield return null;
        }

        Addon_connector_on(transform);


    }
}
