/*
 * Fires a ring of pooled projectiles from this object's position. Awake finds the pool by
 * bulletPoolName under the "Global_pools" object. Each OnDisable after the first resets the scale
 * and calls Spread, which fires spread_count projectiles, each turned angle degrees from the last,
 * starting straight up. The defaults, 5 shots 72 degrees apart, cover a full circle.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using MoreMountains.Feedbacks;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using UnityEngine;

public class Spread_on_destroy : MonoBehaviour
{
    MMSimpleObjectPooler spread_pool;
    public string bulletPoolName;
    public int spread_count = 5;
    public float angle = 72f;
    
    private WaitForSeconds spread_wfs;
    private Vector3 originScale;
    public float scaleTime = 0.2f;
    private WaitForSeconds scaleWfs;
    /// <summary>
    /// The first OnDisable only sets this flag, so no ring fires then.
    /// </summary>
    private bool first_created = false;

    private void Awake()
    {
        spread_pool = GameObject.Find("Global_pools").transform.Find(bulletPoolName).GetComponent<MMSimpleObjectPooler>();
        originScale = transform.localScale;
        scaleWfs = new WaitForSeconds(scaleTime);
        spread_wfs = new WaitForSeconds(2.2f);
    }
    private void OnEnable()
    {
    }

    /// <summary>
    /// While active, plays a 2 s shake tween and switches between 1.5 times and the original scale,
    /// each for scaleTime.
    /// </summary>
    private IEnumerator SpreadBullet()
    {
        while (gameObject.activeInHierarchy)
        {
            transform.DOShakeScale(2f, 1.5f);
            transform.localScale *= 1.5f;
            yield return scaleWfs;
            transform.localScale = originScale;
            yield return scaleWfs;
        }
    }

    protected virtual void OnDisable()
    {
        transform.localScale = originScale;

        if (first_created)
        {
            Spread();
        }
        first_created = true;
    }

    /// <summary>
    /// Fires a ring after a 2.2 s wait.
    /// </summary>
    IEnumerator Spread_bullet()
    {
        yield return spread_wfs;
        Spread();
    }

    protected virtual void Spread()
    {
        Vector2 spread_dir = Vector2.up;
        // With no pool found, no projectiles fire.
        if (spread_pool == null)
        {
            return;
        }
            
        for (int i = 0; i < spread_count; i++)
        {
            GameObject spread_bullet = spread_pool.GetPooledGameObject();
            Projectile spread_pj = spread_bullet.GetComponent<Projectile>();
            spread_bullet.transform.position = transform.position;
            spread_pj.SetDirection(spread_dir, Quaternion.identity, true);
            spread_bullet.SetActive(true);
            // Turns the next shot's direction by angle degrees about the z axis.
            spread_dir = Quaternion.AngleAxis(angle, Vector3.forward) * spread_dir;
        }
    }
}
