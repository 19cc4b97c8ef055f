using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using UnityEngine;

// What the AddonMore tests add to the addon scene: the battle cruiser legend, the drone loop, the intercepters' launchers, copy drones, the maverick.
public static class AddonMoreSupport
{
    public static void Cruiser(GameObject collector)
    {
        Drones(collector);
        var legend = PlayerSupport.Child(collector, "Drone_legend_2").AddComponent<Addon_drone_core_2_legend>();
        var ship = PlayerSupport.Child(legend.gameObject, "Battle_cruiser");
        ship.SetActive(false);
        var weapon = ship.AddComponent<Custom_weapon>();
        weapon.Custom_weapon_ObjectPooler = AddonSupport.Pool(ship, "Barrage_pool", UnityHost.Prefab("Barrage_bomb", g =>
        {
            g.AddComponent<Custom_weapon>();
            var p = g.AddComponent<Custom_poolable_object>();
            p.is_timeBomb = true; p.LifeTime = 0.3f;
            g.AddComponent<BattleBarrageProjectile>();
        }));
        var cruiser = ship.AddComponent<BattleCruiser>();
        cruiser.barragePoses = new[] { PlayerSupport.Child(ship, "Left_hatch").transform, PlayerSupport.Child(ship, "Right_hatch").transform };
        ship.transform.position = new Vector3(-30, 25, 0);
        legend.battleCruiser = ship;
        AddonSupport.Addons.battleBarrageExplosionPooler = AddonSupport.Pool(AddonSupport.Addons.gameObject, "Barrage_blast_pool",
            AddonSupport.Projectile<MMPoolableObject>("Barrage_blast", 1, g => { g.AddComponent<MMPoolableObject>().LifeTime = 0.2f; g.GetComponent<CircleCollider2D>().radius = 2f; }));
        PlayerSupport.Child(collector, "Drone_loop").AddComponent<Addon_drone_loop>();
    }

    // AddonDroneSupport's drones, with the intercepter prefab's scarab launcher and poison floor launcher (the mothership's level 4
    // and the poison scarab duo arm the intercepters with them).
    public static void Drones(GameObject collector)
    {
        AddonDroneSupport.Drones(collector);
        var intercepter = collector.GetComponentInChildren<Addon_drone_core_2_motherShip>(true).intercepterPooler.GameObjectToPool.GetComponent<IntercepterDrone>();
        intercepter.scarabWeapon = Launcher(intercepter.gameObject, "Scarab_launcher");
        intercepter.poisonFloor = Launcher(intercepter.gameObject, "Poison_floor_launcher");
        AddonSupport.Addons.interCepterScarabExplosionPooler = AddonSupport.Pool(AddonSupport.Addons.gameObject, "Scarab_blast_pool", AddonSupport.Projectile<MMPoolableObject>("Scarab_blast", 1));
        AddonSupport.Addons.interCepterSmallPoisonFloorPooler = AddonSupport.Pool(AddonSupport.Addons.gameObject, "Small_poison_floor_pool", AddonSupport.Projectile<MMPoolableObject>("Small_poison_floor", 1));
    }

    static Custom_weapon Launcher(GameObject prefab, string name)
    {
        var launcher = UnityHost.Prefab(name, g => g.AddComponent<Custom_weapon>());
        launcher.transform.SetParent(prefab.transform);
        return launcher.GetComponent<Custom_weapon>();
    }

    // The copy drones (AddonSupport.Drone's daggers) as their prefab holds them: models, a copy gun and an ice gun, all put away.
    public static void CopyDrones(GameObject collector)
    {
        AddonSupport.Drone(collector);
        var copy = collector.GetComponentInChildren<Addon_drone_core_1_copyDrone>(true);
        foreach (var d in copy.Daggers)
        {
            var drone = d.AddComponent<CopyDrone>();
            drone.originModel = PlayerSupport.Child(d, "Origin_model");
            drone.IceModel = PlayerSupport.Child(d, "Ice_model");
            drone.IceModel.SetActive(false);
            drone.copyGuns = new[] { Hidden(d, "Copy_gun") };
            drone.ice_guns = new[] { Hidden(d, "Ice_gun") };
            drone.ice_guns[0]._projectileSpawnTransform = drone.ice_guns[0].transform;
            drone.ice_gunsParticles = new[] { PlayerSupport.Child(d, "Ice_gun_particle") };
            drone.ice_gunsParticles[0].SetActive(false);
            copy.allCopyDrones.Add(drone);
        }
    }

    static Custom_weapon Hidden(GameObject parent, string name)
    {
        var gun = PlayerSupport.Child(parent, name);
        gun.SetActive(false);
        return gun.AddComponent<Custom_weapon>();
    }

    // The maverick duo's drone: a flying body steered by SpaceshipAI, with its gun (active in the scene: the duo finds its gun
    // with GetComponentInChildren, which skips inactive objects).
    public static GameObject Maverick(GameObject parent)
    {
        var g = PlayerSupport.Child(parent, "Maverick");
        var acc = g.AddComponent<Acceleration>();
        acc.maxSpeed = 10f; acc.accelerationRate = 20f; acc.brakingRate = 20f;
        var ai = g.AddComponent<SpaceshipAI>();
        ai.acceleration = acc; ai.transform = g.transform; ai.weapons = new PrirovexGames.Weapon[0];
        ai.turningEase = new AnimationCurve(new Keyframe(0, 1), new Keyframe(1, 1));
        ai.minTurnAngle = 180f; ai.maxTurnAngle = 270f; ai.movingType = SpaceshipAI.MovingType.Stopped;
        g.AddComponent<Maverick>();
        PlayerSupport.Child(g, "Gun").AddComponent<Custom_weapon>();
        return g;
    }

    // The player prefab's battle positions: where the cruiser comes in and where it leaves.
    public static void BattlePositions(TopDown_custom_myCharacter player)
    {
        player.battleSpawnPos = PlayerSupport.Child(player.gameObject, "Battle_spawn").transform;
        player.battleSpawnPos.position = new Vector3(-30, 25, 0);
        player.battleEndPos = PlayerSupport.Child(player.gameObject, "Battle_end").transform;
        player.battleEndPos.position = new Vector3(-14, 25, 0);
    }

    // The element's list of addons the connector can offer now.
    public static System.Collections.Generic.List<string> Available(Addon_type type)
    {
        switch (type)
        {
            case Addon_type.Critical: return AddonSupport.Addons.addon_critical_available_id_list;
            case Addon_type.Bolt: return AddonSupport.Addons.addon_bolt_available_id_list;
            case Addon_type.Ice: return AddonSupport.Addons.addon_ice_available_id_list;
            case Addon_type.Poison: return AddonSupport.Addons.addon_poison_available_id_list;
            case Addon_type.RemoteBomb: return AddonSupport.Addons.addon_remoteBomb_available_id_list;
            default: return AddonSupport.Addons.addon_drone_available_id_list;
        }
    }

    // The legend draw (legend weight raised) until the element comes up, then the connector opened for it.
    public static void OpenLegend(Addon_type type)
    {
        CombatFomulas.Add_LegendUpgrade_popUpWeight(100f);
        while (AddonSupport.Addons.Select_addon_type() != type) { }
        AddonSupport.Open(type);
    }
}
