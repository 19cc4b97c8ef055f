/*
 * Tests for the option screens, reached through the same buttons and keys the player uses.
 * Settings opens the options from the title menu, asserting that each panel appears. Volume,
 * screen, frame-rate and language changes are checked both in the live objects and in the save,
 * then again after booting the title a second time. Other tests cover closing the options with the
 * pause key, default values for a save without settings, the language arrows, toggling auto-aim
 * during a run, and the loading screen's texts.
 */
using DarkTonic.MasterAudio;
using PixelCrushers.DialogueSystem;
using TMPro;
using UnityEngine;
using Xunit;

// The options on the example's scenes: the options (persistent Game_option_manager) from the title and the lobby's pause menu, auto-aim in a run, the loading screen's texts.
public class MetaOptionsTests
{
    /// <summary>
    /// The exceptions are joined into one message so a failing assert shows all of them.
    /// </summary>
    static string Errors() { return string.Join("\n", UnityHost.Exceptions); }

    static void Click(Component c) { LobbyWorld.Click(c); }
    /// <summary>
    /// The GameObject overload passes the object's transform to the same LobbyWorld.Click.
    /// </summary>
    static void Click(GameObject g) { LobbyWorld.Click(g.transform); }

    // The settings as the player opens them from the title: the menu's Option button, then the option panel's Setting button.
    static Game_option_manager Settings(Infinite_title_manager title)
    {
        var o = Game_option_manager.Instance;
        Click(title.menu.transform.Find("Option"));
        Assert.True(o.option_panel.activeSelf);
        Click(o.option_panel.transform.Find("Setting"));
        Assert.True(o.setting_panel.activeSelf);
        return o;
    }

    [Fact]
    public void Settings_change_volume_screen_frame_rate_and_language_and_are_kept()
    {
        string dir = TestWorld.Reset();
        var title = Session.BootTitle(dir);
        var text = new GameObject("Addon_text").AddComponent<TextMeshProUGUI>();   // a localized line on screen
        // The localizer's table and id are set while the object is inactive. Activating it then
        // fills the text, as checked right after.
        text.gameObject.SetActive(false);
        var localizer = text.gameObject.AddComponent<Text_localizer>();
        localizer.table_name = "Addon_description_DT";
        localizer.text_id = "ABO_011";
        text.gameObject.SetActive(true);
        Assert.Equal("Bolt add-on 011: strengthens your bolt attacks.", text.text);

        var o = Settings(title);
        // A fresh save shows the default music volume of 50.
        Assert.Equal("50", o.bgm_value_text.text);
        Assert.True(o.screen_toggle.isOn);
        // Slider values from 0 to 1 are stored on a 0–100 scale, so 0.3 and 0.8 are saved as 30
        // and 80.
        o.bgm_slider.value = 0.3f;
        o.sfx_slider.value = 0.8f;
        Click(o.fullscreen_button);
        Click(o.resolution_setting_button);
        // Clicking the parent of the fps text changes the frame-rate setting, giving a target of
        // 100.
        Click(o.fpsText.transform.parent);
        Click(o.language_setting_button);
        Click(o.language_panel.transform.Find("Korean"));

        Assert.False(o.language_panel.activeSelf);
        Assert.Equal(0.3f, MasterAudio.PlaylistMasterVolume, 3);
        Assert.Equal(0.8f, MasterAudio.GrabBusByName("SFX").volume, 3);
        Assert.Equal(30f, ES3.Load<float>("BGM_volume"), 3);
        Assert.Equal(80f, ES3.Load<float>("SFX_volume"), 3);
        Assert.False(o.screen_toggle.isOn);
        Assert.Equal(FullScreenMode.Windowed, Screen.fullScreenMode);
        Assert.Equal(800, Screen.width);
        Assert.Equal("800 x 600", o.resolution_setting_button.GetComponentInChildren<TextMeshProUGUI>(true).text);
        Assert.Equal(100, Application.targetFrameRate);
        Assert.Equal("볼트 애드온 011: 볼트 공격을 강화합니다.", text.text);
        Assert.Equal("ko", DialogueManager.instance.displaySettings.localizationSettings.language);
        LobbyWorld.Tap("Close_panel");   // the setting panel closes on the close key
        Assert.False(o.setting_panel.activeSelf);
        // The game's save is closed as a quit from the title would close it, so the second boot
        // reads what was written.
        Steam_complete_manager.Instance.Close_game_save();   // quit from the title

        // Next start on the same save: the title applies what was kept.
        Session.BootTitle(dir);
        Assert.Equal(0.3f, MasterAudio.PlaylistMasterVolume, 3);
        // After the restart the saved SFX level of 0.8 is read from the UI bus.
        Assert.Equal(0.8f, MasterAudio.GrabBusByName("UI").volume, 3);
        Assert.Equal(FullScreenMode.Windowed, Screen.fullScreenMode);
        Assert.Equal(600, Screen.height);
        Assert.Equal("Korean", Settings_static_data.lang);
        Assert.Equal(100, Application.targetFrameRate);
        Assert.True(UnityHost.Exceptions.Count == 0, Errors());
    }

    // Closing the title's settings with the pause key gives the title menu its controller pointer back.
    [Fact]
    public void Closing_the_title_settings_with_the_pause_key_turns_the_menu_pointer_back_on()
    {
        var title = Session.BootTitle(TestWorld.Reset());
        var o = Settings(title);
        var pointer = title.menu.GetComponent<Controller_UI_pointer>();
        // The menu pointer is off while the settings are open. The first pause tap closes the
        // setting panel and the second closes the option panel, turning the pointer back on.
        Assert.False(pointer.enabled);
        LobbyWorld.Tap("Player1_Pause");
        LobbyWorld.Tap("Player1_Pause");
        Assert.False(o.option_panel.activeSelf);
        Assert.True(pointer.enabled);
        Assert.True(UnityHost.Exceptions.Count == 0, Errors());
    }

    // The lobby's pause menu (the pause key) holds a settings button: the options open in its place and closing them brings it back.
    [Fact]
    public void From_the_lobbys_pause_menu_a_save_missing_the_settings_gets_its_defaults_and_the_language_arrows_cycle()
    {
        var menu = LobbyWorld.Open().lobby_pause_splash;
        // Deleting these keys makes the save look as if it had no settings. The music volume then
        // falls back to 50, or 0.5 on the slider.
        ES3.DeleteKey("BGM_volume");
        ES3.DeleteKey("Language");
        UnityHost.RunUntil(() => MoreMountains.TopDownEngine.InputManager.Instance.InputDetectionActive, 10f);
        LobbyWorld.Tap("Player1_Pause");
        Session.Press(menu.transform.Find("Setting").GetComponent<UnityEngine.UI.Button>());
        var o = Game_option_manager.Instance;
        Assert.True(o.setting_panel.activeSelf);
        Assert.False(menu.activeSelf);
        Assert.Equal("50", o.bgm_value_text.text);
        Assert.Equal(0.5f, o.bgm_slider.value, 3);
        Click(o.language_setting_button);
        // Opening the language panel writes the Language key.
        Assert.True(ES3.KeyExists("Language"));
        Assert.True(o.language_panel.activeSelf);

        Click(o.language_left_button);               // English is the first: left wraps round to the last
        Assert.Equal("ChineseTraditional", ES3.Load<string>("Language"));
        // Going right from the last language wraps round, so two presses land on Korean.
        Click(o.language_right_button);
        Click(o.language_right_button);
        Assert.Equal("Korean", Settings_static_data.lang);
        Click(o.language_panel.transform.Find("Korean"));
        LobbyWorld.Tap("Close_panel");               // the settings close on the close key and the game goes on
        Assert.False(o.setting_panel.activeSelf);
        // The pause must be lifted before the next pause tap can bring the menu back.
        UnityHost.RunUntil(() => !MoreMountains.TopDownEngine.GameManager.Instance.Paused, 2f);
        LobbyWorld.Tap("Player1_Pause");             // the menu comes back whole with the next pause
        Assert.True(menu.activeSelf);
        Assert.Equal(1f, menu.GetComponent<CanvasGroup>().alpha);
        Assert.True(UnityHost.Exceptions.Count == 0, Errors());
    }

    [Fact]
    public void Change_aim_in_a_run_toggles_auto_aim_and_keeps_it()
    {
        var m = TestWorld.Run();
        UnityHost.RunUntil(() => m.is_set_upgrade, 5f);
        var notice = GameObject.Find("Notice_cheat").GetComponent<TextMeshProUGUI>();
        var aim = Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.myCurrentCustomMainWeaponAimScript;
        var control = aim.AimControl;

        // The button is held for one step and released, and three more steps let the toggle
        // settle.
        UnityHost.SetButton("Change_aim", true);
        UnityHost.Step();
        UnityHost.SetButton("Change_aim", false);
        UnityHost.Step(3);
        Assert.Equal(Auto_aim_mode.Full, ES3.Load<Auto_aim_mode>("Auto_aim_mode"));
        Assert.Equal(Auto_aim_mode.Full, m.auto_aim_mode);
        Assert.Equal("Turn on auto", notice.text);
        // The save is reloaded so the test checks what a later start would read.
        Infinity_mode_data_manager.Instance.Load_save_datas();   // what the next start reads
        Assert.Equal(Auto_aim_mode.Full, Infinity_mode_data_manager.Instance.auto_aim_mode);

        UnityHost.SetButton("Change_aim", true);
        UnityHost.Step();
        UnityHost.SetButton("Change_aim", false);
        UnityHost.Step(3);
        Assert.Equal(Auto_aim_mode.None, ES3.Load<Auto_aim_mode>("Auto_aim_mode"));
        Assert.Equal("Turn off auto", notice.text);
        // Toggling auto-aim leaves the aim component's control setting as it was.
        Assert.Equal(control, aim.AimControl);
        Assert.True(UnityHost.Exceptions.Count == 0, Errors());
    }

    [Fact]
    public void The_loading_screen_shows_its_comments_from_the_tables()
    {
        Session.BootTitle(TestWorld.Reset());
        ES3.Save("Is_seen_tutorial", true);
        MoreMountains.Tools.MMSceneLoadingManager.LoadScene("Parasol", "Loading_scene");
        UnityHost.Step(2);
        var loading = Object.FindObjectOfType<MoreMountains.Tools.MMSceneLoadingManager>();
        Assert.Equal("Try again", loading.LoadingText.text);
        var tip = GameObject.Find("Tip_text").GetComponent<TextMeshProUGUI>();
        Assert.Contains(tip.text, new[] { "Dash through enemies to avoid damage.", "Add-ons of the same type combine." });
        // Once the bar passes 0.85, one more step switches the text to the entering message.
        UnityHost.RunUntil(() => loading.Bar_fill_amount > 0.85f, 2f);
        UnityHost.Step();
        Assert.Equal("Entering Parasol...", loading.LoadingText.text);
        UnityHost.Run(1.5f);
        Assert.Equal("Parasol", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Assert.True(UnityHost.Exceptions.Count == 0, Errors());
    }
}
