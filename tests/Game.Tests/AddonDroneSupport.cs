using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using PrirovexGames;
using TwoDHomingMissiles;
using UnityEngine;

// The drone addons (elite missile drone, mothership, crush drone) and the special remote bombs, as their prefabs hold them.
public static class AddonDroneSupport
{
    // A flying body steered by SpaceshipAI (as the drone prefabs hold it).
    static SpaceshipAI Ship(GameObject g)
    {
        var acc = g.AddComponent<Acceleration>();
        acc.maxSpeed = 10f; acc.accelerationRate = 20f; acc.brakingRate = 20f;
        var ai = g.AddComponent<SpaceshipAI>();
        ai.acceleration = acc;
        ai.transform = g.transform;
        ai.weapons = new Weapon[0];
        ai.turningEase = new AnimationCurve(new Keyframe(0, 1), new Keyframe(1, 1));
        ai.minTurnAngle = 180f; ai.maxTurnAngle = 270f;
        ai.movingType = SpaceshipAI.MovingType.Stopped;
        return ai;
    }

    public static void Drones(GameObject collector)
    {
        var elite = PlayerSupport.Child(collector, "Drone_elite").AddComponent<Addon_drone_core_1_support_eliteDrone>();
        elite.elite_homingMissile_damage = 10;
        var body = PlayerSupport.Child(elite.gameObject, "Elite_drone");
        body.SetActive(false);
        Ship(body);
        body.AddComponent<MissileLaunchScript>();
        body.AddComponent<MMSimpleObjectPooler>().GameObjectToPool = AddonSupport.Projectile<EliteDrone_HomingMissile>("Elite_missile", 1, g => g.AddComponent<MMPoolableObject>());
        var drone = body.AddComponent<EliteDrone>();
        drone.missileSpawnParticle = PlayerSupport.Child(body, "Missile_spawn").AddComponent<ParticleSystem>();
        elite.eliteDrone = body;
        elite.EliteNormalWeapon = PlayerSupport.Child(body, "Normal_weapon").AddComponent<Custom_weapon>();

        var mother = PlayerSupport.Child(collector, "Drone_mothership").AddComponent<Addon_drone_core_2_motherShip>();
        mother.motherShipPooler = AddonSupport.Pool(mother.gameObject, "Mothership_pool", UnityHost.Prefab("Mothership", g =>
        {
            g.AddComponent<MMPoolableObject>();
            g.AddComponent<CircleCollider2D>().isTrigger = true;
            Ship(g);
            g.AddComponent<TopDown_custom_health>().Model = PlayerSupport.Child(g, "Model");
            g.AddComponent<Dorsatra.Roguelike.TopDown_Custom.TopDown_Custom_DamageOnTouch>().enabled = false;
            var m = g.AddComponent<MotherShipDrone>();
            m.originModel = PlayerSupport.Child(g, "Origin"); m.crushModel = PlayerSupport.Child(g, "Crush");
            var launcher = PlayerSupport.Child(g, "Launcher").AddComponent<Custom_weapon>();
            launcher._projectileSpawnTransform = launcher.transform;
        }));
        mother.intercepterPooler = AddonSupport.Pool(mother.gameObject, "Intercepter_pool", AddonSupport.Projectile<IntercepterDrone>("Intercepter", 1, g =>
        {
            g.AddComponent<MMPoolableObject>();
            Ship(g);
            var i = g.AddComponent<IntercepterDrone>();
            i.originModel = PlayerSupport.Child(g, "Origin"); i.poisonModel = PlayerSupport.Child(g, "Poison");
            i.shoot_laser_detecting_distance = 8f; i.detecting_layer = LayerMask.GetMask("Enemies");
            for (int k = 0; k < 2; k++) { i.laser_poses.Add(PlayerSupport.Child(g, "Laser_pos" + k).transform); i.laser_particles.Add(PlayerSupport.Child(g, "Laser_fx" + k).AddComponent<ParticleSystem>()); }
        }));
        mother.intercepterLaserPooler = AddonSupport.Pool(mother.gameObject, "Laser_pool", UnityHost.Prefab("Intercepter_laser", g => { g.AddComponent<MMPoolableObject>(); g.AddComponent<LineRenderer>(); }));
        mother.intercepter_attacker = PlayerSupport.Child(mother.gameObject, "Intercepter_attacker");
        mother.spawn_amounts = 2;
        // the drone pools grow when the drones are first sent (their OnEnable reaches the player)
        mother.motherShipPooler.PoolSize = 0; mother.intercepterPooler.PoolSize = 0;

        var crush = PlayerSupport.Child(collector, "Drone_crush").AddComponent<Addon_drone_core_2_support_crushDrone>();
        crush.crushDrone_damage = 50;
        crush.crushDrone_weapon = AddonSupport.Weapon(crush.gameObject, "Crush_weapon", AddonSupport.Projectile<CrushDrone>("Crush_drone", 1, g =>
        {
            g.AddComponent<MMPoolableObject>();
            Ship(g);
            g.AddComponent<TopDown_custom_health>();
            g.AddComponent<CrushDrone>();
        }));
        crush.crushDrone_weapon.gameObject.SetActive(false);
        crush.crushDrone_weapon.Custom_weapon_ObjectPooler.PoolSize = 0;
        crush.crushDrone_weapon._projectileSpawnTransform = crush.crushDrone_weapon.transform;

        // spider mines: dropped on each dash, they blow up when their fuse ends
        var mines = PlayerSupport.Child(collector, "Drone_mines").AddComponent<Addon_drone_dash_1>();
        mines.mineDamage = 50;
        mines.drone_mine_pool = AddonSupport.Pool(mines.gameObject, "Mine_pool", UnityHost.Prefab("Spider_mine", g =>
        {
            g.AddComponent<SpiderMineExplosionWeapon>();
            g.AddComponent<CustomHitableBomb_poolableScript>().LifeTime = 0.5f;
        }));
        AddonSupport.Addons.mineWeapon = PlayerSupport.Child(AddonSupport.Addons.gameObject, "Mine_weapon").AddComponent<Custom_weapon>();
        AddonSupport.Addons.mineWeapon.gameObject.SetActive(false);
        AddonSupport.Addons.mineExplosionPooler = AddonSupport.Pool(AddonSupport.Addons.gameObject, "Mine_blast_pool", AddonSupport.Projectile<MMPoolableObject>("Mine_blast", 1, g => { g.AddComponent<MMPoolableObject>().LifeTime = 0.2f; g.GetComponent<CircleCollider2D>().radius = 2f; }));

        PlayerSupport.Child(collector, "Drone_support").AddComponent<Addon_drone_Support_1>().droneDamageUpPercentage = 15;

        // photon cannon skill: the skill sets down a cannon that shoots the nearest enemy
        PlayerSupport.Child(collector, "Drone_skill").AddComponent<Addon_drone_skill_1>().photonCannonDamage = 100;
        AddonSupport.Addons.photonCannonWeapon = AddonSupport.Weapon(AddonSupport.Addons.gameObject, "Photon_cannon_weapon", UnityHost.Prefab("Photon_cannon", g =>
        {
            g.AddComponent<CircleCollider2D>().isTrigger = true;
            g.AddComponent<Custom_poolable_object>().LifeTime = 10f;
            var cannon = PlayerSupport.Child(g, "Cannon").AddComponent<PhotonCannon>();
            cannon.spawnPos = cannon.transform;
        }));
        AddonSupport.Addons.photonProjectilePooler = AddonSupport.Pool(AddonSupport.Addons.gameObject, "Photon_bullets", AddonSupport.Projectile<TopDown_custom_projectile>("Photon_bullet", 1, g => g.AddComponent<TopDown_custom_projectile>().Speed = 20f));
    }

    // AddonSupport.Fill gives every empty GameObject field a holder; the mothership field stays empty in the prefab (the ship comes from its pool).
    public static void Unfill()
    {
        Object.FindObjectOfType<Addon_drone_core_2_motherShip>(true).motherShip = null;
        new GameObject("GlobalPoolManager").AddComponent<GlobalPoolManager>();
        // the run scene's camera (the intercepters wander over the screen)
        var cam = new GameObject("Main Camera").AddComponent<Camera>();
        cam.orthographic = true; cam.orthographicSize = 10f; cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0, 0, -10);
    }

    // The special sphere and cube bombs on the remote bomb weapon (after AddonSupport.RemoteBomb has built it).
    public static void SpecialBombs(GameObject collector)
    {
        AddonSupport.RemoteBomb(collector);
        var sphere = PlayerSupport.Child(collector, "Bomb_special_sphere").AddComponent<Addon_remoteBomb_core_2_special_sphere>();
        sphere.special_remote_bomb_damage = 60; sphere.shootCount = 3; sphere.special_remoteBomb_spawn_amounts = 2;
        var cube = PlayerSupport.Child(collector, "Bomb_special_cube").AddComponent<Addon_remoteBomb_core_2_special_cube>();
        cube.special_remote_bomb_damage = 90; cube.shootCount = 3; cube.special_remoteBomb_spawn_amounts = 2;
        var weapon = AddonSupport.Addons.remote_bomb_weapon;
        weapon.special_sphere_bomb_pooler = AddonSupport.Pool(weapon.gameObject, "Special_sphere_pool", Bomb("Special_sphere", 1));
        weapon.special_cube_bomb_pooler = AddonSupport.Pool(weapon.gameObject, "Special_cube_pool", Bomb("Special_cube", 1));
    }

    static GameObject Bomb(string name, int damage)
    {
        var blast = AddonSupport.Projectile<MMPoolableObject>(name + "_blast", damage);
        return UnityHost.Prefab(name, g =>
        {
            var body = g.AddComponent<CircleCollider2D>();
            body.radius = 0.5f; body.isTrigger = true;
            g.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            var health = g.AddComponent<Custom_zelda_health>();
            health.Model = PlayerSupport.Child(g, "Model");
            health.InitialHealth = 1; health.MaximumHealth = 1;
            var w = g.AddComponent<Custom_weapon>();
            w.is_special_remote = true;
            w.special_explosion_pooler = AddonSupport.Pool(g, "Blast_pool", blast);
            var p = g.AddComponent<Custom_howitzer_projectile>();
            p.is_zelda_model = true; p.model = health.Model; p.Speed = 2;
        });
    }
}
