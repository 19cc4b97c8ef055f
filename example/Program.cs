using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

// The host: what Unity would do for one short session.
public static class Program
{
    public static int Main(string[] args)
    {
        bool verbose = Array.IndexOf(args, "-v") >= 0;
        var dataPath = Path.Combine(Path.GetTempPath(), "game_session_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dataPath);
        try { return Session.Play(dataPath, Console.WriteLine, verbose); }
        finally { try { Directory.Delete(dataPath, true); } catch (IOException) { } }
    }
}

// One short session: title → Start → the first map's run with simulated input → quit.
public static class Session
{
    public static int Play(string dataPath, Action<string> print, bool verbose = false)
    {
        Scenes.Reset(dataPath);
        SceneManager.sceneLoaded += (s, m) => print($"[{Time.time,6:0.00}s] scene loaded: {s.name} (build index {s.buildIndex})");
        SceneManager.LoadScene(0);
        UnityHost.Step();

        var title = UnityEngine.Object.FindObjectOfType<Infinite_title_manager>();
        UnityHost.RunUntil(() => title.titleScreen.activeSelf, 10f);
        print($"[{Time.time,6:0.00}s] title shown: session count so far {ES3.Load<int>("Player_total_session_count")}");
        print($"[{Time.time,6:0.00}s] press Start");
        title.start_btn.onClick.Invoke();
        UnityHost.RunUntil(() => SceneManager.GetActiveScene().name == "Parasol", 10f);
        UnityHost.Step();
        var watch = new Watcher(print);
        watch.Play(20f);
        print($"[{Time.time,6:0.00}s] quit (Application.Quit)");
        Application.Quit();
        UnityHost.Step();
        watch.Summary();
        if (verbose)
        {
        var seen = new System.Collections.Generic.HashSet<string>();
        foreach (var e in UnityHost.Exceptions) { var k = e.GetType().Name + e.StackTrace?.Split('\n')[0]; if (seen.Add(k)) print("exception: " + e.GetType().Name + ": " + e.Message + "\n" + string.Join("\n", (e.StackTrace ?? "").Split('\n'), 0, Math.Min(4, (e.StackTrace ?? "").Split('\n').Length))); }
        }
        return Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance != null ? 0 : 1;
    }
}

// Plays the player (move, aim at the nearest enemy, shoot) and prints what the game's code reports.
public class Watcher : MoreMountains.Tools.MMEventListener<MoreMountains.TopDownEngine.MMDamageTakenEvent>,
    MoreMountains.Tools.MMEventListener<MoreMountains.TopDownEngine.MMLifeCycleEvent>
{
    readonly Action<string> print;
    public int Hits, Kills, PlayerHits, Spawned;
    public float DamageToEnemies;
    readonly System.Collections.Generic.HashSet<object> seenEnemies = new System.Collections.Generic.HashSet<object>();

    public Watcher(Action<string> print)
    {
        this.print = print;
        MoreMountains.Tools.MMEventManager.AddListener<MoreMountains.TopDownEngine.MMDamageTakenEvent>(this);
        MoreMountains.Tools.MMEventManager.AddListener<MoreMountains.TopDownEngine.MMLifeCycleEvent>(this);
    }

    static string T { get { return $"[{Time.time,6:0.00}s]"; } }

    public void OnMMEvent(MoreMountains.TopDownEngine.MMDamageTakenEvent e)
    {
        if (e.AffectedCharacter != null && e.AffectedCharacter.CharacterType == MoreMountains.TopDownEngine.Character.CharacterTypes.Player)
        {
            PlayerHits++;
            print($"{T} player hit by {Name(e.Instigator)}: -{e.DamageCaused} → {e.CurrentHealth} HP");
            return;
        }
        Hits++; DamageToEnemies += e.DamageCaused;
        if (Hits <= 3) print($"{T} hit {Name(e.AffectedCharacter?.gameObject)} for {e.DamageCaused} ({e.PreviousHealth} → {e.CurrentHealth} HP)");
    }

    public void OnMMEvent(MoreMountains.TopDownEngine.MMLifeCycleEvent e)
    {
        if (e.MMLifeCycleEventType != MoreMountains.TopDownEngine.MMLifeCycleEventTypes.Death || e.AffectedHealth == null) return;
        if (e.AffectedHealth.gameObject.CompareTag("Player")) { print($"{T} player died"); return; }
        Kills++;
        var gm = Infinity_mode_game_manager.instance;
        print($"{T} killed {Name(e.AffectedHealth.gameObject)} (kills {Kills})");
    }

    static string Name(GameObject g) { return g == null ? "?" : g.name; }

    public void Play(float seconds)
    {
        var gm = Infinity_mode_game_manager.instance;
        var player = Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance;
        print($"{T} run: map {gm.selected_map}, security level {gm.security_level_at_start}, encounter {gm.spawn_waves_name}, player {player.selected_avatar} {player._health.CurrentHealth} HP with {player.GetComponent<MoreMountains.TopDownEngine.CharacterHandleWeapon>().CurrentWeapon?.name}");
        int wave = -1, level = gm.current_level; float exp = gm.current_exp; var state = gm.state;
        float end = Time.unscaledTime + seconds;
        UnityHost.SetButton("Player1_Shoot", true);
        while (Time.unscaledTime < end && gm != null && gm.state != Combat_state.Game_over)
        {
            // move in a slow square, aim at the nearest enemy
            int leg = (int)(Time.time / 1.5f) % 4;
            UnityHost.SetAxis("Player1_Horizontal", leg == 0 ? 1 : leg == 2 ? -1 : 0);
            UnityHost.SetAxis("Player1_Vertical", leg == 1 ? 1 : leg == 3 ? -1 : 0);
            Dorsatra.Roguelike.Enemy_info near = null; float best = float.MaxValue;
            var now = new System.Collections.Generic.HashSet<object>();
            foreach (var e in gm.active_enemies)
            {
                if (e == null || !e.gameObject.activeInHierarchy) continue;
                now.Add(e);
                if (!seenEnemies.Contains(e)) { Spawned++; if (Spawned <= 5) print($"{T} wave {gm.wave_num + 1}: spawned {e.name} ({e.info?.F_name}, {e.health.CurrentHealth} HP) at {e.transform.position}"); }
                float d = (e.transform.position - player.transform.position).sqrMagnitude;
                if (d < best) { best = d; near = e; }
            }
            seenEnemies.Clear(); seenEnemies.UnionWith(now);
            if (near != null && Camera.main != null) UnityHost.SetMousePosition(Camera.main.WorldToScreenPoint(near.transform.position));
            UnityHost.Step();
            if (gm.wave_num != wave) { wave = gm.wave_num; print($"{T} wave {wave + 1} ({gm.current_wave?.F_name}) starts"); }
            if (gm.current_exp != exp) { exp = gm.current_exp; print($"{T} experience {exp}/{gm.goal_exp}"); }
            if (gm.current_level != level) { level = gm.current_level; print($"{T} level up → {level}"); }
            if (gm.state != state)
            {
                state = gm.state;
                print($"{T} combat state: {state}");
            }
            if (gm.reward_button != null && gm.reward_button.Length > 0 && gm.reward_button[0].activeSelf)
            {
                foreach (var b in gm.reward_button)
                    if (b.activeSelf) { var r = b.GetComponent<Reward_select_button>(); print($"{T}   reward offered: {r.current_reward} — {r.title_text.text} [{r.tag_text.text}]"); }
                break;
            }
        }
        UnityHost.ClearInput();
    }

    public void Summary()
    {
        var gm = Infinity_mode_game_manager.instance;
        print($"summary: {Spawned} enemies spawned, {Hits} hits ({DamageToEnemies} damage), {Kills} kills, player hit {PlayerHits} times, level {gm?.current_level}, exp {gm?.current_exp}");
    }
}
