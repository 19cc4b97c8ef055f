using System.Collections.Generic;
using System.Linq;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Weapon soul codes equipped in the lobby: in the run the soul code manager grants the paired laser upgrade and arms its soul-code parts.
public class WeaponMoreSoulCodeTests
{
    [Fact]
    public void Laser_soul_codes_grant_their_upgrades_and_the_dodge_and_bombs_carry_the_soul_code_power()
    {
        Weapon_laser laser = null;
        WeaponSupport.World(am =>
        {
            laser = WeaponMoreLaserTests.LaserPrefab();
            laser.dodgeLaserExplosionPooler = WeaponSupport.Pooler(laser.gameObject, "dodge_soul_explosions", UnityHost.Prefab("Dodge_explosion", g =>
            {
                g.tag = "Call_attacker";
                g.AddComponent<MMPoolableObject>();
                g.AddComponent<CircleCollider2D>().isTrigger = true;
                g.AddComponent<Rigidbody2D>().isKinematic = true;
                g.AddComponent<TopDown_Custom_DamageOnTouch>().TargetLayerMask = LayerMask.GetMask("Enemies");
                var sc = g.AddComponent<DodgeSoulCode>();
                sc.soulcodeExplosion = WeaponSupport.Child(g, "Soulcode_explosion");
                sc.soulcodeExplosion.SetActive(false);
            }), 3);
            am.weapon_laser = laser;
            // the pause menu's soul-code slots (icon inside its slot frame)
            am.pause_soulcode_slots = new Image[4];
            for (int i = 0; i < 4; i++)
            {
                var slot = new GameObject("Pause_slot" + i).AddComponent<Pause_soulcode_slot>();
                am.pause_soulcode_slots[i] = WeaponSupport.Child(WeaponSupport.Child(slot.gameObject, "Frame"), "Icon").AddComponent<Image>();
            }
        });
        var sc = SoulCodeManager.Instance;
        sc.code_pairs = new[] { new Soul_code_pair { before = "WLA_011", after = "SWL_01" }, new Soul_code_pair { before = "WLA_081", after = "SWL_03" } };
        sc.soulcode_sets = new Soulcode_set[0];
        sc.physics_bomb_shoot_percentage = 100f;
        sc.physics_laser_bomb_explosion_pooler = WeaponSupport.Pooler(sc.gameObject, "sc_bomb_explosions", WeaponMoreLaserTests.Blast("Sc_bomb_explosion"));
        sc.physics_laser_bomb_pooler = WeaponSupport.Pooler(sc.gameObject, "sc_bombs", WeaponMoreLaserTests.Shell("Sc_bomb"));
        sc.laser_physic_bomb_damage = 21;
        ES3.Save<List<string>>("Equiped_soul_codes", new List<string> { "SWL_01", "SWL_03" });
        var dodge = WeaponMoreLaserTests.MainDodge(WeaponSupport.Player);
        UnityHost.Step(2);
        WeaponSupport.Addons.weaponUpgrade_connector_ui = new GameObject("Weapon_upgrader_ui");
        WeaponSupport.Addons.Equip_laserWeapon();
        UnityHost.Step(2);
        laser = (Weapon_laser)WeaponSupport.Player.character_handle_weapon_script.CurrentWeapon;

        sc.enabled = true;   // the run scene's soul code manager starts
        UnityHost.Step(3);
        WeaponSupport.NoErrors();
        Assert.True(sc.is_physics_laser);
        Assert.True(sc.is_summon_laser);
        Assert.False(sc.is_elemental_laser);
        Assert.True(laser.is_laser_core_1_1);
        Assert.True(laser.is_laser_core_3_support_1);
        Assert.Contains("WLA_011", WeaponSupport.Addons.current_activated_weapon_upgrade_list);
        Assert.Contains("WLA_081", WeaponSupport.Addons.current_activated_weapon_upgrade_list);
        Assert.True(dodge.activeSelf);

        var enemy = WeaponSupport.Enemy(new Vector3(6, 0, 0));
        WeaponSupport.Shoot(true);
        UnityHost.Run(0.25f);
        WeaponSupport.Shoot(false);
        UnityHost.Run(0.3f);
        // the physics laser's soul code drops bombs on the beam's hit
        var bombs = sc.physics_laser_bomb_pooler.PooledGameObjects.Where(b => b.activeSelf).ToList();
        Assert.NotEmpty(bombs);
        Assert.All(bombs, b => Assert.Equal(21, b.GetComponent<Custom_howitzer>().explosionDamage));
        // the summon laser's soul code makes the dodge laser's blast bigger and stronger
        var blasts = laser.dodgeLaserExplosionPooler.PooledGameObjects.Where(b => b.activeSelf).ToList();
        Assert.NotEmpty(blasts);
        Assert.All(blasts, b =>
        {
            Assert.Equal(laser.dodgeLaserDamage + sc.dodge_soulcode_damage, b.GetComponent<TopDown_Custom_DamageOnTouch>().DamageCaused);
            Assert.True(b.GetComponent<DodgeSoulCode>().soulcodeExplosion.activeSelf);
            Assert.Equal(sc.dodge_projectile_radius, b.GetComponent<CircleCollider2D>().radius);
        });
        WeaponSupport.NoErrors();
    }
}
