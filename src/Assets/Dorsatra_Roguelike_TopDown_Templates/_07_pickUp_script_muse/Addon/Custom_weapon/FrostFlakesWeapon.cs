/*
 * Fires rings of frost flake projectiles from a Custom_weapon on the same object whenever it is
 * re-enabled, skipping the first enable after creation. OnEnable picks the summon or normal flake
 * pooler from Addon_manager, applies the frozen duo addon's flake damage, initializes the weapon
 * and then chooses a firing mode. Endless rings take precedence, then one instant ring when
 * ShootByTerm is false, otherwise rings timed by duration. Each ring turns the weapon by 360
 * divided by flakeAmounts per shot, and OnDisable resets the weapon's rotation for the next use.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MoreMountains.Feedbacks;
using MoreMountains.Tools;
using Dorsatra.Roguelike.TopDown_Custom;

public class FrostFlakesWeapon : MonoBehaviour
{
    /// <summary>
    /// Private and so never set in the inspector; found with GetComponent on the first setup
    /// enable.
    /// </summary>
    Custom_weapon flakeShootWeapon;
    public bool ShootByTerm;
    public float term = 0.15f;
    public float icicleTerm = 0.03f;
    public float duration;

    public bool infiniteShoot;

    public int flakeAmounts = 12;
    public int flakeDamage = 30;

    WaitForSeconds shootTermWfs;
    WaitForSeconds icicleTermWfs;

    public MMFeedbacks shootParticleFeedback;
    
    public bool is_sumon_flake;

    public bool first_created;

    void Awake()
    {
        shootTermWfs = new WaitForSeconds(term);
        icicleTermWfs = new WaitForSeconds(icicleTerm);
    }

    void OnEnable()
    {
        // The first enable after creation only sets the flag, so nothing fires then.
        if (!first_created)
        {
            first_created = true;
            return;
        }

        if (flakeShootWeapon == null)
        {
            flakeShootWeapon = GetComponent<Custom_weapon>();
        }

        // The pooler is chosen only while unassigned, so is_sumon_flake must be set before the
        // first setup enable to take effect.
        if (flakeShootWeapon.Custom_weapon_ObjectPooler == null)
        {
            if (is_sumon_flake)
            {
                flakeShootWeapon.Custom_weapon_ObjectPooler = Addon_manager.instance.flakeSummonProjectilePooler;
            }
            else
            {
                flakeShootWeapon.Custom_weapon_ObjectPooler = Addon_manager.instance.flakeProjectilePooler;
            }
        }

        if (TopDown_custom_myCharacter.instance == null)
        {
            return;
        }

        if (TopDown_custom_myCharacter.character_status_base == null)
        {
            TopDown_custom_myCharacter.instance.Set_character();
        }
        
        // Overwrites flakeDamage on the component itself, so the addon value stays after the addon
        // is gone.
        if (Addon_manager.instance.addon_Duo_Physical_Frozen)
        {
            flakeDamage = Addon_manager.instance.addon_Duo_Physical_Frozen.frozenBombFlakeDamage;
        }

        if(flakeShootWeapon)
        {
            if (TopDown_custom_myCharacter.instance)
            {
                flakeShootWeapon.Initialization();
            }

            // Nothing fires without a pooler. With a pooler, infiniteShoot wins over ShootByTerm.
            if (flakeShootWeapon.Custom_weapon_ObjectPooler)
            {
                if (infiniteShoot)
                {
                    StartCoroutine(ShootFlakesUntilDestroy());
                }
                else if (ShootByTerm == false)
                {
                    ShootFlakes();

                }
                else
                {
                    StartCoroutine(ShootFlakesByTerm());
                }
            }
        }
    }

    public void ShootFlakes()
    {
        // Example: 12 flakes give 30 degree turns, 360 degrees over the whole ring, all spawned
        // from this position in one frame. With 0 flakes nothing spawns.
        float angle = 360f / flakeAmounts;

        for(int i = 0; i < flakeAmounts; i++)
        {
            flakeShootWeapon.transform.Rotate(new Vector3(0, 0, angle));
            flakeShootWeapon.SpawnProjectile(flakeDamage, transform.position, 1, 1, true);
        }
    }

    public IEnumerator ShootFlakesByTerm()
    {
        float timer = 0;
        // timer grows by icicleTerm per flake and is tested only between rings, so a started ring
        // always finishes. Example: 12 flakes at 0.03 with a duration of 1 give about three rings.
        while (timer <= duration)
        {
            // Resetting each ring stops the rotation from piling up across rings.
            flakeShootWeapon.transform.rotation = Quaternion.identity;

            shootParticleFeedback?.PlayFeedbacks();
            float angle = 360f / flakeAmounts;
            for (int i = 0; i < flakeAmounts; i++)
            {
                // Each flake spawns 5 units out from this transform at angle times i degrees.
                Vector3 pos = CombatFomulas.CircleDegreePos(transform, angle * i, 5.0f);

                flakeShootWeapon.transform.Rotate(new Vector3(0, 0, angle));
                flakeShootWeapon.SpawnProjectile(flakeDamage, pos, 1, 1, true);

                timer += icicleTerm;
                yield return icicleTermWfs;
            }
        }
    }

    void OnDisable()
    {
        // Clears the rotation built up by the loops so the next enable starts from identity.
        if (flakeShootWeapon)
        {
            flakeShootWeapon.transform.rotation = Quaternion.identity;
        }
    }

    public IEnumerator ShootFlakesUntilDestroy()
    {
        float angle = 360f / flakeAmounts;

        float rotateAngle = angle;

        // Tested only after a full ring, so disabling the component ends the loop at the next ring
        // boundary.
        while (enabled)
        {
            flakeShootWeapon.transform.rotation = Quaternion.identity;

            shootParticleFeedback?.PlayFeedbacks();
            for (int i = 0; i < flakeAmounts; i++)
            {
                Vector3 pos = CombatFomulas.CircleDegreePos(transform, angle * i, 5.0f);
                flakeShootWeapon.transform.Rotate(new Vector3(0, 0, rotateAngle));
                flakeShootWeapon.SpawnProjectile(flakeDamage, pos, 1, 1, true);
                yield return icicleTermWfs;
            }
        }

    }

   



}
