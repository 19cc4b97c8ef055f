/*
 * Sub laser turret. ShootLaser enables one laser variant chosen from the laser weapon's core flags
 * and restarts the head spin. OffLaser and OnDisable hide all four variants.
 */
using System.Collections;
using System.Collections.Generic;
using Dorsatra.Roguelike.TopDown_Custom;
using UnityEngine;

public class SubLaserShooter : MonoBehaviour
{
    public Weapon_laser laserScript;

    public GameObject LaserHead;
    public GameObject fireLaser;
    public GameObject iceLaser;
    public GameObject elementalLaser;

    public GameObject pointLaser;
 

    public float headRotateSpeed = 10f;
    private Coroutine headSpinRoutine;
    
    

    void OnEnable()
    {

    }
    void OnDisable()
    {
        fireLaser.SetActive(false);
        iceLaser.SetActive(false);
        elementalLaser.SetActive(false);

        pointLaser.SetActive(false);
    }
    public void ShootLaser()
    {
        // With no laserScript no laser is shown, but the head still starts spinning below.
        if (laserScript != null)
        {
            // Flags are checked in the order 2_2, 2_3, 2_1, so if several are set the first match
            // wins. The point laser is used when none are set.
            if (laserScript.is_laser_core_2_2)
            {
                fireLaser.SetActive(true);
            }
            else if (laserScript.is_laser_core_2_3)
            {
                iceLaser.SetActive(true);
            }
            else if (laserScript.is_laser_core_2_1)
            {
                elementalLaser.SetActive(true);
            }
            else
            {
                pointLaser.SetActive(true);
            }
        }
        

        if (headSpinRoutine != null)
        {
            StopCoroutine(headSpinRoutine);
        }
        headSpinRoutine = StartCoroutine(HeadSpin());
    }

    public void OffLaser()
    {
        fireLaser.SetActive(false);
        iceLaser.SetActive(false);
        elementalLaser.SetActive(false);
        pointLaser.SetActive(false);
    }
    public IEnumerator HeadSpin()
    {
        // A random int from -30 to 29, drawn once per shot, fixes both the spin direction and its
        // speed. For example, 20 with headRotateSpeed 10 turns the head 200 degrees per second.
        var randomValue = Random.Range(-30, 30);
        while (gameObject.activeInHierarchy)
        {
            
            
            LaserHead.transform.Rotate(0, 0 , randomValue * headRotateSpeed * Time.deltaTime);
            yield return null;
        }
    }
}
