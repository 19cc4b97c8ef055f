/*
 * Test controller for a scene. It opens and closes three test panels and pauses the game while a
 * panel is open. Each toggle flips its panel's active state. On open it pauses through GameManager
 * only if the game is not already paused, and on close it unpauses only if the game is paused, so
 * repeated clicks never stack pause or unpause calls. CheckersActive applies every registered
 * AddonTestChecker, then refreshes the player's stats and clears the damage meter.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.TopDownEngine;
using System.Collections.Generic;
using UnityEngine;

public class Addon_testManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so if more than one of these wakes, the last one to wake is the instance
    /// everyone reads.
    /// </summary>
    public static Addon_testManager instance;

    public GameObject addonTestPanel;

    public GameObject weaponTestPanel;

    public GameObject relicTestPanel;

    /// <summary>
    /// Filled in the inspector; CheckersActive walks it in list order.
    /// </summary>
    public List<AddonTestChecker> testCheckers = new List<AddonTestChecker>();

    private void Awake()
    {
        instance = this;
    }

    public void OnOffAddonPanel()
    {
        if (addonTestPanel.activeInHierarchy)
        {
            addonTestPanel.SetActive(false);

            if (GameManager.Instance.Paused)
            {
                GameManager.Instance.UnPause(PauseMethods.Script);
            }
        }
        else
        {
            addonTestPanel.SetActive(true);

            if (!GameManager.Instance.Paused)
            {
                GameManager.Instance.Pause(PauseMethods.Script);
            }
        }
    }

    public void OnOffAweaponTestPanel()
    {
        if (weaponTestPanel.activeInHierarchy)
        {
            weaponTestPanel.SetActive(false);

            if (GameManager.Instance.Paused)
            {
                GameManager.Instance.UnPause(PauseMethods.Script);
            }
        }
        else
        {
            weaponTestPanel.SetActive(true);

            if (!GameManager.Instance.Paused)
            {
                GameManager.Instance.Pause(PauseMethods.Script);
            }
        }
    }

    public void OnOff_relic_test_penel()
    {
        if (relicTestPanel.activeInHierarchy)
        {
            relicTestPanel.SetActive(false);

            if (GameManager.Instance.Paused)
            {
                GameManager.Instance.UnPause(PauseMethods.Script);
            }
        }
        else
        {
            relicTestPanel.SetActive(true);

            if (!GameManager.Instance.Paused)
            {
                GameManager.Instance.Pause(PauseMethods.Script);
            }
        }
    }

    public void CheckersActive()
    {
        for(int i = 0; i < testCheckers.Count; i++)
        {
            testCheckers[i].ActiveSpecialAddon();
        }

        // Runs after every checker, so the stat recalculation sees all the addons they turned on;
        // the damage meter is reset afterward so its totals start from the new setup.
        TopDown_custom_myCharacter.instance.ReApply_stats();

        Damage_meter_manager.instance.ResetAll();
    }
}
