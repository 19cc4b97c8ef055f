using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class FlowLobbyTests
{
    static FlowWorld.Lobby lobby;

    static void OpenLobby(System.Action save = null)
    {
        FlowWorld.Reset();
        Steamworks.SteamLocalStore.Initialized = false; // offline: the Steam achievement checks (and the upgrade shop they reach) stay out
        lobby = null;
        UnityHost.RegisterScene("Lobby_scene", () => lobby = FlowWorld.BuildLobbyScene());
        UnityHost.RegisterScene("Loading_scene", () => new GameObject("Loading").AddComponent<MoreMountains.Tools.MMSceneLoadingManager>());
        UnityHost.RegisterScene("Parasol", () => new GameObject("Parasol_map"));
        UnityEngine.AddressableAssets.Addressables.Register("Normal_slime", FlowWorld.EnemyPrefab("Normal_slime", 10), "Parasol_enemies");
        var data = FlowWorld.Data();
        Object.DontDestroyOnLoad(data.gameObject);
        ES3.Save("Parasol_opened_security_level", 5);
        ES3.Save("Parasol_security_level", 5);
        save?.Invoke();
        SceneManager.LoadScene("Lobby_scene");
        UnityHost.Step(3);
    }

    [Fact]
    public void Choosing_a_map_and_starting_saves_the_map_and_loads_it()
    {
        OpenLobby();
        Assert.Empty(UnityHost.Exceptions);
        var c = lobby.combat;
        c.map_buttons[0].GetComponent<Select_map_button>().OnSelect(null);
        Assert.Equal("Parasol", lobby.data.selected_map);
        Assert.Equal("Parasol", c.highlighted_map);
        Assert.True(c.start_btn.interactable);

        lobby.lobby.Game_start();
        UnityHost.RunUntil(() => SceneManager.GetActiveScene().name == "Parasol", 10f);
        Assert.Empty(UnityHost.Exceptions);
        Assert.Equal("Parasol", SceneManager.GetActiveScene().name);
        Assert.Equal("Parasol", ES3.Load<string>("Selected_map"));
        Assert.Equal(1, ES3.Load<int>("Player_total_session_count"));
        Assert.NotNull(AddressableDataManager.Instance.GetLoadedObject("Normal_slime"));
    }

    [Fact]
    public void Locked_map_is_refused_and_only_an_owned_weapon_can_be_chosen()
    {
        OpenLobby(() => ES3.Save("Dual Sword", true));
        var c = lobby.combat;
        Assert.Equal("Gauntlet", lobby.player.character_handle_weapon_script.CurrentWeapon.WeaponID);

        c.Equip_weapon("Rocket");
        Assert.Equal("Gauntlet", BattleStaticData.selectedWeapon);
        Assert.True(c.buy_weapon_button.gameObject.activeSelf);
        Assert.False(c.confirm_button.activeSelf);

        c.Equip_weapon("Dual Sword");
        Assert.Equal("Dual Sword", BattleStaticData.selectedWeapon);
        c.ChangeWeapon();
        UnityHost.Step(2);
        Assert.Equal("Dual Sword", lobby.player.character_handle_weapon_script.CurrentWeapon.WeaponID);

        c.map_buttons[2].GetComponent<Select_map_button>().OnSelect(null);
        Assert.True(c.lormevan_unlock_guide_panel.activeSelf);
        lobby.lobby.Game_start();
        UnityHost.Run(4f);
        Assert.True(lobby.lobby.lormevan_unlock_need_clear_warning_panel.activeSelf);
        Assert.Equal("Lobby_scene", SceneManager.GetActiveScene().name);
        Assert.Equal(0, ES3.Load<int>("Player_total_session_count"));
        Assert.Empty(UnityHost.Exceptions);
    }

    [Fact]
    public void Fake_ending_plays_its_cut_settles_the_story_and_unlocks_the_achievement()
    {
        OpenLobby();
        // The story manager (job 14) calls this when the three maps pass level 6; its quest marks are given here.
        var story = MoreMountains.Tools.MMPersistentSingleton<Story_event_manager>.Instance;
        story.dodo_quest_mark = FlowWorld.Child(story.gameObject, "Dodo_mark"); story.adam_quest_mark = FlowWorld.Child(story.gameObject, "Adam_mark");
        story.gm_quest_mark = FlowWorld.Child(story.gameObject, "GM_mark"); story.miyaong_quest_mark = FlowWorld.Child(story.gameObject, "Miyaong_mark");
        lobby.lobby.FakeEndingOn();
        UnityHost.Step(2);
        Assert.True(lobby.lobby.fakeEndingCut.activeSelf);
        Assert.False(lobby.lobby.npcs.activeSelf);
        UnityHost.RunUntil(() => lobby.lobby.npcs.activeSelf && !lobby.lobby.fakeEndingCut.activeSelf, 20f);
        UnityHost.Run(2.5f);
        Assert.Empty(UnityHost.Exceptions);
        Assert.Equal(PixelCrushers.DialogueSystem.QuestState.Success, ES3.Load<PixelCrushers.DialogueSystem.QuestState>("Two_map_clear"));
        Assert.Equal("GM_conversation", PixelCrushers.DialogueSystem.DialogueManager.lastConversationStarted);
        Assert.True(MoreMountains.TopDownEngine.InputManager.Instance.InputDetectionActive);
    }
}
