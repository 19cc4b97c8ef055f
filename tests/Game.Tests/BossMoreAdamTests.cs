using System.Linq;
using Dorsatra.Roguelike;
using MoreMountains.Tools;
using NodeCanvas.Framework;
using UnityEngine;
using WalldoffStudios.Indicators;
using Xunit;

public class BossMoreAdamTests
{
    // A ranger clone as Adam's prefab holds it: an inactive child ranger body with its indicators and gun.
    static Ranger_script Clone(GameObject adam, string name, Vector3 local)
    {
        Ranger_script r = null;
        var go = BossWorld.Boss(name, 500, Vector3.zero, g =>
        {
            r = g.AddComponent<Ranger_script>();
            r.rapid_shot_indicator = FlowWorld.Ui<IndicatorController>(g, "Rapid_indicator");
            r.moving_shot_indicator = FlowWorld.Ui<IndicatorController>(g, "Moving_indicator");
            r.death_flower_indicator = FlowWorld.Ui<IndicatorController>(g, "Flower_indicator");
            r.bullet_storm_indicator = FlowWorld.Ui<IndicatorController>(g, "Storm_indicator");
            r.rapid_weapon = FlowWorld.Ui<MoreMountains.TopDownEngine.ProjectileWeapon>(g, "Rapid_weapon");
            r.is_clone = true; r.circleR = 6f; r.objSpeed = 90f;
            g.transform.SetParent(adam.transform);
            g.SetActive(false);
        });
        go.transform.localPosition = local;
        return r;
    }

    [Fact]
    public void Adam_summons_his_ranger_clones_one_then_the_other_out_of_bounds_onto_the_field_and_the_storm_clone_goes_with_a_blast()
    {
        var run = BossWorld.Run();
        var nav = Object.FindObjectOfType<PolyNav.PolyNav2D>();
        nav.boundsCenter = Vector2.zero; nav.boundsSize = new Vector2(40, 40);
        Adam_script adam = null;
        Ranger_script first = null, second = null;
        var boss = BossWorld.Boss("Adam_spark_01", 4000, new Vector3(0, 4), go =>
        {
            adam = go.AddComponent<Adam_script>();
            adam.is_parasol = true;
            adam.explosion_pool = FlowWorld.Pool(go, "Explosion_pool", UnityHost.Prefab("Hero_explosion"), 3);
        });
        first = Clone(boss, "Ranger_clone", new Vector3(30, 0));         // held off the field, beside the stage
        second = Clone(boss, "Ranger_clone_2", new Vector3(-3, 0));
        adam.ranger_clone = first; adam.ranger_clone_2 = second;
        BossWorld.Enter(run.manager, boss);
        UnityHost.Step(2);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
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
}
