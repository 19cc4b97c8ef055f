/*
 * Duo addon that turns every copy drone into an ice drone and fires all their ice guns on a
 * repeating tick. Activation swaps each drone's model, then initializes and enables its guns with
 * the manager's ice-beam pooler. It sets the drone orbit range to 12 and starts ShootIce. The tick
 * interval is rescaled from its base value through the cooldown formula whenever addon values are
 * set. The coroutine keeps firing while addon_activated stays true.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using System.Collections;
using UnityEngine;

public class Addon_Duo_Physical_FrostDrone : Addon_base
{
    public int iceBeamDamage = 15;
    public float iceBeamTick = 0.33f;

    /// <summary>
    /// Base tick captured in Awake, so cooldown scaling always starts from the inspector value
    /// rather than from an already scaled one.
    /// </summary>
    float initialIceBeamTick;
    /// <summary>
    /// Cached wait reused by every tick; it holds a fixed duration, so it is rebuilt whenever
    /// iceBeamTick changes.
    /// </summary>
    WaitForSeconds iceTickWfs;
    private void Awake()
    {
        initialIceBeamTick = iceBeamTick;
        iceTickWfs = new WaitForSeconds(iceBeamTick);
    }
    public override void Setting_addon_values()
    {
        base.Setting_addon_values();

        // Scaling from initialIceBeamTick keeps repeated calls from compounding, and the cached
        // wait is rebuilt to match the new tick.
        iceBeamTick = CombatFomulas.Get_Cooldown_time(initialIceBeamTick);
        iceTickWfs = new WaitForSeconds(iceBeamTick);
    }
    public override void Activate(TopDown_custom_myCharacter player)
    {
        base.Activate(player);
        Set_Drone_IceBeam_weapons();
    }

    public void Set_Drone_IceBeam_weapons()
    {
        var allDrones = Addon_manager.instance.addon_Drone_Core_1_CopyDrone.allCopyDrones;
        for (int i = 0; i < allDrones.Count; i++)
        {
            // Show the ice model in place of the drone's original model.
            allDrones[i].IceModel.SetActive(true);
            allDrones[i].originModel.SetActive(false);
            for (int j = 0; j < allDrones[i].ice_guns.Length; j++)
            {
                allDrones[i].ice_guns[j].Initialization();
                // Each gun gets the shared ice-beam pooler after Initialization and before it is
                // enabled.
                allDrones[i].ice_guns[j].Custom_weapon_ObjectPooler = Addon_manager.instance.droneIceBeamProjectilePooler;
                allDrones[i].ice_guns[j].gameObject.SetActive(true);
            }

            for (int j = 0; j < allDrones[i].ice_gunsParticles.Length; j++)
            {
                allDrones[i].ice_gunsParticles[j].SetActive(true);
            }

        }
        Addon_manager.instance.addon_Drone_Core_1_CopyDrone.orbitRange = 12;

        // The coroutine runs up to its first yield immediately, so the first volley fires on this
        // same frame.
        StartCoroutine(ShootIce());
    }

    public IEnumerator ShootIce()
    {
        // Checked once per tick, so firing stops within one interval after addon_activated turns
        // false.
        while (addon_activated)
        {
            // The drone list is re-read every tick, so drones added after activation are included
            // too.
            var allDrones = Addon_manager.instance.addon_Drone_Core_1_CopyDrone.allCopyDrones;
            for (int i = 0; i < allDrones.Count; i++)
            {
                for (int j = 0; j < allDrones[i].ice_guns.Length; j++)
                {
                    allDrones[i].ice_guns[j].SpawnProjectile(iceBeamDamage,
                        allDrones[i].ice_guns[j]._projectileSpawnTransform.position,
                        1, 1, true);
                }
            }

            // With the unscaled default of 0.33 seconds, this gives about three volleys per
            // second.
            yield return iceTickWfs;
        }
    }
    public override void Deactive(TopDown_custom_myCharacter player)
    {
        base.Deactive(player);
    }

    public override void Activate_level_1_button()
    {
        Addon_manager.instance.addon_Duo_Physical_FrostDrone = this;
        base.Activate_level_1_button();
    }
}
