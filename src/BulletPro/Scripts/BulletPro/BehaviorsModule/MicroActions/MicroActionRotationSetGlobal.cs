// language: C#
using UnityEngine;

namespace BulletPro
{
	/// <summary>
	/// Chage the global rotation of the bullet over "lerpTime" seconds.
	/// </summary>
	public class MicroActionRotationSetGlobal : MicroActionGeneric<float>
	{
		// Constructor.
		public MicroActionRotationSetGlobal(Bullet thisBullet, float lerpTime, AnimationCurve lerpCurve, float inputValue, PatternCurveType curveType = PatternCurveType.None) : base(thisBullet, lerpTime, lerpCurve, inputValue, curveType)
		{
			startValue = bullet.moduleMovement.GetGlobalRotation();
			// Adding 720 makes inputs down to -720 non-negative before the modulo: -90 becomes 630
			// % 360 = 270. C# % keeps the sign, so lower inputs stay negative.
			endValue = (inputValue + 720f) % 360;

			//This ensures the bullet turns globally to the right local rotation.
			if(Mathf.Abs(startValue - endValue) > 180f)
			{
				// Shifting the target by one turn makes the lerp take the shorter way. With start
				// 350 and end 10, end becomes 370, a 20 degree turn.
				if(endValue > startValue)
					endValue -= 360f;
				else
					endValue += 360f;
			}
		}

		/// <summary>
		/// Do the lerp of progress "timeSinceShoot".
		/// </summary>
		/// <param name="deltaTime">Delta time.</param>
		public override void UpdateParameter(float deltaTime)
		{
			bullet.moduleMovement.SetGlobalRotation(Mathf.Lerp(startValue, endValue, GetRatio()));
		}
	}
}
