// The player and the main weapons' prefabs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Feedbacks;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    // A projectile prefab as the weapons' pools hold it: a trigger body that moves and damages what it touches on the Enemies
    // layer, and stops (or bounces, when set) at obstacles; each hit costs it one health (one, unless an upgrade lets it pierce). A main weapon's own shot (main) counts as the main attack: crits, poison, its events.
    public static GameObject Bullet(string name, float speed = 200f, float life = 2f, string tag = "Normal_attacker", bool main = false, int damage = 10)
    {
        return UnityHost.Prefab(name, g =>
        {
            g.tag = tag; g.layer = Layer("Projectiles");
            var c = g.AddComponent<CircleCollider2D>(); c.isTrigger = true; c.radius = 0.3f;
            g.AddComponent<Rigidbody2D>().isKinematic = true;
            var pr = g.AddComponent<TopDown_custom_projectile>();
            pr.Speed = speed; pr.LifeTime = life; pr.Direction = Vector3.right;
            pr.BounceLayers = LayerMask.GetMask("Obstacles"); pr.BoundsBasedOn = MMObjectBounds.WaysToDetermineBounds.Collider2D;
            var d = g.AddComponent<TopDown_Custom_DamageOnTouch>();
            d.TargetLayerMask = LayerMask.GetMask("Enemies", "Obstacles", "Breakable_obstacles"); d.DamageCaused = damage; d.is_mainWeapon = main;
            d.DamageTakenDamageable = 1; d.DamageTakenNonDamageable = 1; d.is_block_same_enemy_hitted = true;
            d.InvincibilityDuration = 0f; d.DamageTakenInvincibilityDuration = 0f;
            pr.custom_damageOnTouch = d;
            var h = g.AddComponent<Health>();
            h.MaximumHealth = 1; h.InitialHealth = 1; h.CurrentHealth = 1;
            Child<SpriteRenderer>(g, "Model");
        });
    }

    static GameObject Plain(string name) { return UnityHost.Prefab(name, g => g.AddComponent<MMPoolableObject>()); }

    static MMSimpleObjectPooler Pool(GameObject parent, string name, GameObject prefab, int size = 10)
    {
        return Pooler(parent, name, prefab, size).GetComponent<MMSimpleObjectPooler>();
    }

    // An explosion / damage zone: a short-lived trigger circle that damages enemies.
    static GameObject Blast(string name, float radius = 2f, string tag = "Special_attacker", float life = 0f)
    {
        return UnityHost.Prefab(name, g =>
        {
            g.tag = tag;
            g.AddComponent<MMPoolableObject>().LifeTime = life;
            var c = g.AddComponent<CircleCollider2D>(); c.isTrigger = true; c.radius = radius;
            g.AddComponent<Rigidbody2D>().isKinematic = true;
            g.AddComponent<TopDown_Custom_DamageOnTouch>().TargetLayerMask = LayerMask.GetMask("Enemies");
        });
    }

    // A bomb as the laser's bomb pools hold it: a howitzer shell that flies to its spot and leaves an explosion there.
    static GameObject Shell(string name)
    {
        return UnityHost.Prefab(name, g =>
        {
            g.layer = Layer("Projectiles");
            var h = g.AddComponent<Custom_howitzer>();
            h.model = Child(g, "Model");
            h.reach_time = 0.3f; h.Speed = 2f; h.LifeTime = 3f; h.isFixScale = true;
        });
    }

    // The UI reticle the weapons' aim shows for the mouse (its input changer switches its mouse following).
    static GameObject Reticle()
    {
        return UnityHost.Prefab("Weapon_reticle", g => { g.AddComponent<RectTransform>(); g.AddComponent<MMUIFollowMouse>(); g.AddComponent<Image>(); });
    }

    // A main weapon's prefab: the Model/Weapon/Square sprite path, the aim with its UI reticle, the weapon's input changer,
    // a magazine, then the weapon's own parts (build); what the inspector leaves blank gets placeholders (Wire), except the
    // spawn transforms, which left empty mean "from the weapon" (a turret shoots from its own shoot position).
    static GameObject MainWeapon<T, TInput>(string name, int magazine, float between, Action<GameObject, T> build)
        where T : Weapon where TInput : Weapon_input_changer
    {
        return UnityHost.Prefab(name, g =>
        {
            Child<SpriteRenderer>(Child(Child(g, "Model"), "Weapon"), "Square");
            var aim = g.AddComponent<WeaponAim2D>();
            aim.AimControl = WeaponAim.AimControls.Mouse; aim.ReticleType = WeaponAim.ReticleTypes.UI; aim.Reticle = Reticle();
            g.AddComponent<TInput>();
            var w = g.AddComponent<T>();
            w.MagazineBased = true; w.MagazineSize = magazine; w.TimeBetweenUses = between; w.ReloadTime = 1f;
            build(g, w);
            Wire(w, "_projectileSpawnTransform", "WeaponUseTransform");
        });
    }

    // The Tracer Gauntlet: bullets, stigma/fire/back-shot bullets, wolves (missile launcher).
    static GameObject GunPrefab()
    {
        return MainWeapon<Weapon_gun, Gauntlet_input_changer>("Weapon_gun", 6, 0.25f, (g, w) =>
        {
            g.AddComponent<TwoDHomingMissiles.MissileLaunchScript>();
            var pool = g.AddComponent<MMSimpleObjectPooler>(); w.ObjectPooler = pool;
            pool.GameObjectToPool = Bullet("Gun_bullet", 20f, 1.5f, main: true); pool.PoolSize = 10;
            w.stigma_bullet_pooler = Pool(g, "Stigma_pool", Bullet("Stigma_bullet", main: true));
            w.fire_bullet_pooler = Pool(g, "Fire_pool", Bullet("Fire_bullet", main: true));
            w.backShot_bullet_pooler = Pool(g, "Back_shot_pool", Bullet("Back_bullet", main: true));
            w.wolfPooler = Pool(g, "Wolf_pool", Bullet("Wolf", 10f, 3f, "Call_attacker"));
            w.gunSpriteRenderer = g.transform.Find("Model/Weapon/Square").GetComponent<SpriteRenderer>();
            w.originGunColor = Color.white;
            w.wolfDamage = 40; w.wolfShootDistance = 6f; w.wolfShootRadius = 0.3f;
            // the summon upgrade's wolves: Bezier missiles curving to the aim
            var wolves = Child(g, "Wolf_weapon");
            Child(wolves, "Model");
            var bezier = wolves.AddComponent<Bezier_projectile_weapon>();
            bezier.InitializeOnStart = true; bezier.weaponGunScript = w; bezier.m_speed = 1.5f;
            bezier.projectile_objectPooler = Pool(wolves, "Wolf_missile_pool", UnityHost.Prefab("Wolf_missile", m =>
            {
                m.tag = "Call_attacker"; m.layer = Layer("Projectiles");
                var c = m.AddComponent<CircleCollider2D>(); c.isTrigger = true; c.radius = 0.4f;
                m.AddComponent<Rigidbody2D>().isKinematic = true;
                var b = m.AddComponent<Bezier_projectile>();
                b.LifeTime = 3f; b.FixScale = true;
                b.custom_damageOnTouch = m.AddComponent<TopDown_Custom_DamageOnTouch>();
                b.custom_damageOnTouch.TargetLayerMask = LayerMask.GetMask("Enemies");
                var h = m.AddComponent<Health>(); h.MaximumHealth = 1; h.InitialHealth = 1; h.CurrentHealth = 1;
            }), 6);
            Wire(bezier, "_projectileSpawnTransform", "WeaponUseTransform");
            w.Activated_wolf_weapon = bezier;
        });
    }

    // Moon Light (dual swords): the spinning zone around the player.
    static GameObject WhirlwindPrefab()
    {
        return MainWeapon<Weapon_whirlWind, Dual_sword_input_changer>("Weapon_whirlwind", 10, 0.25f, (g, w) =>
        {
            w.DamageCaused = 15;
            w.DamageAreaShape = TopDown_Custom_MeleeWeapon.MeleeDamageAreaShapes.Circle;
            w.AreaSize = new Vector3(4, 4, 0); w.AreaOffset = Vector3.zero;
            w.TargetLayerMask = LayerMask.GetMask("Enemies"); w.whirlwind_target_layer = LayerMask.GetMask("Enemies");
            w.whirlwind_animator = g.AddComponent<Animator>();
            w.whirlwind_sound_feedback = Child<MMFeedbacks>(g, "Sound").GetComponent<MMFeedbacks>();
            w.idel_model = Child(g, "Idle"); w.reload_model = Child(g, "Reload"); w.storming_model = Child(g, "Storm");
            w.hook_chain_pooler = Pool(g, "Hook_chain_pool", UnityHost.Prefab("Hook_chain", l => { l.AddComponent<MMPoolableObject>(); l.AddComponent<LineRenderer>(); }), 6);   // the hurricane's chains on the enemies it pulls
        });
    }

    // The fire left where a flame rocket lands: a zone that puts down a burning patch every tick.
    static GameObject FlameZone(string name)
    {
        return UnityHost.Prefab(name, g =>
        {
            g.AddComponent<MMPoolableObject>().LifeTime = 3f;
            Zone(g, 0.5f).DamageCaused = 7;
        });
    }

    // A damage zone 4 wide that hurts the enemies in it every tick (the flame zones, the copy drones' whirlwind).
    static Damage_on_cooltime Zone(GameObject g, float tick)
    {
        var z = g.AddComponent<Damage_on_cooltime>();
        z.tick = tick; z.damage_zone = new Vector3(4, 0, 0);
        return z;
    }

    // A howitzer rocket (the howitzer's and the drone legend's copy rockets): it flies straight and blows up on the enemy.
    static GameObject Rocket(string name)
    {
        return UnityHost.Prefab(name, r =>
        {
            r.tag = "Normal_attacker"; r.layer = Layer("Projectiles");
            var c = r.AddComponent<CircleCollider2D>(); c.isTrigger = true; c.radius = 0.3f;
            r.AddComponent<Rigidbody2D>().isKinematic = true;
            var pr = r.AddComponent<New_howitzer_projectile>();
            pr.Speed = 200f; pr.LifeTime = 2f; pr.Direction = Vector3.right;
            pr.basicFireParticle = Child(r, "Fire_particle"); pr.blueFireParticle = Child(r, "Blue_fire_particle");
            pr.poolable_script = r.AddComponent<Custom_poolable_object>();
            pr.flame_target_layer = LayerMask.GetMask("Enemies");   // what the water pool pulls in
            var d = r.AddComponent<TopDown_Custom_DamageOnTouch>();
            d.TargetLayerMask = LayerMask.GetMask("Enemies"); d.DamageCaused = 70; d.DamageTakenDamageable = 1; d.is_mainWeapon = true;
            d.is_block_same_enemy_hitted = true;   // one hit on the enemy it blows up on
            pr.custom_damageOnTouch = d;
            var h = r.AddComponent<Health>(); h.MaximumHealth = 1; h.InitialHealth = 1;
            h.DelayBeforeDestruction = 0.3f;   // its blast's time: what the landing starts on it (the soul code's waters) plays out
        });
    }

    // The howitzer (Rocket, Weapon_howitzer_new): straight rockets that blow up on the enemy (their fire shown once the flame
    // upgrades light them, their poolable's die feedback the shark upgrade sets); each reload lets out a gas explosion, whose damage
    // the gas upgrades raise; the flame upgrades' red and blue fire zones, the shark upgrades' water pool (its sharks shown by level).
    static GameObject HowitzerPrefab()
    {
        return MainWeapon<Weapon_howitzer_new, Rocket_input_changer>("Weapon_howitzer_new", 4, 0.5f, (g, w) =>
        {
            g.AddComponent<MMSimpleObjectPooler>().GameObjectToPool = Rocket("Rocket");
            w.gasExplosionPooler = Pool(g, "Gas_pool", Blast("Gas_explosion", 3f, "Special_attacker", 0.3f));
            w.gas_particle = Child(g, "Gas_particle");
            w.red_fire_rocket_zone_pooler = Pool(g, "Red_zone_pool", FlameZone("Red_flame_zone"));
            w.red_fire_damage_zone_pooler = Pool(g, "Red_damage_pool", Blast("Red_flame_damage", 2f, "Special_dot_attacker", 0.2f));
            w.blue_fire_rocket_zone_pooler = Pool(g, "Blue_zone_pool", FlameZone("Blue_flame_zone"));
            w.blue_fire_damage_zone_pooler = Pool(g, "Blue_damage_pool", Blast("Blue_flame_damage", 2f, "Special_dot_attacker", 0.2f));
            w.water_pool_pooler = Pool(g, "Water_pool", WaterPool(), 3);
            w.sc_fire_gas_explosion_pooler = Pool(g, "Fire_gas_pool", Blast("Fire_gas_explosion", 3f, "Special_attacker", 0.3f));   // the fire rocket soul code's gas
        });
    }

    // The howitzer's water pool (the shark upgrades' and the shark rocket soul code's): it pulls enemies in, and its clip
    // (Shark_script's events) has the shark bite once the pull is done, then the water go off.
    static GameObject WaterPool()
    {
        return UnityHost.Prefab("Water_pool", p =>
        {
            p.AddComponent<MMPoolableObject>();
            var water = p.AddComponent<Water_pool_script>();
            water.model = Child(p, "Model"); water.baby = Child(p, "Baby_shark"); water.mommy = Child(p, "Mommy_shark"); water.daddy = Child(p, "Daddy_shark");
            foreach (var part in new[] { water.model, water.baby, water.mommy, water.daddy }) part.SetActive(false);
            p.AddComponent<Shark_script>();
            var bite = p.AddComponent<Clip_event>(); bite.at = 1f; bite.call = "Shark_DamageZone_on";
            var off = p.AddComponent<Clip_event>(); off.at = 2f; off.call = "Turn_off_Water";
        });
    }

    // The laser: its beams (point, elemental, fire, ice), orbit-laser marks, bombs, explosions and sub-shooters.
    static GameObject LaserPrefab()
    {
        return MainWeapon<Weapon_laser, Laser_input_changer>("Weapon_laser", 20, 0.2f, (g, w) =>
        {
            w.laserDamage = 25; w.MaxLength = 12f;
            w.laserAnimator = g.AddComponent<Animator>();
            w.FirePoint = Child(g, "FirePoint");
            GameObject Beam(string n, string tag)
            {
                var b = Child(g, n); b.tag = tag;
                b.AddComponent<Hovl_Laser>().attackCooltime = 0.1f;
                b.SetActive(false);
                return b;
            }
            w.pointLaser = Beam("PointLaser", "Normal_attacker");
            w.elementalLaser = Beam("elementalLaser", "Special_attacker");
            w.fireLaser = Beam("fireLaser", "Special_attacker");
            w.IceLaser = Beam("IceLaser", "Special_attacker");
            w.aimCallMaxTimer = 0.5f; w.aimCallDistance = 3f; w.aimChargingHP = 2;
            w.orbitAimRangePooler = Pool(g, "Orbit_aim_pool", UnityHost.Prefab("Orbit_aim", a =>
            {
                a.AddComponent<CircleCollider2D>().isTrigger = true;
                var caller = a.AddComponent<OrbitLaserCallerHealth>();
                caller.callerCircle = Child(a, "Circle");
                caller.auto_call_timer = 0.2f;
                caller.ResetHealthOnEnable = false;   // the weapon sets the charge before showing the mark
                caller.originScale = Vector3.one * 8;
            }), 2);
            w.orbitLaserPooler = Pool(g, "Orbit_laser_pool", UnityHost.Prefab("Orbit_laser", o =>
            {
                o.AddComponent<MMPoolableObject>();
                o.AddComponent<OrbitLaser>();
                var area = Child(o, "Damage_area"); area.tag = "Call_attacker";
                area.AddComponent<CircleCollider2D>().isTrigger = true;
                area.GetComponent<CircleCollider2D>().radius = 4f;
                area.AddComponent<Rigidbody2D>().isKinematic = true;
                var d = area.AddComponent<TopDown_Custom_DamageOnTouch>();
                d.TargetLayerMask = LayerMask.GetMask("Enemies"); d.DamageCaused = 80;
            }), 2);
            w.elementalBolt = Child<LightningBolt2D>(g, "elementalBolt").GetComponent<LightningBolt2D>();
            w.fireBolt = Child<LightningBolt2D>(g, "fireBolt").GetComponent<LightningBolt2D>();
            w.iceBolt = Child<LightningBolt2D>(g, "iceBolt").GetComponent<LightningBolt2D>();
            w.particleBombExplosionPooler = Pool(g, "Particle_explosion_pool", Blast("Particle_explosion"));
            w.particleBombPooler = Pool(g, "Particle_bomb_pool", Shell("Particle_bomb"));
            w.blackHoleBombPooler = Pool(g, "Black_hole_pool", Shell("Black_hole"));
            w.fireExplosionLaserPooler = Pool(g, "Fire_explosion_pool", Blast("Fire_explosion", 3f));
            w.iceExplosionLaserPooler = Pool(g, "Ice_explosion_pool", Blast("Ice_explosion", 3f));
            w.dodgeLaserExplosionPooler = Pool(g, "Dodge_explosion_pool", UnityHost.Prefab("Dodge_explosion", e =>
            {
                e.tag = "Call_attacker";
                e.AddComponent<MMPoolableObject>();
                e.AddComponent<CircleCollider2D>().isTrigger = true;
                e.AddComponent<Rigidbody2D>().isKinematic = true;
                e.AddComponent<TopDown_Custom_DamageOnTouch>().TargetLayerMask = LayerMask.GetMask("Enemies");
                var sc = e.AddComponent<DodgeSoulCode>();
                sc.soulcodeExplosion = Child(e, "Soulcode_explosion");
                sc.soulcodeExplosion.SetActive(false);
            }), 3);
            w.subShooterPooler = Pool(g, "Sub_shooter_pool", UnityHost.Prefab("Sub_shooter", s =>
            {
                s.AddComponent<MMPoolableObject>();
                var sub = s.AddComponent<SubLaserShooter>();
                sub.LaserHead = Child(s, "Head");
                sub.fireLaser = Child(sub.LaserHead, "fireLaser"); sub.iceLaser = Child(sub.LaserHead, "iceLaser");
                sub.elementalLaser = Child(sub.LaserHead, "elementalLaser"); sub.pointLaser = Child(sub.LaserHead, "pointLaser");
            }), 3);
        });
    }

    // A slashing weapon (scythe, sword): each swing leaves through the weapon's pool.
    static GameObject SlashPrefab<T>(string name, int damage, Action<GameObject, T> build = null) where T : TopDown_Custom_ProjectileWeapon
    {
        return MainWeapon<T, Gauntlet_input_changer>(name, 8, 0.3f, (g, w) =>
        {
            g.AddComponent<MMSimpleObjectPooler>().GameObjectToPool = Bullet(name + "_slash", 150f, 0.5f, main: true, damage: damage);
            build?.Invoke(g, w);
        });
    }

    // The Atom Blade: slashes, and the swift strike the dash may turn into.
    static GameObject SwordPrefab()
    {
        return SlashPrefab<Weapon_sword>("Weapon_sword", 45, (g, w) =>
        {
            w.swift_strike_pooler = Pool(g, "Swift_strike_pool", Bullet("Swift_strike", 150f, 0.5f, damage: 77), 3);
            w.trail = Child<TrailRenderer>(g, "Trail").GetComponent<TrailRenderer>();
            w.trail.enabled = false;
            w.Animators.Add(Child<Animator>(g, "Sword_model").GetComponent<Animator>());
        });
    }

    // The hammer: each swing summons the hammer (its pool: art, and the knockback the turret upgrade gives it) and its clip's
    // event starts the slam, whose zone deals hammer_damage; the turrets it builds (with their spike), the zones the slam and the
    // turret upgrades leave, and the spikes they shoot.
    static GameObject HammerPrefab()
    {
        var zone = UnityHost.Prefab("Hammer_damage_zone", g =>
        {
            g.tag = "Normal_attacker";
            g.AddComponent<MMPoolableObject>().LifeTime = 0.3f;
            var c = g.AddComponent<CircleCollider2D>(); c.isTrigger = true; c.radius = 1.5f;
            g.AddComponent<Rigidbody2D>().isKinematic = true;
            var d = g.AddComponent<Hammer_damage_on_touch>();
            d.TargetLayerMask = LayerMask.GetMask("Enemies", "Breakable_obstacles"); d.is_mainWeapon = true;
        });
        var turret = UnityHost.Prefab("Turret", g =>
        {
            g.layer = Layer("Turret");
            g.AddComponent<BoxCollider2D>().size = new Vector2(1, 1);
            g.AddComponent<Rigidbody2D>().isKinematic = true;
            var h = g.AddComponent<Hammer_turret_health>();
            h.MaximumHealth = 100; h.InitialHealth = 100;
            g.AddComponent<TopDown_Custom_DamageOnTouch>().TargetLayerMask = LayerMask.GetMask("Enemies");
            h.spike = Child(g, "Spike"); h.spike.SetActive(false);
            h.turret_sprite = g.AddComponent<SpriteRenderer>();
            h.hit_me_guide = Child(g, "Hit_me");
            var body = Child(g, "Turret_body");
            var t = body.AddComponent<Custom_turret>();
            t.physical_projectile_shoot_pos = t.fireball_shoot_pos = t.electric_shoot_pos = body.transform;
            t.turret_rigidbody = g.GetComponent<Rigidbody2D>();
        });
        return MainWeapon<Weapon_hammer, Gauntlet_input_changer>("Weapon_hammer", 5, 0.5f, (g, w) =>
        {
            g.AddComponent<MMSimpleObjectPooler>().GameObjectToPool = UnityHost.Prefab("Hammer_swing", s =>
            {
                s.AddComponent<MMPoolableObject>().LifeTime = 0.5f;
                s.AddComponent<TopDown_Custom_DamageOnTouch>();
            });
            // the swing clip the weapon's animator plays on each use (here its used feedback): its event calls Slam_start on the weapon
            var clip = g.AddComponent<Feedback_event>(); clip.to = w; clip.call = "Slam_start";
            w.WeaponUsedMMFeedback = g.AddComponent<MMFeedbacks>(); w.WeaponUsedMMFeedback.Feedbacks.Add(clip);
            w.hammer_damage_zone_pooler = Pool(g, "Damage_zone_pool", zone, 3);
            w.hammer_damage_zone_particle_pooler = Pool(g, "Damage_zone_particle_pool", Plain("Damage_zone_particle"), 3);
            w.hammer_magnetic_line_pooler = Pool(g, "Magnetic_line_pool", UnityHost.Prefab("Magnetic_line", l => { l.AddComponent<MMPoolableObject>(); l.AddComponent<LineRenderer>(); }), 3);
            w.turret_loop_3_hammer_damage = 10;   // what the slam's damage upgrade (WHA_148) adds to hammer_damage
            w.max_turret_num = 3;
            w.turret_physical_projectile_amounts = 1; w.turret_physical_projectile_damage = 9;
            w.turret_physical_spike_projectile_damage = 20;   // the spike shots (the spike upgrades', and the copy drones' turrets a share of it)
            w.spike_duration_time = 1f; w.elemental_wave_damage = 12;
            w.elemental_wave_pooler = Pool(g, "Wave_pool", Blast("Elemental_wave", 3f, "Special_attacker", 0.3f));
            w.lightning_wave_pooler = Pool(g, "Lightning_wave_pool", Blast("Lightning_wave", 1.5f, "Special_attacker", 0.3f));
            w.fire_wave_pooler = Pool(g, "Fire_wave_pool", Blast("Fire_wave", 3f, "Special_attacker", 0.3f));
            w.fire_upgrade_wave_pooler = Pool(g, "Fire_upgrade_wave_pool", Blast("Fire_upgrade_wave", 4f, "Special_attacker", 0.3f));
            w.turret_fire_explosion_pooler = Pool(g, "Turret_fire_explosion_pool", Blast("Turret_fire_explosion", 2f, "Call_attacker", 0.3f));
            w.spike_bomb_damage_zone_pooler = Pool(g, "Spike_bomb_pool", Blast("Spike_bomb_zone", 3f, "Call_attacker", 0.3f));
            w.spike_physical_projectile_pooler = Pool(g, "Spike_projectile_pool", Bullet("Spike_projectile", 200f, 1f, "Call_attacker"));
            w.spike_copy_drone_projectile_pooler = Pool(g, "Copy_drone_spike_pool", Bullet("Copy_drone_spike", 200f, 1f, "Call_attacker"));
            w.spike_hit_particle_pooler = Pool(g, "Spike_hit_pool", Plain("Spike_hit"));
            w.lightning_projectile_particle_pooler = Pool(g, "Lightning_particle_pool", Plain("Lightning_particle"));
            w.turret_pooler = Pool(g, "Turret_pool", turret);
            w.legend_monkey_pooler = Pool(g, "Legend_living_dead_pool", LivingDead("Legend_living_dead"), 3);
            w.legend_monkey_explosion_pooler = Pool(g, "Legend_living_dead_bomb_pool", Blast("Legend_living_dead_bomb", 3f, "Call_attacker", 0.3f), 3);
            w.legend_summon_bot_damage = 40; w.legend_bot_explosion_damage = 80; w.damage_multiplier_percentage = 10;
            w.summon_3_2_movement_up_percentage = 30;
            w.turret_3_support_3_pulling_layer = LayerMask.GetMask("Hitable_summon");   // the slam angers the living dead in reach
        });
    }

    // The summon turret's living dead (a legend one too): a walking minion whose brain takes the nearest enemy as target and whose
    // nav agent walks it there; it hurts what it touches, wearing out with each touch (three touches; a slam doesn't kill it), and
    // the angered one (slammed, or pulled by the summon support) blows up through its bomb pool (by name on Global_pools; the
    // legend's is the hammer's). Saved inactive: its health reads the hammer on enable, so it wakes only when a turret summons it.
    static GameObject LivingDead(string name, string bomb = null)
    {
        return UnityHost.Prefab(name, g =>
        {
            g.SetActive(false);
            g.tag = "Call_attacker"; g.layer = Layer("Hitable_summon");
            var model = Child<SpriteRenderer>(g, "Model"); model.AddComponent<Animator>();
            g.AddComponent<Rigidbody2D>().gravityScale = 0;
            var body = g.AddComponent<CircleCollider2D>(); body.radius = 0.5f; body.isTrigger = true;
            g.AddComponent<Character>().CharacterType = Character.CharacterTypes.AI;
            var controller = g.AddComponent<TopDownController2D>();
            var mv = g.AddComponent<CharacterMovement>(); mv.WalkSpeed = 4f;
            var detect = g.AddComponent<AIDecisionDetectTargetRadius2D>();
            detect.Radius = 15f; detect.TargetLayer = LayerMask.GetMask("Enemies"); detect.ObstacleDetection = false;
            g.AddComponent<AIBrain>().States.Add(new AIState { StateName = "Chase", Transitions = { new AITransition { Decision = detect, TrueState = "Chase" } } });
            g.AddComponent<Dorsatra.Roguelike.PolyNavAgent_with_TopDownEngine>().maxSpeed = 4f;
            var touch = g.AddComponent<TopDown_Custom_DamageOnTouch>();
            touch.TargetLayerMask = LayerMask.GetMask("Enemies"); touch.DamageTakenDamageable = 50;
            var h = g.AddComponent<Custom_bomb_spawn_health>();
            h.MaximumHealth = 150; h.InitialHealth = 150; h.Model = model;
            h.normal_bomb_pool_name = bomb; h.movement_script = mv; h.controller = controller;
            h.model_sprite = model.GetComponent<SpriteRenderer>(); h.outline_script = model.AddComponent<Warning_outline>();
            h.angry_vfx = Child(g, "Angry_vfx"); h.angry_vfx.SetActive(false);
        });
    }

    // The hammer's turrets shoot from these global pools (Weapon_turret_* by name).
    static void TurretPools(GameObject pools)
    {
        Pooler(pools, "Weapon_turret_physical_proejctile_pool", Bullet("Turret_bullet", 200f, 1f, "Call_attacker"), 10);
        Pooler(pools, "Weapon_turret_living_dead_pool", LivingDead("Living_dead", "Weapon_turret_living_dead_bomb_pool"), 10);
        Pooler(pools, "Weapon_turret_living_dead_bomb_pool", Blast("Living_dead_bomb", 2f, "Call_attacker", 0.3f), 5);
        foreach (var n in new[] { "Weapon_turret_fireball_projectile_pool", "Weapon_turret_blue_lightning_pool", "Weapon_turret_blue_lightning_hit_pool", "Weapon_turret_fireball_explosion_pool" })
            Pooler(pools, n, Plain(n + "_item"), 10);
        // the laser's extra dodge drones, one per call amount bonus
        Pooler(pools, "Dodge_pool", UnityHost.Prefab("Added_dodge", g =>
        {
            var dodge = g.AddComponent<LaserDodge>();
            dodge.spawnPos = Child(g, "Spawn_pos"); dodge.spawnParticle = g.AddComponent<ParticleSystem>();
        }), 10);
    }

    // The player's dot/status attackers: the instigators its status effects damage with (dot damage skips shields).
    static GameObject Attacker(GameObject player, string name, string tag = "Special_dot_attacker")
    {
        var g = Child(player, name); g.tag = tag;
        return g;
    }

    static GameObject PlayerObject()
    {
        var g = new GameObject("Player") { tag = "Player", layer = Layer("Player") };
        var model = Child<SpriteRenderer>(g, "KoalaModel");
        var animator = model.AddComponent<Animator>();
        Child(model, "Main_Weapon_attachment");
        Child(g, "Shadow");
        Child(g, "Level_up_vfx");
        Child(g, "Pad_aim_reticle").SetActive(false);
        g.AddComponent<Drop_item_finder>();
        var attach = Child(g, "WeaponAttachment");
        g.AddComponent<Rigidbody2D>().gravityScale = 0;
        g.AddComponent<BoxCollider2D>().size = new Vector2(0.8f, 0.8f);
        g.AddComponent<UnityEngine.Rendering.SortingGroup>();
        g.AddComponent<TopDownController2D>();
        var h = g.AddComponent<TopDown_custom_health>();
        h.MaximumHealth = 100; h.InitialHealth = 100; h.CurrentHealth = 100; h.Model = model;
        h.shield_mech = Child(g, "Shield_mech"); h.shield_mech.SetActive(false);
        h.shield_ice = Child(g, "Shield_ice"); h.shield_ice.SetActive(false);
        h.shield_effects = new ParticleSystem[0];
        g.AddComponent<TopDown_custom_movement>();
        g.AddComponent<TopDown_custom_dash>();
        g.AddComponent<CharacterOrientation2D>();
        g.AddComponent<CharacterPause>();
        var hw = g.AddComponent<Custom_handle_weapon>();
        hw.WeaponAttachment = attach.transform; hw.ContinuousPress = true;
        var ice = g.AddComponent<Ice_shield_skill_ability>(); ice.enabled = false;
        var ch = g.AddComponent<TopDown_custom_myCharacter>();
        ch.CharacterType = Character.CharacterTypes.Player; ch.PlayerID = "Player1";
        ch.CharacterModel = model; ch.CharacterAnimator = animator;
        ch.reload_slider = Child<Slider>(g, "Reload_slider").GetComponent<Slider>();
        ch.reload_slider.gameObject.SetActive(false);
        ch.revive_effect = Child(g, "Revive_effect"); ch.revive_effect.SetActive(false);
        ch.furyParticle = Child(g, "Fury_particle"); ch.furyParticle.SetActive(false);   // the gun's fury (vitality) upgrade shows it
        ch.reviveExplosion_pooler = Pool(g, "Revive_explosion_pool", Blast("Revive_explosion", 4f), 2);
        ch.iceShieldBreakOra_pooler = Pool(g, "Ice_shield_break_pool", Blast("Ice_shield_break_ora", 3f), 2);
        ch.burning_attacker = Attacker(g, "Burning_attacker"); ch.blueBurning_attacker = Attacker(g, "BlueBurning_attacker");
        ch.freeze_attacker = Attacker(g, "Freeze_attacker"); ch.freeze_support_attacker = Attacker(g, "Freeze_support_attacker");
        ch.poison_attacker = Attacker(g, "Poison_attacker"); ch.ruin_attacker = Attacker(g, "Ruin_attacker");
        ch.disaster_attacker = Attacker(g, "Disaster_attacker"); ch.elec_pause_attacker = Attacker(g, "Elec_pause_attacker");
        ch.Blind_shot_elec_pause_attacker = Attacker(g, "Blind_shot_elec_pause_attacker");
        ch.poisonExplosion_attacker = Attacker(g, "PoisonExplosion_attacker");
        var am = UnityEngine.Object.FindObjectOfType<Addon_manager>();
        if (am != null) am.ice_shield_skill_ability = ice;
        ch.cant_use_feedbacks = Child<MMFeedbacks>(g, "Cant_use_feedbacks").GetComponent<MMFeedbacks>();
        ch.weapon_upgrader_item_pooler = Pool(g, "Weapon_upgrader_item_pool", UnityHost.Prefab("Weapon_upgrader_item", i =>
        {
            i.AddComponent<MMPoolableObject>();
            i.AddComponent<CircleCollider2D>().isTrigger = true;   // the player walks onto it, then presses Interact
            Wire(i.AddComponent<Reward_weapon_upgrader>());
        }), 2);
        // the gun's fan upgrade: a ring of bullets on each reload
        var fan = Child(g, "Fan_weapon"); fan.SetActive(false);
        Child(fan, "Model");
        ch.fan_weapon = fan.AddComponent<Weapon_fan>();
        ch.fan_weapon.pooler = Pool(fan, "Fan_bullet_pool", Bullet("Fan_bullet", main: true), 12);
        Wire(ch.fan_weapon, "_projectileSpawnTransform", "WeaponUseTransform");
        // the whirlwind's blade storm: blades all around on each reload
        var storm = Child(g, "Blade_storm_weapon");
        storm.AddComponent<MMSimpleObjectPooler>().GameObjectToPool = Bullet("Blade", 150f, 0.6f);
        ch.blade_storm_weapon = storm.AddComponent<Custom_weapon>();
        ch.blade_storm_weapon._projectileSpawnTransform = storm.transform;
        // the laser's dodge drone, shown by its upgrade
        ch.main_dodge = Child(g, "Main_dodge"); ch.main_dodge.SetActive(false);
        ch.dodgeScript = ch.main_dodge.AddComponent<LaserDodge>();
        ch.dodgeScript.spawnPos = Child(ch.main_dodge, "Spawn_pos");
        ch.dodgeScript.spawnParticle = ch.main_dodge.AddComponent<ParticleSystem>();
        // the punch relic's bouncy fist
        var punch = Child(g, "Bouncy_punch_weapon"); punch.SetActive(false);
        ch.bouncyWeapon = punch.AddComponent<PunchProjectileWeapon>();
        var fists = punch.AddComponent<MMSimpleObjectPooler>();
        fists.GameObjectToPool = Bullet("Punch", 200f, 2f, "Special_attacker", damage: 55);
        ch.bouncyWeapon.ObjectPooler = fists;
        return g;
    }

    // The main weapons' prefabs the Addon_manager equips (Addon_manager.weapon_*), the global pools their parts use, and the
    // UI camera on the InputManager with its canvas (the rocket's aim reads them).
    static void Weapons(Addon_manager am)
    {
        am.weapon_gun = GunPrefab().GetComponent<Weapon>();
        am.weapon_whirlwind = WhirlwindPrefab().GetComponent<Weapon>();
        am.weapon_howitzer = HowitzerPrefab().GetComponent<Weapon>();
        am.shark_explosion_pooler = Pool(am.gameObject, "Shark_explosion_pool", Blast("Shark_explosion", 2f, "Special_attacker", 0.3f), 3);   // the howitzer's shark bite
        am.weapon_laser = LaserPrefab().GetComponent<Weapon>();
        am.weapon_sycthe = SlashPrefab<Weapon_scythe>("Weapon_scythe", 35).GetComponent<Weapon>();
        am.weapon_hammer = HammerPrefab().GetComponent<Weapon>();
        am.weapon_sword = SwordPrefab().GetComponent<Weapon>();
        var pools = GameObject.Find("Global_pools");
        if (pools != null) TurretPools(pools);
        var input = UnityEngine.Object.FindObjectOfType<InputManager>();
        if (input != null && input.GetComponent<Camera>() == null) Child<Canvas>(input.gameObject.AddComponent<Camera>().gameObject, "Canvas");
    }
}

// A prefab's animator clip, played as its object shows (its default state in the editor's assets): the event's call on the object
// at its time; the clip stops with the object.
public class Clip_event : MonoBehaviour
{
    public float at; public string call;
    void OnEnable() { StartCoroutine(Play()); }
    System.Collections.IEnumerator Play() { yield return new WaitForSeconds(at); SendMessage(call); }
}
