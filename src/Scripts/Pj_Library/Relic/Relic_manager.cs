/*
 * Keeps a scene-wide reference to a relic inventory and reveals relic slot buttons one at a time
 * as relics are gained.
 */
using PixelCrushers.DialogueSystem;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Relic_manager : MonoBehaviour
{
    public static Relic_manager instance;

    [Header("Relic Inventory")]
    public List<GameObject> inventory_slots;
    public List<Button> active_slots;

    private void Start()
    {
        instance = this;
    }

    /// <summary>
    /// Activates the first hidden slot in list order; once all slots are visible, the call does
    /// nothing.
    /// </summary>
    public void Get_relic()
    {
        foreach (Button slot in active_slots)
        {
            if (!slot.gameObject.activeSelf)
            {
                slot.gameObject.SetActive(true);
                return;
            }
        }
    }

    public void Tooltip_ui_on_relic()
    {

    }
}
