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
}
