// language: C#
using UnityEngine;

namespace BulletPro
{
	/// <summary>
	/// Specifically affects Animation curves raw time values.
	/// </summary>
	public class MicroActionCurveRawTimeSet : MicroActionGeneric<float>
	{
		// Constructor.
		public MicroActionCurveRawTimeSet(Bullet thisBullet, float lerpTime, AnimationCurve lerpCurve, float inputValue, PatternCurveType curveType = PatternCurveType.None) : base(thisBullet, lerpTime, lerpCurve, inputValue, curveType)
		{
			// Reads the chosen curve's timeSinceLive, its current time position, as startValue.
			// The curve's clock therefore moves from its present value rather than jumping back to
			// zero.
			if(involvedCurve == PatternCurveType.Alpha)
			{
				startValue = bullet.moduleRenderer.alphaOverLifetime.timeSinceLive;		
			}
			else if(involvedCurve == PatternCurveType.Color)
			{
				startValue = bullet.moduleRenderer.colorOverLifetime.timeSinceLive;		
			}
			else if(involvedCurve == PatternCurveType.Homing)
			{
				startValue = bullet.moduleHoming.homingOverLifetime.timeSinceLive;		
			}
			else if(involvedCurve == PatternCurveType.Speed)
			{
				startValue = bullet.moduleMovement.speedOverLifetime.timeSinceLive;		
			}
			else if(involvedCurve == PatternCurveType.AngularSpeed)
			{
				startValue = bullet.moduleMovement.angularSpeedOverLifetime.timeSinceLive;		
			}
			else if(involvedCurve == PatternCurveType.Scale)
			{
				startValue = bullet.moduleMovement.scaleOverLifetime.timeSinceLive;		
			}
			else if(involvedCurve == PatternCurveType.AnimX)
			{
				// The from-animation curves on the movement module are handled the same way as the
				// over-lifetime curves above.
				startValue = bullet.moduleMovement.moveXFromAnim.timeSinceLive;		
			}
			else if(involvedCurve == PatternCurveType.AnimY)
			{
				startValue = bullet.moduleMovement.moveYFromAnim.timeSinceLive;		
			}
			else if(involvedCurve == PatternCurveType.AnimAngle)
			{
				startValue = bullet.moduleMovement.rotateFromAnim.timeSinceLive;		
			}
			else if(involvedCurve == PatternCurveType.AnimScale)
			{
				// If involvedCurve matches none of these cases, no branch runs and this
				// constructor leaves startValue as it was.
				startValue = bullet.moduleMovement.scaleFromAnim.timeSinceLive;		
			}

			// The target is a time value taken as given. Nothing here limits it to the curve's
			// length or keeps it above zero.
			endValue = inputValue;
		}

		/// <summary>
		/// Do the lerp of "timeSinceLive".
		/// </summary>
		/// <param name="deltaTime">Delta time.</param>
		public override void UpdateParameter(float deltaTime)
		{
			// Mathf.Lerp clamps GetRatio() to 0..1. With timeSinceLive 1.5, an input of 4 and a
			// progress of 0.25, this gives 1.5 + 0.25 × 2.5 = 2.125.
			var curveTime = Mathf.Lerp(startValue, endValue, GetRatio());

			// Each call overwrites the chosen curve's raw time directly with the interpolated
			// value rather than adding deltaTime. The branches match the constructor's, so the
			// curve read at construction is the one driven here.
			if(involvedCurve == PatternCurveType.Alpha)
			{
				bullet.moduleRenderer.alphaOverLifetime.SetRawTime(curveTime);	
			}
			else if(involvedCurve == PatternCurveType.Color)
			{
				bullet.moduleRenderer.colorOverLifetime.SetRawTime(curveTime);	
			}
			else if(involvedCurve == PatternCurveType.Homing)
			{
				bullet.moduleHoming.homingOverLifetime.SetRawTime(curveTime);
			}
			else if(involvedCurve == PatternCurveType.Speed)
			{
				bullet.moduleMovement.speedOverLifetime.SetRawTime(curveTime);
			}
			else if(involvedCurve == PatternCurveType.AngularSpeed)
			{
				bullet.moduleMovement.angularSpeedOverLifetime.SetRawTime(curveTime);
			}
			else if(involvedCurve == PatternCurveType.Scale)
			{
				bullet.moduleMovement.scaleOverLifetime.SetRawTime(curveTime);
			}
			else if(involvedCurve == PatternCurveType.AnimX)
			{
				bullet.moduleMovement.moveXFromAnim.SetRawTime(curveTime);
			}
			else if(involvedCurve == PatternCurveType.AnimY)
			{
				bullet.moduleMovement.moveYFromAnim.SetRawTime(curveTime);
			}
			else if(involvedCurve == PatternCurveType.AnimAngle)
			{
				bullet.moduleMovement.rotateFromAnim.SetRawTime(curveTime);
			}
			else if(involvedCurve == PatternCurveType.AnimScale)
			{
				// With an unmatched involvedCurve nothing is written on any call, so no curve's
				// time changes.
				bullet.moduleMovement.scaleFromAnim.SetRawTime(curveTime);
			}
		}
	}
}
