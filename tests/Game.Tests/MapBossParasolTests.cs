using System;
using System.IO;
using System.Linq;
using Dorsatra.Roguelike;
using UnityEngine;
using Xunit;

// The run loop and bosses on Parasol: a Parasol run reaches its encounter's first boss wave and the wave spawns the map's first boss.
public class MapBossParasolTests : IDisposable
{
    /// <summary>
    /// Each test instance saves in its own folder, so runs share no save files.
    /// </summary>
    readonly string dataPath = Path.Combine(Path.GetTempPath(), "mapbossparasol_tests_" + Guid.NewGuid().ToString("N"));

    public MapBossParasolTests() { TestWorld.Reset(); Directory.CreateDirectory(dataPath); }
    public void Dispose()
    {
        UnityHost.Reset();
        // These statics outlive the test, so they are set back for the next one.
        Settings_static_data.lang = ""; Steam_complete_manager.is_logined = false; Steam_complete_manager.save_file_name = "";
        // A failed delete does not fail the test.
        try { Directory.Delete(dataPath, true); } catch (IOException) { }
    }

    [Fact]
    public void The_Parasol_encounter_boss_wave_spawns_Bunny_canon()
    {
        var cut = new[] { "Wave_01", "Wave_02" };
        // Wave data entities are shared by later tests, so their durations are kept here and put
        // back in finally.
        var durations = new float[cut.Length];
        try
        {
            var title = Session.BootTitle(dataPath);
            for (int i = 0; i < cut.Length; i++)    // the normal waves before the first boss wave, cut short
            {
                var w = C_Wave_template_DT.GetEntity(cut[i]); durations[i] = w.F_f_wave_duration; w.F_f_wave_duration = 3f;
            }
            // the Parasol scene of the example registers the boss prefabs and fences under the data's names
            Session.PressStart(title, "Parasol");
            var gm = Infinity_mode_game_manager.instance;
            // The watcher does not shoot, so no enemy dies before the boss comes.
            var watch = new Watcher(s => { });
            watch.Shoot = false;
            watch.StopWhen = () => gm.active_enemies.Any(e => e.type == Enemy_tag.Boss && e.gameObject.activeInHierarchy);
            watch.Play(60f);

            Assert.Equal("Parasol_waves", C_Encounter_DT.GetEntity(gm.spawn_waves_name).F_dt_spawn_waves.F_name);
            var spawned = gm.active_enemies.Single(e => e.type == Enemy_tag.Boss);
            Assert.Equal("Bunny_canon", spawned.enemy_id);
            // The spawned boss is the first on Parasol's boss list.
            Assert.Equal(EnemyCachingManager.bossNameLists["Parasol"][0], spawned.enemy_id);
            Assert.Equal("Wave_boss_Bunny_canon", gm.current_wave.F_name);
            Assert.Contains(spawned, gm.boss_infos);
            Assert.True(spawned.gameObject.activeInHierarchy);
            Assert.Empty(UnityHost.Exceptions);
        }
        finally
        {
            // Only durations that were read (above 0) are put back. If boot threw first, nothing
            // is touched.
            for (int i = 0; i < cut.Length; i++) if (durations[i] > 0) C_Wave_template_DT.GetEntity(cut[i]).F_f_wave_duration = durations[i];
        }
    }
}
