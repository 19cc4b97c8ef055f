/*
 * Each time this object is enabled, resets the sibling projectile's remaining bounces to
 * bounceLeft. If the sibling damage-on-touch component has no hit particle pooler yet and the
 * ability manager exists, it is given the manager's carrot hit particle pooler.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Dorsatra.Roguelike;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using Dorsatra.Roguelike.TopDown_Custom;

public class CarrotProjectile : MonoBehaviour
{
    TopDown_custom_projectile projectile;
    TopDown_Custom_DamageOnTouch damageOnTouch;
    public int bounceLeft;
    void Awake()
    {
        damageOnTouch = GetComponent<TopDown_Custom_DamageOnTouch>();
        projectile = GetComponent<TopDown_custom_projectile>();
    }

    private void OnEnable()
    {
        if (projectile)
        {
            projectile._bouncesLeft = bounceLeft;
        }
        if (damageOnTouch && damageOnTouch.hitParticle_onMe_Pooler == null && Avatar_ability_manager.instance)
        {
            damageOnTouch.hitParticle_onMe_Pooler = Avatar_ability_manager.instance.carrotHitParticlePooler;
        }
    }
}
