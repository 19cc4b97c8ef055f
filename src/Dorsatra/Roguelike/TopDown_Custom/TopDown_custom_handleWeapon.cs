using UnityEngine;
using MoreMountains.Tools;
using MoreMountains.Feedbacks;
using MoreMountains.TopDownEngine;

namespace Dorsatra.Roguelike.TopDown_Custom
{
	/// <summary>
	/// Add this component to a character and it'll be able to shoot one or several weapons.
	/// It will manage all the inputs and aiming. Animations handled by CharacterHandleWeaponAnimator.
	/// You can activate / deactivate the weapon, flip it (to switch to another weapon for example). When a weapon is active
	/// it needs to initialize it, and then you'll be able to use it
	/// </summary>
	public class TopDown_custom_handleWeapon : CharacterHandleWeapon
	{

	}
}
