/*
 * Wires upgrade-choice buttons for drone add-ons, duo add-ons and gun weapon upgrades to the
 * shared Addon_manager singleton. Each Button overload adds an anonymous delegate to the button's
 * onClick, so nothing is applied until the click. The delegate then calls a Get_ method on
 * Addon_manager.instance, usually with a tier number. For drone and gun entries it also passes the
 * entry's id string, with that category's total and available lists, to the matching Set_ list
 * method. Tier-4 and legend entries add a last step: a legend check, or an ES3 save of true under
 * the id. Parameterless overloads run the same steps at once, with no button.
 */
using System.Numerics;
using ParadoxNotion;
using UnityEngine;
using UnityEngine.UI;

public partial class Functions_collector {
	/// <summary>
	/// Tier 4 of the crushDrone core passes 4 to Get_Addon_Drone_core_2_crushDrone. It then passes
	/// ADR_054 to Set_addon_upgrade_lists with the drone total and available lists. Only after that
	/// list update, within the same click, does Check_DuoAndLegend receive the same id.
	/// </summary>
	public void Addon_Drone_054(Button button) {
		// Addon_manager.instance is read when the click fires, not when the listener is added, so
		// the singleton must be set by click time rather than at wiring time. Each call to this
		// method adds one more listener, so wiring the same button twice runs the whole sequence
		// twice per click.
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_Addon_Drone_core_2_crushDrone(4);Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_drone_total_id_list, Addon_manager.instance.addon_drone_available_id_list, "ADR_054"); Addon_manager.instance.Check_DuoAndLegend("ADR_054");});
	}
	/// <summary>
	/// The legend drone entry takes no tier argument. After the list update, ES3.Save writes true
	/// under the key ADR_065, the same string used as the list id, so the flag is kept in the save
	/// data beyond the current session.
	/// </summary>
	public void Addon_Drone_065(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_Addon_Drone_core_2_legend();Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_drone_total_id_list, Addon_manager.instance.addon_drone_available_id_list, "ADR_065");  ES3.Save<bool>("ADR_065", true);});
	}
	/// <summary>
	/// In the dash line, ADR_071, ADR_072 and ADR_073 pass 1, 2 and 3, the last digit of their id,
	/// to Get_Addon_Drone_dash_1. Each passes its own id to Set_addon_upgrade_lists. This line
	/// stops at tier 3 and has no follow-up check.
	/// </summary>
	public void Addon_Drone_071(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_Addon_Drone_dash_1(1);Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_drone_total_id_list, Addon_manager.instance.addon_drone_available_id_list, "ADR_071"); });
	}
	public void Addon_Drone_072(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_Addon_Drone_dash_1(2);Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_drone_total_id_list, Addon_manager.instance.addon_drone_available_id_list, "ADR_072"); });
	}
	public void Addon_Drone_073(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_Addon_Drone_dash_1(3);Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_drone_total_id_list, Addon_manager.instance.addon_drone_available_id_list, "ADR_073"); });
	}
	/// <summary>
	/// Tier 1 of the skill line makes the usual two calls and also sets
	/// Addon_manager.instance.skill_image.sprite to the atlas sprite looked up by the name ADR_087.
	/// Of the three skill entries, only this one changes the image. ADR_082 and ADR_083 pass 2 and
	/// 3 and leave it alone.
	/// </summary>
	public void Addon_Drone_087(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_Addon_Drone_skill_1(1);Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_drone_total_id_list, Addon_manager.instance.addon_drone_available_id_list, "ADR_087"); Addon_manager.instance.skill_image.sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite("ADR_087"); });
	}
	public void Addon_Drone_082(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_Addon_Drone_skill_1(2);Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_drone_total_id_list, Addon_manager.instance.addon_drone_available_id_list, "ADR_082"); });
	}
	public void Addon_Drone_083(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_Addon_Drone_skill_1(3);Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_drone_total_id_list, Addon_manager.instance.addon_drone_available_id_list, "ADR_083"); });
	}
	public void Addon_Drone_091(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_Addon_Drone_support_1(1);Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_drone_total_id_list, Addon_manager.instance.addon_drone_available_id_list, "ADR_091"); });
	}
	public void Addon_Drone_092(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_Addon_Drone_support_1(2);Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_drone_total_id_list, Addon_manager.instance.addon_drone_available_id_list, "ADR_092"); });
	}
	public void Addon_Drone_093(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_Addon_Drone_support_1(3);Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_drone_total_id_list, Addon_manager.instance.addon_drone_available_id_list, "ADR_093"); });
	}
	public void Addon_Drone_101(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_Addon_Drone_support_2(1);Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_drone_total_id_list, Addon_manager.instance.addon_drone_available_id_list, "ADR_101"); });
	}
	public void Addon_Drone_102(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_Addon_Drone_support_2(2);Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_drone_total_id_list, Addon_manager.instance.addon_drone_available_id_list, "ADR_102"); });
	}
	public void Addon_Drone_103(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_Addon_Drone_support_2(3);Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_drone_total_id_list, Addon_manager.instance.addon_drone_available_id_list, "ADR_103"); });
	}
	/// <summary>
	/// Get_Drone_loop takes no tier, so ADR_118 is a single-step entry followed by the usual drone
	/// list update. It makes no legend check and no save.
	/// </summary>
	public void Addon_Drone_118(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_Drone_loop();Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_drone_total_id_list, Addon_manager.instance.addon_drone_available_id_list, "ADR_118"); });
	}
	/// <summary>
	/// Duo handlers differ from the drone and gun handlers. They call only a Get_ method and then
	/// ES3.Save, and they pass no id to any Set_ list method, so these handlers leave the upgrade
	/// lists untouched. The ADU key is written as true after the getter has run, in the same click.
	/// </summary>
	public void Addon_duo_016(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_duo_BloodThunder(); ES3.Save<bool>("ADU_016", true);});
	}
	public void Addon_duo_026(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_Duo_LivingBomb(); ES3.Save<bool>("ADU_026", true); });
	}
	public void Addon_duo_036(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_duo_AxeBomb(); ES3.Save<bool>("ADU_036", true); });
	}
	public void Addon_duo_046(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_Duo_Elemental_ElectricDart(); ES3.Save<bool>("ADU_046", true); });
	}
	public void Addon_duo_056(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_Duo_Elemental_FatalWound(); ES3.Save<bool>("ADU_056", true); });
	}
	public void Addon_duo_066(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_Duo_poisonOfRuin(); ES3.Save<bool>("ADU_066", true); });
	}
	public void Addon_duo_076(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_Duo_Frozen(); ES3.Save<bool>("ADU_076", true); });
	}
	public void Addon_duo_086(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_Duo_FireFlighter(); ES3.Save<bool>("ADU_086", true); });
	}
	public void Addon_duo_096(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_Duo_Barrage(); ES3.Save<bool>("ADU_096", true); });
	}
	public void Addon_duo_106(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_Duo_Shatter(); ES3.Save<bool>("ADU_106", true); });
	}
	public void Addon_duo_116(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_Duo_physical_Whipping(); ES3.Save<bool>("ADU_116", true); });
	}
	public void Addon_duo_126(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_Duo_Elemental_AntiGodBomb(); ES3.Save<bool>("ADU_126", true); });
	}
	public void Addon_duo_136(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_Duo_BzzzBubbleBubble(); ES3.Save<bool>("ADU_136", true); });
	}
	public void Addon_duo_146(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_Duo_ThunderBlizzard(); ES3.Save<bool>("ADU_146", true); });
	}
	public void Addon_duo_156(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_Duo_FrozenMushroom(); ES3.Save<bool>("ADU_156", true); });
	}
	public void Addon_duo_166(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_Duo_Maverick(); ES3.Save<bool>("ADU_166", true); });
	}
	public void Addon_duo_176(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_Duo_FrozenHeart(); ES3.Save<bool>("ADU_176", true); });
	}
	/// <summary>
	/// The duo keys in this group run from ADU_016 to ADU_186 in steps of 10. Each handler saves
	/// under its own key, so a new duo entry needs a key distinct from these to keep a separate
	/// flag.
	/// </summary>
	public void Addon_duo_186(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_Duo_PoisonScarab(); ES3.Save<bool>("ADU_186", true); });
	}
	/// <summary>
	/// Gun handlers call Set_weapon_upgrade_lists with Total_list_weapon_gun and
	/// gun_available_upgrade_list instead of the drone lists. The argument to
	/// Get_gun_shotgun_Core_1 matches the id's last digit, here 1 for WGU_011.
	/// </summary>
	public void Weapon_gun_011(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_gun_shotgun_Core_1(1); Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_gun, Addon_manager.instance.gun_available_upgrade_list, "WGU_011");});
	}

	/// <summary>
	/// The immediate overload makes the same two calls as the button version of WGU_011, run as
	/// soon as it is called, with no click involved. In this group, parameterless overloads exist
	/// only for the tier-1 entries WGU_011, 021, 041, 051, 071 and 081.
	/// </summary>
	public void Weapon_gun_011() {
		Addon_manager.instance.Get_gun_shotgun_Core_1(1); Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_gun, Addon_manager.instance.gun_available_upgrade_list, "WGU_011");
	}
	public void Weapon_gun_012(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_gun_shotgun_Core_1(2); Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_gun, Addon_manager.instance.gun_available_upgrade_list, "WGU_012");});
	}
	public void Weapon_gun_013(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_gun_shotgun_Core_1(3); Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_gun, Addon_manager.instance.gun_available_upgrade_list, "WGU_013"); });
	}
	/// <summary>
	/// Tier 4 closes each gun line: after the list update, Check_weapon_legend_lists is called with
	/// WGU_014. The same last step follows at WGU_024, 044, 054, 074 and 084, each checking its own
	/// id.
	/// </summary>
	public void Weapon_gun_014(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_gun_shotgun_Core_1(4); Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_gun, Addon_manager.instance.gun_available_upgrade_list, "WGU_014"); Addon_manager.instance.Check_weapon_legend_lists("WGU_014"); });
	}
	/// <summary>
	/// The support line for core 1 runs as WGU_021 to WGU_024, passing tiers 1 to 4 to
	/// Get_gun_shotgun_Core_1_support.
	/// </summary>
	public void Weapon_gun_021(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_gun_shotgun_Core_1_support(1); Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_gun, Addon_manager.instance.gun_available_upgrade_list, "WGU_021");  });
	}

	/// <summary>
	/// This is the immediate form of WGU_021. When the button form's sequence changes, this body
	/// has to change with it, or the two paths will apply different steps for the same id.
	/// </summary>
	public void Weapon_gun_021() {
		Addon_manager.instance.Get_gun_shotgun_Core_1_support(1); Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_gun, Addon_manager.instance.gun_available_upgrade_list, "WGU_021");
	}
	public void Weapon_gun_022(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_gun_shotgun_Core_1_support(2); Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_gun, Addon_manager.instance.gun_available_upgrade_list, "WGU_022"); });
	}
	public void Weapon_gun_023(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_gun_shotgun_Core_1_support(3); Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_gun, Addon_manager.instance.gun_available_upgrade_list, "WGU_023"); });
	}
	public void Weapon_gun_024(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_gun_shotgun_Core_1_support(4); Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_gun, Addon_manager.instance.gun_available_upgrade_list, "WGU_024"); Addon_manager.instance.Check_weapon_legend_lists("WGU_024"); });
	}
	/// <summary>
	/// Core 1 legend: Get_gun_shotgun_core_1_legend takes no tier, then the id goes through the
	/// list update and ES3.Save stores true under WGU_035. In this group, legend ids end in 5 (035,
	/// 065, 095), while tiered ids end in 1 to 4.
	/// </summary>
	public void Weapon_gun_035(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_gun_shotgun_core_1_legend(); Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_gun, Addon_manager.instance.gun_available_upgrade_list, "WGU_035"); ES3.Save<bool>("WGU_035", true); });
	}
	/// <summary>
	/// The gatling core 2 line, WGU_041 to WGU_044, passes tiers 1 to 4 to Get_gun_gatling_Core_2.
	/// </summary>
	public void Weapon_gun_041(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_gun_gatling_Core_2(1); Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_gun, Addon_manager.instance.gun_available_upgrade_list, "WGU_041");});
	}

	/// <summary>
	/// This is the immediate form of WGU_041, with the same getter and list update as the button
	/// form above.
	/// </summary>
	public void Weapon_gun_041() {
		Addon_manager.instance.Get_gun_gatling_Core_2(1); Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_gun, Addon_manager.instance.gun_available_upgrade_list, "WGU_041");
	}
	public void Weapon_gun_042(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_gun_gatling_Core_2(2); Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_gun, Addon_manager.instance.gun_available_upgrade_list, "WGU_042");});
	}
	public void Weapon_gun_043(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_gun_gatling_Core_2(3); Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_gun, Addon_manager.instance.gun_available_upgrade_list, "WGU_043"); });
	}
	public void Weapon_gun_044(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_gun_gatling_Core_2(4); Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_gun, Addon_manager.instance.gun_available_upgrade_list, "WGU_044"); Addon_manager.instance.Check_weapon_legend_lists("WGU_044"); });
	}
	/// <summary>
	/// The core 2 support line, WGU_051 to WGU_054, passes tiers 1 to 4 to Get_gun_Core_2_support.
	/// Tier 4 ends with the legend check.
	/// </summary>
	public void Weapon_gun_051(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_gun_Core_2_support(1); Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_gun, Addon_manager.instance.gun_available_upgrade_list, "WGU_051");  });
	}

	public void Weapon_gun_051() {
		Addon_manager.instance.Get_gun_Core_2_support(1); Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_gun, Addon_manager.instance.gun_available_upgrade_list, "WGU_051");
	}
	public void Weapon_gun_052(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_gun_Core_2_support(2); Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_gun, Addon_manager.instance.gun_available_upgrade_list, "WGU_052"); });
	}
	public void Weapon_gun_053(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_gun_Core_2_support(3); Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_gun, Addon_manager.instance.gun_available_upgrade_list, "WGU_053"); });
	}
	public void Weapon_gun_054(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_gun_Core_2_support(4); Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_gun, Addon_manager.instance.gun_available_upgrade_list, "WGU_054"); Addon_manager.instance.Check_weapon_legend_lists("WGU_054"); });
	}
	/// <summary>
	/// The core 2 legend runs the same three steps as WGU_035 (getter, list update, save), with
	/// WGU_065 as both the list id and the ES3 key.
	/// </summary>
	public void Weapon_gun_065(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_gun_gatling_Core_2_legend(); Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_gun, Addon_manager.instance.gun_available_upgrade_list, "WGU_065");  ES3.Save<bool>("WGU_065", true);});
	}
	/// <summary>
	/// The core 3 line, WGU_071 to WGU_074, passes tiers 1 to 4 to Get_gun_Core_3. A parameterless
	/// form of tier 1 follows.
	/// </summary>
	public void Weapon_gun_071(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_gun_Core_3(1); Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_gun, Addon_manager.instance.gun_available_upgrade_list, "WGU_071");  });
	}
	public void Weapon_gun_071() {
		Addon_manager.instance.Get_gun_Core_3(1); Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_gun, Addon_manager.instance.gun_available_upgrade_list, "WGU_071");
	}
	public void Weapon_gun_072(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_gun_Core_3(2); Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_gun, Addon_manager.instance.gun_available_upgrade_list, "WGU_072"); });
	}
	public void Weapon_gun_073(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_gun_Core_3(3); Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_gun, Addon_manager.instance.gun_available_upgrade_list, "WGU_073"); });
	}
	public void Weapon_gun_074(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_gun_Core_3(4); Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_gun, Addon_manager.instance.gun_available_upgrade_list, "WGU_074"); Addon_manager.instance.Check_weapon_legend_lists("WGU_074"); });
	}
	/// <summary>
	/// The core 3 support line, WGU_081 to WGU_084, passes tiers 1 to 4 to Get_gun_Core_3_support.
	/// </summary>
	public void Weapon_gun_081(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_gun_Core_3_support(1); Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_gun, Addon_manager.instance.gun_available_upgrade_list, "WGU_081");  });
	}

	public void Weapon_gun_081() {
		Addon_manager.instance.Get_gun_Core_3_support(1); Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_gun, Addon_manager.instance.gun_available_upgrade_list, "WGU_081");
	}
	public void Weapon_gun_082(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_gun_Core_3_support(2); Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_gun, Addon_manager.instance.gun_available_upgrade_list, "WGU_082"); });
	}
	public void Weapon_gun_083(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_gun_Core_3_support(3); Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_gun, Addon_manager.instance.gun_available_upgrade_list, "WGU_083"); });
	}
	public void Weapon_gun_084(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_gun_Core_3_support(4); Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_gun, Addon_manager.instance.gun_available_upgrade_list, "WGU_084"); Addon_manager.instance.Check_weapon_legend_lists("WGU_084"); });
	}
	/// <summary>
	/// The core 3 legend calls Get_Core_3_legend with no tier, then updates the gun lists and saves
	/// true under WGU_095.
	/// </summary>
	public void Weapon_gun_095(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_Core_3_legend(); Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_gun, Addon_manager.instance.gun_available_upgrade_list, "WGU_095"); ES3.Save<bool>("WGU_095", true); });
	}
	public void Weapon_gun_101(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_gun_sub_1(1); Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_gun, Addon_manager.instance.gun_available_upgrade_list, "WGU_101");});
	}
	public void Weapon_gun_102(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_gun_sub_1(2); Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_gun, Addon_manager.instance.gun_available_upgrade_list, "WGU_102");});
	}
	public void Weapon_gun_103(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_gun_sub_1(3); Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_gun, Addon_manager.instance.gun_available_upgrade_list, "WGU_103"); });
	}
	public void Weapon_gun_111(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_gun_sub_2(1); Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_gun, Addon_manager.instance.gun_available_upgrade_list, "WGU_111");});
	}
	public void Weapon_gun_112(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_gun_sub_2(2); Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_gun, Addon_manager.instance.gun_available_upgrade_list, "WGU_112");});
	}
	public void Weapon_gun_113(Button button) {
		button.onClick.AddListener(delegate { Addon_manager.instance.Get_gun_sub_2(3); Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_gun, Addon_manager.instance.gun_available_upgrade_list, "WGU_113"); });
	}
	/// <summary>
	/// For WGU_121 the listener's body is empty, so a click on that button calls nothing on
	/// Addon_manager, updates no list and saves no key.
	/// </summary>
	public void Weapon_gun_121(Button button) {
		button.onClick.AddListener(delegate {});
	}
}
