/*
 * A hittable bomb's Health that, when killed, hides its shadow, plays its destroy feedbacks and
 * spawns a pooled explosion at its position. The explosion pool can be set in the inspector or
 * found by name under the scene's "Global_pools" object. The found pool is kept in the field, so
 * later enables skip the lookup. Everything happens before the base Kill runs.
 */
using UnityEngine;
using MoreMountains.Feedbacks;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;

public class SimpleHitableBomb_health : Health
{
    public GameObject Shadow;
    public MMFeedbacks destroyFeedbacks;
    public MMSimpleObjectPooler hitable_explosion_pooler;

    public int bombDamage;
    public string poolName;

    protected override void Awake()
    {
        base.Awake();
        if (hitable_explosion_pooler == null)
        {
            // Requires an object named "Global_pools" with a child named poolName; if either is
            // absent, the chain throws.
            hitable_explosion_pooler = GameObject.Find("Global_pools").transform.Find(poolName).GetComponent<MMSimpleObjectPooler>();
        }
    }

    protected override void OnEnable()
    {
        if (hitable_explosion_pooler == null)
        {
            hitable_explosion_pooler = GameObject.Find("Global_pools").transform.Find(poolName).GetComponent<MMSimpleObjectPooler>();
        }

        // The shadow is turned back on here because Kill switches it off.
        if (Shadow)
        {
            Shadow.SetActive(true);
        }

        base.OnEnable();
    }

    public override void Kill()
    {
        if (Shadow)
        {
            Shadow.SetActive(false);
        }

        if (destroyFeedbacks != null)
        {
            destroyFeedbacks.PlayFeedbacks();
        }

        if (hitable_explosion_pooler != null)
        {
            GameObject temp = hitable_explosion_pooler.GetPooledGameObject();
            temp.transform.position = transform.position;

            //Player's  Particle_Bomb
            DamageOnTouch damage = temp.GetComponent<DamageOnTouch>();
            if (damage != null)
            {
                // The damage is written before activation, so the explosion deals bombDamage from
                // its first active frame.
                damage.DamageCaused = bombDamage;
            }
            
            temp.SetActive(true);
        }
        

        // The base Kill runs last, after the explosion has been placed and activated.
        base.Kill();
    }
}
