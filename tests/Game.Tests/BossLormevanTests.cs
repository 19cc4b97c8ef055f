using System.Linq;
using Dorsatra.Roguelike;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using NodeCanvas.Framework;
using UnityEngine;
using Xunit;

public class BossDarkWizardTests
{
    static GameObject Soul()
    {
        return BossWorld.Body("Soul_fire", g =>
        {
            g.GetComponent<TopDown_custom_health>().shield_effects = new ParticleSystem[0];
            g.AddComponent<TopDown_Custom_DamageOnTouch>().DamageCaused = 3;
            g.AddComponent<Warning_Outline_Use>();
            var soul = g.AddComponent<SoulFire>();
            soul.movement = g.AddComponent<Zigzag_Movement>();
            soul.model_obj = g.transform.Find("Model").gameObject;
            soul.model_renderer = soul.model_obj.GetComponent<SpriteRenderer>();
            soul.rage_icon_obj = FlowWorld.Child(g, "Rage_icon"); soul.shield_obj = FlowWorld.Child(g, "Shield");
            soul.custom_outline = new WarningOutLine();
            soul.damage_obj = FlowWorld.Child(g, "Explosion");
            soul.damage_obj.AddComponent<CircleCollider2D>().radius = 2f; soul.damage_obj.GetComponent<CircleCollider2D>().isTrigger = true;
            soul.damage_obj.AddComponent<Rigidbody2D>().isKinematic = true;
            soul.explosion_damage_script = soul.damage_obj.AddComponent<Collider_TriggerEnter_Damage_Script>();
            soul.explosion_damage_script.event_On_Disable = new UnityEngine.Events.UnityEvent();
            soul.damage_obj.SetActive(false);
            soul.explosion_damage = 15; soul.explosion_life_time = 0.3f;
        });
    }

    [Fact]
    public void Dark_wizard_sends_wander_souls_out_that_explode_on_call_and_drops_the_relic_chest()
    {
        var run = BossWorld.Run();
        var player = run.player;
        FlowWorld.Pool(GameObject.Find("Global_pools"), "Warning_outline_pool", UnityHost.Prefab("Warning_outline", g => g.AddComponent<MMPoolableObject>()), 6);
        Pattern_SpawnWanderSoul souls = null;
        var boss = BossWorld.Boss("Dark_Wizard", 2000, Vector3.zero, go =>
        {
            souls = go.AddComponent<Pattern_SpawnWanderSoul>();
            souls.soul_pool = FlowWorld.Pool(go, "Soul_pool", Soul(), 4);
            souls.wander_soul_count = 4; souls.spawn_distance = 3f;
            souls.wander_soul_life_time_min = 10f; souls.wander_soul_life_time_max = 10f;
            souls.move_speed = 2f; souls.move_start_interval = 0.2f; souls.zig_zag_correction_angle = 30f; souls.zig_zag_distance = 1f;
            souls.zig_zag_count_min = 1; souls.zig_zag_count_max = 2;
            souls.explosion_casting_time = 1f;
        });
        var m = run.manager;
        BossWorld.Enter(m, boss);
        boss.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove = false;
        player.transform.position = new Vector3(0, -12);
        UnityHost.Step(2);

        // Spawn: four souls on a ring around the wizard, and the tree learns souls remain.
        souls.Call_Spawn_Wander_Soul();
        UnityHost.Step();
        var fires = souls.List_spawned_soulfire.ToList();
        Assert.Equal(4, fires.Count);
        Assert.All(fires, f => Assert.InRange(Vector3.Distance(f.transform.position, boss.transform.position), 2.95f, 3.05f));
        Assert.True(boss.GetComponent<Blackboard>().GetVariableValue<bool>("Is_SoulFire_Remain"));
        UnityHost.Run(1f);
        Assert.All(fires, f => Assert.True(Vector3.Distance(f.transform.position, boss.transform.position) > 3.5f));   // they wander outward

        // Explosion call: warning circles, then each soul stops and blows up; the player next to one is hurt.
        player.transform.position = fires[0].transform.position + new Vector3(0.5f, 0);
        var hp = player.GetComponent<Health>().CurrentHealth;
        souls.Call_Explosion_Wander_Soul();
        UnityHost.Step();
        Assert.Equal(4, BossWorld.Active(GameObject.Find("Global_pools").transform.Find("Warning_outline_pool").GetComponent<MMSimpleObjectPooler>()));
        UnityHost.Run(1.1f);
        Assert.All(fires, f => Assert.True(f.damage_obj.activeSelf));
        Assert.Equal(hp - 15, player.GetComponent<Health>().CurrentHealth);

        // When the souls are gone the tree is told none remain.
        foreach (var f in fires) f.gameObject.SetActive(false);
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
    public void Hild_slashes_twice_after_dashing_at_the_player_and_throws_spear_volleys_across_the_field()
    {
        var run = BossWorld.Run();
        var player = run.player;
        new GameObject("Map_center");
        var gpm = new GameObject("GlobalPoolManager").AddComponent<GlobalPoolManager>();
        FlowWorld.Pool(gpm.gameObject, "Warning_carpet_pool", UnityHost.Prefab("Warning_carpet"), 2);
        var shooter = UnityHost.Prefab("Spear_shooter", g =>
        {
            var strip = FlowWorld.Child(g, "Shoot_positions").AddComponent<BoxCollider2D>();
            strip.size = new Vector2(2, 10); strip.isTrigger = true;
        });
        Hild_script hild = null;
        var boss = BossWorld.Boss("Hild", 3000, new Vector3(6, 0), go =>
        {
            hild = go.AddComponent<Hild_script>();
            hild.anim = go.transform.Find("Model").GetComponent<Animator>();
            hild.shadow = FlowWorld.Child(go, "Shadow");
            hild.warning = go.transform.Find("Model").gameObject.AddComponent<Warning_outline>();
            hild.slash_vfx = FlowWorld.Child(go, "Slash_vfx");
            hild.spear_shooter_prefab = shooter;
            var ult = FlowWorld.Child(FlowWorld.Child(go, "Ultimate_root"), "Ultimate"); hild.ultimate_lasers = new[] { FlowWorld.Child(ult, "Laser") };
            var last = FlowWorld.Child(FlowWorld.Child(go, "Last_root"), "Last"); hild.ultimate_last_lasers = new[] { FlowWorld.Child(last, "Laser") };
            hild.shock_wave_lines = new[] { FlowWorld.Ui<LineRenderer>(go, "Wave") };
            hild.damage_layer = LayerMask.GetMask("Player");
            hild.flying_spear_pool = FlowWorld.Pool(go, "Flying_spear_pool", UnityHost.Prefab("Flying_spear"), 6);
            hild.shoot_spear_count = 4; hild.shoot_spear_interval = 0.1f; hild.spear_move_time = 1f;
            hild.spear_slash_first_delay = 0.2f; hild.spear_slash_mid_delay = 0.8f; hild.spear_slash_last_delay = 0.2f;
            hild.spear_slash_atk_radius = 3f; hild.slash_damage = 20;
            go.AddComponent<Orientation_for_spark_bosses>();
            var dash = go.GetComponent<CharacterDash2D>(); dash.DashMode = CharacterDash2D.DashModes.Fixed; dash.Cooldown.Unlimited = true; dash.DashDistance = 5f; dash.DashDuration = 0.2f;
        });
        var m = run.manager;
        BossWorld.Enter(m, boss);
        boss.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove = false;
        player.transform.position = new Vector3(0, 0);
        UnityHost.Step(2);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());

        // Slash: she dashes at the player and cuts around her, then re-aims at the fleeing player and cuts again
        // (after the second of invincibility the first cut gave).
        var hp = player.GetComponent<Health>().CurrentHealth;
        hild.Spear_slash();
        UnityHost.Run(0.45f);
        Assert.True(Vector3.Distance(boss.transform.position, player.transform.position) < 3f, boss.transform.position + " " + player.transform.position);
        Assert.Equal(hp - 20, player.GetComponent<Health>().CurrentHealth);
        player.transform.position = boss.transform.position + new Vector3(-5, 0);
        UnityHost.Run(1.2f);
        Assert.True(Vector3.Distance(boss.transform.position, player.transform.position) < 3f, boss.transform.position + " " + player.transform.position);
        Assert.True(player.GetComponent<Health>().CurrentHealth < hp - 20);

        // Flying spears: a volley crosses the field in one of four directions from the shooter's strip.
        hild.Flying_spear();
        UnityHost.Run(1.35f);
        var spears = hild.flying_spear_pool.PooledGameObjects.Where(g => g.activeSelf).ToList();
        Assert.Equal(4, spears.Count);
        var up = spears[0].transform.up;
        Assert.All(spears, s => Assert.Equal(up, s.transform.up));
        UnityHost.Run(1.2f);
        Assert.All(spears, s => Assert.False(s.activeSelf));

        BossWorld.Kill(boss);
        UnityHost.Step(3);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
        Assert.Contains(m.transform.Find("Relic_pool").GetComponent<MMSimpleObjectPooler>().PooledGameObjects, g => g.activeSelf);
    }
}

public class BossAdamTests
{
    [Fact]
    public void Adam_fires_the_bf_ring_drops_jumping_bunny_clones_that_spray_carrots_plants_line_bombs_and_drops_the_relic_chest()
    {
        var run = BossWorld.Run();
        var nav = Object.FindObjectOfType<PolyNav.PolyNav2D>();
        nav.boundsCenter = Vector2.zero; nav.boundsSize = new Vector2(60, 60);
        var cam = Camera.main; cam.orthographic = true; cam.orthographicSize = 5f; cam.transform.position = new Vector3(0, 0, -10);
        Adam_script adam = null;
        var boss = BossWorld.Boss("Adam_parasol_01", 4000, new Vector3(0, 4), go =>
        {
            adam = go.AddComponent<Adam_script>();
            adam.is_parasol = true;
            adam.spawner_particle = FlowWorld.Child(go, "Spawner_particle"); adam.spawner_particle.SetActive(false);
            adam.shoot_particle = FlowWorld.Ui<ParticleSystem>(go, "Shoot_particle");
            adam.bf_projectile_spawn_pos = FlowWorld.Child(go, "Bf_spawn");
            adam.slam_interval = 0.3f; adam.shoot_time = 1;
            adam.slam_projectile_pool = FlowWorld.Pool(go, "Slam_projectile_pool", UnityHost.Prefab("Slam_projectile", g =>
            {
                FlowWorld.Child(g, "Model");
                g.AddComponent<CircleCollider2D>().isTrigger = true;
                var p = g.AddComponent<Projectile>(); p.Speed = 6f; p.LifeTime = 3f;
            }), 8);
            adam.bunny_jump_carrot_pool = FlowWorld.Pool(go, "Carrot_pool", BossWorld.Bullet("Jump_carrot", 5f, 4), 16);
            adam.bunny_clone_pool = FlowWorld.Pool(go, "Bunny_clone_pool", UnityHost.Prefab("Bunny_clone", g =>
            {
                var c = g.AddComponent<Bunny_clone_jump_shoot>(); c.bullet_count = 8; c.jump_time = 0.5f; c.stay_time = 0.3f;
            }), 2);
            adam.spawn_bunny_count = 2; adam.bunny_drop_term = 0.1f;
            adam.linear_bomb_pool = FlowWorld.Pool(go, "Line_bomb_pool", UnityHost.Prefab("Line_bomb"), 3);
            adam.line_bomb_count = 3; adam.spawn_line_bomb_interval = 0.1f;
        });
        var m = run.manager;
        BossWorld.Enter(m, boss);
        boss.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove = false;
        UnityHost.Step(2);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());

        // BF ring: after the slam wait, eight projectiles leave the spawn point 45° apart.
        adam.Shoot_bf_projectile();
        Assert.True(adam.spawner_particle.activeSelf);
        UnityHost.Run(0.35f);
        var ring = adam.slam_projectile_pool.PooledGameObjects.Where(g => g.activeSelf).Select(g => g.GetComponent<Projectile>()).ToList();
        Assert.Equal(8, ring.Count);
        var angles = ring.Select(p => Mathf.Repeat(Mathf.Round(Mathf.Atan2(p.Direction.y, p.Direction.x) * Mathf.Rad2Deg), 360f)).OrderBy(a => a).ToList();
        Assert.Equal(new[] { 0f, 45f, 90f, 135f, 180f, 225f, 270f, 315f }, angles);
        Assert.False(adam.spawner_particle.activeSelf);

        // Bunny clones drop inside the camera view, land, spray eight carrots each, and vanish.
        adam.Spawn_jump_bunny_start();
        UnityHost.Run(0.15f);
        var bunnies = adam.bunny_clone_pool.PooledGameObjects.Where(g => g.activeSelf).ToList();
        Assert.Equal(2, bunnies.Count);
        Assert.All(bunnies, b => { Assert.InRange(b.transform.position.x, -10f, 10f); Assert.InRange(b.transform.position.y, -5.01f, 5.01f); });
        UnityHost.Run(0.55f);
        Assert.Equal(16, BossWorld.Active(adam.bunny_jump_carrot_pool));
        UnityHost.Run(0.4f);
        Assert.All(bunnies, b => Assert.False(b.activeSelf));

        // Line bombs around the fence centre, one per interval, 3-5 units out.
        adam.Spawn_line_bomb();
        UnityHost.Run(0.35f);
        var bombs = adam.linear_bomb_pool.PooledGameObjects.Where(g => g.activeSelf).ToList();
        Assert.Equal(3, bombs.Count);
        Assert.All(bombs, b => Assert.InRange(Vector3.Distance(b.transform.position, BossWorld.Fence.transform.position), 2.99f, 5.01f));

        BossWorld.Kill(boss);
        UnityHost.Step(3);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
        Assert.Contains(m.transform.Find("Relic_pool").GetComponent<MMSimpleObjectPooler>().PooledGameObjects, g => g.activeSelf);
    }
}
