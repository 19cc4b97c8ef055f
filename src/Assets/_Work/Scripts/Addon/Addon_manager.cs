/*
 * Acts as the scene-wide hub that holds inspector-assigned weapons, object poolers, addon
 * components and UI references, reached by other code through the lazily found static instance.
 * Check_legend_addon_count scans the active addon codes and weapon-upgrade codes for legendary
 * suffixes, saves achievement flags through ES3, may unlock the Sparrow avatar, and then calls
 * Legend_chance_modifier. Update offers keyboard debug shortcuts, but only on devices whose name
 * appears in Infinity_mode_data_manager.Instance.test_device_id. The two Renewal_skill overloads
 * either swap the equipped skill ability for another component or re-key the current one. In both,
 * the old skill code is taken out of the active addon list first, and the character's ability
 * cache is then rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MoreMountains.Feedbacks;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Dorsatra.Util;
using Dorsatra.Roguelike.TopDown_Custom;
using Random = UnityEngine.Random;

public partial class Addon_manager : MonoBehaviour
{
	/// <summary>
	/// Backing field for instance; it stays null until the getter first finds a manager in the
	/// scene.
	/// </summary>
	protected static Addon_manager _instance;
	public static Addon_manager instance {
		get {
			// Unity's overloaded equality also treats a destroyed manager as null, so the getter
			// searches the scene again in that case. If no Addon_manager exists, it keeps
			// returning null and every caller must cope with that.
			if(_instance == null)
			{
				// FindObjectOfType walks the loaded scene, so it runs only on a cache miss, not on
				// every access.
				_instance = FindObjectOfType<Addon_manager>();
			}
			return _instance;
		}
	}
	public GameObject ExpOrbPopUpUi;
	public bool Testing;
	public bool duoTest;
	
	public Image[] pause_soulcode_slots;
	public RectTransform rt_soulcode_tooltip;
	public TextMeshProUGUI soulcode_name_text;
	public TextMeshProUGUI soulcode_description_text;

	[Header("출현 애드온 갯수")]
	public AddonNum gameVersion;
	
	[Header("전설 듀오 체크")]
	public bool legendOn;
	public Addon_type legendAddonType;
	public bool duoOn;
	public string duoCode;

	public Addon_type duoAddon_1_type;
	public Addon_type duoAddon_2_type;
	
	


	public GameObject hackerTooltipParent;
	public TextMeshProUGUI hackerTooltipNameText;
	public TextMeshProUGUI hackerTooltipContentText;

	public Reward_base current_selected_reward;
	public GameObject interactable_button_guide;

	public List<Reward_base> current_popup_rewards;

	// 업그레이드 페이지 컨넥터 UI
	public GameObject weaponUpgrade_connector_ui;
	public GameObject weapon_upgrader_button_parent;
	public GameObject weapon_upgrader_home_parent;

	// 스킬페이지 컨넥터 UI
	public GameObject addon_connector_ui;
	public GameObject addon_connector_button_parent;
	public GameObject addon_connector_home_parent;

	// 지속형 액티브용 유일 릭 줍줍
	public MMSimpleObjectPooler random_single_relic_pooler;

	//지속형 패시브 유일 아이템 코드 줍줍
	public GameObject addon_collector;

	[MMInspectorGroup("Total 애드온 리스트", true, 13)]
	[Header("Total 애드온 리스트")] 
	public MMFeedbacks open_ui_feedback;
	public MMFeedbacks legendPopUpFeedbacks;
	//레전드 연출
	

	// 180920 현재장착스킬메뉴 호출용
	[MMInspectorGroup("현재 선택한 스킬", true, 13)]
	[Header("현재 선택한 스킬")]
	public Skill_ability current_equipped_skill_ability;
	public Image skill_image;
	public Image dash_image;
	public TextMeshProUGUI spell_text;
	public GameObject skill_icon_box;
	public GameObject dash_icon_box;
	public MMFeedbacks gemRecoverSoundFeedback;

	public Critical_skill_ability critical_skill_ability;
	public Poison_skill_ability poison_skill_ability;
	public RemoteBomb_skill_ability remoteBomb_skill_ability;
	public Ice_ora_mei_skill_ability ice_ora_skill_ability;
	public Ice_shield_skill_ability ice_shield_skill_ability;
	public Bolt_skill_ability bolt_skill_script;
	public GameObject boltSkillAttacker;
	public Drone_skill_ability drone_skill_script;
	// 180920 현재장착스킬메뉴 호출용 끝

	bool is_test_button;
	private BuffObject lokiMagic;
	private int lokiCount;
	private int lokiGetLevelUpCount;

	[Header("TEST 무기 선택 버튼")]
	[MMInspectorGroup("TEST 무기 선택 버튼", true, 13)]
	public Button[] Weapon_buttons;
	public Button gun_button;
	public Button whirl_button;
	public Button sword_button;
	public Button howitzer_button;
	public Button laser_button;
	public GameObject addon_panel;
	
	// weapon script 뽑아오기 시작
	[MMInspectorGroup("Weapon prefab", true, 13)]
	[Header("웨폰 프리팹")]
	public Weapon weapon_gun;
	public Weapon weapon_whirlwind;
	public Weapon weapon_howitzer;
	public Weapon weapon_new_howitzer;
	public Weapon weapon_laser;
	public Weapon weapon_sycthe;
	public Weapon weapon_hammer;
	public Weapon weapon_lobby_howitzer;
	public Weapon weapon_sword;
	public MMSimpleObjectPooler icicle_hit_particle_pooler;
	public MMSimpleObjectPooler axeHitParticlePooler;
	public MMSimpleObjectPooler droneCrushHitParticlePooler;
	public MMSimpleObjectPooler Custom_damge_zone_for_cooltime_pooler;
	// 무기 프리팹 끝

	
	[Header("울프탄")]
	public Bezier_projectile_weapon wolf_weapon;
	public MMSimpleObjectPooler wolfHomingPooler;

	[Header("분할탄")]
	public Custom_weapon spread_bullet_weapon;
	public bool spread_bullet_on;

	[Header("아이스 스파이크")]
	public GameObject ice_spike_weapon;

	[Header("디아블 잠브")]
	public Custom_weapon diableJambeWeapon;
	public MMSimpleObjectPooler diableJambeFireProjectilePooler;
	
	[Header("상어 프리팹")]
	public MMSimpleObjectPooler shark_explosion_pooler;

	[MMInspectorGroup("RemoteBomb prefab", true, 13)]
	[Header("리모컨 프리팹")]
	public Remote_bomb_weapon remote_bomb_weapon;
	public MMSimpleObjectPooler remote_normal_sphere_model_pooler;
	public MMSimpleObjectPooler normal_remote_sphere_explosion_pooler;
	public MMSimpleObjectPooler special_remote_sphere_model_pooler;
	public MMSimpleObjectPooler special_remote_sphere_explosion_pooler;
	public MMSimpleObjectPooler remote_normal_cube_model_pooler;
	public MMSimpleObjectPooler normal_remote_cube_explosion_pooler;
	public MMSimpleObjectPooler special_remote_cube_model_pooler;
	public MMSimpleObjectPooler special_remote_cube_explosion_pooler;

	[MMInspectorGroup("ICE prefab", true, 13)]
	[Header("빙결 프리팹")]
	// 아이스 프리팹
	public Custom_weapon ice_beam_weapon;
	public MMSimpleObjectPooler ice_beam_projectile_pooler;

	public Custom_weapon icicle_physical_weapon;
	public Custom_weapon icicle_call_weapon;
	public bool icicle_weapon_on;

	public GameObject ice_ora_weapon_model;
	public Transform ice_ora_shoot_pos;

	public MMSimpleObjectPooler iceNova_pooler;
	
	[Header("볼트 프리팹")]
	public GameObject electric_ball_splash_weapon;
	public GameObject bolt_core_2_legend_weapon;
	public MMSimpleObjectPooler bolt_lightning_pooler;
	public MMSimpleObjectPooler bolt_Critical_lightning_pooler;
	public MMSimpleObjectPooler bolt_normal_hit_effect_pooler;
	public MMSimpleObjectPooler bolt_critical_hit_effect_pooler;
	public MMSimpleObjectPooler normal_electric_ball_pooler;
	public MMSimpleObjectPooler orbit_electric_ball_pooler;
	public MMSimpleObjectPooler thunder_wave_pooler;
	public Custom_weapon electricBallExplosionWeapon;
	public MMSimpleObjectPooler boltHitParticlePooler;

	[Header("포이즌 프리팹")]
	// 포이즌 프리팹
	public Custom_weapon poison_dart_weapon;
	public Custom_weapon mushroom_weapon;
	public Custom_weapon poison_floor_weapon;
	public MMSimpleObjectPooler mushroom_explosion_pooler;
	public MMSimpleObjectPooler mushroom_upgrade_explosion_pooler;
	
	[Header("듀오 프리팹")]
	// 듀오 프리팹
	public MMSimpleObjectPooler bombBallPooler;
	public MMSimpleObjectPooler bombBallExplosionPooler;
	public MMSimpleObjectPooler axeBombExplosionPooler;
	public MMSimpleObjectPooler electricDartPooler;
	public Custom_weapon bloodThunderWeapon;
	public MMSimpleObjectPooler droneIceBeamProjectilePooler;
	public MMSimpleObjectPooler barrageExplosionPooler;
	public MMSimpleObjectPooler frozenBombModelPooler;
	public MMSimpleObjectPooler frozenBombExplosionPooler;
	public MMSimpleObjectPooler flakeShootingWeaponPooler;
	public MMSimpleObjectPooler flakeProjectilePooler;
	public MMSimpleObjectPooler flakeSummonProjectilePooler;
	public MMSimpleObjectPooler antiGodBombExplosionPooler;
	public MMSimpleObjectPooler iceMushRoomModelPooler;
	public MMSimpleObjectPooler iceMushroomExplosionPooler;
	public MMSimpleObjectPooler interCepterSmallPoisonFloorPooler;
	public MMSimpleObjectPooler electricPoisonFloorPooler;
	public MMSimpleObjectPooler thunderStormBlizzardPooler;
	public MMSimpleObjectPooler thunderStormBlizzard_thunderProjectilePooler;
	public MMSimpleObjectPooler frostHeartPooler;
	public MMSimpleObjectPooler GroundHitDustParticlePooler;

	[MMInspectorGroup("Critical prefab", true, 13)]
	[Header("크리티컬 프리팹")]
	// 크리티컬 프리팹
	public GameObject coc_projectile_weapon;
	public GameObject coc_floor_weapon;
	public GameObject body_bomb_weapon;
	
	[Header("드론 프리팹")]
	[MMInspectorGroup("드론", true, 13)]
	// 드론 프리팹
	public MMSimpleObjectPooler droneLaserPooler;
	public MMSimpleObjectPooler interCepterScarabExplosionPooler;
	public MMSimpleObjectPooler intercepterBulletPooler;
	public MMSimpleObjectPooler copyDroneBulletPooler;
	public MMSimpleObjectPooler eliteDroneNormalBulletPooler;
	public MMSimpleObjectPooler copyGunBulletPooler;
	public MMSimpleObjectPooler copyRocketPooler;
	public MMSimpleObjectPooler copyRocketExplosionPooler;
	public Custom_weapon photonCannonWeapon;
	public MMSimpleObjectPooler photonProjectilePooler;
	public Custom_weapon mineWeapon;
	public MMSimpleObjectPooler mineExplosionPooler;	
	public MMSimpleObjectPooler battleBarrageExplosionPooler;
	public MMSimpleObjectPooler smallCrushDronePooler;

	[MMInspectorGroup("크리티컬 애드온", true, 13)]
	[Header("크리티컬 애드온")]
	public Addon_critical_core_1_cocAxe addon_critical_core_1_cocAxe;
	public Addon_critical_core_1_support_cocSlash addon_critical_core_1_support_cocSlash;
	public Addon_critical_core_2_criticalAttack addon_critical_core_2_criticalAttack;
	public Addon_critical_core_2_legend addon_critical_core_2_legend;
	public Addon_critical_core_2_support_chain addon_critical_core_2_chain;
	public Addon_critical_core_1_legend_chance addon_critical_legend_chance;
	public Addon_critical_dash_ability_1 addon_critical_dash_1;
	public Addon_critical_utility_movement addon_critical_utility_movement;
	public Addon_critical_skill_1 addon_critical_skill_1;
	public Addon_critical_support_1 addon_critical_support_1;
	public Addon_critical_support_2 addon_critical_support_2;
	public Addon_critical_loop addon_critical_loop;
	
	[Header("볼트 애드온")]
	[MMInspectorGroup("볼트애드온", true, 13)]
	public Addon_bolt_core_1_chain_lightning addon_bolt_core_1_chain_lightning;
	public Addon_bolt_core_2_support_orbit_ElectricBall addon_bolt_core_2_support_orbit_ball;
	public Addon_bolt_skill_thunder_wave addon_bolt_skill_1;
	public Addon_bolt_dash_1 addon_bolt_dash_1;
	public Addon_bolt_core_2_electric_ball addon_bolt_core_2_electric_ball;
	public Addon_bolt_core_2_legend_rod addon_bolt_core_2_legend_rod;
	public Addon_bolt_core_1_support_thunder addon_bolt_core_1_support_thunder;
	public Addon_bolt_core_1_legend_evolution addon_bolt_core_1_legend_evolution;
	public Addon_bolt_sub_1 addon_bolt_sub_1;
	public Addon_bolt_sub_2 addon_bolt_sub_2;
	public Addon_bolt_loop addon_bolt_loop;
	
	[MMInspectorGroup("아이스 애드온", true, 13)]
	[Header("아이스 애드온")]
	public Addon_ice_core_1_beam addon_ice_core_1_beam;
	public Addon_ice_core_1_support addon_ice_core_1_support;
	public Addon_ice_core_2_skill addon_ice_core_2_skill;
	public Addon_ice_core_2_support addon_ice_core_2_support;
	public Addon_ice_core_1_legend addon_Ice_Core_1_Legend;
	public Addon_ice_core_2_legend addon_Ice_Core_2_Legend;
	public Addon_ice_dash_1 addon_Ice_Dash_1;
	public Addon_ice_skill_2 addon_Ice_Skill_2;
	public Addon_ice_support_1 addon_ice_support_1;
	public Addon_ice_support_2 addon_Ice_support_2;
	public Addon_ice_loop addon_ice_loop;
	public bool ice_freeze_damage_on;
	public float ice_freeze_added_final_percentage;
	
	[MMInspectorGroup("리모컨폭 애드온", true, 13)]
	[Header("리모컨폭 애드온")]
	public Addon_remoteBomb_core_1_normal_sphere addon_RemoteBomb_Core_1_Normal_sphere;
	public Addon_remoteBomb_core_1_normal_cube addon_RemoteBomb_Core_1_Support_cube;
	public Addon_remoteBomb_core_1_legend addon_RemoteBomb_Core_1_Legend;
	public Addon_remoteBomb_core_2_special_sphere addon_RemoteBomb_Core_2_Special_sphere;
	public Addon_remoteBomb_core_2_special_cube addon_RemoteBomb_Core_2_Support_cube;
	public Addon_remoteBomb_core_2_legend addon_RemoteBomb_Core_2_Legend;
	public Addon_remoteBomb_dash_1 addon_RemoteBomb_Dash_1;
	public Addon_remoteBomb_skill_1 addon_RemoteBomb_Skill_1;
	public Addon_remoteBomb_support_1 addon_remoteBomb_support_1;
	public Addon_remoteBomb_support_2 addon_remoteBomb_support_2;
	public Addon_remoteBomb_loop addon_bomb_loop;
	
	[MMInspectorGroup("포이즌", true, 13)]
	[Header("포이즌 애드온")]
	public Addon_poison_core_1_poisonWeapon addon_Poison_Core_1_PoisonWeapon;
	public Addon_poison_core_1_support_poison_dart addon_Poison_Core_1_Support_Poison_Dart;
	public Addon_poison_core_2_mushroom addon_Poison_Core_2_Mushroom;
	public Addon_poison_core_2_support_poison_floor addon_Poison_Core_2_Support_Poison_Floor;
	public Addon_poison_core_1_legend addon_Poison_Core_1_Legend;
	public Addon_poison_core_2_legend addon_Poison_Core_2_Legend;
	public Addon_poison_dash_1 addon_Poison_Dash_1;
	public Addon_poison_skill_1 addon_poison_skill_1;
	public Addon_poison_support_1 addon_poison_support_1;
	public Addon_poison_support_2 addon_poison_support_2;
	public Addon_poison_loop addon_poison_loop;
	
	[Header("드론 애드온")]
	[MMInspectorGroup("드론", true, 13)]
	public Addon_drone_core_1_copyDrone addon_Drone_Core_1_CopyDrone;
	public Addon_drone_core_1_support_eliteDrone addon_Drone_Core_1_Support_EliteDrone;
	public Addon_drone_core_1_legend addon_drone_core_1_legend;
	public Addon_drone_core_2_motherShip addon_Drone_Core_2_MotherShip;
	public Addon_drone_core_2_support_crushDrone addon_Drone_Core_2_Support_CrushDrone;
	public Addon_drone_core_2_legend addon_Drone_Core_2_Legend;
	public Addon_drone_dash_1 addon_Drone_Dash_1;
	public Addon_drone_skill_1 addon_Drone_Skill_1;
	public Addon_drone_Support_1 addon_Drone_Support_1;
	public Addon_drone_Support_2 addon_Drone_Support_2;
	public Addon_drone_loop addon_drone_loop;

	[MMInspectorGroup("듀오 애드온", true, 13)]
	[Header("속성 듀오 애드온")]
	public Addon_Duo_Elemental_BombBall addon_duo_elemental_LivingBomb;
	public Addon_Duo_Elemental_AxeBomb addon_duo_elemental_axeBomb;
	public Addon_Duo_Elemental_ElectricPosionDart addon_Duo_Elemental_ElectricPosionDart;
	public Addon_Duo_Elemental_FatalWound addon_duo_fatalWound;
	public Addon_Duo_Elemental_BloodThunder addon_Duo_Elemental_BloodThunder;
	public Addon_Duo_Elemental_PoisonOfRuin Addon_Duo_Elemental_PoisonOfRuin;
	[Header("물리 듀오 애드온")]
	public Addon_Duo_Physical_AntiGodBomb addon_Duo_Physical_AntiGodBomb;
	public Addon_Duo_physical_BarrageOfHero addon_Duo_Physical_BarrageOfHero;
	public Addon_Duo_Physical_FrostDrone addon_Duo_Physical_FrostDrone;
	public Addon_Duo_physical_Frozen addon_Duo_Physical_Frozen;
	public Addon_Duo_physical_Shatter addon_Duo_Physical_Shatter;
	public Addon_Duo_Physical_Whipping Addon_Duo_Physical_Whipping;
	[Header("콜 듀오 애드온")]
	public Addon_Duo_Call_BzzzBubbleBubble Addon_Duo_Call_BzzzBubbleBubble;
	public Addon_Duo_Call_FrozenHeart addon_Duo_Call_FrozenHeart;
	public Addon_Duo_Call_FrozenMushroom Addon_Duo_Call_FrozenMushroom;
	public Addon_Duo_Call_Maverick Addon_Duo_Call_Maverick;
	public Addon_Duo_Call_PoisonInterCepter addon_Duo_Call_PoisonInterCepter;
	public Addon_Duo_Call_ThunderBlizzard Addon_Duo_Call_ThunderBlizzard;

	private Relic_func_database relic_func_database;

	private WeightedRandomPicker<Addon_type> addon_pickWeight_lists;

	[Header("Test_object")]
	public GameObject[] test_objects;
	
	/// <summary>
	/// Each bool in this block exists only to carry an MMInspectorButton attribute, which draws an
	/// inspector button that calls the method named in its string. MMReadOnly keeps the bool itself
	/// from being edited.
	/// </summary>
	[MMInspectorButton("Get_duo_BloodThunder")]
	[MMReadOnly]
	public bool duo_addon_BloodThunder;
	[MMInspectorButton("Get_Duo_Elemental_LivingBomb")]
	[MMReadOnly]
	public bool duo_LivingBomb;
	[MMInspectorButton("Get_Duo_AxeBomb")]
	[MMReadOnly]
	public bool duo_AxeBomb;
	[MMInspectorButton("Get_Duo_ElectricDart")]
	[MMReadOnly]
	public bool duo_ElectricDart;
	[MMInspectorButton("Get_Duo_FatalWound")]
	[MMReadOnly]
	public bool duo_FatalWound;
	[MMInspectorButton("Get_Duo_poisonOfRuin")]
	[MMReadOnly]
	public bool duo_poisonOfRuin;
	[MMInspectorButton("Get_Duo_Frozen")]
	[MMReadOnly]
	public bool duo_Frozen;
	[MMInspectorButton("Get_Duo_FireFlighter")]
	[MMReadOnly]
	public bool duo_FireFlighter;
	[MMInspectorButton("Get_Duo_Barrage")]
	[MMReadOnly]
	public bool duo_Barrage;
	[MMInspectorButton("Get_Duo_Shatter")]
	[MMReadOnly]
	public bool duo_Shatter;
	[MMInspectorButton("Get_Duo_Whipping")]
	[MMReadOnly]
	public bool duo_Whipping;
	[MMInspectorButton("Get_Duo_AntiGodBomb")]
	[MMReadOnly]
	public bool duo_AntiGodBomb;
	[MMInspectorButton("Get_Duo_BzzzBubbleBubble")]
	[MMReadOnly]
	public bool duo_BzzzBubbleBubble;
	[MMInspectorButton("Get_Duo_ThunderBlizzard")]
	[MMReadOnly]
	public bool duo_ThunderBlizzard;
	[MMInspectorButton("Get_Duo_FrozenMushroom")]
	[MMReadOnly]
	public bool duo_FrozenMushroom;
	[MMInspectorButton("Get_Duo_Maverick")]
	[MMReadOnly]
	public bool duo_Maverick;
	[MMInspectorButton("Get_Duo_FrozenHeart")]
	[MMReadOnly]
	public bool duo_FrozenHeart;
	[MMInspectorButton("Get_Duo_PoisonScarab")]
	[MMReadOnly]
	public bool duo_PoisonScarab;
	/// <summary>
	/// Unlike the duo buttons above, this one has no MMReadOnly, so its bool stays editable in the
	/// inspector.
	/// </summary>
	[MMInspectorButton("Get_Addon_ice_core_2_skill")]
	public bool ice______;

	// weapon script
	// 총
	public Weapon_gun gun_script;

	// 회오리
	public Weapon_whirlWind whirlwind_script;

	// 바주카
	public Weapon_howitzer weapon_howtizer_script;

	public Weapon_howitzer_new weapon_new_howtizer_script;

	// 레이저
	public Weapon_laser weapon_laser_script;

	// 망치
	public Weapon_hammer hammer_script;

	// 낫
	public Weapon_scythe scythe_script;
	// weapon script 뽑아오기 끝

	//[Header("선택한 애드온 리스트")]
	//[MMInspectorGroup("선택한 애드온 리스트", true, 13)]
	//public List<string> current_activate_addons_ids_list;
	// 무기에 장착한 애드온 임시 리스
	//public List<string> current_activated_weapon_upgrade_list;
	//public List<GameObject> testing_buttons;

	public void Check_legend_addon_count()
	{
		// A legendary entry is recognised only by the last character of its code. Addon codes
		// count when they end in '5' or '6', weapon-upgrade codes only when they end in '5'.
		// Example: addons ["a15", "b23"] with weapon upgrades ["c06"] give 1, because '6' is not
		// checked for weapons.
		int legend_count = 0;
		for (int check_legend = 0; check_legend < current_activate_addons_ids_list.Count; check_legend++)
		{
			// EndsWith with a char argument compares only the final character. An empty code never
			// matches, so it adds nothing to the count.
			if (current_activate_addons_ids_list[check_legend].EndsWith('5') || current_activate_addons_ids_list[check_legend].EndsWith('6'))
			{
				legend_count++;
			}
		}

		for (int check_weapon = 0; check_weapon < current_activated_weapon_upgrade_list.Count; check_weapon++)
		{
			if (current_activated_weapon_upgrade_list[check_weapon].EndsWith('5'))
			{
				legend_count++;
			}
		}

		// These flags are only ever written as true here. A later call with a lower count leaves
		// earlier saves in place and does not clear them.
		if (legend_count >= 1)
		{
			ES3.Save("Get_first_legend_addon", true);
		}
		// Two or more legendary entries, counted across both lists together, satisfy the
		// two-legend achievement. One legendary addon plus one legendary weapon upgrade also
		// qualifies.
		if (legend_count >= 2)
		{
			// 애드온 두개 모두 전설이 되었을 경우 업적 완료
			ES3.Save("Chicken_two_legend", true);
			// The three checks run left to right with short-circuiting. The avatar's
			// open-condition delegate is invoked first, then the saved Sparrow_locked flag is
			// loaded, and last the in-memory unlocked list is checked so an avatar unlocked
			// earlier this session is skipped.
			if (Avatar_condition_data.avatar_open_conditions["Sparrow"].Invoke() && ES3.Load<bool>("Sparrow_locked") && !Avatar_condition_data.unlocked_avatar_list.Contains("Sparrow"))
			{
				// The persisted flag is cleared before the notice opens, so a restart does not
				// unlock Sparrow again.
				ES3.Save<bool>("Sparrow_locked", false);
				Infinity_mode_game_manager.instance.Open_avatar_unlock_notice("Sparrow");
				// Adding the name here makes the Contains check fail on later calls in the same
				// session, so the notice is shown once.
				Avatar_condition_data.unlocked_avatar_list.Add("Sparrow");
			}
		}
		
		//전설확률 평가
		Legend_chance_modifier();
	}
	
	/// <summary>
	/// Every shortcut below sits behind a device-name check, so on devices not listed in
	/// test_device_id this Update does nothing.
	/// </summary>
	private void Update()
	{
		// 테스트 기능 추가
		if (Infinity_mode_data_manager.Instance.test_device_id.Contains(SystemInfo.deviceName))
		{
			// M flips the testing buttons and the damage-meter button together. Both follow the
			// single is_test_button state for the testing buttons, while the damage-meter button
			// follows its own active state.
			if (Input.GetKeyDown(KeyCode.M))
			{
				// 버튼 테스트 모드 on/off
				if (!is_test_button)
				{
					// Every entry in testing_buttons is shown or hidden as a group, and
					// is_test_button records which way the last press went.
					for (int on_button = 0; on_button < testing_buttons.Count; on_button++)
					{
						testing_buttons[on_button].SetActive(true);
					}
					is_test_button = true;
				}
				else
				{
					for (int off_button = 0; off_button < testing_buttons.Count; off_button++)
					{
						testing_buttons[off_button].SetActive(false);
					}
					is_test_button = false;
				}

				// Both the manager instance and its button are checked with Unity's null semantics
				// first, so a scene without a damage meter just skips this part.
				if (Damage_meter_manager.instance && Damage_meter_manager.instance.new_damage_meter_panel_button)
				{
					// activeInHierarchy is also false when a parent object is inactive. In that
					// case this branch calls SetActive(true) on the button even if the button
					// itself is already active.
					if (!Damage_meter_manager.instance.new_damage_meter_panel_button.activeInHierarchy)
					{
						Damage_meter_manager.instance.new_damage_meter_panel_button.gameObject.SetActive(true);
					}
					else
					{
						Damage_meter_manager.instance.new_damage_meter_panel_button.gameObject.SetActive(false);
					}
				}
				
			}
			
			if (Input.GetKeyDown(KeyCode.L))
			{
				// 시간 2배 속도로 하는 기능 테스트
				Time.timeScale *= 2f;
				// Scaling the fixed step with the time scale keeps physics at about 50 steps per
				// real second. Example: one L press from normal speed gives timeScale 2 and
				// fixedDeltaTime 0.04. Presses compound, so three presses give 8x.
				Time.fixedDeltaTime = 0.02f * Time.timeScale;
			}
			
			if (Input.GetKeyDown(KeyCode.K))
			{
				// 시간 1/2 속도로 하는 기능 테스트
				Time.timeScale *= 0.5f;
				// K mirrors L. From timeScale 2, one press returns to 1 with fixedDeltaTime 0.02,
				// and repeated presses keep halving.
				Time.fixedDeltaTime = 0.02f * Time.timeScale;
			}
			
			if (Input.GetKeyDown(KeyCode.P))
			{
				// Loads the scene at build index 2 in single mode, which unloads the current scene
				// along with this manager's state.
				UnityEngine.SceneManagement.SceneManager.LoadScene(2);
			}
		}
	}

	/// <summary>
	/// Swaps the equipped skill to a different Skill_ability component. The old component is
	/// disabled and loses its reload-spell flag, and the new one is marked, re-obtained and given
	/// SkillCode. The shown code only removes the old code from current_activate_addons_ids_list
	/// and never adds SkillCode to it.
	/// </summary>
	public void Renewal_skill(Skill_ability newSkill, string SkillCode) // 현재 스킬스크립트 업그레이드용
	{
		string oldSkillPanelString = SubstringLeft(current_equipped_skill_ability.skill_code, 3);
		string oldSkillAddonCode = SubstringLeft(current_equipped_skill_ability.skill_code, 6);

		// Matching uses the old skill's code, so this loop must run before
		// current_equipped_skill_ability is reassigned below.
		for (int resetString = 0; resetString < current_activate_addons_ids_list.Count; resetString++)
		{
			if (current_activate_addons_ids_list[resetString] == current_equipped_skill_ability.skill_code) 
			{
				current_activate_addons_ids_list.Remove(current_activate_addons_ids_list[resetString]);
			}
		}
		// Both flags are cleared through the old reference while it is still held. After the
		// assignment on the next lines, that component can no longer be reached from here.
		current_equipped_skill_ability.enabled = false;
		current_equipped_skill_ability.is_current_reload_spell = false;
		current_equipped_skill_ability = newSkill;
        current_equipped_skill_ability.is_current_reload_spell = true;
        // ReObtainSkill runs before skill_code is assigned, so at that moment the new ability
        // still carries whatever code it had before this call.
        current_equipped_skill_ability.ReObtainSkill();
        current_equipped_skill_ability.skill_code = SkillCode;
		// The character's ability cache is rebuilt after the swap so it reflects the changed
		// enabled and equipped components.
		TopDown_custom_myCharacter.instance.CacheAbilities();
		C_Addon_name_DT.GetEntity(SkillCode);
	}
    /// <summary>
    /// Re-keys the current skill component in place instead of swapping it. The old code is removed
    /// from the active addon list and the same ability is given SkillCode.
    /// </summary>
    public void Renewal_skill(string SkillCode) // 현재 스킬스크립트 업그레이드용
	{
		string oldSkillPanelString = SubstringLeft(current_equipped_skill_ability.skill_code, 3);
		string oldSkillAddonCode = SubstringLeft(current_equipped_skill_ability.skill_code, 6);

		for (int resetString = 0; resetString < current_activate_addons_ids_list.Count; resetString++) {
			if (current_activate_addons_ids_list[resetString] == current_equipped_skill_ability.skill_code) {
				current_activate_addons_ids_list.Remove(current_activate_addons_ids_list[resetString]);
			}
		}
		// Disabling and then re-enabling the same component makes Unity run its OnDisable and
		// OnEnable. Because the code is assigned in between, OnEnable sees the new SkillCode.
		// Unlike the other overload, is_current_reload_spell is left unchanged and ReObtainSkill
		// is not called.
		current_equipped_skill_ability.enabled = false;
		current_equipped_skill_ability.skill_code = SkillCode;
		current_equipped_skill_ability.enabled = true;
		// The abilities are re-cached here too, after the component has been re-enabled, so the
		// cache reflects its final state.
		TopDown_custom_myCharacter.instance.CacheAbilities();
		C_Addon_name_DT.GetEntity(SkillCode);
	}
}
