/*
 * Adds an inspector button and a callable overload that write a quest state to ES3 and then
 * refresh the game from it. The inspector version writes only when the key already exists, while
 * the overload always writes. Both reload lobby data and then re-check story events, so those
 * events see the new state.
 */
using MoreMountains.Tools;
using PixelCrushers.DialogueSystem;
using UnityEngine;

public class Condition_data_test_manager : MMMonoBehaviour
{
    public static Condition_data_test_manager instance;
    public string queststate_name;
    public QuestState quest_state;

    [MMInspectorButton("Set_quest_state")]
    public bool is_change_quest_state;

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {

    }

    private void Update()
    {

    }

    public void Set_quest_state()
    {
        if (ES3.KeyExists(queststate_name))
        {
            ES3.Save(queststate_name, quest_state);
        }
        Infinity_mode_data_manager.Instance.All_load_lobby_data();
        MMPersistentSingleton<Story_event_manager>.Instance.Check_story_event();
    }

    public void Set_quest_state(string name, QuestState state)
    {
        ES3.Save(name, state);
        Infinity_mode_data_manager.Instance.All_load_lobby_data();
        MMPersistentSingleton<Story_event_manager>.Instance.Check_story_event();
    }
}
