/*
 * Pickup that resumes a paused game and adds amount (default 100) to the current run's ethereum,
 * but only when an infinity mode manager exists.
 */
using DarkTonic.MasterAudio;
using MoreMountains.Tools;
using UnityEngine;
using MoreMountains.TopDownEngine;

public class Reward_ethereum : Reward_base
{
    [SerializeField]
    public int amount = 100;

    protected override void Pick(GameObject picker)
    {
        if (GameManager.Instance.Paused)
        {
            GameManager.Instance.UnPause(PauseMethods.NoPauseMenu);
        }

        if (Infinity_mode_game_manager.instance != null)
        {
            Infinity_mode_game_manager.instance.current_run_ethereum += amount;
        }
    }
}
