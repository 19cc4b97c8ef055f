using System.Linq;
using Dorsatra.Roguelike;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using NodeCanvas.Framework;
using UnityEngine;
using Xunit;

// Boss Adam as Spark's boss wave spawns him from the example's scene (the last boss of the Adam encounters).
public class BossAdamTests
{
    /// <summary>
    /// Spawns Spark's Adam, freezes his agent and puts him at (0,4) so the positions asserted below
    /// are measured from a fixed spot.
    /// </summary>
    static Adam_script Adam(out GameObject boss)
    {
        boss = MapWorld.BossWave("Spark", "Adam_spark_01");
        boss.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove = false;
        boss.transform.position = new Vector3(0, 4);
        var nav = Object.FindObjectOfType<PolyNav.PolyNav2D>();
        // A 40 by 40 box about the origin spans -20 to 20 on each axis, so every spot these tests
        // move to lies inside it.
        nav.boundsCenter = Vector2.zero; nav.boundsSize = new Vector2(40, 40);
        // Two frames run before any component is read, so a setup exception is caught by the
        // assert below.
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
        // Six units out along the first fan line from the weapon puts her on that line's shot
        // path.
        health.transform.position = adam.rapid_weapon.transform.position + fan[0].transform.up * 6f;
        var hp = health.CurrentHealth;
        UnityHost.RunUntil(() => health.CurrentHealth < hp, 1.5f);
        // Exactly 20 means a single shot landed, not several.
        Assert.Equal(hp - 20, health.CurrentHealth);

        // His first ranger clone (the storm clone) leaves Adam for the field, a blast where it comes out (the count 1).
        UnityHost.RunUntil(() => clone.gameObject.activeSelf, 2f);
        // A null parent means the clone has left Adam's hierarchy for the field.
        Assert.Null(clone.transform.parent);
        Assert.Equal(1, bb.GetVariableValue<int>("summon_count"));
        // The blast is matched by the clone's position: it goes off where the clone came out.
        Assert.Contains(adam.explosion_pool.PooledGameObjects, g => g.activeSelf && g.transform.position == clone.transform.position);

        // Its tree: it circles the field centre at its radius, charges, then sprays all round: the player at the centre takes 15.
        UnityHost.RunUntil(() => clone.bullet_storm_indicator.IsAiming, 2f);
        health.transform.position = Vector3.zero;
        // The assignment also resets the baseline the next RunUntil compares against.
        health.SetHealth(hp = 100);
        UnityHost.RunUntil(() => health.CurrentHealth < hp, 2f);
        Assert.True(clone.bullet_storm_vfx.activeSelf);
        // 100 - 15 = 85: one spray hit.
        Assert.Equal(85, health.CurrentHealth);
        // Distance from the origin within 2 decimal places: the clone sits on its 6-unit circle
        // about the field centre.
        Assert.Equal(6f, clone.transform.position.magnitude, 2);

        // His second ranger clone comes out (the count 2); then the storm calls the storm clone again, a blast riding with it (the count 1).
        UnityHost.RunUntil(() => adam.ranger_clone_2.gameObject.activeSelf, 1f);
        Assert.Null(adam.ranger_clone_2.transform.parent);
        Assert.Equal(2, bb.GetVariableValue<int>("summon_count"));
        // The count falls from 2 to 1 as the storm clone is called in again.
        UnityHost.RunUntil(() => bb.GetVariableValue<int>("summon_count") == 1, 2f);
        // Parented to the clone, this blast moves with it.
        Assert.Contains(adam.explosion_pool.PooledGameObjects, g => g.activeSelf && g.transform.parent == clone.transform);

        // Then it calls itself off (Adam's Destroy_storm): a blast where it stood, it leaves the field, the count back to 0.
        UnityHost.RunUntil(() => !clone.gameObject.activeSelf, 4f);
        Assert.Equal(0, bb.GetVariableValue<int>("summon_count"));
        // This blast has no parent, so it stays where the clone stood.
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
        // Same setup as Adam(), without the nav bounds change, so both maps run with their own
        // navmesh.
        boss.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove = false;
        boss.transform.position = new Vector3(0, 4);

        // BF ring: eight projectiles leave the spawn point 45° apart; one reaching the player hurts her.
        UnityHost.RunUntil(() => BossWorld.Active(adam.slam_projectile_pool) == 8, 2f);
        var ring = adam.slam_projectile_pool.PooledGameObjects.Where(g => g.activeSelf).Select(g => g.GetComponent<Projectile>()).ToList();
        // Degrees from Atan2, rounded, then wrapped into [0, 360), so -90 becomes 270; sorting
        // makes the pool's order irrelevant.
        var angles = ring.Select(p => Mathf.Repeat(Mathf.Round(Mathf.Atan2(p.Direction.y, p.Direction.x) * Mathf.Rad2Deg), 360f)).OrderBy(a => a).ToList();
        Assert.Equal(new[] { 0f, 45f, 90f, 135f, 180f, 225f, 270f, 315f }, angles);
        // Half a unit ahead of the first projectile along its direction, so it reaches her almost
        // at once.
        health.transform.position = ring[0].transform.position + ring[0].Direction * 0.5f;
        var hp = health.CurrentHealth;
        UnityHost.RunUntil(() => health.CurrentHealth < hp, 1f);
        Assert.Equal(hp - 10, health.CurrentHealth);

        // Bunny clones drop, land and spray eight carrots each.
        health.transform.position = new Vector3(0, -12);
        // 16 = 2 bunny clones × 8 carrots each, matching the clone count checked next.
        UnityHost.RunUntil(() => BossWorld.Active(adam.bunny_jump_carrot_pool) == 16, 3f);
        Assert.Equal(2, BossWorld.Active(adam.bunny_clone_pool));

        // Line bombs around his field's centre (Spark's fence; on Lormevan the prefab's own field), 3-5 units out; each blows along its lines.
        UnityHost.RunUntil(() => BossWorld.Active(adam.linear_bomb_pool) == 3, 4f);
        var bombs = adam.linear_bomb_pool.PooledGameObjects.Where(g => g.activeSelf).ToList();
        // The band 3 to 5 with 0.01 slack on both ends.
        Assert.All(bombs, b => Assert.InRange(Vector3.Distance(b.transform.position, adam.boss_field.transform.position), 2.99f, 5.01f));
        health.transform.position = bombs[0].transform.position + new Vector3(3, 0);
        hp = health.CurrentHealth;
        UnityHost.RunUntil(() => health.CurrentHealth < hp, 2f);
        // At least 15, since she may stand on more than one bomb line.
        Assert.True(health.CurrentHealth <= hp - 15);

        // His death feedback plays his death acting: his map's weapon put away and its last clip (Spark's clears the first phase; on
        // Lormevan the camera stays where he fell).
        BossWorld.Kill(boss);
        UnityHost.Step(3);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
        // Each map puts away a different object: a hand on Spark's model, a weapons child on
        // Lormevan.
        Assert.False((map == "Spark" ? adam.model.Find("2STAGE_Last_Boss-Hand (2)") : boss.transform.Find("Lormevan_Weapons")).gameObject.activeSelf);
        Assert.True(adam.anim.__IsTriggerSet(map == "Spark" ? "1PhaseClear" : "Dead"));
        if (map == "Lormevan") Assert.Equal(boss.transform.position, Object.FindObjectOfType<Cinemachine.CinemachineVirtualCamera>().Follow.position);
        Assert.Contains(Infinity_mode_game_manager.instance.transform.Find("Relic_pool").GetComponent<MMSimpleObjectPooler>().PooledGameObjects, g => g.activeSelf);
    }

    [Fact]
    public void Lormevan_Adam_tree_sends_his_twin_clone_whirling_with_crows_and_a_spraying_ranger_fires_his_moving_lasers_and_rushes_Belials_spears_each_hurting_the_player()
    {
        var boss = MapWorld.BossWave("Lormevan", "Adam_lormevan_02");
        var twin = boss.GetComponent<AdamPattern_SpawnTweenClone>();
        var bb = boss.GetComponent<Blackboard>();
        var health = Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.GetComponent<Health>();
        // the player stands at `at`, healed; what passes there hurts her for `damage` (a shot or more)
        void Hit(System.Func<Vector3> at, int damage)
        {
            health.SetHealth(100);
            // The position is set inside the predicate so she follows a moving target every frame.
            UnityHost.RunUntil(() => { health.transform.position = at(); return health.CurrentHealth < 100; }, 1f);
            Assert.True(health.CurrentHealth < 100 && (100 - health.CurrentHealth) % damage == 0, $"hurt {100 - health.CurrentHealth}, not by {damage}s");
            UnityHost.Run(1.1f);   // her hit's invulnerability over
        }

        // His twin clone comes out where he stands: the melee clone whirls at the player, its hammer hitting her for 10.
        health.transform.position = new Vector3(0, -12);
        UnityHost.RunUntil(() => twin.TweenClone.activeSelf, 15f);
        Assert.True(bb.GetVariableValue<bool>("Is_Tween_Spawned"));
        var hammer = twin.TweenClone.GetComponent<TweenCopyWhirlwind>().wall_detector.transform.Find("Hammer").gameObject;
        UnityHost.RunUntil(() => hammer.activeInHierarchy, 1f);
        Hit(() => hammer.transform.position + new Vector3(0.5f, 0), 10);

        // Its crows circle it, their curving shots hit for 5; the ranger clone it carries sprays shots round it, 5 each.
        var crows = twin.TweenClone.GetComponent<TweenCopyMagpie>().scatter_object_pooler;
        UnityHost.RunUntil(() => BossWorld.Active(crows) == 3, 2f);
        // Each crow owns its own pooler of shots.
        var shots = crows.PooledGameObjects.Select(c => c.GetComponent<MMSimpleObjectPooler>()).ToList();
        UnityHost.RunUntil(() => shots.Any(p => BossWorld.Active(p) > 0), 2f);
        // Re-evaluated each frame: the first active shot of any crow.
        Hit(() => shots.SelectMany(p => p.PooledGameObjects).First(g => g.activeSelf).transform.position, 5);
        var spray = twin.TweenClone.transform.Find("Ranger_clone/Whirlwind_gun").GetComponent<MMSimpleObjectPooler>();
        UnityHost.RunUntil(() => BossWorld.Active(spray) > 0, 4f);
        Hit(() => spray.PooledGameObjects.First(g => g.activeSelf).transform.position, 5);

        // Once it has fought (its whirlwind over), the clone is put away.
        UnityHost.RunUntil(() => !hammer.activeInHierarchy, 8f);
        // The hammer goes first, then the clone itself.
        UnityHost.RunUntil(() => !twin.TweenClone.activeSelf, 8f);
        Assert.False(bb.GetVariableValue<bool>("Is_Tween_Spawned"));

        // His moving lasers: he dashes off, his four lasers turn near the player and fire; one crossing her hits for 30.
        var lasers = boss.GetComponent<AdamPattern_MovingLaserShoot>().ListLasers.Select(l => l.GetComponent<Hild_laser_spear>()).ToList();
        // Taken before the lasers fire, so his dash shows as a move of more than one unit.
        var stood = boss.transform.position;
        UnityHost.RunUntil(() => lasers[0].shoot_particle.activeSelf, 8f);
        Assert.True(Vector3.Distance(stood, boss.transform.position) > 1f);
        // Six units along the laser line's up axis puts her in its beam.
        Hit(() => lasers[0].line.transform.position + lasers[0].line.transform.up * 6f, 30);

        // Belial's spears: five on an arc round him, then they rush at the player: one hits her for 15.
        var spears = boss.GetComponent<AdamPattern_Belial>().spear_object_pooler;
        UnityHost.RunUntil(() => BossWorld.Active(spears) == 5, 10f);
        // This runs over the whole pool, not only active spears, so every pooled spear must sit 3
        // units from him, to 2 decimal places.
        Assert.All(spears.PooledGameObjects, s => Assert.Equal(3f, Vector3.Distance(s.transform.position, boss.transform.position), 2));
        var spear = spears.PooledGameObjects[0];
        health.transform.position = boss.transform.position + new Vector3(0, 8);
        // A spear losing its parent is the sign it has left the arc and is rushing.
        UnityHost.RunUntil(() => spear.transform.parent == null, 2f);
        // She stays where she is: 8 units above him, in the spears' path.
        Hit(() => health.transform.position, 15);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
    }
}
