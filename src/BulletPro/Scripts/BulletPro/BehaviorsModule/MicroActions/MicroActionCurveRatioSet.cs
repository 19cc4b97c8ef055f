// language: C#
using UnityEngine;

namespace BulletPro
{
	/// <summary>
	/// Specifically affects Animation curves ratio values.
	/// </summary>
	public class MicroActionCurveRatioSet : MicroActionGeneric<float>
	{
		// Constructor.
		public MicroActionCurveRatioSet(Bullet thisBullet, float lerpTime, AnimationCurve lerpCurve, float inputValue, PatternCurveType curveType = PatternCurveType.None) : base(thisBullet, lerpTime, lerpCurve, inputValue, curveType)
		{
			// Reads the selected curve's current ratio as startValue, so the transition begins
			// from where that curve already is. The branch picks the module as well as the curve:
			// Alpha and Color live on the renderer module, Homing on the homing module, and every
			// other listed case on the movement module.
			if(involvedCurve == PatternCurveType.Alpha)
			{
				startValue = bullet.moduleRenderer.alphaOverLifetime.GetRatio();		
			}
			else if(involvedCurve == PatternCurveType.Color)
			{
				startValue = bullet.moduleRenderer.colorOverLifetime.GetRatio();		
			}
			else if(involvedCurve == PatternCurveType.Homing)
			{
				startValue = bullet.moduleHoming.homingOverLifetime.GetRatio();		
			}
			else if(involvedCurve == PatternCurveType.Speed)
			{
				startValue = bullet.moduleMovement.speedOverLifetime.GetRatio();		
			}
			else if(involvedCurve == PatternCurveType.AngularSpeed)
			{
				startValue = bullet.moduleMovement.angularSpeedOverLifetime.GetRatio();		
			}
			else if(involvedCurve == PatternCurveType.Scale)
			{
				startValue = bullet.moduleMovement.scaleOverLifetime.GetRatio();		
			}
			else if(involvedCurve == PatternCurveType.AnimX)
			{
				// The AnimX, AnimY, AnimAngle and AnimScale cases read the movement module's
				// from-animation curves, while Speed, AngularSpeed and Scale read its
				// over-lifetime curves.
				startValue = bullet.moduleMovement.moveXFromAnim.GetRatio();		
			}
			else if(involvedCurve == PatternCurveType.AnimY)
			{
				startValue = bullet.moduleMovement.moveYFromAnim.GetRatio();		
			}
			else if(involvedCurve == PatternCurveType.AnimAngle)
			{
				startValue = bullet.moduleMovement.rotateFromAnim.GetRatio();		
			}
			else if(involvedCurve == PatternCurveType.AnimScale)
			{
				// If involvedCurve matches none of these cases, no branch runs and this
				// constructor leaves startValue as it was.
				startValue = bullet.moduleMovement.scaleFromAnim.GetRatio();		
			}

			// The target ratio is used as given, with no clamping, unlike the alpha setter, which
			// clamps its input to 0..1.
			endValue = inputValue;
		}

		/// <summary>
		/// Do the lerp of progress "timeSinceLive".
		/// </summary>
		/// <param name="deltaTime">Delta time.</param>
		public override void UpdateParameter(float deltaTime)
		{
			// Mathf.Lerp clamps GetRatio() to 0..1, so the result always lies between startValue
			// and endValue. For example, start 0.2, end 0.8 and a progress of 0.5 give 0.2 + 0.5 ×
			// 0.6 = 0.5.
			var curveRatio = Mathf.Lerp(startValue, endValue, GetRatio());

			// These branches follow the constructor's cases one for one, so the curve written here
			// is the same one whose ratio was read as the starting point. Adding a curve type
			// means adding it in both places.
			if(involvedCurve == PatternCurveType.Alpha)
			{
				bullet.moduleRenderer.alphaOverLifetime.SetRatio(curveRatio);	
			}
			else if(involvedCurve == PatternCurveType.Color)
			{
				bullet.moduleRenderer.colorOverLifetime.SetRatio(curveRatio);	
			}
			else if(involvedCurve == PatternCurveType.Homing)
			{
				bullet.moduleHoming.homingOverLifetime.SetRatio(curveRatio);
			}
			else if(involvedCurve == PatternCurveType.Speed)
			{
				bullet.moduleMovement.speedOverLifetime.SetRatio(curveRatio);
			}
			else if(involvedCurve == PatternCurveType.AngularSpeed)
			{
				bullet.moduleMovement.angularSpeedOverLifetime.SetRatio(curveRatio);
			}
			else if(involvedCurve == PatternCurveType.Scale)
			{
				bullet.moduleMovement.scaleOverLifetime.SetRatio(curveRatio);
			}
			else if(involvedCurve == PatternCurveType.AnimX)
			{
				bullet.moduleMovement.moveXFromAnim.SetRatio(curveRatio);
			}
			else if(involvedCurve == PatternCurveType.AnimY)
			{
				bullet.moduleMovement.moveYFromAnim.SetRatio(curveRatio);
			}
			else if(involvedCurve == PatternCurveType.AnimAngle)
			{
				bullet.moduleMovement.rotateFromAnim.SetRatio(curveRatio);
			}
			else if(involvedCurve == PatternCurveType.AnimScale)
			{
				// With an unmatched involvedCurve nothing is written on any call, so the action
				// changes no curve.
				bullet.moduleMovement.scaleFromAnim.SetRatio(curveRatio);
			}
		}
	}
}
