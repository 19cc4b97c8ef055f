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
    public void Adam_tree_on_Spark_fires_the_rangers_rapid_shot_brings_out_his_two_ranger_clones_and_the_storm_clone_that_circles_spraying_then_calls_itself_off()
    {
        var adam = Adam(out var boss);
        var clone = adam.ranger_clone;
        var bb = boss.GetComponent<Blackboard>();
        var health = Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.GetComponent<Health>();

        // Rapid shot: six lines fanned at the player, then a shot down each: the player on one is hit for 20.
        UnityHost.RunUntil(() => adam.rapid_shot_indicator.IsAiming, 9f);
        var fan = adam.rapid_shot_indicator.GetComponentsInChildren<WalldoffStudios.Indicators.LineIndicator>();
        health.transform.position = adam.rapid_weapon.transform.position + fan[0].transform.up * 6f;
        var hp = health.CurrentHealth;
        UnityHost.RunUntil(() => health.CurrentHealth < hp, 1.5f);
        Assert.Equal(hp - 20, health.CurrentHealth);

        // His first ranger clone (the storm clone) leaves Adam for the field, a blast where it comes out (the count 1).
        UnityHost.RunUntil(() => clone.gameObject.activeSelf, 2f);
        Assert.Null(clone.transform.parent);
        Assert.Equal(1, bb.GetVariableValue<int>("summon_count"));
        Assert.Contains(adam.explosion_pool.PooledGameObjects, g => g.activeSelf && g.transform.position == clone.transform.position);

        // Its tree: it circles the field centre at its radius, charges, then sprays all round: the player at the centre takes 15.
        UnityHost.RunUntil(() => clone.bullet_storm_indicator.IsAiming, 2f);
        health.transform.position = Vector3.zero;
        health.SetHealth(hp = 100);
        UnityHost.RunUntil(() => health.CurrentHealth < hp, 2f);
        Assert.True(clone.bullet_storm_vfx.activeSelf);
        Assert.Equal(85, health.CurrentHealth);
        Assert.Equal(6f, clone.transform.position.magnitude, 2);

        // His second ranger clone comes out (the count 2); then the storm calls the storm clone again, a blast riding with it (the count 1).
        UnityHost.RunUntil(() => adam.ranger_clone_2.gameObject.activeSelf, 1f);
        Assert.Null(adam.ranger_clone_2.transform.parent);
        Assert.Equal(2, bb.GetVariableValue<int>("summon_count"));
        UnityHost.RunUntil(() => bb.GetVariableValue<int>("summon_count") == 1, 2f);
        Assert.Contains(adam.explosion_pool.PooledGameObjects, g => g.activeSelf && g.transform.parent == clone.transform);

        // Then it calls itself off (Adam's Destroy_storm): a blast where it stood, it leaves the field, the count back to 0.
        UnityHost.RunUntil(() => !clone.gameObject.activeSelf, 4f);
        Assert.Equal(0, bb.GetVariableValue<int>("summon_count"));
        Assert.Contains(adam.explosion_pool.PooledGameObjects, g => g.activeSelf && g.transform.parent == null);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
    }

    [Theory]
    [InlineData("Spark", "Adam_spark_01")]
    [InlineData("Lormevan", "Adam_lormevan_02")]
    public void Adam_tree_fires_the_bf_ring_that_hurts_drops_bunny_clones_spraying_carrots_plants_line_bombs_round_his_field_and_his_death_acting_plays_and_he_drops_the_relic_chest(string map, string id)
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

        // His death feedback plays his death acting: his map's weapon put away and its last clip (Spark's clears the first phase; on
        // Lormevan the camera stays where he fell).
        BossWorld.Kill(boss);
        UnityHost.Step(3);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
        Assert.False((map == "Spark" ? adam.model.Find("2STAGE_Last_Boss-Hand (2)") : boss.transform.Find("Lormevan_Weapons")).gameObject.activeSelf);
        Assert.True(adam.anim.__IsTriggerSet(map == "Spark" ? "1PhaseClear" : "Dead"));
        if (map == "Lormevan") Assert.Equal(boss.transform.position, Object.FindObjectOfType<Cinemachine.CinemachineVirtualCamera>().Follow.position);
        Assert.Contains(Infinity_mode_game_manager.instance.transform.Find("Relic_pool").GetComponent<MMSimpleObjectPooler>().PooledGameObjects, g => g.activeSelf);
    }
}
