/*
 * On enable, the weapon takes the copy rocket pooler from Addon_manager and loops volleys. Each
 * volley fires copyRocketShotNum rockets, alternating between two spawn points and their
 * feedbacks, with a short wait between shots and a longer wait between volleys. Shot count, damage
 * and both waits are read from the legend drone addon on every pass.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MoreMountains.Feedbacks;

public class RocketLauncherCopyWeapon : Custom_weapon
{
    /// <summary>
    /// Kept across volleys, so an odd shot count makes the next volley start from the other side:
    /// with 3 shots the order is 0, 1, 0, then 1, 0, 1.
    /// </summary>
    public bool shootLeft = false;

    /// <summary>
    /// Indices 0 and 1 are used, so this array and shootFeedbacks need at least two entries.
    /// </summary>
    public Transform[] spawnTransform;
    public MMFeedbacks[] shootFeedbacks;

    private void OnEnable()
    {
        Custom_weapon_ObjectPooler = Addon_manager.instance.copyRocketPooler;
        StartCoroutine(ShootRocketLauncherWeapon());
    }

    public IEnumerator ShootRocketLauncherWeapon()
    {
        while (this.gameObject.activeInHierarchy)
        {
            for (int x = 0; x < Addon_manager.instance.addon_drone_core_1_legend.copyRocketShotNum; x++)
            {
                if (shootLeft == false)
                {
                    shootFeedbacks[0].PlayFeedbacks();
                    var projectile = SpawnProjectile(Addon_manager.instance.addon_drone_core_1_legend.copyRocketDamage, spawnTransform[0].position, 1, 1, true);
                    // The rocket is placed at the spawn point again after SpawnProjectile returns.
                    projectile.transform.position = spawnTransform[0].transform.position;
                    shootLeft = true;
                }
                else
                {
                    shootFeedbacks[1].PlayFeedbacks();
                    var projectile = SpawnProjectile(Addon_manager.instance.addon_drone_core_1_legend.copyRocketDamage, spawnTransform[1].position, 1, 1, true);
                    projectile.transform.position = spawnTransform[1].transform.position;
                    shootLeft = false;
                }

                yield return Addon_manager.instance.addon_drone_core_1_legend.copyRocketShootTermWfs;
            }

            yield return Addon_manager.instance.addon_drone_core_1_legend.copyRocketShootRoutineWfs;
        }

    }
}
