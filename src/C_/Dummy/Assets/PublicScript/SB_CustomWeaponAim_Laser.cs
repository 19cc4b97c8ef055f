/*
 * Laser weapon aim. Each Update hides the mouse pointer (unless in the shop) and the reticle. When
 * not paused and is_use_aim is set, it reads the aim and rotates the weapon about Z. The angle is
 * snapped or zeroed by rotation mode, offset, and then clamped to a range mirrored by the owner's
 * facing.
 */
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using UnityEngine;

public class SB_CustomWeaponAim_Laser : WeaponAim2D
{
    /// <summary>
    /// On Update, we handle our rotation
    /// </summary>
	protected override void Update()
    {
        // Hiding runs before the pause check, so it also happens while paused.
        if (!GameManager.Instance.is_In_Shop)
            this.HideMousePointer();

        this.HideReticle();

        if (GameManager.Instance.Paused)
        {
            return;
        }

        if(is_use_aim)
        {
            this.GetCurrentAim();
            DetermineWeaponRotation();
        }
    }

    protected override void DetermineWeaponRotation()
    {
        // A zero aim resets the weapon to its initial rotation. A non-zero aim with a zero
        // _direction leaves CurrentAngle and the rotation as they were.
        if (_currentAim != Vector3.zero)
        {
            if (_direction != Vector3.zero)
            {
                // Atan2 gives degrees in (-180, 180]: an aim of (1,1) gives 45 and (-1,0) gives
                // 180.
                CurrentAngle = Mathf.Atan2(_currentAim.y, _currentAim.x) * Mathf.Rad2Deg;
                CurrentAngleAbsolute = Mathf.Atan2(_currentAimAbsolute.y, _currentAimAbsolute.x) * Mathf.Rad2Deg;

                if ((RotationMode == RotationModes.Strict4Directions) || (RotationMode == RotationModes.Strict8Directions))
                {
                    CurrentAngle = MMMaths.RoundToClosest(CurrentAngle, _possibleAngleValues);
                }
                if (RotationMode == RotationModes.Strict2Directions)
                {
                    CurrentAngle = 0f;
                }

                // we add the additional angle
                CurrentAngle += _additionalAngle;

                // 원래대로 두는 코드, 범위가 좁음
                if (_weapon.Owner.Orientation2D != null)
                {  
                    // Facing left mirrors the range. With Minimum 0 and Maximum 90, facing right
                    // clamps to [0, 90] and facing left clamps to [-90, 0], so 120 becomes 90 and
                    // -120 becomes -90.
                    if (_weapon.Owner.Orientation2D.IsFacingRight)
                    { 
                        CurrentAngle = Mathf.Clamp(CurrentAngle, MinimumAngle, MaximumAngle); 
                    }
                    else
                    {
                        CurrentAngle = Mathf.Clamp(CurrentAngle, -MaximumAngle, -MinimumAngle); 
                    }       
                }
                else
                {
                    // With no Orientation2D, the unmirrored range is used.
                    CurrentAngle = Mathf.Clamp(CurrentAngle, MinimumAngle, MaximumAngle);
                }

                // we compute our rotation and apply it
                _lookRotation = Quaternion.Euler(CurrentAngle * Vector3.forward);

                this.RotateWeapon(_lookRotation);
            }
        }
        else
        {
            // CurrentAngle is cleared so that readers of it see 0 while there is no aim.
            CurrentAngle = 0f;
            this.RotateWeapon(_initialRotation);
        }

        // 디버깅 코드 ( 원점에서 마우스 커서로 화살표 생성하기 )
        MMDebug.DebugDrawArrow(transform.position, _currentAimAbsolute.normalized, Color.green);
    }
}
