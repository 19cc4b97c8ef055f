// language: C#
using UnityEngine;

namespace BulletPro
{
	/// <summary>
	/// Chage the alpha start value of the bullet over "lerpTime" seconds.
	/// </summary>
	public class MicroActionAlphaSet : MicroActionGeneric<float>
	{
		// Constructor.
		public MicroActionAlphaSet(Bullet thisBullet, float lerpTime, AnimationCurve lerpCurve, float inputValue, PatternCurveType curveType = PatternCurveType.None) : base(thisBullet, lerpTime, lerpCurve, inputValue, curveType)
		{
			// The start alpha is read once here, so the lerp always begins from the alpha the
			// bullet had when this action was built.
			startValue = bullet.moduleRenderer.startColor.a;
			// Clamped so the target stays a valid alpha between 0 and 1 for any input.
			endValue = Mathf.Clamp01(inputValue);
		}

		/// <summary>
		/// Do the lerp of progress "timeSinceShoot".
		/// </summary>
		/// <param name="deltaTime">Delta time.</param>
		public override void UpdateParameter(float deltaTime)
		{
			// RGB are re-read on every update, so only alpha is driven and colour changes made
			// meanwhile are kept.
			bullet.moduleRenderer.startColor = new Color(bullet.moduleRenderer.startColor.r, bullet.moduleRenderer.startColor.g, bullet.moduleRenderer.startColor.b, Mathf.Lerp(startValue, endValue, GetRatio()));
		}
	}
}
