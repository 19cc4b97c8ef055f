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
    public void Dodos_and_Adams_panels_open_with_every_tab_and_the_Tab_key_waits_for_Dodos_talk()
    {
        var lobby = LobbyWorld.Open(() => ES3.Save("Open_soul_code", PixelCrushers.DialogueSystem.QuestState.Success));
        UnityHost.SetAxis("TabKey", 1);
        LobbyWorld.Tap("TabKey");
        Assert.Equal(0, lobby.dodo_setting_idx);   // no panel open yet: the key does nothing
        var c = LobbyWorld.Dodo(2);
        for (int i = 0; i < 3; i++)
        {
            c.tab_buttons[i].onClick.Invoke();
            Assert.True(c.setting_views[i].activeSelf);
            Assert.Equal(c.select_tab_sprites[i], c.back_ground.sprite);
        }
        LobbyWorld.Tap("TabKey");
        Assert.Equal(1, lobby.dodo_setting_idx);
        Assert.True(c.setting_views[1].activeSelf);
        LobbyWorld.Tap("Close_panel");
        Assert.False(c.setting_panel.activeSelf);

        var m = LobbyWorld.Adam(1);
        Assert.True(m.adam_panel.activeSelf && m.setting_views[1].activeSelf && m.soulcode_background.activeSelf);
        m.tab_buttons[0].onClick.Invoke();
        Assert.True(m.setting_views[0].activeSelf && !m.setting_views[1].activeSelf && m.meta_upgrade_background.activeSelf);
        LobbyWorld.Tap("Close_panel");
        Assert.False(m.adam_panel.activeSelf);
        Assert.True(UnityHost.Exceptions.Count == 0, LobbyWorld.Errors());
    }

    [Fact]
    public void Weapons_are_bought_and_chosen_in_Dodos_panel_and_a_locked_map_is_refused()
    {
        var lobby = LobbyWorld.Open(() => { ES3.Save("Dual Sword", true); ES3.Save<int>("Ethereum", 500); });
        var c = LobbyWorld.Dodo(0);
        var hands = GameObject.FindGameObjectWithTag("Player").GetComponent<MoreMountains.TopDownEngine.CharacterHandleWeapon>();
        UnityEngine.UI.Button Weapon(string code) { return c.setting_views[0].transform.Find("Panel/Viewport/Content/" + code).GetComponent<UnityEngine.UI.Button>(); }

        Weapon("Rocket").Select();   // not owned: its price and the buy button
        Assert.True(c.buy_weapon_button.gameObject.activeSelf);
        Assert.False(c.confirm_button.activeSelf);
        Assert.True(Weapon("Rocket").transform.Find("Lock_Chain").gameObject.activeSelf);
        c.buy_weapon_button.onClick.Invoke();
        Assert.Equal(200, Infinity_mode_data_manager.Instance.current_coin);
        Assert.True(BattleStaticData.weapon_opened["Rocket"]);
        Assert.False(Weapon("Rocket").transform.Find("Lock_Chain").gameObject.activeSelf);

        Weapon("Dual Sword").Select();
        LobbyWorld.Click(c.confirm_button.transform);
        UnityHost.Step(2);
        Assert.Equal("Dual Sword", BattleStaticData.selectedWeapon);
        Assert.Equal("Dual Sword", hands.CurrentWeapon.WeaponID);
        Assert.False(c.setting_panel.activeSelf);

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
