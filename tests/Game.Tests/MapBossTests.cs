using System;
using System.IO;
using System.Linq;
using Dorsatra.Roguelike;
using MoreMountains.Tools;
using UnityEngine;
using Xunit;

// Jobs 4 and 45 on Spark and Lormevan: a map run reaches its encounter's first boss wave and the wave spawns that map's boss.
public class MapBossTests : IDisposable
{
    readonly string dataPath = Path.Combine(Path.GetTempPath(), "mapboss_tests_" + Guid.NewGuid().ToString("N"));

    public MapBossTests() { TestWorld.Reset(); Directory.CreateDirectory(dataPath); }
    public void Dispose()
    {
        UnityHost.Reset();
        Settings_static_data.lang = ""; Steam_complete_manager.is_logined = false; Steam_complete_manager.save_file_name = "";
        try { Directory.Delete(dataPath, true); } catch (IOException) { }
    }

    [Theory]
    [InlineData("Spark", "Spark_final_01", "Bomb_lover")]
    [InlineData("Lormevan", "Lormevan_final_01", "Dark_Wizard")]
    public void The_map_encounter_boss_wave_spawns_its_boss(string map, string encounter, string bossName)
    {
        var cut = new[] { "Wave_01", "Wave_02" };
        var durations = new float[cut.Length];
        try
        {
            MapWorld.Encounter = encounter;
            var gm = MapWorld.Enter(dataPath, map, 1, () =>
            {
                for (int i = 0; i < cut.Length; i++)    // the normal waves before the first boss wave, cut short
                {
                    var w = C_Wave_template_DT.GetEntity(cut[i]); durations[i] = w.F_f_wave_duration; w.F_f_wave_duration = 3f;
                }
                // the boss prefab in the map's Addressables label under the data's prefab name
                var boss = Scenes.EnemyPrefab(bossName, 200);
                boss.AddComponent<MMHealthBar>();
                boss.AddComponent<NodeCanvas.BehaviourTrees.BehaviourTreeOwner>().enabled = false;
                UnityEngine.AddressableAssets.Addressables.RegisterLabel(map, boss);
            });
            var watch = new Watcher(s => { });
            watch.Shoot = false;
            watch.StopWhen = () => gm.active_enemies.Any(e => e.type == Enemy_tag.Boss && e.gameObject.activeInHierarchy);
            watch.Play(60f);

            var spawned = gm.active_enemies.Single(e => e.type == Enemy_tag.Boss);
            Assert.Equal(bossName, spawned.enemy_id);
            Assert.Equal("Wave_boss_" + bossName, gm.current_wave.F_name);
            Assert.Contains(spawned, gm.boss_infos);
            Assert.True(spawned.gameObject.activeInHierarchy);
            Assert.Empty(UnityHost.Exceptions);
        }
        finally
        {
            for (int i = 0; i < cut.Length; i++) if (durations[i] > 0) C_Wave_template_DT.GetEntity(cut[i]).F_f_wave_duration = durations[i];
        }
    }
}
