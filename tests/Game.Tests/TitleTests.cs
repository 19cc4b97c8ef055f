using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Job 1 on the example's Title_scene: the company logo, then the menu; the F1 save reset answers only on a test device.
public class TitleTests
{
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
        Tap(KeyCode.F1);                          // not a test device: nothing happens
        Assert.Equal(777, ES3.Load<int>("Ethereum"));
        Assert.False(title.complete_panel.activeSelf);

        Infinity_mode_data_manager.Instance.test_device_id.Add(SystemInfo.deviceName);
        Tap(KeyCode.F1);
        Assert.Equal(0, ES3.Load<int>("Ethereum"));
        Assert.Equal(1, ES3.Load<int>("Parasol_opened_security_level"));
        Assert.True(title.complete_panel.activeSelf);
        UnityHost.Run(2.1f);
        Assert.False(title.complete_panel.activeSelf);
        Assert.Empty(UnityHost.Exceptions);
    }
}
