using Dorsatra.Roguelike.TopDown_Custom;
using Kryz.CharacterStats;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WeaponHowitzerTests
{
    static GameObject Rocket(string name)
    {
        return UnityHost.Prefab(name, g =>
        {
            g.tag = "Normal_attacker";
            g.layer = LayerMask.NameToLayer("Projectiles");
            var c = g.AddComponent<CircleCollider2D>();
            c.isTrigger = true;
            g.AddComponent<Rigidbody2D>().isKinematic = true;
            var h = g.AddComponent<Health>();
            h.MaximumHealth = 1; h.InitialHealth = 1;
            var pr = g.AddComponent<Howitzer_characters_projectile>();
            pr.Speed = 5f;
            pr.LifeTime = 3f;
            pr.reach_time = 0.5f;
            pr.flame_damage = new StatVariable();
            pr.model = WeaponSupport.Child(g, "Model");
            pr.model.AddComponent<Animator>();
            pr.flame_target_layer = LayerMask.GetMask("Enemies");
            var d = g.AddComponent<TopDown_Custom_DamageOnTouch>();
            d.TargetLayerMask = LayerMask.GetMask("Enemies");
            pr.custom_damageOnTouch = d;
        });
    }

    // The bottle of fire left where a flame rocket lands: a zone that puts down a burning patch every tick.
    static GameObject FlameZone(string name)
    {
        return UnityHost.Prefab(name, g =>
        {
            g.AddComponent<MMPoolableObject>().LifeTime = 3f;
            var z = g.AddComponent<Damage_on_cooltime>();
            z.tick = 0.5f;
            z.DamageCaused = 7;
            z.damage_zone = new Vector3(4, 0, 0);
        });
    }

    static GameObject FlameDamage(string name)
    {
        return UnityHost.Prefab(name, g =>
        {
            g.tag = "Special_dot_attacker";
            g.AddComponent<MMPoolableObject>().LifeTime = 0.2f;
            g.AddComponent<CircleCollider2D>().isTrigger = true;
            g.GetComponent<CircleCollider2D>().radius = 2f;
            g.AddComponent<Rigidbody2D>().isKinematic = true;
            var d = g.AddComponent<TopDown_Custom_DamageOnTouch>();
            d.TargetLayerMask = LayerMask.GetMask("Enemies");
        });
    }

    internal static GameObject HowitzerPrefab()
    {
        return WeaponSupport.WeaponPrefab<Weapon_howitzer>("Weapon_howitzer", (g, w) =>
        {
            w.MagazineBased = true;
            w.MagazineSize = 4;
            w.TimeBetweenUses = 0.5f;
            w.ReloadTime = 1f;
            w.AreaSize = new Vector3(4, 4, 0);
            w.spawn_poses = new[] { new Vector3(0.5f, 0.5f, 0), new Vector3(0.5f, -0.5f, 0) };
            var pool = g.AddComponent<MMSimpleObjectPooler>();
            pool.GameObjectToPool = Rocket("Rocket");
            w.zone_pooler = WeaponSupport.Pooler(g, "zone", WeaponSupport.Plain("Zone"));
            w.pointed_rocket_zoon_pooler = WeaponSupport.Pooler(g, "pointed_zone", WeaponSupport.Plain("Pointed_zone"));
            w.gasExplosionPooler = WeaponSupport.Pooler(g, "gas", WeaponSupport.Plain("Gas"));
            w.Normal_rocket_core_1_1_pooler = WeaponSupport.Pooler(g, "big_rockets", Rocket("Big_rocket"));
            w.red_fire_rocket_zone_pooler = WeaponSupport.Pooler(g, "red_zone", FlameZone("Red_flame_zone"));
            w.blue_fire_rocket_zone_pooler = WeaponSupport.Pooler(g, "blue_zone", FlameZone("Blue_flame_zone"));
            w.red_fire_damage_zone_pooler = WeaponSupport.Pooler(g, "red_damage", FlameDamage("Red_flame_damage"));
            w.blue_fire_damage_zone_pooler = WeaponSupport.Pooler(g, "blue_damage", FlameDamage("Blue_flame_damage"));
        });
    }

    internal static Weapon_howitzer Equip()
    {
        WeaponSupport.World(am => { am.weapon_howitzer = HowitzerPrefab().GetComponent<Weapon_howitzer>(); am.howitzer_button = new GameObject("b").AddComponent<Button>(); });
        UnityHost.Step(2);
        WeaponSupport.Addons.Equip_howitzer_weapon();
        UnityHost.Step(2);
        return (Weapon_howitzer)WeaponSupport.Player.character_handle_weapon_script.CurrentWeapon;
    }

    [Fact]
    public void Howitzer_lobs_a_rocket_to_the_aimed_point_and_its_blast_hurts_the_enemy_there()
    {
        var howitzer = Equip();
        var enemy = WeaponSupport.Enemy(new Vector3(8, 3, 0));
        var other = WeaponSupport.Enemy(new Vector3(-8, -3, 0));
        WeaponSupport.AimAt(new Vector3(8, 3, 0));

        WeaponSupport.Shoot(true);
        UnityHost.Step(3);
        WeaponSupport.Shoot(false);
        UnityHost.Run(1.5f);
        WeaponSupport.NoErrors();
        Assert.Equal(Player_weapon_type.RocketLauncher, WeaponSupport.Player.player_weapon_type);
        Assert.Equal(howitzer.MagazineSize - 1, howitzer.CurrentAmmoLoaded);
        Assert.Equal(enemy.MaximumHealth - howitzer.rocket_damage, enemy.CurrentHealth);
        Assert.Equal(other.MaximumHealth, other.CurrentHealth);
    }

    // One rocket at the enemy's spot; returns the rocket that flew and the damage the enemy took in the next two seconds.
    static int Volley(Weapon_howitzer howitzer, out Howitzer_characters_projectile rocket)
    {
        var enemy = WeaponSupport.Enemy(new Vector3(8, 3, 0));
        WeaponSupport.AimAt(enemy.transform.position);
        var pools = howitzer.GetComponentsInChildren<MMSimpleObjectPooler>(true);
        WeaponSupport.Shoot(true);
        UnityHost.Step(3);
        WeaponSupport.Shoot(false);
        rocket = null;
        foreach (var p in pools)
            foreach (var o in p.PooledGameObjects)
                if (o.activeSelf && o.GetComponent<Howitzer_characters_projectile>() != null) rocket = o.GetComponent<Howitzer_characters_projectile>();
        UnityHost.Run(2f);
        int lost = enemy.MaximumHealth - enemy.CurrentHealth;
        Object.Destroy(enemy.gameObject);
        UnityHost.Step(1);
        return lost;
    }

    static void Upgrade(System.Action toggle)
    {
        toggle();
        Roguelike_character_event.Trigger(Roguelike_character_event_type.Get_reward);
        UnityHost.Step(2);
    }

    [Fact]
    public void Each_howitzer_upgrade_switch_changes_the_rocket()
    {
        Howitzer_characters_projectile rocket;
        var howitzer = Equip();
        Assert.Equal(50, Volley(howitzer, out rocket));
        Assert.False(rocket.custom_damageOnTouch.is_burning);
        var plainScale = rocket.transform.localScale;

        howitzer = Equip(); int size = howitzer.MagazineSize; howitzer.core_2_1_increase_ammo_amounts = 3; Upgrade(howitzer.Flame_rocket_core_2_1_on_off);
        Assert.Equal(size + 3, howitzer.MagazineSize);
        Volley(howitzer, out rocket);
        Assert.True(rocket.custom_damageOnTouch.is_burning);
        Assert.True(rocket.basicFireRocketOn);

        howitzer = Equip(); Upgrade(howitzer.Flame_rocket_core_2_2_on_off);
        int burned = Volley(howitzer, out rocket);
        Assert.True(rocket.flameFloor);
        Assert.True(burned > 50, "burned " + burned);
        Assert.Contains(howitzer.red_fire_rocket_zone_pooler.PooledGameObjects, z => z.activeSelf);

        howitzer = Equip(); Upgrade(howitzer.Normal_rocket_core_1_1_on_off);
        Assert.Equal(60, Volley(howitzer, out rocket));
        Assert.StartsWith("Big_rocket", rocket.name);

        howitzer = Equip(); howitzer.normal_rocket_core_1_2_radius_up_percentage = 50; Upgrade(howitzer.Normal_rocket_core_1_2_on_off);
        Volley(howitzer, out rocket);
        Assert.True(rocket.transform.localScale.x > plainScale.x);

        howitzer = Equip(); Upgrade(howitzer.Self_damage_level_1_on_off);
        var me = WeaponSupport.Player.player_health;
        int hp = me.CurrentHealth;
        WeaponSupport.AimAt(new Vector3(1, 0, 0));
        WeaponSupport.Shoot(true); UnityHost.Step(3); WeaponSupport.Shoot(false);
        UnityHost.Run(1.5f);
        Assert.Equal(hp - 2, me.CurrentHealth);
        WeaponSupport.NoErrors();
    }

    [Fact]
    public void New_howitzer_fires_rockets_that_blow_up_on_the_enemy_and_flame_rockets_leave_a_burning_zone()
    {
        WeaponSupport.World(am =>
        {
            am.howitzer_button = new GameObject("b").AddComponent<Button>();
            am.weapon_new_howitzer = WeaponSupport.WeaponPrefab<Weapon_howitzer_new>("Weapon_howitzer_new", (g, w) =>
            {
                w.MagazineBased = true; w.MagazineSize = 4; w.TimeBetweenUses = 0.5f; w.ReloadTime = 1f;
                var rocket = WeaponSupport.Bullet("New_rocket", 200f, 2f);
                Object.DestroyImmediate(rocket.GetComponent<TopDown_custom_projectile>());
                var pr = rocket.AddComponent<New_howitzer_projectile>();
                pr.Speed = 200f; pr.LifeTime = 2f; pr.Direction = Vector3.right;
                pr.custom_damageOnTouch = rocket.GetComponent<TopDown_Custom_DamageOnTouch>();
                pr.custom_damageOnTouch.DamageCaused = 70;
                pr.custom_damageOnTouch.DamageTakenDamageable = 1;
                g.AddComponent<MMSimpleObjectPooler>().GameObjectToPool = rocket;
                w.gasExplosionPooler = WeaponSupport.Pooler(g, "gas", WeaponSupport.Plain("Gas"));
                w.gas_particle = WeaponSupport.Child(g, "Gas_particle");
                w.red_fire_rocket_zone_pooler = WeaponSupport.Pooler(g, "red_zone", FlameZone("Red_flame_zone"));
                w.red_fire_damage_zone_pooler = WeaponSupport.Pooler(g, "red_damage", FlameDamage("Red_flame_damage"));
            }).GetComponent<Weapon_howitzer_new>();
        });
        UnityHost.Step(2);
        WeaponSupport.Addons.Equip_new_howiter_weapon();
        UnityHost.Step(2);
        var howitzer = (Weapon_howitzer_new)WeaponSupport.Player.character_handle_weapon_script.CurrentWeapon;
        Assert.Equal(Player_weapon_type.RocketLauncher, WeaponSupport.Player.player_weapon_type);

        var enemy = WeaponSupport.Enemy(new Vector3(5, 0, 0));
        WeaponSupport.Shoot(true); UnityHost.Step(3); WeaponSupport.Shoot(false);
        UnityHost.Run(1f);
        Assert.Equal(enemy.MaximumHealth - 70, enemy.CurrentHealth);
        Assert.DoesNotContain(howitzer.red_fire_rocket_zone_pooler.PooledGameObjects, z => z.activeSelf);

        howitzer.Flame_rocket_core_2_2_on_off();
        Roguelike_character_event.Trigger(Roguelike_character_event_type.Get_reward);
        UnityHost.Run(0.6f);
        int before = enemy.CurrentHealth;
        WeaponSupport.Shoot(true); UnityHost.Step(3); WeaponSupport.Shoot(false);
        UnityHost.Run(2f);
        Assert.Contains(howitzer.red_fire_rocket_zone_pooler.PooledGameObjects, z => z.activeSelf);
        Assert.True(before - enemy.CurrentHealth > 70, "lost " + (before - enemy.CurrentHealth));
        WeaponSupport.NoErrors();
    }
}
