/*
 * Overrides the engine's dash start. If the cooldown allows it, the dash state is entered: the
 * dash timer is reset, the origin is recorded, free movement is turned off and the feedbacks are
 * played. Then the destination is set DashDistance units from the current position, in a direction
 * chosen by DashMode.
 */
using MoreMountains.Feedbacks;
using MoreMountains.TopDownEngine;
using UnityEngine;

public class SB_CustomDash2D : CharacterDash2D
{
    /// <summary>
    /// Causes the character to dash, if the cooldown allows it to
    /// </summary>
    public override void DashStart()
    {
        // When the cooldown is not ready, nothing below runs: no state change, feedback or new
        // destination.
        if (!Cooldown.Ready())
        {
            return;
        }

        // we start our cooldown
        Cooldown.Start();

        // we change our character state to dashing
        _movement.ChangeState(CharacterStates.MovementStates.Dashing);
        _dashing = true;
        _dashTimer = 0f;
        _dashOrigin = this.transform.position;
        _controller.FreeMovement = false;

        DashFeedback?.PlayFeedbacks(this.transform.position);
        this.PlayAbilityStartFeedbacks();

        // These are separate ifs, but DashMode holds a single value, so at most one matches; any
        // other mode keeps the previous _dashDestination. A zero direction normalises to zero, so
        // the destination becomes the current position.
        if (DashMode == DashModes.MainMovement)
        {
            _dashDestination = this.transform.position + _controller.CurrentDirection.normalized * DashDistance;
        }

        if (DashMode == DashModes.Fixed)
        {
            _dashDestination = this.transform.position + DashDirection.normalized * DashDistance;
        }

        if (DashMode == DashModes.SecondaryMovement)
        {
            _dashDestination = this.transform.position + (Vector3)_character.LinkedInputManager.SecondaryMovement.normalized * DashDistance;
        }

        if (DashMode == DashModes.MousePosition)
        {
            _inputPosition = _mainCamera.ScreenToWorldPoint(Input.mousePosition);
            // The mouse point is moved to the character's z so depth does not tilt the direction;
            // the normalised vector then has full length in the XY plane.
            _inputPosition.z = this.transform.position.z;
            _dashDestination = this.transform.position + (_inputPosition - this.transform.position).normalized * DashDistance;
        }
    }
}
