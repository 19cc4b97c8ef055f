/*
 * A Health whose death detonates up to two bombs. Kill hides the shadow first. Then, for each
 * weapon that has a hitable-explosion pooler, it spawns an explosion at this position using that
 * weapon's damage and plays that bomb's feedback. The base Kill runs last. OnEnable shows the
 * shadow again, so a reused object gets it back.
 */
using MoreMountains.Feedbacks;
using MoreMountains.TopDownEngine;
using UnityEngine;

public class CustomDoubleBomb_health : Health
{
    public Custom_weapon bomb_1_weapon;
    public Custom_weapon bomb_2_weapon;
    public GameObject shadow;
    
    public MMFeedbacks bomb_1_feedback;
    public MMFeedbacks bomb_2_feedback;

    protected override void OnEnable()
    {
        base.OnEnable();
        if (shadow)
        {
            shadow.SetActive(true);
        }
    }

    public override void Kill()
    {
        if (shadow)
        {
            shadow.SetActive(false);
        }
        
        // A weapon without a pooler yields neither an explosion nor its feedback; the other bomb
        // still goes off.
        if (bomb_1_weapon.custom_hitable_explosion_pooler)
        {
            bomb_1_weapon.Spawn_hitable_explosion(bomb_1_weapon.customHitableExplosionDamage, transform.position);
            if(bomb_1_feedback != null)
            {
                bomb_1_feedback.PlayFeedbacks();
            }

        }
        if (bomb_2_weapon.custom_hitable_explosion_pooler)
        {
            bomb_2_weapon.Spawn_hitable_explosion(bomb_2_weapon.customHitableExplosionDamage, transform.position);
            if (bomb_2_feedback != null)
            {
                bomb_2_feedback.PlayFeedbacks();
            }
        }

        // Explosions and feedback are triggered before the base death handling runs.
        base.Kill();
    }
}
