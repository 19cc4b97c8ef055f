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

    public void Get_relic()
    {
        active_slots[active_slots.Count].gameObject.SetActive(true);
    }

    public void Tooltip_ui_on_relic()
    {

    }
}
