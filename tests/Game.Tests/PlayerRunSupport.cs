using System;
using System.Linq;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.TopDownEngine;
using UnityEngine;

// The player and weapon tests' steps on the example's Parasol run (no waves): enter with a saved weapon, place an enemy, press.
static class PlayerRun
{
    public static TopDown_custom_myCharacter Player { get { return TopDown_custom_myCharacter.instance; } }
    public static Addon_manager Addons { get { return Addon_manager.instance; } }

    // The run entered with the weapon the lobby saved ("Gauntlet", "Sword", "Dual Sword", "Rocket", "Laser", "Hammer"),
    // once the player's start freeze is over, the player set at the origin; returns the equipped weapon.
    public static T Enter<T>(string weapon = "Gauntlet", Action data = null) where T : Weapon
    {
        // The weapon is saved inside the run's data hook, so it is written while the run is being
        // entered rather than after a weapon is already equipped.
        TestWorld.Run(data: () => { ES3.Save("Equip_weapon", weapon); data?.Invoke(); });
        // The player stays out of Normal while the start freeze lasts, and presses before then
        // would not count; the wait gives up after 5 seconds.
        UnityHost.RunUntil(() => Player.ConditionState.CurrentState == CharacterStates.CharacterConditions.Normal, 5f);
        // Enemies are placed at fixed offsets from the origin, so the player must stand there.
        Player.transform.position = Vector3.zero;
        // One frame lets the new position take effect before the weapon is read.
        UnityHost.Step(1);
        return Weapon<T>();
    }

    public static T Weapon<T>() where T : Weapon { return (T)Player.character_handle_weapon_script.CurrentWeapon; }

    // One of the run's slimes (or the named enemy of the map's label) placed at a spot and held there (brain and agent off, no
    // knockback), with the given health.
    public static TopDown_custom_health Enemy(Vector3 at, int hp = 10000, string name = "Normal_slime")
    {
        // Loads every prefab under the "Parasol" label and takes the first with that name; First
        // throws if the map has none by that name.
        var prefab = UnityEngine.AddressableAssets.Addressables.LoadAssetsAsync<GameObject>("Parasol", null).Result.First(g => g.name == name);
        var e = UnityEngine.Object.Instantiate(prefab, at, Quaternion.identity);
        e.GetComponent<MoreMountains.Tools.AIBrain>().enabled = false;
        e.GetComponent<Dorsatra.Roguelike.PolyNavAgent_with_TopDownEngine>().enabled = false;
        var h = e.GetComponent<TopDown_custom_health>();
        // All three values are set so the enemy starts full at hp, and knockback immunity keeps it
        // on its spot.
        h.MaximumHealth = hp; h.InitialHealth = hp; h.CurrentHealth = hp; h.ImmuneToKnockback = true;
        return h;
    }

    public static void Shoot(bool down) { UnityHost.SetButton("Player1_Shoot", down); }

    // Holds the trigger for a time, then lets go.
    public static void Hold(float seconds) { Shoot(true); UnityHost.Run(seconds); Shoot(false); }

    // Where the mouse must be for the aim to point at a world position (through the scene's main camera).
    public static void AimAt(Vector3 world) { UnityHost.SetMousePosition(Player.main_camera.WorldToScreenPoint(world)); }

    // As the upgrade connector does: the switch, then the Get_reward event that re-applies the stats.
    public static void Upgrade(Action toggle)
    {
        toggle();
        Roguelike_character_event.Trigger(Roguelike_character_event_type.Get_reward);
        // Two frames let the event's handlers re-apply the stats before the test reads them.
        UnityHost.Step(2);
    }

    public static void NoErrors()
    {
        // Each trace is cut where the reflection frames start and duplicates are dropped, so the
        // failure message lists each distinct exception once.
        var seen = UnityHost.Exceptions.Select(e => { var t = e.ToString(); int cut = t.IndexOf("   at System.Reflection"); return cut > 0 ? t.Substring(0, cut) : t; }).Distinct();
        Xunit.Assert.True(UnityHost.Exceptions.Count == 0, string.Join("\n", seen));
    }
}
