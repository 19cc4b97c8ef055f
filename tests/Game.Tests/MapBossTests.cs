/*
 * Tests for the boss wave on Spark and Lormevan. Each map's run is entered with its first two
 * waves shortened, then played without shooting until an active boss appears. The test checks that
 * the boss is the map's own, comes from the map's boss wave and is listed in boss_infos. The
 * second test kills one of two bosses and checks that only the fallen one leaves active_enemies.
 */
using System.Linq;
using Dorsatra.Roguelike;
using UnityEngine;
using Xunit;

// The run loop and bosses on Spark and Lormevan: a map run reaches its encounter's first boss wave and the wave spawns that map's boss.
public class MapBossTests
{
    [Theory]
    [InlineData("Spark", "Bomb_lover")]
    [InlineData("Lormevan", "Dark_Wizard")]
    public void The_map_encounter_boss_wave_spawns_its_boss(string map, string bossName)
    {
        var gm = MapWorld.Enter(map, 1, () =>
        {
            // At 3 s each, the two normal waves end well inside the 60 s the Watcher plays for.
            foreach (var w in new[] { "Wave_01", "Wave_02" }) C_Wave_template_DT.GetEntity(w).F_f_wave_duration = 3f;   // cut short
        });
        var watch = new Watcher(s => { });
        watch.Shoot = false;
        watch.StopWhen = () => gm.active_enemies.Any(e => e.type == Enemy_tag.Boss && e.gameObject.activeInHierarchy);
        watch.Play(60f);

        // Single also fails if more than one boss is active, so this asserts exactly one.
        var spawned = gm.active_enemies.Single(e => e.type == Enemy_tag.Boss);
        Assert.Equal(bossName, spawned.enemy_id);
        Assert.Equal("Wave_boss_" + bossName, gm.current_wave.F_name);
        Assert.Contains(spawned, gm.boss_infos);
        Assert.True(spawned.gameObject.activeInHierarchy);
        Assert.Empty(UnityHost.Exceptions);
    }

    [Fact]
    public void A_boss_falling_while_another_boss_lives_keeps_the_living_one_tracked()
    {
        var boss = ParasolBoss.Wave("Bunny_canon");
        ParasolBoss.Intro(boss);
        var gm = Infinity_mode_game_manager.instance;
        var other = BossWorld.Boss("Sword_queen", 1000, new Vector3(5, 5)).GetComponent<Enemy_info>();
        // The second boss is added to the run's list by hand, so removing the fallen boss must
        // leave this entry in place.
        gm.active_enemies.Add(other);
        BossWorld.Kill(boss.gameObject);
        UnityHost.RunUntil(() => !gm.active_enemies.Contains(boss), 10f);
        Assert.DoesNotContain(boss, gm.active_enemies);
        Assert.Contains(other, gm.active_enemies);
    }
}
