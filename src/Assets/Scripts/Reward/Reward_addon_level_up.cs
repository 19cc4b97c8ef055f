 /*
  * Pickup whose only effect is to resume a paused game without showing a pause menu.
  */
 using MoreMountains.TopDownEngine;
 using MoreMountains.Tools;
using PixelCrushers.DialogueSystem;
 using UnityEngine;

public class Reward_addon_level_up : Reward_base
{
	protected override void Pick(GameObject picker)
	{
		if (GameManager.Instance.Paused)
		{
			GameManager.Instance.UnPause(PauseMethods.NoPauseMenu);
		}
	}
}
