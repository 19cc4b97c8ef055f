using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class FlowLobbyTests
{
    [Fact]
    public void Choosing_a_map_and_starting_saves_the_map_and_loads_it()
    {
        var lobby = LobbyWorld.Open();
        Assert.Equal("Lobby_scene", SceneManager.GetActiveScene().name);
        Assert.Equal("Gauntlet", GameObject.FindGameObjectWithTag("Player").GetComponent<MoreMountains.TopDownEngine.CharacterHandleWeapon>().CurrentWeapon.WeaponID);
        Assert.Equal("Lobby_playlist", DarkTonic.MasterAudio.MasterAudio.CurrentPlaylistName);
        var c = Combat_setting_manager.instance;
        c.map_buttons[1].GetComponent<Select_map_button>().OnSelect(null);
        Assert.Equal("Spark", Infinity_mode_data_manager.Instance.selected_map);
        Assert.True(c.start_btn.interactable);

        lobby.Game_start();
        UnityHost.RunUntil(() => SceneManager.GetActiveScene().name == "Spark", 10f);
        Assert.True(UnityHost.Exceptions.Count == 0, LobbyWorld.Errors());
        Assert.Equal("Spark", ES3.Load<string>("Selected_map"));
        Assert.Equal(2, ES3.Load<int>("Player_total_session_count"));   // the title's Start and the lobby's gate each count a session
        Assert.IsType<Defense_map_game_manager>(Infinity_mode_game_manager.instance);
    }

    [Fact]
    public void Locked_map_is_refused_and_only_an_owned_weapon_can_be_chosen()
    {
        var lobby = LobbyWorld.Open(() => ES3.Save("Dual Sword", true));
        var c = Combat_setting_manager.instance;
        var hands = GameObject.FindGameObjectWithTag("Player").GetComponent<MoreMountains.TopDownEngine.CharacterHandleWeapon>();

        c.Equip_weapon("Rocket");
        Assert.Equal("Gauntlet", BattleStaticData.selectedWeapon);
        Assert.True(c.buy_weapon_button.gameObject.activeSelf);
        Assert.False(c.confirm_button.activeSelf);

        c.Equip_weapon("Dual Sword");
        Assert.Equal("Dual Sword", BattleStaticData.selectedWeapon);
        c.ChangeWeapon();
        UnityHost.Step(2);
        Assert.Equal("Dual Sword", hands.CurrentWeapon.WeaponID);

        c.map_buttons[2].GetComponent<Select_map_button>().OnSelect(null);
        Assert.True(c.lormevan_unlock_guide_panel.activeSelf);
        lobby.Game_start();
        UnityHost.Run(4f);
        Assert.True(lobby.lormevan_unlock_need_clear_warning_panel.activeSelf);
        Assert.Equal("Lobby_scene", SceneManager.GetActiveScene().name);
        Assert.Equal(1, ES3.Load<int>("Player_total_session_count"));
        Assert.True(UnityHost.Exceptions.Count == 0, LobbyWorld.Errors());
    }

    [Fact]
    public void Fake_ending_plays_its_cut_settles_the_story_and_unlocks_the_achievement()
    {
        var lobby = LobbyWorld.Open();
        lobby.FakeEndingOn();   // the story manager calls this when the three maps pass level 6
        UnityHost.Step(2);
        Assert.True(lobby.fakeEndingCut.activeSelf);
        Assert.False(lobby.npcs.activeSelf);
        UnityHost.RunUntil(() => lobby.npcs.activeSelf && !lobby.fakeEndingCut.activeSelf, 20f);
        UnityHost.Run(2.5f);
        Assert.True(UnityHost.Exceptions.Count == 0, LobbyWorld.Errors());
        Assert.Equal(PixelCrushers.DialogueSystem.QuestState.Success, ES3.Load<PixelCrushers.DialogueSystem.QuestState>("Two_map_clear"));
        Assert.Equal("GM_conversation", PixelCrushers.DialogueSystem.DialogueManager.lastConversationStarted);
        Assert.True(MoreMountains.TopDownEngine.InputManager.Instance.InputDetectionActive);
    }
}
