/*
 * Builds boss and hazard parts by hand inside a running test world and checks their timing,
 * geometry and damage against the player and nearby enemies. Each scenario groups its setup in
 * UnityHost.Batch, then advances time by frames with Step or by seconds with Run. It then compares
 * health, positions, angles and active flags. Fired objects are found by reading back the active
 * members of an MMSimpleObjectPooler, made through the Pool helper, on the object itself or from
 * the global pool manager. Each test ends by requiring no logged exceptions.
 */
using Dorsatra.Roguelike;
using System.Linq;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using UnityEngine;
using Xunit;

public class BossHazardTests
{
    /// <summary>
    /// Returns the pooler component rather than its GameObject, so callers can read
    /// PooledGameObjects directly.
    /// </summary>
    static MMSimpleObjectPooler Pool(GameObject parent, string name, GameObject prefab, int size) { return Scenes.Pooler(parent, name, prefab, size).GetComponent<MMSimpleObjectPooler>(); }

    // The shared rule: a hazard body takes the player's hits its own way, and what it leaves behind hurts the player.
    [Fact]
    public void Block_bodies_take_a_fixed_damage_and_hitable_bombs_and_boom_frogs_blow_up_on_the_player()
    {
        TestWorld.Run();
        var player = TopDown_custom_myCharacter.instance;
        // This is the same pool the hitable bomb names later, so Assert.Same can check that the
        // bomb resolved it by name.
        var explosions = GlobalPoolManager.instance.ReturnPool("Bomb_explosion_pool");

        // DamageBlockHealth: whatever the hit, it loses ReducedDamage; the fourth hit breaks a 30-point block of 10.
        DamageBlockHealth block = null;
        UnityHost.Batch(() =>
        {
            var go = new GameObject("Damage_block"); go.tag = "Enemy"; go.transform.position = new Vector3(8, 0);
            go.AddComponent<BoxCollider2D>();
            go.AddComponent<TopDownController2D>();
            Scenes.Child(go, "Model");
            go.AddComponent<TopDown_custom_monster>();
            block = go.AddComponent<DamageBlockHealth>();
            block.InitialHealth = 30; block.MaximumHealth = 30; block.ReducedDamage = 10; block.shield_effects = new ParticleSystem[0];
        });
        UnityHost.Step();
        // Every hit costs ReducedDamage whatever its amount: 500 takes 30 to 20, then a hit of 1
        // takes it to 10, and a third hit of 1 takes it to 0.
        block.Damage(500, player.gameObject, 0f, 0f, Vector3.right, false);
        Assert.Equal(20, block.CurrentHealth);
        block.Damage(1, player.gameObject, 0f, 0f, Vector3.right, false);
        Assert.Equal(10, block.CurrentHealth);
        block.Damage(1, player.gameObject, 0f, 0f, Vector3.right, false);
        Assert.True(block.CurrentHealth <= 0);

        // SimpleHitableBomb_health: broken by the player, it drops its explosion (from the Global_pools pool it names) with its
        // bomb damage where it stood; the player standing there is hurt.
        SimpleHitableBomb_health bomb = null;
        UnityHost.Batch(() =>
        {
            // The bomb sits one unit from the player so its explosion, placed where the bomb
            // stands, reaches her.
            var go = new GameObject("Hitable_bomb"); go.transform.position = player.transform.position + Vector3.right;
            go.AddComponent<CircleCollider2D>();
            var shadow = Scenes.Child(go, "Shadow"); shadow.SetActive(false);
            bomb = go.AddComponent<SimpleHitableBomb_health>();
            bomb.InitialHealth = 1; bomb.MaximumHealth = 1; bomb.bombDamage = 12; bomb.poolName = "Bomb_explosion_pool"; bomb.Shadow = shadow;
        });
        UnityHost.Step();
        Assert.Same(explosions, bomb.hitable_explosion_pooler);
        // The shadow was created inactive, so finding it active shows the bomb switched it on at
        // start.
        Assert.True(bomb.Shadow.activeSelf);
        var hp = player.GetComponent<Health>().CurrentHealth;
        // With health 1 any hit breaks the bomb; the blast carries bombDamage 12, not this 5.
        bomb.Damage(5, player.gameObject, 0f, 0f, Vector3.right);
        UnityHost.Step(3);
        // Single requires exactly one active explosion in the pool after the break.
        var blast = explosions.PooledGameObjects.Single(g => g.activeSelf);
        Assert.Equal(bomb.transform.position, blast.transform.position);
        Assert.Equal(12, blast.GetComponent<DamageOnTouch>().DamageCaused);
        Assert.False(bomb.Shadow.activeSelf);
        // The player loses exactly the bomb's 12.
        Assert.Equal(hp - 12, player.GetComponent<Health>().CurrentHealth);

        // Boom frog: hops toward the player; within check_range it twinkles, stops and blows itself up after boom_delay,
        // hurting the player (and the enemies) in its blast.
        var frogPrefab = Scenes.MinionBody("Boom_frog", g =>
        {
            g.transform.Find("Model").gameObject.AddComponent<Animator>();
            g.GetComponent<Health>().DelayBeforeDestruction = 0.3f;                            // its blast plays out before it goes
            var f = g.AddComponent<Boom_frog_attack>();
            f.model = g.transform.Find("Model").GetComponent<SpriteRenderer>(); f.shadow = Scenes.Child(g, "Shadow");
            f.check_range = 3f; f.boom_delay = 0.5f; f.boom_range = 2.5f; f.damage_to_player = 10; f.damage_to_enemies = 7;
            f.target_layer = LayerMask.GetMask("Player", "Enemies");
            f.WarningRange_ui = Scenes.Child(g, "Warning_range"); f.WarningRange_ui.SetActive(false);
        });
        UnityHost.Run(1f);                                                                       // the blast's knockback settles
        var at = player.transform.position;
        // Six units up is outside check_range 3, so at the first check the frog has shown no
        // warning yet.
        var frog = Object.Instantiate(frogPrefab, at + new Vector3(0, 6), Quaternion.identity);
        var frogHealth = frog.GetComponent<Health>();
        frogHealth.OnDeath += frog.GetComponent<Boom_frog_attack>().Just_boom;               // the prefab's death event
        var neighbour = EnemySupport.Enemy(at + new Vector3(1, 1.5f), name: "Normal_bat");
        // Movement is stopped so the frog stays where the test places it.
        frog.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove = false;
        UnityHost.Run(0.3f);
        Assert.False(frog.GetComponent<Boom_frog_attack>().WarningRange_ui.activeSelf);      // 6 units away: still hopping
        // Two units from the player is inside check_range 3, so within two frames the warning ring
        // shows.
        frog.transform.position = player.transform.position + new Vector3(0, 2);
        neighbour.transform.position = player.transform.position + new Vector3(1, 1.5f);
        hp = player.GetComponent<Health>().CurrentHealth;
        UnityHost.Step(2);
        Assert.True(frog.GetComponent<Boom_frog_attack>().WarningRange_ui.activeSelf);
        // 0.7 s covers boom_delay 0.5, so the blast has gone off.
        UnityHost.Run(0.7f);
        // The player, two units away and inside boom_range 2.5, takes damage_to_player 10.
        Assert.Equal(hp - 10, player.GetComponent<Health>().CurrentHealth);
        // The neighbour is about 1.12 units from the frog ((1, -0.5) apart), inside boom_range, so
        // it takes damage_to_enemies 7, and the test expects 13 left.
        Assert.Equal(13, neighbour.GetComponent<Health>().CurrentHealth);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
    }

    [Fact]
    public void Dash_flare_fires_pairs_beside_the_dash_and_a_disable_field_shields_wizard_minions_inside_it()
    {
        TestWorld.Run();
        // Dash_Flare: ShootingCount pairs at ±CorrectionAngle around the dash direction.
        Dash_Flare flare = null; Custom_projectile_weapon weapon = null;
        var ellna = BossWorld.Boss("Ellna", 500, new Vector3(-8, 0), go =>
        {
            var w = Scenes.Child(go, "Flare_weapon");
            var pool = w.AddComponent<MMSimpleObjectPooler>();
            pool.GameObjectToPool = Scenes.EnemyBullet("Flare", 6f, 3); pool.PoolSize = 6;
            weapon = w.AddComponent<Custom_projectile_weapon>();
            flare = go.AddComponent<Dash_Flare>();
            flare.flare_weapon = weapon; flare.dash_component = go.GetComponent<CharacterDash2D>();
            flare.CorrectionAngle = 30f; flare.ShootingCount = 2; flare.ShootingIntervalTime = 0.2f; flare.ProjectileSpeed = 9f;
            flare.ShootingPosition = go.transform;
        });
        UnityHost.Step();
        // An upward dash is 90°, so ±CorrectionAngle 30 gives shots at 60° and 120°.
        flare.dash_component.DashDirection = Vector3.up;
        flare.FlareStart();
        UnityHost.Run(0.3f);
        var shots = ((MMSimpleObjectPooler)weapon.ObjectPooler).PooledGameObjects.Where(g => g.activeSelf).Select(g => g.GetComponent<Projectile>()).ToList();
        // ShootingCount 2 pairs gives four shots, all expected within 0.3 s at a 0.2 s interval.
        Assert.Equal(4, shots.Count);
        Assert.All(shots, p => Assert.Equal(9f, p.Speed));
        // Angles are rounded to whole degrees and sorted so firing order does not matter.
        var angles = shots.Select(p => Mathf.Round(Mathf.Atan2(p.Direction.y, p.Direction.x) * Mathf.Rad2Deg)).OrderBy(a => a).ToList();
        Assert.Equal(new[] { 60f, 60f, 120f, 120f }, angles);

        // Damage_Disable_Field: a wizard minion inside is shielded (hits blocked), leaves unshielded; switching the field off frees all.
        Imp imp = null; GameObject field = null;
        UnityHost.Batch(() =>
        {
            field = new GameObject("Damage_disable_field"); field.transform.position = new Vector3(0, 8);
            field.AddComponent<CircleCollider2D>().radius = 3f; field.GetComponent<CircleCollider2D>().isTrigger = true;
            // The field is a radius-3 trigger centred at (0, 8); the kinematic Rigidbody2D lets
            // trigger contacts register while physics does not move the field.
            field.AddComponent<Rigidbody2D>().isKinematic = true;
            field.AddComponent<Damage_Disable_Field>();
        });
        var body = Scenes.MinionBody("Imp", g =>
        {
            g.AddComponent<TopDown_Custom_DamageOnTouch>().DamageCaused = 4;
            var i = g.AddComponent<Imp>();
            i.shield_obj = Scenes.Child(g, "Shield"); i.shield_obj.SetActive(false);
            i.rage_icon_obj = Scenes.Child(g, "Rage_icon");
            g.GetComponent<TopDown_custom_health>().shield_effects = new ParticleSystem[0];
            g.AddComponent<Rigidbody2D>();
        });
        // The minion is spawned at the field's centre, so it starts inside.
        var minion = Object.Instantiate(body, new Vector3(0, 8), Quaternion.identity);
        imp = minion.GetComponent<Imp>();
        minion.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove = false;
        UnityHost.Step(2);
        var impHealth = minion.GetComponent<TopDown_custom_health>();
        Assert.True(imp.shield_obj.activeSelf && impHealth.is_shield_on);
        // While shielded, the 5 damage is blocked and health stays at 10.
        impHealth.Damage(5, TopDown_custom_myCharacter.instance.gameObject, 0f, 0f, Vector3.up, false);
        Assert.Equal(10, impHealth.CurrentHealth);
        // (0, 20) is 12 units from the field centre, well beyond radius 3, so the shield drops.
        minion.transform.position = new Vector3(0, 20);
        UnityHost.Step(2);
        Assert.False(imp.shield_obj.activeSelf || impHealth.is_shield_on);
        minion.transform.position = new Vector3(0, 8);
        UnityHost.Step(2);
        Assert.True(impHealth.is_shield_on);
        // Switching the field off is expected to clear the shield without a frame step.
        field.SetActive(false);
        Assert.False(impHealth.is_shield_on);
        impHealth.Damage(5, TopDown_custom_myCharacter.instance.gameObject, 0f, 0f, Vector3.up, false);
        // Unshielded, the same 5 now lands: 10 becomes 5.
        Assert.Equal(5, impHealth.CurrentHealth);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
    }

    /// <summary>
    /// Builds an inactive laser centred on its parent that deals 6 per touch, with a 0.3 s warm-up,
    /// a 1 s life, 0.2 s after it and damage every 0.5 s. is_cotrolled marks it as driven by a
    /// controller, and it does nothing until switched on.
    /// </summary>
    static Enemy_embedded_laser Laser(GameObject parent, string name)
    {
        var go = Scenes.Child(parent, name);
        go.transform.localPosition = Vector3.zero;
        go.AddComponent<DamageOnTouch>().DamageCaused = 6;
        var laser = go.AddComponent<Enemy_embedded_laser>();
        laser.is_cotrolled = true;
        laser.lineRenderer = go.AddComponent<LineRenderer>();
        laser.startVFX = Scenes.Child(go, "StartVFX"); laser.endVFX = Scenes.Child(go, "EndVFX");
        laser.before_delay = 0.3f; laser.only_life_time = 1f; laser.after_delay = 0.2f; laser.damage_tick = 0.5f;
        go.SetActive(false);
        return laser;
    }

    [Fact]
    public void Spinning_weapons_turn_spreading_bullets_burst_enemy_lasers_burn_along_their_beam_and_warlock_fire_aims_at_the_player()
    {
        TestWorld.Run();
        var player = TopDown_custom_myCharacter.instance;

        // Spin_weapon: each TimeBetweenUses the enemy's gun turns by its angle; stopping resets the count.
        Spin_weapon spin = null;
        var spinner = BossWorld.Boss("Spinner", 100, new Vector3(-8, 0), go => spin = go.AddComponent<Spin_weapon>());
        var handle = spinner.AddComponent<CharacterHandleWeapon>();
        UnityHost.Step();
        handle.ChangeWeapon(UnityHost.Prefab("Spin_gun", g => g.AddComponent<ProjectileWeapon>().TimeBetweenUses = 0.2f).GetComponent<ProjectileWeapon>(), "Spin_gun");
        spin.Start_spin();
        UnityHost.Run(0.3f);
        // With TimeBetweenUses 0.2, the gun reads 90° after 0.3 s and 180° after 0.5 s.
        Assert.Equal(90f, handle.CurrentWeapon.transform.rotation.eulerAngles.z, 1);
        UnityHost.Run(0.2f);
        Assert.Equal(180f, handle.CurrentWeapon.transform.rotation.eulerAngles.z, 1);
        spin.Stop_spin();

        // Spread_on_destroy: the pool's first switch-off spreads nothing; a bullet dying afterwards bursts into spread_count bullets.
        var spreadPool = Pool(GameObject.Find("Global_pools"), "Spread_bullet_pool", Scenes.EnemyBullet("Spread_bullet", 4f, 3), 6);
        GameObject big = null;
        UnityHost.Batch(() =>
        {
            big = new GameObject("Spreading_bullet"); big.transform.position = new Vector3(0, -6);
            var sp = big.AddComponent<Spread_on_destroy>(); sp.bulletPoolName = "Spread_bullet_pool"; sp.spread_count = 4; sp.angle = 90f;
        });
        // The bullet is active after Batch; this first switch-off must spawn nothing.
        big.SetActive(false);
        Assert.Equal(0, BossWorld.Active(spreadPool));
        // Re-enabling and then disabling counts as a bullet dying, which now bursts.
        big.SetActive(true); big.SetActive(false);
        var shards = spreadPool.PooledGameObjects.Where(g => g.activeSelf).Select(g => g.GetComponent<Projectile>()).ToList();
        Assert.Equal(4, shards.Count);
        Assert.All(shards, p => Assert.Equal(new Vector3(0, -6), p.transform.position));
        // Four shards at a 90° step give 0, 90, 180 and 270; Mathf.Repeat wraps a value such as
        // -90 to 270 so the sorted set compares in a fixed order.
        Assert.Equal(new[] { 0f, 90f, 180f, 270f }, shards.Select(p => Mathf.Repeat(Mathf.Round(Mathf.Atan2(p.Direction.y, p.Direction.x) * Mathf.Rad2Deg), 360f)).OrderBy(a => a).ToArray());

        // Enemy lasers: two beams opposite each other, the first aimed at the player; after the warm-up it burns her every tick,
        // then the beams end.
        Enemy_laser_controller controller = null; Enemy_embedded_laser a = null, b = null;
        UnityHost.Batch(() =>
        {
            var go = new GameObject("Laser_enemy"); go.transform.position = new Vector3(6, 6);
            controller = go.AddComponent<Enemy_laser_controller>();
            a = Laser(go, "Laser_a"); b = Laser(go, "Laser_b");
            // rot_speed 0 keeps the beams still so their ends can be checked, and laser_time 1.5
            // bounds the attack.
            controller.lasers = new[] { a, b }; controller.laser_time = 1.5f; controller.rot_speed = 0f; controller.laser_length = 12f;
        });
        // The player stands six units straight below the laser enemy, so the aimed beam points
        // down.
        player.transform.position = new Vector3(6, 0);
        var hp = player.GetComponent<Health>().CurrentHealth;
        controller.Laser_on();
        UnityHost.Run(0.2f);
        Assert.True(a.lineRenderer.enabled && b.lineRenderer.enabled);
        // 0.2 s is under before_delay 0.3, so the lines are drawn but no damage has landed.
        Assert.Equal(hp, player.GetComponent<Health>().CurrentHealth);                    // still warming up
        UnityHost.Run(0.2f);
        // By 0.4 s the warm-up is over and one 6-point tick has landed.
        Assert.Equal(hp - 6, player.GetComponent<Health>().CurrentHealth);
        // Beam a ends below y 6, toward the player at y 0, and beam b ends above it, on the
        // opposite side.
        Assert.True(a.lineRenderer.GetPosition(1).y < 6f && b.lineRenderer.GetPosition(1).y > 6f);
        UnityHost.Run(1.5f);
        Assert.False(a.gameObject.activeSelf || b.gameObject.activeSelf);
        // Later ticks 0.5 s apart have taken more than the first 6.
        Assert.True(player.GetComponent<Health>().CurrentHealth < hp - 6);

        // Warlock fireball: every shot turns the staff to the player first.
        Warlock_normal_weapon staff = null;
        UnityHost.Batch(() =>
        {
            var go = new GameObject("Warlock_staff"); go.transform.position = new Vector3(-6, 6);
            Scenes.Child(go, "Model").transform.localPosition = Vector3.zero;
            var pool = go.AddComponent<MMSimpleObjectPooler>(); pool.GameObjectToPool = Scenes.EnemyBullet("Fireball", 7f, 8); pool.PoolSize = 2;
            staff = go.AddComponent<Warlock_normal_weapon>();
        });
        UnityHost.Step();
        // Initialization is called by hand before WeaponUse so the staff is set up before its
        // first shot.
        staff.Initialization();
        staff.WeaponUse();
        // With a pool of 2, exactly one fireball is active after one use.
        var ball = ((MMSimpleObjectPooler)staff.ObjectPooler).PooledGameObjects.Single(g => g.activeSelf).GetComponent<Projectile>();
        var toPlayer = (player.transform.position - staff.transform.position).normalized;
        // Both the staff's right axis and the ball's direction must lie within half a degree of
        // the direction to the player.
        Assert.True(Vector3.Angle(staff.transform.right, toPlayer) < 0.5f);
        Assert.True(Vector3.Angle(ball.Direction, toPlayer) < 0.5f);
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
    }

    // An enemy laser turning round the enemy that holds it keeps its distance from it, aimed at the player.
    [Fact]
    public void Enemy_laser_turning_round_its_enemy_stays_beside_it()
    {
        TestWorld.Run();
        TopDown_custom_myCharacter.instance.transform.position = new Vector3(6, 0);
        GameObject enemy = null; Enemy_embedded_laser laser = null;
        UnityHost.Batch(() =>
        {
            enemy = new GameObject("Laser_enemy"); enemy.transform.position = new Vector3(6, 6);
            laser = Laser(enemy, "Laser");
            // Not controlled and turning round its pivot, the laser aims itself, with firePoint
            // set to its own transform and a 12-unit beam.
            laser.is_cotrolled = false; laser.isRotateAroundPivot = true; laser.firePoint = laser.transform; laser.distance = 12f;
        });
        laser.gameObject.SetActive(true);
        UnityHost.Run(1f);
        // The laser is expected one unit from the enemy, to two decimal places.
        Assert.Equal(1f, Vector3.Distance(laser.transform.position, enemy.transform.position), 2);
        Assert.True(laser.transform.position.y < enemy.transform.position.y, "at " + laser.transform.position);   // on the player's side
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
    }

    [Fact]
    public void Fire_ground_tiles_burn_where_they_are_cast_push_cars_run_their_lane_and_static_spider_legs_follow_it()
    {
        TestWorld.Run();
        var player = TopDown_custom_myCharacter.instance;
        UnityHost.Run(0.5f);
        // The player's position is taken after 0.5 s and is the point the cast must land near.
        var at = player.transform.position;

        // Skeleton fire ground: a magic circle is cast within target_offset_range of the player; after the cast a fire tile
        // appears there (zone width twice the range) and burns the player standing in it each tick.
        Spawn_skeleton_fire_ground caster = null;
        var skeleton = BossWorld.Boss("Skeleton_mage", 50, at + new Vector3(8, 0), go =>
        {
            caster = go.AddComponent<Spawn_skeleton_fire_ground>();
            caster.magic_circle = Scenes.Child(go, "Magic_circle"); caster.magic_circle.SetActive(false);
            caster.self_magic_circle = Scenes.Child(go, "Self_circle"); caster.self_magic_circle.SetActive(false);
            caster.link = Scenes.Child<LineRenderer>(go, "Link").GetComponent<LineRenderer>();
            caster.casting_time = 0.5f; caster.spawn_delay = 0.2f; caster.target_offset_range = 1f;
            caster.tile_pool = Pool(go, "Fire_tile_pool", UnityHost.Prefab("Fire_tile", g =>
            {
                var d = g.AddComponent<Damage_on_cooltime>(); d.DamageCaused = 4; d.tick = 0.5f; d.target_layer = LayerMask.GetMask("Player");
            }), 1);
        });
        skeleton.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove = false;
        // Movement is off and the AI target is the player, so the cast aims at her.
        skeleton.GetComponent<AIBrain>().Target = player.transform;
        UnityHost.Step();
        var hp = player.GetComponent<Health>().CurrentHealth;
        caster.Casting();
        Assert.True(caster.magic_circle.activeSelf && caster.link.enabled);
        var mark = caster.magic_circle.transform.position;
        // target_offset_range 1 keeps the mark within one unit of the player; 1.01 allows for
        // float error.
        Assert.True(Vector3.Distance(mark, at) <= 1.01f);
        // 0.75 s covers casting_time 0.5 plus spawn_delay 0.2, which is 0.7 s, so the tile is out
        // and the circle and link are gone.
        UnityHost.Run(0.75f);
        var tile = caster.tile_pool.PooledGameObjects.Single(g => g.activeSelf);
        Assert.Equal(mark, tile.transform.position);
        // The zone width of 2 is twice target_offset_range 1.
        Assert.Equal(2f, tile.GetComponent<Damage_on_cooltime>().damage_zone.x);
        Assert.False(caster.magic_circle.activeSelf || caster.link.enabled);
        UnityHost.Run(0.6f);
        // 0.6 s with a 0.5 s tick gives at least one 4-point burn.
        Assert.True(player.GetComponent<Health>().CurrentHealth <= hp - 4);

        // Push car: runs its lane start to end with its body solid, then waits at the start with its body off.
        Spark_push_car car = null;
        UnityHost.Batch(() =>
        {
            var lane = new GameObject("Push_car_lane");
            var go = Scenes.Child(lane, "Push_car"); go.AddComponent<BoxCollider2D>();
            car = go.AddComponent<Spark_push_car>();
            car.anim = go.AddComponent<Animator>();
            car.start_point = Scenes.Child(lane, "Start").transform; car.start_point.position = new Vector3(-20, -10);
            car.end_point = Scenes.Child(lane, "End").transform; car.end_point.position = new Vector3(20, -10);
        });
        UnityHost.Step();
        car.Go_to_start_point();
        // At the start point the collider is off, and starting the run turns it back on.
        Assert.False(car.GetComponent<Collider2D>().enabled);
        car.Go_to_end_point(1f);
        Assert.True(car.GetComponent<Collider2D>().enabled);
        UnityHost.Run(0.5f);
        // Halfway through a 1 s run from x -20 to x 20, the car should be near x 0.
        Assert.InRange(car.transform.position.x, -2f, 2f);
        UnityHost.Run(0.6f);
        // After 1.1 s in all, the car rests exactly at the end point.
        Assert.Equal(new Vector3(20, -10), car.transform.position);

        // StaticSpider: its lightning legs keep reaching out 1-2 units from its body.
        StaticSpider spider = null;
        UnityHost.Batch(() =>
        {
            var go = new GameObject("Static_spider");
            go.AddComponent<CircleCollider2D>().isTrigger = true;
            spider = go.AddComponent<StaticSpider>();
            spider.model = Scenes.Child(go, "Model");
            spider.left_leg_1 = Scenes.Child<LightningBolt2D>(go, "L1").GetComponent<LightningBolt2D>(); spider.left_leg_2 = Scenes.Child<LightningBolt2D>(go, "L2").GetComponent<LightningBolt2D>();
            spider.right_leg_1 = Scenes.Child<LightningBolt2D>(go, "R1").GetComponent<LightningBolt2D>(); spider.right_leg_2 = Scenes.Child<LightningBolt2D>(go, "R2").GetComponent<LightningBolt2D>();
            go.transform.position = new Vector3(3, 3);
        });
        UnityHost.Run(0.1f);
        foreach (var leg in new[] { spider.left_leg_1, spider.right_leg_1 })
        {
            Assert.Equal(spider.model.transform.position, leg.startPoint);
            // Each first leg starts at the model and ends 1 to 2 units away; 0.99 and 2.01 allow
            // for float error.
            Assert.InRange(Vector3.Distance(leg.startPoint, leg.endPoint), 0.99f, 2.01f);
        }
        // The second leg starts where the first ended, so the legs form a chain.
        Assert.Equal(spider.left_leg_1.endPoint, spider.left_leg_2.startPoint);
        Assert.True(spider.left_leg_1.endPoint.x <= spider.model.transform.position.x + 0.01f);   // left legs reach the left side (180-360°)
        Assert.True(UnityHost.Exceptions.Count == 0, BossWorld.Errors());
    }
}

// Lormevan's bosses: Adam's copy of the Dark wizard's souls called off.
public class BossLormevanPatternTests
{
    /// <summary>
    /// Starts the Lormevan run, takes the boss from the pool named name + "_pool" under the run
    /// manager, activates it and stops its movement.
    /// </summary>
    static GameObject Boss(string name)
    {
        TestWorld.Run("Lormevan");
        var boss = Infinity_mode_game_manager.instance.transform.Find(name + "_pool").GetComponent<EnemySimpleObjectPooler>().GetPooledGameObject();
        boss.SetActive(true);
        boss.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove = false;
        return boss;
    }

    [Fact]
    public void Lormevan_Adams_copy_of_the_soul_pattern_calls_his_souls_off_the_field()
    {
        // Adam's copy of the Dark wizard's pattern on Lormevan (its souls circling him) calls them off as the wizard's tree does.
        var copy = Boss("Adam_lormevan_02").GetComponent<AdamPattern_CopySpawnWanderSoul>();
        UnityHost.Step(2);
        copy.Call_Spawn_Wander_Soul();
        UnityHost.Step();
        // The spawned souls are copied before the call-off, so they can still be checked even if
        // the list changes.
        var copies = copy.List_spawned_soulfire.ToList();
        // One frame after the call, four souls are active.
        Assert.Equal(4, copies.Count(c => c.gameObject.activeSelf));
        copy.Call_Destroy_SoulFire();
        // Calling them off deactivates every spawned soul without a frame step.
        Assert.All(copies, c => Assert.False(c.gameObject.activeSelf));
        Assert.Empty(UnityHost.Exceptions);
    }
}
