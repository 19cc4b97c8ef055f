/*
 * Drives the lobby through test helpers and checks the flows a player reaches from it: the map
 * selector and its start into a map, a locked map's refusal, Dodo's weapon panel and tabs, Adam's
 * soul-code board, the fake ending cut, and the pause menus' scene buttons. Each test opens the
 * lobby with LobbyWorld.Open, optionally seeding ES3 save data in the callback passed to it. It
 * then acts through clicks, key taps and invoked button events, and advances game time with
 * UnityHost. Most tests end by asserting that UnityHost.Exceptions is empty, with
 * LobbyWorld.Errors giving the failure message.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class FlowLobbyTests
{
    [Fact]
    public void The_map_selector_opens_the_map_panel_and_its_start_enters_the_chosen_map_at_the_chosen_level()
    {
        // Saves Spark's opened security level as 3, so the level 2 picked in the selector below is
        // one this save has reached.
        LobbyWorld.Open(() => ES3.Save("Spark_opened_security_level", 3));
        // The lobby's starting state before any input: the active scene, the player's default
        // weapon and the lobby playlist.
        Assert.Equal("Lobby_scene", SceneManager.GetActiveScene().name);
        Assert.Equal("Gauntlet", GameObject.FindGameObjectWithTag("Player").GetComponent<MoreMountains.TopDownEngine.CharacterHandleWeapon>().CurrentWeapon.WeaponID);
        Assert.Equal("Lobby_playlist", DarkTonic.MasterAudio.MasterAudio.CurrentPlaylistName);
        var c = Combat_setting_manager.instance;
        // The selector panel stays closed until a map is picked.
        Assert.False(c.map_select_panel.activeSelf);

        // With start: false the map and level are picked but the start button is left unpressed,
        // so the panel can be checked first; the default presses it.
        LobbyWorld.Map("Spark", 2, start: false);
        Assert.True(c.map_select_panel.activeSelf);
        // The labels are read in the order Parasol, Spark, Lormevan: only Spark shows the picked
        // 2, and the others stay at 1.
        Assert.Equal(new[] { "1", "2", "1" }, new[] { c.parasol_level_text.text, c.spark_level_text.text, c.lormevan_level_text.text });
        Assert.Equal("Gauntlet", c.selected_weapon_image.sprite.name);   // the loadout: weapon, avatar, soul-code slots (locked until Adam opens them)
        Assert.Equal("Normal", c.selected_avatar_image.sprite.name);
        Assert.All(c.equip_soul_code_imgs, i => Assert.True(i.transform.parent.parent.Find("Lock_Image").gameObject.activeSelf));
        // The pick is held in Infinity_mode_data_manager, and the started map's
        // security_level_at_start is expected to match it.
        Assert.Equal("Spark", Infinity_mode_data_manager.Instance.selected_map);
        Assert.Equal(2, Infinity_mode_data_manager.Instance.Get_selecte_map_current_security_level());
        Assert.True(c.start_btn.interactable);

        // Pressing start closes the panel at once, but the scene change takes frames.
        LobbyWorld.Click(c.start_btn);
        Assert.False(c.map_select_panel.activeSelf);
        // Waits up to 10 seconds for Spark to become active, then steps one more frame before
        // checking for errors.
        UnityHost.RunUntil(() => SceneManager.GetActiveScene().name == "Spark", 10f);
        UnityHost.Step();
        Assert.True(UnityHost.Exceptions.Count == 0, LobbyWorld.Errors());
        Assert.Equal("Spark", ES3.Load<string>("Selected_map"));
        Assert.Equal(2, ES3.Load<int>("Player_total_session_count"));   // the title's Start and the lobby's gate each count a session
        // Spark is expected to run a Defense_map_game_manager, reached through the base class's
        // static instance.
        Assert.IsType<Defense_map_game_manager>(Infinity_mode_game_manager.instance);
        Assert.Equal(2, Infinity_mode_game_manager.instance.security_level_at_start);
    }

    [Fact]
    public void A_locked_map_chosen_at_the_map_selector_does_not_start()
    {
        // No save is seeded, so Lormevan stays locked, and Map's default start is refused with its
        // unlock guide.
        var lobby = LobbyWorld.Open();
        var c = LobbyWorld.Map("Lormevan");
        Assert.True(c.lormevan_unlock_guide_panel.activeSelf);
        // After four seconds of game time the lobby's need-clear warning is expected, while the
        // selector, the scene and the session count stay unchanged.
        UnityHost.Run(4f);
        Assert.True(lobby.lormevan_unlock_need_clear_warning_panel.activeSelf);
        Assert.True(c.map_select_panel.activeSelf);
        Assert.Equal("Lobby_scene", SceneManager.GetActiveScene().name);
        // Still 1, because the lobby's gate did not pass.
        Assert.Equal(1, ES3.Load<int>("Player_total_session_count"));
        Assert.True(UnityHost.Exceptions.Count == 0, LobbyWorld.Errors());
    }

    [Fact]
    public void Dodos_weapon_arrows_step_through_the_weapons_and_scroll_the_list()
    {
        LobbyWorld.Open();
        // Dodo(0) opens Dodo's panel on the weapon tab with the first weapon selected.
        var c = LobbyWorld.Dodo(0);
        // The arrows move the UI event system's selection, so this reads which weapon is current.
        GameObject Selected() { return UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject; }
        Assert.Equal("Gauntlet", Selected().name);
        Assert.Equal(1f, c.setting_scrollbars[0].value);   // the first page
        // Three right steps from Gauntlet land on Laser, which sits on the second page, so the
        // scrollbar moves from 1 to 0.
        for (int i = 0; i < 3; i++) LobbyWorld.Click(c.right_arrow_button.transform);
        Assert.Equal("Laser", Selected().name);
        Assert.Equal(0f, c.setting_scrollbars[0].value);   // the second page
        Assert.Equal("???", c.weapon_text.text);            // not bought yet
        // One left step from Laser returns to Rocket, back on the first page.
        LobbyWorld.Click(c.left_arrow_button.transform);
        Assert.Equal("Rocket", Selected().name);
        Assert.Equal(1f, c.setting_scrollbars[0].value);
        // From Rocket, three left steps go to the weapon before it, then Gauntlet, then wrap to
        // Hammer.
        for (int i = 0; i < 3; i++) LobbyWorld.Click(c.left_arrow_button.transform);
        Assert.Equal("Hammer", Selected().name);           // past the first, the last
        Assert.True(UnityHost.Exceptions.Count == 0, LobbyWorld.Errors());
    }

    [Fact]
    public void Dodos_and_Adams_panels_open_with_every_tab_and_the_Tab_key_waits_for_Dodos_talk()
    {
        var lobby = LobbyWorld.Open(() =>   // Adam's other talks done; eight security levels opened: his mark for the soul codes
        {
            // Marks Adam's three earlier talks as succeeded and leaves the soul-code quest
            // unassigned, the state in which his quest mark is expected to show.
            foreach (var k in new[] { "First_try_adam_event", "Talk_adam_at_first_map_clear", "Talk_adam_at_first_secret_get" }) ES3.Save(k, PixelCrushers.DialogueSystem.QuestState.Success);
            ES3.Save("Open_soul_code", PixelCrushers.DialogueSystem.QuestState.Unassigned);
            ES3.Save("Parasol_opened_security_level", 5); ES3.Save("Spark_opened_security_level", 4);
        });
        var adamMark = GameObject.Find("Quest_marks").transform.Find("Adam_quest_mark").gameObject;
        Assert.True(adamMark.activeSelf);
        // The TabKey axis is held and tapped while no panel is open.
        UnityHost.SetAxis("TabKey", 1);
        LobbyWorld.Tap("TabKey");
        Assert.Equal(0, lobby.dodo_setting_idx);   // no panel open yet: the key does nothing
        // Dodo(2) opens the panel on the tab at index 2.
        var c = LobbyWorld.Dodo(2);
        // Each of the three tab buttons shows its own view and sets the panel background to that
        // tab's sprite.
        for (int i = 0; i < 3; i++)
        {
            c.tab_buttons[i].onClick.Invoke();
            Assert.True(c.setting_views[i].activeSelf);
            Assert.Equal(c.select_tab_sprites[i], c.back_ground.sprite);
        }
        // With Dodo's talk done and the panel open, the key now acts: from the tab at index 2 it
        // is expected to land on index 1.
        LobbyWorld.Tap("TabKey");
        Assert.Equal(1, lobby.dodo_setting_idx);
        Assert.True(c.setting_views[1].activeSelf);
        // Close_panel closes the panel through input rather than through a button.
        LobbyWorld.Tap("Close_panel");
        Assert.False(c.setting_panel.activeSelf);

        var m = LobbyWorld.Adam(1);   // his talk opens the soul codes: the mark goes, the board is open
        Assert.False(adamMark.activeSelf);
        Assert.Equal(PixelCrushers.DialogueSystem.QuestState.Success, ES3.Load<PixelCrushers.DialogueSystem.QuestState>("Open_soul_code"));
        Assert.True(m.adam_panel.activeSelf && m.setting_views[1].activeSelf && m.soulcode_background.activeSelf && !m.block_soul_code.activeSelf);
        // Tab 0 swaps to the meta upgrade view and its background and hides the soul-code view.
        m.tab_buttons[0].onClick.Invoke();
        Assert.True(m.setting_views[0].activeSelf && !m.setting_views[1].activeSelf && m.meta_upgrade_background.activeSelf);
        LobbyWorld.Tap("Close_panel");
        Assert.False(m.adam_panel.activeSelf);
        Assert.True(UnityHost.Exceptions.Count == 0, LobbyWorld.Errors());
    }

    [Fact]
    public void Weapons_are_bought_and_chosen_in_Dodos_panel()
    {
        // Dual Sword is saved as owned, and 500 coins are given, enough to buy the Rocket.
        LobbyWorld.Open(() => { ES3.Save("Dual Sword", true); ES3.Save<int>("Ethereum", 500); });
        var c = LobbyWorld.Dodo(0);
        var hands = GameObject.FindGameObjectWithTag("Player").GetComponent<MoreMountains.TopDownEngine.CharacterHandleWeapon>();
        // Finds a weapon's button in the weapon view's scroll content by its object name.
        UnityEngine.UI.Button Weapon(string code) { return c.setting_views[0].transform.Find("Panel/Viewport/Content/" + code).GetComponent<UnityEngine.UI.Button>(); }

        Weapon("Rocket").Select();   // not owned: its price and the buy button
        Assert.True(c.buy_weapon_button.gameObject.activeSelf);
        Assert.False(c.confirm_button.activeSelf);
        Assert.True(Weapon("Rocket").transform.Find("Lock_Chain").gameObject.activeSelf);
        // Buying takes the Rocket's price out of 500, leaving 200, marks it opened in
        // BattleStaticData and removes its lock chain.
        c.buy_weapon_button.onClick.Invoke();
        Assert.Equal(200, Infinity_mode_data_manager.Instance.current_coin);
        Assert.True(BattleStaticData.weapon_opened["Rocket"]);
        Assert.False(Weapon("Rocket").transform.Find("Lock_Chain").gameObject.activeSelf);

        // Confirming an owned weapon sets it as selected, and two frames pass before the player's
        // hands hold it.
        Weapon("Dual Sword").Select();
        LobbyWorld.Click(c.confirm_button.transform);
        UnityHost.Step(2);
        Assert.Equal("Dual Sword", BattleStaticData.selectedWeapon);
        Assert.Equal("Dual Sword", hands.CurrentWeapon.WeaponID);
        // Confirm also closes Dodo's panel.
        Assert.False(c.setting_panel.activeSelf);
        Assert.True(UnityHost.Exceptions.Count == 0, LobbyWorld.Errors());
    }

    [Fact]
    public void A_weapon_the_data_does_not_hold_shows_as_unreleased_in_Dodos_panel()
    {
        LobbyWorld.Open();
        var c = LobbyWorld.Dodo(0);
        // Equip_weapon is called with a code the weapon data lacks, once plainly and once with the
        // second flag set; the panel is expected to show question marks and the lock description
        // and to hide the confirm button.
        c.Equip_weapon("Crossbow");
        c.Equip_weapon("Crossbow", true);
        Assert.Equal("???", c.weapon_text.text);
        Assert.All(c.weapon_stat_texts, t => Assert.Equal("?", t.text));
        Assert.True(c.weapon_lock_description.activeSelf);
        Assert.False(c.confirm_button.activeSelf);
    }

    [Fact]
    public void Fake_ending_plays_its_cut_settles_the_story_and_unlocks_the_achievement()
    {
        var lobby = LobbyWorld.Open();
        lobby.FakeEndingOn();   // the story manager calls this when the three maps pass level 6
        // Two frames let the cut begin: it shows and the NPCs hide.
        UnityHost.Step(2);
        Assert.True(lobby.fakeEndingCut.activeSelf);
        Assert.False(lobby.npcs.activeSelf);
        // Waits up to 20 seconds for the cut to end and the NPCs to return, then 2.5 seconds more
        // before the quest state, the started conversation and restored input are checked.
        UnityHost.RunUntil(() => lobby.npcs.activeSelf && !lobby.fakeEndingCut.activeSelf, 20f);
        UnityHost.Run(2.5f);
        Assert.True(UnityHost.Exceptions.Count == 0, LobbyWorld.Errors());
        Assert.Equal(PixelCrushers.DialogueSystem.QuestState.Success, ES3.Load<PixelCrushers.DialogueSystem.QuestState>("Two_map_clear"));
        Assert.Equal("GM_conversation", PixelCrushers.DialogueSystem.DialogueManager.lastConversationStarted);
        Assert.True(MoreMountains.TopDownEngine.InputManager.Instance.InputDetectionActive);
    }

    // The pause menus' scene buttons, pressed as a player does: the pause key, then the button.
    [Fact]
    public void The_pause_menus_restart_the_run_leave_it_for_the_lobby_or_the_title_and_the_lobby_menu_resumes_or_goes_to_the_title()
    {
        // Waits until input is live and the game is unpaused, so the pause tap lands in a running
        // scene, then returns the screen GUIManager reports as the pause screen.
        GameObject Pause()
        {
            UnityHost.RunUntil(() => MoreMountains.TopDownEngine.InputManager.Instance.InputDetectionActive && !MoreMountains.TopDownEngine.GameManager.Instance.Paused, 10f);
            LobbyWorld.Tap("Player1_Pause");
            var menu = MoreMountains.TopDownEngine.GUIManager.Instance.PauseScreen;
            Assert.True(menu.activeSelf);
            return menu;
        }
        // Clicks a named pause-menu button, then waits for the target scene with time running
        // again, plus two frames, so the next step starts in a settled scene.
        void Press(string button, string scene)
        {
            LobbyWorld.Click(Pause().transform.Find(button));
            UnityHost.RunUntil(() => SceneManager.GetActiveScene().name == scene && Time.timeScale > 0f, 10f);
            UnityHost.Step(2);
            Assert.Equal(scene, SceneManager.GetActiveScene().name);
        }
        // a fresh save: the title's Start enters Parasol (the tutorial); its Title button reaches a title that runs and starts again
        var fresh = Session.BootTitle(TestWorld.Reset());
        Session.PressStart(fresh, "Parasol");
        Press("Title", "Title_scene");
        // The title scene brings a new Infinite_title_manager, so the reference is fetched again.
        fresh = Object.FindObjectOfType<Infinite_title_manager>();
        UnityHost.RunUntil(() => fresh.titleScreen.activeSelf, 10f);
        // A time scale of 1 shows that leaving through the pause menu left the game unfrozen.
        Assert.Equal(1f, Time.timeScale);
        Session.PressStart(fresh, "Parasol");
        Assert.Equal("Parasol", SceneManager.GetActiveScene().name);
        // Seeds 300 saved coins and keeps the current run's manager to compare with the one after
        // the restart.
        var first = TestWorld.Run(data: () => ES3.Save<int>("Ethereum", 300));
        Press("Restart", "Parasol");
        Assert.NotSame(first, Infinity_mode_game_manager.instance);   // the same map anew
        var player = Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance;
        // A coin dropped at the player's position is picked up within half a second, raising
        // start_coin above the saved 300.
        Drop_item_manager.instance.Drop_coin(player.transform.position);   // a coin picked up in the run
        UnityHost.Run(0.5f);
        Assert.True(Drop_item_manager.instance.start_coin > 300);
        Press("Lobby", "Lobby_scene");   // the run given up: only the saved coins count
        Assert.Equal(300, Infinity_mode_data_manager.Instance.current_coin);
        Assert.Equal(300, ES3.Load<int>("Ethereum"));

        // In the lobby, the pause key opens the lobby's own pause splash, which is the screen
        // GUIManager reports.
        var menu = Pause();
        Assert.Same(Lobby_manager.instance.lobby_pause_splash, menu);
        LobbyWorld.Click(menu.transform.Find("Resume"));
        Assert.False(menu.activeSelf);
        UnityHost.RunUntil(() => !MoreMountains.TopDownEngine.GameManager.Instance.Paused, 2f);
        Assert.Equal(1f, Time.timeScale);
        Infinity_mode_data_manager.Instance.current_coin = 555;   // coins spent or won in the lobby, not yet saved
        Press("Title", "Title_scene");
        // Leaving the lobby for the title saves the unsaved coins, unlike leaving a run.
        Assert.Equal(555, ES3.Load<int>("Ethereum"));
        var title = Object.FindObjectOfType<Infinite_title_manager>();
        UnityHost.RunUntil(() => title.titleScreen.activeSelf, 10f);
        // This time the title's Start is expected to lead to the lobby, not Parasol.
        Session.PressStart(title, "Lobby_scene");
        // Map's default start enters Parasol at level 1, so the Title button is also checked from
        // a map reached through the lobby.
        LobbyWorld.Map("Parasol", 1);
        UnityHost.RunUntil(() => SceneManager.GetActiveScene().name == "Parasol", 10f);
        UnityHost.Step(2);
        Press("Title", "Title_scene");
        title = Object.FindObjectOfType<Infinite_title_manager>();
        UnityHost.RunUntil(() => title.titleScreen.activeSelf, 10f);
        Assert.True(title.titleScreen.activeSelf);
        Assert.True(UnityHost.Exceptions.Count == 0, LobbyWorld.Errors());
    }
}
