using System.Collections.Generic;
using Dorsatra.Roguelike.TopDown_Custom;
using UnityEngine;
using Xunit;

public class WeaponHowitzerTests
{
    // A rocket run: the howitzer's rockets blow up on the enemy; the flame upgrades, taken on the weapon upgrader (its node and
    // select buttons), make them burn and leave a burning zone where they land.
    [Fact]
    public void Rockets_blow_up_on_the_enemy_and_the_flame_upgrades_taken_on_the_upgrader_leave_a_burning_zone()
    {
        var howitzer = PlayerRun.Enter<Weapon_howitzer_new>("Rocket");
        Assert.Equal(Player_weapon_type.RocketLauncher, PlayerRun.Player.player_weapon_type);
        var enemy = PlayerRun.Enemy(new Vector3(5, 0, 0));
        PlayerRun.AimAt(enemy.transform.position);
        UnityHost.Step(2);
        PlayerRun.Shoot(true); UnityHost.Step(3); PlayerRun.Shoot(false);
        UnityHost.Run(1f);
        Assert.Equal(enemy.MaximumHealth - 70, enemy.CurrentHealth);
        Assert.DoesNotContain(howitzer.red_fire_rocket_zone_pooler.PooledGameObjects, z => z.activeSelf);

        List<string> offered;
        var available = PlayerRun.Addons.howitzer_available_upgrade_list;
        foreach (var id in new[] { "WRO_041", "WRO_042" })
        {
            // four on the list, the one wanted among them: the panel offers them all
            available.RemoveAll(x => x.EndsWith("8"));
            available.Sort((a, b) => (b == id).CompareTo(a == id));
            available.RemoveRange(4, available.Count - 4);
            WeaponUpgradeTests.Open_and_choose(id, out offered);
            UnityHost.Run(2f);   // the game unfreezes
        }
        Assert.True(howitzer._is_Flame_rocket_core_2_1 && howitzer.flameOn);
        int before = enemy.CurrentHealth;
        PlayerRun.Shoot(true); UnityHost.Step(3); PlayerRun.Shoot(false);
        UnityHost.Run(2f);
        Assert.Contains(howitzer.red_fire_rocket_zone_pooler.PooledGameObjects, z => z.activeSelf);
        Assert.True(before - enemy.CurrentHealth > 70, "lost " + (before - enemy.CurrentHealth));
        PlayerRun.NoErrors();
    }
}
