/*
 * A Health subclass for remote bombs whose Kill spawns one explosion through the Custom_weapon on
 * the same object, then runs the base Kill. The special explosion takes precedence over the normal
 * one when both flags are set. A returned explosion object is moved to this position.
 */
using UnityEngine;
using Dorsatra.Roguelike.TopDown_Custom;

using MoreMountains.Tools;
using MoreMountains.Feedbacks;
using DG.Tweening;
using MoreMountains.TopDownEngine;
public class Custom_zelda_health : Health
{
    /// <summary>
    /// Resolved in Awake when unassigned but not used by this class.
    /// </summary>
    public Custom_howitzer_projectile howitzer_projectile;
    public Custom_weapon Custom_model_weapon;

    protected override void Awake()
    {
        base.Awake();
        if (howitzer_projectile == null)
        {
            howitzer_projectile = GetComponent<Custom_howitzer_projectile>();
        }

        if (Custom_model_weapon == null)
        {
            Custom_model_weapon = GetComponent<Custom_weapon>();
        }
    }

    public override void Kill()
    {
        GameObject explosion = null;

        // If neither remote flag is set, explosion stays null and only the base Kill runs.
        if (Custom_model_weapon.is_special_remote)
        {
            explosion = Custom_model_weapon.Spawn_special_explosion(Custom_model_weapon.special_bomb_damage, transform.position, 1, 1, true);

        }
        else if (Custom_model_weapon.is_normal_remote)
        {
            explosion = Custom_model_weapon.Spawn_normal_explosion(Custom_model_weapon.normal_bomb_damage, transform.position, 1, 1, true);
        }

        if (explosion != null)
        {
            explosion.transform.position = transform.position;
        }

        base.Kill();
    }

    public override void Damage(int damage, GameObject instigator, float flickerDuration, float invincibilityDuration, Vector3 damageDirection, bool critical)
    {
        base.Damage(damage, instigator, flickerDuration, invincibilityDuration, damageDirection, critical);
    }
}
