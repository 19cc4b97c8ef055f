 /*
  * Pickup that resumes a paused game and heals the picker by recovery_ratio percent of its maximum
  * health.
  */
 using MoreMountains.TopDownEngine;
 using UnityEngine;
 
 public class Reward_recovery : Reward_base
{
	public float recovery_ratio = 20f;
	protected override void Pick(GameObject picker)
	{
		if(GameManager.Instance.Paused)
		{
			GameManager.Instance.UnPause(PauseMethods.NoPauseMenu);
		}
		TopDown_custom_health player_health = picker.GetComponent<TopDown_custom_health>();
		if (player_health == null)
		{
			return;
		}

		// For example, with MaximumHealth 150 and a ratio of 20 the heal is 30, so CurrentHealth
		// 100 becomes 130. The sum is truncated to an int.
		float recovery_amount = player_health.MaximumHealth * (recovery_ratio / 100f);

		player_health.SetHealth((int)(player_health.CurrentHealth + recovery_amount));
	}
}
