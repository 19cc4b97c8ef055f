using System.Linq;
using Dorsatra.Roguelike;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using NodeCanvas.Framework;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using Xunit;

// Job 45 on Lormevan: each boss as the map's boss wave spawns it from the example's Lormevan scene, at the map centre.
public class BossDarkWizardTests
{
    [Fact]
    public void Lormevan_boss_wave_brings_Dark_wizard_in_at_the_map_centre_his_tree_sends_wander_souls_out_explodes_them_on_the_player_calls_them_off_and_he_drops_the_relic_chest()
    {
        var boss = MapWorld.BossWave("Lormevan", "Dark_Wizard");
        var m = Infinity_mode_game_manager.instance;
        var player = TopDown_custom_myCharacter.instance;
        var souls = boss.GetComponent<Pattern_SpawnWanderSoul>();
        // The wave: the spawn flash showed where he stands, the map centre; his talk read, his bar up, the hunt on.
        var centre = GameObject.Find("Map_center").transform.position;
        Assert.Equal(centre, m.boss_spawn_vfx.transform.position);
        Assert.True(Vector3.Distance(centre, boss.transform.position) < 3f);       // (then nudged by what stands there)
        Assert.True(m.boss_profile_parent.activeSelf);
        Assert.Equal(QuestState.Active, QuestLog.GetQuestState("Dark_Wizard_slay"));
        boss.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove = false;
        player.transform.position = new Vector3(0, -12);

        // His tree sends four souls out on a ring around him, and learns souls remain.
        UnityHost.RunUntil(() => souls.List_spawned_soulfire.Count == 4, 2f);
        var fires = souls.List_spawned_soulfire.ToList();
        Assert.Equal(4, fires.Count);
        Assert.All(fires, f => Assert.InRange(Vector3.Distance(f.transform.position, boss.transform.position), 2.95f, 3.05f));
        Assert.True(boss.GetComponent<Blackboard>().GetVariableValue<bool>("Is_SoulFire_Remain"));
        UnityHost.Run(1f);
        Assert.All(fires, f => Assert.True(Vector3.Distance(f.transform.position, boss.transform.position) > 3.5f));   // they wander outward

        // Then he calls their explosion: warning circles, then each soul stops and blows up; the player next to one is hurt.
        UnityHost.RunUntil(() => BossWorld.Active(GameObject.Find("Global_pools").transform.Find("Warning_outline_pool").GetComponent<MMSimpleObjectPooler>()) == 4, 3f);
        player.transform.position = fires[0].transform.position + new Vector3(0.5f, 0);
        var hp = player.GetComponent<Health>().CurrentHealth;
        UnityHost.Run(1.1f);
        Assert.All(fires, f => Assert.True(f.damage_obj.activeSelf));
        Assert.Equal(hp - 15, player.GetComponent<Health>().CurrentHealth);

        // Then his tree calls off the souls left on the field, and is told none remain.
        UnityHost.RunUntil(() => fires.All(f => !f.gameObject.activeSelf), 3f);
        Assert.All(fires, f => Assert.False(f.gameObject.activeSelf));
        Assert.Empty(souls.List_spawned_soulfire);
        Assert.False(boss.GetComponent<Blackboard>().GetVariableValue<bool>("Is_SoulFire_Remain"));

        BossWorld.Kill(boss);
        UnityHost.Step(3);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
        Assert.Contains(m.transform.Find("Relic_pool").GetComponent<MMSimpleObjectPooler>().PooledGameObjects, g => g.activeSelf);
    }
}

public class BossHildTests
{
    [Fact]
    public void Hild_comes_in_at_the_map_centre_and_her_tree_slashes_twice_after_dashing_at_the_player_and_throws_spear_volleys_across_the_field()
    {
        var boss = MapWorld.BossWave("Lormevan", "Hild");
        var m = Infinity_mode_game_manager.instance;
        var player = TopDown_custom_myCharacter.instance;
        var hild = boss.GetComponent<Hild_script>();
        // The wave: on the field at the map centre, her hacked time as her death delay, no longer immune once her talk is read.
        Assert.True(Vector3.Distance(GameObject.Find("Map_center").transform.position, boss.transform.position) < 3f);
        Assert.Equal(boss.GetComponent<Enemy_info>().enemy_hacked_time, boss.GetComponent<Health>().DelayBeforeDestruction);
        Assert.False(boss.GetComponent<Health>().ImmuneToDamage);
        Assert.Equal(QuestState.Active, QuestLog.GetQuestState("Hild_slay"));

        // Slash: she dashes at the player and cuts around her, then re-aims at the fleeing player and cuts again
        // (after the second of invincibility the first cut gave).
        var hp = player.GetComponent<Health>().CurrentHealth;
        UnityHost.RunUntil(() => player.GetComponent<Health>().CurrentHealth < hp, 1f);
        Assert.True(Vector3.Distance(boss.transform.position, player.transform.position) < 3.5f);
        Assert.Equal(hp - 20, player.GetComponent<Health>().CurrentHealth);
        player.transform.position = boss.transform.position + new Vector3(-5, 0);
        UnityHost.Run(1.2f);
        Assert.True(Vector3.Distance(boss.transform.position, player.transform.position) < 3f, boss.transform.position + " " + player.transform.position);
        Assert.True(player.GetComponent<Health>().CurrentHealth < hp - 20);

        // Flying spears: a volley crosses the field in one of four directions from the shooter's strip.
        UnityHost.RunUntil(() => BossWorld.Active(hild.flying_spear_pool) == 4, 3f);
        var spears = hild.flying_spear_pool.PooledGameObjects.Where(g => g.activeSelf).ToList();
        Assert.All(spears, s => Assert.Equal(spears[0].transform.up, s.transform.up));
        UnityHost.Run(2.5f);
        Assert.All(spears, s => Assert.False(s.activeSelf));

        BossWorld.Kill(boss);
        UnityHost.Step(3);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
        Assert.Contains(m.transform.Find("Relic_pool").GetComponent<MMSimpleObjectPooler>().PooledGameObjects, g => g.activeSelf);
    }

    [Fact]
    public void Hild_tree_readies_and_rings_the_field_with_lasers_readies_and_rampages_at_the_player_spreads_shock_waves_and_burns_the_field_from_the_air()
    {
        var boss = MapWorld.BossWave("Lormevan", "Hild");
        var hild = boss.GetComponent<Hild_script>();
        var player = TopDown_custom_myCharacter.instance;
        var health = player.GetComponent<Health>();
        boss.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove = false;

        // Wa-sans: its ready clip first, then one laser spear per 90° set on the ring, slid in to the end distance, each aimed at the centre.
        UnityHost.RunUntil(() => hild.anim.__IsTriggerSet("Wa_sans"), 8f);
        Assert.Equal(0, BossWorld.Active(hild.laser_spear_pool));
        UnityHost.RunUntil(() => BossWorld.Active(hild.laser_spear_pool) == 4, 1f);
        player.transform.position = Vector3.zero;
        health.SetHealth(100);
        UnityHost.Run(0.45f);
        var ring = hild.laser_spear_pool.PooledGameObjects.Where(g => g.activeSelf).ToList();
        Assert.Equal(4, ring.Count);
        Assert.All(ring, g =>
        {
            Assert.InRange(g.transform.position.magnitude, 14.9f, 15.6f);
            Assert.True(Vector3.Dot(g.transform.up, -g.transform.position.normalized) > 0.99f);
        });
        UnityHost.Run(0.4f);                                                     // the beams fire through the centre (one hit: then she is invulnerable)
        Assert.Equal(70, health.CurrentHealth);
        UnityHost.RunUntil(() => BossWorld.Active(hild.laser_spear_pool) == 0, 2f);   // each spear goes after its life time

        // Laser rampage: its ready clip first, then spears appear on the field's edge one per interval, aimed at the player.
        player.transform.position = new Vector3(3, -2);
        UnityHost.RunUntil(() => hild.anim.__IsTriggerSet("Laser_rampage"), 2f);
        Assert.Equal(0, BossWorld.Active(hild.laser_spear_pool));
        UnityHost.RunUntil(() => BossWorld.Active(hild.laser_spear_pool) == 3, 3f);
        Assert.All(hild.laser_spear_pool.PooledGameObjects.Where(g => g.activeSelf), g => Assert.True(Vector3.Dot(g.transform.up, (player.transform.position - g.transform.position).normalized) > 0.99f));

        // Shock waves: two rings spread out from her, drawn as a circle with its edge collider, then fade away.
        var line = hild.shock_wave_lines[0];
        UnityHost.RunUntil(() => hild.shock_wave_lines[1].positionCount == 37, 6f);
        var edge = line.GetComponent<EdgeCollider2D>();
        float r = edge.points[0].magnitude;
        Assert.All(edge.points, p => Assert.Equal(r, p.magnitude, 3));
        Assert.True(hild.shock_wave_lines[1].GetComponent<EdgeCollider2D>().points[0].magnitude < r);    // the second one went out later
        UnityHost.RunUntil(() => line.positionCount == 0 && hild.shock_wave_lines[1].positionCount == 0, 2.5f);

        // Ultimate: immune, she flies to the map centre and up; the field lasers burn the player at the centre, the last laser ends it.
        UnityHost.RunUntil(() => boss.GetComponent<Health>().ImmuneToDamage, 2f);
        UnityHost.Run(1.6f);
        Assert.Equal(5f, boss.transform.position.y, 1);
        Assert.Null(hild.shadow.transform.parent);
        player.transform.position = new Vector3(0.5f, 0.5f);
        health.SetHealth(100);
        UnityHost.RunUntil(() => hild.ultimate_lasers.Any(l => l.GetComponent<Animator>().__IsTriggerSet("Laser_on")), 1f);
        UnityHost.Run(0.3f);
        Assert.True(health.CurrentHealth < 100, "the field lasers burn the player at the centre");
        UnityHost.RunUntil(() => !boss.GetComponent<Health>().ImmuneToDamage, 4f);
        Assert.True(hild.anim.__IsTriggerSet("Ultimate_attack_end"));
        UnityHost.Run(1.1f);
        Assert.True(Vector3.Distance(GameObject.Find("Map_center").transform.position, boss.transform.position) < 2.5f);   // landed (then nudged)
        Assert.Same(boss.transform.Find("Model"), hild.shadow.transform.parent);

        // Rush: immune, she crosses the field along warned lines through the player, small spears flying out sideways; then she
        // comes back down to the map centre, hurtable again.
        var carpets = GlobalPoolManager.instance.ReturnPool("Warning_carpet_pool");
        UnityHost.RunUntil(() => BossWorld.Active(carpets) > 0, 3f);
        var carpet = carpets.PooledGameObjects.First(g => g.activeSelf).transform;
        Assert.True(Vector3.Cross(carpet.right, player.transform.position - carpet.position).magnitude < 0.1f);
        Assert.True(boss.GetComponent<Health>().ImmuneToDamage);
        UnityHost.RunUntil(() => BossWorld.Active(hild.small_spear_pool) > 0, 1f);
        Assert.True(BossWorld.Active(hild.small_spear_pool) > 0);
        UnityHost.RunUntil(() => !boss.GetComponent<Health>().ImmuneToDamage, 6f);
        Assert.True(Vector3.Distance(GameObject.Find("Map_center").transform.position, boss.transform.position) < 0.1f);

        // Super flying spears: a volley from the turning shooter's strip across the map centre (within its box's half-diagonal, 6 at most).
        UnityHost.RunUntil(() => BossWorld.Active(hild.flying_spear_pool) == 4, 3f);
        Assert.All(hild.flying_spear_pool.PooledGameObjects.Where(g => g.activeSelf), g => Assert.True(Vector3.Cross(g.transform.up, g.transform.position).magnitude <= 6f));
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
    }
}
