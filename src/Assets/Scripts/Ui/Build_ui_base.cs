/*
 * Fills a list of up to four upgrade node ids to offer from the available ids. Ids ending in '5'
 * are added only when Addon_manager.legendOn is set, and ids ending in '6' only when duoOn is set.
 * The remaining slots are drawn at random from the other ids. The other two methods delegate to
 * this selection.
 */
using System.Collections.Generic;
using UnityEngine;
using MoreMountains.TopDownEngine;
using DG.Tweening;
using MoreMountains.Tools;
using DarkTonic.MasterAudio;
using UnityEngine.EventSystems;
using System;
using TMPro;
using UnityEngine.UI;
using Dorsatra.Roguelike.TopDown_Custom;

public class Build_ui_base : MonoBehaviour
{
	/// <summary>
	/// The caller's empty_nodes list is changed in place and also returned.
	/// </summary>
	public virtual List<string> Select_available_build_ids_list(List<string> empty_nodes, List<string> available_list)
	{

		for (int i = 0; i < available_list.Count; i++)
		{
			// Gated ids are added without checking the four-slot limit, so they count toward the
			// four and can fill it before any random draw.
			if (available_list[i].EndsWith('5') || available_list[i].EndsWith('6'))
			{
				if (available_list[i].EndsWith('5'))
				{
					Debug.Log("Legend Available");
					Debug.Log("Is Legend On " + Addon_manager.instance.legendOn + " : " + TopDown_custom_myCharacter.character_status_base.LegendPopUpWeight.Value);

					if (Addon_manager.instance.legendOn && !empty_nodes.Contains(available_list[i]))
					{
						empty_nodes.Add(available_list[i]);
					}
				}
				else if (available_list[i].EndsWith('6'))
				{
					Debug.Log("Legend Available");
					Debug.Log("Is Duo On " + Addon_manager.instance.duoOn + " : " + TopDown_custom_myCharacter.character_status_base.LegendPopUpWeight.Value);

					if (Addon_manager.instance.duoOn && !empty_nodes.Contains(available_list[i]))
					{
						empty_nodes.Add(available_list[i]);
					}
				}
			}
		}

		// Stops at four entries or when no unused ordinary id is left. Draws that hit a gated or
		// already-added id simply retry.
		while (empty_nodes.Count < 4)
		{
			if (!available_list.Exists(x => !x.EndsWith('5') && !x.EndsWith('6') && !empty_nodes.Contains(x))) break;

			string popup_item = available_list[UnityEngine.Random.Range(0, available_list.Count)];

			if (!popup_item.EndsWith('5') && !popup_item.EndsWith('6'))
			{

				if (!empty_nodes.Contains(popup_item)) empty_nodes.Add(popup_item);


				// With four or fewer available ids, ids ending in '8' are also added while under
				// four. For example, with {a1, b8} and no flags, drawing a1 adds a1 and then b8.
				if (available_list.Count <= 4)
				{
					for (int i = 0; i < available_list.Count; i++)
					{
						if (available_list[i].EndsWith('8') && empty_nodes.Count < 4)
						{
							empty_nodes.Add(available_list[i]);
						}
					}
				}
			}
		}

		return empty_nodes;
	}

	public virtual List<string> Select_available_and_check_legend_addons_list(List<string> empty_nodes, List<string> available_list, Addon_type type)
	{
		
		empty_nodes = Select_available_build_ids_list(empty_nodes, available_list);
		return empty_nodes;
	}


	public virtual List<string> Select_available_upgrade_list(List<string> empty_nodes, List<string> available_list)
	{
		empty_nodes = Select_available_build_ids_list(empty_nodes, available_list);
		return empty_nodes;
	}
}
