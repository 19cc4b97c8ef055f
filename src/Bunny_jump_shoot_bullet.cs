using UnityEngine;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;


/// <summary>
/// A bouncy DamageOnTouch will rebound on contact, potentially a certain amount of times
/// The direction the damageontouch will bounce to depends on various factors, including whether there is a DamageOnTouchConstraintsToDirection attached, and if there is one on the hit objects
/// </summary>
public class Bunny_jump_shoot_bullet : BouncyProjectile
{
    /// <summary>
    /// Rotation is always recomputed from Direction, so the passed newRotation is ignored when
    /// FaceDirection is set.
    /// </summary>
    public override void SetDirection(Vector3 newDirection, Quaternion newRotation, bool spawnerIsFacingRight = true)
    {
        _spawnerIsFacingRight = spawnerIsFacingRight;
        if (DirectionCanBeChangedBySpawner)
        {
            Direction = newDirection;
        }

        if (FaceDirection)
        {
            newRotation = Determine_rotation(Direction);
            transform.rotation = newRotation;
        }
    }

    protected Quaternion Determine_rotation(Vector3 _direction)
    {
        // convert our direction to its angle value
        if (_direction != Vector3.zero)
        {
            // 57.29578 converts radians to degrees for a rotation about Z, e.g. direction (0,1)
            // gives 90°.
            return Quaternion.Euler(Mathf.Clamp(Mathf.Atan2(_direction.y, _direction.x) * 57.29578F, -180f, 180f) * Vector3.forward);
        }
        // A zero direction has no facing, so identity is returned.
        return Quaternion.identity;
    }
}
