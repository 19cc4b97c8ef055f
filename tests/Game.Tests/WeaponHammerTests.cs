/*
 * Enters a run holding the hammer and checks how its slam works with the turrets it builds. A slam
 * damages only enemies in reach and builds two turrets that join the player's weapons. Turrets
 * keep shooting at enemies registered in Active_enemies. Upgrades, whether taken through
 * WeaponUpgradeTests.Open_and_choose or switched on with PlayerRun.Upgrade, change the slam's
 * damage, the turrets' spikes and waves, and the turret count. Slam_a_turret supplies the
 * two-swing setup that the upgrade-switch test reuses.
 */
using System.Linq;
using Dorsatra.Roguelike.TopDown_Custom;
using UnityEngine;
using Xunit;

public class WeaponHammerTests
{
    [Fact]
    public void Hammer_slam_deals_hammer_damage_in_reach_more_after_its_damage_upgrade_and_builds_two_turrets()
    {
        // The enemy at 1.2 units is within the slam's reach and the one at 12 is not, so only the
        // near one should lose exactly hammer_damage.
        var hammer = PlayerRun.Enter<Weapon_hammer>("Hammer");
        var enemy = PlayerRun.Enemy(new Vector3(1.2f, 0, 0));
        var far = PlayerRun.Enemy(new Vector3(12, 0, 0));

        PlayerRun.Shoot(true);
        UnityHost.Step(3);
        PlayerRun.Shoot(false);
        UnityHost.Run(0.5f);
        PlayerRun.NoErrors();
        Assert.Equal(Player_weapon_type.Hammer, PlayerRun.Player.player_weapon_type);
        Assert.Equal(enemy.MaximumHealth - hammer.hammer_damage, enemy.CurrentHealth);
        Assert.Equal(far.MaximumHealth, far.CurrentHealth);
        Assert.Equal(2, hammer.current_spawned_turret_count);
        Assert.Equal(2, hammer.spawned_turrets.Count(t => t.activeSelf));
        Assert.All(hammer.spawned_turret_scripts, t => Assert.Contains(t, PlayerRun.Player.myWeapons));
        Assert.All(hammer.spawned_turret_scripts, t => Assert.Same(hammer, t.hammer_script));

        // the slam's damage upgrade (WHA_148) taken through the weapon upgrader: the next slam deals the raised hammer_damage
        int damage = hammer.hammer_damage, hp = enemy.CurrentHealth;
        PlayerRun.Addons.hammer_available_upgrade_list.RemoveRange(0, 8);   // four left (WHA_128 … WHA_158), all on offer
        WeaponUpgradeTests.Open_and_choose("WHA_148", out _);
        UnityHost.Run(1f);
        PlayerRun.Shoot(true); UnityHost.Step(3); PlayerRun.Shoot(false);
        UnityHost.Run(0.5f);
        PlayerRun.NoErrors();
        // The damage and health are taken before the upgrade, so the second slam must both raise
        // hammer_damage and take exactly the new value from the enemy.
        Assert.True(hammer.hammer_damage > damage);
        Assert.Equal(hp - hammer.hammer_damage, enemy.CurrentHealth);
    }

    // The summon turret upgrade (WHA_071) taken through the weapon upgrader: a turret sends its living dead, which walk to the enemy and hurt it.
    [Fact]
    public void Summon_turret_upgrade_sends_living_dead_that_walk_to_an_enemy_and_hurt_it()
    {
        var hammer = PlayerRun.Enter<Weapon_hammer>("Hammer");
        hammer.turret_physical_projectile_damage = 0;   // only the living dead hurt the enemy
        var enemy = PlayerRun.Enemy(new Vector3(0, 9, 0));
        Infinity_mode_game_manager.instance.Active_enemies.Add(enemy.GetComponent<Dorsatra.Roguelike.Enemy_info>());
        // Drops every id ending in 8 and every id that sorts before WHA_071, so the upgrade wanted
        // is among those offered.
        PlayerRun.Addons.hammer_available_upgrade_list.RemoveAll(x => x.EndsWith("8") || x.CompareTo("WHA_071") < 0);   // WHA_071 … WHA_111, all on offer
        WeaponUpgradeTests.Open_and_choose("WHA_071", out _);
        PlayerRun.Shoot(true); UnityHost.Step(3); PlayerRun.Shoot(false);
        UnityHost.Run(5f);
        PlayerRun.NoErrors();
        Assert.True(hammer._isSummon_turret_3_1);
        // At least one living dead must stand within 1.5 units of the enemy, and because the
        // turret projectiles deal 0, all of the lost health must come in whole multiples of
        // monkey_touch_damage.
        Assert.Contains(Object.FindObjectsOfType<Custom_bomb_spawn_health>(), m => Vector3.Distance(m.transform.position, enemy.transform.position) < 1.5f);
        int lost = enemy.MaximumHealth - enemy.CurrentHealth;
        Assert.True(lost > 0 && lost % hammer.monkey_touch_damage == 0, "lost " + lost);
    }

    [Fact]
    public void Turrets_built_by_the_hammer_keep_shooting_at_an_enemy_of_the_run()
    {
        PlayerRun.Enter<Weapon_hammer>("Hammer");
        var enemy = PlayerRun.Enemy(new Vector3(0, 12, 0));
        Infinity_mode_game_manager.instance.Active_enemies.Add(enemy.GetComponent<Dorsatra.Roguelike.Enemy_info>());   // as the wave spawner registers it

        PlayerRun.Shoot(true); UnityHost.Step(3); PlayerRun.Shoot(false);
        UnityHost.Run(3f);
        PlayerRun.NoErrors();
        // Over 3 s the turrets must take at least 36 health, that is four or more hits of 9, and a
        // total not divisible by 9 would mean some other source hurt the enemy.
        int lost = enemy.MaximumHealth - enemy.CurrentHealth;
        Assert.True(lost >= 9 * 4, "lost " + lost);
        Assert.Equal(0, lost % 9);
    }

    // First swing builds the turrets; the turret is then set beside the player and slammed by the next swing.
    static Hammer_turret_health Slam_a_turret(Weapon_hammer hammer)
    {
        PlayerRun.Shoot(true); UnityHost.Step(3); PlayerRun.Shoot(false);
        UnityHost.Run(0.6f);
        var turret = hammer.spawned_turret_health[0];
        // Every turret but the first is moved 20 units below, out of the second slam's reach. The
        // first is set 1 unit to the player's side, and two frames pass before the swing.
        for (int i = 1; i < hammer.spawned_turret_health.Count; i++) hammer.spawned_turret_health[i].transform.position = new Vector3(0, -20, 0);
        turret.transform.position = new Vector3(1, 0, 0);
        UnityHost.Step(2);
        PlayerRun.Shoot(true); UnityHost.Step(3); PlayerRun.Shoot(false);
        UnityHost.Run(0.4f);
        return turret;
    }

    [Fact]
    public void Each_hammer_upgrade_switch_changes_what_the_slam_and_turrets_do()
    {
        var hammer = PlayerRun.Enter<Weapon_hammer>("Hammer");
        var plain = Slam_a_turret(hammer);
        Assert.False(plain.spike.activeSelf);
        Assert.DoesNotContain(hammer.elemental_wave_pooler.PooledGameObjects, w => w.activeSelf);

        // The hammer is fetched again before each case. With the spike switch on, the slammed
        // turret shows its spike, deals spike_damage and shows its hit guide, and the spike is
        // gone 1.2 s later.
        hammer = PlayerRun.Enter<Weapon_hammer>("Hammer"); hammer.spike_damage = 25; PlayerRun.Upgrade(hammer.Physical_turret_1_support_1_on_off);
        var spiked = Slam_a_turret(hammer);
        Assert.True(spiked.spike.activeSelf);
        Assert.Equal(25, spiked.damage_script.DamageCaused);
        Assert.True(spiked.hit_me_guide.activeSelf);
        UnityHost.Run(1.2f);
        Assert.False(spiked.spike.activeSelf);

        hammer = PlayerRun.Enter<Weapon_hammer>("Hammer"); var beside = PlayerRun.Enemy(new Vector3(2.5f, 1.5f, 0)); PlayerRun.Upgrade(hammer.Elemental_turret_2_support_1_on_off);
        Slam_a_turret(hammer);
        Assert.Contains(hammer.elemental_wave_pooler.PooledGameObjects, w => w.activeSelf);
        UnityHost.Step(3);
        // With the elemental switch on, the wave from the slammed turret must take exactly 12 from
        // the enemy placed beside it.
        Assert.Equal(beside.MaximumHealth - 12, beside.CurrentHealth);

        hammer = PlayerRun.Enter<Weapon_hammer>("Hammer"); int max = hammer.max_turret_num; PlayerRun.Upgrade(hammer.Physical_turret_legend_on_off);
        Assert.Equal(max + hammer.physical_legend_added_max_turret_num, hammer.max_turret_num);

        hammer = PlayerRun.Enter<Weapon_hammer>("Hammer"); hammer.spike_damage = 25; hammer.added_spike_damage = 10;
        PlayerRun.Upgrade(hammer.Physical_turret_1_support_1_on_off);
        Slam_a_turret(hammer);
        PlayerRun.Upgrade(hammer.Physical_turret_1_support_3_on_off);
        // Support 3 is switched on after the turrets exist, and it must still raise each turret's
        // damage to 25 + 10 = 35.
        Assert.All(hammer.spawned_turret_health, t => Assert.Equal(35, t.damage_script.DamageCaused));
        PlayerRun.NoErrors();
    }
}
