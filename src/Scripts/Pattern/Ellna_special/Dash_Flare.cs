/*
 * Fires pairs of projectiles at a fixed angle on either side of the dash direction. FlareStart
 * launches a coroutine that shoots ShootingCount pairs, ShootingIntervalTime seconds apart,
 * through flare_weapon.
 */
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using System.Collections;
using UnityEngine;

public class Dash_Flare : MMMonoBehaviour
{
    [MMInspectorGroup("직렬화", true, 50)]
    [SerializeField] public Custom_projectile_weapon flare_weapon;
    [SerializeField] public CharacterDash2D dash_component;


    [MMInspectorGroup("쏘는 옵션", true, 50)]
    [SerializeField] public float CorrectionAngle;
    [SerializeField] public float ShootingIntervalTime;
    [SerializeField] public int ShootingCount;
    [SerializeField] public Transform ShootingPosition;
    [SerializeField] public float ProjectileSpeed;

    public void FlareStart()
    {
        StartCoroutine(ShootingFlare());
    }

    IEnumerator ShootingFlare()
    {
        // The direction is read once, so the pair angles stay fixed even if the dash turns; only
        // the spawn position follows ShootingPosition each round.
        Vector3 dir = dash_component.DashDirection;
        float Angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;

        // For example, a dash toward (0,1) gives 90 degrees, and a CorrectionAngle of 15 shoots at
        // 75 and 105 degrees.
        float shootAngle1 = Angle - CorrectionAngle;
        float shootAngle2 = Angle + CorrectionAngle;

        for (int i = 0; i < ShootingCount; i++)
        {
            Vector2 shootDir1 = new Vector2(Mathf.Cos(shootAngle1 * Mathf.Deg2Rad), 
                Mathf.Sin(shootAngle1 * Mathf.Deg2Rad));
            Vector2 shootDir2 = new Vector2(Mathf.Cos(shootAngle2 * Mathf.Deg2Rad), 
                Mathf.Sin(shootAngle2 * Mathf.Deg2Rad));

            flare_weapon.SpawnProjectile_Set_Infos(ShootingPosition.position, 
                shootDir1, ProjectileSpeed);
            flare_weapon.SpawnProjectile_Set_Infos(ShootingPosition.position,
                shootDir2, ProjectileSpeed);

            yield return new WaitForSeconds(ShootingIntervalTime);
        }
    }
}
