/*
 * A projectile weapon that, once started, calls WeaponUse on itself every half second for as long
 * as its GameObject stays active in the hierarchy.
 */
using System.Collections;
using System.Collections.Generic;
using Dorsatra.Roguelike.TopDown_Custom;
using UnityEngine;
public class Free_custom_projectile_weapon : TopDown_Custom_ProjectileWeapon
{
    protected override void Start()
    {
        base.Start();
        StartCoroutine(Test_shoot());
    }

    IEnumerator Test_shoot()
    {
        while (gameObject.activeInHierarchy)
        {
            WeaponUse();
            yield return new WaitForSeconds(0.5f);
        }
    }

    public override void WeaponUse()
    {
        base.WeaponUse();
    }
}
