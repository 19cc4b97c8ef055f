using System.Collections.Generic;
using System.IO;
using MoreMountains.Tools;
using UnityEngine;

static class UiSupport
{
    public static string Fresh()
    {
        UnityHost.Reset();
        MMEventManager.Clear();
        DarkTonic.MasterAudio.MasterAudio.ResetState();
        PixelCrushers.DialogueSystem.DialogueManager.ResetDatabase();   // no dialogue manager left: clears the quest states and variables
        var dir = Path.Combine(Path.GetTempPath(), "ui_tests_" + System.Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        UnityHost.PersistentDataPath = dir;
        return dir;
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

    // The lobby's dialogue manager with the game's pause-during-conversation component, an event system and the game manager.
    public static PixelCrushers.DialogueSystem.DialogueSystemController DialogueAndPause()
    {
        new GameObject("EventSystem").AddComponent<UnityEngine.EventSystems.EventSystem>();
        new GameObject("GameManager").AddComponent<MoreMountains.TopDownEngine.GameManager>();
        var dm = new GameObject("Dialogue Manager");
        var dsc = dm.AddComponent<PixelCrushers.DialogueSystem.DialogueSystemController>();
        dsc.initialDatabase = ScriptableObject.CreateInstance<PixelCrushers.DialogueSystem.DialogueDatabase>();
        dm.AddComponent<Pause_during_conversation_custom>();
        return dsc;
    }
}
