/*
 * Subclasses BouncyProjectile and adds only an explicit empty constructor.
 */
using UnityEngine;
using MoreMountains.TopDownEngine;

public class TopDown_custom_bouncy_projectile : BouncyProjectile
{
    public TopDown_custom_bouncy_projectile() { }
}
