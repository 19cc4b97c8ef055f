/*
 * Affix that fires a projectile weapon once per activation or, in gatling mode, fires a short
 * burst spaced by a cached wait. Init finds the Affixes_Manager on a parent when none is set and
 * gives the weapon the manager's target, this transform, the projectile speed and the pool name.
 */
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;

using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class Affixes_Shooting_Cobra : Monster_Affixes
{

    [MMInspectorGroup("ProjectileWeapon", true, 22)]
    public Custom_projectile_weapon cobra_weapon;
    public bool is_gatling = false;
    [MMInspectorGroup("Affixes Options", true, 22)]
    public string projectile_pool_name;
    public float projectile_speed;
    WaitForSeconds cobra_wfs;

    public float cobra_bullet_term = 0.1f;
    public int cobra_bullet_num = 3;




    public override void Init()
    {
        if (null == _affixes_manager)
        {
            _affixes_manager = GetComponentInParent<Affixes_Manager>();
        }


        cobra_weapon.Setting_Weapon_Options(_affixes_manager.TargetTransform, transform, projectile_speed, projectile_pool_name, false);
        // Built once and reused by every burst, so a new cobra_bullet_term only takes effect after
        // Init runs again.
        cobra_wfs = new WaitForSeconds(cobra_bullet_term);
    }

    public override void Affixes_Active()
    {
        if (is_gatling)
        {
            StartCoroutine(Cobra_shoot());
        }
        else
        {
            cobra_weapon.WeaponUse();
        }
    }

    System.Collections.IEnumerator Cobra_shoot()
    {
        // Example: 3 bullets with a term of 0.1 fire at 0, 0.1 and 0.2 seconds.
        for (int i = 0; i < cobra_bullet_num; i++)
        {
            cobra_weapon.WeaponUse();
            yield return cobra_wfs;
        }
    }


}
