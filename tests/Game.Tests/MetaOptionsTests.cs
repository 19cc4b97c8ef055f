using DarkTonic.MasterAudio;
using PixelCrushers.DialogueSystem;
using TMPro;
using UnityEngine;
using Xunit;

// Job 13 on the example's scenes: the options (persistent Game_option_manager) from the title, auto-aim in a run, the loading screen's texts.
public class MetaOptionsTests
{
    static string Errors() { return string.Join("\n", UnityHost.Exceptions); }

    [Fact]
    public void Settings_change_volume_screen_frame_rate_and_language_and_are_kept()
    {
        string dir = TestWorld.Reset();
        Session.BootTitle(dir);
        var text = new GameObject("Addon_text").AddComponent<TextMeshProUGUI>();   // a localized line on screen
        text.gameObject.SetActive(false);
        var localizer = text.gameObject.AddComponent<Text_localizer>();
        localizer.table_name = "Addon_description_DT";
        localizer.text_id = "ABO_011";
        text.gameObject.SetActive(true);
        Assert.Equal("Bolt add-on 011: strengthens your bolt attacks.", text.text);

        var o = Game_option_manager.Instance;
        o.Open_setting_panel();
        Assert.Equal("50", o.bgm_value_text.text);
        Assert.True(o.screen_toggle.isOn);
        o.bgm_slider.value = 0.3f;
        o.Change_bgm_volume();
        o.sfx_slider.value = 0.8f;
        o.Change_sfx_volume();
        o.Screen_toggle();
        o.Set_screen_mode();
        o.Set_screen_resolution();
        o.FPSSetting();
        o.Select_language("Korean");

        Assert.Equal(0.3f, MasterAudio.PlaylistMasterVolume, 3);
        Assert.Equal(0.8f, MasterAudio.GrabBusByName("SFX").volume, 3);
        Assert.Equal(FullScreenMode.Windowed, Screen.fullScreenMode);
        Assert.Equal(800, Screen.width);
        Assert.Equal("800 x 600", o.resolution_setting_button.GetComponentInChildren<TextMeshProUGUI>(true).text);
        Assert.Equal(100, Application.targetFrameRate);
        Assert.Equal("볼트 애드온 011: 볼트 공격을 강화합니다.", text.text);
        Assert.Equal("ko", DialogueManager.instance.displaySettings.localizationSettings.language);
        o.Close_setting_panel();
        Assert.False(o.setting_panel.activeSelf);
        Steam_complete_manager.Instance.Close_game_save();   // quit from the title

        // Next start on the same save: the title applies what was kept.
        Session.BootTitle(dir);
        Assert.Equal(0.3f, MasterAudio.PlaylistMasterVolume, 3);
        Assert.Equal(0.8f, MasterAudio.GrabBusByName("UI").volume, 3);
        Assert.Equal(FullScreenMode.Windowed, Screen.fullScreenMode);
        Assert.Equal(600, Screen.height);
        Assert.Equal("Korean", Settings_static_data.lang);
        Assert.Equal(100, Application.targetFrameRate);
        Assert.True(UnityHost.Exceptions.Count == 0, Errors());
    }

    [Fact]
    public void A_save_missing_the_settings_gets_its_defaults_and_the_language_arrows_cycle()
    {
        Session.BootTitle(TestWorld.Reset());
        ES3.DeleteKey("BGM_volume");
        ES3.DeleteKey("Language");
        var o = Game_option_manager.Instance;
        o.Open_setting_panel();
        Assert.Equal("50", o.bgm_value_text.text);
        Assert.Equal(0.5f, o.bgm_slider.value, 3);
        o.Open_language_panel();
        Assert.True(ES3.KeyExists("Language"));
        Assert.True(o.language_panel.activeSelf);
        o.Close_language_panel();

        o.Language_left_btn();                       // English is the first: left wraps round to the last
        Assert.Equal("ChineseTraditional", ES3.Load<string>("Language"));
        o.Language_right_btn();
        o.Language_right_btn();
        Assert.Equal("Korean", Settings_static_data.lang);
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

        UnityHost.SetButton("Change_aim", true);
        UnityHost.Step();
        UnityHost.SetButton("Change_aim", false);
        UnityHost.Step(3);
        Assert.Equal(Auto_aim_mode.Full, ES3.Load<Auto_aim_mode>("Auto_aim_mode"));
        Assert.Equal(Auto_aim_mode.Full, m.auto_aim_mode);
        Assert.Equal("Turn on auto", notice.text);
        Infinity_mode_data_manager.Instance.Load_save_datas();   // what the next start reads
        Assert.Equal(Auto_aim_mode.Full, Infinity_mode_data_manager.Instance.auto_aim_mode);

        UnityHost.SetButton("Change_aim", true);
        UnityHost.Step();
        UnityHost.SetButton("Change_aim", false);
        UnityHost.Step(3);
        Assert.Equal(Auto_aim_mode.None, ES3.Load<Auto_aim_mode>("Auto_aim_mode"));
        Assert.Equal("Turn off auto", notice.text);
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
        UnityHost.RunUntil(() => loading.Bar_fill_amount > 0.85f, 2f);
        UnityHost.Step();
        Assert.Equal("Entering Parasol...", loading.LoadingText.text);
        UnityHost.Run(1.5f);
        Assert.Equal("Parasol", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Assert.True(UnityHost.Exceptions.Count == 0, Errors());
    }
}
