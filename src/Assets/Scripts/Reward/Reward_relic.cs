/*
 * Pickup for one assigned relic: it plays the pick sound, resumes a paused game, runs the relic's
 * function on the picker and adds its name to the run's owned relics.
 */
using DarkTonic.MasterAudio;
using MoreMountains.TopDownEngine;
using MoreMountains.Tools;
using UnityEngine;

public class Reward_relic : Reward_base
{
	public C_Relic_DT relic;

	protected override void Pick(GameObject picker)
	{
		MasterAudio.PlaySoundAndForget("RelicPick");

		if (GameManager.Instance.Paused)
		{
			GameManager.Instance.UnPause(PauseMethods.NoPauseMenu);
		}


		new Relic_func_database().relic_functions[relic.F_name](picker);

		Infinity_mode_game_manager.instance.current_have_relics.Add(relic.F_name);



	}
}
