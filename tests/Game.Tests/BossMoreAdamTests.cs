using System.Linq;
using Dorsatra.Roguelike;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using NodeCanvas.Framework;
using UnityEngine;
using Xunit;

// Job 45: Adam as Spark's boss wave spawns him from the example's scene (the last boss of the Adam encounters).
public class BossAdamTests
{
    static Adam_script Adam(out GameObject boss)
    {
        boss = MapWorld.BossWave("Spark", "Adam_spark_01");
        boss.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove = false;
        boss.transform.position = new Vector3(0, 4);
        var nav = Object.FindObjectOfType<PolyNav.PolyNav2D>();
        nav.boundsCenter = Vector2.zero; nav.boundsSize = new Vector2(40, 40);
        UnityHost.Step(2);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
        return boss.GetComponent<Adam_script>();
    }

    [Fact]
    public void Adam_summons_his_ranger_clones_one_then_the_other_out_of_bounds_onto_the_field_and_the_storm_clone_goes_with_a_blast()
    {
        var adam = Adam(out var boss);
        Ranger_script first = adam.ranger_clone, second = adam.ranger_clone_2;
        var bb = boss.GetComponent<Blackboard>();

        // First summon: the phase-1 clone leaves Adam, is pulled onto the nav area's edge, and a blast marks its arrival.
        adam.Summon_rangers();
        Assert.True(first.gameObject.activeSelf);
        Assert.Null(first.transform.parent);
        Assert.Equal(new Vector3(20, 4), first.transform.position);
        var blast = adam.explosion_pool.PooledGameObjects.Single(g => g.activeSelf);
        Assert.Equal(first.transform.position, blast.transform.position);
        Assert.Equal(1, bb.GetVariableValue<int>("summon_count"));
        Assert.False(second.gameObject.activeSelf);

        // Once out, the clone circles the field centre at its radius.
        UnityHost.Run(1f);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
        Assert.Equal(6f, first.transform.position.magnitude, 2);

        // Second summon: the phase-2 clone, where it stood (inside the area).
        var at = second.transform.position;
        adam.Summon_rangers();
        Assert.True(second.gameObject.activeSelf);
        Assert.Equal(at, second.transform.position);
        Assert.Equal(2, bb.GetVariableValue<int>("summon_count"));
        Assert.Equal(2, BossWorld.Active(adam.explosion_pool));

        // The storm clone ends: a blast where it stands, it leaves the field and the count goes back to 0.
        foreach (var g in adam.explosion_pool.PooledGameObjects) g.SetActive(false);
        var where = first.transform.position;
        adam.Destroy_storm();
        Assert.False(first.gameObject.activeSelf);
        Assert.Equal(where, adam.explosion_pool.PooledGameObjects.Single(g => g.activeSelf).transform.position);
        Assert.Equal(0, bb.GetVariableValue<int>("summon_count"));

        // Summon storm brings it back, the blast riding along with it.
        adam.Summon_storm();
        Assert.True(first.gameObject.activeSelf);
        Assert.Equal(1, bb.GetVariableValue<int>("summon_count"));
        Assert.Contains(adam.explosion_pool.PooledGameObjects, g => g.activeSelf && g.transform.parent == first.transform);
        UnityHost.Step(2);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
    }

    [Theory]
    [InlineData("Spark", "Adam_spark_01")]
    [InlineData("Lormevan", "Adam_lormevan_02")]
    public void Adam_tree_fires_the_bf_ring_that_hurts_drops_bunny_clones_spraying_carrots_plants_line_bombs_round_his_field_and_he_drops_the_relic_chest(string map, string id)
    {
        var boss = MapWorld.BossWave(map, id);
        var adam = boss.GetComponent<Adam_script>();
        var health = Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.GetComponent<Health>();
        boss.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove = false;
        boss.transform.position = new Vector3(0, 4);

        // BF ring: eight projectiles leave the spawn point 45° apart; one reaching the player hurts her.
        UnityHost.RunUntil(() => BossWorld.Active(adam.slam_projectile_pool) == 8, 2f);
        var ring = adam.slam_projectile_pool.PooledGameObjects.Where(g => g.activeSelf).Select(g => g.GetComponent<Projectile>()).ToList();
        var angles = ring.Select(p => Mathf.Repeat(Mathf.Round(Mathf.Atan2(p.Direction.y, p.Direction.x) * Mathf.Rad2Deg), 360f)).OrderBy(a => a).ToList();
        Assert.Equal(new[] { 0f, 45f, 90f, 135f, 180f, 225f, 270f, 315f }, angles);
        health.transform.position = ring[0].transform.position + ring[0].Direction * 0.5f;
        var hp = health.CurrentHealth;
        UnityHost.RunUntil(() => health.CurrentHealth < hp, 1f);
        Assert.Equal(hp - 10, health.CurrentHealth);

        // Bunny clones drop, land and spray eight carrots each.
        health.transform.position = new Vector3(0, -12);
        UnityHost.RunUntil(() => BossWorld.Active(adam.bunny_jump_carrot_pool) == 16, 3f);
        Assert.Equal(2, BossWorld.Active(adam.bunny_clone_pool));

        // Line bombs around his field's centre (Spark's fence; on Lormevan the prefab's own field), 3-5 units out; each blows along its lines.
        UnityHost.RunUntil(() => BossWorld.Active(adam.linear_bomb_pool) == 3, 4f);
        var bombs = adam.linear_bomb_pool.PooledGameObjects.Where(g => g.activeSelf).ToList();
        Assert.All(bombs, b => Assert.InRange(Vector3.Distance(b.transform.position, adam.boss_field.transform.position), 2.99f, 5.01f));
        health.transform.position = bombs[0].transform.position + new Vector3(3, 0);
        hp = health.CurrentHealth;
        UnityHost.RunUntil(() => health.CurrentHealth < hp, 2f);
        Assert.True(health.CurrentHealth <= hp - 15);

        BossWorld.Kill(boss);
        UnityHost.Step(3);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
        Assert.Contains(Infinity_mode_game_manager.instance.transform.Find("Relic_pool").GetComponent<MMSimpleObjectPooler>().PooledGameObjects, g => g.activeSelf);
    }
}
