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
