using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// The host: what Unity would do for one short session.
public static class Program
{
    public static int Main(string[] args)
    {
        bool verbose = Array.IndexOf(args, "-v") >= 0;
        int save = Array.IndexOf(args, "--save");   // --save DIR: play on the save in DIR and keep it (a second run starts in the lobby)
        // A --save without a folder after it falls back to a temporary folder. The "N" format
        // gives 32 hex digits and no hyphens, so two runs at once never share a save folder.
        var dataPath = save >= 0 && save + 1 < args.Length ? Path.GetFullPath(args[save + 1]) : Path.Combine(Path.GetTempPath(), "game_session_" + Guid.NewGuid().ToString("N"));
        int map = Array.IndexOf(args, "--map");     // --map NAME: the map chosen in the lobby (Parasol, Spark, Lormevan)
        // The save is written into this folder, so it must exist before the title loads. If the
        // folder is already there, nothing changes.
        Directory.CreateDirectory(dataPath);
        // With no --map, or with --map as the last argument, the map is Parasol.
        try { return Session.Play(dataPath, Console.WriteLine, verbose, map >= 0 && map + 1 < args.Length ? args[map + 1] : "Parasol"); }
        finally { if (save < 0) try { Directory.Delete(dataPath, true); } catch (IOException) { } }
    }
}

// One short session: title → Start → the first map's run with simulated input → quit.
public static class Session
{
    /// <summary>
    /// Time.time is scaled game time, so it stands still while the game is paused at timeScale 0.
    /// 3.5 seconds prints as "[  3.50s]".
    /// </summary>
    static string T { get { return $"[{Time.time,6:0.00}s]"; } }

    // Unity starts the player: build index 0 loads and runs until the title menu shows (after the logo and the photosensitivity warning).
    public static Infinite_title_manager BootTitle(string dataPath, Action<string> print = null)
    {
        // The world is reset before the scene-loaded handler is added and before the first scene
        // loads.
        Scenes.Reset(dataPath);
        if (print != null) SceneManager.sceneLoaded += (s, m) => print($"{T} scene loaded: {s.name} (build index {s.buildIndex})");
        SceneManager.LoadScene(0);
        // LoadScene finishes on the next frame, so the title manager only exists after this step.
        UnityHost.Step();
        var title = UnityEngine.Object.FindObjectOfType<Infinite_title_manager>();
        UnityHost.RunUntil(() => title.titleScreen.activeSelf, 10f);
        return title;
    }

    // The title's Start button and its start panel's Start, then frames until the scene the game loads is active and has started.
    public static void PressStart(Infinite_title_manager title, string expectedScene)
    {
        title.start_btn.onClick.Invoke();
        // The button is found by its child name, which must stay "Start" as Scenes.Title names it.
        title.game_start_panel.transform.Find("Start").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        UnityHost.RunUntil(() => SceneManager.GetActiveScene().name == expectedScene, 10f);
        // One more frame so the new scene's Start methods have run before the caller touches it.
        UnityHost.Step();
    }

    // From the title, straight into a map's run as the lobby's Game_start would enter it (the save says the tutorials were seen).
    public static Infinity_mode_game_manager Enter(string dataPath, string map, int level = 1, Action data = null)
    {
        BootTitle(dataPath);
        // The edits run before the keys below, so the keys below win over any edit to the same
        // keys.
        data?.Invoke();                                 // save edits once the title has loaded the data file
        ES3.Save("Is_seen_tutorial", true);
        ES3.Save("Is_seen_spark_tutorial", true);
        ES3.Save("Selected_map", map);
        ES3.Save(map + "_security_level", level);
        ES3.Save(map + "_opened_security_level", level);
        // This goes through Loading_scene as the lobby would, without ever loading the lobby.
        MoreMountains.Tools.MMSceneLoadingManager.LoadScene(map, "Loading_scene");
        UnityHost.RunUntil(() => SceneManager.GetActiveScene().name == map, 10f);
        UnityHost.Step();
        return Infinity_mode_game_manager.instance;
    }

    // The player quits through the quit button of the scene the session is in: the lobby's pause menu, else the run's pause screen.
    public static void Quit()
    {
        // A non-null Lobby_manager.instance means the session is in the lobby. Otherwise it must
        // be in a run, where GUIManager.Instance has a pause screen. In both cases the button is
        // found by the name "Quit".
        var menu = Lobby_manager.instance != null ? Lobby_manager.instance.lobby_pause_splash : MoreMountains.TopDownEngine.GUIManager.Instance.PauseScreen;
        menu.transform.Find("Quit").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
    }

    // A talk zone of the lobby as the player uses it: once he can move (no panel, cut or talk holds him), walk into it and press
    // Interact; then frames until what it opens shows.
    public static void Talk(GameObject zone, Func<bool> opened)
    {
        UnityHost.RunUntil(() => !MoreMountains.TopDownEngine.GameManager.Instance.Paused && zone.activeInHierarchy   // a closed panel unpauses the game
            && MoreMountains.TopDownEngine.InputManager.Instance.InputDetectionActive && !PixelCrushers.DialogueSystem.DialogueManager.isConversationActive, 30f);
        // The character is placed on the zone rather than walked there.
        UnityEngine.Object.FindObjectOfType<Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter>().transform.position = zone.transform.position;
        // Two frames so the zone's trigger sees the character before Interact is pressed.
        UnityHost.Step(2);
        Tap("Player1_Interact");
        UnityHost.RunUntil(opened, 5f);
    }

    /// <summary>
    /// The button is down for one frame and up the next, so the game sees a press and a release in
    /// separate frames.
    /// </summary>
    public static void Tap(string button)
    {
        UnityHost.SetButton(button, true);
        UnityHost.Step();
        UnityHost.SetButton(button, false);
        UnityHost.Step();
    }

    public static void Tap(KeyCode key)
    {
        UnityHost.PressKey(key);
        UnityHost.Step();
        UnityHost.ReleaseKey(key);
        UnityHost.Step();
    }

    // A click on a UI button: the pointer selects it, then clicks it (a button that can't be clicked does nothing).
    public static void Press(UnityEngine.UI.Button button)
    {
        // A button that can't be clicked is neither selected nor clicked, as with a real pointer.
        if (!button.IsInteractable()) return;
        button.Select();
        button.onClick.Invoke();
    }

    // The lobby's map selector as the player uses it: the zone by the gate opens the map panel; then the map's button and,
    // given a level, that security level's button. The panel's start button is left to the caller.
    public static Combat_setting_manager ChooseMap(string map, int level = 0)
    {
        var c = Combat_setting_manager.instance;
        Talk(c.map_selector, () => c.map_select_panel.activeSelf);
        // First throws if no map button has this name, for example when --map names an unknown
        // map.
        Press(c.map_buttons.First(b => b.GetComponent<Select_map_button>().map_name == map));
        // Security buttons are indexed by the level itself, so level must be below
        // security_buttons.Length. Level 0 skips this step.
        if (level > 0) Press(Security_ui_manager.instance.security_buttons[level].GetComponent<UnityEngine.UI.Button>());
        return c;
    }

    public static int Play(string dataPath, Action<string> print, bool verbose = false, string map = "Parasol")
    {
        var title = BootTitle(dataPath, print);
        print($"{T} title shown: language {ES3.Load<string>("Language")}, sessions played {ES3.Load<int>("Player_total_session_count")}, tutorial seen {ES3.Load<bool>("Is_seen_tutorial")}");
        print($"{T} press Start");
        // If the tutorial was seen, Start leads to the lobby. If not, it goes straight into
        // Parasol.
        if (ES3.Load<bool>("Is_seen_tutorial"))
        {
            PressStart(title, "Lobby_scene");           // the tutorial was seen: the lobby, then the map selector by the gate
            print($"{T} lobby: weapon {ES3.Load<string>("Equip_weapon")}, playlist {DarkTonic.MasterAudio.MasterAudio.CurrentPlaylistName}");
            UnityHost.Run(1f);
            // This only reports the cut. ChooseMap's Talk waits until it no longer holds the
            // player.
            if (Lobby_manager.instance.fakeEndingCut.activeSelf) print($"{T} lobby: the fake ending's cut plays; the player waits for it to end");
            // A stored level of 0 or less becomes 1.
            int level = Math.Max(1, ES3.Load<int>(map + "_opened_security_level"));
            var c = ChooseMap(map, level);
            print($"{T} map selector: map panel open {c.map_select_panel.activeSelf}, levels Parasol {c.parasol_level_text.text} Spark {c.spark_level_text.text} Lormevan {c.lormevan_level_text.text}, weapon {c.selected_weapon_image.sprite?.name}, avatar {c.selected_avatar_image.sprite?.name}");
            print($"{T} map selector: clicked {map} and level {level}: map {Infinity_mode_data_manager.Instance.selected_map}, level {Infinity_mode_data_manager.Instance.Get_selecte_map_current_security_level()}, \"{c.center_level_text.text}\"; click start");
            Press(c.start_btn);
            // The timeout is longer here because Loading_scene runs before the map.
            UnityHost.RunUntil(() => SceneManager.GetActiveScene().name == map, 20f);
            UnityHost.Step();
            // If the map hasn't loaded within the wait, the session quits from the lobby and
            // fails.
            if (SceneManager.GetActiveScene().name != map) { print($"{T} lobby: {map} is not open yet, the run does not start"); Quit(); return 1; }
        }
        else PressStart(title, "Parasol");
        print($"{T} sessions played {ES3.Load<int>("Player_total_session_count")}");
        // With Choose, rewards are taken and play goes on past level-ups.
        var watch = new Watcher(print) { Choose = true };
        // The limit is 300 seconds of real time, not game time.
        watch.Play(300f);
        watch.Summary();
        if (watch.GameOver)
        {
            print($"{T} press a key");
            // Space is held until the lobby is active and only released after that.
            UnityHost.PressKey(KeyCode.Space);
            UnityHost.RunUntil(() => SceneManager.GetActiveScene().name == "Lobby_scene", 10f);
            UnityHost.ReleaseKey(KeyCode.Space);
            UnityHost.Run(1f);
            print($"{T} lobby: coins {ES3.Load<int>("Ethereum")}, back-up save {(ES3.FileExists("Back_up.es3") ? "written" : "missing")}");
        }
        print($"{T} quit: the quit button");
        Quit();
        // One frame so the quit button's handlers run before the cloud save is read.
        UnityHost.Step();
        // A null result means no cloud save was written under that name.
        var cloud = Steamworks.SteamLocalStore.FileText(Steam_complete_manager.save_file_name);
        print($"{T} quit: cloud save {(cloud != null ? "written (" + cloud.Length + " chars)" : "not written")}, application quit {(UnityHost.QuitRequested ? "done" : "pending")}");
        print($"game exceptions: {UnityHost.Exceptions.Count}" + (verbose || UnityHost.Exceptions.Count == 0 ? "" : " (run with -v to list them)"));
        if (verbose)
        {
            var seen = new System.Collections.Generic.HashSet<string>();
            foreach (var e in UnityHost.Exceptions)
            {
                var lines = (e.StackTrace ?? "").Split('\n');
                // At most four stack lines are printed per exception.
                if (seen.Add(e.GetType().Name + lines[0])) print("exception: " + e.GetType().Name + ": " + e.Message + "\n" + string.Join("\n", lines, 0, Math.Min(4, lines.Length)));
            }
        }
        // The session succeeds only if an enemy was hit, both an addon and an upgrade were taken,
        // and the session ended in the lobby.
        return watch.Hits > 0 && watch.AddonTaken != null && watch.UpgradeTaken != null && SceneManager.GetActiveScene().name == "Lobby_scene" ? 0 : 1;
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
    public bool Choose;             // take the rewards offered through their buttons (an addon first, then a weapon upgrade) and play on
    public float FightBossFor = 8f; // with Choose: seconds of fighting after the first boss shows, then the player gives up (the run ends)
    public bool GameOver, Stuck;
    public float DamageToEnemies;
    /// <summary>
    /// This holds only the enemies active in the last frame. A pooled enemy that is disabled and
    /// enabled again counts as a new spawn.
    /// </summary>
    readonly System.Collections.Generic.HashSet<object> seenEnemies = new System.Collections.Generic.HashSet<object>();
    readonly System.Collections.Generic.HashSet<string> seenSources = new System.Collections.Generic.HashSet<string>();
    public string AddonTaken, UpgradeTaken;
    /// <summary>
    /// Once an addon from the liked list is taken, this stays true and addons are no longer sought.
    /// </summary>
    bool addonActs;

    public Watcher(Action<string> print)
    {
        this.print = print;
        // Events are received from construction on.
        MoreMountains.Tools.MMEventManager.AddListener<MoreMountains.TopDownEngine.MMDamageTakenEvent>(this);
        MoreMountains.Tools.MMEventManager.AddListener<MoreMountains.TopDownEngine.MMLifeCycleEvent>(this);
    }

    static string T { get { return $"[{Time.time,6:0.00}s]"; } }

    public void OnMMEvent(MoreMountains.TopDownEngine.MMDamageTakenEvent e)
    {
        if (e.AffectedCharacter == null) return;   // a projectile's own health (each hit costs it one)
        if (e.AffectedCharacter.CharacterType == MoreMountains.TopDownEngine.Character.CharacterTypes.Player)
        {
            PlayerHits++;
            print($"{T} player hit by {Name(e.Instigator)}: -{e.DamageCaused} → {e.CurrentHealth} HP");
            return;
        }
        Hits++; DamageToEnemies += e.DamageCaused;
        // The source is cut at the first '(' or '-'. "Bolt-2 (Clone)" becomes "Bolt".
        string source = Name(e.Instigator).Split('(', '-')[0].Trim();
        // The first three hits always print, and their sources are not recorded. After that, only
        // a source's first hit prints.
        if (Hits <= 3 || seenSources.Add(source)) print($"{T} hit {Name(e.AffectedCharacter.gameObject)} for {e.DamageCaused} by {source} ({e.PreviousHealth} → {e.CurrentHealth} HP)");
    }

    public void OnMMEvent(MoreMountains.TopDownEngine.MMLifeCycleEvent e)
    {
        // Only deaths of objects that carry a Character count.
        if (e.MMLifeCycleEventType != MoreMountains.TopDownEngine.MMLifeCycleEventTypes.Death || e.AffectedHealth == null || e.AffectedHealth.GetComponent<MoreMountains.TopDownEngine.Character>() == null) return;
        // The player's death is not counted as a kill.
        if (e.AffectedHealth.gameObject.CompareTag("Player")) { print($"{T} player died"); return; }
        Kills++;
        print($"{T} killed {Name(e.AffectedHealth.gameObject)} (kills {Kills})");
    }

    /// <summary>
    /// Unity's == also treats a destroyed GameObject as null.
    /// </summary>
    static string Name(GameObject g) { return g == null ? "?" : g.name; }

    // Plays until StopWhen, the player's death, or maxSeconds of real time; without Choose, also until the first level-up's rewards show.
    public void Play(float maxSeconds)
    {
        var gm = Infinity_mode_game_manager.instance;
        var player = Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance;
        print($"{T} run: map {gm.selected_map}, security level {gm.security_level_at_start}, encounter {gm.spawn_waves_name}, player {player.selected_avatar} {player._health.CurrentHealth} HP with {player.GetComponent<MoreMountains.TopDownEngine.CharacterHandleWeapon>().CurrentWeapon?.name}");
        // These are baselines, so only changes are printed and exceptions from before the run are
        // not reported.
        int wave = -1, level = gm.current_level, errors = UnityHost.Exceptions.Count; float exp = gm.current_exp; var state = gm.state;
        // end uses unscaled time so paused reward screens still count against maxSeconds. bossAt
        // uses scaled time, and -1 means no boss has shown yet.
        float end = Time.unscaledTime + maxSeconds, bossAt = -1;
        bool fight = true;
        // gm turns null once the run's manager is destroyed, for example on a scene change.
        while (Time.unscaledTime < end && gm != null && (StopWhen == null || !StopWhen()))
        {
            // Without Choose, play stops as soon as the game is over. With Choose, frames run
            // until the death screen asks for a key.
            if (gm.state == Combat_state.Game_over && !Choose) break;
            // fight is turned off at most once and never turned back on.
            if (fight && (gm.state == Combat_state.Game_over || bossAt >= 0 && Time.time > bossAt + FightBossFor)) { fight = false; print($"{T} the player stops fighting and walks into the enemies"); }
            UnityHost.SetButton("Player1_Shoot", Shoot && fight);
            Dorsatra.Roguelike.Enemy_info near = null; float best = float.MaxValue;
            var now = new System.Collections.Generic.HashSet<object>();
            foreach (var e in gm.active_enemies)
            {
                if (e == null || !e.gameObject.activeInHierarchy) continue;
                now.Add(e);
                if (!seenEnemies.Contains(e))
                {
                    Spawned++;
                    if (Spawned <= 5 || e.type == Dorsatra.Roguelike.Enemy_tag.Boss) print($"{T} wave {gm.wave_num + 1}: spawned {e.name} ({e.info?.F_name}, {e.health.CurrentHealth} HP) at {e.transform.position}");
                    if (e.type == Dorsatra.Roguelike.Enemy_tag.Boss && bossAt < 0) bossAt = Time.time;
                }
                // Squared distances order the enemies the same way as real distances, with no
                // square root.
                float d = (e.transform.position - player.transform.position).sqrMagnitude;
                if (d < best) { best = d; near = e; }
            }
            seenEnemies.Clear(); seenEnemies.UnionWith(now);
            if (near != null && Camera.main != null) UnityHost.SetMousePosition(Camera.main.WorldToScreenPoint(near.transform.position));
            // aim at the nearest enemy; step away from it when it comes close, else walk a slow square; having given up, walk into it
            int leg = (int)(Time.time / 1.5f) % 4;
            // A squared distance below 4 means the enemy is within 2 units. -1 turns "away from
            // the enemy" into "toward it".
            var move = near != null && (best < 4f || !fight) ? (Vector2)(player.transform.position - near.transform.position).normalized * (fight ? 1 : -1)
                : new Vector2(leg == 0 ? 1 : leg == 2 ? -1 : 0, leg == 1 ? 1 : leg == 3 ? -1 : 0);
            if (gm.state == Combat_state.Game_over || (!fight && near == null)) move = Vector2.zero;
            UnityHost.SetAxis("Player1_Horizontal", move.x);
            UnityHost.SetAxis("Player1_Vertical", move.y);
            UnityHost.Step();
            // If several exceptions arrive in one frame, only the newest is printed.
            if (UnityHost.Exceptions.Count != errors) { errors = UnityHost.Exceptions.Count; print($"{T} game exception: {UnityHost.Exceptions[errors - 1].GetType().Name} in {UnityHost.Exceptions[errors - 1].TargetSite?.DeclaringType?.Name}.{UnityHost.Exceptions[errors - 1].TargetSite?.Name}"); }
            if (gm.wave_num != wave) { wave = gm.wave_num; print($"{T} wave {wave + 1} ({gm.current_wave?.F_name}) starts"); }
            if (gm.current_exp != exp) { exp = gm.current_exp; if (!Choose) print($"{T} experience {exp}/{gm.goal_exp}"); }
            if (gm.current_level != level) { level = gm.current_level; print($"{T} level up → {level}"); }
            if (gm.state != state)
            {
                state = gm.state;
                print($"{T} combat state: {state}");
            }
            // A reward screen counts only when its canvas shows and at least one button is active.
            // That guarantees TakeReward a non-empty offer.
            if (gm.reward_button != null && gm.reward_button.Length > 0 && gm.reward_canvas.activeSelf && Array.Exists(gm.reward_button, b => b.activeSelf))
            {
                if (!Choose)
                {
                    foreach (var b in gm.reward_button)
                        if (b.activeSelf) { var r = b.GetComponent<Reward_select_button>(); print($"{T}   reward offered: {r.current_reward} — {r.title_text.text} [{r.tag_text.text}]"); }
                    // Without Choose, play ends on the first reward screen and leaves it open.
                    break;
                }
                TakeReward(gm);
            }
            if (Choose) TakePanels(gm);
            if (Stuck) break;
            // The assignment keeps GameOver at the latest state on every pass.
            if (GameOver = gm.state == Combat_state.Game_over)
            {
                var press = MoreMountains.TopDownEngine.GUIManager.Instance.DeathScreen.transform.Find("Press_any_key_text");
                if (press.gameObject.activeSelf) { print($"{T} game over screen: \"press any key\""); break; }
            }
        }
        // Input is cleared so held shoot and axis values don't carry into what follows.
        UnityHost.ClearInput();
    }

    // The level-up screen: an addon first, then a weapon upgrade; the reroll button when the one wanted is not offered.
    void TakeReward(Infinity_mode_game_manager gm)
    {
        UnityHost.Step(2);   // the screen shows before the player clicks
        var offered = Array.FindAll(gm.reward_button, b => b.activeSelf);
        foreach (var b in offered) { var r = b.GetComponent<Reward_select_button>(); print($"{T}   reward offered: {r.current_reward} — {r.title_text.text}"); }
        // an addon of an element whose addons act as the player attacks, a weapon upgrade, a reroll for them, else the first offer
        var liked = new[] { Addon_type.Bolt, Addon_type.Poison, Addon_type.Critical };
        Func<GameObject, Dorsatra.Roguelike.Level.Reward_type> type = b => b.GetComponent<Reward_select_button>().current_reward;
        // The cast is only reached for Add_on offers, because && stops first. It expects their
        // first reward to be a Reward_addon.
        var pick = addonActs ? null : Array.Find(offered, b => type(b) == Dorsatra.Roguelike.Level.Reward_type.Add_on
            && Array.IndexOf(liked, ((Reward_addon)b.GetComponent<Reward_select_button>().rewards[0]).addon_item_type) >= 0);
        // An upgrade is sought only while none has been taken.
        if (UpgradeTaken == null) pick = pick ?? Array.Find(offered, b => type(b) == Dorsatra.Roguelike.Level.Reward_type.Black_smith);
        // After a reroll nothing is clicked. The next frame's pass sees the new offers.
        if (pick == null && gm.reroll_count > 0 && !(addonActs && UpgradeTaken != null)) { print($"{T}   reroll ({gm.reroll_count} left)"); Click(gm.main_addon_reroll_btn.onClick.Invoke); return; }
        pick = pick ?? offered[0];
        print($"{T}   click: {pick.GetComponent<Reward_select_button>().current_reward} — {pick.GetComponent<Reward_select_button>().title_text.text}");
        Click(pick.GetComponent<UnityEngine.UI.Button>().onClick.Invoke);
    }

    // The hacker's dialogue, the addon connector and the weapon upgrader, as they open.
    void TakePanels(Infinity_mode_game_manager gm)
    {
        if (gm.state == Combat_state.Select_reward && PixelCrushers.DialogueSystem.DialogueManager.isConversationActive)
        {
            print($"{T}   dialogue \"{PixelCrushers.DialogueSystem.DialogueManager.lastConversationStarted}\" read through");
            PixelCrushers.DialogueSystem.DialogueManager.StopConversation();
        }
        var am = Addon_manager.instance;
        if (am.addon_connector_ui.activeSelf)
        {
            var connector = am.addon_connector_ui.GetComponent<Addon_connector_ui>();
            var ids = connector.addon_button_scripts.ConvertAll(b => b.current_addon_id);
            print($"{T}   addon connector ({connector.current_selected_addon_item_type}) offers {string.Join(", ", ids)}");
            // addons that act in combat as the player attacks first (a reroll if none is offered), then the elements' core lines
            string[] liked = { "ABO_011", "APO_021", "ACR_011", "ACR_021", "AIC_021" };
            // The connector is rerolled at most once each time it opens.
            if (!addonActs && !ids.Any(liked.Contains) && gm.reroll_count > 0)
            {
                Click(connector.reroll_btn.onClick.Invoke);
                // The offers are read again so the choice is made from the rerolled ones.
                ids = connector.addon_button_scripts.ConvertAll(b => b.current_addon_id);
                print($"{T}   reroll: the connector offers {string.Join(", ", ids)}");
            }
            // Liked ids are tried in the list's order. Otherwise an id qualifies if index 4 is
            // '0', index 5 is '1' to '5', index 6 is '1' and it doesn't start with "ADR";
            // "XYZ_031" qualifies. Ids must have at least seven characters, and ids[0] needs a
            // non-empty offer.
            var choice = liked.FirstOrDefault(ids.Contains) ?? ids.FirstOrDefault(id => id[4] == '0' && id[5] >= '1' && id[5] <= '5' && id[6] == '1' && !id.StartsWith("ADR")) ?? ids[0];
            // The same index is used for addon_ui_buttons, so both lists must be in the same
            // order.
            int i = ids.IndexOf(choice);
            AddonTaken = choice; addonActs |= liked.Contains(choice);
            connector.addon_ui_buttons[i].Select();
            Click(connector.addon_ui_buttons[i].onClick.Invoke);
            Click(connector.final_selsect_button.onClick.Invoke);
            if (AddonTaken.EndsWith("7")) Click(connector.change_accept_button.onClick.Invoke);  // a skill addon asks to confirm the swap
            // If the connector still shows, Stuck ends Play's loop.
            if (connector.gameObject.activeSelf) { print($"{T}   the addon connector stays open"); Stuck = true; return; }
            print($"{T}   addon chosen: {AddonTaken} ({Infinity_mode_data_manager.Instance.Get_localized_text("Addon_name_DT", AddonTaken)}), active addons: {string.Join(", ", am.current_activate_addons_ids_list)}");
        }
        if (am.weaponUpgrade_connector_ui.activeSelf)
        {
            var ui = am.weaponUpgrade_connector_ui.GetComponent<Weapon_upgrader_ui>();
            var ids = ui.weapon_upgrade_button_scripts.ConvertAll(b => b.current_popup_upgrade_id);
            print($"{T}   weapon upgrader offers {string.Join(", ", ids)}");
            string[] liked = { "WGU_011", "WGU_041", "WGU_021" };   // the shotgun and the gatling first
            // This takes the first offered node, in offer order, whose id is in the list. If none
            // is, FindIndex gives -1 and node 0 is taken.
            var node = ui.weapon_upgrade_button_scripts[Math.Max(0, ids.FindIndex(liked.Contains))];
            UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(node.gameObject);
            Click(node.GetComponent<UnityEngine.UI.Button>().onClick.Invoke);
            UnityHost.Run(ui.wait_input_time + 0.1f);   // the panel takes no input for a moment after it opens
            // The selection is read only after the wait, once the click has been taken.
            UpgradeTaken = ui.current_selected_upgrade_id;
            Click(ui.Click_select_button);
            if (ui.gameObject.activeSelf) { print($"{T}   the weapon upgrader stays open"); Stuck = true; return; }
            print($"{T}   weapon upgrade chosen: {UpgradeTaken} ({Infinity_mode_data_manager.Instance.Get_localized_text("Weapon_upgradeName_DT", UpgradeTaken)})");
        }
    }

    // A click; what its listeners throw is logged as Unity logs it, and the game goes on.
    static void Click(Action click)
    {
        // A throwing listener doesn't end the session. Play's loop reports the exception when it
        // sees the count change.
        try { click(); }
        catch (Exception e) { UnityHost.Exceptions.Add(e); }
    }

    public void Summary()
    {
        var gm = Infinity_mode_game_manager.instance;
        var meter = UnityEngine.Object.FindObjectOfType<Damage_meter_manager>();
        // After a scene change gm can be null, and the damage meter may be missing.
        print($"summary: {Spawned} enemies spawned, {Hits} hits ({DamageToEnemies} damage), {Kills} kills (damage meter counts {meter?.kill_count}), player hit {PlayerHits} times, level {gm?.current_level}, exp {gm?.current_exp}, addon {AddonTaken ?? "none"}, weapon upgrade {UpgradeTaken ?? "none"}");
    }
}
