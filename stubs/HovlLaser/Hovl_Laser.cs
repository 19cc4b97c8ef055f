// Stand-in for the Hovl Studio laser script as the game edited it, written from the game's calls (not the vendor's code): nothing is drawn; shots and settings are kept.
using UnityEngine;

public class Hovl_Laser : MonoBehaviour
{
    public MonoBehaviour laserWeaponScript;
    public float attackCooltime = 0.1f;
    public int customDamage;
    public float MaxLength = 10f;
    public bool isShooting;
    public int shootCount;
    public int initialisationCount;

    public void initialiazation() { initialisationCount++; }

    public void ShootLaser()
    {
        isShooting = true;
        shootCount++;
        gameObject.SetActive(true);
    }

    public void DisablePrepare() { isShooting = false; }
}
