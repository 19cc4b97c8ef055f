/*
 * Drives the lobby and a run through the Dialogue System and checks what the player sees. Quest
 * states saved with ES3 before LobbyWorld.Open are read back through QuestLog, and the quest marks
 * and talk panel icons follow them. Talks pause the game (GameManager.Paused, Time.timeScale 0),
 * and the tests wait 0.6 s after a talk or panel closes before they check the unpause.
 * Dialogue_event_player and Story_event_manager methods are also called directly, and most tests
 * end by asserting that UnityHost caught no exceptions.
 */
using System.Collections.Generic;
using MoreMountains.TopDownEngine;
using PixelCrushers.DialogueSystem;
using PixelCrushers.DialogueSystem.TopDownEngineSupport;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class UiStoryTests
{
    // The lobby's quest marks and talk panel, as the example's Lobby_scene holds them.
    static GameObject Mark(string npc) { return GameObject.Find("Quest_marks").transform.Find(npc + "_quest_mark").gameObject; }
    /// <summary>
    /// Both lookups use Transform.Find, so a renamed mark or icon makes it return null and the
    /// .gameObject access throws before any assert runs.
    /// </summary>
    static GameObject Icon(string npc) { return TalkToNPCPanel.instance.panel.transform.Find(npc).gameObject; }

    [Fact]
    public void Lobby_story_syncs_quests_shows_marks_and_pauses_during_the_talk()
    {
        // The callback writes the ES3 keys before the lobby loads. Among the First_ events only
        // Dodo's is Active, which is why only his mark and icon show below.
        LobbyWorld.Open(() =>
        {
            ES3.Save("First_try_dodo_event", QuestState.Active);
            foreach (var k in new[] { "First_clear_any_map", "First_try_adam_event", "Open_soul_code", "Talk_adam_at_first_map_clear", "Talk_adam_at_first_secret_get", "First_meet_gm_event" })
                ES3.Save(k, QuestState.Success);
            ES3.Save("Lormevan_episode_02", QuestState.Active);   // its earlier episode is not done: no GM mark for it
            ES3.Save("First_meet_miyaong_event", QuestState.Unassigned);
        });
        var events = DialogueManager.instance.GetComponent<Dialogue_event_player>();
        // Gives the lobby dialogue a two-line DodoConversation, so the talk below has something to
        // show before it ends.
        Lobby_manager.instance.lobby_dialogue.AddConversation("DodoConversation", "Hello.", "Bye.");

        Assert.Equal(QuestState.Active, QuestLog.GetQuestState("First_try_dodo_event"));
        Assert.Equal(QuestState.Success, QuestLog.GetQuestState("First_try_adam_event"));
        Assert.Equal(QuestState.Active, QuestLog.GetQuestState("Lormevan_episode_02"));
        Assert.True(Mark("Dodo").activeSelf);
        Assert.False(Mark("Adam").activeSelf);
        Assert.False(Mark("GM").activeSelf);
        Assert.False(Mark("Miyaong").activeSelf);
        Assert.True(TalkToNPCPanel.instance.panel.activeSelf && Icon("Dodo").activeSelf && !Icon("GM").activeSelf);

        // talking to Dodo pauses the game; his conversation completes his marked event and the marks refresh
        Session.Talk(Combat_setting_manager.instance.trigger, () => DialogueManager.isConversationActive);
        Assert.True(GameManager.Instance.Paused);
        Assert.Equal(0f, Time.timeScale);
        // Waits up to 10 s for the talk to end. The end writes Success to both the ES3 key and
        // QuestLog, and Dodo's mark goes off.
        UnityHost.RunUntil(() => !DialogueManager.isConversationActive, 10f);
        Assert.Equal(QuestState.Success, ES3.Load<QuestState>("First_try_dodo_event"));
        Assert.Equal(QuestState.Success, QuestLog.GetQuestState("First_try_dodo_event"));
        Assert.False(Mark("Dodo").activeSelf);
        // the database's other events: a quest opened, a sound, a variable read
        events.Set_conversation_event_state("First_meet_miyaong_event");
        events.Set_quest_mark();
        events.Audio_play("Dodo_laugh");
        DialogueLua.SetVariable("randomValue", 3);
        events.Check_valiable();
        Assert.Contains(DarkTonic.MasterAudio.MasterAudio.PlayedSounds, r => r.soundGroupName == "Dodo_laugh");
        Assert.Contains(UnityHost.Log, line => line.EndsWith("random value 3"));
        Assert.True(Mark("Miyaong").activeSelf);

        LobbyWorld.Tap("Close_panel");   // Dodo's panel, opened at his talk's end
        UnityHost.Run(0.6f);   // the game's unpause comes after its short unfreeze
        Assert.False(GameManager.Instance.Paused);
        Assert.Equal(1f, Time.timeScale);

        // a quest finished inside the Dialogue System goes back into the save
        QuestLog.SetQuestState("First_meet_miyaong_event", QuestState.Success);
        MoreMountains.Tools.MMPersistentSingleton<Story_event_manager>.Instance.Reverse_refresh_event_data();
        Assert.Equal(QuestState.Success, ES3.Load<QuestState>("First_meet_miyaong_event"));
        Assert.True(UnityHost.Exceptions.Count == 0, LobbyWorld.Errors());
    }

    [Fact]
    public void Lormevan_episode_mark_waits_for_the_earlier_episode()
    {
        // Here episode 01 is saved as Success and all the first events are done. The GM's mark and
        // icon therefore show for episode 02 and Dodo's stay off, the reverse of the first test,
        // where episode 01 was never saved.
        LobbyWorld.Open(() =>
        {
            foreach (var k in new[] { "First_try_dodo_event", "First_clear_any_map", "First_meet_gm_event", "First_meet_miyaong_event" })
                ES3.Save(k, QuestState.Success);
            ES3.Save("Lormevan_episode_01", QuestState.Success);
            ES3.Save("Lormevan_episode_02", QuestState.Active);
        });
        Assert.True(Mark("GM").activeSelf);
        Assert.False(Mark("Dodo").activeSelf);
        Assert.True(Icon("GM").activeSelf && !Icon("Dodo").activeSelf);
    }

    [Fact]
    public void Back_in_the_lobby_timers_count_down_and_secrets_open_their_talks()
    {
        // Parasol's security level is 7 against 1 for Spark and Lormevan. Two story timers are
        // saved, with play counts 1 and 2.
        LobbyWorld.Open(() =>
        {
            foreach (var k in new[] { "First_try_dodo_event", "First_try_adam_event", "First_meet_gm_event", "First_meet_miyaong_event",
                "First_clear_any_map", "Open_soul_code", "Get_secret_spark", "Get_secret_lormevan", "Two_map_clear", "Ending_fake", "Ending_real" })
                ES3.Save(k, QuestState.Success);
            foreach (var k in new[] { "Get_secret_parasol", "First_get_secret_any_map", "Talk_adam_at_first_secret_get", "Lormevan_episode_02", "Lormevan_episode_03",
                "Lormevan_episode_04", "Lormevan_episode_05", "Lormevan_episode_06", "Lormevan_episode_07", "Lormevan_episode_08", "Lormevan_episode_09" })
                ES3.Save(k, QuestState.Unassigned);
            ES3.Save("Parasol_opened_security_level", 7);
            ES3.Save("Spark_opened_security_level", 1);
            ES3.Save("Lormevan_opened_security_level", 1);
            ES3.Save("FirstClearAdam", false);
            ES3.Save("Story_event_timers", new List<Story_event_timer> { new Story_event_timer("First_try_dodo_event", 1), new Story_event_timer("Main_story_ended", 2) });
        });

        // Dodo's event was saved as Success but reads back Active, and one timer is left with
        // play_count 1. This fits the count-1 timer firing and being removed while the count-2
        // timer ticks down once.
        Assert.Equal(QuestState.Active, ES3.Load<QuestState>("First_try_dodo_event"));
        var timers = ES3.Load<List<Story_event_timer>>("Story_event_timers");
        Assert.Single(timers);
        Assert.Equal(1, timers[0].play_count);
        Assert.Equal(QuestState.Active, ES3.Load<QuestState>("Get_secret_parasol"));
        Assert.Equal(QuestState.Active, ES3.Load<QuestState>("First_get_secret_any_map"));
        Assert.Equal(QuestState.Active, QuestLog.GetQuestState("Talk_adam_at_first_secret_get"));
        Assert.Equal(QuestState.Active, QuestLog.GetQuestState("First_try_dodo_event"));
        Assert.True(Mark("Dodo").activeSelf);
        Assert.Equal(QuestState.Unassigned, ES3.Load<QuestState>("Lormevan_episode_02"));
        Assert.True(UnityHost.Exceptions.Count == 0, LobbyWorld.Errors());
    }
    [Fact]
    public void Portrait_fits_the_shorter_side_capped_by_its_own_or_the_base_size()
    {
        LobbyWorld.Open();   // the NPCs talk in the lobby
        var portrait = DialogueManager.instance.GetComponentInChildren<Portrait_size_changer>(true).GetComponent<Image>();
        // Each call swaps in a 1x1 texture sprite whose rect has the given size, so only the rect
        // and the name change between calls. Two frames pass before sizeDelta is read.
        Vector2 Show(string name, float w, float h)   // the talking NPC's portrait comes up
        {
            portrait.gameObject.SetActive(false);
            portrait.sprite = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, w, h), Vector2.zero);
            portrait.sprite.name = name;
            portrait.gameObject.SetActive(true);
            UnityHost.Step(2);
            return portrait.rectTransform.sizeDelta;
        }
        // Every expected width is 1.06 times its height (636/600, 848/800, 318/300). Adam's height
        // of 300 equals his sprite's shorter side, while the shorter sides of Dodo (1000) and GM
        // (900) end at 600 and 800.
        Assert.True(Vector2.Distance(Show("Dodo_face", 1000, 1200), new Vector2(636, 600)) < 0.01f);
        Assert.True(Vector2.Distance(Show("GM_face", 1200, 900), new Vector2(848, 800)) < 0.01f);
        Assert.True(Vector2.Distance(Show("Adam_face", 300, 500), new Vector2(318, 300)) < 0.01f);
        Assert.Empty(UnityHost.Exceptions);
    }
    [Fact]
    public void In_a_run_the_story_manager_finds_no_quest_marks_and_places_none()
    {
        // After the Parasol map loads there is no Quest_marks object, but the Story_event_manager
        // persists, so both Set_quest_mark calls must finish without throwing.
        LobbyWorld.Open();
        LobbyWorld.Map("Parasol");
        UnityHost.RunUntil(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Parasol", 10f);
        var story = MoreMountains.Tools.MMPersistentSingleton<Story_event_manager>.Instance;   // it outlives the lobby
        story.Set_quest_mark();
        DialogueManager.instance.GetComponent<Dialogue_event_player>().Set_quest_mark();
        Assert.True(UnityHost.Exceptions.Count == 0, LobbyWorld.Errors());
    }

    [Fact]
    public void A_talk_in_a_run_freezes_the_player_and_keeps_the_reward_pause()
    {
        var run = TestWorld.Run();
        var player = Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance;
        UnityHost.Run(0.2f);
        var movement = player.GetComponent<CharacterMovement>();
        Assert.Contains(player, LevelManager.Instance.Players);

        // A mid-run talk pauses the game, takes the player out of the Normal condition and blocks
        // movement. Movement returns as soon as the talk ends, but the pause lifts only after the
        // 0.6 s unfreeze.
        DialogueManager.StartConversation("Boss_talk");   // a talk in the middle of the run
        UnityHost.Step(2);
        Assert.True(GameManager.Instance.Paused);
        Assert.Equal(0f, Time.timeScale);
        Assert.NotEqual(CharacterStates.CharacterConditions.Normal, player.ConditionState.CurrentState);   // held by the pause
        Assert.False(movement.AbilityPermitted);
        UnityHost.RunUntil(() => !DialogueManager.isConversationActive, 10f);
        Assert.True(movement.AbilityPermitted);
        UnityHost.Run(0.6f);                               // the game's unpause comes after its short unfreeze
        Assert.False(GameManager.Instance.Paused);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(CharacterStates.CharacterConditions.Normal, player.ConditionState.CurrentState);

        // The reward pause is set before the talk, so ending the talk must not undo it: the game
        // stays at timeScale 0 and the conversation pause's PauseDepth is back to 0.
        GameManager.Instance.Pause(PauseMethods.NoPauseMenu);   // the level-up reward screen
        run.state = Combat_state.Select_reward;
        DialogueManager.StartConversation("Boss_talk");          // a talk over the reward choice
        UnityHost.RunUntil(() => !DialogueManager.isConversationActive, 10f);
        UnityHost.Run(0.6f);
        Assert.True(GameManager.Instance.Paused);                 // the reward screen still holds the game
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(0, DialogueManager.instance.GetComponent<Pause_during_conversation_custom>().PauseDepth);
        Assert.True(UnityHost.Exceptions.Count == 0, LobbyWorld.Errors());
    }
}
