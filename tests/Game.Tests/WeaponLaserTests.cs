/*
 * Checks the laser: equipped from the lobby choice, it shows its beam while the trigger is held
 * and hurts what lies on its line, and each upgrade switch changes the beam. Equip enters a run
 * with the laser and aims along +x, and Beam holds the trigger against an enemy at x 6 and reports
 * the damage and the beam that was shown. The beam's base tick is 25, so damage checks test for
 * multiples of the changed tick. Other tests cover the order in which call-amount and cooldown
 * bonuses meet the dodge laser, and the drain loop's linear growth.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using UnityEngine;
using System.Linq;
using Xunit;

public class WeaponLaserTests
{
    // The run with the laser saved as the weapon, aimed along the x axis.
    internal static Weapon_laser Equip()
    {
        var laser = PlayerRun.Enter<Weapon_laser>("Laser");
        PlayerRun.AimAt(new Vector3(8, 0, 0));
        UnityHost.Step(2);
        return laser;
    }

    [Fact]
    public void Laser_equipped_fires_its_beam_on_input_and_burns_an_enemy_on_its_line()
    {
        var laser = Equip();
        Assert.Equal(Player_weapon_type.Laser, PlayerRun.Player.player_weapon_type);
        var enemy = PlayerRun.Enemy(new Vector3(6, 0, 0));
        var far = PlayerRun.Enemy(new Vector3(0, 6, 0));

        PlayerRun.Shoot(true);
        UnityHost.Run(0.55f);
        Assert.True(laser.ShootOn);
        Assert.True(laser.pointLaser.activeInHierarchy);
        PlayerRun.Shoot(false);
        UnityHost.Step(2);

        Assert.False(laser.pointLaser.activeSelf);
        int lost = enemy.MaximumHealth - enemy.CurrentHealth;
        // At least four beam ticks of 25 within the hold; the enemy off the line at (0, 6) is not
        // hurt.
        Assert.True(lost >= 25 * 4, "lost " + lost);
        Assert.Equal(far.MaximumHealth, far.CurrentHealth);
        // The last hit lies at the enemy's x, 6, compared with no decimals.
        Assert.Equal(6f, laser.lastHitPos.x, 0);
        PlayerRun.NoErrors();
    }

    [Fact]
    public void A_call_amount_bonus_taken_before_the_dodge_laser_still_lets_the_cooldown_bonus_shorten_the_orbital_strike_charge()
    {
        var laser = Equip();
        float charge = laser.aimCallMaxTimer;
        // The call-amount bonus comes first on purpose, before the dodge upgrade exists.
        CombatFomulas.Add_CallObject_amounts_bonus(1);
        CombatFomulas.Add_coolDown_up(20);
        UnityHost.Step(1);
        // A 20 cooldown bonus shortens the orbital charge by 20%: charge * 0.8.
        Assert.Equal(charge * 0.8f, laser.aimCallMaxTimer, 3);
        Assert.Equal(0, laser.added_max_dodge);
        laser.Get_laser_core_3_support_1();
        CombatFomulas.Add_coolDown_up(0);                   // the next stat update brings the extra dodge once its pool is known
        UnityHost.Step(1);
        Assert.Equal(1, laser.added_max_dodge);
        Assert.Equal(2, Object.FindObjectsOfType<LaserDodge>().Length);   // the main dodge and the extra one
        PlayerRun.NoErrors();
    }

    [Fact]
    public void Drain_loop_pickups_raise_the_drain_by_the_same_step_each_time()
    {
        var laser = Equip();
        // The step is read before any pickup, so four pickups must give exactly four steps of
        // drain.
        float step = laser.laser_loop_3_drain_value;
        for (int i = 0; i < 4; i++) PlayerRun.Addons.Get_laser_loop_3_drain();
        Assert.True(laser.is_laser_loop_3_on);
        Assert.Equal(4, laser.laser_loop_3_get_count);
        Assert.Equal(step * 4, laser.laser_loop_3_drain_value, 3);
        PlayerRun.NoErrors();
    }

    // Holds the trigger for half a second against an enemy on the beam's line; returns the damage dealt and the beam that was shown.
    static int Beam(Weapon_laser laser, out GameObject shown)
    {
        // Each call spawns a new enemy and destroys it at the end, so the next Equip and Beam
        // start with no enemy left over.
        var enemy = PlayerRun.Enemy(new Vector3(6, 0, 0));
        PlayerRun.Shoot(true);
        UnityHost.Run(0.5f);
        // Checked in this order, the first active beam is the one reported; null if none is
        // active.
        shown = new[] { laser.pointLaser, laser.elementalLaser, laser.fireLaser, laser.IceLaser }.FirstOrDefault(b => b.activeInHierarchy);
        PlayerRun.Shoot(false);
        UnityHost.Step(2);
        Object.Destroy(enemy.gameObject);
        UnityHost.Step(1);
        return enemy.MaximumHealth - enemy.CurrentHealth;
    }

    [Fact]
    public void Each_laser_upgrade_switch_changes_the_beam()
    {
        GameObject shown;
        var laser = Equip();
        int plain = Beam(laser, out shown);
        Assert.Same(laser.pointLaser, shown);
        // With no upgrade, the damage is whole 25-point ticks.
        Assert.Equal(0, plain % 25);

        laser = Equip(); PlayerRun.Upgrade(laser.Heavy_LaserCannon_core_1_support_1_on_off);
        // Support 1 sets the tick to 30 and support 3 to 29, and the beam's damage divides by
        // those.
        Assert.Equal(30, laser.laserDamage);
        Assert.Equal(0, Beam(laser, out shown) % 30);

        laser = Equip(); PlayerRun.Upgrade(laser.Heavy_LaserCannon_core_1_support_3_on_off);
        Assert.Equal(29, laser.laserDamage);
        Assert.Equal(0, Beam(laser, out shown) % 29);

        // 40% on the base 25 makes a 35 tick: 25 * 1.4 = 35.
        laser = Equip(); laser.core_3_2_laserDamagePercentage = 40; PlayerRun.Upgrade(laser.Laser_core_3_2_on_off);
        Assert.Equal(0, Beam(laser, out shown) % 35);

        // The elemental switch grows the magazine by core_2_1_ammo_increaseValue, and the
        // elemental beam is the one shown.
        laser = Equip(); int size = laser.MagazineSize; PlayerRun.Upgrade(laser.Elemental_Laser_core_2_1_on_off);
        Assert.Equal(size + laser.core_2_1_ammo_increaseValue, laser.MagazineSize);
        Assert.True(Beam(laser, out shown) > 0);
        Assert.Same(laser.elementalLaser, shown);

        laser = Equip(); PlayerRun.Upgrade(laser.Elemental_Laser_core_2_2_on_off);
        Assert.True(Beam(laser, out shown) > 0);
        Assert.Same(laser.fireLaser, shown);

        // Orbital strike: aim marks appear near the player, charge down, and call a laser from the sky on that spot
        laser = Equip();
        PlayerRun.Upgrade(laser.Laser_core_3_1_on_off);
        // Waits up to 2 for the first aim mark, which must land between aimCallDistance and 6 from
        // the player.
        UnityHost.RunUntil(() => laser.orbitAimRangePooler.PooledGameObjects.Exists(a => a.activeSelf), 2f);
        var mark = laser.orbitAimRangePooler.PooledGameObjects.Find(a => a.activeSelf);
        Assert.InRange(Vector3.Distance(mark.transform.position, laser.transform.position), laser.aimCallDistance, 6f);
        var under = PlayerRun.Enemy(mark.transform.position);
        UnityHost.Run(1.2f);
        int struck = under.MaximumHealth - under.CurrentHealth;
        // The strike from the sky hurts the enemy placed under the mark in whole multiples of 80.
        Assert.True(struck > 0 && struck % 80 == 0, "struck " + struck);
        Object.Destroy(under.gameObject);

        laser = Equip(); PlayerRun.Upgrade(laser.Elemental_Laser_core_2_3_on_off);
        Assert.True(Beam(laser, out shown) > 0);
        Assert.Same(laser.IceLaser, shown);
        PlayerRun.NoErrors();
    }
}
