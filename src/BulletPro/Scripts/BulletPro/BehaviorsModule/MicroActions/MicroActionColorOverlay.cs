// language: C#
using UnityEngine;

namespace BulletPro
{
	/// <summary>
	/// Chage the color of the bullet over "lerpTime" seconds, with information taken directly from a AnimationCurve. 
	/// In this version we manually blend the current color with the passed color, weighted by its alpha.
	/// </summary>
	public class MicroActionColorOverlay : MicroActionColorBase
	{
		// Constructor.
		public MicroActionColorOverlay(Bullet thisBullet, float lerpTime, AnimationCurve lerpCurve, Color inputValue, PatternCurveType curveType = PatternCurveType.None) : base(thisBullet, lerpTime, lerpCurve, inputValue, curveType)
		{
			// This is the standard "over" blend for alpha: 0.5 laid over 0.5 gives 0.5 + 0.5 * 0.5
			// = 0.75.
			var a = startValue.a + inputValue.a * (1f - startValue.a);
			// An input alpha of 0 keeps the start colour and 1 gives the input colour. The alpha
			// computed here is replaced on the next line.
			endValue = (startValue * (1f - inputValue.a)) + (inputValue * inputValue.a);
			endValue.a = a;
		}
	}
}
