using System.Linq;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.TopDownEngine;
using UnityEngine;
using Xunit;

public class AddonDroneTests
{
    static void Run(string id)
    {
        AddonSupport.World();
        UnityHost.Step(2);
        AddonSupport.Take(Addon_type.Drone, id);
        AddonSupport.NoErrors();
    }

    // Each drone in a run of its own, so that the enemy's wounds are its alone.
    [Fact]
    public void Drones_missiles_intercepters_crush_drones_mines_and_photon_cannon_hit_enemies_for_their_damage()
    {
        // elite drone: leaves the player's side; on each reload its homing missiles go for the enemies
        Run("ADR_021");
        var elite = AddonSupport.Addons.addon_Drone_Core_1_Support_EliteDrone;
        Assert.True(elite.eliteDrone.activeInHierarchy);
        Assert.Null(elite.eliteDrone.transform.parent);
        var first = AddonSupport.Foe(new Vector3(6, 0, 0));
        UnityHost.Run(1f);
        Assert.Equal(first.MaximumHealth, first.CurrentHealth);
        Roguelike_character_event.Trigger(Roguelike_character_event_type.Reload_start);
        UnityHost.Run(2f);
        AddonSupport.NoErrors();
        Assert.True(first.CurrentHealth < first.MaximumHealth, "missiles " + first.CurrentHealth);
        Assert.Equal(0, (first.MaximumHealth - first.CurrentHealth) % elite.elite_homingMissile_damage);
        // the drone support addon raises drone damage: the next missiles hit harder
        AddonSupport.Take(Addon_type.Drone, "ADR_091");
        AddonSupport.NoErrors();
        Assert.Equal(Mathf.RoundToInt(10 * TopDown_custom_myCharacter.character_status_base.droneDamageBonus.Value), elite.elite_homingMissile_damage);
        Assert.True(elite.elite_homingMissile_damage > 10, "boosted " + elite.elite_homingMissile_damage);

        // mothership: orbits the player and sends out its intercepters, which crash into and shoot the enemy
        Run("ADR_041");
        var mother = AddonSupport.Addons.addon_Drone_Core_2_MotherShip;
        Assert.True(mother.motherShip.activeInHierarchy);
        var second = AddonSupport.Foe(new Vector3(-6, 3, 0));
        UnityHost.Run(4f);
        AddonSupport.NoErrors();
        Assert.Equal(mother.spawn_amounts, Object.FindObjectsOfType<IntercepterDrone>(true).Length);
        Assert.True(second.CurrentHealth < second.MaximumHealth, "intercepters " + second.CurrentHealth);
        Assert.Equal(0, (second.MaximumHealth - second.CurrentHealth) % mother.intercepter_damage);

        // crush drones: launched from the player every few seconds, they ram an enemy for their damage
        Run("ADR_051");
        var crush = AddonSupport.Addons.addon_Drone_Core_2_Support_CrushDrone;
        var third = AddonSupport.Foe(new Vector3(0, -7, 0));
        UnityHost.Run(4f);
        AddonSupport.NoErrors();
        Assert.True(Object.FindObjectsOfType<CrushDrone>().Length >= crush.crushDrone_amounts);
        UnityHost.RunUntil(() => third.CurrentHealth < third.MaximumHealth, 8f);   // their turns are random: a wave may miss
        Assert.True(third.CurrentHealth < third.MaximumHealth, "crush " + third.CurrentHealth);
        Assert.Equal(0, (third.MaximumHealth - third.CurrentHealth) % crush.crushDrone_damage);
        // its level 3 (the branch ADR_053): a crush drone's crash lets out its small drones where it crashed
        AddonSupport.Take(Addon_type.Drone, "ADR_053");
        var small = AddonSupport.Addons.smallCrushDronePooler.PooledGameObjects;
        UnityHost.RunUntil(() => small.Count(d => d.activeSelf) >= crush.level_3_smallDroneAmounts, 8f);
        AddonSupport.NoErrors();
        Assert.Equal(crush.level_3_smallDroneAmounts, small.Count(d => d.activeSelf));
        Assert.All(small.Where(d => d.activeSelf), d => Assert.True(Vector3.Distance(d.transform.position, third.transform.position) < 3f));

        // spider mines: each dash drops a mine by the player, which blows up the enemy beside it
        Run("ADR_071");
        var mines = AddonSupport.Addons.addon_Drone_Dash_1;
        var fourth = AddonSupport.Foe(new Vector3(1.5f, 0, 0));
        UnityHost.Run(1f);
        Assert.Equal(fourth.MaximumHealth, fourth.CurrentHealth);
        Roguelike_character_event.Trigger(Roguelike_character_event_type.Dash_start);
        UnityHost.Run(1f);
        AddonSupport.NoErrors();
        Assert.Equal(fourth.MaximumHealth - mines.mineDamage, fourth.CurrentHealth);

        // photon cannon: the drone skill takes the skill slot; casting it sets down a cannon that shoots the enemy
        Run("ADR_087");
        var cannonSkill = AddonSupport.Addons.addon_Drone_Skill_1;
        Assert.Equal(AddonSupport.Addons.drone_skill_script, AddonSupport.Addons.current_equipped_skill_ability);
        var fifth = AddonSupport.Foe(new Vector3(5, 2, 0));
        UnityHost.Step(2);
        AddonSupport.Press("SecondaryShoot");
        UnityHost.Run(4f);
        AddonSupport.NoErrors();
        Assert.Single(Object.FindObjectsOfType<PhotonCannon>());
        Assert.True(fifth.CurrentHealth < fifth.MaximumHealth, "cannon " + fifth.CurrentHealth);
        Assert.Equal(0, (fifth.MaximumHealth - fifth.CurrentHealth) % cannonSkill.photonCannonDamage);
    }

    // the elite drone's level 4 gives its homing missiles more shots per reload, and they stay when the next addon sets the values anew
    [Fact]
    public void Elite_drone_keeps_its_level_4_missile_shots_when_another_addon_is_taken()
    {
        Run("ADR_021");
        AddonSupport.Take(Addon_type.Drone, "ADR_022");
        AddonSupport.Take(Addon_type.Drone, "ADR_024");
        var elite = AddonSupport.Addons.addon_Drone_Core_1_Support_EliteDrone;
        int shots = 4 + elite.level_4_added_shootingTime + (int)TopDown_custom_myCharacter.character_status_base.projectile_amounts_bonus.Value;
        Assert.Equal(shots, elite.eliteDroneScript.shootingTime);
        AddonSupport.Take(Addon_type.Drone, "ADR_091");
        AddonSupport.NoErrors();
        Assert.Equal(shots, elite.eliteDroneScript.shootingTime);
    }

    // copy drone's copy laser (as the drone legend turns it on in a laser run): each burst it fires its beam
    [Fact]
    public void Copy_drone_laser_fires_its_beam_when_turned_on()
    {
        AddonSupport.World(TestWorld.Run(data: () => ES3.Save("Equip_weapon", "Laser")));
        AddonSupport.Take(Addon_type.Drone, "ADR_011");
        var laser = AddonSupport.Addons.addon_Drone_Core_1_CopyDrone.allCopyDrones[0].laserCustomWeapon;
        laser.gameObject.SetActive(true);
        UnityHost.Step(3);
        Assert.True(laser.LaserScript.shootCount > 0);
        AddonSupport.NoErrors();
    }
}
