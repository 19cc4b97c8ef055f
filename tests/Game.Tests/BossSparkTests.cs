using System.Linq;
using Dorsatra.Roguelike;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using UnityEngine;
using WalldoffStudios.Indicators;
using Xunit;

public class BossRangerTests
{
    [Fact]
    public void Ranger_moves_inside_the_fence_fans_a_rapid_shot_at_the_player_snipes_and_drops_the_relic_chest()
    {
        var run = BossWorld.Run();
        var player = run.player;
        Ranger_script ranger = null;
        var boss = BossWorld.Boss("Ranger", 1000, new Vector3(0, 3), go =>
        {
            ranger = go.AddComponent<Ranger_script>();
            IndicatorController Indicator(string n, int lines)
            {
                var i = FlowWorld.Ui<IndicatorController>(go, n);
                for (int k = 0; k < lines; k++) FlowWorld.Ui<LineIndicator>(i.gameObject, "Line" + k);
                return i;
            }
            ranger.rapid_shot_indicator = Indicator("Rapid_indicator", 6);
            ranger.moving_shot_indicator = Indicator("Moving_indicator", 2);
            ranger.death_flower_indicator = Indicator("Flower_indicator", 0);
            ranger.bullet_storm_indicator = Indicator("Storm_indicator", 0);
            ranger.rapid_weapon = FlowWorld.Ui<ProjectileWeapon>(go, "Rapid_weapon");
            ranger.shoot_vfx_pool = FlowWorld.Pool(go, "Shoot_vfx_pool", UnityHost.Prefab("Shoot_vfx"), 6);
            ranger.snipe_pool = FlowWorld.Pool(go, "Snipe_pool", UnityHost.Prefab("Snipe_mark"), 1);
            ranger.rapid_shot_layer = LayerMask.GetMask("Player");
            ranger.rapid_shot_damage = 20;
            go.GetComponent<Health>().OnDeath += ranger.OnDeath;      // the prefab's death event
        });
        var m = run.manager;
        BossWorld.Enter(m, boss);
        boss.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove = false;
        UnityHost.Step(2);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());

        // Moving: a dash of min_move_dist to a point inside the fence, its time on the blackboard.
        var from = boss.transform.position;
        ranger.Moving();
        UnityHost.Run(0.8f);
        Assert.InRange(Vector3.Distance(from, boss.transform.position), 6.9f, 7.1f);
        Assert.True(BossWorld.Fence.GetComponent<Collider2D>().bounds.Contains(boss.transform.position));
        Assert.Equal(0.75f, boss.GetComponent<NodeCanvas.Framework.Blackboard>().GetVariableValue<float>("moving_time"));
        Assert.Equal(1, boss.GetComponent<NodeCanvas.Framework.Blackboard>().GetVariableValue<int>("move_shoot_count"));

        // Rapid shot: six lines fanned from -45° around the aim at the player; the shots that cross her each hit for 20.
        player.transform.position = boss.transform.position + new Vector3(6, 0);
        ranger.Set_rapid_shot_indicator(true);
        var lines = ranger.rapid_shot_indicator.GetComponentsInChildren<LineIndicator>();
        float aim = Vector2.SignedAngle(Vector2.right, player.transform.position - ranger.rapid_weapon.transform.position);
        Assert.Equal(aim - 45f, Vector2.SignedAngle(Vector2.right, lines[0].transform.up), 1);
        Assert.Equal(aim + 55f, Vector2.SignedAngle(Vector2.right, lines[5].transform.up), 1);
        var hp = player.GetComponent<Health>().CurrentHealth;
        ranger.Rapid_shot();
        UnityHost.Run(0.4f);
        Assert.Equal(6, BossWorld.Active(ranger.shoot_vfx_pool));
        Assert.True(player.GetComponent<Health>().CurrentHealth <= hp - 20, "the fan hits the player");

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

public class BossBombLoverTests
{
    static GameObject Bomb()
    {
        return UnityHost.Prefab("Bomb_lover_bomb", g =>
        {
            var b = FlowWorld.Child(g, "Bomb"); b.AddComponent<Rigidbody2D>().isKinematic = true;
            var model = FlowWorld.Child(b, "Model").AddComponent<SpriteRenderer>();
            var ind = FlowWorld.Ui<IndicatorController>(g, "Boom_range");
            var settings = FlowWorld.Ui<IndicatorSettings>(ind.gameObject, "Settings"); settings.SetRange(2f); settings.SetFillSpeed(2f);
            var touch = FlowWorld.Ui<TopDown_Custom_DamageOnTouch>(g, "Damage_on_touch");
            var bomb = g.AddComponent<Bomb_lover_bomb>();
            bomb.bomb = b.transform; bomb.model = model; bomb.boom_range_indicator = ind; bomb.damage_on_touch = touch;
            bomb.shadow = FlowWorld.Child(g, "Shadow"); bomb.boom_vfx = FlowWorld.Child(g, "Boom_vfx");
            bomb.boom_radius = 2f; bomb.boom_damage = 20; bomb.throw_time = 0.5f;
            bomb.target_layer = LayerMask.GetMask("Player");
        });
    }

    [Fact]
    public void Bomb_lover_throws_bombs_that_blow_up_on_the_player_scatters_bombs_while_walking_and_drops_the_relic_chest()
    {
        var run = BossWorld.Run();
        var player = run.player;
        Bomb_lover_script lover = null;
        var boss = BossWorld.Boss("Bomb_lover", 1000, new Vector3(0, 3), go =>
        {
            lover = go.AddComponent<Bomb_lover_script>();
            lover.bomb_pool = FlowWorld.Pool(go, "Bomb_pool", Bomb(), 20);
            lover.throw_point = FlowWorld.Child(go, "Throw_point").transform;
            lover.count_per_line = 3; lover.set_interval = 0.1f;
            go.GetComponent<Health>().OnDeath += lover.OnDeath;
        });
        var m = run.manager;
        BossWorld.Enter(m, boss);
        boss.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove = false;
        UnityHost.Step(2);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());

        // Throw: the bomb flies to where the player stands and blows up there for its damage.
        player.transform.position = new Vector3(5, -2);
        var hp = player.GetComponent<Health>().CurrentHealth;
        lover.Throw_bomb();
        UnityHost.Step(2);
        var thrown = lover.bomb_pool.PooledGameObjects.Single(g => g.activeSelf).GetComponent<Bomb_lover_bomb>();
        Assert.Equal(player.transform.position, thrown.destination);
        Assert.True(thrown.boom_range_indicator.IsAiming);
        UnityHost.Run(0.6f);
        Assert.Equal(hp - 20, player.GetComponent<Health>().CurrentHealth);
        UnityHost.Run(0.3f);
        Assert.False(thrown.gameObject.activeSelf);

        // Move and set bombs: while she walks, a bomb every interval is thrown somewhere within max_throw_distance of the player.
        player.transform.position = new Vector3(-6, -3);
        lover.move_time = 2.1f; lover.bomb_spread_interval = 1f;
        lover.Move_and_set_bombs();
        var targets = new System.Collections.Generic.HashSet<Vector3>();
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

        // Death: relic chest and "bomb_disposal_squad".
        BossWorld.Kill(boss);
        UnityHost.Step(3);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
        Assert.Contains(m.transform.Find("Relic_pool").GetComponent<MMSimpleObjectPooler>().PooledGameObjects, g => g.activeSelf);
        Assert.True(Steam_complete_manager.Instance.Is_get_achievement("bomb_disposal_squad"));
        lover.Throw_bomb(); lover.Move_and_set_bombs(); lover.Spawn_line_bomb();           // a late call from her tree after death does nothing
        UnityHost.Step(2);
        Assert.Empty(UnityHost.Exceptions);
    }
}

public class BossBFArmTests
{
    static GameObject Point(GameObject parent, string name, Vector3 at)
    {
        var p = FlowWorld.Child(parent, name); p.transform.position = at; return p;
    }

    static BF_arm_hand Hand(GameObject arm, string name, bool left)
    {
        var go = FlowWorld.Child(arm, name);
        go.transform.localPosition = new Vector3(left ? -4 : 4, -2);
        var hand = go.AddComponent<BF_arm_hand>();
        hand.is_left_hand = left;
        hand.hand_image = FlowWorld.Child(go, "Hand_image").transform;
        hand.shadow = FlowWorld.Child(go, "Shadow").transform;
        hand.anim = go.AddComponent<Animator>();
        hand.rocket_punch_indicator = FlowWorld.Ui<IndicatorController>(go, "Punch_indicator");
        hand.slam_indicator = FlowWorld.Ui<IndicatorController>(go, "Slam_indicator");
        hand.sweep_indicator = FlowWorld.Ui<IndicatorController>(go, "Sweep_indicator");
        return hand;
    }

    [Fact]
    public void BF_arm_rains_missiles_by_where_the_player_stands_fires_follow_missiles_and_drops_the_relic_chest()
    {
        var run = BossWorld.Run();
        var player = run.player;
        var props = UnityHost.Prefab("BF_arm_properties", g =>
        {
            g.tag = "BF_arm_properties";
            FlowWorld.Child(g, "DroneSpawnPoints");
            foreach (var side in new[] { "Sweep_to_left_point", "Sweep_to_right_point" })
            {
                var s = FlowWorld.Child(g, side);
                foreach (var p in new[] { "Left_hand_start_point", "Left_hand_end_point", "Right_hand_start_point", "Right_hand_end_point" }) FlowWorld.Child(s, p);
            }
            var behind = Point(g, "Behind_area", new Vector3(0, 8)); behind.AddComponent<BoxCollider2D>().size = new Vector2(30, 4);
            behind.GetComponent<BoxCollider2D>().isTrigger = true;
            Point(g, "Missile_start_left", new Vector3(-10, 6)); Point(g, "Missile_start_right", new Vector3(10, 6));
            Point(g, "Missile_limit_up", new Vector3(0, 5)); Point(g, "Missile_limit_down", new Vector3(0, -5));
        });
        BF_arm_script arm = null;
        var boss = BossWorld.Boss("BF_arm", 3000, new Vector3(0, 10), go =>
        {
            arm = go.AddComponent<BF_arm_script>();
            arm.bf_arm_properties_prefab = props;
            arm.model = go.transform.Find("Model");
            arm.left_hand = Hand(go, "Left_hand", true); arm.right_hand = Hand(go, "Right_hand", false);
            arm.missile_pool = FlowWorld.Pool(go, "Missile_pool", UnityHost.Prefab("BF_missile"), 20);
            arm.follow_missile_pool = FlowWorld.Pool(go, "Follow_missile_pool", UnityHost.Prefab("BF_follow_missile"), 4);
            arm.missile_launch_trs = new[] { Point(go, "Launcher_L", new Vector3(-3, 10)).transform, Point(go, "Launcher_R", new Vector3(3, 10)).transform };
            arm.missile_radius = 2f; arm.missile_set_interval = 0.01f; arm.follow_missile_interval = 0.5f;
        });
        var m = run.manager;
        BossWorld.Enter(m, boss);
        boss.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove = false;
        UnityHost.Step(2);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
        Assert.True(boss.GetComponent<NodeCanvas.Framework.Blackboard>().GetVariableValue<bool>("is_can_hand_pattern"));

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

        // Death: relic chest and "Open_your_fist".
        BossWorld.Kill(boss);
        UnityHost.Step(3);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
        Assert.Contains(m.transform.Find("Relic_pool").GetComponent<MMSimpleObjectPooler>().PooledGameObjects, g => g.activeSelf);
        Assert.True(Steam_complete_manager.Instance.Is_get_achievement("Open_your_fist"));
    }
}
