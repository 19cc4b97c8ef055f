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

// Bosses on Spark: each boss as the map's boss wave spawns it from the example's Spark scene, its patterns, its death.
public class BossBombLoverTests
{
    /// <summary>
    /// The wave comes from the map's own Spark scene, so the gates, quest and pools checked here
    /// are the scene's.
    /// </summary>
    [Fact]
    public void Spark_boss_wave_brings_Bomb_lover_in_behind_closed_gates_her_tree_throws_sets_and_lines_bombs_on_the_player_and_she_drops_the_relic_chest()
    {
        var boss = MapWorld.BossWave("Spark", "Bomb_lover");
        // The cast is needed because shutters, boss_profile_parent and bf_arm_back_collider are
        // read from the defense map manager, not the base manager.
        var m = (Defense_map_game_manager)Infinity_mode_game_manager.instance;
        var player = TopDown_custom_myCharacter.instance;
        var health = player.GetComponent<Health>();
        var lover = boss.GetComponent<Bomb_lover_script>();
        // The wave: the gates close, her entrance talk is read, then her tree runs and her health bar shows.
        Assert.All(m.shutters, s => Assert.False(s.GetComponent<Animator>().GetBool("Is_open")));
        Assert.True(boss.GetComponent<NodeCanvas.BehaviourTrees.BehaviourTreeOwner>().enabled);
        Assert.True(m.boss_profile_parent.activeSelf);
        // An active first-meet quest is how the test knows her entrance talk was read.
        Assert.Equal(QuestState.Active, QuestLog.GetQuestState("Bomb_lover_first_meet"));

        // Her tree throws a bomb where the player stands: it blows up there for its damage.
        player.transform.position = new Vector3(5, -2);
        var hp = health.CurrentHealth;
        UnityHost.RunUntil(() => health.CurrentHealth < hp, 3f);
        // The drop must be exactly 20, so a second hit landing in the same step would fail this.
        Assert.Equal(hp - 20, health.CurrentHealth);

        // She walks setting bombs, each somewhere within max_throw_distance of the player; then the big bang sets nine bombs round her.
        var targets = new HashSet<Vector3>();
        UnityHost.RunUntil(() =>
        {
            foreach (var g in lover.bomb_pool.PooledGameObjects.Where(g => g.activeSelf && g.GetComponent<Bomb_lover_bomb>().is_throw_bomb)) targets.Add(g.GetComponent<Bomb_lover_bomb>().destination);
            // Nine active bombs at once marks the big bang.
            return BossWorld.Active(lover.bomb_pool) == 9;
        }, 6f);
        // At least three different targets show she walked and threw more than once.
        Assert.True(targets.Count >= 3);
        // The bound is 10 plus a hundredth of slack for float rounding. It is measured from where
        // the player has stood since the throw.
        Assert.All(targets, t => Assert.True(Vector3.Distance(t, player.transform.position) <= 10.01f));
        // The big bang is checked at the step nine bombs are up: every active bomb must sit within
        // 7.1 of her.
        Assert.All(lover.bomb_pool.PooledGameObjects.Where(g => g.activeSelf), g => Assert.True(Vector3.Distance(g.transform.position, boss.transform.position) < 7.1f));

        // Line bombs ring the field's centre; each blows along its lines: the player on one is hit, small blasts run along it.
        UnityHost.RunUntil(() => BossWorld.Active(lover.linear_bomb_pool) > 0, 5f);
        // First has something to find only because the wait above ended with a line bomb active.
        var line = lover.linear_bomb_pool.PooledGameObjects.First(g => g.activeSelf).transform.position;
        // The line bomb must lie 3 to 5 from the fence's centre, with a hundredth of slack each
        // side.
        Assert.InRange(Vector3.Distance(line, GameObject.FindGameObjectWithTag("Fence").transform.position), 2.99f, 5.01f);
        // Three straight up from the bomb. The test relies on one of its lines running along y.
        player.transform.position = line + new Vector3(0, 3);
        hp = health.CurrentHealth;
        UnityHost.RunUntil(() => health.CurrentHealth < hp, 2f);
        // At least 15 rather than exactly 15, since the small blasts along the line may add to the
        // first hit.
        Assert.True(health.CurrentHealth <= hp - 15);
        // The small booms come from the shared pool under Global_pools, not from a pool on the
        // boss.
        Assert.True(BossWorld.Active(GameObject.Find("Global_pools").transform.Find("Bomb_lover_small_boom_pool").GetComponent<MMSimpleObjectPooler>()) > 0);

        // Death: relic chest and "bomb_disposal_squad"; her tree's late calls after death do nothing.
        BossWorld.Kill(boss);
        // Three seconds after death leave her tree time to make its late calls. The assertion
        // below lists any exception they raised.
        UnityHost.Run(3f);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
        // Any active object in the manager's Relic_pool counts as the relic chest.
        Assert.Contains(m.transform.Find("Relic_pool").GetComponent<MMSimpleObjectPooler>().PooledGameObjects, g => g.activeSelf);
        Assert.True(Steam_complete_manager.Instance.Is_get_achievement("bomb_disposal_squad"));
    }
}

public class BossRangerTests
{
    [Fact]
    public void Ranger_tree_moves_her_inside_the_fence_fires_the_aimed_double_shot_snipes_and_she_drops_the_relic_chest()
    {
        var boss = MapWorld.BossWave("Spark", "Ranger");
        var m = Infinity_mode_game_manager.instance;
        var player = TopDown_custom_myCharacter.instance;
        var ranger = boss.GetComponent<Ranger_script>();
        var bb = boss.GetComponent<Blackboard>();
        player.transform.position = new Vector3(-8, -6);               // (clear of the Core)

        // Her tree moves her min_move_dist to points inside the fence; the second move aims the double shot's lines at the player.
        UnityHost.RunUntil(() => bb.GetVariableValue<int>("move_shoot_count") == 2, 3f);
        var from = boss.transform.position;
        UnityHost.Run(0.78f);
        // The move must cover 7, plus or minus 0.1.
        Assert.InRange(Vector3.Distance(from, boss.transform.position), 6.9f, 7.1f);
        // Bounds is the collider's axis-aligned box, so this checks the box round the fence, not
        // its exact shape.
        Assert.True(GameObject.FindGameObjectWithTag("Fence").GetComponent<Collider2D>().bounds.Contains(boss.transform.position));
        var lines = ranger.moving_shot_indicator.GetComponentsInChildren<WalldoffStudios.Indicators.LineIndicator>();
        // At least two line indicators must exist under the double-shot indicator.
        Assert.True(lines[0].IsAiming && lines[1].IsAiming);

        // The double shot goes down its lines: the player stepping onto the first is hit for 20.
        player.transform.position = ranger.rapid_weapon.transform.position + lines[0].transform.up * 5f;
        var hp = player.GetComponent<Health>().CurrentHealth;
        UnityHost.RunUntil(() => player.GetComponent<Health>().CurrentHealth < hp, 1.5f);
        Assert.Equal(hp - 20, player.GetComponent<Health>().CurrentHealth);

        // Snipe: the mark lands where the player stands after the draw.
        UnityHost.RunUntil(() => BossWorld.Active(ranger.snipe_pool) > 0, 2f);
        // Assert.Equal compares Vector3 exactly, and Single requires exactly one active snipe
        // mark.
        Assert.Equal(player.transform.position, ranger.snipe_pool.PooledGameObjects.Single(g => g.activeSelf).transform.position);

        // Rapid shot: six lines fanned at the player, then a shot down each: the player on one is hit for 20.
        UnityHost.RunUntil(() => ranger.rapid_shot_indicator.IsAiming, 2f);
        var fan = ranger.rapid_shot_indicator.GetComponentsInChildren<WalldoffStudios.Indicators.LineIndicator>();
        // The fourth of the six fan lines, six along it from the weapon.
        player.transform.position = ranger.rapid_weapon.transform.position + fan[3].transform.up * 6f;
        hp = player.GetComponent<Health>().CurrentHealth;
        UnityHost.RunUntil(() => player.GetComponent<Health>().CurrentHealth < hp, 1.5f);
        Assert.Equal(hp - 20, player.GetComponent<Health>().CurrentHealth);
        // One shot effect per fan line: six.
        Assert.Equal(6, BossWorld.Active(ranger.shoot_vfx_pool));

        // Death flower, then bullet storm: she charges (its indicator), then sprays all round while running: the player within range takes 15.
        foreach (var (aim, spray) in new[] { (ranger.death_flower_indicator, ranger.death_flower_vfx), (ranger.bullet_storm_indicator, ranger.bullet_storm_vfx) })
        {
            UnityHost.RunUntil(() => aim.IsAiming, 5f);
            player.transform.position = boss.transform.position + new Vector3(3, 0);
            // Resetting to 100 makes the expected health 85 for both sprays, whatever hits came
            // before.
            player.GetComponent<Health>().SetHealth(hp = 100);
            UnityHost.RunUntil(() => player.GetComponent<Health>().CurrentHealth < hp, 2f);
            Assert.True(spray.activeSelf);
            Assert.Equal(hp - 15, player.GetComponent<Health>().CurrentHealth);
            // Each spray is waited out, so the next pattern's aim starts clean.
            UnityHost.RunUntil(() => !spray.activeSelf, 3f);
        }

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
    public void BF_arm_tree_slams_rains_missiles_in_front_of_it_rocket_punches_and_sweeps_then_its_death_drops_its_back_wall_and_marks_and_crushes_both_hands()
    {
        var boss = MapWorld.BossWave("Spark", "BF_arm");
        var m = (Defense_map_game_manager)Infinity_mode_game_manager.instance;
        var player = TopDown_custom_myCharacter.instance;
        var health = player.GetComponent<Health>();
        var arm = boss.GetComponent<BF_arm_script>();
        var hands = new[] { arm.left_hand, arm.right_hand };
        arm.is_allow_follow_missile = false;                                               // (the hands and rains alone: its follow missiles have their case)
        // Exact position: the wave puts the arm on (0, 12).
        Assert.Equal(new Vector3(0, 12), boss.transform.position);                         // the wave sets it on its mark

        // Slam: a hand chases the player, comes down on her for 20, and a ring of eight projectiles leaves the spot.
        player.transform.position = new Vector3(-6, 0);
        var hp = health.CurrentHealth;
        UnityHost.RunUntil(() => health.CurrentHealth < hp, 3f);
        Assert.Equal(hp - 20, health.CurrentHealth);
        var spot = player.transform.position;
        // The hand nearest the hit spot is taken to be the one that slammed.
        var hand = hands.OrderBy(h => Vector3.Distance(h.transform.position, spot)).First();
        UnityHost.RunUntil(() => BossWorld.Active(hand.slam_projectile_pool) == 8, 1f);
        // Within 0.5 of the spot: the ring is checked as it leaves.
        Assert.All(hand.slam_projectile_pool.PooledGameObjects.Where(g => g.activeSelf), g => Assert.True(Vector3.Distance(g.transform.position, spot) < 0.5f));

        // In front of the arm the missile rain covers the field in a grid between the start marks.
        UnityHost.RunUntil(() => BossWorld.Active(arm.missile_pool) >= 6, 4f);
        // Every missile must fall inside x from -10 to 10 and y from -5 to 5.
        Assert.All(arm.missile_pool.PooledGameObjects.Where(g => g.activeSelf), g => { Assert.InRange(g.transform.position.x, -10f, 10f); Assert.InRange(g.transform.position.y, -5f, 5f); });

        // Rocket punch: a hand lines up with the player (before the arm) and lands on her for 15.
        player.transform.position = new Vector3(5, 7);
        // While no punch collider is up, hp keeps taking the current health. On the step the punch
        // lands it is no longer refreshed, so hp holds her health just before the blow.
        UnityHost.RunUntil(() => { bool down = hands.Any(h => h.punch_collider.activeSelf); if (!down) hp = health.CurrentHealth; return down; }, 6f);
        Assert.Equal(hp - 15, health.CurrentHealth);
        // Lined up means the punching hand is within 1 of the player on x.
        Assert.Contains(hands, h => h.punch_collider.activeSelf && Mathf.Abs(h.transform.position.x - player.transform.position.x) < 1f);

        // Sweep: both hands come down and sweep the field.
        UnityHost.RunUntil(() => hands.Any(h => h.sweep_collider.activeSelf), 6f);
        // 2 * (0.3 + 0.2 + 0.1) = 1.2, compared to three decimal places.
        Assert.Equal(2 * (0.3f + 0.2f + 0.1f), boss.GetComponent<Blackboard>().GetVariableValue<float>("sweep_time"), 3);

        // Nuclear launch: nuclears are set 7-12 from the field's centre; one drops on the player under it for 40.
        UnityHost.RunUntil(() => BossWorld.Active(arm.nuclear_pool) > 0, 6f);
        var nuke = arm.nuclear_pool.PooledGameObjects.First(g => g.activeSelf).GetComponent<BF_arm_nuclear>();
        // Magnitude is distance from the origin, taken as the field's centre: 7 to 12.
        Assert.InRange(nuke.transform.position.magnitude, 7f, 12f);
        UnityHost.Run(0.6f);                                                               // (the hands have slammed)
        player.transform.position = nuke.transform.position;
        // From 100, the nuclear's 40 leaves 60.
        health.SetHealth(hp = 100);
        UnityHost.RunUntil(() => nuke.vfx.activeSelf, 2f);
        Assert.Equal(60, health.CurrentHealth);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());

        // Death mid-pattern: its marks and back wall go, its model plays its death, then both hands are crushed; "Open_your_fist".
        var props = GameObject.FindGameObjectWithTag("BF_arm_properties");
        Assert.True(m.bf_arm_back_collider.activeSelf);
        BossWorld.Kill(boss);
        Assert.False(props.activeSelf);
        Assert.False(m.bf_arm_back_collider.activeSelf);
        // The Dead trigger must already be set in the kill call itself, before any time runs.
        Assert.True(boss.transform.Find("Model").GetComponent<Animator>().__IsTriggerSet("Dead"));
        UnityHost.Run(0.2f);
        Assert.True(arm.left_hand.anim.__IsTriggerSet("Destroy") && arm.right_hand.anim.__IsTriggerSet("Destroy"));
        UnityHost.Run(0.7f);
        Assert.False(arm.left_hand.gameObject.activeSelf || arm.right_hand.gameObject.activeSelf);
        Assert.True(Steam_complete_manager.Instance.Is_get_achievement("Open_your_fist"));
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
    }

    [Fact]
    public void BF_arm_slam_sends_follow_missiles_from_its_launchers_that_chase_the_player_and_blow_up_on_her_until_its_missile_rain()
    {
        var boss = MapWorld.BossWave("Spark", "BF_arm");
        var arm = boss.GetComponent<BF_arm_script>();
        var follow = arm.follow_missile_pool;
        var player = TopDown_custom_myCharacter.instance;
        var health = player.GetComponent<Health>();
        player.transform.position = new Vector3(-6, 0);

        // After its slam a missile leaves a launcher every follow_missile_interval and chases the player.
        UnityHost.RunUntil(() => BossWorld.Active(follow) > 0, 3f);
        var first = follow.PooledGameObjects.Single(g => g.activeSelf);
        // The first missile must start within 0.1 of one of the launch points.
        Assert.Contains(arm.missile_launch_trs, l => Vector3.Distance(l.position, first.transform.position) < 0.1f);
        var away = Vector3.Distance(first.transform.position, player.transform.position);
        UnityHost.Run(1f);
        // One second on, three missiles are up together: the first plus the launches made
        // meanwhile.
        Assert.Equal(3, BossWorld.Active(follow));
        // The first must have closed more than 1 on the player.
        Assert.True(Vector3.Distance(first.transform.position, player.transform.position) < away - 1f);

        // The missile rain stops the launches.
        UnityHost.RunUntil(() => BossWorld.Active(arm.missile_pool) > 0, 3f);
        int launched = BossWorld.Active(follow);
        UnityHost.Run(1f);
        // The same count a second later shows no new launch once the rain is up.
        Assert.Equal(launched, BossWorld.Active(follow));

        // Each missile flashes, then blows up on the player for 20.
        int hp = health.CurrentHealth;
        UnityHost.RunUntil(() => first.GetComponent<BF_follow_missile>().boom_vfx.activeSelf, 4f);
        // Exactly 20: only the first missile's blast may land in this wait.
        Assert.Equal(hp - 20, health.CurrentHealth);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
    }
}
