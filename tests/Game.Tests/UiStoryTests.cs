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
    class Lobby
    {
        public Story_event_manager story;
        public GameObject dodo, adam, gm, miyaong, dodoIcon, gmIcon;
        public TalkToNPCPanel talk;
        public Dialogue_event_player events;
    }

    // The lobby: dialogue manager with the conversation events, quest marks, the talk panel and the story manager.
    // withPlayer adds the lobby's player and the game's own game manager, for tests where a talk pauses the game.
    static Lobby Build(bool withPlayer = false)
    {
        var l = new Lobby();
        if (withPlayer) UiSupport.LobbyPlayer();
        UnityHost.Batch(() =>
        {
            var dsc = withPlayer ? UiSupport.DialogueAndPause() : new GameObject("Dialogue Manager").AddComponent<DialogueSystemController>();
            if (!withPlayer) dsc.initialDatabase = ScriptableObject.CreateInstance<DialogueDatabase>();
            dsc.initialDatabase.AddConversation("DodoConversation", "Hello.", "Bye.");
            l.events = dsc.gameObject.AddComponent<Dialogue_event_player>();

            var marks = new GameObject("Quest_marks");
            l.dodo = UiSupport.Child(marks, "Dodo_quest_mark");
            l.adam = UiSupport.Child(marks, "Adam_quest_mark");
            l.gm = UiSupport.Child(marks, "GM_quest_mark");
            l.miyaong = UiSupport.Child(marks, "Miyaong_quest_mark");

            var panel = new GameObject("TalkToNPCPanel");
            l.talk = panel.AddComponent<TalkToNPCPanel>();
            l.talk.panel = UiSupport.Child(panel, "Panel");
            l.dodoIcon = UiSupport.Child(l.talk.panel, "Dodo");
            l.gmIcon = UiSupport.Child(l.talk.panel, "GM");
            l.talk.npc_icons = new List<GameObject> { l.dodoIcon, l.gmIcon };

            l.story = new GameObject("Story_event_manager").AddComponent<Story_event_manager>();
            l.story.dodo_event_ids = new[] { "First_try_dodo_event" };
            l.story.adam_event_ids = new[] { "First_try_adam_event" };
            l.story.gm_event_ids = new[] { "Lormevan_episode_02", "First_meet_gm_event" };
            l.story.miyaong_event_ids = new[] { "First_meet_miyaong_event" };
        });
        return l;
    }

    [Fact]
    public void Lobby_story_syncs_quests_shows_marks_and_pauses_during_the_talk()
    {
        UiSupport.FreshWithPlayer();
        ES3.Save("First_try_dodo_event", QuestState.Active);
        ES3.Save("First_try_adam_event", QuestState.Success);
        ES3.Save("Lormevan_episode_01", QuestState.Active);
        ES3.Save("Lormevan_episode_02", QuestState.Active);   // its earlier episode is not done: no GM mark for it
        ES3.Save("First_meet_gm_event", QuestState.Success);
        ES3.Save("First_meet_miyaong_event", QuestState.Unassigned);
        var l = Build(withPlayer: true);
        UnityHost.Step(2);

        Assert.Equal(QuestState.Active, QuestLog.GetQuestState("First_try_dodo_event"));
        Assert.Equal(QuestState.Success, QuestLog.GetQuestState("First_try_adam_event"));
        Assert.Equal(QuestState.Active, QuestLog.GetQuestState("Lormevan_episode_02"));
        Assert.True(l.dodo.activeSelf);
        Assert.False(l.adam.activeSelf);
        Assert.False(l.gm.activeSelf);
        Assert.False(l.miyaong.activeSelf);
        Assert.True(l.talk.panel.activeSelf && l.dodoIcon.activeSelf && !l.gmIcon.activeSelf);

        // talking to Dodo pauses the game; the conversation calls its events
        DialogueManager.StartConversation("DodoConversation");
        Assert.True(GameManager.Instance.Paused);
        Assert.Equal(0f, Time.timeScale);
        l.events.Set_conversation_event_state_success("First_try_dodo_event");
        l.events.Set_conversation_event_state("First_meet_miyaong_event");
        l.events.Set_quest_mark();
        l.events.Audio_play("Dodo_laugh");
        DialogueLua.SetVariable("randomValue", 3);
        l.events.Check_valiable();
        Assert.Contains(DarkTonic.MasterAudio.MasterAudio.PlayedSounds, r => r.soundGroupName == "Dodo_laugh");
        Assert.Contains(UnityHost.Log, line => line.EndsWith("random value 3"));
        Assert.Equal(QuestState.Success, ES3.Load<QuestState>("First_try_dodo_event"));
        Assert.Equal(QuestState.Success, QuestLog.GetQuestState("First_try_dodo_event"));
        Assert.False(l.dodo.activeSelf);
        Assert.True(l.miyaong.activeSelf);

        UnityHost.RunUntil(() => !DialogueManager.isConversationActive, 10f);
        Assert.False(DialogueManager.isConversationActive);
        UnityHost.Run(0.6f);   // the game's unpause comes after its short unfreeze
        Assert.False(GameManager.Instance.Paused);
        Assert.Equal(1f, Time.timeScale);

        // a quest finished inside the Dialogue System goes back into the save
        QuestLog.SetQuestState("First_meet_miyaong_event", QuestState.Success);
        l.story.Reverse_refresh_event_data();
        Assert.Equal(QuestState.Success, ES3.Load<QuestState>("First_meet_miyaong_event"));
        Assert.Empty(UnityHost.Exceptions);
    }

    [Fact]
    public void Lormevan_episode_mark_waits_for_the_earlier_episode()
    {
        UiSupport.Fresh();
        foreach (var k in new[] { "First_try_dodo_event", "First_try_adam_event", "First_meet_gm_event", "First_meet_miyaong_event" })
            ES3.Save(k, QuestState.Success);
        ES3.Save("Lormevan_episode_01", QuestState.Success);
        ES3.Save("Lormevan_episode_02", QuestState.Active);
        var l = Build();
        UnityHost.Step(2);
        Assert.True(l.gm.activeSelf);
        Assert.False(l.dodo.activeSelf);
        Assert.True(l.gmIcon.activeSelf && !l.dodoIcon.activeSelf);
    }
    [Fact]
    public void Back_in_the_lobby_timers_count_down_and_secrets_open_their_talks()
    {
        UiSupport.Fresh();
        foreach (var k in new[] { "First_try_dodo_event", "First_try_adam_event", "First_meet_gm_event", "First_meet_miyaong_event",
            "First_clear_any_map", "Open_soul_code", "Get_secret_spark", "Get_secret_lormevan", "Two_map_clear", "Ending_fake", "Ending_real" })
            ES3.Save(k, QuestState.Success);
        foreach (var k in new[] { "Get_secret_parasol", "First_get_secret_any_map", "Lormevan_episode_02", "Lormevan_episode_03", "Lormevan_episode_04",
            "Lormevan_episode_05", "Lormevan_episode_06", "Lormevan_episode_07", "Lormevan_episode_08", "Lormevan_episode_09" })
            ES3.Save(k, QuestState.Unassigned);
        ES3.Save("Parasol_opened_security_level", 7);
        ES3.Save("Spark_opened_security_level", 1);
        ES3.Save("Lormevan_opened_security_level", 1);
        ES3.Save("FirstClearAdam", false);
        ES3.Save("Story_event_timers", new List<Story_event_timer> { new Story_event_timer("First_try_dodo_event", 1), new Story_event_timer("Main_story_ended", 2) });
        var l = Build();
        l.story.gm_event_ids = new[] { "Talk_adam_at_first_secret_get" };
        UnityHost.RegisterScene("Lobby_scene", () => { });
        UnityHost.Step(2);
        Assert.False(l.dodo.activeSelf);

        UnityEngine.SceneManagement.SceneManager.LoadScene("Lobby_scene");
        UnityHost.Step(2);

        Assert.Equal(QuestState.Active, ES3.Load<QuestState>("First_try_dodo_event"));
        Assert.Empty(UnityHost.Exceptions);
        var timers = ES3.Load<List<Story_event_timer>>("Story_event_timers");
        Assert.Single(timers);
        Assert.Equal(1, timers[0].play_count);
        Assert.Equal(QuestState.Active, ES3.Load<QuestState>("Get_secret_parasol"));
        Assert.Equal(QuestState.Active, ES3.Load<QuestState>("First_get_secret_any_map"));
        Assert.Equal(QuestState.Active, QuestLog.GetQuestState("Talk_adam_at_first_secret_get"));
        Assert.Equal(QuestState.Active, QuestLog.GetQuestState("First_try_dodo_event"));
        Assert.Equal(QuestState.Unassigned, ES3.Load<QuestState>("Lormevan_episode_02"));
        Assert.Empty(UnityHost.Exceptions);
    }
    [Fact]
    public void Portrait_fits_the_shorter_side_capped_by_its_own_or_the_base_size()
    {
        UiSupport.Fresh();
        new GameObject("UI camera", typeof(Camera)).AddComponent<InputManager>();
        Image Portrait(string name, float w, float h)
        {
            Image img = null;
            UnityHost.Batch(() =>
            {
                var go = new GameObject("Portrait", typeof(RectTransform));
                go.SetActive(false);
                img = go.AddComponent<Image>();
                var sprite = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, w, h), Vector2.zero);
                sprite.name = name;
                img.sprite = sprite;
                var changer = go.AddComponent<Portrait_size_changer>();
                changer.max_base_size = 800;
                changer.portrait_datas = new[] { new Portrait_transform_data { image_name = "Dodo_face", max_base_size = 600, resolution_pos = new Vector3[1] } };
            });
            img.gameObject.SetActive(true);
            return img;
        }
        var dodo = Portrait("Dodo_face", 1000, 1200);
        var gm = Portrait("GM_face", 1200, 900);
        var small = Portrait("Adam_face", 300, 500);
        UnityHost.Step(2);
        Assert.True(Vector2.Distance(dodo.rectTransform.sizeDelta, new Vector2(636, 600)) < 0.01f);
        Assert.True(Vector2.Distance(gm.rectTransform.sizeDelta, new Vector2(848, 800)) < 0.01f);
        Assert.True(Vector2.Distance(small.rectTransform.sizeDelta, new Vector2(318, 300)) < 0.01f);
        Assert.Empty(UnityHost.Exceptions);
    }
    [Fact]
    public void A_story_manager_without_events_or_marks_does_nothing()
    {
        UiSupport.Fresh();
        ES3.Save("First_try_dodo_event", QuestState.Active);
        var story = new GameObject("Story_event_manager").AddComponent<Story_event_manager>();
        story.dodo_event_ids = new string[0];
        story.adam_event_ids = new[] { "First_try_dodo_event" };
        story.gm_event_ids = new string[0];
        story.miyaong_event_ids = new string[0];
        UnityHost.Step(2);   // no ids of Dodo's: nothing is synced; no Quest_marks in this scene: no marks are placed
        Assert.Equal(QuestState.Unassigned, QuestLog.GetQuestState("First_try_dodo_event"));
        story.Set_quest_mark();
        Assert.Empty(UnityHost.Exceptions);
    }
    [Fact]
    public void A_talk_in_a_run_freezes_the_player_and_keeps_the_reward_pause()
    {
        UiSupport.FreshWithPlayer();
        PlayerSupport.World();
        var player = PlayerSupport.Player(Vector3.zero);
        var run = PlayerSupport.RunManager();
        UnityHost.Batch(() => UiSupport.DialogueAndPause());
        UnityHost.Run(0.2f);
        var movement = player.GetComponent<CharacterMovement>();
        Assert.Contains(player, LevelManager.Instance.Players);

        DialogueManager.StartConversation("Boss_talk");   // a talk in the middle of the run
        UnityHost.Step(2);
        Assert.True(GameManager.Instance.Paused);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(CharacterStates.CharacterConditions.Frozen, player.ConditionState.CurrentState);
        Assert.False(movement.AbilityPermitted);
        UnityHost.RunUntil(() => !DialogueManager.isConversationActive, 10f);
        Assert.True(movement.AbilityPermitted);
        UnityHost.Run(0.6f);                               // the game's unpause comes after its short unfreeze
        Assert.False(GameManager.Instance.Paused);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(CharacterStates.CharacterConditions.Normal, player.ConditionState.CurrentState);

        GameManager.Instance.Pause(PauseMethods.NoPauseMenu);   // the level-up reward screen
        run.state = Combat_state.Select_reward;
        DialogueManager.StartConversation("Boss_talk");          // a talk over the reward choice
        UnityHost.RunUntil(() => !DialogueManager.isConversationActive, 10f);
        UnityHost.Run(0.6f);
        Assert.True(GameManager.Instance.Paused);                 // the reward screen still holds the game
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(0, DialogueManager.instance.GetComponent<Pause_during_conversation_custom>().PauseDepth);
        Assert.Empty(UnityHost.Exceptions);
    }
}
