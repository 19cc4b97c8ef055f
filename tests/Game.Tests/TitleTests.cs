/*
 * Runs the title scene on a reset world and exercises its parts in turn. They are the logo's timed
 * glitch, the localized photosensitive warning and the F1 save reset gated by the test device
 * list. The language and credit panels follow, then the full and Lormevan-only save resets with
 * their cancel and confirm buttons. Save keys are written through ES3 before an action and read
 * back after it, to see what each reset clears or keeps.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The title on the example's Title_scene: the company logo, then the menu and its buttons; the F1 save reset answers only on a test device.
public class TitleTests
{
    /// <summary>
    /// Press, one frame, release, then two more frames, so the key has been handled before the test
    /// reads the result.
    /// </summary>
    static void Tap(KeyCode key)
    {
        UnityHost.PressKey(key);
        UnityHost.Step();
        UnityHost.ReleaseKey(key);
        UnityHost.Step(2);
    }

    [Fact]
    public void Company_logo_glitches_then_hides_its_sprites()
    {
        TestWorld.Reset();
        SceneManager.LoadScene(0);
        UnityHost.Step();
        var logo = Object.FindObjectOfType<Company_logo>();
        var sprite = logo.srs[0];
        // Just past the delay, the sprite's material must carry the full glitch amount while the
        // sprite still shows. After glitch_time more, the amount must be 0 and the sprite hidden.
        UnityHost.Run(logo.delay_time + 0.1f);
        Assert.Equal(logo.glitch_amount, sprite.material.GetFloat("_GlitchAmount"));
        Assert.True(sprite.gameObject.activeSelf);

        UnityHost.Run(logo.glitch_time);
        Assert.Equal(0f, sprite.material.GetFloat("_GlitchAmount"));
        Assert.False(sprite.gameObject.activeSelf);
        Assert.Empty(UnityHost.Exceptions);
    }

    [Fact]
    public void Photosensitive_warning_shows_its_localized_title_and_text()
    {
        Session.BootTitle(TestWorld.Reset());
        var warning = Object.FindObjectOfType<PhotosesitiveManager>();
        Assert.Equal("Photosensitive seizure warning", warning.title.GetComponent<TMPro.TextMeshProUGUI>().text);
        Assert.StartsWith("A very small share of people", warning.text.GetComponent<TMPro.TextMeshProUGUI>().text);
        Assert.Empty(UnityHost.Exceptions);
    }

    [Fact]
    public void F1_resets_the_save_only_on_a_test_device()
    {
        var title = Session.BootTitle(TestWorld.Reset());
        ES3.Save("Ethereum", 777);
        ES3.Save("Parasol_opened_security_level", 9);
        // The device name is not yet on the test list, so F1 must leave the save and the panel
        // untouched.
        Tap(KeyCode.F1);                          // not a test device: nothing happens
        Assert.Equal(777, ES3.Load<int>("Ethereum"));
        Assert.False(title.complete_panel.activeSelf);

        // Once the device name is listed, F1 must reset the save to fresh values and show the
        // complete panel, which hides itself within about 2 seconds.
        Infinity_mode_data_manager.Instance.test_device_id.Add(SystemInfo.deviceName);
        Tap(KeyCode.F1);
        Assert.Equal(0, ES3.Load<int>("Ethereum"));
        Assert.Equal(1, ES3.Load<int>("Parasol_opened_security_level"));
        Assert.True(title.complete_panel.activeSelf);
        UnityHost.Run(2.1f);
        Assert.False(title.complete_panel.activeSelf);
        Assert.Empty(UnityHost.Exceptions);
    }

    static void Click(GameObject parent, string button) { LobbyWorld.Click(parent.transform.Find(button)); }

    [Fact]
    public void A_language_button_changes_the_language_and_the_titles_texts_and_the_credits_open_and_close()
    {
        var title = Session.BootTitle(TestWorld.Reset());
        // Built inactive and activated only after its table and id are set, so its first enable
        // already has them. It sits under the title's parent, in the title's scene.
        var line = new GameObject("Addon_text").AddComponent<TMPro.TextMeshProUGUI>();   // a localized line on the title
        line.gameObject.SetActive(false);
        line.gameObject.AddComponent<Text_localizer>().table_name = "Addon_description_DT";
        line.GetComponent<Text_localizer>().text_id = "ABO_011";
        line.transform.SetParent(title.transform.parent, false);
        line.gameObject.SetActive(true);
        Assert.Equal("Bolt add-on 011: strengthens your bolt attacks.", line.text);

        Click(title.menu, "Language");
        Assert.True(title.language_panel.activeSelf);
        // Choosing Korean must close the panel and save and set the language. It must also
        // re-localize the line to its Korean text and switch the dialogue system to "ko".
        Click(title.language_panel, "Korean");
        Assert.False(title.language_panel.activeSelf);
        Assert.Equal("Korean", ES3.Load<string>("Language"));
        Assert.Equal("Korean", Settings_static_data.lang);
        Assert.Equal("볼트 애드온 011: 볼트 공격을 강화합니다.", line.text);
        Assert.Equal("ko", PixelCrushers.DialogueSystem.DialogueManager.instance.displaySettings.localizationSettings.language);

        Click(title.menu, "Credits");
        Assert.True(title.credit_panel.activeSelf);
        Click(title.credit_panel, "Close");
        Assert.False(title.credit_panel.activeSelf);
        Assert.Empty(UnityHost.Exceptions);
    }

    [Fact]
    public void The_save_resets_cancel_keeps_the_save_and_its_confirm_clears_it()
    {
        var title = Session.BootTitle(TestWorld.Reset());
        ES3.Save("Ethereum", 777);
        ES3.Save("Player_total_session_count", 7);
        ES3.Save("Is_seen_tutorial", true);
        ES3.Save("Selected_map", "Spark");
        // Opening the reset panel hides the menu; cancel must bring the menu back and keep the
        // save as it was.
        LobbyWorld.Click(title.dataInitBtn.transform);
        Assert.True(title.reset_panel.activeSelf);
        Assert.False(title.menu.activeSelf);
        title.cancle_button.onClick.Invoke();
        Assert.False(title.reset_panel.activeSelf);
        Assert.True(title.menu.activeSelf);
        Assert.Equal(777, ES3.Load<int>("Ethereum"));

        LobbyWorld.Click(title.dataInitBtn.transform);
        // Confirm, one frame later, must return each key to its fresh default, close the panel and
        // show the complete panel.
        Click(title.reset_panel, "Confirm");
        UnityHost.Step();
        Assert.Equal(0, ES3.Load<int>("Ethereum"));   // back to a fresh save
        Assert.Equal(0, ES3.Load<int>("Player_total_session_count"));
        Assert.False(ES3.Load<bool>("Is_seen_tutorial"));
        Assert.Equal("Parasol", ES3.Load<string>("Selected_map"));
        Assert.False(title.reset_panel.activeSelf);
        Assert.True(title.complete_panel.activeSelf);
        Assert.Empty(UnityHost.Exceptions);
    }

    [Fact]
    public void The_Lormevan_reset_closes_Lormevan_again_and_keeps_the_rest()
    {
        var title = Session.BootTitle(TestWorld.Reset());
        ES3.Save("Ethereum", 777);
        ES3.Save("Lormevan_open", true);
        ES3.Save("Lormevan_opened_security_level", 6);
        // The Lormevan reset has its own panel and buttons; its cancel keeps Lormevan open.
        LobbyWorld.Click(title.stage3DataInitBtn.transform);
        Assert.True(title.stage3ResetPanel.activeSelf);
        title.stage3CancleButton.onClick.Invoke();
        Assert.False(title.stage3ResetPanel.activeSelf);
        Assert.True(ES3.Load<bool>("Lormevan_open"));

        LobbyWorld.Click(title.stage3DataInitBtn.transform);
        // Confirm must close Lormevan and set its opened level back to 1, while Ethereum and the
        // menu stay as they were.
        Click(title.stage3ResetPanel, "Confirm");
        UnityHost.Step();
        Assert.False(ES3.Load<bool>("Lormevan_open"));
        Assert.Equal(1, ES3.Load<int>("Lormevan_opened_security_level"));
        Assert.Equal(777, ES3.Load<int>("Ethereum"));
        Assert.True(title.menu.activeSelf);
        Assert.Empty(UnityHost.Exceptions);
    }
}
