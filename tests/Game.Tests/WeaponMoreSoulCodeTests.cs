using System.Collections.Generic;
using System.Linq;
using Dorsatra.Roguelike.TopDown_Custom;
using UnityEngine;
using Xunit;

// Weapon soul codes equipped in the lobby: in the run the soul code manager grants the paired laser upgrade and arms its soul-code parts.
public class WeaponMoreSoulCodeTests
{
    [Fact]
    public void Laser_soul_codes_grant_their_upgrades_and_the_dodge_and_bombs_carry_the_soul_code_power()
    {
        var laser = WeaponLaserTests.Equip();
        var sc = SoulCodeManager.Instance;
        // the codes as the lobby saved them, read as the soul code manager starts (here after the run has equipped the laser)
        ES3.Save<List<string>>("Equiped_soul_codes", new List<string> { "SWL_01", "SWL_03" });
        // Start is called again so it reads the codes saved after the laser was equipped.
        sc.Start();
        UnityHost.Step(3);
        PlayerRun.NoErrors();
        Assert.True(sc.is_physics_laser);
        Assert.True(sc.is_summon_laser);
        Assert.False(sc.is_elemental_laser);
        foreach (var code in new[] { "SWL_01", "SWL_03" })
            Assert.Contains(sc.code_pairs.First(p => p.after == code).before, PlayerRun.Addons.current_activated_weapon_upgrade_list);
        Assert.True(laser.is_laser_core_1_1);

        // At 100 percent every beam hit drops a bomb.
        sc.physics_bomb_shoot_percentage = 100f;
        PlayerRun.Upgrade(laser.Laser_core_3_support_1_on_off);   // the dodge laser
        Assert.True(PlayerRun.Player.main_dodge.activeSelf);
        var enemy = PlayerRun.Enemy(new Vector3(6, 0, 0));
        PlayerRun.Hold(0.25f);
        UnityHost.Run(0.3f);
        // the physics laser's soul code drops bombs on the beam's hit
        var bombs = sc.physics_laser_bomb_pooler.PooledGameObjects.Where(b => b.activeSelf).ToList();
        Assert.NotEmpty(bombs);
        Assert.All(bombs, b => Assert.Equal(sc.laser_physic_bomb_damage, b.GetComponent<Custom_howitzer>().explosionDamage));
        // the summon laser's soul code makes the dodge laser's blast bigger and stronger
        var blasts = laser.dodgeLaserExplosionPooler.PooledGameObjects.Where(b => b.activeSelf).ToList();
        Assert.NotEmpty(blasts);
        Assert.All(blasts, b =>
        {
            // The blast's damage is the dodge laser's base damage plus the soul-code bonus.
            Assert.Equal(laser.dodgeLaserDamage + sc.dodge_soulcode_damage, b.GetComponent<TopDown_Custom_DamageOnTouch>().DamageCaused);
            Assert.True(b.GetComponent<DodgeSoulCode>().soulcodeExplosion.activeSelf);
            Assert.Equal(sc.dodge_projectile_radius, b.GetComponent<CircleCollider2D>().radius);
        });
        PlayerRun.NoErrors();
    }
}
