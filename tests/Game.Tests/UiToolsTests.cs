using MoreMountains.TopDownEngine;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Developer tools: the F-key cheats and the addon test panel (Parasol run) and the lobby's F5 answer only on a listed test device (the title's F1 reset: TitleTests).
public class UiToolsTests
{
    [Fact]
    public void Cheat_keys_answer_only_on_the_listed_test_devices_and_the_addon_test_panel_pauses()
    {
        TestWorld.Run();
        UnityHost.Run(2f);
        var data = Infinity_mode_data_manager.Instance;
        var testButton = Addon_manager.instance.testing_buttons[0];
        var meterButton = Damage_meter_manager.instance.new_damage_meter_panel_button;

        // this machine is not a test device: the keys do nothing
        Assert.False(data.Is_test_device());
        // Three cheat keys tapped on an unlisted machine: the buttons must stay hidden and the
        // time scale must stay at 1.
        foreach (var key in new[] { KeyCode.M, KeyCode.L, KeyCode.K }) Session.Tap(key);
        Assert.False(testButton.activeSelf);
        Assert.False(meterButton.activeSelf);
        Assert.Equal(1f, Time.timeScale);

        // listed as a test device (the list the game keeps): the same keys answer
        data.test_device_id.Add(SystemInfo.deviceName);
        Session.Tap(KeyCode.M);
        Assert.True(testButton.activeSelf);
        Assert.True(meterButton.activeSelf);
        Session.Tap(KeyCode.L);
        Assert.Equal(2f, Time.timeScale);
        // The fixed step changes along with the time scale; it is compared to four decimal places
        // so float rounding cannot fail it.
        Assert.Equal(0.04f, Time.fixedDeltaTime, 4);
        Session.Tap(KeyCode.K);
        Assert.Equal(1f, Time.timeScale);

        // the test button opens the addon test panel, which pauses the run until it closes
        var tests = Addon_testManager.instance;
        testButton.GetComponent<Button>().onClick.Invoke();
        Assert.True(tests.addonTestPanel.activeSelf);
        Assert.True(GameManager.Instance.Paused);
        Assert.Equal(0f, Time.timeScale);
        // its buttons take addons; the duo of both lines' fourth addons opens once both are taken
        Button Test(string id) { return tests.addonTestPanel.transform.Find(id).GetComponent<Button>(); }
        // The duo starts disabled and opens only after the six line addons before it are taken, so
        // the order of the ids below matters.
        Assert.False(Test("ADU_056").interactable);
        foreach (var id in new[] { "ACR_011", "ACR_012", "ACR_014", "APO_011", "APO_012", "APO_014", "ADU_056" })
        {
            Assert.True(Test(id).interactable, id);
            Test(id).Select();
            Test(id).onClick.Invoke();
            // A taken addon's button turns non-interactable, so the same addon cannot be taken
            // twice.
            Assert.False(Test(id).interactable, id);
        }
        Assert.Contains("ADU_056", Addon_manager.instance.current_activate_addons_ids_list);
        tests.OnOffAddonPanel();
        Assert.False(tests.addonTestPanel.activeSelf);
        UnityHost.Run(0.6f);                               // the game's unpause comes after its short unfreeze
        Assert.False(GameManager.Instance.Paused);
        Assert.Equal(1f, Time.timeScale);
        // M toggles, so a second tap hides the test button again.
        Session.Tap(KeyCode.M);
        Assert.False(testButton.activeSelf);
        Assert.Empty(UnityHost.Exceptions);
    }

    [Fact]
    public void F5_in_the_lobby_opens_the_soul_code_only_on_a_listed_test_device()
    {
        // The save is set to Unassigned before the lobby loads, so the first F5 is checked against
        // a known state.
        LobbyWorld.Open(() => ES3.Save("Open_soul_code", PixelCrushers.DialogueSystem.QuestState.Unassigned));
        Session.Tap(KeyCode.F5);
        Assert.Equal(PixelCrushers.DialogueSystem.QuestState.Unassigned, ES3.Load<PixelCrushers.DialogueSystem.QuestState>("Open_soul_code"));
        Infinity_mode_data_manager.Instance.test_device_id.Add(SystemInfo.deviceName);
        Session.Tap(KeyCode.F5);   // Condition_data_test_manager sets the quest and reloads the lobby data
        Assert.Equal(PixelCrushers.DialogueSystem.QuestState.Active, ES3.Load<PixelCrushers.DialogueSystem.QuestState>("Open_soul_code"));
        // Both the saved value and the in-memory BattleStaticData copy have to change.
        Assert.Equal(PixelCrushers.DialogueSystem.QuestState.Active, BattleStaticData.open_soul_code);
        Assert.Empty(UnityHost.Exceptions);
    }
}
