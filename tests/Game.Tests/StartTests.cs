/*
 * Boots the title into a per-test temporary save folder and drives it as a player would: pressing
 * Start, entering the Parasol run, and letting a Watcher play until its StopWhen holds or its time
 * limit runs out. The tests check the save keys written along the way, the spawned waves and kill
 * count, death and clear outcomes, and the scene each path loads. Dispose resets the host and the
 * static language, login and save-name fields, so the next test starts from a fresh game.
 */
using System;
using System.IO;
using System.Linq;
using Dorsatra.Roguelike;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.TopDownEngine;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The start, the title and the run loop, through the example's scenes (example/Scenes.cs).
public class StartTests : IDisposable
{
    /// <summary>
    /// xUnit makes a new instance for each test, so each test gets its own folder, created by the
    /// constructor and removed in Dispose.
    /// </summary>
    readonly string dataPath = Path.Combine(Path.GetTempPath(), "start_tests_" + Guid.NewGuid().ToString("N"));

    public StartTests() { Directory.CreateDirectory(dataPath); }
    public void Dispose()
    {
        UnityHost.Reset();
        Settings_static_data.lang = ""; Steam_complete_manager.is_logined = false; Steam_complete_manager.save_file_name = "";
        // A folder that cannot be deleted is left behind rather than failing the test.
        try { Directory.Delete(dataPath, true); } catch (IOException) { }
    }

    /// <summary>
    /// Starts the run on Parasol and returns a watcher with no per-step action; callers set
    /// StopWhen and then call Play.
    /// </summary>
    static Watcher EnterRun(Infinite_title_manager title)
    {
        Session.PressStart(title, "Parasol");
        return new Watcher(s => { });
    }

    [Fact]
    public void Start_goes_from_the_title_into_the_Parasol_run_where_a_shot_enemy_takes_damage()
    {
        var title = Session.BootTitle(dataPath);
        var watch = EnterRun(title);
        // Play stops as soon as a hit lands, or after 30 seconds. The run must then be on Parasol
        // with a living player and at least one hit.
        watch.StopWhen = () => watch.Hits > 0;
        watch.Play(30f);

        Assert.Equal("Parasol", SceneManager.GetActiveScene().name);
        var player = TopDown_custom_myCharacter.instance;
        Assert.NotNull(player);
        Assert.True(player._health.CurrentHealth > 0);
        Assert.True(watch.Hits > 0);
        Assert.Empty(UnityHost.Exceptions);
    }

    // ---- title ----

    [Fact]
    public void Title_start_up_checks_the_save_data_and_opens_the_menu_whose_start_opens_the_start_panel()
    {
        var title = Session.BootTitle(dataPath);

        Assert.True(title.titleScreen.activeSelf);
        // A fresh save must hold these defaults: no sessions, Parasol selected, the Gauntlet
        // equipped and the tutorial unseen.
        Assert.Equal(0, ES3.Load<int>("Player_total_session_count"));
        Assert.Equal("Parasol", ES3.Load<string>("Selected_map"));
        Assert.Equal("Gauntlet", ES3.Load<string>("Equip_weapon"));
        Assert.False(ES3.Load<bool>("Is_seen_tutorial"));
        Assert.Equal("Title_playlist", DarkTonic.MasterAudio.MasterAudio.CurrentPlaylistName);

        // Start opens the start panel; its back closes it and the pointer is on Start again
        title.start_btn.onClick.Invoke();
        Assert.True(title.game_start_panel.activeSelf);
        // Back must close the panel and hand the selection back to Start, so pad or keyboard
        // navigation continues from it.
        LobbyWorld.Click(title.game_start_panel.transform.Find("Back"));
        Assert.False(title.game_start_panel.activeSelf);
        Assert.Same(title.start_btn.gameObject, UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject);
        Assert.Empty(UnityHost.Exceptions);
    }

    [Fact]
    public void Start_counts_the_session_and_loads_Parasol_first_then_the_lobby_once_the_tutorial_is_seen()
    {
        var title = Session.BootTitle(dataPath);
        // The first session goes to Parasol because the tutorial is unseen; four seconds into the
        // run, it is marked seen.
        Session.PressStart(title, "Parasol");
        Assert.Equal("Parasol", SceneManager.GetActiveScene().name);
        Assert.Equal(1, ES3.Load<int>("Player_total_session_count"));
        UnityHost.Run(4f); // the run's start marks the tutorial as seen

        // Booting again on the same folder counts as the next session. The tutorial flag now sends
        // Start to the lobby, and the count reaches 2.
        title = Session.BootTitle(dataPath); // the next session, same save folder
        Assert.True(ES3.Load<bool>("Is_seen_tutorial"));
        Session.PressStart(title, "Lobby_scene");
        Assert.Equal("Lobby_scene", SceneManager.GetActiveScene().name);
        Assert.Equal(2, ES3.Load<int>("Player_total_session_count"));
    }

    [Fact]
    public void Start_on_a_save_lost_after_the_title_opened_makes_a_fresh_one_first()
    {
        var title = Session.BootTitle(dataPath);
        // Deleting the save file after boot removes its keys. Start must still write a fresh save
        // and count this as the first session.
        ES3.DeleteFile("SaveFile.es3");
        Assert.False(ES3.KeyExists("Player_total_session_count"));

        Session.PressStart(title, "Parasol");

        Assert.Equal(1, ES3.Load<int>("Player_total_session_count"));
        Assert.Equal("Parasol", SceneManager.GetActiveScene().name);
        Assert.Empty(UnityHost.Exceptions);
    }

    // ---- run loop ----

    [Fact]
    public void Parasol_run_spawns_the_waves_the_data_names_and_counts_kills()
    {
        var watch = EnterRun(Session.BootTitle(dataPath));
        var gm = Infinity_mode_game_manager.instance;
        var spawnedIds = new System.Collections.Generic.HashSet<string>();
        // Ids are gathered at every check, because killed enemies may leave the active list before
        // the run stops.
        watch.StopWhen = () => { foreach (var e in gm.active_enemies) spawnedIds.Add(e.enemy_id); return watch.Kills >= 3; };
        watch.Play(40f);

        var encounter = C_Encounter_DT.GetEntity(gm.spawn_waves_name);
        Assert.Equal(encounter.F_dt_spawn_waves.F_dt_waves[0].F_name, gm.current_wave.F_name);
        // Each enemy of the encounter's set must have its own pool under the manager, named with
        // the enemy's name plus "_pool".
        foreach (var enemy in encounter.F_dt_enemy_set.F_dt_enemies) Assert.NotNull(gm.transform.Find(enemy.F_name + "_pool"));
        // The enemy names of the current wave's spawn entries; every gathered id must be one of
        // them.
        var named = gm.current_wave.F_h_spawn_enemies.Keys.Cast<string>().Select(k => C_Spawn_DT.GetEntity(k).F_dt_enemy.F_name).ToList();
        Assert.NotEmpty(spawnedIds);
        Assert.All(spawnedIds, id => Assert.Contains(id, named));
        Assert.True(watch.Kills >= 3);
        // The watcher's kill count must match the damage meter, and the run must have gained
        // experience or a level.
        Assert.Equal(watch.Kills, UnityEngine.Object.FindObjectOfType<Damage_meter_manager>().kill_count);
        Assert.True(gm.current_exp > 0 || gm.current_level > 1);
    }

    [Fact]
    public void A_saved_security_level_above_the_cap_is_brought_back_to_15_when_the_run_starts()
    {
        var title = Session.BootTitle(dataPath);
        // A saved level of 40 is above the cap; at run start, both the level and the opened level
        // are expected to be 15.
        ES3.Save("Parasol_security_level", 40);
        EnterRun(title);

        Assert.Equal(15, Infinity_mode_game_manager.instance.security_level_at_start);
        Assert.Equal(15, ES3.Load<int>("Parasol_security_level"));
        Assert.Equal(15, ES3.Load<int>("Parasol_opened_security_level"));
    }

    [Fact]
    public void Player_death_ends_the_run_in_game_over_and_any_key_goes_to_the_lobby()
    {
        EnterRun(Session.BootTitle(dataPath));
        var gm = Infinity_mode_game_manager.instance;
        var player = TopDown_custom_myCharacter.instance;
        // Waits until the start freeze ends and an enemy exists, so the killing blow can name that
        // enemy as its source.
        UnityHost.RunUntil(() => player.ConditionState.CurrentState == CharacterStates.CharacterConditions.Normal && gm.active_enemies.Count > 0, 10f);

        player._health.Damage(10000, gm.active_enemies[0].gameObject, 0f, 0f, Vector3.zero, false);
        UnityHost.Step();
        Assert.Equal(Combat_state.Game_over, gm.state);

        // After seven seconds the press-any-key text must be showing. Space then loads the lobby,
        // and a backup save file must exist.
        UnityHost.Run(7f);
        Assert.Empty(UnityHost.Exceptions);
        Assert.True(GUIManager.Instance.DeathScreen.transform.Find("Press_any_key_text").gameObject.activeSelf);
        UnityHost.PressKey(KeyCode.Space);
        UnityHost.RunUntil(() => SceneManager.GetActiveScene().name == "Lobby_scene", 5f);
        Assert.Equal("Lobby_scene", SceneManager.GetActiveScene().name);
        Assert.True(ES3.FileExists("Back_up.es3"));
    }

    [Fact]
    public void Killing_the_last_boss_clears_the_map_and_opens_the_next_security_level()
    {
        var title = Session.BootTitle(dataPath);
        // These data entities are shared across tests, so the originals are kept and restored in
        // finally, even when an assert fails.
        var encounter = C_Encounter_DT.GetEntity("NewWave_final_00");
        var waves = encounter.F_dt_spawn_waves; var set = encounter.F_dt_enemy_set;
        var first = C_Wave_template_DT.GetEntity("Wave_01"); var duration = first.F_f_wave_duration;
        try
        {
            // a short encounter the data holds: one normal wave, then the boss wave
            encounter.F_dt_spawn_waves = C_Spawn_waves_DT.GetEntity("Boss_waves");
            encounter.F_dt_enemy_set = C_Enemy_set_DT.GetEntity("Boss_set");
            // A 5-second first wave brings on the boss wave quickly.
            first.F_f_wave_duration = 5f;
            var watch = EnterRun(title);
            var gm = Infinity_mode_game_manager.instance;
            Assert.Equal(1, ES3.Load<int>("Parasol_opened_security_level"));
            watch.Shoot = false; // no kills, so no level-up screen before the boss
            watch.StopWhen = () => gm.active_enemies.Any(e => e.type == Enemy_tag.Boss && e.gameObject.activeInHierarchy);
            watch.Play(120f);
            var boss = gm.active_enemies.First(e => e.type == Enemy_tag.Boss);
            // Five seconds after the boss appears, one 100000-damage blow from the player must
            // clear the map.
            UnityHost.Run(5f);
            boss.health.Damage(100000, TopDown_custom_myCharacter.instance.gameObject, 0f, 0f, Vector3.zero, false);
            UnityHost.RunUntil(() => gm.state == Combat_state.Game_clear, 10f);
            Assert.Equal(Combat_state.Game_clear, gm.state);
            // Fifteen seconds after the clear, the clear panel must be open and both Parasol
            // levels raised from 1 to 2.
            UnityHost.Run(15f);
            Assert.Equal(2, ES3.Load<int>("Parasol_opened_security_level"));
            Assert.Equal(2, ES3.Load<int>("Parasol_security_level"));
            Assert.True(gm.clear_panel.activeSelf);
            Assert.Empty(UnityHost.Exceptions);
            UnityHost.PressKey(KeyCode.Space); // back to the lobby (its scene is the lobby tests'; here it loads empty)
            UnityHost.RunUntil(() => SceneManager.GetActiveScene().name == "Lobby_scene", 5f);
            Assert.Equal("Lobby_scene", SceneManager.GetActiveScene().name);
        }
        finally { encounter.F_dt_spawn_waves = waves; encounter.F_dt_enemy_set = set; first.F_f_wave_duration = duration; }
    }
}
