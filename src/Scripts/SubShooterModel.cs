/*
 * Forwards Shoot and OffShoot to the linked SubLaserShooter, so the model object can start and
 * stop the lasers.
 */
using UnityEngine;

public class SubShooterModel : MonoBehaviour
{
    public SubLaserShooter subLaserShooter;
    
    public void Shoot()
    {
        subLaserShooter.ShootLaser();
    }

    public void OffShoot()
    {
        subLaserShooter.OffLaser();
    }
}
