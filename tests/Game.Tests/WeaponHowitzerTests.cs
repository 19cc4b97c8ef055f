using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using UnityEngine;
using Xunit;

public class WeaponHowitzerTests
{
    [Fact]
    public void Howitzer_lobs_a_rocket_to_the_aimed_point_and_its_blast_hurts_the_enemy_there()
    {
        var howitzer = PlayerRun.Enter<Weapon_howitzer>("Rocket");
        var enemy = PlayerRun.Enemy(new Vector3(8, 3, 0));
        var other = PlayerRun.Enemy(new Vector3(-8, -3, 0));
        PlayerRun.AimAt(new Vector3(8, 3, 0));

        PlayerRun.Shoot(true);
        UnityHost.Step(3);
        PlayerRun.Shoot(false);
        UnityHost.Run(1.5f);
        PlayerRun.NoErrors();
        Assert.Equal(Player_weapon_type.RocketLauncher, PlayerRun.Player.player_weapon_type);
        Assert.Equal(howitzer.MagazineSize - 1, howitzer.CurrentAmmoLoaded);
        Assert.Equal(enemy.MaximumHealth - howitzer.rocket_damage, enemy.CurrentHealth);
        Assert.Equal(other.MaximumHealth, other.CurrentHealth);
    }

    // One rocket at the enemy's spot; returns the rocket that flew and the damage the enemy took in the next two seconds.
    static int Volley(Weapon_howitzer howitzer, out Howitzer_characters_projectile rocket)
    {
        var enemy = PlayerRun.Enemy(new Vector3(8, 3, 0));
        PlayerRun.AimAt(enemy.transform.position);
        var pools = howitzer.GetComponentsInChildren<MMSimpleObjectPooler>(true);
        PlayerRun.Shoot(true);
        UnityHost.Step(3);
        PlayerRun.Shoot(false);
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

    [Fact]
    public void Each_howitzer_upgrade_switch_changes_the_rocket()
    {
        Howitzer_characters_projectile rocket;
        var howitzer = PlayerRun.Enter<Weapon_howitzer>("Rocket");
        Assert.Equal(50, Volley(howitzer, out rocket));
        Assert.False(rocket.custom_damageOnTouch.is_burning);
        var plainScale = rocket.transform.localScale;

        howitzer = PlayerRun.Enter<Weapon_howitzer>("Rocket"); int size = howitzer.MagazineSize; howitzer.core_2_1_increase_ammo_amounts = 3; PlayerRun.Upgrade(howitzer.Flame_rocket_core_2_1_on_off);
        Assert.Equal(size + 3, howitzer.MagazineSize);
        Volley(howitzer, out rocket);
        Assert.True(rocket.custom_damageOnTouch.is_burning);
        Assert.True(rocket.basicFireRocketOn);

        howitzer = PlayerRun.Enter<Weapon_howitzer>("Rocket"); PlayerRun.Upgrade(howitzer.Flame_rocket_core_2_2_on_off);
        int burned = Volley(howitzer, out rocket);
        Assert.True(rocket.flameFloor);
        Assert.True(burned > 50, "burned " + burned);
        Assert.Contains(howitzer.red_fire_rocket_zone_pooler.PooledGameObjects, z => z.activeSelf);

        howitzer = PlayerRun.Enter<Weapon_howitzer>("Rocket"); PlayerRun.Upgrade(howitzer.Normal_rocket_core_1_1_on_off);
        Assert.Equal(60, Volley(howitzer, out rocket));
        Assert.StartsWith("Big_rocket", rocket.name);

        howitzer = PlayerRun.Enter<Weapon_howitzer>("Rocket"); howitzer.normal_rocket_core_1_2_radius_up_percentage = 50; PlayerRun.Upgrade(howitzer.Normal_rocket_core_1_2_on_off);
        Volley(howitzer, out rocket);
        Assert.True(rocket.transform.localScale.x > plainScale.x);

        howitzer = PlayerRun.Enter<Weapon_howitzer>("Rocket"); PlayerRun.Upgrade(howitzer.Self_damage_level_1_on_off);
        var me = PlayerRun.Player.player_health;
        int hp = me.CurrentHealth;
        PlayerRun.AimAt(new Vector3(1, 0, 0));
        PlayerRun.Shoot(true); UnityHost.Step(3); PlayerRun.Shoot(false);
        UnityHost.Run(1.5f);
        Assert.Equal(hp - 2, me.CurrentHealth);
        PlayerRun.NoErrors();
    }

    [Fact]
    public void New_howitzer_fires_rockets_that_blow_up_on_the_enemy_and_flame_rockets_leave_a_burning_zone()
    {
        PlayerRun.Enter<Weapon_howitzer>("Rocket");
        PlayerRun.Addons.Equip_new_howiter_weapon();
        UnityHost.Step(2);
        var howitzer = PlayerRun.Weapon<Weapon_howitzer_new>();
        Assert.Equal(Player_weapon_type.RocketLauncher, PlayerRun.Player.player_weapon_type);

        var enemy = PlayerRun.Enemy(new Vector3(5, 0, 0));
        PlayerRun.AimAt(enemy.transform.position);
        UnityHost.Step(2);
        PlayerRun.Shoot(true); UnityHost.Step(3); PlayerRun.Shoot(false);
        UnityHost.Run(1f);
        Assert.Equal(enemy.MaximumHealth - 70, enemy.CurrentHealth);
        Assert.DoesNotContain(howitzer.red_fire_rocket_zone_pooler.PooledGameObjects, z => z.activeSelf);

        PlayerRun.Upgrade(howitzer.Flame_rocket_core_2_2_on_off);
        UnityHost.Run(0.6f);
        int before = enemy.CurrentHealth;
        PlayerRun.Shoot(true); UnityHost.Step(3); PlayerRun.Shoot(false);
        UnityHost.Run(2f);
        Assert.Contains(howitzer.red_fire_rocket_zone_pooler.PooledGameObjects, z => z.activeSelf);
        Assert.True(before - enemy.CurrentHealth > 70, "lost " + (before - enemy.CurrentHealth));
        PlayerRun.NoErrors();
    }
}
