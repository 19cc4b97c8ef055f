/*
 * Replaces every incoming hit with ReducedDamage and plays particles only when that hit leaves
 * health above zero, such as 1 damage against 5 health.
 */
using DG.Tweening;
using MoreMountains.Feedbacks;
using UnityEngine;

public class DamageBlockHealth : TopDown_custom_health
{
    public MMFeedbacks particleFeedbacks;
    public int ReducedDamage;

    public override void Damage(int damage, GameObject instigator, float flickerDuration, float invincibilityDuration, Vector3 damageDirection, bool critical)
    {
        damage = ReducedDamage;
        if (damage < CurrentHealth)
        {
            particleFeedbacks?.PlayFeedbacks();
        }
        base.Damage(damage, instigator, flickerDuration, invincibilityDuration, damageDirection, critical);
    }
}
