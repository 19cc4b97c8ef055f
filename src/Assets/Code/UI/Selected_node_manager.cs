/*
 * When enabled, the panel fills itself with pooled icon nodes: first one per active addon id from
 * Addon_manager, then one per relic held in Infinity_mode_game_manager. Each node is wired to the
 * shared tooltip with its localized name and description. When disabled, it deactivates those
 * nodes and hides the tooltip. using_nodes records every node taken from the pool during OnEnable,
 * so OnDisable can return them by deactivating them.
 */
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using MoreMountains.Tools;
using UnityEngine;
using UnityEngine.UI;

public class Selected_node_manager : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so it points to the most recently awakened instance.
	/// </summary>
	public static Selected_node_manager instance;
	public MMSimpleObjectPooler node_pool;
	private Controller_UI_pointer pointerScript;
    /// <summary>
    /// When true, ids starting with "W" go under weapon_content and the others go under
    /// addon_content. When false, every addon node goes under addon_content.
    /// </summary>
    public bool is_seperate_content;
    public Transform addon_content;
    public Transform weapon_content;
    public Transform relic_content;
	public RectTransform tooltip_rt;
	protected List<GameObject> using_nodes = new List<GameObject>();
	public bool is_after_add_offset;
	public bool is_enable_select_node;
	private List<GroupBus> controledBuses = new List<GroupBus>();
	

	 private void Awake() {
		instance = this;
		pointerScript = GetComponent<Controller_UI_pointer>();
	}

	private void OnDisable() {
        for(int a = 0; a < using_nodes.Count; a++)
        {
            // Nodes are deactivated rather than destroyed, so the pooler can hand them out again.
            using_nodes[a].SetActive(false);
        }
		if(tooltip_rt.GetComponent<CanvasGroup>() != null)
		{
          tooltip_rt.GetComponent<CanvasGroup>().alpha = 0;  
		}
        using_nodes.Clear();
	}

	private void OnEnable() 
	{
		// Opening the panel stops all sounds on the "Laser" bus.
		MasterAudio.StopBus("Laser");
		if(tooltip_rt.GetComponent<CanvasGroup>() != null)
		{
          tooltip_rt.GetComponent<CanvasGroup>().alpha = 0;  
		}
		using_nodes.Clear();
		for(int a = 0; a < Addon_manager.instance.total_active_nodes_id_list.Count; a++)
        {
            GameObject selected_node = node_pool.GetPooledGameObject();
            using_nodes.Add(selected_node);
            string addon_data_id = Addon_manager.instance.total_active_nodes_id_list[a];
            Vector3 origin_node_pos = selected_node.GetComponent<RectTransform>().localPosition;
            Selected_node selected_node_script = selected_node.GetComponent<Selected_node>();
			selected_node_script.type = Selected_node.Selected_node_type.Addon;
            Image icon_image = selected_node.transform.Find("Icon").GetComponent<Image>();
			// Ids starting with "S" always get the Normal frame. Other ids get Legend if they end
			// in "5" and Duo if they end in "6". For example, "A15" gives Legend and "S15" gives
			// Normal.
			bool is_addon = !addon_data_id.StartsWith("S");
			bool is_legend = addon_data_id.EndsWith("5") && is_addon;
			bool is_duo = addon_data_id.EndsWith("6") && is_addon;

			if(is_legend)
			{
				selected_node_script.Set_frame_color("Legend");
			}
			else if(is_duo)
			{
				selected_node_script.Set_frame_color("Duo");
			}
			else
			{
				selected_node_script.Set_frame_color("Normal");
			}

			// The equipped soul codes are read from the save on every iteration. If the list holds
			// this id's paired code, the paired icon is shown instead of the id's own icon.
			List<string> es = ES3.Load<List<string>>("Equiped_soul_codes");
			string paired_code = SoulCodeManager.Instance.Find_pair_after_code(addon_data_id);
			if(es.Contains(paired_code))
			{
				icon_image.sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite(paired_code);
			}
			else
			{
				icon_image.sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite(addon_data_id);
			}
			

            if(is_seperate_content)
            {
                if(addon_data_id.StartsWith("W"))
                {
                    // Assigning parent this way keeps world position, so the local scale and
                    // position are reset below.
                    selected_node.transform.parent = weapon_content;
                }
                else
                {
                    selected_node.transform.parent = addon_content;
                }
            }
            else
            {
                selected_node.transform.parent = addon_content;
            }
			
			
			selected_node.transform.localScale = Vector3.one;
            // Restores the local x and y read before reparenting and zeroes z.
            selected_node.GetComponent<RectTransform>().localPosition = new Vector3(origin_node_pos.x, origin_node_pos.y, 0);
			Highlight_tooltip ht = selected_node.GetComponent<Highlight_tooltip>();
			ht.Tooltip_rt = tooltip_rt;
			ht.node_manager = this;

			if(ht != null)
			{
				string name_key = "Addon_name_DT";
				string description_key = "Addon_description_DT";
				// The first character picks the tables: "W" uses the weapon upgrade name and
				// description tables, anything else uses the addon tables.
				if(addon_data_id[0].ToString().Equals("W"))
				{
					name_key = "Weapon_upgradeName_DT";
					description_key = "Weapon_upgradeDescription_DT";
				}
				string description_localized_text = Infinity_mode_data_manager.Instance.Get_localized_text(description_key, addon_data_id);
				if(description_localized_text == null)
				{
					// A missing localization shows a red placeholder instead of null text.
					description_localized_text = "<color=red>This is null</color>";
				}

				if(description_key.Equals("Addon_description_DT"))
				{
					C_Addon_description_DT c_add = C_Addon_description_DT.GetEntity(addon_data_id);
					if(c_add.F_ls_value != null && c_add.F_ls_value.Count > 0)
					{
						// The table values fill the {0}, {1} placeholders. For example, "Deal {0}%
						// more" with values [20] becomes "Deal 20% more".
						description_localized_text = string.Format(description_localized_text, c_add.F_ls_value.ToArray());
					}
				}
				else
				{
					C_Weapon_upgradeDescription_DT c_add = C_Weapon_upgradeDescription_DT.GetEntity(addon_data_id);
					if(c_add.F_ls_value != null && c_add.F_ls_value.Count > 0)
					{
						description_localized_text = string.Format(description_localized_text, c_add.F_ls_value.ToArray());
					}
				}
				ht.Set_texts(Infinity_mode_data_manager.Instance.Get_localized_text(name_key, addon_data_id), description_localized_text);
			}

            selected_node.SetActive(true);
        }

		// Without a game manager, relic nodes are skipped and only addon nodes are shown.
		if(Infinity_mode_game_manager.instance == null)
		{
			return;
		}

        for(int a = 0; a < Infinity_mode_game_manager.instance.current_have_relics.Count; a++)
        {
			C_Relic_DT relic_data = C_Relic_DT.GetEntity(Infinity_mode_game_manager.instance.current_have_relics[a]);

            GameObject selected_node = node_pool.GetPooledGameObject();
            using_nodes.Add(selected_node);
            Vector3 origin_node_pos = selected_node.GetComponent<RectTransform>().localPosition;
            selected_node.GetComponent<Selected_node>().type = Selected_node.Selected_node_type.Relic;
            Image icon_image = selected_node.transform.Find("Icon").GetComponent<Image>();
			icon_image.sprite = relic_data.F_s_icon;
            // Relic nodes always go under relic_content, whatever is_seperate_content says.
            selected_node.transform.parent = relic_content;
			
			selected_node.transform.localScale = Vector3.one;
            selected_node.GetComponent<RectTransform>().localPosition = new Vector3(origin_node_pos.x, origin_node_pos.y, 0);
			Highlight_tooltip ht = selected_node.GetComponent<Highlight_tooltip>();
			ht.Tooltip_rt = tooltip_rt;
			ht.node_manager = this;

			if(ht != null)
			{
				// Relic text is looked up by the relic's F_name and filled from its description
				// values.
				string description_localized_text = Infinity_mode_data_manager.Instance.Get_localized_text("Relic_description_DT", relic_data.F_name);
				if(relic_data.F_dt_relic_description.F_ls_value != null && relic_data.F_dt_relic_description.F_ls_value.Count > 0)
				{
					description_localized_text = string.Format(description_localized_text, relic_data.F_dt_relic_description.F_ls_value.ToArray());
				}
				ht.Set_texts(Infinity_mode_data_manager.Instance.Get_localized_text("Relic_name_DT", relic_data.F_name), description_localized_text);
			}

            selected_node.SetActive(true);
        }
	}

	public void PlaySelectSound()
	{
		MasterAudio.PlaySoundAndForget("SelectedUpgrade");
	}
}
