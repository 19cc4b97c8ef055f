using System;
using System.IO;
using DarkTonic.MasterAudio;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

// Builds the small scene pieces the meta jobs (upgrades, soul codes, avatars, save, achievements, options) rest on.
public static class MetaWorld
{
    public static readonly System.Collections.Generic.List<string> Folders = new System.Collections.Generic.List<string>();

    public static string Reset()
    {
        TestWorld.Reset();
        string dir = Path.Combine(Path.GetTempPath(), "meta_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        Folders.Add(dir);
        UnityHost.PersistentDataPath = dir;
        MMEventManager.Clear();
        MasterAudio.ResetState();
        UnityEngine.AddressableAssets.Addressables.ClearRegistry();
        Steamworks.SteamLocalStore.Reset();
        Steam_complete_manager.is_logined = false;
        Steam_complete_manager.save_file_name = "";
        Settings_static_data.lang = "";
        BattleStaticData.upgrade_elements_lv.Clear();
        BattleStaticData.upgrade_elements_value.Clear();
        BattleStaticData.avatars.Clear();
        Avatar_condition_data.unlocked_avatar_list.Clear();
        BattleStaticData.avatar_locked.Clear();
        BattleStaticData.weapon_opened.Clear();
        BattleStaticData.selected_avatar = "Normal";
        return dir;
    }

    public static GameObject Ui(string name, Transform parent = null)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent);
        return go;
    }

    public static TextMeshProUGUI Text(string name, Transform parent = null)
    {
        return Ui(name, parent).AddComponent<TextMeshProUGUI>();
    }

    public static Button Button(string name, Transform parent = null)
    {
        var b = Ui(name, parent).AddComponent<Button>();
        Text("Text", b.transform);
        return b;
    }

    // The title scene's persistent managers: the camera, the options, the data manager and the Steam manager; one frame runs their Start.
    public static Infinity_mode_data_manager Title()
    {
        Infinity_mode_data_manager dm = null;
        UnityHost.Batch(() =>
        {
            var cam = new GameObject("Main Camera").AddComponent<Camera>();
            cam.tag = "MainCamera";
            new GameObject("EventSystem").AddComponent<UnityEngine.EventSystems.EventSystem>();
            Options();
            dm = new GameObject("Infinity_mode_data_manager").AddComponent<Infinity_mode_data_manager>();
            new GameObject("Steam_complete_manager").AddComponent<Steam_complete_manager>();
        });
        UnityHost.Step();
        return dm;
    }

    public static Game_option_manager Options()
    {
        var o = new GameObject("Game_option_manager").AddComponent<Game_option_manager>();
        o.option_panel = Ui("Option_panel");
        o.setting_panel = Ui("Setting_panel");
        o.language_panel = Ui("Language_panel");
        foreach (var lang in Settings_static_data.support_languages) Button(lang, o.language_panel.transform);
        o.screen_toggle = Ui("Screen_mode").AddComponent<Toggle>();
        o.bgm_slider = Ui("BGM").AddComponent<Slider>();
        o.bgm_value_text = Text("BGM_value");
        o.sfx_slider = Ui("SFX").AddComponent<Slider>();
        o.sfx_value_text = Text("SFX_value");
        o.full_screen_text = Ui("Full_screen_text");
        o.current_lang_text = Text("Current_lang");
        o.language_right_button = Ui("Lang_right");
        o.language_left_button = Ui("Lang_left");
        o.language_right_image = o.language_right_button.AddComponent<Image>();
        o.language_left_image = o.language_left_button.AddComponent<Image>();
        o.language_setting_button = Button("Language");
        o.resolution_setting_button = Button("Resolution").gameObject;
        o.fullscreen_button = Button("Full_screen").gameObject;
        o.bgm_button = Button("BGM_button").gameObject;
        o.sfx_button = Button("SFX_button").gameObject;
        o.fpsText = Text("FPS");
        return o;
    }

    public static string Errors()
    {
        return string.Join("\n", UnityHost.Exceptions);
    }
}

// The example's lobby, reached as a player reaches it: the title in a fresh save folder, then Start on a save whose tutorial was seen.
public static class LobbyWorld
{
    public static string Folder()
    {
        string dir = Path.Combine(Path.GetTempPath(), "lobby_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    public static Lobby_manager Open(Action save = null)
    {
        var title = Session.BootTitle(Folder());
        ES3.Save("Is_seen_tutorial", true);
        ES3.Save("Ending_fake", PixelCrushers.DialogueSystem.QuestState.Unassigned);   // a fresh save asks for the fake ending at once
        save?.Invoke();                      // save edits once the title has loaded the data file
        Session.PressStart(title, "Lobby_scene");
        UnityHost.Step(2);
        return Lobby_manager.instance;
    }

    public static string Errors()
    {
        return string.Join("\n", UnityHost.Exceptions);
    }
}

// Every Meta test puts back the process-wide state it touched (statics of the game and of the stand-ins), so the other tests start clean.
public abstract class MetaTest : IDisposable
{
    public virtual void Dispose()
    {
        BattleStaticData.weapon_opened.Clear();
        BattleStaticData.selectedWeapon = "Gauntlet";
        BattleStaticData.soul_code_list = null;
        BattleStaticData.equip_soulcodes = new System.Collections.Generic.List<string>();
        BattleStaticData.soulcode_slots = new System.Collections.Generic.List<bool>();
        BattleStaticData.open_soul_code = PixelCrushers.DialogueSystem.QuestState.Active;
        BattleStaticData.parasol_lv_clear_data_seen_list = null;
        BattleStaticData.spark_lv_clear_data_seen_list = null;
        BattleStaticData.lormevan_lv_clear_data_seen_list = null;
        BattleStaticData.valkyries_data_seen_list = null;
        BattleStaticData.upgrade_elements_lv.Clear();
        BattleStaticData.upgrade_elements_value.Clear();
        BattleStaticData.avatars.Clear();
        BattleStaticData.avatar_locked.Clear();
        BattleStaticData.selected_avatar = "Normal";
        Avatar_condition_data.unlocked_avatar_list.Clear();
        Settings_static_data.lang = "";
        Settings_static_data.fps = "60";
        Steam_complete_manager.is_logined = false;
        Steam_complete_manager.save_file_name = "";
        Steamworks.SteamLocalStore.Reset();
        MasterAudio.ResetState();
        UnityEngine.AddressableAssets.Addressables.ClearRegistry();
        Screen.SetResolution(1920, 1080, true);
        Screen.fullScreenMode = FullScreenMode.FullScreenWindow;
        UnityHost.Reset();
        foreach (var d in MetaWorld.Folders) try { Directory.Delete(d, true); } catch (IOException) { }
        MetaWorld.Folders.Clear();
    }
}
