/*
 * Sends a monster Move_start event on each movement update where a non-player has input, then runs
 * the base movement.
 */
using MoreMountains.TopDownEngine;
using UnityEngine;

public class TopDown_custom_movement : CharacterMovement
{
    protected override void SetMovement()
    {
        if (this.gameObject.CompareTag("Player"))
        {
            if (_currentInput.x == 0f && _currentInput.y == 0f)
            {
            }
        }
        else
        {
            if (_currentInput.x != 0f || _currentInput.y != 0f)
            {
                Roguelike_monster_event.Trigger(Roguelike_Monster_event_type.Move_start);
            }
        }

        base.SetMovement();
    }
}
