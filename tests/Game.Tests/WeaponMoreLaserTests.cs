/*
 * Checks laser upgrades that fire on the player's attack-start event, raised once for each beam
 * use. Hold subscribes a counter to that delegate only for the length of its hold and returns the
 * ammo spent, so tests can compare uses with events and derive how many bombs or holes to expect.
 * Tests set the upgrade's numbers before switching it on, then read the active objects in its
 * pools through Active. Together they cover particle bombs, black holes, fire explosions,
 * sub-shooters and the dodge laser.
 */
using System.Linq;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using UnityEngine;
using Xunit;

// The laser's upgrades that fire on the attack-start event (one per beam use).
public class WeaponMoreLaserTests
{
    // Holds the trigger at an enemy on the beam's line; returns the beam uses (ammo spent) and the attack starts heard.
    static int Hold(Weapon_laser laser, float seconds, out int starts)
    {
        // The counter is removed after the hold so later holds in the same test start from zero.
        int heard = 0;
        TopDown_custom_myCharacter.delegate_attack_start count = p => heard++;
        PlayerRun.Player.Delegate_attack_start += count;
        int ammo = laser.CurrentAmmoLoaded;
        PlayerRun.Shoot(true);
        UnityHost.Run(seconds);
        PlayerRun.Shoot(false);
        UnityHost.Step(2);
        PlayerRun.Player.Delegate_attack_start -= count;
        starts = heard;
        // One round is spent per beam use, so the ammo spent counts the uses.
        return ammo - laser.CurrentAmmoLoaded;
    }

    static System.Collections.Generic.List<GameObject> Active(MMSimpleObjectPooler pool)
    {
        return pool.PooledGameObjects.Where(o => o.activeSelf).ToList();
    }

    [Fact]
    public void Each_beam_use_raises_attack_start_and_the_particle_bombs_fall_around_the_spot_the_beam_hits()
    {
        var laser = WeaponLaserTests.Equip();
        var enemy = PlayerRun.Enemy(new Vector3(6, 0, 0));
        int starts;
        int uses = Hold(laser, 0.5f, out starts);
        Assert.True(uses >= 2, "uses " + uses);
        // Each use raises attack start exactly once.
        Assert.Equal(uses, starts);

        laser = WeaponLaserTests.Equip();
        enemy = PlayerRun.Enemy(new Vector3(6, 0, 0));
        // With the count at 2, bombs are uses / 2 by integer division: for example, 5 uses give 2
        // bombs.
        laser.ParticleBombMaxShootCount = 2;
        laser.particleBombDamage = 33;
        laser.rangeFromTarget = 1f;   // within the blast's radius of the hit, so every bomb reaches the enemy
        int size = laser.MagazineSize;
        PlayerRun.Upgrade(laser.Heavy_LaserCannon_core_1_support_4_on_off);
        Assert.Equal(size + laser.core_1_support_4_ammoIncreaseValue, laser.MagazineSize);
        int before = enemy.CurrentHealth;
        uses = Hold(laser, 0.5f, out starts);
        var bombs = Active(laser.particleBombPooler);
        Assert.Equal(uses / 2, bombs.Count);
        // Every bomb lands within rangeFromTarget plus 0.5 of the hit at (6, 0, 0).
        Assert.All(bombs, b => Assert.True(Vector3.Distance(b.GetComponent<Custom_howitzer>().arrivePos, new Vector3(6, 0, 0)) <= laser.rangeFromTarget + 0.5f));
        UnityHost.Run(0.5f);
        var blasts = Active(laser.particleBombExplosionPooler);
        Assert.NotEmpty(blasts);
        Assert.All(blasts, b => Assert.Equal(33, b.GetComponent<TopDown_Custom_DamageOnTouch>().DamageCaused));
        // The beam alone deals whole multiples of 25; a loss such as 100 + 33 = 133 shows the
        // bombs struck too.
        Assert.True((before - enemy.CurrentHealth) % 25 != 0, "the bombs hurt the enemy on top of the beam");
        PlayerRun.NoErrors();
    }

    [Fact]
    public void Black_hole_bombs_fire_every_nth_use_far_from_the_player()
    {
        var laser = WeaponLaserTests.Equip();
        PlayerRun.Enemy(new Vector3(6, 0, 0));
        // Set before the switch: every second use fires a 70-damage hole.
        laser.shoot_blackhole = 2;
        laser.blackHole_damage = 70;
        PlayerRun.Upgrade(laser.Laser_core_1_legend_on_off);
        int starts;
        int uses = Hold(laser, 0.7f, out starts);
        var holes = Active(laser.blackHoleBombPooler);
        Assert.Equal(uses / 2, holes.Count);
        Assert.All(holes, h =>
        {
            float d = Vector3.Distance(h.GetComponent<Custom_howitzer>().arrivePos, laser.transform.position);
            // Holes land about 10 from the player, within 8.9 to 10.1.
            Assert.InRange(d, 8.9f, 10.1f);
            Assert.Equal(70, h.GetComponent<Custom_howitzer>().explosionDamage);
        });
        PlayerRun.NoErrors();
    }

    [Fact]
    public void Elemental_explosion_turns_around_the_fire_point_after_enough_fire_beam_uses()
    {
        var laser = WeaponLaserTests.Equip();
        PlayerRun.Enemy(new Vector3(6, 0, 0));
        // The fire element and the elemental explosion are both on, so the fire explosion pool is
        // used and the ice one stays empty.
        laser.elementalExplosionShootCount = 2;
        PlayerRun.Upgrade(laser.Elemental_Laser_core_2_2_on_off);
        PlayerRun.Upgrade(laser.Elemental_Laser_core_2_4_on_off);
        PlayerRun.Shoot(true);
        UnityHost.RunUntil(() => Active(laser.fireExplosionLaserPooler).Count > 0, 2f);
        var blast = Active(laser.fireExplosionLaserPooler).Single();
        UnityHost.Run(0.2f);
        PlayerRun.Shoot(false);
        // The blast sits on FirePoint and is turned off zero on z.
        Assert.Equal(laser.FirePoint.transform.position, blast.transform.position);
        Assert.NotEqual(0f, blast.transform.eulerAngles.z);
        Assert.Empty(Active(laser.iceExplosionLaserPooler));
        PlayerRun.NoErrors();
    }

    [Fact]
    public void Sub_shooters_appear_around_the_player_and_fire_the_beam_of_the_current_element()
    {
        var laser = WeaponLaserTests.Equip();
        PlayerRun.Enemy(new Vector3(6, 0, 0));
        // At 100 the spawn is certain, so a quarter-second hold is enough to bring out shooters;
        // the ice element is chosen so that their beam can be told apart.
        laser.subShooterSpawnPercentage = 100;
        PlayerRun.Upgrade(laser.Elemental_Laser_core_2_3_on_off);
        PlayerRun.Upgrade(laser.Laser_core_2_legend_on_off);
        int starts;
        Hold(laser, 0.25f, out starts);
        var shooters = Active(laser.subShooterPooler).Select(s => s.GetComponent<SubLaserShooter>()).ToList();
        Assert.NotEmpty(shooters);
        Assert.All(shooters, s =>
        {
            Assert.Same(laser, s.laserScript);
            // Each shooter belongs to this laser and appears within subShooterSpawnRadius of it.
            Assert.True(Vector3.Distance(s.transform.position, laser.transform.position) <= laser.subShooterSpawnRadius + 0.01f);
        });
        // its model's animation calls Shoot: the ice beam is the one shown
        var model = shooters[0].gameObject.AddComponent<SubShooterModel>();
        model.subLaserShooter = shooters[0];
        model.Shoot();
        Assert.True(shooters[0].iceLaser.activeSelf);
        Assert.False(shooters[0].pointLaser.activeSelf);
        model.OffShoot();
        Assert.False(shooters[0].iceLaser.activeSelf);
        PlayerRun.NoErrors();
    }

    [Fact]
    public void Dodge_laser_flies_above_the_beams_hit_and_drops_its_explosion_there()
    {
        var laser = WeaponLaserTests.Equip();
        var player = PlayerRun.Player;
        var dodge = player.main_dodge;
        var enemy = PlayerRun.Enemy(new Vector3(6, 0, 0));
        // Set before the switch: the dodge laser's explosions must deal 44.
        laser.dodgeLaserDamage = 44;
        PlayerRun.Upgrade(laser.Laser_core_3_support_1_on_off);
        Assert.True(dodge.activeSelf);
        // Switching on activates the main dodge and detaches it from the player, so it can fly on
        // its own.
        Assert.Null(dodge.transform.parent);

        int starts;
        Hold(laser, 0.25f, out starts);
        UnityHost.Run(0.3f);
        // The beam meets the enemy's near side at x 5.5, and the dodge point is 4.5 above that
        // spot.
        Assert.Equal(new Vector3(5.5f, 4.5f, 0), laser.dodge_center_Point);   // above the beam's hit on the enemy's near side
        Assert.Equal(laser.dodge_center_Point, dodge.transform.position);
        Assert.True(player.dodgeScript.spawnParticle.isPlaying);
        var blasts = Active(laser.dodgeLaserExplosionPooler);
        Assert.NotEmpty(blasts);
        Assert.All(blasts, b => Assert.Equal(44, b.GetComponent<TopDown_Custom_DamageOnTouch>().DamageCaused));
        PlayerRun.NoErrors();
    }
}
