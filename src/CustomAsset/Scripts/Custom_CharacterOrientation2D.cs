/*
 * Mirrors the character by toggling flipX on one assigned sprite instead of flipping the engine's
 * model, and does this only when ModelShouldFlip is set.
 */
using MoreMountains.Tools;
using UnityEngine;
using UnityEngine.Serialization;
using MoreMountains.TopDownEngine;

public class Custom_CharacterOrientation2D : CharacterOrientation2D
{
    public SpriteRenderer model;
    public override void FaceDirection(int direction)
    {
        if (ModelShouldFlip)
        {
            FlipModel(direction);
        }
    }
    public override void FlipModel(int direction)
    {
        // Only -1 faces left; 0 and 1 both leave the sprite unflipped.
        if (direction == -1)
        {
            model.flipX = true;
        }
        else
        {
            model.flipX = false;
        }
    }


    
}
