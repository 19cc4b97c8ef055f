/*
 * While enabled with a pooler assigned, this weapon keeps spawning projectiles at random points
 * within radius of itself. Each round fires shootAmountsPerShot projectiles and then waits half a
 * second. One cycle is projectileAmounts rounds, and cycles repeat until the object goes inactive
 * or is disabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RandomCircleCustomWeapon : Custom_weapon
{
    #region Variables

    public int projectileAmounts = 5;
    public int shootAmountsPerShot = 1;
    public int RandomCircleWeaponDamage;
    public float radius;
    WaitForSeconds shootWfs = new WaitForSeconds(.5f);

    #endregion

    #region Function

    private void Awake()
    {
        
    }
    private void OnEnable()
    {
        if (Custom_weapon_ObjectPooler)
            StartCoroutine(SpawnThunderStorm());
    }

    private void OnDisable()
    {
        StopAllCoroutines();
    }
    public IEnumerator SpawnThunderStorm()
    {
        while (gameObject.activeInHierarchy)
        {
            // A count of zero or less ends the coroutine. Otherwise the for loops would run empty
            // and the while loop would spin without ever yielding.
            if (projectileAmounts <= 0)
                yield break;

            for(int i = 0; i < projectileAmounts; i++)
            {
                for (int j = 0; j < shootAmountsPerShot; j++)
                {
                    // 반경 내 무작위 위치에 번개를 스폰시킨다.
                    Vector3 pos = CombatFomulas.Get_random_pos_nearby_transform(Random.Range(0, radius), this.transform.position);

                    GameObject projectile = SpawnProjectile(RandomCircleWeaponDamage, pos, 1, 1, true);
                    projectile.transform.position = pos;
                    projectile.SetActive(true);
                }

                yield return shootWfs;
            }            
        }
    }
    #endregion

}
