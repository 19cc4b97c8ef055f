using System.Collections.Generic;
using System.Linq;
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
        // One plain rocket deals 70, and without a flame upgrade it leaves no fire zone.
        Assert.Equal(enemy.MaximumHealth - 70, enemy.CurrentHealth);
        Assert.DoesNotContain(howitzer.red_fire_rocket_zone_pooler.PooledGameObjects, z => z.activeSelf);

        // The ids are taken in order, one opening of the upgrader each.
        Take("WRO_041", "WRO_042");
        Assert.True(howitzer._is_Flame_rocket_core_2_1 && howitzer.flameOn);
        int before = enemy.CurrentHealth;
        PlayerRun.Shoot(true); UnityHost.Step(3); PlayerRun.Shoot(false);
        UnityHost.Run(2f);
        Assert.Contains(howitzer.red_fire_rocket_zone_pooler.PooledGameObjects, z => z.activeSelf);
        // The burn adds to the rocket's 70 over the 2 s.
        Assert.True(before - enemy.CurrentHealth > 70, "lost " + (before - enemy.CurrentHealth));
        PlayerRun.NoErrors();
    }

    // The shark upgrades (WRO_071: the water pool, WRO_072: its baby shark) taken on the upgrader: where a rocket lands the water
    // pulls the enemies in (a slime 3.5 beside the landing too), the shark bites them (its explosion deals baby_shark_damage) and
    // the water goes off.
    [Fact]
    public void The_shark_upgrades_taken_on_the_upgrader_leave_water_whose_shark_bites_the_enemy()
    {
        var howitzer = PlayerRun.Enter<Weapon_howitzer_new>("Rocket");
        var enemy = PlayerRun.Enemy(new Vector3(5, 0, 0));
        // 3.5 units off the landing point, this enemy is only reached if the water pulls it in.
        var beside = PlayerRun.Enemy(new Vector3(5, 3.5f, 0));
        PlayerRun.AimAt(enemy.transform.position);
        Take("WRO_071", "WRO_072");
        Assert.True(howitzer.is_Shark_rocket_core_3_1 && howitzer.is_Shark_rocket_core_3_2);
        int before = enemy.CurrentHealth;
        PlayerRun.Shoot(true); UnityHost.Step(3); PlayerRun.Shoot(false);
        UnityHost.Run(0.5f);
        Assert.Equal(1, howitzer.shark_level);
        // Single: exactly one active pool, and it holds the baby shark.
        var water = howitzer.water_pool_pooler.PooledGameObjects.Single(w => w.activeSelf && w.GetComponent<Water_pool_script>().baby.activeSelf);
        UnityHost.Run(1f);
        // The rocket's 70 plus one shark bite.
        Assert.Equal(70 + howitzer.baby_shark_damage, before - enemy.CurrentHealth);
        Assert.True(Vector3.Distance(beside.transform.position, water.transform.position) < 1f, "beside at " + beside.transform.position);
        Assert.Equal(howitzer.baby_shark_damage, beside.MaximumHealth - beside.CurrentHealth);
        // One more second and the water is gone.
        UnityHost.Run(1f);
        Assert.DoesNotContain(howitzer.water_pool_pooler.PooledGameObjects, w => w.activeSelf);

        PlayerRun.NoErrors();
    }

    // The fire rocket soul code (SWR_02) equipped: it grants the flame rocket (WRO_041); with the red flame (WRO_042) taken on the
    // upgrader the rocket leaves its red fire zone, and the reload lets out the soul code's fire gas, not the plain gas.
    [Fact]
    public void The_fire_rocket_soul_code_lights_the_rocket_and_its_reload_lets_out_fire_gas()
    {
        // The soul code alone grants WRO_041, so only WRO_042 is taken.
        var howitzer = RocketRunWith("SWR_02");
        Assert.True(SoulCodeManager.Instance.is_fire_rocket && howitzer._is_Flame_rocket_core_2_1);
        Take("WRO_042");   // the red flame: the rocket's fire floor
        var enemy = PlayerRun.Enemy(new Vector3(5, 0, 0));
        PlayerRun.AimAt(enemy.transform.position);
        UnityHost.Step(2);
        PlayerRun.Shoot(true); UnityHost.Step(3); PlayerRun.Shoot(false);
        UnityHost.Run(1f);
        Assert.Contains(howitzer.red_fire_rocket_zone_pooler.PooledGameObjects, z => z.activeSelf);
        // Holding on empties the magazine; the reload that follows lets out the gas, with up to 5
        // s allowed.
        PlayerRun.Shoot(true);   // the rest of the magazine: its reload's gas
        UnityHost.RunUntil(() => howitzer.sc_fire_gas_explosion_pooler.PooledGameObjects.Exists(g => g.activeSelf), 5f);
        PlayerRun.Shoot(false);
        Assert.Contains(howitzer.sc_fire_gas_explosion_pooler.PooledGameObjects, g => g.activeSelf);
        // The soul code's gas replaces the plain gas; it is not released alongside it.
        Assert.DoesNotContain(howitzer.gasExplosionPooler.PooledGameObjects, g => g.activeSelf);
        PlayerRun.NoErrors();
    }

    // The shark rocket soul code (SWR_03) equipped: it grants the water pool (WRO_071), and each landing also spills the soul code's
    // waters round the rocket.
    [Fact]
    public void The_shark_rocket_soul_code_spills_its_waters_where_the_rocket_lands()
    {
        var howitzer = RocketRunWith("SWR_03");
        Assert.True(SoulCodeManager.Instance.is_shark_rocket && howitzer.is_Shark_rocket_core_3_1);
        PlayerRun.AimAt(PlayerRun.Enemy(new Vector3(5, 0, 0)).transform.position);
        UnityHost.Step(2);
        PlayerRun.Shoot(true); UnityHost.Step(3); PlayerRun.Shoot(false);
        UnityHost.Run(1f);
        // Each landing spills exactly sc_water_pool_amounts waters.
        Assert.Equal(SoulCodeManager.Instance.sc_water_pool_amounts, SoulCodeManager.Instance.sc_water_pooler.PooledGameObjects.Count(w => w.activeSelf));
        PlayerRun.NoErrors();
    }

    // A rocket run whose loadout holds the soul code (its run's soul codes set anew, as at the run's start).
    static Weapon_howitzer_new RocketRunWith(string code)
    {
        var howitzer = PlayerRun.Enter<Weapon_howitzer_new>("Rocket");
        // The loadout is saved before Start is called again, so the manager reads it as it would
        // at a run's start.
        ES3.Save<List<string>>("Equiped_soul_codes", new List<string> { code });
        SoulCodeManager.Instance.Start();
        UnityHost.Step(3);
        return howitzer;
    }

    // Each upgrade on the weapon upgrader: four on the list, the one wanted among them (the panel offers them all), chosen with its
    // node and select buttons.
    static void Take(params string[] ids)
    {
        List<string> offered;
        var available = PlayerRun.Addons.howitzer_available_upgrade_list;
        foreach (var id in ids)
        {
            // Ids ending in "8" are dropped again on every pass.
            available.RemoveAll(x => x.EndsWith("8"));
            // Puts the wanted id first: for a == id and b != id, false.CompareTo(true) is -1, so a
            // sorts ahead of b.
            available.Sort((a, b) => (b == id).CompareTo(a == id));
            // Needs at least four ids left; with fewer, RemoveRange throws.
            available.RemoveRange(4, available.Count - 4);
            WeaponUpgradeTests.Open_and_choose(id, out offered);
            UnityHost.Run(2f);   // the game unfreezes
        }
    }
}
