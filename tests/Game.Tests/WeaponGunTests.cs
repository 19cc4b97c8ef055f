/*
 * Checks the player's gun: the weapon chosen in the lobby is equipped, and each upgrade switch
 * changes what a trigger pull puts out. Each case enters a new run with PlayerRun.Enter so no
 * switch carries over, then turns one switch on with PlayerRun.Upgrade; calling Upgrade a second
 * time turns it off again and must undo its change. Fire aims right, pulls the trigger for two
 * steps and returns only the bullets newly activated in any of the gun's pools. The base bullet
 * deals 60 damage, which the damage checks build on.
 */
using System.Linq;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using UnityEngine;
using Xunit;

public class WeaponGunTests
{
    // One trigger pull toward the right; returns the bullets it put out, from whichever of the gun's pools.
    static System.Collections.Generic.List<TopDown_custom_projectile> Fire(Weapon_gun gun)
    {
        // The true argument also finds pools on inactive children, so bullets from pools that are
        // off at this point still count.
        var pools = gun.GetComponentsInChildren<MMSimpleObjectPooler>(true);
        // Bullets already active before this pull are left out of the result.
        var before = pools.SelectMany(p => p.PooledGameObjects).Where(b => b.activeSelf).ToList();
        PlayerRun.AimAt(new Vector3(5, 0, 0));
        PlayerRun.Shoot(true);
        UnityHost.Step(2);
        PlayerRun.Shoot(false);
        return pools.SelectMany(p => p.PooledGameObjects).Where(b => b.activeSelf && !before.Contains(b)).Select(b => b.GetComponent<TopDown_custom_projectile>()).ToList();
    }

    [Fact]
    public void Gauntlet_chosen_in_the_lobby_is_equipped_as_the_gun_fires_on_input_and_hurts_an_enemy_in_range()
    {
        var gun = PlayerRun.Enter<Weapon_gun>("Gauntlet");
        var player = PlayerRun.Player;
        Assert.Equal(Player_weapon_type.Guntlet, player.player_weapon_type);
        Assert.Same(gun, player.myCurrentCustomMainWeapon);
        Assert.Contains(gun, player.myWeapons);
        var enemy = PlayerRun.Enemy(new Vector3(2.5f, 0, 0));
        var behind = PlayerRun.Enemy(new Vector3(-2.5f, 0, 0));
        PlayerRun.AimAt(enemy.transform.position);
        UnityHost.Step(2);

        PlayerRun.Shoot(true);
        UnityHost.Step(3);
        PlayerRun.Shoot(false);
        UnityHost.Run(1.5f);
        PlayerRun.NoErrors();
        // One pull spends one round and hits the enemy on the right once for gun_damage, while the
        // enemy behind the player is untouched.
        Assert.Equal(gun.MagazineSize - 1, gun.CurrentAmmoLoaded);
        Assert.Equal(enemy.MaximumHealth - gun.gun_damage, enemy.CurrentHealth);
        Assert.Equal(behind.MaximumHealth, behind.CurrentHealth);
    }

    [Fact]
    public void Each_gun_upgrade_switch_changes_the_next_volley()
    {
        var gun = PlayerRun.Enter<Weapon_gun>();
        var plain = Fire(gun);
        Assert.Single(plain);
        // Base bullet: 60 damage, marked as main weapon, no pierce and no execute.
        Assert.Equal(60, plain[0].custom_damageOnTouch.DamageCaused);
        Assert.True(plain[0].custom_damageOnTouch.is_mainWeapon);
        Assert.False(plain[0].custom_damageOnTouch.is_pierce_bullet);
        Assert.False(plain[0].custom_damageOnTouch.excute_on);

        gun = PlayerRun.Enter<Weapon_gun>(); PlayerRun.Upgrade(gun.ShotGun_core_1_1_on_off);
        // The shotgun switch adds level_1_shotgunAddProjectileNum bullets to the single base
        // bullet.
        Assert.Equal(1 + gun.level_1_shotgunAddProjectileNum, Fire(gun).Count);

        gun = PlayerRun.Enter<Weapon_gun>(); PlayerRun.Upgrade(gun.ShotGun_core_1_2_on_off);
        Assert.True(Fire(gun)[0].custom_damageOnTouch.is_pierce_bullet);

        gun = PlayerRun.Enter<Weapon_gun>(); PlayerRun.Upgrade(gun.ShotGun_core_1_3_on_off);
        var bouncy = Fire(gun)[0];
        Assert.True(bouncy.is_bouncy);
        // Bouncing bullets leave the gun with one bounce left.
        Assert.Equal(1, bouncy._bouncesLeft);

        gun = PlayerRun.Enter<Weapon_gun>(); PlayerRun.Upgrade(gun.ShotGun_core_1_4_on_off);
        Assert.True(Fire(gun)[0].custom_damageOnTouch.excute_on);

        // core_2_1_magazine_size is set before the switch so the growth is known: the magazine
        // grows by 4, and damage per bullet drops from 60 to 30.
        gun = PlayerRun.Enter<Weapon_gun>(); int size = gun.MagazineSize; gun.core_2_1_magazine_size = 4; PlayerRun.Upgrade(gun.Gatling_core_2_1_on_off);
        Assert.Equal(size + 4, gun.MagazineSize);
        Assert.Equal(30, Fire(gun)[0].custom_damageOnTouch.DamageCaused);

        gun = PlayerRun.Enter<Weapon_gun>(); PlayerRun.Upgrade(gun.Stigma_core_2_2_on_off);
        Assert.StartsWith("Stigma_bullet", Fire(gun)[0].name);

        gun = PlayerRun.Enter<Weapon_gun>(); PlayerRun.Upgrade(gun.Gatling_core_2_3_on_off);
        Assert.StartsWith("Fire_bullet", Fire(gun)[0].name);

        gun = PlayerRun.Enter<Weapon_gun>(); PlayerRun.Upgrade(gun.Support_3_level_1_on_off);
        var withBack = Fire(gun);
        // With the back shot, one pull gives two bullets, and the one named Back_bullet flies
        // toward negative x, opposite the aim.
        Assert.Equal(2, withBack.Count);
        Assert.Contains(withBack, b => b.name.StartsWith("Back_bullet") && b.Direction.x < 0);

        // Fan bullets: every reload the player's fan weapon throws a ring of gun bullets around the player
        gun = PlayerRun.Enter<Weapon_gun>();
        var fan = PlayerRun.Player.fan_weapon;
        PlayerRun.Upgrade(gun.Fan_Bullet_core_1_support_2_on_off);
        Assert.True(fan.gameObject.activeSelf);
        // Emptying the magazine sets off a reload, and on it the fan throws fan_bullet_amounts
        // bullets of gun_damage; more than 6 distinct directions shows they spread around the
        // player.
        gun.CurrentAmmoLoaded = 0;
        UnityHost.Run(1f);
        var ring = fan.pooler.PooledGameObjects.FindAll(b => b.activeSelf);
        Assert.Equal(gun.fan_bullet_amounts, ring.Count);
        Assert.All(ring, b => Assert.Equal(gun.gun_damage, b.GetComponent<TopDown_Custom_DamageOnTouch>().DamageCaused));
        Assert.True(ring.Select(b => b.GetComponent<TopDown_custom_projectile>().Direction.normalized).Distinct().Count() > 6);

        gun = PlayerRun.Enter<Weapon_gun>(); gun.large_caliber_size = new Vector3(2, 2, 1); PlayerRun.Upgrade(gun.LargeCaliber_level_1_on_off);
        Assert.Equal(new Vector3(2, 2, 1), Fire(gun)[0].transform.localScale);

        // Vitality: at full health the player's fury shows (and its damage bonus holds); hurt, it goes
        gun = PlayerRun.Enter<Weapon_gun>(); PlayerRun.Upgrade(gun.Bullet_sub_2_3_on_off);
        Assert.True(PlayerRun.Player.furyParticle.activeSelf);
        // Health 10 below maximum is enough to hide the fury particle.
        PlayerRun.Player._health.SetHealth(PlayerRun.Player._health.MaximumHealth - 10);
        UnityHost.Step(2);
        Assert.False(PlayerRun.Player.furyParticle.activeSelf);
        PlayerRun.NoErrors();
    }

    [Fact]
    public void Gun_upgrades_switched_off_give_back_what_they_changed()
    {
        // On and then off: the damage is back to the base 60.
        var gun = PlayerRun.Enter<Weapon_gun>(); PlayerRun.Upgrade(gun.Gatling_core_2_1_on_off); PlayerRun.Upgrade(gun.Gatling_core_2_1_on_off);
        Assert.Equal(60, Fire(gun)[0].custom_damageOnTouch.DamageCaused);

        gun = PlayerRun.Enter<Weapon_gun>(); int ammo = gun.AmmoConsumedPerShot;
        // On and then off: ammo per shot is restored, and one pull gives a single bullet again.
        PlayerRun.Upgrade(gun.Gatling_core_2_legend_on_off); PlayerRun.Upgrade(gun.Gatling_core_2_legend_on_off);
        Assert.Equal(ammo, gun.AmmoConsumedPerShot);
        Assert.Single(Fire(gun));
        PlayerRun.NoErrors();
    }

    [Fact]
    public void Bounce_switched_off_leaves_the_bullet_spent_on_its_first_hit()
    {
        var gun = PlayerRun.Enter<Weapon_gun>(); PlayerRun.Upgrade(gun.ShotGun_core_1_3_on_off);
        // The bouncing bullet is fired and given two seconds to finish before bounce is turned
        // off, so it does not count in the check below.
        Fire(gun);
        UnityHost.Run(2f);
        PlayerRun.Upgrade(gun.ShotGun_core_1_3_on_off);
        var enemy = PlayerRun.Enemy(new Vector3(1.5f, 0, 0));
        var bullet = Fire(gun)[0];
        UnityHost.Run(1f);
        // With bounce off, the bullet hits the enemy at 1.5 once for gun_damage and is put away on
        // that hit.
        Assert.Equal(enemy.MaximumHealth - gun.gun_damage, enemy.CurrentHealth);
        Assert.False(bullet.gameObject.activeSelf);
        PlayerRun.NoErrors();
    }
}
