/*
 * Copy drone that fires its Bezier weapon immediately on enable and then every three seconds while
 * the component stays enabled. It skips a shot when the weapon or its projectile pooler is
 * missing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SCCopyDrone : CopyDrone
{
    Bezier_projectile_weapon bezier_weapon;

    float shootTerm = 3;
    WaitForSeconds shootWfs;

    private void Awake()
    {
        bezier_weapon = GetComponent<Bezier_projectile_weapon>(); 
        
        shootWfs = new WaitForSeconds(shootTerm);
    }

    private void OnEnable()
    {
        StartCoroutine(Bezier());
    }

    IEnumerator Bezier()
    {
        while (enabled)
        {
            if (bezier_weapon != null && bezier_weapon.projectile_objectPooler != null)
            {
                bezier_weapon.StartBezier();
            }
            yield return shootWfs;
        }

    }
}
