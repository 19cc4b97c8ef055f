using System;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using UnityEngine;
using Xunit;

public class AddonMoreDuoTests
{
    class Duo
    {
        public string Id; public Addon_type First, Second; public Action<GameObject> Build; public string[] FirstLine, SecondLine;
        public Func<float> Probe; public Func<float, float> Expect; public Action<TopDown_custom_myCharacter> Player;
    }

    static TopDown_custom_health chained;
    static Addon_manager Am { get { return AddonSupport.Addons; } }

    static T Add<T>(GameObject collector, string id, Addon_type a, Addon_type b) where T : Addon_base
    {
        var duo = collector.transform.Find("Duo_collector").gameObject.AddComponent<T>();
        duo.addon_id = id; duo.is_duo_addon = true; duo.addon_type = a; duo.addon_2_type = b;
        return duo;
    }

    static MMSimpleObjectPooler Pool(string name)
    {
        return AddonSupport.Pool(Am.gameObject, name, AddonSupport.Projectile<MMPoolableObject>(name + "_item", 1, g => g.AddComponent<MMPoolableObject>()));
    }

    static Duo[] Duos()
    {
        return new[]
        {
            // critical + bolt, Blood Thunder: its thunder weapon comes out
            new Duo { Id = "ADU_016", First = Addon_type.Critical, Second = Addon_type.Bolt,
                FirstLine = new[] { "ACR_021", "ACR_022", "ACR_024" }, SecondLine = new[] { "ABO_021", "ABO_022", "ABO_024" },
                Build = c =>
                {
                    AddonSupport.Critical(c); AddonSupport.Bolt(c); Add<Addon_Duo_Elemental_BloodThunder>(c, "ADU_016", Addon_type.Critical, Addon_type.Bolt);
                    Am.bloodThunderWeapon = AddonSupport.Weapon(Am.gameObject, "Blood_thunder_weapon", AddonSupport.Projectile<MMPoolableObject>("Blood_thunder", 50, g => g.AddComponent<MMPoolableObject>()));
                    Am.bloodThunderWeapon.gameObject.SetActive(false);
                },
                Probe = () => Am.bloodThunderWeapon.gameObject.activeSelf ? 1 : 0, Expect = v => v + 1 },
            // bolt + remote bomb, Living Bomb: special spheres become electric bomb balls
            new Duo { Id = "ADU_026", First = Addon_type.Bolt, Second = Addon_type.RemoteBomb,
                FirstLine = new[] { "ABO_011", "ABO_012", "ABO_014" }, SecondLine = new[] { "ARE_041", "ARE_042", "ARE_044" },
                Build = c => { AddonSupport.Bolt(c); AddonDroneSupport.SpecialBombs(c); Add<Addon_Duo_Elemental_BombBall>(c, "ADU_026", Addon_type.Bolt, Addon_type.RemoteBomb); Am.bombBallPooler = Pool("Bomb_ball"); },
                Probe = () => Am.remote_bomb_weapon.special_sphere_bomb_pooler == Am.bombBallPooler ? Am.addon_RemoteBomb_Core_2_Special_sphere.initial_special_remote_bomb_damage : -1,
                Expect = v => 100 },
            // critical + remote bomb, Axe Bomb: one more axe per throw, axes blow up
            new Duo { Id = "ADU_036", First = Addon_type.Critical, Second = Addon_type.RemoteBomb,
                FirstLine = new[] { "ACR_011", "ACR_012", "ACR_014" }, SecondLine = new[] { "ARE_051", "ARE_052", "ARE_054" },
                Build = c => { AddonSupport.Critical(c); AddonDroneSupport.SpecialBombs(c); Add<Addon_Duo_Elemental_AxeBomb>(c, "ADU_036", Addon_type.Critical, Addon_type.RemoteBomb); },
                Probe = () => Am.addon_critical_core_1_cocAxe.is_axeBomb ? Am.addon_critical_core_1_cocAxe.initial_axe_amounts * 1000 + Am.addon_critical_core_1_cocAxe.axeBomb_damage : Am.addon_critical_core_1_cocAxe.initial_axe_amounts * 1000,
                Expect = v => v + 1000 + 100 },
            // critical + remote bomb, Anti-God Bomb: the reload throws the anti-god bomb instead of the cube bomb
            new Duo { Id = "ADU_126", First = Addon_type.Critical, Second = Addon_type.RemoteBomb,
                FirstLine = new[] { "ACR_041", "ACR_042", "ACR_044" }, SecondLine = new[] { "ARE_021", "ARE_023", "ARE_024" },
                Build = c =>
                {
                    AddonSupport.Critical(c); AddonSupport.RemoteBomb(c); PlayerSupport.Child(c, "Critical_attack").AddComponent<Addon_critical_core_2_criticalAttack>();
                    var duo = Add<Addon_Duo_Physical_AntiGodBomb>(c, "ADU_126", Addon_type.Critical, Addon_type.RemoteBomb);
                    duo.AntiGodBombWeapon = AddonSupport.Weapon(duo.gameObject, "Anti_god_bomb_weapon", AddonSupport.Projectile<MMPoolableObject>("Anti_god_bomb", 1, g => g.AddComponent<MMPoolableObject>().LifeTime = 1f));
                    duo.AntiGodBombWeapon.gameObject.SetActive(false);
                },
                Probe = () =>
                {
                    var cube = (TopDown_custom_myCharacter.delegate_reload_start)Am.addon_RemoteBomb_Core_1_Support_cube.Shoot;
                    var reload = AddonSupport.Player.Upgrade_delegate_reload_start;
                    bool cubes = reload != null && Array.IndexOf(reload.GetInvocationList(), cube) >= 0;
                    Roguelike_character_event.Trigger(Roguelike_character_event_type.Reload_start);
                    UnityHost.Run(0.2f);
                    bool bombs = false;
                    foreach (var t in UnityEngine.Object.FindObjectsOfType<TopDown_Custom_DamageOnTouch>()) bombs |= t.name.StartsWith("Anti_god_bomb") && t.DamageCaused == 150;
                    return (cubes ? 0 : 1) + (bombs ? 1 : 0);
                },
                Expect = v => v + 2 },
            // bolt + poison, Electric Dart: the poison darts come from the electric dart pool
            new Duo { Id = "ADU_046", First = Addon_type.Bolt, Second = Addon_type.Poison,
                FirstLine = new[] { "ABO_011", "ABO_012", "ABO_014" }, SecondLine = new[] { "APO_021", "APO_022", "APO_024" },
                Build = c => { AddonSupport.Bolt(c); AddonSupport.Poison(c); Add<Addon_Duo_Elemental_ElectricPosionDart>(c, "ADU_046", Addon_type.Bolt, Addon_type.Poison); Am.electricDartPooler = Pool("Electric_dart"); },
                Probe = () => Am.poison_dart_weapon.Custom_weapon_ObjectPooler == Am.electricDartPooler && Am.addon_Poison_Core_1_Support_Poison_Dart.get_electricDart ? 1 : 0, Expect = v => v + 1 },
            // poison + remote bomb, Poison of Ruin: poison explosions come every 0.3 s
            new Duo { Id = "ADU_066", First = Addon_type.Poison, Second = Addon_type.RemoteBomb,
                FirstLine = new[] { "APO_011", "APO_012", "APO_014" }, SecondLine = new[] { "ARE_051", "ARE_052", "ARE_054" },
                Build = c => { AddonSupport.Poison(c); AddonDroneSupport.SpecialBombs(c); Add<Addon_Duo_Elemental_PoisonOfRuin>(c, "ADU_066", Addon_type.Poison, Addon_type.RemoteBomb); },
                Probe = () => Status_effect_manager.instance.poison_explosion_maxTimer, Expect = v => 0.3f },
            // ice + remote bomb, Frozen: cube bombs come from the frozen bomb pool
            new Duo { Id = "ADU_076", First = Addon_type.Ice, Second = Addon_type.RemoteBomb,
                FirstLine = new[] { "AIC_021", "AIC_022", "AIC_024" }, SecondLine = new[] { "ARE_021", "ARE_022", "ARE_024" },
                Build = c => { AddonSupport.Ice(c); AddonSupport.RemoteBomb(c); Add<Addon_Duo_physical_Frozen>(c, "ADU_076", Addon_type.Ice, Addon_type.RemoteBomb); Am.frozenBombModelPooler = Pool("Frozen_bomb"); },
                Probe = () => Am.remote_bomb_weapon.normal_cube_bomb_pooler == Am.frozenBombModelPooler ? 1 : 0, Expect = v => v + 1 },
            // critical + ice, Shatter: its flake weapon comes out, shooting from the flake pool
            new Duo { Id = "ADU_106", First = Addon_type.Critical, Second = Addon_type.Ice,
                FirstLine = new[] { "ACR_041", "ACR_042", "ACR_044" }, SecondLine = new[] { "AIC_011", "AIC_012", "AIC_014" },
                Build = c =>
                {
                    AddonSupport.Critical(c); AddonSupport.Ice(c); PlayerSupport.Child(c, "Critical_attack").AddComponent<Addon_critical_core_2_criticalAttack>();
                    var duo = Add<Addon_Duo_physical_Shatter>(c, "ADU_106", Addon_type.Critical, Addon_type.Ice);
                    duo.shatter_Weapon = PlayerSupport.Child(duo.gameObject, "Shatter_weapon").AddComponent<Custom_weapon>();
                    duo.shatter_Weapon.gameObject.SetActive(false);
                    Am.flakeShootingWeaponPooler = Pool("Flake");
                },
                Probe = () => Am.addon_Duo_Physical_Shatter != null && Am.addon_Duo_Physical_Shatter.shatter_Weapon.gameObject.activeSelf && Am.addon_Duo_Physical_Shatter.shatter_Weapon.Custom_weapon_ObjectPooler == Am.flakeShootingWeaponPooler ? 1 : 0,
                Expect = v => v + 1 },
            // bolt + ice, Thunder Blizzard: the ice aura skill's blizzard rains thunder round it
            new Duo { Id = "ADU_146", First = Addon_type.Ice, Second = Addon_type.Bolt,
                FirstLine = new[] { "AIC_047", "AIC_042", "AIC_044" }, SecondLine = new[] { "ABO_051", "ABO_052", "ABO_054" },
                Build = c =>
                {
                    AddonSupport.Bolt(c); AddonSupport.Ice(c); AddonSupport.Skills(c);
                    Add<Addon_Duo_Call_ThunderBlizzard>(c, "ADU_146", Addon_type.Ice, Addon_type.Bolt);
                    Am.ice_ora_weapon_model.GetComponent<MMSimpleObjectPooler>().GameObjectToPool = AddonSupport.Projectile<TopDown_custom_projectile>("Ice_blizzard", 20, g =>
                    {
                        g.AddComponent<TopDown_custom_projectile>().LifeTime = 0.6f; g.GetComponent<CircleCollider2D>().radius = 2f;
                        g.AddComponent<ThunderBlizzard_customWeapon>();
                    });
                    Am.thunderStormBlizzard_thunderProjectilePooler = AddonSupport.Pool(Am.gameObject, "Storm_thunders", AddonSupport.Projectile<MMPoolableObject>("Storm_thunder", 1, g => g.AddComponent<MMPoolableObject>().LifeTime = 0.3f));
                },
                Player = AddonSupport.BasicSkill,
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
                            blizzard |= t.name.StartsWith("Ice_blizzard");
                            thunder |= t.name.StartsWith("Storm_thunder") && t.DamageCaused == 30;
                        }
                    }
                    return (blizzard ? 1 : 0) + (thunder ? 10 : 0);
                },
                Expect = v => v == 1 ? 11 : -1 },
            // ice + poison, Frozen Mushroom: mushrooms come from the ice mushroom pool
            new Duo { Id = "ADU_156", First = Addon_type.Poison, Second = Addon_type.Ice,
                FirstLine = new[] { "APO_041", "APO_042", "APO_044" }, SecondLine = new[] { "AIC_051", "AIC_052", "AIC_054" },
                Build = c =>
                {
                    AddonSupport.Ice(c); AddonSupport.Poison(c); PlayerSupport.Child(c, "Ice_call").AddComponent<Addon_ice_core_2_support>();
                    Am.icicle_call_weapon = AddonSupport.Weapon(Am.gameObject, "Icicle_call_weapon", AddonSupport.Projectile<TopDown_custom_projectile>("Call_icicle", 50));
                    Am.icicle_call_weapon.gameObject.SetActive(false);
                    Add<Addon_Duo_Call_FrozenMushroom>(c, "ADU_156", Addon_type.Poison, Addon_type.Ice); Am.iceMushRoomModelPooler = Pool("Ice_mushroom");
                },
                Probe = () => Am.mushroom_weapon.Custom_weapon_ObjectPooler == Am.iceMushRoomModelPooler ? 1 : 0, Expect = v => v + 1 },
            // ice + drone, Frost Drone: the copy drones turn to ice models and shoot ice beams from their ice guns
            new Duo { Id = "ADU_086", First = Addon_type.Ice, Second = Addon_type.Drone,
                FirstLine = new[] { "AIC_011", "AIC_012", "AIC_014" }, SecondLine = new[] { "ADR_011", "ADR_012", "ADR_014" },
                Build = c =>
                {
                    AddonSupport.Ice(c); AddonMoreSupport.CopyDrones(c); AddonDroneSupport.Drones(c);
                    Add<Addon_Duo_Physical_FrostDrone>(c, "ADU_086", Addon_type.Ice, Addon_type.Drone);
                    Am.droneIceBeamProjectilePooler = AddonSupport.Pool(Am.gameObject, "Drone_ice_beams", AddonSupport.Projectile<TopDown_custom_projectile>("Drone_ice_beam", 1));
                },
                Player = AddonSupport.DroneSlots,
                Probe = () =>
                {
                    UnityHost.Run(1f);
                    int n = 0;
                    foreach (var d in Am.addon_Drone_Core_1_CopyDrone.allCopyDrones) if (d.IceModel.activeSelf && !d.originModel.activeSelf && d.ice_guns[0].gameObject.activeSelf) n++;
                    bool beams = false;
                    foreach (var b in UnityEngine.Object.FindObjectsOfType<TopDown_Custom_DamageOnTouch>()) beams |= b.name.StartsWith("Drone_ice_beam") && b.DamageCaused == 15;
                    return n + (beams ? 1 : 0);
                },
                Expect = v => v + 3 },
            // critical + drone, Whipping: a chain runs from the elite drone to the player and cuts the enemy on it
            new Duo { Id = "ADU_116", First = Addon_type.Critical, Second = Addon_type.Drone,
                FirstLine = new[] { "ACR_051", "ACR_052", "ACR_054" }, SecondLine = new[] { "ADR_021", "ADR_022", "ADR_024" },
                Build = c =>
                {
                    AddonSupport.Critical(c); AddonDroneSupport.Drones(c); Add<Addon_Duo_Physical_Whipping>(c, "ADU_116", Addon_type.Critical, Addon_type.Drone);
                    var elite = c.GetComponentInChildren<Addon_drone_core_1_support_eliteDrone>(true).eliteDrone.GetComponent<EliteDrone>();
                    elite.chainLine = PlayerSupport.Child(elite.gameObject, "Chain").AddComponent<LineRenderer>();
                    elite.chainLine.enabled = false;
                    elite.chainHitLayer = LayerMask.GetMask("Enemies");
                    elite.ChainDuo = PlayerSupport.Child(elite.gameObject, "Chain_duo");
                    Am.axeHitParticlePooler = Pool("Axe_hit_particle");
                },
                Probe = () =>
                {
                    var elite = Am.addon_Drone_Core_1_Support_EliteDrone.eliteDrone;
                    if (chained == null) chained = PlayerSupport.Enemy(new Vector3(50, 50, 0), 100000).GetComponent<TopDown_custom_health>();
                    int wounds = chained.MaximumHealth - chained.CurrentHealth;
                    for (int i = 0; i < 20; i++) { chained.transform.position = (elite.transform.position + AddonSupport.Player.transform.position) / 2; UnityHost.Step(1); }
                    bool cut = chained.CurrentHealth < chained.MaximumHealth - wounds;
                    return (elite.GetComponent<EliteDrone>().chainLine.enabled ? 1 : 0) + (cut ? 1 : 0);
                },
                Expect = v => v + 2 },
            // drone + remote bomb, Barrage of Heroes: the reload no longer throws a sphere bomb; the elite drone's missiles carry bombs instead
            new Duo { Id = "ADU_096", First = Addon_type.RemoteBomb, Second = Addon_type.Drone,
                FirstLine = new[] { "ARE_011", "ARE_012", "ARE_014" }, SecondLine = new[] { "ADR_021", "ADR_022", "ADR_024" },
                Build = c =>
                {
                    AddonSupport.RemoteBomb(c); AddonDroneSupport.Drones(c); Add<Addon_Duo_physical_BarrageOfHero>(c, "ADU_096", Addon_type.RemoteBomb, Addon_type.Drone);
                    var missile = c.GetComponentInChildren<Addon_drone_core_1_support_eliteDrone>(true).eliteDrone.GetComponent<MMSimpleObjectPooler>().GameObjectToPool;
                    var bomb = UnityHost.Prefab("Barrage_bomb");
                    bomb.SetActive(false);
                    bomb.transform.SetParent(missile.transform);
                    missile.GetComponent<EliteDrone_HomingMissile>().barrageBomb = bomb;
                },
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
            // bolt + drone, Maverick: the maverick drone sets off and, once charged, strikes the enemies round it with lightning
            new Duo { Id = "ADU_166", First = Addon_type.Bolt, Second = Addon_type.Drone,
                FirstLine = new[] { "ABO_041", "ABO_042", "ABO_044" }, SecondLine = new[] { "ADR_041", "ADR_042", "ADR_044" },
                Build = c =>
                {
                    AddonSupport.Bolt(c); AddonMoreSupport.Drones(c);
                    var duo = Add<Addon_Duo_Call_Maverick>(c, "ADU_166", Addon_type.Bolt, Addon_type.Drone);
                    duo.maverick = AddonMoreSupport.Maverick(duo.gameObject);
                    duo.normalShotSpawnPos = duo.maverick.transform;
                    duo.thunderShootSearchingPoses = new[] { duo.maverick.transform };
                    duo.thunderShootSpawnPoses = new[] { duo.maverick.transform };
                    duo.thunderShootChargingParticle = new[] { PlayerSupport.Child(duo.maverick, "Charging") };
                    duo.shootParticles = new[] { PlayerSupport.Child(duo.maverick, "Shot") };
                    duo.thunderLayerMask = LayerMask.GetMask("Enemies");
                    Am.eliteDroneNormalBulletPooler = AddonSupport.Pool(Am.gameObject, "Maverick_bullets", AddonSupport.Projectile<TopDown_custom_projectile>("Maverick_bullet", 20));
                },
                Probe = () =>
                {
                    var duo = UnityEngine.Object.FindObjectOfType<Addon_Duo_Call_Maverick>();
                    if (chained == null) chained = PlayerSupport.Enemy(new Vector3(3, 3, 0), 100000).GetComponent<TopDown_custom_health>();
                    bool struck = false;
                    for (int i = 0; i < 240 && !struck; i++)
                    {
                        UnityHost.Step(1);
                        foreach (var b in UnityEngine.Object.FindObjectsOfType<LightningBolt2D>())
                            struck |= b.endPoint == chained.transform.position && Vector3.Distance(b.startPoint, duo.maverick.transform.position) < 1f;
                    }
                    return struck ? 1 : 0;
                },
                Expect = v => v + 1 },
            // poison + drone, Poison Scarab: three more intercepters per mothership
            new Duo { Id = "ADU_186", First = Addon_type.Poison, Second = Addon_type.Drone,
                FirstLine = new[] { "APO_051", "APO_052", "APO_054" }, SecondLine = new[] { "ADR_041", "ADR_042", "ADR_044" },
                Build = c => { AddonSupport.Poison(c); AddonMoreSupport.Drones(c); Add<Addon_Duo_Call_PoisonInterCepter>(c, "ADU_186", Addon_type.Poison, Addon_type.Drone); },
                Probe = () => Am.addon_Drone_Core_2_MotherShip.initial_spawn_amounts, Expect = v => v + 3 },
        };
    }

    [Fact]
    public void Each_duo_unlocks_once_both_element_lines_reach_level_4_and_does_its_combined_effect()
    {
        foreach (var duo in Duos())
        {
            AddonSupport.World(duo.Build, duo.Player);
            if (duo.Second == Addon_type.Drone) AddonDroneSupport.Unfill();
            UnityHost.Step(2);
            AddonSupport.Foe(new Vector3(1, 0, 0));
            var first = AddonMoreSupport.Available(duo.First);
            var second = AddonMoreSupport.Available(duo.Second);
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
}
