/*
 * Rains thunder projectiles on random points inside this object's circle collider while the
 * ThunderBlizzard duo add-on is present. On enable it switches to the add-on's thunder pooler and
 * starts a coroutine. Each round fires spawnAmounts shots 0.1 s apart, then waits the add-on's
 * timer. It stops when the object deactivates or the add-on disappears.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using System.Collections;
using UnityEngine;

public class ThunderBlizzard_customWeapon : Custom_weapon
{
    public CircleCollider2D circleCollider;
    private WaitForSeconds shoot_wfs = new WaitForSeconds(0.1f);

    private void Awake()
    {
        circleCollider = GetComponent<CircleCollider2D>();
    }

    private void OnEnable()
    {
        if (Addon_manager.instance && Addon_manager.instance.Addon_Duo_Call_ThunderBlizzard)
        {
            Custom_weapon_ObjectPooler = Addon_manager.instance.thunderStormBlizzard_thunderProjectilePooler;
            StartCoroutine(SpawnThunderStorm());
        }
    }

    public IEnumerator SpawnThunderStorm()
    {
        while (gameObject.activeInHierarchy)
        {
            if (!Addon_manager.instance.Addon_Duo_Call_ThunderBlizzard)
            {
                break;
            }

            for (int i = 0; i < Addon_manager.instance.Addon_Duo_Call_ThunderBlizzard.spawnAmounts; i++)
            {
                // The distance from the center is drawn uniformly between 0 and the collider's
                // radius.
                var random_pos = CombatFomulas.Get_random_pos_nearby_transform(Random.Range(0, circleCollider.radius), transform.position);
                SpawnProjectile(Addon_manager.instance.Addon_Duo_Call_ThunderBlizzard.thunderDamage, random_pos, 1, 1, true);
                // Cached WaitForSeconds, reused for every shot instead of being reallocated.
                yield return shoot_wfs;
            }

            yield return Addon_manager.instance.Addon_Duo_Call_ThunderBlizzard.thunderShotTimerWfs;
        }
    }
}
