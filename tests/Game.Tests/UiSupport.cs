using System.Collections.Generic;
using System.IO;
using MoreMountains.Tools;
using UnityEngine;

static class UiSupport
{
    public static string Fresh()
    {
        TestWorld.Reset();
        MMEventManager.Clear();
        DarkTonic.MasterAudio.MasterAudio.ResetState();
        PixelCrushers.DialogueSystem.DialogueManager.ResetDatabase();   // no dialogue manager left: clears the quest states and variables
        var dir = Path.Combine(Path.GetTempPath(), "ui_tests_" + System.Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        UnityHost.PersistentDataPath = dir;
        return dir;
    }

    // A fresh world and save holding the lobby's player (the player helper's prefab and the scene singletons it reads).
    public static void FreshWithPlayer()
    {
        PlayerSupport.Reset();
        PixelCrushers.DialogueSystem.DialogueManager.ResetDatabase();
    }

    public static void LobbyPlayer()
    {
        PlayerSupport.World();
        PlayerSupport.Player(Vector3.zero);
    }

    public static GameObject Child(GameObject parent, string name)
    {
        var go = new GameObject(name, typeof(RectTransform));
        if (parent != null) go.transform.SetParent(parent.transform, false);
        return go;
    }

    public static T Ui<T>(GameObject parent, string name, params string[] children) where T : Component
    {
        var go = Child(parent, name);
        foreach (var c in children) Child(go, c);
        return go.AddComponent<T>();
    }

    public static List<T> Many<T>(GameObject parent, string name, int count, params string[] children) where T : Component
    {
        var list = new List<T>();
        for (int i = 0; i < count; i++) list.Add(Ui<T>(parent, name + "_" + i, children));
        return list;
    }

    // The run scene's game manager is the game's own Roguelike_gameManager (replaces a plain one a shared helper made).
    public static void RunGameManager()
    {
        var gm = Object.FindObjectOfType<MoreMountains.TopDownEngine.GameManager>();
        if (gm is Roguelike_gameManager) return;
        if (gm != null) Object.DestroyImmediate(gm.gameObject);
        new GameObject("GameManager").AddComponent<Roguelike_gameManager>();
    }

    // The run scene's global post-processing volume (the game's unpause fades its colour saturation back in).
    public static void RunVolume()
    {
        var volume = new GameObject("Global_volume").AddComponent<UnityEngine.Rendering.Volume>();
        volume.profile.Add<UnityEngine.Rendering.Universal.ColorAdjustments>();
    }

    // The lobby's dialogue manager with the game's pause-during-conversation component, an event system and the game's own
    // game manager (its unpause unfreezes the lobby's player, so LobbyPlayer() comes first).
    public static PixelCrushers.DialogueSystem.DialogueSystemController DialogueAndPause()
    {
        if (UnityEngine.EventSystems.EventSystem.current == null) new GameObject("EventSystem").AddComponent<UnityEngine.EventSystems.EventSystem>();
        RunGameManager();
        RunVolume();
        new GameObject("LevelManager").AddComponent<MoreMountains.TopDownEngine.LevelManager>();
        var dm = new GameObject("Dialogue Manager");
        var dsc = dm.AddComponent<PixelCrushers.DialogueSystem.DialogueSystemController>();
        dsc.initialDatabase = ScriptableObject.CreateInstance<PixelCrushers.DialogueSystem.DialogueDatabase>();
        dm.AddComponent<Pause_during_conversation_custom>();
        return dsc;
    }
}
