using System.Linq;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WeaponGunTests
{
    internal static GameObject GunPrefab()
    {
        return WeaponSupport.WeaponPrefab<Weapon_gun>("Weapon_gun", (g, w) =>
        {
            w.MagazineBased = true;
            w.MagazineSize = 6;
            w.TimeBetweenUses = 0.25f;
            w.ReloadTime = 1f;
            w.TriggerMode = MoreMountains.TopDownEngine.Weapon.TriggerModes.Auto;
            g.AddComponent<TwoDHomingMissiles.MissileLaunchScript>();
            var pool = g.AddComponent<MMSimpleObjectPooler>();
            pool.GameObjectToPool = WeaponSupport.Bullet("Gun_bullet"); pool.PoolSize = 10;
            w.stigma_bullet_pooler = WeaponSupport.Pooler(g, "stigma", WeaponSupport.Bullet("Stigma_bullet"));
            w.fire_bullet_pooler = WeaponSupport.Pooler(g, "fire", WeaponSupport.Bullet("Fire_bullet"));
            w.backShot_bullet_pooler = WeaponSupport.Pooler(g, "back", WeaponSupport.Bullet("Back_bullet"));
            w.wolfPooler = WeaponSupport.Pooler(g, "wolf", WeaponSupport.Bullet("Wolf", 10f, 3f, "Call_attacker"));
        });
    }

    internal static Weapon_gun Equip()
    {
        WeaponSupport.World(am => { am.weapon_gun = GunPrefab().GetComponent<Weapon_gun>(); am.gun_button = new GameObject("gun_button").AddComponent<Button>(); });
        UnityHost.Step(2);
        WeaponSupport.Addons.Equip_Gun_weapon();
        UnityHost.Step(2);
        return (Weapon_gun)WeaponSupport.Player.character_handle_weapon_script.CurrentWeapon;
    }

    // One trigger pull; returns the bullets it put out, from whichever of the gun's pools.
    static System.Collections.Generic.List<TopDown_custom_projectile> Fire(Weapon_gun gun)
    {
        var pools = gun.GetComponentsInChildren<MMSimpleObjectPooler>(true);
        var before = pools.SelectMany(p => p.PooledGameObjects).Where(b => b.activeSelf).ToList();
        WeaponSupport.Shoot(true);
        UnityHost.Step(2);
        WeaponSupport.Shoot(false);
        return pools.SelectMany(p => p.PooledGameObjects).Where(b => b.activeSelf && !before.Contains(b)).Select(b => b.GetComponent<TopDown_custom_projectile>()).ToList();
    }

    // As the upgrade connector does: the switch, then the Get_reward event that re-applies the stats.
    static void Upgrade(System.Action toggle)
    {
        toggle();
        Roguelike_character_event.Trigger(Roguelike_character_event_type.Get_reward);
        UnityHost.Step(2);
    }

    [Fact]
    public void Gauntlet_chosen_in_the_lobby_is_equipped_as_the_gun_fires_on_input_and_hurts_an_enemy_in_range()
    {
        WeaponSupport.World(am => { am.weapon_gun = GunPrefab().GetComponent<Weapon_gun>(); am.gun_button = new GameObject("gun_button").AddComponent<Button>(); });
        ES3.Save("Equip_weapon", "Gauntlet");
        UnityHost.Step(2);
        // the run manager's Start equips what the lobby saved
        typeof(Infinity_mode_game_manager).GetMethod("Equip_weapon", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
            .Invoke(Infinity_mode_game_manager.instance, null);
        var gun = (Weapon_gun)WeaponSupport.Player.character_handle_weapon_script.CurrentWeapon;
        Assert.Equal(Player_weapon_type.Guntlet, WeaponSupport.Player.player_weapon_type);
        Assert.Same(gun, WeaponSupport.Player.myCurrentCustomMainWeapon);
        Assert.Contains(gun, WeaponSupport.Player.myWeapons);
        var enemy = WeaponSupport.Enemy(new Vector3(4, 0, 0));
        var behind = WeaponSupport.Enemy(new Vector3(-4, 0, 0));
        UnityHost.Step(2);

        WeaponSupport.Shoot(true);
        UnityHost.Step(3);
        WeaponSupport.Shoot(false);
        UnityHost.Run(0.6f);
        WeaponSupport.NoErrors();
        Assert.Equal(gun.MagazineSize - 1, gun.CurrentAmmoLoaded);
        Assert.Equal(enemy.MaximumHealth - gun.gun_damage, enemy.CurrentHealth);
        Assert.Equal(behind.MaximumHealth, behind.CurrentHealth);
    }

    [Fact]
    public void Each_gun_upgrade_switch_changes_the_next_volley()
    {
        var gun = Equip();
        var plain = Fire(gun);
        Assert.Single(plain);
        Assert.Equal(60, plain[0].custom_damageOnTouch.DamageCaused);
        Assert.False(plain[0].custom_damageOnTouch.is_pierce_bullet);
        Assert.False(plain[0].custom_damageOnTouch.excute_on);

        gun = Equip(); Upgrade(gun.ShotGun_core_1_1_on_off);
        Assert.Equal(1 + gun.level_1_shotgunAddProjectileNum, Fire(gun).Count);

        gun = Equip(); Upgrade(gun.ShotGun_core_1_2_on_off);
        Assert.True(Fire(gun)[0].custom_damageOnTouch.is_pierce_bullet);

        gun = Equip(); Upgrade(gun.ShotGun_core_1_3_on_off);
        var bouncy = Fire(gun)[0];
        Assert.True(bouncy.is_bouncy);
        Assert.Equal(1, bouncy._bouncesLeft);

        gun = Equip(); Upgrade(gun.ShotGun_core_1_4_on_off);
        Assert.True(Fire(gun)[0].custom_damageOnTouch.excute_on);

        gun = Equip(); int size = gun.MagazineSize; gun.core_2_1_magazine_size = 4; Upgrade(gun.Gatling_core_2_1_on_off);
        Assert.Equal(size + 4, gun.MagazineSize);
        Assert.Equal(30, Fire(gun)[0].custom_damageOnTouch.DamageCaused);

        gun = Equip(); Upgrade(gun.Stigma_core_2_2_on_off);
        Assert.StartsWith("Stigma_bullet", Fire(gun)[0].name);

        gun = Equip(); Upgrade(gun.Gatling_core_2_3_on_off);
        Assert.StartsWith("Fire_bullet", Fire(gun)[0].name);

        gun = Equip(); Upgrade(gun.Support_3_level_1_on_off);
        var withBack = Fire(gun);
        Assert.Equal(2, withBack.Count);
        Assert.Contains(withBack, b => b.name.StartsWith("Back_bullet") && b.Direction.x < 0);

        // Fan bullets: every reload the player's fan weapon throws a ring of gun bullets around the player
        gun = Equip();
        var player = WeaponSupport.Player;
        var fanGo = WeaponSupport.Child(player.gameObject, "Fan_weapon");
        fanGo.SetActive(false);
        WeaponSupport.Child(fanGo, "Model");
        var fan = fanGo.AddComponent<Weapon_fan>();
        WeaponSupport.Serialized(fan);
        fan.pooler = WeaponSupport.Pooler(fanGo, "fan_bullets", WeaponSupport.Bullet("Fan_bullet"), 12);
        player.fan_weapon = fan;
        Upgrade(gun.Fan_Bullet_core_1_support_2_on_off);
        Assert.True(fanGo.activeSelf);
        gun.CurrentAmmoLoaded = 0;
        UnityHost.Run(1f);
        var ring = fan.pooler.PooledGameObjects.FindAll(b => b.activeSelf);
        Assert.Equal(gun.fan_bullet_amounts, ring.Count);
        Assert.All(ring, b => Assert.Equal(gun.gun_damage, b.GetComponent<TopDown_Custom_DamageOnTouch>().DamageCaused));
        Assert.True(ring.Select(b => b.GetComponent<TopDown_custom_projectile>().Direction.normalized).Distinct().Count() > 6);

                gun = Equip(); gun.large_caliber_size = new Vector3(2, 2, 1); Upgrade(gun.LargeCaliber_level_1_on_off);
        Assert.Equal(new Vector3(2, 2, 1), Fire(gun)[0].transform.localScale);
        WeaponSupport.NoErrors();
    }
}
