/*
 * The pooled version of the bomb, which explodes through the pool's Destroy instead of through
 * health. Destroy always spawns the explosion, hides the shadow, plays the feedback and then hands
 * over to the base Destroy. OnEnable turns the shadow back on for the next time the object is
 * taken from the pool.
 */
using UnityEngine;
using MoreMountains.Tools;
using MoreMountains.Feedbacks;

public class CustomHitableBomb_poolableScript : MMPoolableObject
{
    public Custom_weapon custom_model_weapon;
    public bool isZelda;
    public GameObject Shadow;
    public MMFeedbacks destroyFeedbacks;

    void Awake()
    {
        if (custom_model_weapon == null)
        {
            custom_model_weapon = GetComponent<Custom_weapon>();
        }
    }

    protected override void OnEnable()
    {
        if (Shadow)
        {
            Shadow.SetActive(true);
        }

        base.OnEnable();
    }

    public override void Destroy()
    {
        // Unlike the Health variant, there is no pooler check here, so the explosion request is
        // made on every Destroy.
        custom_model_weapon.Spawn_hitable_explosion(custom_model_weapon.customHitableExplosionDamage, transform.position, 1, 1, true);

        if (Shadow)
        {
            Shadow.SetActive(false);
        }

        destroyFeedbacks?.PlayFeedbacks();

        base.Destroy();
    }
}
