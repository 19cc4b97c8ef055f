/*
 * Checks that the scythe and the sword swing from input. A shared helper places one enemy in front
 * and one behind, aims at the front enemy and holds fire briefly. It then checks that one swing's
 * ammo was spent and that only the front enemy took that weapon's damage.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.TopDownEngine;
using UnityEngine;
using Xunit;

public class WeaponScytheSwordTests
{
    // Each swing leaves through the weapon's pool, flies toward the aim and cuts the enemy in its path (not the one behind the player).
    static void Swings_hit(Weapon weapon, int damage)
    {
        var enemy = PlayerRun.Enemy(new Vector3(3, 0, 0));
        var behind = PlayerRun.Enemy(new Vector3(-3, 0, 0));
        PlayerRun.AimAt(enemy.transform.position);
        UnityHost.Step(2);
        PlayerRun.Shoot(true);
        UnityHost.Step(3);
        PlayerRun.Shoot(false);
        UnityHost.Run(0.6f);
        PlayerRun.NoErrors();
        // Holding fire for three steps spends exactly one round of the magazine.
        Assert.Equal(weapon.MagazineSize - 1, weapon.CurrentAmmoLoaded);
        // The front enemy takes exactly one swing's damage, given by the caller.
        Assert.Equal(enemy.MaximumHealth - damage, enemy.CurrentHealth);
        Assert.Equal(behind.MaximumHealth, behind.CurrentHealth);
    }

    [Fact]
    public void Scythe_equipped_swings_on_input_and_cuts_an_enemy_in_front()
    {
        // The run starts with the gun, and the scythe is swapped in through the addon manager. The
        // two steps after that let the swap take hold.
        PlayerRun.Enter<Weapon_gun>();
        PlayerRun.Addons.Equip_sycthe_weapon();
        UnityHost.Step(2);
        var scythe = PlayerRun.Weapon<Weapon_scythe>();
        Assert.Equal(Player_weapon_type.Scythe, PlayerRun.Player.player_weapon_type);
        Assert.Same(scythe, PlayerRun.Addons.scythe_script);
        Swings_hit(scythe, 35);
    }

    [Fact]
    public void Sword_chosen_in_the_lobby_slashes_on_input_and_cuts_an_enemy_in_front()
    {
        var sword = PlayerRun.Enter<Weapon_sword>("Sword");
        Assert.Equal(Player_weapon_type.Sword, PlayerRun.Player.player_weapon_type);
        Assert.Contains(sword, PlayerRun.Player.myWeapons);
        Swings_hit(sword, 45);
    }
}
