/*
 * While active, the laser alternates between firing for laserShootTime seconds, counted from frame
 * deltas, and pausing for laserWaitTermTime. LaserObject is switched on during each burst and off
 * during each pause.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LaserCopyWeapon : Custom_weapon
{
    public Hovl_Laser LaserScript;
    public GameObject LaserObject;
    public GameObject FirePoint;
    public float laserShootTime = 3.0f;
    public float laserWaitTermTime = 1.5f;

    private float laserTimer;
    WaitForSeconds waitTermWfs;

    private void Awake()
    {
        // Cached once, so later changes to laserWaitTermTime are not picked up.
        waitTermWfs = new WaitForSeconds(laserWaitTermTime);
    }

    private void OnEnable()
    {
        StartCoroutine(LaserShoot());
    }

    IEnumerator LaserShoot()
    {
        while (this.gameObject.activeInHierarchy)
        {
            LaserObject.SetActive(false);

            // With the defaults, this gives about 3 seconds of firing, then a 1.5 second pause.
            while (laserTimer <= laserShootTime)
            {
                ShootLaser();
                laserTimer += Time.deltaTime;
                yield return null;
            }

            LaserObject.SetActive(false);
            laserTimer = 0;
            yield return waitTermWfs;
        }
    }

    void ShootLaser()
    {
        if (LaserScript.laserWeaponScript == null)
        {
            LaserScript.initialiazation();
        }

        // LaserScript.ShootLaser runs only while the object is inactive, which is the first frame
        // of each burst.
        if(!LaserObject.activeInHierarchy)
        {
            LaserScript.ShootLaser();
        }

        LaserObject.SetActive(true);
    }
}
