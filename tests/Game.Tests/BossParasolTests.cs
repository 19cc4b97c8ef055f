using System.Linq;
using Dorsatra.Roguelike;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using UnityEngine;
using Xunit;

public class BossParasolTests
{
    static MMSimpleObjectPooler Pool(GameObject boss, string name, GameObject prefab)
    {
        return FlowWorld.Pool(boss, name, prefab, 3);
    }

    static GameObject Minion(string name, Minion_slime.SlimeType type)
    {
        return BossWorld.Body(name, g =>
        {
            var m = g.AddComponent<Minion_slime>();
            m.type = type; m.model = g.transform.Find("Model").GetComponent<SpriteRenderer>();
            m.boom_range = 3f; m.boom_damage = 7; m.target_layer = LayerMask.GetMask("Player");
        });
    }

    [Fact]
    public void Parasolime_boss_wave_brings_her_in_then_minions_wave_split_tentacle_explosion_and_predation_run_and_her_death_unlocks_Squishy()
    {
        var run = BossWorld.Run(1);                                                     // level 1: Parasolime is the one, final boss
        var m = run.manager;
        Parasolime_script slime = null;
        var boss = BossWorld.Boss("Parasolime", 3000, new Vector3(0, 5), go =>
        {
            var model = go.transform.Find("Model").gameObject;
            slime = model.AddComponent<Parasolime_script>();
            slime.anim = model.GetComponent<Animator>();
            slime.health = go.GetComponent<Health>();
            slime.blackboard = go.GetComponent<NodeCanvas.Framework.Blackboard>();
            slime.normal_slime_pool = Pool(go, "Normal_pool", Minion("Minion_normal", Minion_slime.SlimeType.Normal));
            slime.boom_slime_pool = Pool(go, "Boom_pool", Minion("Minion_boom", Minion_slime.SlimeType.Boom));
            slime.heal_slime_pool = Pool(go, "Heal_pool", Minion("Minion_heal", Minion_slime.SlimeType.Heal));
            slime.parasolimeJrPool = Pool(go, "Jr_pool", Minion("Minion_jr", Minion_slime.SlimeType.Jr));
            slime.bubble_floor_pool = Pool(go, "Bubble_floor_pool", UnityHost.Prefab("Bubble_floor"));
            slime.slime_fall_pool = Pool(go, "Slime_fall_pool", UnityHost.Prefab("Slime_fall", g =>
            {
                g.AddComponent<CircleCollider2D>();
                var sh = FlowWorld.Child(g, "Parabola_shadow"); sh.AddComponent<SpriteRenderer>(); sh.AddComponent<Parabola_shadow>();
            }));
            slime.x_wave_pool = Pool(go, "X_wave_pool", UnityHost.Prefab("X_wave", g => FlowWorld.Child(g, "Slimes").AddComponent<BoxCollider2D>()));
            slime.y_wave_pool = Pool(go, "Y_wave_pool", UnityHost.Prefab("Y_wave", g => FlowWorld.Child(g, "Slimes").AddComponent<BoxCollider2D>()));
            slime.tentacle_pool = Pool(go, "Tentacle_pool", UnityHost.Prefab("Tentacle", g =>
            {
                var t = g.AddComponent<Slime_tentacle>();
                t.col = g.AddComponent<BoxCollider2D>();
                t.model_root = FlowWorld.Child(g, "Model_root").transform;
                t.plane_anim = g.AddComponent<Animator>();
                g.AddComponent<Health>().InitialHealth = 50;
            }));
            slime.normal_minion_max_count = 2; slime.boom_minion_max_count = 1; slime.heal_minion_max_count = 1;
            slime.fence_spawn_interval = new Vector2(0.1f, 0.1f);
            slime.tentacle_count = 2; slime.tentacle_interval = new Vector2(0.1f, 0.1f);
            slime.split_count = 3;
        });
        var info = boss.GetComponent<Enemy_info>();
        // The boss waits in its wave pool; the boss wave puts its fence around the player and brings it in.
        var player0 = run.player.GetComponent<Health>();
        BossWorld.WaveSpawn(m, boss, 60f);
        UnityHost.Step(2);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
        var fence = BossWorld.Fence;
        Assert.NotNull(fence);
        Assert.True(boss.activeSelf);
        Assert.Equal(Combat_state.BossAppear, m.state);                                       // the appearance: game paused, both immune
        Assert.True(GameManager.Instance.Paused && slime.health.ImmuneToDamage && player0.ImmuneToDamage);
        Assert.Same(m.silme_sprite, m.boss_profile_image.sprite);
        UnityHost.Run(4.5f);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
        Assert.False(GameManager.Instance.Paused || slime.health.ImmuneToDamage || player0.ImmuneToDamage);
        Assert.Equal(Combat_state.Ordinary, m.state);
        Assert.True(m.boss_profile_parent.activeSelf);                                         // boss HP shown
        Assert.Contains(info, m.boss_infos);
        Assert.Equal(5, slime.active_minions.Count);                           // 2 normal + 1 boom + 1 heal (+1 over the cap check)
        Assert.All(slime.active_minions, mn => Assert.True(mn.gameObject.activeSelf));

        // Slime wave: a wave crosses the fence from one side to the other with its warning shown.
        slime.Slime_wave();
        UnityHost.Step(2);
        var wave = slime.x_wave_pool.PooledGameObjects.Concat(slime.y_wave_pool.PooledGameObjects).Single(w => w.activeSelf);
        Assert.Contains(fence.transform.Find("Warning_wave").Cast<Transform>(), t => t.gameObject.activeSelf);
        var start = wave.transform.position;
        UnityHost.Run(0.5f);
        Assert.NotEqual(start, wave.transform.position);
        UnityHost.Run(2.5f);
        Assert.False(wave.activeSelf);

        // Split: slimes jump out and each leaves a bubble floor where it lands.
        slime.Slime_split();
        UnityHost.Run(2.5f);
        Assert.Equal(3, BossWorld.Active(slime.bubble_floor_pool));
        Assert.Equal(0, BossWorld.Active(slime.slime_fall_pool));

        // Tentacles rise inside the fence's spawn area, and the count goes to the blackboard.
        slime.Slime_tentacle();
        UnityHost.Run(3f);
        Assert.Equal(2, slime.tentacle_list.Count);
        Assert.All(slime.tentacle_list, t => Assert.True(t.GetComponent<Collider2D>().enabled));
        Assert.Equal(2, slime.blackboard.GetVariableValue<int>("tentacle_count"));

        // Explosion: the minions nearest the player twinkle, then blow up on the player.
        var player = run.player;
        var nearest = slime.active_minions[0];
        nearest.transform.position = player.transform.position + Vector3.right;
        int hp = (int)player.GetComponent<Health>().CurrentHealth;
        slime.explosion_counts = new[] { 1, 1, 1 };
        slime.Slime_explosion_ready();
        UnityHost.Run(3.2f);
        Assert.DoesNotContain(nearest, slime.active_minions);
        slime.Slime_explosion();
        UnityHost.Step(2);
        Assert.True(hp > player.GetComponent<Health>().CurrentHealth, "the boom slime hurt the player");

        // Predation: each remaining minion is eaten and heals the boss.
        var bossHealth = boss.GetComponent<Health>();
        bossHealth.SetHealth(1000);
        var eaten = slime.active_minions.ToList();
        Assert.NotEmpty(eaten);
        slime.Predation();
        UnityHost.Step(2);
        Assert.Equal(1000 + eaten.Count * 100, bossHealth.CurrentHealth);
        Assert.All(eaten, mn => Assert.Equal(CharacterStates.CharacterConditions.Dead, mn.GetComponent<Character>().ConditionState.CurrentState));

        // Death: the first kill unlocks "Squishy" and her slay quest succeeds; as the run's last boss she drops no relic chest.
        BossWorld.Kill(boss);
        UnityHost.Step(3);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
        Assert.True(Steam_complete_manager.Instance.Is_get_achievement("Squishy"));
        Assert.Equal(PixelCrushers.DialogueSystem.QuestState.Success, PixelCrushers.DialogueSystem.QuestLog.GetQuestState("Parasolime_slay"));
        Assert.DoesNotContain(m.transform.Find("Relic_pool").GetComponent<MMSimpleObjectPooler>().PooledGameObjects, g => g.activeSelf);
        Assert.False(m.boss_profile_parent.activeSelf);
        Assert.DoesNotContain(info, m.active_enemies);
    }
}

public class BossSwordQueenTests
{
    [Fact]
    public void Sword_queen_blocks_hits_from_inside_her_shield_calls_swords_around_the_player_shoots_and_drops_the_relic_chest()
    {
        var run = BossWorld.Run();
        var m = run.manager;
        Sword_queen_weapon_control control = null;
        ProjectileWeapon shield = null;
        var boss = BossWorld.Boss<Sword_queen_health>("Sword_queen", 1000, BossWorld.Fence.transform.position, go =>
        {
            var h = go.GetComponent<Sword_queen_health>();
            var area = FlowWorld.Child(go, "Immune_area");
            h.immune_area = area.AddComponent<PolygonCollider2D>();
            h.immune_area.points = new[] { new Vector2(-3, 0), new Vector2(3, 0), new Vector2(3, 4), new Vector2(-3, 4) };  // the shield side (above her)
            h.immune_area.isTrigger = true;
            h.sword_pool = FlowWorld.Pool(go, "Sword_pool", UnityHost.Prefab("Called_sword"), 5);
            go.GetComponent<AIBrain>();
            var weapons = FlowWorld.Child(go, "Weapons");
            control = weapons.AddComponent<Sword_queen_weapon_control>();
            control.handle_weapon = go.AddComponent<CharacterHandleWeapon>();
            ProjectileWeapon Gun(string name)
            {
                var w = FlowWorld.Child(weapons, name);
                var pool = w.AddComponent<MMSimpleObjectPooler>();
                pool.GameObjectToPool = BossWorld.Bullet(name + "_bullet", 8f, 5); pool.PoolSize = 3;
                var pw = w.AddComponent<ProjectileWeapon>();
                pw.InitializeOnStart = true; pw.TimeBetweenUses = 5f;
                return pw;
            }
            control.shield_shooter = shield = Gun("Shield_shooter");
            control.blade_storm = Gun("Blade_storm");
            control.sword_dance_weapon = Gun("Sword_dance").transform;
            control.projectile_spawn = FlowWorld.Child(weapons, "Projectile_spawn").transform;
            control.weapons = new[] { control.shield_shooter.gameObject, control.blade_storm.gameObject };
        });
        var health = boss.GetComponent<Sword_queen_health>();
        var info = boss.GetComponent<Enemy_info>();
        BossWorld.WaveSpawn(m, boss, 60f);                                                   // her wave: fence around the player, then her entry
        UnityHost.Run(0.8f);
        Assert.True(boss.activeSelf);
        Assert.Same(m.sword_queen_sprite, m.boss_profile_image.sprite);
        boss.GetComponent<AIBrain>().Target = run.player.transform;
        UnityHost.Step(2);

        // A hit from a player standing on the shield side is blocked; from below it lands.
        var player = run.player;
        player.transform.position = boss.transform.position + new Vector3(0, 2);
        health.Damage(50, player.gameObject, 0f, 0f, Vector3.down, false);
        Assert.Equal(1000, health.CurrentHealth);
        Assert.Contains(DamageNumbersPro.DamageNumber.Spawned, n => n.text != null && n.text.EndsWith("!!"));
        player.transform.position = boss.transform.position + new Vector3(0, -4);
        health.Damage(50, player.gameObject, 0f, 0f, Vector3.up, false);
        Assert.Equal(950, health.CurrentHealth);
        var dot = new GameObject("Burning_attacker"); dot.tag = "Special_dot_attacker";            // damage over time ignores the shield
        dot.transform.position = boss.transform.position + new Vector3(0, 2);
        health.Damage(10, dot, 0f, 0f, Vector3.zero, false);
        Assert.Equal(940, health.CurrentHealth);
        health.SetHealth(950);

        // Her opening shield shot flies out after two seconds.
        UnityHost.Run(2.2f);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
        var shot = ((MMSimpleObjectPooler)shield.ObjectPooler).PooledGameObjects.Single(g => g.activeSelf);
        var from = shot.transform.position;
        UnityHost.Run(0.2f);
        Assert.NotEqual(from, shot.transform.position);

        // Sword call at 40% health: four swords land 12 units from the player, inside the fence.
        health.SetHealth(400);
        var at = player.transform.position;
        health.Sword_call();
        UnityHost.Run(2.2f);
        var swords = health.sword_pool.PooledGameObjects.Where(g => g.activeSelf).ToList();
        Assert.Equal(4, swords.Count);
        var area = BossWorld.Fence.transform.Find("Spawn_area").GetComponent<Collider2D>().bounds;
        Assert.All(swords, s => { Assert.True(Mathf.Abs(Vector2.Distance(s.transform.position, at) - 12f) < 0.1f, s.transform.position + " " + at + " " + player.transform.position); Assert.True(area.Contains(s.transform.position)); });

        // Death: the relic chest and "Sword_confiscation".
        BossWorld.Kill(boss);
        UnityHost.Step(3);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
        Assert.Contains(m.transform.Find("Relic_pool").GetComponent<MMSimpleObjectPooler>().PooledGameObjects, g => g.activeSelf);
        Assert.True(Steam_complete_manager.Instance.Is_get_achievement("Sword_confiscation"));
        Assert.True(BossWorld.Fence.gameObject.activeSelf);
        UnityHost.Run(0.4f);
        Assert.False(BossWorld.Fence.gameObject.activeSelf);                                  // her fence fades out after her death
    }
}

public class BossBunnyCanonTests
{
    [Fact]
    public void Bunny_canon_gatling_walks_its_shots_across_the_barrels_jumps_with_a_shadow_and_drops_the_relic_chest()
    {
        var run = BossWorld.Run();
        Bunny_canon_funcs bunny = null; CharacterHandleWeapon handle = null;
        var boss = BossWorld.Boss("Bunny_canon", 1500, new Vector3(0, 4), go =>
        {
            bunny = go.AddComponent<Bunny_canon_funcs>();
            handle = go.AddComponent<CharacterHandleWeapon>();
            bunny.weapon_handle = handle;
            bunny.bullet_spawn_point = FlowWorld.Child(go, "Bullet_spawn").transform;
            handle.ProjectileSpawn = bunny.bullet_spawn_point;
            bunny.shoot_points = new[] { -1.5f, 0f, 1.5f }.Select(x => { var p = FlowWorld.Child(go, "Barrel" + x); p.transform.localPosition = new Vector3(x, -1); return p.transform; }).ToArray();
            bunny.shoot_count = 3; bunny.shoot_switch_time = 0.3f;
            var shadow = FlowWorld.Child(go, "Jump_shadow"); shadow.AddComponent<SpriteRenderer>();
            bunny.shadow = shadow.AddComponent<Parabola_shadow>(); bunny.jump_time = 0.8f;
            var touch = go.AddComponent<TopDown_Custom_DamageOnTouch>(); touch.TargetLayerMask = LayerMask.GetMask("Player");
        });
        var gatling = UnityHost.Prefab("Carrot_gatling", g =>
        {
            var pool = g.AddComponent<MMSimpleObjectPooler>(); pool.GameObjectToPool = BossWorld.Bullet("Carrot", 8f, 5); pool.PoolSize = 6;
            var w = g.AddComponent<ProjectileWeapon>(); w.TimeBetweenUses = 0.05f;
        }).GetComponent<ProjectileWeapon>();
        var m = run.manager;
        BossWorld.WaveSpawn(m, boss, 60f);                                                   // her wave: fence around the player, then her entry
        UnityHost.Run(0.8f);
        Assert.True(boss.activeSelf);
        Assert.Same(m.bunny_sprite, m.boss_profile_image.sprite);
        boss.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove = false;
        handle.ChangeWeapon(gatling, "Carrot_gatling");
        UnityHost.Step();
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());

        // Gatling: a burst of shoot_count, the spawn point moving barrel to barrel; a shot leaves the current barrel.
        bunny.Switch_shoot_point();
        var weapon = (ProjectileWeapon)handle.CurrentWeapon;
        Assert.Equal(3, weapon.BurstLength);
        Assert.Equal(0.3f, weapon.BurstTimeBetweenShots);
        Assert.Equal(bunny.shoot_points[0].position, bunny.bullet_spawn_point.position);
        UnityHost.Run(0.35f);
        Assert.Equal(bunny.shoot_points[1].position, bunny.bullet_spawn_point.position);
        var shot = weapon.SpawnProjectile(weapon.transform.position, 0, 1, true);
        Assert.Equal(bunny.shoot_points[1].position, shot.transform.position);
        UnityHost.Run(0.3f);
        Assert.Equal(bunny.shoot_points[2].position, bunny.bullet_spawn_point.position);

        // Jump: the shadow shows up at the jump destination the tree chose, for the jump time.
        var bb = boss.GetComponent<NodeCanvas.Framework.Blackboard>();
        bb.SetVariableValue("jump_destination", new Vector3(6, -2));
        bunny.Jump_shadow();
        Assert.True(bunny.shadow.gameObject.activeSelf);
        Assert.Equal(0.8f, bunny.shadow.reach_time);
        Assert.Equal(new Vector3(6, -2), bunny.shadow.transform.position);

        // Landing turns her touch knockback on after half a second.
        bunny.Change_knockback_style(true);
        UnityHost.Run(0.6f);
        Assert.Equal(DamageOnTouch.KnockbackStyles.AddForce, boss.GetComponent<TopDown_Custom_DamageOnTouch>().DamageCausedKnockbackType);

        BossWorld.Kill(boss);
        UnityHost.Step(3);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
        Assert.Contains(m.transform.Find("Relic_pool").GetComponent<MMSimpleObjectPooler>().PooledGameObjects, g => g.activeSelf);
        Assert.True(Steam_complete_manager.Instance.Is_get_achievement("rabbit_keeper"));
    }
}
