using System.Collections.Generic;
using System.Linq;
using Dorsatra.Roguelike;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using NodeCanvas.Framework;
using UnityEngine;
using WalldoffStudios.Indicators;
using Xunit;

public class BossMoreBombLoverTests
{
    // The bomb prefab: a pooled bomb whose range indicator holds its IndicatorSettings on a child.
    static GameObject Bomb()
    {
        return UnityHost.Prefab("Bomb_lover_bomb", g =>
        {
            var b = FlowWorld.Child(g, "Bomb"); b.AddComponent<Rigidbody2D>().isKinematic = true;
            var model = FlowWorld.Child(b, "Model").AddComponent<SpriteRenderer>();
            var ind = FlowWorld.Ui<IndicatorController>(g, "Boom_range");
            var settings = FlowWorld.Ui<IndicatorSettings>(ind.gameObject, "Settings"); settings.SetRange(2f); settings.SetFillSpeed(2f);
            var touch = FlowWorld.Ui<Dorsatra.Roguelike.TopDown_Custom.TopDown_Custom_DamageOnTouch>(g, "Damage_on_touch");
            var bomb = g.AddComponent<Bomb_lover_bomb>();
            bomb.bomb = b.transform; bomb.model = model; bomb.boom_range_indicator = ind; bomb.damage_on_touch = touch;
            bomb.shadow = FlowWorld.Child(g, "Shadow"); bomb.boom_vfx = FlowWorld.Child(g, "Boom_vfx");
            bomb.boom_radius = 1.5f; bomb.boom_damage = 20;
            bomb.target_layer = LayerMask.GetMask("Player");
        });
    }

    [Fact]
    public void Big_bang_sets_three_arcs_of_bombs_around_her_that_each_blow_up_after_their_fill_time()
    {
        var run = BossWorld.Run();
        Bomb_lover_script lover = null;
        var boss = BossWorld.Boss("Bomb_lover", 1000, new Vector3(0, 3), go =>
        {
            lover = go.AddComponent<Bomb_lover_script>();
            lover.bomb_pool = FlowWorld.Pool(go, "Bomb_pool", Bomb(), 20);
            lover.throw_point = FlowWorld.Child(go, "Throw_point").transform;
            lover.count_per_line = 3; lover.set_interval = 0.1f; lover.interval_ang = 36f;
        });
        BossWorld.Enter(run.manager, boss);
        boss.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove = false;
        UnityHost.Step(2);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());

        // Every bomb in the pool waits inactive; the settings are read from the pooled bomb all the same.
        lover.Big_bang_ready();
        UnityHost.Run(0.25f);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
        var set = lover.bomb_pool.PooledGameObjects.Where(g => g.activeSelf).ToList();
        Assert.Equal(9, set.Count);                                           // three lines of count_per_line
        Assert.Equal(9, set.Select(g => g.transform.position).Distinct().Count());
        // Each arc: its bombs one Range (2) from the middle of its line; a line starts one unit out along one of three
        // directions 120° apart and runs Range x (count-1) along the next one.
        var d = new[] { Vector3.up, Quaternion.AngleAxis(-120, Vector3.forward) * Vector3.up, Quaternion.AngleAxis(120, Vector3.forward) * Vector3.up };
        var centres = Enumerable.Range(0, 3).Select(i => boss.transform.position + d[i] + d[(i + 1) % 3] * 2f).ToList();
        Assert.All(centres, c => Assert.Equal(3, set.Count(g => Mathf.Abs(Vector3.Distance(g.transform.position, c) - 2f) < 0.01f)));
        // Each blows up 1/FillSpeed (0.5 s) after it is set: the player beside the first bomb is hurt.
        var player = run.player;
        var first = set[0];
        player.transform.position = first.transform.position + new Vector3(0.5f, 0);
        var hp = player.GetComponent<Health>().CurrentHealth;
        UnityHost.Run(0.35f);
        Assert.True(player.GetComponent<Health>().CurrentHealth <= hp - 20);
        UnityHost.Run(0.6f);
        Assert.Equal(0, BossWorld.Active(lover.bomb_pool));
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
    }
}

public class BossMoreBFArmTests
{
    static GameObject Point(GameObject parent, string name, Vector3 at)
    {
        var p = FlowWorld.Child(parent, name); p.transform.position = at; return p;
    }

    static BF_arm_hand Hand(GameObject arm, string name, bool left, GameObject projectile)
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
        FlowWorld.Ui<IndicatorSettings>(hand.slam_indicator.gameObject, "Settings");
        hand.sweep_indicator = FlowWorld.Ui<IndicatorController>(go, "Sweep_indicator");
        hand.debugging_mesh = FlowWorld.Ui<Mesh_Testing>(go, "Debug_mesh");
        hand.debugging_mesh.meshRenderer = hand.debugging_mesh.gameObject.AddComponent<MeshRenderer>();
        hand.debugging_mesh.gameObject.AddComponent<MeshFilter>();
        hand.slam_vfx = FlowWorld.Child(go, "Slam_vfx"); hand.slam_vfx.SetActive(false);
        hand.slam_ready_vfx = FlowWorld.Child(go, "Slam_ready_vfx"); hand.slam_ready_vfx.SetActive(false);
        hand.punch_collider = FlowWorld.Child(go, "Punch_collider"); hand.punch_collider.SetActive(false);
        hand.sweep_collider = FlowWorld.Child(go, "Sweep_collider"); hand.sweep_collider.SetActive(false);
        hand.slam_target_layer = LayerMask.GetMask("Player");
        hand.slam_projectile_pool = FlowWorld.Pool(go, "Slam_projectile_pool", projectile, 16);
        hand.slam_projectile_spawner_pool = FlowWorld.Pool(go, "Spawner_pool", UnityHost.Prefab("Projectile_spawner"), 4);
        hand.hands_up_time = 0.1f; hand.hands_down_time = 0.1f; hand.return_time = 0.2f;
        hand.slam_count = 1; hand.slam_indicator_time = 1f; hand.slam_stop_time = 0.2f; hand.slam_chase_speed = 30f;
        hand.slam_interval = 0.4f; hand.leaving_interval = 0f; hand.slam_damage = 20; hand.slam_damage_radius = 3f;
        hand.punch_indicator_time = 1f; hand.punch_pull_time = 0.5f; hand.punch_charge_time = 0.2f; hand.punch_chase_speed = 30f;
        hand.punch_move_time = 0.5f; hand.punch_move_distance = 20f; hand.punch_impact_count = 4; hand.punch_damage = 15; hand.punch_damage_radius = 3f;
        hand.sweep_positioning_time = 0.3f; hand.sweep_indicator_time = 0.3f; hand.sweep_speed = 40f; hand.sweep_stop_delay = 0.2f;
        return hand;
    }

    internal static BF_arm_script Arm(out GameObject boss)
    {
        var props = UnityHost.Prefab("BF_arm_properties", g =>
        {
            g.tag = "BF_arm_properties";
            FlowWorld.Child(g, "DroneSpawnPoints");
            var l = FlowWorld.Child(g, "Sweep_to_left_point");
            Point(l, "Left_hand_start_point", new Vector3(10, 0)); Point(l, "Left_hand_end_point", new Vector3(-10, 0));
            Point(l, "Right_hand_start_point", new Vector3(14, 0)); Point(l, "Right_hand_end_point", new Vector3(-6, 0));
            var r = FlowWorld.Child(g, "Sweep_to_right_point");
            Point(r, "Left_hand_start_point", new Vector3(-14, -4)); Point(r, "Left_hand_end_point", new Vector3(6, -4));
            Point(r, "Right_hand_start_point", new Vector3(-10, -4)); Point(r, "Right_hand_end_point", new Vector3(10, -4));
        });
        var projectile = UnityHost.Prefab("BF_slam_projectile", g =>
        {
            FlowWorld.Child(g, "Model");
            g.AddComponent<CircleCollider2D>().isTrigger = true;
            var p = g.AddComponent<Projectile>(); p.Speed = 5f; p.LifeTime = 3f;
        });
        BF_arm_script arm = null;
        boss = BossWorld.Boss("BF_arm", 3000, new Vector3(0, 10), go =>
        {
            arm = go.AddComponent<BF_arm_script>();
            arm.bf_arm_properties_prefab = props;
            arm.model = go.transform.Find("Model");
            arm.camera_shake_feedback = FlowWorld.Ui<MoreMountains.Feedbacks.MMFeedbacks>(go, "Camera_shake");
            arm.left_hand = Hand(go, "Left_hand", true, projectile); arm.right_hand = Hand(go, "Right_hand", false, projectile);
            arm.sweep_aftermath_pool = FlowWorld.Pool(go, "Aftermath_pool", UnityHost.Prefab("Sweep_aftermath"), 4);
        });
        return arm;
    }

    [Fact]
    public void BF_arm_hands_slam_on_the_player_with_a_projectile_ring_rocket_punch_down_the_field_and_sweep_across_it_then_come_back()
    {
        var run = BossWorld.Run();
        var player = run.player;
        var arm = Arm(out var boss);
        BossWorld.Enter(run.manager, boss);
        boss.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove = false;
        UnityHost.Step(2);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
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
        UnityHost.Run(1.35f);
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
    }
}

public class BossMoreSparkWaveTests
{
    [Fact]
    public void Spark_boss_wave_closes_the_gates_brings_Bomb_lover_in_beside_the_player_and_clears_the_enemies_outside_the_fence()
    {
        var run = BossWorld.Run();
        var m = BossMoreWorld.Spark(run);
        Assert.Same(m, Infinity_mode_game_manager.instance);
        m.bomb_lover_sprite = new Sprite();
        run.player.transform.position = new Vector3(0, 0);
        var straggler = Object.Instantiate(FlowWorld.EnemyPrefab("Normal_slime", 10));  // a wave enemy left outside the boss fence
        straggler.transform.position = new Vector3(30, 0);
        var boss = BossWorld.Boss("Bomb_lover", 1000, new Vector3(0, 3), go =>
        {
            var lover = go.AddComponent<Bomb_lover_script>();
            lover.bomb_pool = FlowWorld.Pool(go, "Bomb_pool", UnityHost.Prefab("Bomb"), 2);
            lover.throw_point = FlowWorld.Child(go, "Throw_point").transform;
            go.GetComponent<NodeCanvas.BehaviourTrees.BehaviourTreeOwner>().enabled = false;
        });
        UnityHost.Step();

        var at = BossMoreWorld.WaveSpawn(m, boss, 60f);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
        Assert.Equal(m.boss_spawn_distance, Vector3.Distance(at, run.player.transform.position), 2);   // a ring around the player
        Assert.All(m.shutters, s => Assert.False(s.GetComponent<Animator>().GetBool("Is_open")));    // the gates close
        Assert.True(m.boss_spawn_vfx.activeSelf);
        Assert.Equal(at, m.boss_spawn_vfx.transform.position);
        Assert.Same(m.bomb_lover_sprite, m.boss_profile_image.sprite);
        Assert.False(boss.activeSelf);
        UnityHost.Run(0.7f);
        Assert.True(boss.activeSelf);
        Assert.Equal(CharacterStates.CharacterConditions.Dead, straggler.GetComponent<Character>().ConditionState.CurrentState);
        UnityHost.Run(0.5f);
        Assert.True(PixelCrushers.DialogueSystem.DialogueManager.isConversationActive);              // her entrance talk
        Assert.False(boss.GetComponent<NodeCanvas.BehaviourTrees.BehaviourTreeOwner>().enabled);
        PixelCrushers.DialogueSystem.DialogueManager.StopConversation();                              // the player reads it through
        UnityHost.Run(0.2f);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
        Assert.True(boss.GetComponent<NodeCanvas.BehaviourTrees.BehaviourTreeOwner>().enabled);    // her tree starts after the intro
        Assert.True(m.boss_profile_parent.activeSelf);
        Assert.Equal(PixelCrushers.DialogueSystem.QuestState.Active, PixelCrushers.DialogueSystem.QuestLog.GetQuestState("Bomb_lover_first_meet"));
    }

    [Fact]
    public void BF_arm_death_drops_its_back_wall_and_field_marks_crushes_both_hands_and_plays_its_death()
    {
        var run = BossWorld.Run();
        var m = BossMoreWorld.Spark(run);
        var arm = BossMoreBFArmTests.Arm(out var boss);
        arm.missile_pool = FlowWorld.Pool(boss, "Missile_pool", UnityHost.Prefab("BF_missile"), 2);
        boss.GetComponent<Health>().OnDeath += arm.Death_anim_player;                  // the prefab's death event
        boss.GetComponent<TopDown_custom_health>().is_boss_health = true;
        boss.GetComponent<Health>().DelayBeforeDestruction = 10f;                        // as its wave leaves it
        boss.GetComponent<Health>().DisableModelOnDeath = false;                         // its death plays on the model
        BossWorld.Enter(m, boss);
        m.bf_arm_back_collider.SetActive(true);
        UnityHost.Step(2);
        var props = GameObject.FindGameObjectWithTag("BF_arm_properties");
        Assert.NotNull(props);
        arm.left_hand.Slam();                                                             // mid-pattern when it falls
        UnityHost.Step(3);

        BossWorld.Kill(boss);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
        Assert.False(props.activeSelf);
        Assert.False(m.bf_arm_back_collider.activeSelf);
        Assert.True(boss.transform.Find("Model").GetComponent<Animator>().__IsTriggerSet("Dead"));
        Assert.Null(GameObject.Find("[SimpleObjectPooler] BF_missile"));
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
