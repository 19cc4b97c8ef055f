/*
 * Tweens this object in a straight line toward a target point. When the move ends, it spawns an
 * end particle from the named pool under Global_pools if one was found, then deactivates itself.
 */
using DG.Tweening;
using MoreMountains.Tools;
using UnityEngine;

public class SimpleRush : MonoBehaviour
{
    public string end_particle_pool_name;
    
    private MMSimpleObjectPooler particle_pool;

    private void Awake()
    {
        if (end_particle_pool_name != null)
        {
            particle_pool = GameObject.Find("Global_pools").transform.Find(end_particle_pool_name).GetComponent<MMSimpleObjectPooler>();
        }
    }

    public void Rusing(Vector3 target, float time, float distance)
    {
        Vector3 dir = (target - transform.position).normalized;
        // The object always travels distance along the target direction, whatever the target's
        // real range; time is the tween duration, with a fast start that eases out.
        Vector3 dest = transform.position + (dir * distance);
        transform.DOMove(dest, time).SetEase(Ease.OutCubic).OnComplete(() =>
        {
            if (particle_pool != null)
            {
                GameObject particle = particle_pool.GetPooledGameObject();
                particle.transform.position = transform.position;
                particle.SetActive(true);
            }
            
            gameObject.SetActive(false);
        }); ;
    }
}
