using System.Collections.Generic;
using System.IO;
using UnityEngine;

// The one reset every test starts with: a fresh world and save folder, as a new start of the game (Scenes.Reset).
public static class TestWorld
{
    public static string Reset()
    {
        // A new folder on every call, so no save carries over between tests.
        string dir = Path.Combine(Path.GetTempPath(), "test_" + System.Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        Scenes.Reset(dir);
        return dir;
    }

    // The example's run on a map, entered from the title as the lobby's Game_start enters it; quiet (no waves) unless asked.
    public static Infinity_mode_game_manager Run(string map = "Parasol", bool waves = false, System.Action data = null)
    {
        string dir = Path.Combine(Path.GetTempPath(), "test_" + System.Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return Session.Enter(dir, map, 1, () =>
        {
            data?.Invoke();
            // Without waves, every scene loaded afterwards has spawning turned off in its manager
            // as soon as it loads.
            if (!waves) UnityEngine.SceneManagement.SceneManager.sceneLoaded += (s, m) =>
            {
                var gm = Object.FindObjectOfType<Infinity_mode_game_manager>();
                // Scenes without the manager, such as the title, are skipped.
                if (gm != null) gm.is_can_spawn = false;
            };
        });
    }

    // The mouse pointer entering or leaving a control: Unity's input module sends it to every pointer handler on it (its EventTrigger's entries among them).
    public static void Pointer(GameObject control, bool enter)
    {
        // The event data is bound to the current event system, as the input module's own events
        // are.
        var at = new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current);
        if (enter) UnityEngine.EventSystems.ExecuteEvents.Execute<UnityEngine.EventSystems.IPointerEnterHandler>(control, at, (h, d) => h.OnPointerEnter((UnityEngine.EventSystems.PointerEventData)d));
        else UnityEngine.EventSystems.ExecuteEvents.Execute<UnityEngine.EventSystems.IPointerExitHandler>(control, at, (h, d) => h.OnPointerExit((UnityEngine.EventSystems.PointerEventData)d));
    }
}
