/*
 * Emits a timed series of explosion projectiles from a pool once enabled. Each of the
 * explosion_count steps takes a pooled object, gives it explosion_damage, places it, activates it
 * and waits create_interval_time. After the last step the creator deactivates itself. Init must
 * run before enabling, because OnEnable starts the series immediately.
 */
using System.Collections;
using System.Collections.Generic;
using MoreMountains.Tools;
using UnityEngine;


public class Explosion_Projectile_Creator : MonoBehaviour
{
    public float explosion_start_interval_time;
    public int explosion_count;
    public MMSimpleObjectPooler object_pool;

    public int explosion_damage;

    public float create_interval_time;

    public void Init(int damage,float explosion_interval, float create_interval_time, int count)
    {
        explosion_count = count;
        explosion_damage = damage;
        explosion_start_interval_time = explosion_interval;
        this.create_interval_time = create_interval_time;
    }

    private void OnEnable()
    {
        StartCoroutine(Start_Create_Projectile());
    }

    private IEnumerator Start_Create_Projectile()
    {
        for (int i = 0; i < explosion_count; i++)
        {
            // A null from the pool ends the series early and leaves the creator active.
            GameObject nextGameObject = object_pool.GetPooledGameObject();

            // mandatory checks
            if (nextGameObject == null) { yield break; }
            if (nextGameObject.GetComponent<MMPoolableObject>() == null)
            {
                throw new System.Exception(gameObject.name + " is trying to spawn objects that don't have a PoolableObject component.");
            }

            nextGameObject.GetComponent<Slash_Boomb_Projectile>().Init(explosion_damage);

            // A point off the current PolyNav2D map is moved to the nearest edge point. With a
            // count of 3 and a 0.5 s interval, spawns happen at 0, 0.5 and 1.0 s, and the creator
            // turns off at 1.5 s.
            if (false == PolyNav.PolyNav2D.current.PointIsValid(transform.position))
            {
                nextGameObject.gameObject.transform.position = PolyNav.PolyNav2D.current.GetCloserEdgePoint(transform.position);
            }
            else
            {
                nextGameObject.gameObject.transform.position = transform.position;
            }
            nextGameObject.gameObject.SetActive(true);

            yield return new WaitForSeconds(create_interval_time);
        }

        gameObject.SetActive(false);
    }
}
