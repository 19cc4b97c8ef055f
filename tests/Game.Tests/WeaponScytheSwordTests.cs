using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WeaponScytheSwordTests
{
    static GameObject Prefab<T>(string name, int damage) where T : TopDown_Custom_ProjectileWeapon
    {
        return WeaponSupport.WeaponPrefab<T>(name, (g, w) =>
        {
            w.MagazineBased = true;
            w.MagazineSize = 8;
            w.TimeBetweenUses = 0.3f;
            w.ReloadTime = 1f;
            var pool = g.AddComponent<MMSimpleObjectPooler>();
            var slash = WeaponSupport.Bullet(name + "_slash", 150f, 0.5f);
            slash.GetComponent<TopDown_Custom_DamageOnTouch>().DamageCaused = damage;
            pool.GameObjectToPool = slash;
        });
    }

    // Each swing leaves through the weapon's pool, flies toward the aim and cuts the enemy in its path (not the one behind the player).
    static void Swings_hit(Weapon weapon, int damage)
    {
        var enemy = WeaponSupport.Enemy(new Vector3(3, 0, 0));
        var behind = WeaponSupport.Enemy(new Vector3(-3, 0, 0));
        WeaponSupport.Shoot(true);
        UnityHost.Step(3);
        WeaponSupport.Shoot(false);
        UnityHost.Run(0.6f);
        WeaponSupport.NoErrors();
        Assert.Equal(weapon.MagazineSize - 1, weapon.CurrentAmmoLoaded);
        Assert.Equal(enemy.MaximumHealth - damage, enemy.CurrentHealth);
        Assert.Equal(behind.MaximumHealth, behind.CurrentHealth);
    }

    [Fact]
    public void Scythe_equipped_swings_on_input_and_cuts_an_enemy_in_front()
    {
        WeaponSupport.World(am => am.weapon_sycthe = Prefab<Weapon_scythe>("Weapon_scythe", 35).GetComponent<Weapon_scythe>());
        UnityHost.Step(2);
        WeaponSupport.Addons.Equip_sycthe_weapon();
        UnityHost.Step(2);
        var scythe = (Weapon_scythe)WeaponSupport.Player.character_handle_weapon_script.CurrentWeapon;
        Assert.Equal(Player_weapon_type.Scythe, WeaponSupport.Player.player_weapon_type);
        Assert.Same(scythe, WeaponSupport.Addons.scythe_script);
        Swings_hit(scythe, 35);
    }

    [Fact]
    public void Sword_equipped_slashes_on_input_and_cuts_an_enemy_in_front()
    {
        WeaponSupport.World(am => { am.weapon_sword = Prefab<Weapon_sword>("Weapon_sword", 45).GetComponent<Weapon_sword>(); am.sword_button = new GameObject("b").AddComponent<Button>(); });
        UnityHost.Step(2);
        WeaponSupport.Addons.Equip_Sword_weapon();
        UnityHost.Step(2);
        var sword = (Weapon_sword)WeaponSupport.Player.character_handle_weapon_script.CurrentWeapon;
        Assert.Equal(Player_weapon_type.Sword, WeaponSupport.Player.player_weapon_type);
        Assert.Contains(sword, WeaponSupport.Player.myWeapons);
        Swings_hit(sword, 45);
    }
}
