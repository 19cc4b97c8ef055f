/*
 * Turns a picked-up reward into the weapon upgrade screen. The pickup is refused while the game
 * manager is unfreezing. If the character holds no weapon, the popup button is shown again.
 * Otherwise the game is paused, the state is set to Select_reward, and the legendary weapon chance
 * is rolled. It then stops coroutines on other pending popup rewards, clears that list and hides
 * its world item.
 */
using MoreMountains.TopDownEngine;
using MoreMountains.Tools;
using UnityEngine;
using Dorsatra.Roguelike.TopDown_Custom;

public class Reward_weapon_upgrader : Reward_base
{
    public GameObject upgrader_item;

    protected override void Pick(GameObject picker)
    {
        if ((MMPersistentSingleton<GameManager>.Instance as Roguelike_gameManager).Is_unfreezing)
        {
            return;
        }

        if (TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon == null)
        {
            selected = false;
            StartCoroutine(Popup_button());
            return;
        }

        // Pauses only if not already paused, so an existing pause is left untouched.
        if(!MMPersistentSingleton<GameManager>.Instance.Paused)
            MMPersistentSingleton<GameManager>.Instance.Pause(PauseMethods.NoPauseMenu);
        Infinity_mode_game_manager.instance.state = Combat_state.Select_reward;

        Addon_manager.instance.LegendWeapon_chanceCalculater();
        Addon_manager.instance.weaponUpgrade_connector_ui.SetActive(true);
        base.Pick(picker);

        for (int i = 0; i < Addon_manager.instance.current_popup_rewards.Count; i++)
        {
            if (Addon_manager.instance.current_popup_rewards[i] != this)
            {
                Addon_manager.instance.current_popup_rewards[i].StopAllCoroutines();
            }
        }

        Addon_manager.instance.current_popup_rewards.Clear();

        if (upgrader_item != null)
        {
            upgrader_item.SetActive(false);
        }
    }

    /// <summary>
    /// Routes external pickups through the same checks as Pick.
    /// </summary>
    public override void PickItem(GameObject picker)
    {
        Pick(picker);
    }
}
