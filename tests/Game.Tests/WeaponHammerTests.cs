using System.Linq;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WeaponHammerTests
{
    static GameObject Slam()
    {
        return UnityHost.Prefab("Hammer_slam", g =>
        {
            g.tag = "Normal_attacker";
            g.layer = LayerMask.NameToLayer("Projectiles");
            var c = g.AddComponent<CircleCollider2D>();
            c.isTrigger = true;
            c.radius = 1.5f;
            g.AddComponent<Rigidbody2D>().isKinematic = true;
            var pr = g.AddComponent<TopDown_custom_projectile>();
            pr.Speed = 0f;
            pr.LifeTime = 0.3f;
            var d = g.AddComponent<Hammer_damage_on_touch>();
            d.TargetLayerMask = LayerMask.GetMask("Enemies", "Turret");
            d.DamageCaused = 40;
            pr.custom_damageOnTouch = d;
        });
    }

    static GameObject Turret()
    {
        return UnityHost.Prefab("Turret", g =>
        {
            g.layer = LayerMask.NameToLayer("Turret");
            g.AddComponent<BoxCollider2D>().size = new Vector2(1, 1);
            g.AddComponent<Rigidbody2D>().isKinematic = true;
            var h = g.AddComponent<Hammer_turret_health>();
            h.MaximumHealth = 100; h.InitialHealth = 100;
            g.AddComponent<TopDown_Custom_DamageOnTouch>().TargetLayerMask = LayerMask.GetMask("Enemies");
            var spike = WeaponSupport.Child(g, "Spike");
            spike.SetActive(false);
            h.spike = spike;
            h.turret_sprite = g.AddComponent<SpriteRenderer>();
            h.hit_me_guide = WeaponSupport.Child(g, "Hit_me");
            var body = WeaponSupport.Child(g, "Turret_body");
            var t = body.AddComponent<Custom_turret>();
            t.physical_projectile_shoot_pos = body.transform;
            t.turret_rigidbody = g.GetComponent<Rigidbody2D>();
        });
    }

    static GameObject Wave()
    {
        return UnityHost.Prefab("Elemental_wave", g =>
        {
            g.tag = "Special_attacker";
            g.AddComponent<MMPoolableObject>().LifeTime = 0.3f;
            g.AddComponent<CircleCollider2D>().isTrigger = true;
            g.GetComponent<CircleCollider2D>().radius = 3f;
            g.AddComponent<Rigidbody2D>().isKinematic = true;
            g.AddComponent<TopDown_Custom_DamageOnTouch>().TargetLayerMask = LayerMask.GetMask("Enemies");
        });
    }

    internal static GameObject HammerPrefab()
    {
        return WeaponSupport.WeaponPrefab<Weapon_hammer>("Weapon_hammer", (g, w) =>
        {
            w.MagazineBased = true;
            w.MagazineSize = 5;
            w.TimeBetweenUses = 0.5f;
            w.ReloadTime = 1f;
            var pool = g.AddComponent<MMSimpleObjectPooler>();
            pool.GameObjectToPool = Slam();
            w.max_turret_num = 3;
            w.turret_physical_projectile_amounts = 1;
            w.turret_physical_projectile_damage = 9;
            w.spike_duration_time = 1f;
            w.elemental_wave_damage = 12;
            w.elemental_wave_pooler = WeaponSupport.Pooler(g, "waves", Wave());
            w.turret_pooler = WeaponSupport.Pooler(g, "turrets", Turret());
        });
    }

    internal static Weapon_hammer Equip()
    {
        WeaponSupport.World(am => am.weapon_hammer = HammerPrefab().GetComponent<Weapon_hammer>());
        UnityHost.Step(2);
        WeaponSupport.Addons.Equip_hammer_weapon();
        UnityHost.Step(2);
        return (Weapon_hammer)WeaponSupport.Player.character_handle_weapon_script.CurrentWeapon;
    }

    [Fact]
    public void Hammer_slams_an_enemy_in_reach_and_builds_its_first_two_turrets()
    {
        var hammer = Equip();
        var enemy = WeaponSupport.Enemy(new Vector3(1, 0, 0));
        var far = WeaponSupport.Enemy(new Vector3(12, 0, 0));

        WeaponSupport.Shoot(true);
        UnityHost.Step(3);
        WeaponSupport.Shoot(false);
        UnityHost.Run(0.5f);
        WeaponSupport.NoErrors();
        Assert.Equal(Player_weapon_type.Hammer, WeaponSupport.Player.player_weapon_type);
        Assert.Equal(enemy.MaximumHealth - 40, enemy.CurrentHealth);
        Assert.Equal(far.MaximumHealth, far.CurrentHealth);
        Assert.Equal(2, hammer.current_spawned_turret_count);
        Assert.Equal(2, hammer.spawned_turrets.Count(t => t.activeSelf));
        Assert.All(hammer.spawned_turret_scripts, t => Assert.Contains(t, WeaponSupport.Player.myWeapons));
        Assert.All(hammer.spawned_turret_scripts, t => Assert.Same(hammer, t.hammer_script));
    }

    [Fact]
    public void Turrets_built_by_the_hammer_keep_shooting_at_an_enemy_of_the_run()
    {
        var hammer = Equip();
        var enemy = WeaponSupport.Enemy(new Vector3(0, 12, 0));
        var info = enemy.gameObject.AddComponent<Dorsatra.Roguelike.Enemy_info>();
        Infinity_mode_game_manager.instance.Active_enemies.Add(info);   // as the wave spawner registers it

        WeaponSupport.Shoot(true); UnityHost.Step(3); WeaponSupport.Shoot(false);
        UnityHost.Run(3f);
        WeaponSupport.NoErrors();
        int lost = enemy.MaximumHealth - enemy.CurrentHealth;
        Assert.True(lost >= 9 * 4, "lost " + lost);
        Assert.Equal(0, lost % 9);
    }

    // First swing builds the turrets; the turret is then set beside the player and slammed by the next swing.
    static Hammer_turret_health Slam_a_turret(Weapon_hammer hammer)
    {
        WeaponSupport.Shoot(true); UnityHost.Step(3); WeaponSupport.Shoot(false);
        UnityHost.Run(0.6f);
        var turret = hammer.spawned_turret_health[0];
        for (int i = 1; i < hammer.spawned_turret_health.Count; i++) hammer.spawned_turret_health[i].transform.position = new Vector3(0, -20, 0);
        turret.transform.position = new Vector3(1, 0, 0);
        UnityHost.Step(2);
        WeaponSupport.Shoot(true); UnityHost.Step(3); WeaponSupport.Shoot(false);
        UnityHost.Step(5);
        return turret;
    }

    static void Upgrade(System.Action toggle)
    {
        toggle();
        Roguelike_character_event.Trigger(Roguelike_character_event_type.Get_reward);
        UnityHost.Step(2);
    }

    [Fact]
    public void Each_hammer_upgrade_switch_changes_what_the_slam_and_turrets_do()
    {
        var hammer = Equip();
        var plain = Slam_a_turret(hammer);
        Assert.False(plain.spike.activeSelf);
        Assert.DoesNotContain(hammer.elemental_wave_pooler.PooledGameObjects, w => w.activeSelf);

        hammer = Equip(); hammer.spike_damage = 25; Upgrade(hammer.Physical_turret_1_support_1_on_off);
        var spiked = Slam_a_turret(hammer);
        Assert.True(spiked.spike.activeSelf);
        Assert.Equal(25, spiked.damage_script.DamageCaused);
        Assert.True(spiked.hit_me_guide.activeSelf);
        UnityHost.Run(1.2f);
        Assert.False(spiked.spike.activeSelf);

        hammer = Equip(); var beside = WeaponSupport.Enemy(new Vector3(2.5f, 1.5f, 0)); Upgrade(hammer.Elemental_turret_2_support_1_on_off);
        Slam_a_turret(hammer);
        Assert.Contains(hammer.elemental_wave_pooler.PooledGameObjects, w => w.activeSelf);
        UnityHost.Step(3);
        Assert.Equal(beside.MaximumHealth - 12, beside.CurrentHealth);

        hammer = Equip(); int max = hammer.max_turret_num; Upgrade(hammer.Physical_turret_legend_on_off);
        Assert.Equal(max + hammer.physical_legend_added_max_turret_num, hammer.max_turret_num);

        hammer = Equip(); hammer.spike_damage = 25; hammer.added_spike_damage = 10;
        Upgrade(hammer.Physical_turret_1_support_1_on_off);
        Slam_a_turret(hammer);
        Upgrade(hammer.Physical_turret_1_support_3_on_off);
        Assert.All(hammer.spawned_turret_health, t => Assert.Equal(35, t.damage_script.DamageCaused));
        WeaponSupport.NoErrors();
    }
}
