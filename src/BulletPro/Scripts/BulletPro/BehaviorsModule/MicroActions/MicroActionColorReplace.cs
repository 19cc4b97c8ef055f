// language: C#
using UnityEngine;

namespace BulletPro
{
	/// <summary>
	/// Chage the color of the bullet over "lerpTime" seconds, with information taken directly from a AnimationCurve. 
	/// In this version the target color replaces the current color as it is.
	/// </summary>
	public class MicroActionColorReplace : MicroActionColorBase
	{
		// Constructor.
		public MicroActionColorReplace(Bullet thisBullet, float lerpTime, AnimationCurve lerpCurve, Color inputValue, PatternCurveType curveType = PatternCurveType.None) : base(thisBullet, lerpTime, lerpCurve, inputValue, curveType)
		{
			// The input alpha is kept as given, so an input alpha of 0 lerps the bullet to fully
			// transparent.
			endValue = inputValue;
		}
	}
}
