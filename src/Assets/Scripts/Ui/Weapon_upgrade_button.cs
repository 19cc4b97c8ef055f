/*
 * One offered upgrade in the weapon upgrade UI. Set_icon picks the atlas sprite, using the paired
 * soul code when that code is equipped, and shows the legend effect for ids ending in "5". Pointer
 * enter and exit show and hide the shared tooltip box at this button's position. The info popups
 * forward either this button's id or the UI's currently selected id to Weapon_upgrader_ui.
 */
using MoreMountains.InventoryEngine;
using MoreMountains.TopDownEngine;
using PixelCrushers.DialogueSystem;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
using MoreMountains.Tools;
using static UnityEngine.EventSystems.EventTrigger;
using System;
public class Weapon_upgrade_button : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
	public Weapon_upgrader_ui weapon_upgrade_ui;
	public Upgrade_level upgrade_level;

	public string current_popup_upgrade_id;
	public Image current_popup_image;
	RectTransform rectTransform;

	private string icon_1_id;
	private string icon_2_id;
	private string icon_3_id;
	private string icon_4_id;
	private string icon_special_id;

	[Header("VFX")]
	public GameObject legendVfx;

	private void Awake()
	{

		// Requires a sibling named "LegendVfx" under the parent. If none exists, Find returns null
		// and reading .gameObject throws.
		legendVfx = transform.parent.transform.Find("LegendVfx").gameObject;
		rectTransform = GetComponent<RectTransform>();
	}

	public void PopUp_specialVfx()
	{
		// Reads current_popup_upgrade_id, not the id passed to Set_icon, so that field must be set
		// before Set_icon runs.
		if (current_popup_upgrade_id.EndsWith("5"))
		{
			legendVfx.SetActive(true);
		}
	}

	public void Set_icon(string upgrade_id)
	{
		string upgrade_substring = Addon_manager.instance.SubstringLeft(upgrade_id, 3);
		// The equipped soul codes are loaded from ES3 on every call.
		List<string> soul_holder = ES3.Load<List<string>>("Equiped_soul_codes");
		string soul_code = SoulCodeManager.Instance.Find_pair_after_code(upgrade_id);

		//If node is soul node, popup before node's image
		if (soul_holder.Contains(soul_code))
		{
			current_popup_image.sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite(soul_code);
		}
		else
		{
			current_popup_image.sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite(upgrade_id);
		}

		PopUp_specialVfx();
	}

	private void OnDisable()
	{
		// Hidden on disable so a reused button does not keep the effect from an earlier legend
		// offer.
		legendVfx.SetActive(false);
	}


	public void Popup_origin_info()
	{
		weapon_upgrade_ui.Popup_info_when_mouse_on_button(weapon_upgrade_ui.current_selected_upgrade_id);
	}
	public void Popup_Pointer_enter_info()
	{
		weapon_upgrade_ui.Popup_info_when_mouse_on_button(current_popup_upgrade_id);
	}

	public void Popup_tooltip_info()
	{
		// The shared tooltip box is moved onto this button before it is shown and filled.
		weapon_upgrade_ui.mouseOnTooltipBoxRect.position = rectTransform.position;

		weapon_upgrade_ui.mouseOnTooltipBoxObject.SetActive(true);

		weapon_upgrade_ui.PopUp_toolTip_when_mouseOnButton(current_popup_upgrade_id);
	}

	public void Popdown_tooltip_info()
	{
		weapon_upgrade_ui.mouseOnTooltipBoxObject.SetActive(false);
	}

	public void OnPointerEnter(PointerEventData eventData)
	{
		Popup_tooltip_info();
	}

	public void OnPointerExit(PointerEventData eventData)
	{
		Popdown_tooltip_info();
	}
}
