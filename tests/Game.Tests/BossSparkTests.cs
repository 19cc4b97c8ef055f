using System.Collections.Generic;
using System.Linq;
using Dorsatra.Roguelike;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using NodeCanvas.Framework;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using Xunit;

// Job 45 on Spark: each boss as the map's boss wave spawns it from the example's Spark scene, its patterns, its death.
public class BossBombLoverTests
{
    [Fact]
    public void Spark_boss_wave_brings_Bomb_lover_in_behind_closed_gates_her_bombs_blow_up_on_the_player_and_she_drops_the_relic_chest()
    {
        var boss = MapWorld.BossWave("Spark", "Bomb_lover");
        var m = (Defense_map_game_manager)Infinity_mode_game_manager.instance;
        var player = TopDown_custom_myCharacter.instance;
        var lover = boss.GetComponent<Bomb_lover_script>();
        // The wave: the gates close, her entrance talk is read, then her tree runs and her health bar shows.
        Assert.All(m.shutters, s => Assert.False(s.GetComponent<Animator>().GetBool("Is_open")));
        Assert.True(boss.GetComponent<NodeCanvas.BehaviourTrees.BehaviourTreeOwner>().enabled);
        Assert.True(m.boss_profile_parent.activeSelf);
        Assert.Equal(QuestState.Active, QuestLog.GetQuestState("Bomb_lover_first_meet"));
        boss.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove = false;
        boss.transform.position = new Vector3(0, 3);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());

        // Throw: the bomb flies to where the player stands and blows up there for its damage.
        player.transform.position = new Vector3(5, -2);
        var hp = player.GetComponent<Health>().CurrentHealth;
        lover.Throw_bomb();
        UnityHost.Step(2);
        var thrown = lover.bomb_pool.PooledGameObjects.Single(g => g.activeSelf).GetComponent<Bomb_lover_bomb>();
        Assert.Equal(new Vector3(5, -2), thrown.destination);
        Assert.True(thrown.boom_range_indicator.IsAiming);
        UnityHost.Run(0.6f);
        Assert.Equal(hp - 20, player.GetComponent<Health>().CurrentHealth);
        UnityHost.Run(0.3f);
        Assert.False(thrown.gameObject.activeSelf);

        // Move and set bombs: while she walks, a bomb every interval is thrown somewhere within max_throw_distance of the player.
        player.transform.position = new Vector3(-6, -3);
        lover.move_time = 2.1f; lover.bomb_spread_interval = 1f;
        lover.Move_and_set_bombs();
        var targets = new HashSet<Vector3>();
        float end = Time.timeSinceLevelLoad + 2.3f;
        while (Time.timeSinceLevelLoad < end)
        {
            UnityHost.Step();
            foreach (var g in lover.bomb_pool.PooledGameObjects.Where(g => g.activeSelf)) targets.Add(g.GetComponent<Bomb_lover_bomb>().destination);
        }
        lover.Move_end();
        Assert.Equal(3, targets.Count);                                                 // at 0, 1 and 2 seconds
        Assert.All(targets, t => Assert.True(Vector3.Distance(t, player.transform.position) <= 10.01f));
        Assert.False(boss.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove);
        UnityHost.Run(1f);

        // Big bang: three arcs of bombs around her, read from the pooled (inactive) bomb's settings. Each arc: its bombs one
        // Range (2) from the middle of its line; a line starts one unit out along one of three directions 120° apart and runs
        // Range x (count-1) along the next one. Each blows up 1/FillSpeed (0.5 s) after it is set.
        lover.Big_bang_ready();
        UnityHost.Run(0.25f);
        var set = lover.bomb_pool.PooledGameObjects.Where(g => g.activeSelf).ToList();
        Assert.Equal(9, set.Count);
        var d = new[] { Vector3.up, Quaternion.AngleAxis(-120, Vector3.forward) * Vector3.up, Quaternion.AngleAxis(120, Vector3.forward) * Vector3.up };
        var centres = Enumerable.Range(0, 3).Select(i => boss.transform.position + d[i] + d[(i + 1) % 3] * 2f).ToList();
        Assert.All(centres, c => Assert.Equal(3, set.Count(g => Mathf.Abs(Vector3.Distance(g.transform.position, c) - 2f) < 0.01f)));
        player.transform.position = set[0].transform.position + new Vector3(0.5f, 0);
        hp = player.GetComponent<Health>().CurrentHealth;
        UnityHost.Run(0.35f);
        Assert.True(player.GetComponent<Health>().CurrentHealth <= hp - 20);
        UnityHost.Run(0.6f);
        Assert.Equal(0, BossWorld.Active(lover.bomb_pool));

        // Death: relic chest and "bomb_disposal_squad"; a late call from her tree after death does nothing.
        BossWorld.Kill(boss);
        UnityHost.Step(3);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
        Assert.Contains(m.transform.Find("Relic_pool").GetComponent<MMSimpleObjectPooler>().PooledGameObjects, g => g.activeSelf);
        Assert.True(Steam_complete_manager.Instance.Is_get_achievement("bomb_disposal_squad"));
        lover.Throw_bomb(); lover.Move_and_set_bombs(); lover.Spawn_line_bomb();
        UnityHost.Step(2);
        Assert.Empty(UnityHost.Exceptions);
    }
}

public class BossRangerTests
{
    [Fact]
    public void Ranger_moves_inside_the_fence_fans_a_rapid_shot_at_the_player_snipes_and_drops_the_relic_chest()
    {
        var boss = MapWorld.BossWave("Spark", "Ranger");
        var m = Infinity_mode_game_manager.instance;
        var player = TopDown_custom_myCharacter.instance;
        var ranger = boss.GetComponent<Ranger_script>();
        boss.GetComponent<Health>().OnDeath += ranger.OnDeath;      // the prefab's death feedback
        boss.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove = false;
        boss.transform.position = new Vector3(0, 3);
        UnityHost.Step(2);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());

        // Moving: a dash of min_move_dist to a point inside the fence, its time on the blackboard.
        var from = boss.transform.position;
        ranger.Moving();
        UnityHost.Run(0.8f);
        Assert.InRange(Vector3.Distance(from, boss.transform.position), 6.9f, 7.1f);
        Assert.True(GameObject.FindGameObjectWithTag("Fence").GetComponent<Collider2D>().bounds.Contains(boss.transform.position));
        Assert.Equal(0.75f, boss.GetComponent<Blackboard>().GetVariableValue<float>("moving_time"));
        Assert.Equal(1, boss.GetComponent<Blackboard>().GetVariableValue<int>("move_shoot_count"));

        // Rapid shot: six lines fanned from -45° around the aim at the player; the shots that cross her each hit for 20.
        boss.transform.position = new Vector3(-8, 6);                   // (both clear of the Core)
        player.transform.position = boss.transform.position + new Vector3(6, 0);
        ranger.Set_rapid_shot_indicator(true);
        var lines = ranger.rapid_shot_indicator.GetComponentsInChildren<WalldoffStudios.Indicators.LineIndicator>();
        float aim = Vector2.SignedAngle(Vector2.right, player.transform.position - ranger.rapid_weapon.transform.position);
        Assert.Equal(aim - 45f, Vector2.SignedAngle(Vector2.right, lines[0].transform.up), 1);
        Assert.Equal(aim + 55f, Vector2.SignedAngle(Vector2.right, lines[5].transform.up), 1);
        var hp = player.GetComponent<Health>().CurrentHealth;
        ranger.Rapid_shot();
        UnityHost.Run(0.4f);
        Assert.Equal(6, BossWorld.Active(ranger.shoot_vfx_pool));
        Assert.True(player.GetComponent<Health>().CurrentHealth <= hp - 20, "the fan hits the player " + hp + " " + player.GetComponent<Health>().CurrentHealth + " " + player.transform.position + " " + boss.transform.position + " " + player.ConditionState.CurrentState + " " + player.GetComponent<Health>().Invulnerable);

        // Snipe: the mark lands where the player stands after the draw.
        ranger.Snipe();
        UnityHost.Run(0.75f);
        Assert.Equal(player.transform.position, ranger.snipe_pool.PooledGameObjects.Single(g => g.activeSelf).transform.position);

        // Death: indicators off, relic chest, "gun_control".
        BossWorld.Kill(boss);
        UnityHost.Step(3);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
        Assert.False(ranger.rapid_shot_indicator.gameObject.activeSelf);
        Assert.Contains(m.transform.Find("Relic_pool").GetComponent<MMSimpleObjectPooler>().PooledGameObjects, g => g.activeSelf);
        Assert.True(Steam_complete_manager.Instance.Is_get_achievement("gun_control"));
    }
}

public class BossBFArmTests
{
    [Fact]
    public void BF_arm_rains_missiles_by_where_the_player_stands_and_fires_follow_missiles()
    {
        var boss = MapWorld.BossWave("Spark", "BF_arm");
        var player = TopDown_custom_myCharacter.instance;
        var arm = boss.GetComponent<BF_arm_script>();
        boss.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove = false;
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
        Assert.Equal(new Vector3(0, 12), boss.transform.position);                         // the wave sets it on its mark
        Assert.True(boss.GetComponent<Blackboard>().GetVariableValue<bool>("is_can_hand_pattern"));

        // In front of the arm: the rain covers the field in a grid between the start marks, top to bottom.
        player.transform.position = new Vector3(0, -2);
        arm.Missile_rain();
        UnityHost.Run(1f);
        var grid = arm.missile_pool.PooledGameObjects.Where(g => g.activeSelf).Select(g => g.transform.position).ToList();
        Assert.True(grid.Count >= 6, grid.Count.ToString());
        Assert.All(grid, p => { Assert.InRange(p.x, -10f, 10f); Assert.InRange(p.y, -5f, 5f); });
        foreach (var g in arm.missile_pool.PooledGameObjects) g.SetActive(false);

        // Behind it: two rows sweep from one start mark to the other at the marks' height.
        player.transform.position = new Vector3(0, 8);
        arm.Missile_rain();
        UnityHost.Run(1f);
        var rows = arm.missile_pool.PooledGameObjects.Where(g => g.activeSelf).Select(g => g.transform.position).ToList();
        Assert.True(rows.Count >= 4);
        Assert.All(rows, p => Assert.True(Mathf.Abs(p.y - 8f) < 0.01f || Mathf.Abs(p.y - 4f) < 0.01f, p.ToString()));

        // Follow missiles leave the two launchers in turn until the next rain stops them.
        arm.Shoot_follow_missiles();
        UnityHost.Run(1.2f);
        var follow = arm.follow_missile_pool.PooledGameObjects.Where(g => g.activeSelf).Select(g => g.transform.position.x).ToList();
        Assert.Equal(new[] { -3f, 3f, -3f }, follow);
        arm.Missile_rain();
        Assert.False(arm.is_follow_shoot);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
    }

    [Fact]
    public void BF_arm_hands_slam_rocket_punch_and_sweep_then_its_death_drops_its_back_wall_and_field_marks_and_crushes_both_hands()
    {
        var boss = MapWorld.BossWave("Spark", "BF_arm");
        var m = (Defense_map_game_manager)Infinity_mode_game_manager.instance;
        var player = TopDown_custom_myCharacter.instance;
        var arm = boss.GetComponent<BF_arm_script>();
        boss.GetComponent<Health>().OnDeath += arm.Death_anim_player;                  // the prefab's death feedback
        boss.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove = false;
        boss.transform.position = new Vector3(0, 10);
        UnityHost.Step(2);
        var bb = boss.GetComponent<Blackboard>();
        var hand = arm.left_hand;
        var origin = hand.transform.localPosition;
        var health = player.GetComponent<Health>();

        // Slam: the hand chases the player, comes down on her, and two rings of eight projectiles leave the spot.
        player.transform.position = new Vector3(-6, 0);
        var hp = health.CurrentHealth;
        hand.Slam();
        UnityHost.Step(2);
        Assert.False(bb.GetVariableValue<bool>("is_can_hand_pattern"));
        arm.Slam();                                                          // a hand is busy: the arm starts no other slam
        Assert.False(arm.right_hand.is_patterned);
        UnityHost.RunUntil(() => health.CurrentHealth < hp, 2f);
        Assert.Equal(hp - 20, health.CurrentHealth);
        var spot = player.transform.position;
        UnityHost.Run(0.35f);
        Assert.Equal(8, BossWorld.Active(hand.slam_projectile_pool));
        Assert.All(hand.slam_projectile_pool.PooledGameObjects.Where(g => g.activeSelf), g => Assert.True(Vector3.Distance(g.transform.position, spot) < 0.5f));
        UnityHost.Run(0.35f);
        Assert.Equal(16, BossWorld.Active(hand.slam_projectile_pool));
        UnityHost.Run(0.3f);
        Assert.Same(arm.transform, hand.transform.parent);                  // back at the arm, free for the next pattern
        Assert.True(Vector3.Distance(origin, hand.transform.localPosition) < 0.1f);
        Assert.False(hand.is_patterned);
        UnityHost.Step();
        Assert.True(bb.GetVariableValue<bool>("is_can_hand_pattern"));

        // Rocket punch: the hand lines up with the player's x, lands on her, then drives down the field spawning impacts.
        UnityHost.Run(1.1f);                                                // her invulnerability from the slam runs out
        player.transform.position = new Vector3(5, 7);
        hp = health.CurrentHealth;
        hand.Rocket_punch();
        UnityHost.Run(1.25f);
        Assert.Equal(5f, hand.transform.position.x, 2);
        Assert.Equal(hp - 15, health.CurrentHealth);
        Assert.True(hand.punch_collider.activeSelf);
        var top = hand.transform.position.y;
        UnityHost.Run(1.25f);
        Assert.True(hand.transform.position.y < top - 15f, hand.transform.position.ToString());
        Assert.True(BossWorld.Active(hand.slam_projectile_spawner_pool) >= 3);
        Assert.False(hand.punch_collider.activeSelf);
        UnityHost.Run(1f);
        Assert.True(BossWorld.Active(hand.slam_projectile_pool) >= 4);        // each impact fans four shots
        Assert.Same(arm.transform, hand.transform.parent);
        Assert.True(Vector3.Distance(origin, hand.transform.localPosition) < 2f);      // its return lerp stops a frame short of the mark

        // Sweep: both hands come down beside the player, then sweep to the far end of the field and back the other way.
        foreach (var g in hand.slam_projectile_pool.PooledGameObjects) g.SetActive(false);
        UnityHost.Run(1.1f);
        player.transform.position = new Vector3(0, 0);
        arm.Sweep();
        Assert.Equal(2 * (0.3f + 0.2f + 0.1f), bb.GetVariableValue<float>("sweep_time"), 3);
        var seen = new HashSet<Vector3>(); bool swept = false;
        for (int i = 0; i < 200; i++)
        {
            UnityHost.Step();
            seen.Add(hand.transform.position);
            swept |= hand.sweep_collider.activeSelf;
        }
        // (each move lerps to a frame short of its mark)
        Assert.Contains(seen, p => Vector3.Distance(p, new Vector3(7, 0)) < 1f);   // 7 to the right of the player, at the start line
        Assert.Contains(seen, p => Vector3.Distance(p, new Vector3(-10, 0)) < 1f);
        Assert.Contains(seen, p => Vector3.Distance(p, new Vector3(-14, -4)) < 1f);
        Assert.Contains(seen, p => Vector3.Distance(p, new Vector3(6, -4)) < 1f);
        Assert.True(swept);
        Assert.False(hand.is_patterned || arm.right_hand.is_patterned);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());

        // Death mid-pattern: its marks and back wall go, its model plays its death, then both hands are crushed; "Open_your_fist".
        var props = GameObject.FindGameObjectWithTag("BF_arm_properties");
        Assert.True(m.bf_arm_back_collider.activeSelf);
        arm.left_hand.Slam();
        UnityHost.Step(3);
        BossWorld.Kill(boss);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
        Assert.False(props.activeSelf);
        Assert.False(m.bf_arm_back_collider.activeSelf);
        Assert.True(boss.transform.Find("Model").GetComponent<Animator>().__IsTriggerSet("Dead"));
        UnityHost.Step();
        Assert.False(arm.left_hand.anim.__IsTriggerSet("Destroy"));
        UnityHost.Run(0.15f);
        Assert.True(arm.left_hand.anim.__IsTriggerSet("Destroy") && arm.right_hand.anim.__IsTriggerSet("Destroy"));
        UnityHost.Run(0.7f);
        Assert.False(arm.left_hand.gameObject.activeSelf || arm.right_hand.gameObject.activeSelf);
        Assert.True(Steam_complete_manager.Instance.Is_get_achievement("Open_your_fist"));
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
    }
}
