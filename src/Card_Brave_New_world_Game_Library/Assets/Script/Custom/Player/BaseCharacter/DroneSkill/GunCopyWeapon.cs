/*
 * Drone weapon that fires copies of the player's main gun from the copy-gun bullet pool, in a loop
 * that starts on enable and runs while the object is active.
 */
using System.Collections;
using System.Collections.Generic;
using MoreMountains.Feedbacks;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.InventoryEngine;
using MoreMountains.Tools;
using UnityEngine;
public class GunCopyWeapon : Custom_weapon
{
    public MMFeedbacks shootFeedback;

    private void OnEnable()
    {
        Custom_weapon_ObjectPooler = Addon_manager.instance.copyGunBulletPooler;
        StartCoroutine(ShootGunCopyWeapon());
    }

    public IEnumerator ShootGunCopyWeapon()
    {
        float copyGunDamage = 0;

        var plainGun = TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon as Weapon_gun;
        // Damage is fixed when the loop starts: gun_damage 40 with copyDamagePercentage 50 gives
        // 20, rounded at spawn.
        copyGunDamage = plainGun.gun_damage * (Addon_manager.instance.addon_drone_core_1_legend.copyDamagePercentage * 0.01f);
        while (gameObject.activeInHierarchy)
        {
            // Burst mode fires BurstLength volleys BurstTimeBetweenShots apart, otherwise one
            // volley followed by a 1 s wait. Each volley spawns copyBulletPerShot bullets, and
            // copyBulletWfs passes after each round.
            int remainingShots = UseBurstMode ? BurstLength : 1;
            float interval = UseBurstMode ? BurstTimeBetweenShots : 1f;

            while (remainingShots > 0)
            {
                shootFeedback?.PlayFeedbacks();
                // 生成實際投射物
                for (int i = 0; i < Addon_manager.instance.addon_drone_core_1_legend.copyBulletPerShot; i++)
                {
                    SpawnProjectile(Mathf.RoundToInt(copyGunDamage), _projectileSpawnTransform.position);
                }

                remainingShots--;
                yield return MMCoroutine.WaitFor(interval);
            }

            yield return Addon_manager.instance.addon_drone_core_1_legend.copyBulletWfs;
        }
    }
}
