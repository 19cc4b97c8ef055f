// language: C#
using UnityEngine;

namespace BulletPro
{
	/// <summary>
	/// Chage the local rotation of the bullet over "lerpTime" seconds.
	/// </summary>
	public class MicroActionRotationSetLocal : MicroActionGeneric<float>
	{
		// Constructor.
		public MicroActionRotationSetLocal(Bullet thisBullet, float lerpTime, AnimationCurve lerpCurve, float inputValue, PatternCurveType curveType = PatternCurveType.None) : base(thisBullet, lerpTime, lerpCurve, inputValue, curveType)
		{
			// Unity reports localEulerAngles in 0 to 360, the same range as the normalized target.
			startValue = bullet.self.localEulerAngles.z;
			endValue = (inputValue + 720f) % 360;

			//This ensures the bullet turns locally to the right local rotation.
			if(Mathf.Abs(startValue - endValue) > 180f)
			{
				// With start 10 and end 350, end becomes -10, so the bullet turns 20 degrees back
				// instead of 340 forward.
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
			bullet.moduleMovement.SetLocalRotation(Mathf.Lerp(startValue, endValue, GetRatio()));
		}
	}
}
