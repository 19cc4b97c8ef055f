/*
 * Full-run tests on Spark and Lormevan. PlayUntilKills plays until a number of kills and records
 * where each enemy first appeared. AssertWaveAndKills checks those enemies against the current
 * wave's roster, the kill counter and the experience gained. Each map then ends in game over,
 * either through its core falling or through the player's death, and AnyKeyToLobby returns to the
 * lobby. ClearsToTheNextLevel kills a last-wave boss and checks the saved security levels. A last
 * test checks the viewport test on positions either side of the camera.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dorsatra.Roguelike;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.TopDownEngine;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The run loop on the Spark and Lormevan maps of the example, entered as the lobby's Game_start loads them.
public class MapTests
{
    // Plays until `kills` enemies died; returns where each enemy was first seen and the ids spawned.
    static Dictionary<Enemy_info, Vector3> PlayUntilKills(Infinity_mode_game_manager gm, Watcher watch, int kills)
    {
        // StopWhen runs on every poll, so it doubles as the sampler. Each enemy's position is kept
        // only at first sight, and null entries are skipped. Dead enemies stay in the dictionary
        // after leaving active_enemies.
        var firstSeen = new Dictionary<Enemy_info, Vector3>();
        watch.StopWhen = () =>
        {
            foreach (var e in gm.active_enemies) if (e != null && !firstSeen.ContainsKey(e)) firstSeen[e] = e.transform.position;
            return watch.Kills >= kills;
        };
        watch.Play(40f);
        return firstSeen;
    }

    static void AssertWaveAndKills(Infinity_mode_game_manager gm, Watcher watch, Dictionary<Enemy_info, Vector3> seen)
    {
        var encounter = C_Encounter_DT.GetEntity(gm.spawn_waves_name);
        // Three kills must happen while the encounter's first wave is still running.
        Assert.Equal(encounter.F_dt_spawn_waves.F_dt_waves[0].F_name, gm.current_wave.F_name);
        // The wave's spawn keys name C_Spawn_DT rows, which are resolved to enemy names. Every
        // enemy seen must carry one of those ids.
        var named = gm.current_wave.F_h_spawn_enemies.Keys.Cast<string>().Select(k => C_Spawn_DT.GetEntity(k).F_dt_enemy.F_name).ToList();
        Assert.NotEmpty(seen);
        Assert.All(seen.Keys, e => Assert.Contains(e.enemy_id, named));
        Assert.True(watch.Kills >= 3);
        // The Watcher's kill count must match the in-game damage meter.
        Assert.Equal(watch.Kills, UnityEngine.Object.FindObjectOfType<Damage_meter_manager>().kill_count);
        // each kill drops its experience orb (Destroy_enemy), which the player picks up
        Assert.True(UnityEngine.Object.FindObjectsOfType<Exp_currency>().Length > 0 || gm.current_exp > 0 || gm.current_level > 1);
        // Orbs may still be on the ground, so the test gives the player up to 10 s to collect
        // experience.
        UnityHost.RunUntil(() => gm.current_exp > 0 || gm.current_level > 1, 10f);
        Assert.True(gm.current_exp > 0 || gm.current_level > 1);
    }

    static void AnyKeyToLobby()
    {
        // Space is held until the lobby scene is active and only then released, so the press is
        // not carried into the lobby.
        UnityHost.PressKey(KeyCode.Space);
        UnityHost.RunUntil(() => SceneManager.GetActiveScene().name == "Lobby_scene", 5f);
        UnityHost.ReleaseKey(KeyCode.Space);
        Assert.Equal("Lobby_scene", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void Spark_spawns_the_data_waves_at_its_open_gates_counts_kills_and_losing_the_core_ends_the_run()
    {
        var gm = Assert.IsType<Defense_map_game_manager>(MapWorld.Enter("Spark"));
        var watch = new Watcher(s => { });
        var seen = PlayUntilKills(gm, watch, 3);

        AssertWaveAndKills(gm, watch, seen);
        var gates = new[] { gm.up_spawn_area, gm.down_spawn_area, gm.left_spawn_area, gm.right_spawn_area };
        // The gate's own z is used, so only the enemy's x and y are tested against each gate's
        // bounds.
        Assert.All(seen.Values, at => Assert.Contains(gates, g => g.bounds.Contains(new Vector3(at.x, at.y, g.bounds.center.z))));
        Assert.Empty(UnityHost.Exceptions);

        // the map's rule: the core falls → the run is over, the player goes down with it
        var core = UnityEngine.Object.FindObjectOfType<Defense_core>();
        Assert.Equal(200, core.health.MaximumHealth);
        // 10000 damage is far above the core's 200 maximum health, so one hit is fatal.
        core.health.Damage(10000, gm.active_enemies[0].gameObject, 0f, 0f, Vector3.zero, false);
        UnityHost.Step();
        Assert.Equal(Combat_state.Game_over, gm.state);
        var player = TopDown_custom_myCharacter.instance;
        UnityHost.RunUntil(() => player.ConditionState.CurrentState == CharacterStates.CharacterConditions.Dead, 10f);
        Assert.Equal(CharacterStates.CharacterConditions.Dead, player.ConditionState.CurrentState);
        // The 8 s wait outlasts the slow-time phase of the core's fall before the time scale and
        // the death-screen prompt are checked.
        UnityHost.Run(8f);
        Assert.Equal(1f, Time.timeScale);                   // the core's fall plays in slow time, then time runs again
        Assert.True(GUIManager.Instance.DeathScreen.transform.Find("Press_any_key_text").gameObject.activeSelf);
        Assert.Empty(UnityHost.Exceptions);
        AnyKeyToLobby();
    }

    [Fact]
    public void Lormevan_spawns_the_data_waves_counts_kills_and_player_death_ends_in_game_over()
    {
        var gm = Assert.IsType<Lormevan_map_manager>(MapWorld.Enter("Lormevan"));
        Assert.Same(gm, Lormevan_map_manager.lormevan_instance);
        var watch = new Watcher(s => { });
        var seen = PlayUntilKills(gm, watch, 3);

        AssertWaveAndKills(gm, watch, seen);
        Assert.Empty(UnityHost.Exceptions);

        // an enemy already gone from the run's list drops nothing a second time
        var gone = seen.Keys.First(e => !gm.active_enemies.Contains(e));
        int orbs = UnityEngine.Object.FindObjectsOfType<Exp_currency>().Length;
        gm.Destroy_enemy(gone);
        Assert.Equal(orbs, UnityEngine.Object.FindObjectsOfType<Exp_currency>().Length);

        var player = TopDown_custom_myCharacter.instance;
        // One lethal hit on the player, attributed to a live enemy, ends the run.
        player._health.Damage(10000, gm.active_enemies[0].gameObject, 0f, 0f, Vector3.zero, false);
        UnityHost.Step();
        Assert.Equal(Combat_state.Game_over, gm.state);
        UnityHost.Run(7f);
        Assert.Empty(UnityHost.Exceptions);
        AnyKeyToLobby();
    }

    // The encounter cut to a short wave and the map's boss wave, the last: the boss falls → map clear.
    static void ClearsToTheNextLevel(string map, string boss, Action onBoss = null, Action onClear = null)
    {
        // The boss wave uses a 5 s first wave and security level 1, and it is the last wave, so
        // the boss's fall clears the map.
        var spawned = MapWorld.BossWave(map, boss, 5f, 1, true);
        var gm = Infinity_mode_game_manager.instance;
        // Only level 1 is open before the clear. After it, both the opened level and the current
        // level are saved as 2.
        Assert.Equal(1, ES3.Load<int>(map + "_opened_security_level"));
        onBoss?.Invoke();
        // 100000 damage credited to the player kills the boss in one hit.
        spawned.GetComponent<Health>().Damage(100000, TopDown_custom_myCharacter.instance.gameObject, 0f, 0f, Vector3.zero, false);
        UnityHost.RunUntil(() => gm.state == Combat_state.Game_clear, 15f);
        Assert.Equal(Combat_state.Game_clear, gm.state);
        // The clear sequence takes a while before its prompt shows, hence the 40 s limit.
        UnityHost.RunUntil(() => gm.clear_panel.transform.Find("Press_any_key_text").gameObject.activeSelf, 40f);
        Assert.Empty(UnityHost.Exceptions);
        Assert.Equal(2, ES3.Load<int>(map + "_opened_security_level"));
        Assert.Equal(2, ES3.Load<int>(map + "_security_level"));
        Assert.True(gm.clear_panel.activeSelf);
        onClear?.Invoke();
        AnyKeyToLobby();
    }

    [Fact]
    public void Spark_clear_opens_the_next_security_level_and_goes_back_to_the_lobby()
    {
        Defense_core core = null;
        ClearsToTheNextLevel("Spark", "Bomb_lover", () =>
        {
            core = UnityEngine.Object.FindObjectOfType<Defense_core>();
            Assert.True(core.GetComponent<Animator>().GetBool("Guard"));   // while the boss is up the core is shielded
            Assert.True(core.health.ImmuneToDamage);
        }, () =>
        {
            Assert.False(core.GetComponent<Animator>().GetBool("Guard"));                       // the boss wave's guard is down again
            Assert.True(core.GetComponent<Animator>().GetInteger("Core_level") > 1);             // the core charged up on clear
            Assert.False(core.health.ImmuneToDamage);
        });
    }

    [Fact]
    public void Lormevan_clear_opens_the_next_security_level_and_goes_back_to_the_lobby()
    {
        ClearsToTheNextLevel("Lormevan", "Dark_Wizard", () => BossWorld.KillGuardians(UnityEngine.Object.FindObjectOfType<Pattern_SpawnGuardian>().gameObject));   // his shield drops
    }

    [Fact]
    public void An_enemy_right_of_the_camera_view_is_not_in_the_viewport()
    {
        var gm = TestWorld.Run();
        var enemy = new GameObject("Off_screen").transform;
        // Both positions share the same z offset, so only the 100-unit x shift decides in or out
        // of view.
        enemy.position = Camera.main.transform.position + new Vector3(100f, 0f, 10f);
        Assert.False(gm.Check_in_viewport(enemy));
        enemy.position = Camera.main.transform.position + new Vector3(0f, 0f, 10f);
        Assert.True(gm.Check_in_viewport(enemy));
    }
}
