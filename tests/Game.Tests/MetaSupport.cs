using System;
using System.IO;
using DarkTonic.MasterAudio;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

// The example's lobby, reached as a player reaches it: the title in a fresh save folder, then Start on a save whose tutorial was seen.
public static class LobbyWorld
{
    /// <summary>
    /// Each call makes a new empty folder under the temp path, named by a GUID without dashes, so
    /// no test reads another test's save file.
    /// </summary>
    public static string Folder()
    {
        string dir = Path.Combine(Path.GetTempPath(), "lobby_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    public static Lobby_manager Open(Action save = null)
    {
        var title = Session.BootTitle(Folder());
        // Written after BootTitle, like the hook's edits, so these keys land in the data file the
        // title has already loaded.
        ES3.Save("Is_seen_tutorial", true);
        ES3.Save("Ending_fake", PixelCrushers.DialogueSystem.QuestState.Unassigned);   // a fresh save asks for the fake ending at once
        save?.Invoke();                      // save edits once the title has loaded the data file
        Session.PressStart(title, "Lobby_scene");
        // Two frames after Start before the lobby's instance is read.
        UnityHost.Step(2);
        return Lobby_manager.instance;
    }

    // Dodo's panel as a player opens it: walk into his talk zone and press Interact; the conversation's end opens it. Then the tab's button.
    public static Combat_setting_manager Dodo(int tab)
    {
        var c = Combat_setting_manager.instance;
        Session.Talk(c.trigger, () => c.setting_panel.activeSelf);
        c.tab_buttons[tab].onClick.Invoke();
        UnityHost.Step(10);
        return c;
    }

    // Adam's panel the same way, through his talk zone; then the tab's button.
    public static Upgrade_soulcode_manager Adam(int tab)
    {
        var m = Upgrade_soulcode_manager.instance;
        Session.Talk(m.trigger, () => m.adam_panel.activeSelf);
        m.tab_buttons[tab].onClick.Invoke();
        UnityHost.Step(2);
        return m;
    }

    // Miyaong's codex and the GM's mail the same way, through their talk zones.
    public static Addon_dictionary_manager Miyaong()
    {
        var dic = Addon_dictionary_manager.instance;
        Session.Talk(Lobby_manager.instance.npcs.transform.Find("Miyaong/Talk_zone").gameObject, () => dic.Whole_panel.activeSelf);
        return dic;
    }

    public static GM_dictionary_manager Gm()
    {
        var gm = GM_dictionary_manager.instance;
        Session.Talk(Lobby_manager.instance.npcs.transform.Find("GM/Talk_zone").gameObject, () => gm.gm_dictionary.activeSelf);
        return gm;
    }

    // The map selector by the gate, as a player uses it: walk to it and press Interact, click the map's button and the level's
    // button (none when level is 0), then the panel's start button unless told not to.
    public static Combat_setting_manager Map(string map, int level = 0, bool start = true)
    {
        var c = Session.ChooseMap(map, level);
        if (start) Session.Press(c.start_btn);
        return c;
    }

    // A pointer click on a UI object, as the EventSystem hands it to the object's click handlers (its button, its accordion item).
    public static void Click(Component c)
    {
        UnityEngine.EventSystems.ExecuteEvents.Execute(c.gameObject, new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current), UnityEngine.EventSystems.ExecuteEvents.pointerClickHandler);
    }

    // A pointer press on a UI object, as the EventSystem hands it to the object's EventTrigger entries.
    public static void PointerDown(Component c)
    {
        // The object must carry an EventTrigger. Only its PointerDown entries run, each with a new
        // event data.
        foreach (var e in c.GetComponent<UnityEngine.EventSystems.EventTrigger>().triggers)
            if (e.eventID == UnityEngine.EventSystems.EventTriggerType.PointerDown) e.callback.Invoke(new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current));
    }

    public static void Tap(string button) { Session.Tap(button); }

    public static string Errors()
    {
        // Joined one per line and used as an assert message. It is empty when nothing was thrown.
        return string.Join("\n", UnityHost.Exceptions);
    }
}
