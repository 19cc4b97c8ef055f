using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.TopDownEngine;
using UnityEngine;
using System.Linq;
using Xunit;

public class WeaponLaserTests
{
    internal static GameObject LaserPrefab()
    {
        return WeaponSupport.WeaponPrefab<Weapon_laser>("Weapon_laser", (g, w) =>
        {
            w.MagazineBased = true;
            w.MagazineSize = 20;
            w.TimeBetweenUses = 0.2f;
            w.ReloadTime = 1f;
            w.laserDamage = 25;
            w.MaxLength = 12f;
            g.AddComponent<WeaponAim2D>();
            w.laserAnimator = g.AddComponent<Animator>();
            w.FirePoint = WeaponSupport.Child(g, "FirePoint");
            var beam = WeaponSupport.Child(g, "PointLaser");
            beam.tag = "Normal_attacker";
            beam.AddComponent<Hovl_Laser>().attackCooltime = 0.1f;
            beam.SetActive(false);
            w.pointLaser = beam;
            foreach (var n in new[] { "elementalLaser", "fireLaser", "IceLaser" })
            {
                var b = WeaponSupport.Child(g, n);
                b.tag = "Special_attacker";
                b.AddComponent<Hovl_Laser>().attackCooltime = 0.1f;
                b.SetActive(false);
                typeof(Weapon_laser).GetField(n).SetValue(w, b);
            }
            w.aimCallMaxTimer = 0.5f;
            w.aimCallDistance = 3f;
            w.aimChargingHP = 2;
            w.orbitAimRangePooler = WeaponSupport.Pooler(g, "orbit_aims", UnityHost.Prefab("Orbit_aim", a =>
            {
                a.AddComponent<CircleCollider2D>().isTrigger = true;
                var caller = a.AddComponent<OrbitLaserCallerHealth>();
                caller.callerCircle = WeaponSupport.Child(a, "Circle");
                caller.auto_call_timer = 0.2f;
                caller.ResetHealthOnEnable = false;   // the weapon sets the charge before showing the mark
                caller.originScale = Vector3.one * 8;
            }), 2);
            w.orbitLaserPooler = WeaponSupport.Pooler(g, "orbit_lasers", UnityHost.Prefab("Orbit_laser", o =>
            {
                o.AddComponent<MoreMountains.Tools.MMPoolableObject>();
                o.AddComponent<OrbitLaser>();
                var area = WeaponSupport.Child(o, "Damage_area");
                area.tag = "Call_attacker";
                area.AddComponent<CircleCollider2D>().isTrigger = true;
                area.GetComponent<CircleCollider2D>().radius = 4f;
                area.AddComponent<Rigidbody2D>().isKinematic = true;
                var d = area.AddComponent<TopDown_Custom_DamageOnTouch>();
                d.TargetLayerMask = LayerMask.GetMask("Enemies");
                d.DamageCaused = 80;
            }), 2);
            w.elementalBolt = WeaponSupport.Child(g, "elementalBolt").AddComponent<LightningBolt2D>();
            w.fireBolt = WeaponSupport.Child(g, "fireBolt").AddComponent<LightningBolt2D>();
            w.iceBolt = WeaponSupport.Child(g, "iceBolt").AddComponent<LightningBolt2D>();
        });
    }

    internal static Weapon_laser Equip()
    {
        WeaponSupport.World(am => am.weapon_laser = LaserPrefab().GetComponent<Weapon_laser>());
        UnityHost.Step(2);
        WeaponSupport.Addons.Equip_laserWeapon();
        UnityHost.Step(2);
        return (Weapon_laser)WeaponSupport.Player.character_handle_weapon_script.CurrentWeapon;
    }

    [Fact]
    public void Laser_equipped_fires_its_beam_on_input_and_burns_an_enemy_on_its_line()
    {
        var laser = Equip();
        Assert.Equal(Player_weapon_type.Laser, WeaponSupport.Player.player_weapon_type);
        var enemy = WeaponSupport.Enemy(new Vector3(6, 0, 0));
        var far = WeaponSupport.Enemy(new Vector3(0, 6, 0));

        WeaponSupport.Shoot(true);
        UnityHost.Run(0.55f);
        Assert.True(laser.ShootOn);
        Assert.True(laser.pointLaser.activeInHierarchy);
        WeaponSupport.Shoot(false);
        UnityHost.Step(2);

        Assert.False(laser.pointLaser.activeSelf);
        int lost = enemy.MaximumHealth - enemy.CurrentHealth;
        Assert.True(lost >= 25 * 4, "lost " + lost);
        Assert.Equal(far.MaximumHealth, far.CurrentHealth);
        Assert.Equal(6f, laser.lastHitPos.x, 0);
        WeaponSupport.NoErrors();
    }

    // Holds the trigger for half a second against an enemy on the beam's line; returns the damage dealt and the beam that was shown.
    static int Beam(Weapon_laser laser, out GameObject shown)
    {
        var enemy = WeaponSupport.Enemy(new Vector3(6, 0, 0));
        WeaponSupport.Shoot(true);
        UnityHost.Run(0.5f);
        shown = new[] { laser.pointLaser, laser.elementalLaser, laser.fireLaser, laser.IceLaser }.FirstOrDefault(b => b.activeInHierarchy);
        WeaponSupport.Shoot(false);
        UnityHost.Step(2);
        Object.Destroy(enemy.gameObject);
        UnityHost.Step(1);
        return enemy.MaximumHealth - enemy.CurrentHealth;
    }

    static void Upgrade(System.Action toggle)
    {
        toggle();
        Roguelike_character_event.Trigger(Roguelike_character_event_type.Get_reward);
        UnityHost.Step(2);
    }

    [Fact]
    public void Each_laser_upgrade_switch_changes_the_beam()
    {
        GameObject shown;
        var laser = Equip();
        int plain = Beam(laser, out shown);
        Assert.Same(laser.pointLaser, shown);
        Assert.Equal(0, plain % 25);

        laser = Equip(); Upgrade(laser.Heavy_LaserCannon_core_1_support_1_on_off);
        Assert.Equal(30, laser.laserDamage);
        Assert.Equal(0, Beam(laser, out shown) % 30);

        laser = Equip(); Upgrade(laser.Heavy_LaserCannon_core_1_support_3_on_off);
        Assert.Equal(29, laser.laserDamage);
        Assert.Equal(0, Beam(laser, out shown) % 29);

        laser = Equip(); laser.core_3_2_laserDamagePercentage = 40; Upgrade(laser.Laser_core_3_2_on_off);
        Assert.Equal(0, Beam(laser, out shown) % 35);

        laser = Equip(); int size = laser.MagazineSize; Upgrade(laser.Elemental_Laser_core_2_1_on_off);
        Assert.Equal(size + laser.core_2_1_ammo_increaseValue, laser.MagazineSize);
        Assert.True(Beam(laser, out shown) > 0);
        Assert.Same(laser.elementalLaser, shown);

        laser = Equip(); Upgrade(laser.Elemental_Laser_core_2_2_on_off);
        Assert.True(Beam(laser, out shown) > 0);
        Assert.Same(laser.fireLaser, shown);

        // Orbital strike: aim marks appear near the player, charge down, and call a laser from the sky on that spot
        laser = Equip();
        var under = WeaponSupport.Enemy(Vector3.zero);
        Upgrade(laser.Laser_core_3_1_on_off);
        UnityHost.RunUntil(() => laser.orbitAimRangePooler.PooledGameObjects.Exists(a => a.activeSelf), 2f);
        var mark = laser.orbitAimRangePooler.PooledGameObjects.Find(a => a.activeSelf);
        Assert.Equal(3f, Vector3.Distance(mark.transform.position, laser.transform.position), 1);
        UnityHost.Run(1.2f);
        int struck = under.MaximumHealth - under.CurrentHealth;
        Assert.True(struck > 0 && struck % 80 == 0, "struck " + struck);
        Object.Destroy(under.gameObject);

        laser = Equip(); Upgrade(laser.Elemental_Laser_core_2_3_on_off);
        Assert.True(Beam(laser, out shown) > 0);
        Assert.Same(laser.IceLaser, shown);
        WeaponSupport.NoErrors();
    }
}
