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
        int save = Array.IndexOf(args, "--save");   // --save DIR: play on the save in DIR and keep it (a second run starts in the lobby)
        var dataPath = save >= 0 && save + 1 < args.Length ? Path.GetFullPath(args[save + 1]) : Path.Combine(Path.GetTempPath(), "game_session_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dataPath);
        try { return Session.Play(dataPath, Console.WriteLine, verbose); }
        finally { if (save < 0) try { Directory.Delete(dataPath, true); } catch (IOException) { } }
    }
}

// One short session: title → Start → the first map's run with simulated input → quit.
public static class Session
{
    static string T { get { return $"[{Time.time,6:0.00}s]"; } }

    // Unity starts the player: build index 0 loads and runs until the title menu shows (after the logo and the photosensitivity warning).
    public static Infinite_title_manager BootTitle(string dataPath, Action<string> print = null)
    {
        Scenes.Reset(dataPath);
        if (print != null) SceneManager.sceneLoaded += (s, m) => print($"{T} scene loaded: {s.name} (build index {s.buildIndex})");
        SceneManager.LoadScene(0);
        UnityHost.Step();
        var title = UnityEngine.Object.FindObjectOfType<Infinite_title_manager>();
        UnityHost.RunUntil(() => title.titleScreen.activeSelf, 10f);
        return title;
    }

    // The title's Start button, then frames until the scene the game loads is active and has started.
    public static void PressStart(Infinite_title_manager title, string expectedScene)
    {
        title.start_btn.onClick.Invoke();
        UnityHost.RunUntil(() => SceneManager.GetActiveScene().name == expectedScene, 10f);
        UnityHost.Step();
    }

    // From the title, straight into a map's run as the lobby's Game_start would enter it (the save says the tutorials were seen).
    public static Infinity_mode_game_manager Enter(string dataPath, string map, int level = 1, Action data = null)
    {
        BootTitle(dataPath);
        data?.Invoke();                                 // save edits once the title has loaded the data file
        ES3.Save("Is_seen_tutorial", true);
        ES3.Save("Is_seen_spark_tutorial", true);
        ES3.Save("Selected_map", map);
        ES3.Save(map + "_security_level", level);
        ES3.Save(map + "_opened_security_level", level);
        MoreMountains.Tools.MMSceneLoadingManager.LoadScene(map, "Loading_scene");
        UnityHost.RunUntil(() => SceneManager.GetActiveScene().name == map, 10f);
        UnityHost.Step();
        return Infinity_mode_game_manager.instance;
    }

    public static int Play(string dataPath, Action<string> print, bool verbose = false)
    {
        var title = BootTitle(dataPath, print);
        print($"{T} title shown: language {ES3.Load<string>("Language")}, sessions played {ES3.Load<int>("Player_total_session_count")}, tutorial seen {ES3.Load<bool>("Is_seen_tutorial")}");
        print($"{T} press Start");
        if (ES3.Load<bool>("Is_seen_tutorial"))
        {
            PressStart(title, "Lobby_scene");           // the tutorial was seen: the lobby, then Dodo's map choice and the gate
            print($"{T} lobby: weapon {ES3.Load<string>("Equip_weapon")}, playlist {DarkTonic.MasterAudio.MasterAudio.CurrentPlaylistName}; map Parasol chosen, Game_start");
            Combat_setting_manager.instance.map_buttons[0].GetComponent<Select_map_button>().OnSelect(null);
            Lobby_manager.instance.Game_start();
            UnityHost.RunUntil(() => SceneManager.GetActiveScene().name == "Parasol", 20f);
            UnityHost.Step();
        }
        else PressStart(title, "Parasol");
        print($"{T} sessions played {ES3.Load<int>("Player_total_session_count")}");
        var watch = new Watcher(print);
        watch.Play(40f);
        print($"{T} quit: Application.Quit");
        Application.Quit();
        UnityHost.Step();
        var cloud = Steamworks.SteamLocalStore.FileText(Steam_complete_manager.save_file_name);
        print($"{T} quit: cloud save {(cloud != null ? "written (" + cloud.Length + " chars)" : "not written")}, application quit {(UnityHost.QuitRequested ? "done" : "pending")}");
        watch.Summary();
        print($"game exceptions: {UnityHost.Exceptions.Count}" + (verbose || UnityHost.Exceptions.Count == 0 ? "" : " (run with -v to list them)"));
        if (verbose)
        {
            var seen = new System.Collections.Generic.HashSet<string>();
            foreach (var e in UnityHost.Exceptions)
            {
                var lines = (e.StackTrace ?? "").Split('\n');
                if (seen.Add(e.GetType().Name + lines[0])) print("exception: " + e.GetType().Name + ": " + e.Message + "\n" + string.Join("\n", lines, 0, Math.Min(4, lines.Length)));
            }
        }
        return SceneManager.GetActiveScene().name == "Parasol" && watch.Hits > 0 ? 0 : 1;
    }
}

// Plays the player (move, aim at the nearest enemy, shoot) and prints what the game's code reports.
public class Watcher : MoreMountains.Tools.MMEventListener<MoreMountains.TopDownEngine.MMDamageTakenEvent>,
    MoreMountains.Tools.MMEventListener<MoreMountains.TopDownEngine.MMLifeCycleEvent>
{
    readonly Action<string> print;
    public int Hits, Kills, PlayerHits, Spawned;
    public Func<bool> StopWhen;
    public bool Shoot = true;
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
        print($"{T} killed {Name(e.AffectedHealth.gameObject)} (kills {Kills})");
    }

    static string Name(GameObject g) { return g == null ? "?" : g.name; }

    // Plays until the first level-up's rewards are on screen, the player dies, or maxSeconds of real time pass.
    public void Play(float maxSeconds)
    {
        var gm = Infinity_mode_game_manager.instance;
        var player = Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance;
        print($"{T} run: map {gm.selected_map}, security level {gm.security_level_at_start}, encounter {gm.spawn_waves_name}, player {player.selected_avatar} {player._health.CurrentHealth} HP with {player.GetComponent<MoreMountains.TopDownEngine.CharacterHandleWeapon>().CurrentWeapon?.name}");
        int wave = -1, level = gm.current_level; float exp = gm.current_exp; var state = gm.state;
        float end = Time.unscaledTime + maxSeconds;
        UnityHost.SetButton("Player1_Shoot", Shoot);
        while (Time.unscaledTime < end && gm != null && gm.state != Combat_state.Game_over && (StopWhen == null || !StopWhen()))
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
        var meter = UnityEngine.Object.FindObjectOfType<Damage_meter_manager>();
        print($"summary: {Spawned} enemies spawned, {Hits} hits ({DamageToEnemies} damage), {Kills} kills (damage meter counts {meter?.kill_count}), player hit {PlayerHits} times, level {gm?.current_level}, exp {gm?.current_exp}");
    }
}
