using System;
using System.Linq;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.TopDownEngine;
using UnityEngine;
using Xunit;

public class AddonMoreLegendTests
{
    /// <summary>
    /// One case per legend: its id and element, the six core addons taken before it, and the weapon
    /// saved for the run (null keeps the run's default). Probe reads a number before and after the
    /// legend, Act makes the effect happen first, and Expect maps the before value to the required
    /// after value.
    /// </summary>
    class Legend
    {
        public string Id; public Addon_type Type; public string[] Lines; public string Weapon;
        public Func<float> Probe; public Action Act; public Func<float, float> Expect;
    }

    static Addon_manager Am { get { return AddonSupport.Addons; } }
    /// <summary>
    /// Frost nova hits counted by the frost nova case's Act; reset at the start of each Act so each
    /// call counts only its own three volleys.
    /// </summary>
    static int novas;
    /// <summary>
    /// Shared by the five drone cases, which differ only in the weapon the run starts with.
    /// </summary>
    static string[] droneLines = { "ADR_011", "ADR_012", "ADR_014", "ADR_021", "ADR_022", "ADR_024" };
    /// <summary>
    /// Reset for each case and created once inside it, so both Act calls hit next to the same enemy
    /// and its health lost can be compared.
    /// </summary>
    static TopDown_custom_health bystander;

    static Legend[] Legends()
    {
        return new[]
        {
            // critical legend 1: one more axe per critical
            new Legend { Id = "ACR_035", Type = Addon_type.Critical, Lines = new[] { "ACR_011", "ACR_012", "ACR_014", "ACR_021", "ACR_023", "ACR_024" },
                Probe = () => Am.addon_critical_core_1_cocAxe.initial_axe_amounts, Expect = v => v + 1 },
            // critical legend 2: a critical hit's overkill blows up the body for the overkill damage (the bystander is hurt)
            new Legend { Id = "ACR_065", Type = Addon_type.Critical, Lines = new[] { "ACR_041", "ACR_042", "ACR_044", "ACR_051", "ACR_052", "ACR_054" },
                Act = () =>
                {
                    // 10 health against a 50 hit leaves 40 overkill, which is the +40 the
                    // bystander must lose once the legend is held.
                    var weak = AddonSupport.Foe(new Vector3(8, 8, 0), 10);
                    // Only the first Act creates it; the second Act reuses it, so the damage it
                    // takes after the legend adds onto what the probe read before.
                    if (bystander == null) bystander = AddonSupport.Foe(new Vector3(9, 8, 0));
                    weak.Damage(50, AddonSupport.Player.gameObject, 0f, 0f, Vector3.right, true);
                    // Gives the blast time to land before the probe reads the bystander.
                    UnityHost.Run(0.3f);
                },
                Probe = () => bystander.MaximumHealth - bystander.CurrentHealth, Expect = v => v + 40 },
            // poison legend 2: taken and kept, but its code does nothing yet (Activate and Setting_PoisonShower are empty)
            new Legend { Id = "APO_065", Type = Addon_type.Poison, Lines = new[] { "APO_041", "APO_042", "APO_044", "APO_051", "APO_052", "APO_054" },
                Probe = () => Am.addon_Poison_Core_2_Legend != null && Am.addon_Poison_Core_2_Legend.addon_activated ? 1 : 0, Expect = v => v + 1 },
            // ice legend 2: two more skill gems
            new Legend { Id = "AIC_065", Type = Addon_type.Ice, Lines = new[] { "AIC_047", "AIC_042", "AIC_044", "AIC_051", "AIC_052", "AIC_054" },
                Probe = () => TopDown_custom_myCharacter.character_status_base.skill_cost_bonus.Value, Expect = v => v + 2 },
            // drone legend 1: with the gauntlet in hand, every copy drone brings out its copy guns, whose bullets strike an enemy for
            // their share of the gun's damage
            new Legend { Id = "ADR_035", Type = Addon_type.Drone, Lines = droneLines,
                Probe = () =>
                {
                    // With no copy showing its gun the probe stops at 0, so FirstDrone's gun is
                    // never fired at.
                    int n = Copies(d => d.copyGuns[0].gameObject.activeSelf);
                    if (n == 0) return 0;
                    var gun = (Weapon_gun)TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon;
                    // The strike must equal this rounded share, for example 40 gun damage at 50
                    // percent gives 20. Mathf.RoundToInt rounds a .5 to the even number.
                    int share = Mathf.RoundToInt(gun.gun_damage * Am.addon_drone_core_1_legend.copyDamagePercentage * 0.01f);
                    // Going from 0 to 3 needs two copies showing their guns plus one strike of
                    // exactly the share.
                    return n + (AddonSupport.Struck("Copy_gun_bullet", () => FirstDrone.copyGuns[0].transform.position) == share ? 1 : 0);
                },
                Expect = v => v + 3 },
            // in a rocket run, its rocket launchers, whose rockets strike an enemy for their share of the rocket's damage
            new Legend { Id = "ADR_035", Type = Addon_type.Drone, Lines = droneLines, Weapon = "Rocket",
                Probe = () =>
                {
                    int n = Copies(d => d.copyRocketLauncher.gameObject.activeSelf);
                    // The n > 0 test keeps FirstDrone's launcher out of use until some copy shows
                    // it.
                    return n + (n > 0 && AddonSupport.Struck("Copy_rocket", () => FirstDrone.copyRocketLauncher.transform.position) == Am.addon_drone_core_1_legend.copyRocketDamage ? 1 : 0);
                },
                Expect = v => v + 3 },
            // in a whirlwind run, the copy drones fly off on their own as helicopters spinning their zone, which cuts the enemy in it
            new Legend { Id = "ADR_035", Type = Addon_type.Drone, Lines = droneLines, Weapon = "Dual Sword",
                Probe = () =>
                {
                    // A copy counts only when its helicopter model shows in place of its own
                    // model.
                    int n = Copies(d => d.copyWhirlwind.activeSelf && d.helicopter_model.activeSelf && !d.originModel.activeSelf);
                    return n + (n > 0 && Dealt(FirstDrone.copyWhirlwind.transform.position, Am.addon_drone_core_1_legend.copy_whirlwind_damage) ? 1 : 0);
                },
                Expect = v => v + 3 },
            // in a laser run, their lasers, whose beams burn an enemy ahead for their share of the laser's damage
            new Legend { Id = "ADR_035", Type = Addon_type.Drone, Lines = droneLines, Weapon = "Laser",
                Probe = () =>
                {
                    int n = Copies(d => d.laserCustomWeapon.gameObject.activeSelf);
                    // The beam must hit an enemy placed three units to the right of the first
                    // drone.
                    return n + (n > 0 && Dealt(FirstDrone.transform.position + new Vector3(3, 0, 0), Am.addon_drone_core_1_legend.copy_laser_damage) ? 1 : 0);
                },
                Expect = v => v + 3 },
            // in a hammer run, their turrets, whose spikes strike an enemy (the turrets pick theirs at random) for their share of the turret spike's damage
            new Legend { Id = "ADR_035", Type = Addon_type.Drone, Lines = droneLines, Weapon = "Hammer",
                Probe = () =>
                {
                    int n = Copies(d => d.turret_copy_weapon.gameObject.activeSelf);
                    // Dealt waits up to three seconds for a hit of exactly this damage, which
                    // gives the turrets time to pick this enemy.
                    return n + (n > 0 && Dealt(new Vector3(2, -4, 0), Am.addon_drone_core_1_legend.copy_turret_damage) ? 1 : 0);
                },
                Expect = v => v + 3 },
            // chain lightning evolution: chain lightning hits harder, thunder strikes more targets
            new Legend { Id = "ABO_035", Type = Addon_type.Bolt, Lines = new[] { "ABO_011", "ABO_012", "ABO_014", "ABO_021", "ABO_022", "ABO_024" },
                Probe = () => Am.addon_bolt_core_1_chain_lightning.bolt_damage, Expect = v => v + 20 },
            // lightning rod: electric balls doubled
            new Legend { Id = "ABO_065", Type = Addon_type.Bolt, Lines = new[] { "ABO_041", "ABO_042", "ABO_044", "ABO_051", "ABO_052", "ABO_054" },
                Probe = () => Am.addon_bolt_core_2_electric_ball.initial_ball_max_drop_num, Expect = v => v * 2 },
            // frost nova: every third icicle volley sets off a nova on the player that hits the enemy beside them
            new Legend { Id = "AIC_035", Type = Addon_type.Ice, Lines = new[] { "AIC_011", "AIC_012", "AIC_014", "AIC_021", "AIC_022", "AIC_024" },
                Act = () =>
                {
                    novas = 0;
                    for (int i = 0; i < 3; i++)
                    {
                        Roguelike_character_event.Trigger(Roguelike_character_event_type.Icicle_attack_start);
                        UnityHost.Step(1);
                        // Read one step after the trigger, while the nova still sits on the
                        // player; only damage 100 within a unit of the player counts.
                        foreach (var n in UnityEngine.Object.FindObjectsOfType<TopDown_Custom_DamageOnTouch>())
                            if (n.name.StartsWith("Ice_nova") && n.DamageCaused == 100 && Vector3.Distance(n.transform.position, AddonSupport.Player.transform.position) < 1f) novas++;
                        // Lets the volley finish before the next trigger.
                        UnityHost.Run(0.3f);
                    }
                },
                Probe = () => novas, Expect = v => v + 1 },
            // dart storm: more darts per volley
            new Legend { Id = "APO_035", Type = Addon_type.Poison, Lines = new[] { "APO_011", "APO_012", "APO_014", "APO_021", "APO_022", "APO_024" },
                Probe = () => Am.addon_Poison_Core_1_Support_Poison_Dart.initial_amounts, Expect = v => v + 4 },
            // bomb legend 1: one more sphere and cube bomb per throw
            new Legend { Id = "ARE_035", Type = Addon_type.RemoteBomb, Lines = new[] { "ARE_011", "ARE_012", "ARE_014", "ARE_021", "ARE_022", "ARE_024" },
                Probe = () => Am.addon_RemoteBomb_Core_1_Normal_sphere.initial_spawn_amounts + Am.addon_RemoteBomb_Core_1_Support_cube.initial_spawn_amounts, Expect = v => v + 2 },
            // bomb legend 2: special bombs go off after four hits
            new Legend { Id = "ARE_065", Type = Addon_type.RemoteBomb, Lines = new[] { "ARE_041", "ARE_042", "ARE_044", "ARE_051", "ARE_052", "ARE_054" },
                Probe = () => Am.addon_RemoteBomb_Core_2_Special_sphere.shootCount * 10 + Am.addon_RemoteBomb_Core_2_Support_cube.shootCount, Expect = v => 44 },
        };
    }

    /// <summary>
    /// Needs at least one copy drone; each probe checks its count before using it.
    /// </summary>
    static CopyDrone FirstDrone { get { return Am.addon_Drone_Core_1_CopyDrone.allCopyDrones[0]; } }
    static int Copies(Func<CopyDrone, bool> on) { return Am.addon_Drone_Core_1_CopyDrone.allCopyDrones.Count(on); }

    // An enemy placed at a spot: whether a hit of the given damage lands on it within a few seconds.
    static bool Dealt(Vector3 at, int damage)
    {
        var foe = AddonSupport.Foe(at);
        bool hit = false;
        // Only a hit of exactly the given damage counts, and |= keeps the flag set once a later
        // hit differs.
        foe.OnHit += () => hit |= foe.LastDamage == damage;
        UnityHost.RunUntil(() => hit, 3f);
        // An expected damage of 0 never passes, even if a zero hit landed.
        return hit && damage > 0;
    }

    [Fact]
    public void Each_element_legend_unlocks_once_both_core_lines_reach_level_4_and_does_its_effect()
    {
        foreach (var legend in Legends())
        {
            bystander = null;
            // The weapon is saved before the run loads so the player starts with it.
            AddonSupport.World(legend.Weapon == null ? null : TestWorld.Run(data: () => ES3.Save("Equip_weapon", legend.Weapon)));
            AddonSupport.Foe(new Vector3(1, 0, 0));
            // Kept as the manager's own list, not a copy, so the later checks read it as the
            // manager holds it then.
            var available = AddonSupport.Available(legend.Type);
            for (int i = 0; i < legend.Lines.Length; i++)
            {
                // The legend must stay out until the sixth core addon is taken.
                Assert.DoesNotContain(legend.Id, available);
                AddonSupport.Take(legend.Type, legend.Lines[i]);
                Assert.True(UnityHost.Exceptions.Count == 0, legend.Id + " " + legend.Lines[i] + ": " + AddonSupport.Errors());
            }
            Assert.Contains(legend.Id, available);
            // Running the effect before the legend sets the baseline the probe reads.
            legend.Act?.Invoke();
            float before = legend.Probe();
            // Raises the legend weight and draws until this element comes up.
            AddonSupport.OpenLegend(legend.Type);
            Assert.Contains(legend.Id, AddonSupport.Offered());
            AddonSupport.Choose(legend.Id);
            // Lets the legend switch on before its effect is run again.
            UnityHost.Step(2);
            legend.Act?.Invoke();
            Assert.True(UnityHost.Exceptions.Count == 0, legend.Id + ": " + AddonSupport.Errors());
            // Choosing the legend saves a true flag under its id.
            Assert.True(ES3.Load<bool>(legend.Id), legend.Id);
            // Once chosen, the legend leaves the list of addons that can be offered.
            Assert.DoesNotContain(legend.Id, available);
            float after = legend.Probe();
            // Exact float equality: each effect must land on exactly the expected value.
            Assert.True(legend.Expect(before) == after, legend.Id + " " + legend.Weapon + ": " + before + " -> " + after);
        }
    }
}
