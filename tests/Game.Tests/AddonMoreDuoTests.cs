using System;
using System.Linq;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using UnityEngine;
using Xunit;

public class AddonMoreDuoTests
{
    class Duo
    {
        public string Id; public Addon_type First, Second; public string[] FirstLine, SecondLine;
        public Func<float> Probe; public Func<float, float> Expect;
    }

    static TopDown_custom_health chained;
    static Addon_manager Am { get { return AddonSupport.Addons; } }

    // The bomb (by name) thrown from the player lands by the enemy, or the mushroom is set down; the player's hit breaks it, and
    // what its explosion lets out strikes an enemy placed a few units from it: that enemy's wounds.
    static int Blown(string name, Action throwing, float off = 3)
    {
        throwing();
        UnityHost.Run(1f);
        var bomb = UnityEngine.Object.FindObjectsOfType<MoreMountains.TopDownEngine.Health>().First(h => h.name.StartsWith(name));
        var foe = AddonSupport.Foe(bomb.transform.position + new Vector3(off, 0, 0));
        bomb.Damage(1, AddonSupport.Player.gameObject, 0, 0, Vector3.zero);
        UnityHost.Run(0.5f);
        return foe.MaximumHealth - foe.CurrentHealth;
    }

    static Duo[] Duos()
    {
        return new[]
        {
            // critical + bolt, Blood Thunder: its thunder weapon comes out
            new Duo { Id = "ADU_016", First = Addon_type.Critical, Second = Addon_type.Bolt,
                FirstLine = new[] { "ACR_021", "ACR_022", "ACR_024" }, SecondLine = new[] { "ABO_021", "ABO_022", "ABO_024" },
                Probe = () => Am.bloodThunderWeapon.gameObject.activeSelf ? 1 : 0, Expect = v => v + 1 },
            // bolt + remote bomb, Living Bomb: special spheres become electric bomb balls, whose lightning strikes the enemies round them
            new Duo { Id = "ADU_026", First = Addon_type.Bolt, Second = Addon_type.RemoteBomb,
                FirstLine = new[] { "ABO_011", "ABO_012", "ABO_014" }, SecondLine = new[] { "ARE_041", "ARE_042", "ARE_044" },
                Probe = () => Am.remote_bomb_weapon.special_sphere_bomb_pooler != Am.bombBallPooler ? -1 : Blown("Bomb_ball", () =>
                {
                    for (int i = 0; i < Am.addon_RemoteBomb_Core_2_Special_sphere.shootCount; i++) Roguelike_character_event.Trigger(Roguelike_character_event_type.Attack_start);
                }),
                Expect = v => 100 },
            // critical + remote bomb, Axe Bomb: one more axe per throw, axes blow up
            new Duo { Id = "ADU_036", First = Addon_type.Critical, Second = Addon_type.RemoteBomb,
                FirstLine = new[] { "ACR_011", "ACR_012", "ACR_014" }, SecondLine = new[] { "ARE_051", "ARE_052", "ARE_054" },
                Probe = () => Am.addon_critical_core_1_cocAxe.is_axeBomb ? Am.addon_critical_core_1_cocAxe.initial_axe_amounts * 1000 + Am.addon_critical_core_1_cocAxe.axeBomb_damage : Am.addon_critical_core_1_cocAxe.initial_axe_amounts * 1000,
                Expect = v => v + 1000 + 100 },
            // critical + remote bomb, Anti-God Bomb: the reload throws the anti-god bomb instead of the cube bombs; it blows up where it lands
            new Duo { Id = "ADU_126", First = Addon_type.Critical, Second = Addon_type.RemoteBomb,
                FirstLine = new[] { "ACR_041", "ACR_042", "ACR_044" }, SecondLine = new[] { "ARE_021", "ARE_023", "ARE_024" },
                Probe = () =>
                {
                    var cube = (TopDown_custom_myCharacter.delegate_reload_start)Am.addon_RemoteBomb_Core_1_Support_cube.Shoot;
                    var reload = AddonSupport.Player.Upgrade_delegate_reload_start;
                    if (reload != null && Array.IndexOf(reload.GetInvocationList(), cube) >= 0) return 0;
                    Roguelike_character_event.Trigger(Roguelike_character_event_type.Reload_start);
                    var bomb = UnityEngine.Object.FindObjectsOfType<Custom_howitzer_projectile>().First(b => b.name.StartsWith("Anti_god_bomb"));
                    var foe = AddonSupport.Foe(bomb.arrivePos + new Vector3(1, 0, 0));
                    UnityHost.Run(1f);
                    return foe.MaximumHealth - foe.CurrentHealth;
                },
                Expect = v => Am.addon_Duo_Physical_AntiGodBomb.AntiGodBombDamage },
            // critical + poison, Fatal Wound: one more axe per critical, and the axes poison
            new Duo { Id = "ADU_056", First = Addon_type.Critical, Second = Addon_type.Poison,
                FirstLine = new[] { "ACR_011", "ACR_012", "ACR_014" }, SecondLine = new[] { "APO_011", "APO_012", "APO_014" },
                Probe = () =>
                {
                    Roguelike_character_event.Trigger(Roguelike_character_event_type.Attack_crticial);
                    UnityHost.Run(0.3f);
                    int poisoned = 0;
                    foreach (var a in UnityEngine.Object.FindObjectsOfType<Coc_projectile>()) if (a.GetComponent<TopDown_Custom_DamageOnTouch>().is_poison) poisoned++;
                    return poisoned;
                },
                Expect = v => 3 },
            // bolt + poison, Electric Dart: the poison darts come from the electric dart pool and fly from the player into an enemy
            new Duo { Id = "ADU_046", First = Addon_type.Bolt, Second = Addon_type.Poison,
                FirstLine = new[] { "ABO_011", "ABO_012", "ABO_014" }, SecondLine = new[] { "APO_021", "APO_022", "APO_024" },
                Probe = () => Am.poison_dart_weapon.Custom_weapon_ObjectPooler == Am.electricDartPooler && Am.addon_Poison_Core_1_Support_Poison_Dart.get_electricDart
                    ? AddonSupport.Struck("Electric_dart", () => AddonSupport.Player.transform.position, () =>
                    {
                        for (int i = 0; i < Am.addon_Poison_Core_1_Support_Poison_Dart.shoot_count; i++) Roguelike_character_event.Trigger(Roguelike_character_event_type.Attack_start);
                    }) : -1,
                Expect = v => Am.addon_Duo_Elemental_ElectricPosionDart.electricDartDamage },
            // poison + remote bomb, Poison of Ruin: poison explosions come every 0.3 s
            new Duo { Id = "ADU_066", First = Addon_type.Poison, Second = Addon_type.RemoteBomb,
                FirstLine = new[] { "APO_011", "APO_012", "APO_014" }, SecondLine = new[] { "ARE_051", "ARE_052", "ARE_054" },
                Probe = () => Status_effect_manager.instance.poison_explosion_maxTimer, Expect = v => 0.3f },
            // ice + remote bomb, Frozen: cube bombs come from the frozen bomb pool; broken, one sends out its flakes
            new Duo { Id = "ADU_076", First = Addon_type.Ice, Second = Addon_type.RemoteBomb,
                FirstLine = new[] { "AIC_021", "AIC_022", "AIC_024" }, SecondLine = new[] { "ARE_021", "ARE_022", "ARE_024" },
                Probe = () => Am.remote_bomb_weapon.normal_cube_bomb_pooler != Am.frozenBombModelPooler ? -1
                    : Blown("Frozen_bomb", () => Roguelike_character_event.Trigger(Roguelike_character_event_type.Reload_start)),
                Expect = v => Am.addon_Duo_Physical_Frozen.frozenBombFlakeDamage },
            // critical + ice, Shatter: its flake weapon comes out, shooting from the flake pool
            new Duo { Id = "ADU_106", First = Addon_type.Critical, Second = Addon_type.Ice,
                FirstLine = new[] { "ACR_041", "ACR_042", "ACR_044" }, SecondLine = new[] { "AIC_011", "AIC_012", "AIC_014" },
                Probe = () => Am.addon_Duo_Physical_Shatter != null && Am.addon_Duo_Physical_Shatter.shatter_Weapon.gameObject.activeSelf && Am.addon_Duo_Physical_Shatter.shatter_Weapon.Custom_weapon_ObjectPooler == Am.flakeShootingWeaponPooler ? 1 : 0,
                Expect = v => v + 1 },
            // poison + bolt, Bzzz Bubble Bubble: thunders fall round the poison floors
            new Duo { Id = "ADU_136", First = Addon_type.Poison, Second = Addon_type.Bolt,
                FirstLine = new[] { "APO_051", "APO_052", "APO_054" }, SecondLine = new[] { "ABO_041", "ABO_042", "ABO_044" },
                Probe = () =>
                {
                    Func<bool> seen = () => UnityEngine.Object.FindObjectsOfType<TopDown_Custom_DamageOnTouch>().Any(t => t.name.StartsWith("Electric_poison_thunder") && t.DamageCaused == 20);
                    UnityHost.RunUntil(seen, 12f);
                    return seen() ? 1 : 0;
                },
                Expect = v => v + 1 },
            // bolt + ice, Thunder Blizzard: the ice aura skill's blizzard rains thunder round it
            new Duo { Id = "ADU_146", First = Addon_type.Ice, Second = Addon_type.Bolt,
                FirstLine = new[] { "AIC_047", "AIC_042", "AIC_044" }, SecondLine = new[] { "ABO_051", "ABO_052", "ABO_054" },
                Probe = () =>
                {
                    UnityHost.Run(10f);
                    AddonSupport.Press("SecondaryShoot");
                    bool blizzard = false, thunder = false;
                    for (int i = 0; i < 30; i++)
                    {
                        UnityHost.Step(1);
                        foreach (var t in UnityEngine.Object.FindObjectsOfType<TopDown_Custom_DamageOnTouch>())
                        {
                            blizzard |= t.name.StartsWith("Ice_aura");
                            thunder |= t.name.StartsWith("Storm_thunder") && t.DamageCaused == 30;
                        }
                    }
                    return (blizzard ? 1 : 0) + (thunder ? 10 : 0);
                },
                Expect = v => v == 1 ? 11 : -1 },
            // ice + poison, Frozen Mushroom: mushrooms come from the ice mushroom pool; broken, one lets out an ice blast round it
            new Duo { Id = "ADU_156", First = Addon_type.Poison, Second = Addon_type.Ice,
                FirstLine = new[] { "APO_041", "APO_042", "APO_044" }, SecondLine = new[] { "AIC_051", "AIC_052", "AIC_054" },
                Probe = () => Am.mushroom_weapon.Custom_weapon_ObjectPooler != Am.iceMushRoomModelPooler ? -1 : Blown("Ice_mushroom", () => UnityHost.Run(2f), 1.5f),
                Expect = v => Am.iceMushRoomModelPooler.GameObjectToPool.GetComponent<Custom_weapon>().customHitableExplosionDamage },
            // ice + drone, Frost Drone: the copy drones turn to ice models and shoot ice beams from their ice guns, which fly into an enemy
            new Duo { Id = "ADU_086", First = Addon_type.Ice, Second = Addon_type.Drone,
                FirstLine = new[] { "AIC_011", "AIC_012", "AIC_014" }, SecondLine = new[] { "ADR_011", "ADR_012", "ADR_014" },
                Probe = () =>
                {
                    UnityHost.Run(1f);
                    int n = 0;
                    foreach (var d in Am.addon_Drone_Core_1_CopyDrone.allCopyDrones) if (d.IceModel.activeSelf && !d.originModel.activeSelf && d.ice_guns[0].gameObject.activeSelf) n++;
                    var gun = Am.addon_Drone_Core_1_CopyDrone.allCopyDrones[0].ice_guns[0].transform;
                    return n + (n > 0 && AddonSupport.Struck("Drone_ice_beam", () => gun.position) == 15 ? 1 : 0);
                },
                Expect = v => v + 3 },
            // critical + drone, Whipping: a chain runs from the elite drone to the player and cuts the enemy on it
            new Duo { Id = "ADU_116", First = Addon_type.Critical, Second = Addon_type.Drone,
                FirstLine = new[] { "ACR_051", "ACR_052", "ACR_054" }, SecondLine = new[] { "ADR_021", "ADR_022", "ADR_024" },
                Probe = () =>
                {
                    var elite = Am.addon_Drone_Core_1_Support_EliteDrone.eliteDrone;
                    if (chained == null) chained = AddonSupport.Foe(new Vector3(50, 50, 0));
                    int wounds = chained.MaximumHealth - chained.CurrentHealth;
                    AddonSupport.Player.GetComponent<MoreMountains.TopDownEngine.TopDownController>().MovePosition(elite.transform.position + new Vector3(4, 0, 0));   // the player steps away from the drone
                    for (int i = 0; i < 60; i++) { chained.transform.position = (elite.transform.position + AddonSupport.Player.transform.position) / 2; UnityHost.Step(1); }
                    bool cut = chained.CurrentHealth < chained.MaximumHealth - wounds;
                    return (elite.GetComponent<EliteDrone>().chainLine.enabled ? 1 : 0) + (cut ? 1 : 0);
                },
                Expect = v => v + 2 },
            // drone + remote bomb, Barrage of Heroes: the reload no longer throws a sphere bomb; the elite drone's missiles carry bombs instead
            new Duo { Id = "ADU_096", First = Addon_type.RemoteBomb, Second = Addon_type.Drone,
                FirstLine = new[] { "ARE_011", "ARE_012", "ARE_014" }, SecondLine = new[] { "ADR_021", "ADR_022", "ADR_024" },
                Probe = () =>
                {
                    var sphere = (TopDown_custom_myCharacter.delegate_reload_start)Am.addon_RemoteBomb_Core_1_Normal_sphere.Shoot;
                    var reload = AddonSupport.Player.Upgrade_delegate_reload_start;
                    bool throws = reload != null && Array.IndexOf(reload.GetInvocationList(), sphere) >= 0;
                    Roguelike_character_event.Trigger(Roguelike_character_event_type.Reload_start);
                    UnityHost.Run(0.5f);
                    bool bombs = false;
                    foreach (var m in UnityEngine.Object.FindObjectsOfType<EliteDrone_HomingMissile>()) bombs |= m.barrageBomb.activeSelf;
                    return (throws ? 0 : 1) + (bombs ? 1 : 0);
                },
                Expect = v => v + 2 },
            // bolt + drone, Maverick: the maverick drone sets off shooting its bullets and, once charged, strikes the enemies round it with lightning
            new Duo { Id = "ADU_166", First = Addon_type.Bolt, Second = Addon_type.Drone,
                FirstLine = new[] { "ABO_041", "ABO_042", "ABO_044" }, SecondLine = new[] { "ADR_041", "ADR_042", "ADR_044" },
                Probe = () =>
                {
                    var duo = UnityEngine.Object.FindObjectOfType<Addon_Duo_Call_Maverick>();
                    if (chained == null) chained = AddonSupport.Foe(new Vector3(3, 3, 0));
                    bool struck = false;
                    for (int i = 0; i < 240 && !struck; i++)
                    {
                        UnityHost.Step(1);
                        foreach (var b in UnityEngine.Object.FindObjectsOfType<LightningBolt2D>())
                            struck |= b.endPoint == chained.transform.position && Vector3.Distance(b.startPoint, duo.maverick.transform.position) < 1f;
                    }
                    return struck && AddonSupport.Struck("Maverick_bullet", () => duo.maverick.transform.position) == duo.maverick_normalMissile_damage ? 1 : 0;
                },
                Expect = v => v + 1 },
            // poison + drone, Poison Scarab: three more intercepters per mothership
            new Duo { Id = "ADU_186", First = Addon_type.Poison, Second = Addon_type.Drone,
                FirstLine = new[] { "APO_051", "APO_052", "APO_054" }, SecondLine = new[] { "ADR_041", "ADR_042", "ADR_044" },
                Probe = () => Am.addon_Drone_Core_2_MotherShip.initial_spawn_amounts, Expect = v => v + 3 },
        };
    }

    [Fact]
    public void Each_duo_unlocks_once_both_element_lines_reach_level_4_and_does_its_combined_effect()
    {
        foreach (var duo in Duos())
        {
            AddonSupport.World();
            AddonSupport.Foe(new Vector3(1, 0, 0));
            var first = AddonSupport.Available(duo.First);
            var second = AddonSupport.Available(duo.Second);
            foreach (var id in duo.FirstLine) AddonSupport.Take(duo.First, id);
            foreach (var id in duo.SecondLine)
            {
                Assert.DoesNotContain(duo.Id, first);
                AddonSupport.Take(duo.Second, id);
                Assert.True(UnityHost.Exceptions.Count == 0, duo.Id + " " + id + ": " + AddonSupport.Errors());
            }
            Assert.Contains(duo.Id, first);
            Assert.Contains(duo.Id, second);
            float before = duo.Probe();
            CombatFomulas.Add_LegendUpgrade_popUpWeight(100f);
            while (Am.Select_addon_type() != duo.Second || !Am.addons_duoOn[duo.Second]) { }
            AddonSupport.Open(duo.Second);
            Assert.Contains(duo.Id, AddonSupport.Offered());
            AddonSupport.Choose(duo.Id);
            UnityHost.Step(2);
            Assert.True(UnityHost.Exceptions.Count == 0, duo.Id + ": " + AddonSupport.Errors());
            Assert.True(ES3.Load<bool>(duo.Id), duo.Id);
            Assert.Contains(duo.Id, Am.current_activate_addons_ids_list);
            Assert.DoesNotContain(duo.Id, first);
            Assert.True(duo.Expect(before) == duo.Probe(), duo.Id + ": " + before + " -> " + duo.Probe());
        }
    }

    // The Frozen duo's flake damage is what the first ring of flakes from a broken frozen bomb deals
    [Fact]
    public void Frozen_bomb_first_flakes_deal_the_frozen_duo_flake_damage()
    {
        AddonSupport.World();
        foreach (var id in new[] { "AIC_021", "AIC_022", "AIC_024" }) AddonSupport.Take(Addon_type.Ice, id);
        foreach (var id in new[] { "ARE_021", "ARE_022", "ARE_024" }) AddonSupport.Take(Addon_type.RemoteBomb, id);
        CombatFomulas.Add_LegendUpgrade_popUpWeight(100f);
        while (Am.Select_addon_type() != Addon_type.RemoteBomb || !Am.addons_duoOn[Addon_type.RemoteBomb]) { }
        AddonSupport.Take(Addon_type.RemoteBomb, "ADU_076");
        Am.addon_Duo_Physical_Frozen.frozenBombFlakeDamage = 55;
        Assert.Equal(55, Blown("Frozen_bomb", () => Roguelike_character_event.Trigger(Roguelike_character_event_type.Reload_start)));
        AddonSupport.NoErrors();
    }
}
