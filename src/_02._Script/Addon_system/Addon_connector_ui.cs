/*
 * Runs the upgrade-choice popup for one addon type. OnEnable pauses the game and asks
 * Addon_manager for candidate upgrade ids. It then binds those ids to the choice buttons and draws
 * the first one in the detail panel. Selecting, hovering or rerolling redraws that panel from the
 * id's last character: '8' gives a single loop node, '5' or '6' a legend icon, and anything else a
 * four-node tree with arrows, locks and synergy icons. Each full redraw rebuilds the final select
 * button's listeners from funcs_collector.upgrade_link_funcs, or for '7' ids routes them through a
 * warning panel. OnDisable clears listeners, highlights, coroutines and the pause.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DarkTonic.MasterAudio;
using BansheeGz.BGDatabase;
using TMPro;
using MoreMountains.TopDownEngine;
using DG.Tweening;
using UnityEngine.Events;
using MoreMountains.Tools;
using UnityEngine.EventSystems;

/// <summary>
/// Popup component built on Build_ui_base. Its fields are scene references assigned in the
/// inspector. The methods below share current_selected_upgrade_id, arrowCoroutine and
/// is_black_input.
/// </summary>
public class Addon_connector_ui : Build_ui_base
{
    [Header("프로필 이미지")]
    public Image character_profile_image;
    /// <summary>
    /// Character portraits. Upload_nodes_to_ui swaps them into character_profile_image according to
    /// current_selected_addon_item_type.
    /// </summary>
    public Sprite critical_profile_sprite;
    public Sprite bolt_profile_sprite;
    public Sprite bomb_profile_sprite; // 원격 폭탄
    public Sprite virus_profile_sprite; // 독소
    public Sprite ice_profile_sprite; // 얼음
    public Sprite drone_profile_sprite; // 드론

    [Header("태그 이미지")]
    public Image tag_image;
    public TextMeshProUGUI tag_text;
    /// <summary>
    /// Tag badge sprites, assigned to tag_image by Change_tag_label together with a localized
    /// label.
    /// </summary>
    public Sprite normal_tag_sprite;
    public Sprite dash_tag_sprite;
    public Sprite loop_tag_sprite;
    public Sprite spell_tag_sprite;
    public Sprite spell_support_sprite;
    public Sprite sysnergy_sprite;
    public Sprite ultimate_sprite;

    /// <summary>
    /// Hover tooltip box. PopUp_toolTip_when_mouseOnButton fills its two texts but never toggles
    /// the box. OnDisable hides it.
    /// </summary>
    public GameObject mouseOnTooltipBoxObject;
    public RectTransform mouseOnTooltipBoxRect;
    public TextMeshProUGUI mouseOnTooltipBoxName_text;
    public TextMeshProUGUI mouseOnTooltipBoxContent_text;

    /// <summary>
    /// First choice button. OnEnable selects it after the choices are uploaded, so keyboard or
    /// controller focus starts on the first choice.
    /// </summary>
    public Button addon_ui_button_0;
    public Button addon_ui_button_1;
    public Button addon_ui_button_2;
    public Button addon_ui_button_3;

    /// <summary>
    /// Suffix _0 pairs belong to the upward arrows out of node 1 (1→2, 1→3). Suffix _1 pairs belong
    /// to the arrows into node 4 (2→4, 3→4). The blink alternates between the highlight and origin
    /// sprite of one pair.
    /// </summary>
    public Sprite arrowOrigin_sprite_0;
    public Sprite arrowHighlight_sprite_0;
    public Sprite arrowOrigin_sprite_1;
    public Sprite arrowHighlight_sprite_1;

    /// <summary>
    /// The four tree arrows that can blink. Off_arrowHighlight resets each one to its origin
    /// sprite.
    /// </summary>
    public Image arrowHighlight_1_to_2;
    public Image arrowHighlight_1_to_3;
    public Image arrowHighlight_2_to_4;
    public Image arrowHighlight_3_to_4;

    /// <summary>
    /// Choice buttons, indexed in parallel with addon_button_scripts. Index i of both lists
    /// receives the i-th uploaded id.
    /// </summary>
    public List<Button> addon_ui_buttons = new List<Button>();
    
    public List<Addon_button> addon_button_scripts = new List<Addon_button>();
    /// <summary>
    /// Alpha 0.15 dims a node image to mark it as already passed on the path. originColor restores
    /// full opacity.
    /// </summary>
    private Color selectedColor = new Color(1, 1, 1, 0.15f);
    private Color originColor = new Color(1, 1, 1, 1);
    /// <summary>
    /// Cached real-time wait of 0.2 seconds shared by every blink step. Being realtime, it is not
    /// affected by Time.timeScale.
    /// </summary>
    private WaitForSecondsRealtime arrowHighlightTerm = new WaitForSecondsRealtime(0.2f);
    private Color orangeColor = new Color(1f, 0.3f, 0, 1);

    /// <summary>
    /// all_arrows are shown or hidden with the four-node layout. level_4_arrows are shown only when
    /// a '{key}4' node exists in the name table.
    /// </summary>
    public GameObject[] all_arrows;
    public GameObject[] level_4_arrows;
    public GameObject info_button_highlight;
    /// <summary>
    /// Highlights for node positions 0 to 3. On_infoHighlight indexes them directly, so the list
    /// needs at least four entries.
    /// </summary>
    public List<GameObject> infoIconHighlights = new List<GameObject>();

    public GameObject legendHighlight;

    /// <summary>
    /// Padlock overlays. On_lockImage shows exactly one of them for a level-4 selection.
    /// </summary>
    public GameObject level_2_lockImage;
    public GameObject level_3_lockImage;

    /// <summary>
    /// Three parallel lists indexed by tag position. Get_tag writes entry i for the i-th tag of an
    /// upgrade.
    /// </summary>
    public List<GameObject> tag_tooltips = new List<GameObject>();
    public List<TextMeshProUGUI> tag_names = new List<TextMeshProUGUI>();
    public List<TextMeshProUGUI> tag_descriptions = new List<TextMeshProUGUI>();

    // Used
    public TextMeshProUGUI name_text;
    public TextMeshProUGUI content_text;
    public Image hacker_image;
    public Sprite critical_sprite;
    public Sprite ice_sprite;
    public Sprite drone_sprite;
    public Sprite virus_sprite;
    public Sprite bolt_sprite;
    public Sprite bomb_sprite;
    /// <summary>
    /// The four tree node images, index 0 being the first level. Their parent objects are what the
    /// layouts show and hide.
    /// </summary>
    public List<Image> icon_images;
    /// <summary>
    /// Per-node popup scripts parallel to icon_images. Each gets origin_code (the id being shown)
    /// and my_build_code (the id that node represents).
    /// </summary>
    public List<Icon_image_popup> icon_Image_Popup_scripts;
    public Image legend_icon_image;
    /// <summary>
    /// Key used to look up the final button's action in funcs_collector.upgrade_link_funcs. It is
    /// set only by the initial and select paths, never by hover.
    /// </summary>
    public string current_selected_upgrade_id;
    public Button final_selsect_button;

    /// <summary>
    /// Chooses which available-id list and which portrait Upload_nodes_to_ui uses.
    /// </summary>
    public Addon_type current_selected_addon_item_type;
    /// <summary>
    /// Created in Awake. Its upgrade_link_funcs entries receive a Button and are invoked whenever a
    /// choice is committed to the final or accept button.
    /// </summary>
    private Functions_collector funcs_collector;
    public Button reroll_btn;

    public GameObject loop_mark;

    /// <summary>
    /// Seconds of real time that Click_select_button ignores input after the popup opens. With the
    /// default of 1.0, presses in the first second are dropped.
    /// </summary>
    public float wait_input_time = 1.0f;
    protected bool is_black_input;

    public GameObject UpgradePopUpExceptionHandling;   // 루프 or 시너지 팝업일 경우, 도입 절차 팝업을 비활성화
    public UpgradeButtonExceptionHandling highlightManager;      // 시너지 팝업일 경우에 팝업 하이라이트 처리

    public GameObject synergyPanel;
    public GameObject synergy2Obj;
    public Image synergy1Image;
    public Image synergy2Image;
    public TextMeshProUGUI synergy1Text;
    public TextMeshProUGUI synergy2Text;
    /// <summary>
    /// Equipped soul codes read once in Awake. Set_icon checks membership here, so later changes to
    /// the saved list are not seen until the object is re-awakened.
    /// </summary>
    private List<string> selected_soulcodes = new List<string>();
    /// <summary>
    /// Handle of the single running arrow blink, so a new blink or a reset can stop the previous
    /// one first.
    /// </summary>
    private Coroutine arrowCoroutine;




    public GameObject warningPanel;
    public Image warning_old_skill_image;
    public Image warning_new_skill_image;
    public Button change_accept_button;

    #region 업그레이드 팝업 관련
    /// <summary>
    /// Passes the index straight to highlightManager.ButtonActiveTrue. This class adds no logic of
    /// its own here.
    /// </summary>
    public void ChangeHighlightBox(int index)
    {
        highlightManager.ButtonActiveTrue(index);
    }

    public void SetSelectColor(Image image)
    {
        image.color = selectedColor;
    }

    public void BackUpColor(Image image)
    {
        image.color = originColor;
    }

    /// <summary>
    /// Restores full opacity on every node image. It undoes both SetSelectColor and
    /// Set_iconImageSelectedColor.
    /// </summary>
    public void BackUp_allIconImagesColor()
    {
        for(int i = 0; i < icon_images.Count; i++)
        {
            BackUpColor(icon_images[i]);
        }
    }

    /// <summary>
    /// Dims nodes 0, 1 and 2, the first three levels, for a level-4 selection. It assumes
    /// icon_images holds at least three images.
    /// </summary>
    public void Set_iconImageSelectedColor()
    {
        SetSelectColor(icon_images[0]);
        SetSelectColor(icon_images[1]);
        SetSelectColor(icon_images[2]);
    }
    #endregion

    /// <summary>
    /// Raises is_black_input for wait_input_time real seconds. If OnDisable's StopAllCoroutines
    /// ends it early, the flag stays true until the next OnEnable starts a new run.
    /// </summary>
    protected IEnumerator Input_block_coroutine()
    {
        is_black_input = true;
        yield return new WaitForSecondsRealtime(wait_input_time);
        is_black_input = false;
    }

    /// <summary>
    /// The collector must exist before OnEnable's upload path calls into upgrade_link_funcs. Awake
    /// runs before the first OnEnable.
    /// </summary>
    private void Awake()
    {
        funcs_collector = new Functions_collector();
        selected_soulcodes = ES3.Load<List<string>>("Equiped_soul_codes");
    }

    private void OnEnable()
    {
        // Stops everything playing on the MasterAudio bus named Laser as the popup opens.
        MasterAudio.StopBus("Laser");

        // Makes the final button usable again in case it was left non-interactable from an earlier
        // opening.
        if (!final_selsect_button.interactable)
        {
            final_selsect_button.interactable = true;
        }
        // Upload happens before selecting button 0. The upload binds the choice listeners and
        // draws the first choice, so focus lands on a filled button.
        Upload_nodes_to_ui();
        addon_ui_button_0.Select();
        Damage_meter_manager.instance.Reset_dps_meter_ui();        

        // Pauses only when not already paused. OnDisable later calls UnPause with the same
        // NoPauseMenu method.
        if (!GameManager.Instance.Paused)
        {
            GameManager.Instance.Pause(PauseMethods.NoPauseMenu);
        }


        if (Infinity_mode_game_manager.instance != null)
        {
            // Builds the reroll label as the localized word followed by the remaining count in a
            // green color tag. For example, with 3 rerolls left the count shows as a green 3. The
            // button is disabled at zero.
            var key = Infinity_mode_data_manager.Instance.Get_localized_text("System_text_DT", "Reroll");
            key = string.Format("{0} <color=#00F699>{1}</color>", key, Infinity_mode_game_manager.instance.reroll_count.ToString());
            reroll_btn.GetComponentInChildren<TextMeshProUGUI>().text = key;

            if (Infinity_mode_game_manager.instance.reroll_count > 0)
            {
                reroll_btn.interactable = true;
            }
            else
            {
                reroll_btn.interactable = false;
            }
        }



        // Starts controller polling for the reroll button. It runs until this object is inactive
        // or OnDisable stops all coroutines.
        StartCoroutine(Addon_reroll_controller());

        // Starts the input block that makes Click_select_button ignore presses for the first
        // wait_input_time seconds.
        StartCoroutine(Input_block_coroutine());
    }

    /// <summary>
    /// Returns the popup to a neutral state so the next OnEnable starts clean.
    /// </summary>
    private void OnDisable()
    {
        warningPanel.SetActive(false);
        mouseOnTooltipBoxObject.SetActive(false);
        BackUp_allIconImagesColor();
        legendHighlight.SetActive(false);


        // Check_and_Upload_nodes adds a listener with AddListener on every fill. Without this
        // removal the listeners would pile up across openings, and one click would run
        // Popup_info_when_select_button several times.
        for (int i = 0; i < addon_ui_buttons.Count; i++)
        {
            addon_ui_buttons[i].onClick.RemoveAllListeners();
        }

        if (GameManager.Instance != null)
        {
            GameManager.Instance.UnPause(PauseMethods.NoPauseMenu);
        }

        // Hides the legend icon's parent so a legend layout does not reappear on the next opening
        // before a redraw.
        if(legend_icon_image.gameObject.activeInHierarchy)
        {
            legend_icon_image.transform.parent.gameObject.SetActive(false);
        }

        Off_lockImages();
        Off_arrowHighlight();
        Off_infoHighlight();

        // Stops the arrow blink, the reroll polling and the input block together.
        StopAllCoroutines();

    }

    #region 락 이미지
    /// <summary>
    /// A level of 2 shows only the level-2 padlock. Any other value shows only the level-3 padlock.
    /// The popup paths pass 3 when '{key}2' is among the active addons and 2 otherwise.
    /// </summary>
    public void On_lockImage(int level)
    {
        if(level == 2)
        {
            level_2_lockImage.SetActive(true);
            level_3_lockImage.SetActive(false);
        }
        else
        {
            level_2_lockImage.SetActive(false);
            level_3_lockImage.SetActive(true);
        }
    }

    public void Off_lockImages()
    {
        level_2_lockImage.SetActive(false);
        level_3_lockImage.SetActive(false);
    }
    #endregion

    #region 버튼 화살표 하이라이트
    /// <summary>
    /// Stops the current blink and puts all four arrows back on their origin sprites. Every redraw
    /// calls it before choosing a new path.
    /// </summary>
    public void Off_arrowHighlight()
    {
        if (arrowCoroutine != null)
        {
            StopCoroutine(arrowCoroutine);
        }

        arrowHighlight_1_to_2.sprite = arrowOrigin_sprite_0;
        arrowHighlight_1_to_3.sprite = arrowOrigin_sprite_0;
        arrowHighlight_2_to_4.sprite = arrowOrigin_sprite_1;
        arrowHighlight_3_to_4.sprite = arrowOrigin_sprite_1;
    }

    /// <summary>
    /// Only one arrow blinks at a time. Any running blink is stopped before the new one starts, and
    /// its arrow keeps whatever sprite it had at that moment.
    /// </summary>
    public void OnArrowHighlight(Image targetArrow, bool up)
    {
        if(arrowCoroutine != null)
        {
            StopCoroutine(arrowCoroutine);
        }

        arrowCoroutine = StartCoroutine(ArrowHighlight(targetArrow, up));
    }

    /// <summary>
    /// Sets the highlight sprite immediately. If this object or the arrow is already inactive, the
    /// arrow keeps that highlight without blinking.
    /// </summary>
    private IEnumerator ArrowHighlight(Image targetArrow, bool up)
    {
        if (up) 
        { targetArrow.sprite = arrowHighlight_sprite_0; }
        else 
        { targetArrow.sprite = arrowHighlight_sprite_1; }


        // Each cycle shows the highlight for 0.2 real seconds and then the origin for 0.2 real
        // seconds, about 2.5 blinks per second. The loop ends as soon as either this object or the
        // arrow leaves the active hierarchy.
        while (this.gameObject.activeInHierarchy && targetArrow.gameObject.activeInHierarchy)
        {
            if (up)
            {
                targetArrow.sprite = arrowHighlight_sprite_0;
            }
            else
            {
                targetArrow.sprite = arrowHighlight_sprite_1;
            }
            yield return arrowHighlightTerm;

            if (up)
            {
                targetArrow.sprite = arrowOrigin_sprite_0;
            }
            else
            {
                targetArrow.sprite = arrowOrigin_sprite_1;
            }
            yield return arrowHighlightTerm;
        }
    }
    #endregion

    #region 업로드 할 것들
    /// <summary>
    /// Fills the choice buttons for current_selected_addon_item_type. Each case builds its id list
    /// from the manager's available list, uploads it, sets the two portraits, and adds 0.5 to the
    /// legend popup weight when its Security_level_manager buff flag is set. Types without a case
    /// change nothing.
    /// </summary>
    public void Upload_nodes_to_ui()
    {
        // Hides the security level manager's random penalty text while the popup shows.
        Security_level_manager.Instance.random_penalty_text.gameObject.SetActive(false);

        switch (current_selected_addon_item_type)
        {            
            case Addon_type.Critical:
                List<string> critical_ids_list = new List<string>();
                // The fresh list is passed in and then replaced by the method's return value. The
                // returned list is what gets uploaded.
                critical_ids_list = Select_available_and_check_legend_addons_list(critical_ids_list, Addon_manager.instance.addon_critical_available_id_list, Addon_type.Critical);
                Check_and_Upload_nodes(critical_ids_list);
                hacker_image.sprite = critical_sprite;
                character_profile_image.sprite = critical_profile_sprite;
                // The weight is added on every upload, including each reroll. With this flag set,
                // opening once and rerolling twice adds 0.5 three times.
                if (Security_level_manager.Instance.is_buff_criticalAddon_4)
                {
                    CombatFomulas.Add_LegendUpgrade_popUpWeight(0.5f);
                }
                break;
            case Addon_type.Bolt:
                List<string> bolt_ids_list = new List<string>();
                bolt_ids_list = Select_available_and_check_legend_addons_list(bolt_ids_list, Addon_manager.instance.addon_bolt_available_id_list, Addon_type.Bolt);
                Check_and_Upload_nodes(bolt_ids_list);
                hacker_image.sprite = bolt_sprite;
                character_profile_image.sprite = bolt_profile_sprite;
                if (Security_level_manager.Instance.is_buff_boltAddon_5)
                {
                    CombatFomulas.Add_LegendUpgrade_popUpWeight(0.5f);
                }
                break;
            case Addon_type.Ice:
                List<string> ice_ids_list = new List<string>();
                ice_ids_list = Select_available_and_check_legend_addons_list(ice_ids_list, Addon_manager.instance.addon_ice_available_id_list, Addon_type.Ice);
                Check_and_Upload_nodes(ice_ids_list);
                hacker_image.sprite = ice_sprite;
                character_profile_image.sprite = ice_profile_sprite;
                if (Security_level_manager.Instance.is_buff_iceAddon_7)
                {
                    CombatFomulas.Add_LegendUpgrade_popUpWeight(0.5f);
                }
                break;
            case Addon_type.RemoteBomb:
                List<string> remoteBomb_ids_list = new List<string>();
                remoteBomb_ids_list = Select_available_and_check_legend_addons_list(remoteBomb_ids_list, Addon_manager.instance.addon_remoteBomb_available_id_list, Addon_type.RemoteBomb);
                Check_and_Upload_nodes(remoteBomb_ids_list);
                hacker_image.sprite = bomb_sprite;
                character_profile_image.sprite = bomb_profile_sprite;
                if (Security_level_manager.Instance.is_buff_bombAddon_9)
                {
                    CombatFomulas.Add_LegendUpgrade_popUpWeight(0.5f);
                }
                break;
            case Addon_type.Poison:
                List<string> poison_ids_list = new List<string>();
                poison_ids_list = Select_available_and_check_legend_addons_list(poison_ids_list, Addon_manager.instance.addon_poison_available_id_list, Addon_type.Poison);
                Check_and_Upload_nodes(poison_ids_list);
                hacker_image.sprite = virus_sprite;
                character_profile_image.sprite = virus_profile_sprite;
                if (Security_level_manager.Instance.is_buff_virusAddon_6)
                {
                    CombatFomulas.Add_LegendUpgrade_popUpWeight(0.5f);
                }
                break;
            case Addon_type.Drone:
                List<string> drone_ids_list = new List<string>();
                drone_ids_list = Select_available_and_check_legend_addons_list(drone_ids_list, Addon_manager.instance.addon_drone_available_id_list, Addon_type.Drone);
                Check_and_Upload_nodes(drone_ids_list);
                hacker_image.sprite = drone_sprite;
                character_profile_image.sprite = drone_profile_sprite;
                if (Security_level_manager.Instance.is_buff_droneAddon_8)
                {
                    CombatFomulas.Add_LegendUpgrade_popUpWeight(0.5f);
                }
                break;
        }

    }

    /// <summary>
    /// Reparents the given buttons under Addon_manager's addon_connector_button_parent and
    /// activates them. An empty list does nothing.
    /// </summary>
    public void Check_and_Upload_nodes(List<Button> button_list)
    {
        if (button_list.Count > 0)
        {
            for (int i = 0; i < button_list.Count; i++)
            {
                button_list[i].transform.SetParent(Addon_manager.instance.addon_connector_button_parent.transform);
                button_list[i].gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Binds ids to choice buttons by index and then draws the first id in the detail panel. An
    /// empty list binds nothing and leaves the panel as it was. addon_button_scripts and
    /// addon_ui_buttons need at least as many entries as there are ids.
    /// </summary>
    public void Check_and_Upload_nodes(List<string> selected_addon_ids)
    {
        if (selected_addon_ids.Count > 0)
        {
            if(selected_addon_ids.Count < 4)
            {
                for (int i = 0; i < selected_addon_ids.Count; i++)
                {
                    addon_button_scripts[i].current_addon_id = selected_addon_ids[i];
                    addon_button_scripts[i].Set_icon(selected_addon_ids[i]);
                    // The listener does not receive the index. Popup_info_when_select_button finds
                    // the clicked button through EventSystem.current.currentSelectedGameObject, so
                    // the clicked button must be the selected object.
                    int my_num = i;
                    addon_ui_buttons[my_num].onClick.AddListener(() =>
                    {
                        Popup_info_when_select_button();
                    }
                   );
                }
            }
            else
            {
                // 정상적일 경우, 이쪽으로 들어옵니다.
                for (int i = 0; i < selected_addon_ids.Count; i++)
                {
                    addon_button_scripts[i].current_addon_id = selected_addon_ids[i];
                    addon_button_scripts[i].Set_icon(selected_addon_ids[i]);
                    int my_num = i;
                    addon_ui_buttons[my_num].onClick.AddListener(() =>
                    {
                        Popup_info_when_select_button();
                    }
                   );
                }
            }
            


            // 처음에 첫번째 선택지 정보 뿌리기
            Popup_info_initial_time(selected_addon_ids[0]);
        }

    }
    #endregion
    /// <summary>
    /// Lights the info marker for the node an id belongs to, read from its last character. '1', '7'
    /// and '8' map to position 0, '2' to 1, '3' to 2 and '4' to 3, while '5' and '6' light
    /// legendHighlight instead. Any other ending leaves every marker off.
    /// </summary>
    public void On_infoHighlight(string code)
    {
        Off_infoHighlight();

        if (code.EndsWith('1') || code.EndsWith('7') || code.EndsWith('8'))
        {
            infoIconHighlights[0].SetActive(true);
        }
        else if(code.EndsWith('2'))
        {
            infoIconHighlights[1].SetActive(true);
        }
        else if (code.EndsWith('3'))
        {
            infoIconHighlights[2].SetActive(true);
        }
        else if (code.EndsWith('4'))
        {
            infoIconHighlights[3].SetActive(true);
        }
        else if (code.EndsWith('5') || code.EndsWith('6'))
        {
            for(int i = 0; i < infoIconHighlights.Count; i++)
            {
                infoIconHighlights[i].SetActive(false);
            }

            legendHighlight.SetActive(true);
        }
    }

    /// <summary>
    /// Turns off every per-node info marker. legendHighlight is handled separately by the callers.
    /// </summary>
    public void Off_infoHighlight()
    {
        for (int i = 0; i < infoIconHighlights.Count; i++)
        {
            infoIconHighlights[i].SetActive(false);
        }
    }

    /// <summary>
    /// Shows the parents of all node images, restoring the tree before a selection redraw hides
    /// parts of it again.
    /// </summary>
    public void OnIconImages()
    {
        for (int i = 0; i < icon_images.Count; i++)
        {
            icon_images[i].transform.parent.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Hides every tag tooltip. The redraw paths call this before Get_tag, so tooltips beyond an
    /// upgrade's tag count stay hidden.
    /// </summary>
    public void Off_tooltips()
    {
        for(int i = 0; i < tag_tooltips.Count; i++)
        {
            tag_tooltips[i].SetActive(false);
        }
    }

    /// <summary>
    /// Closes the warning panel and re-enables the Controller_UI_pointer that Open_warning_panel
    /// turned off.
    /// </summary>
    public void Cancel_change()
    {
        warningPanel.SetActive(false);
        this.GetComponent<Controller_UI_pointer>().enabled = true;
    }

    /// <summary>
    /// Shows the replacement warning for a '7' id. It disables Controller_UI_pointer while the
    /// panel is open, shows the equipped skill's sprite next to the new one, and binds the accept
    /// button. A sprite missing from the atlas leaves that image unchanged.
    /// </summary>
    public void Open_warning_panel(string newCode)
    {
        this.GetComponent<Controller_UI_pointer>().enabled = false;
        warningPanel.SetActive(true);
        // Cleared first so that opening the panel again does not stack accept actions.
        change_accept_button.onClick.RemoveAllListeners();
        Sprite old = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite(Addon_manager.instance.current_equipped_skill_ability.skill_code);
        Sprite newSprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite(newCode);

        if(old != null) 
        { 
            warning_old_skill_image.sprite = old;
        }

        if(newSprite != null)
        {
            warning_new_skill_image.sprite = newSprite;
        }

        // The accept button gets the same upgrade_link_funcs entry that a non-'7' id would put on
        // the final button. Committing the skill change is therefore deferred until the player
        // accepts.
        funcs_collector.upgrade_link_funcs[current_selected_upgrade_id].Invoke(change_accept_button);
    }

    #region 태그 라벨 변경 함수
    /// <summary>
    /// Sets the tag badge sprite and localized label. The lookup keys differ from the type names in
    /// places: Spell reads "Skill" and Synergy reads the lowercase "synergy" from System_text_DT.
    /// An unknown type leaves the badge unchanged.
    /// </summary>
    public void Change_tag_label(string type)
    {
        if (type == "Normal")
        {
            tag_image.sprite = normal_tag_sprite;
            tag_text.text = CombatFomulas.Get_localized_texts("System_text_DT", "Normal_tag");
        }
        else if (type == "Dash")
        {
            tag_image.sprite = dash_tag_sprite;
            tag_text.text = CombatFomulas.Get_localized_texts("System_text_DT", "Dash");
        }
        else if(type == "Spell")
        {
            tag_image.sprite = spell_tag_sprite;
            tag_text.text = CombatFomulas.Get_localized_texts("System_text_DT", "Skill");
        }
        else if (type == "Loop")
        {
            tag_image.sprite = loop_tag_sprite;
            tag_text.text = CombatFomulas.Get_localized_texts("System_text_DT", "Loop");
        }
        else if(type == "Synergy")
        {
            tag_image.sprite = sysnergy_sprite;
            tag_text.text = CombatFomulas.Get_localized_texts("System_text_DT", "synergy");
        }
        else if (type == "Ultimate")
        {
            tag_image.sprite= ultimate_sprite;
            tag_text.text = CombatFomulas.Get_localized_texts("System_text_DT", "Ultimate");
        }
    }
    #endregion

    #region 추가기능 관련 함수
    /// <summary>
    /// Returns the F_is_dash_addon flag of the id's Addon_name_DT entity.
    /// </summary>
    public bool Is_dash_addon(string addon_code)
    {
        var addon_entity = C_Addon_name_DT.GetEntity(addon_code);
        var result = addon_entity.F_is_dash_addon;
        if (result == true)
        {
            return true;
        }
        return false;
    }
    #endregion


    #region 업그레이드 관련 팝업 정보 뿌리기
    /// <summary>
    /// Draws an id without any input event; Check_and_Upload_nodes uses it for the first choice.
    /// Unlike the select path, it leaves UpgradePopUpExceptionHandling on and gives focus back to
    /// the first choice button. The order is: reset visuals, bind the final button, pick a layout,
    /// fill icons and path, set texts, then tag and info marker.
    /// </summary>
    public void Popup_info_initial_time(string id)
    {
        Off_arrowHighlight();
        Off_lockImages();
        loop_mark.SetActive(false);
        Off_tooltips();
        legendHighlight.SetActive(false);


        string selected_id = id;
        current_selected_upgrade_id = selected_id;
        final_selsect_button.onClick.RemoveAllListeners();

        // For '7' ids the final button only opens the warning panel. The upgrade's real action is
        // attached later to the accept button inside Open_warning_panel.
        if (id.EndsWith('7'))
        {
            final_selsect_button.onClick.AddListener(() =>
            {
                Open_warning_panel(id);
            });
        }
        else
        {
            // Listeners were cleared just above, so after this call the final button carries only
            // what this id's upgrade_link_funcs entry attaches to it.
            funcs_collector.upgrade_link_funcs[current_selected_upgrade_id].Invoke(final_selsect_button);
        }

        // Active for the initial display only. Popup_info_when_select_button switches it off.
        UpgradePopUpExceptionHandling.SetActive(true);
        // Hidden on every redraw. SetSynergyIcons shows it again only for tree layouts that have a
        // level-4 node.
        synergyPanel.SetActive(false);
        // Layout by last character. '8' shows only node 0 with the loop mark and no arrows. Any
        // ending other than '5' or '6' shows all four nodes and arrows. '5' and '6' hide the tree
        // and show only the legend icon.
        if (selected_id.EndsWith('8'))
        {
            for (int i = 0; i < icon_images.Count; i++)
            {
                icon_images[i].transform.parent.gameObject.SetActive(false);
            }

            loop_mark.SetActive(true);
            icon_images[0].transform.parent.gameObject.SetActive(true);

            for (int i = 0; i < all_arrows.Length; i++)
            {
                all_arrows[i].SetActive(false);
            }

            legend_icon_image.transform.parent.gameObject.SetActive(false);
        }
        else if (!selected_id.EndsWith('5') && !selected_id.EndsWith('6'))
        {
            // 루프같은 경우가 아닐 때
            for (int i = 0; i < icon_images.Count; i++)
            {
                icon_images[i].transform.parent.gameObject.SetActive(true);
            }

            for (int i = 0; i < all_arrows.Length; i++)
            {
                all_arrows[i].SetActive(true);
            }

            legend_icon_image.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            for (int i = 0; i < icon_images.Count; i++)
            {
                icon_images[i].transform.parent.gameObject.SetActive(false);
            }
            for (int i = 0; i < all_arrows.Length; i++)
            {
                all_arrows[i].SetActive(false);
            }

            legend_icon_image.transform.parent.gameObject.SetActive(true);
        }

        // key is the prefix SubstringLeft returns for 6. Node ids are rebuilt as key plus a digit,
        // so if key is ACR_01 the nodes are ACR_011 to ACR_014 and the loop node is ACR_018.
        var key = Addon_manager.instance.SubstringLeft(id, 6);
        var db_id = Addon_manager.instance.SubstringLeft(id, 3);
        var addon_name_entity = C_Addon_name_DT.GetEntity(id);
        var addon_description_entity = C_Addon_description_DT.GetEntity(id);
        // Fills and shows one tag tooltip per tag of this id. It must run after Off_tooltips.
        Get_tag(id);

        // Index 0 holds the localized name and index 1 the localized description of this id.
        string[] localized_texts = Get_localized_texts(id);

        if (addon_name_entity != null)
        {
            if (addon_name_entity != null)
            {
                name_text.text = localized_texts[0];

                // A loop id has one node. Node 0 shows the '{key}8' sprite straight from the
                // atlas, without the soul-code substitution of Set_icon.
                if (id.EndsWith('8'))
                {
                    loop_mark.SetActive(true);
                    icon_images[0].sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite($"{key}8");
                    icon_Image_Popup_scripts[0].origin_code = id;
                    icon_Image_Popup_scripts[0].my_build_code = $"{key}8";
                }
                else if (id.EndsWith('5') || id.EndsWith('6'))
                {
                    // Legend ids use their full id as the sprite name, not a rebuilt key plus
                    // digit.
                    legend_icon_image.sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite(id);
                }
                else if (id.EndsWith('7'))
                {
                    icon_Image_Popup_scripts[0].origin_code = id;
                    icon_Image_Popup_scripts[0].my_build_code = $"{key}7";
                    // Node 0 shows the '{key}7' build, which Set_icon may swap for its paired soul
                    // code. Nodes 1 and 2 show '{key}2' and '{key}3'. This branch never calls
                    // SetSynergyIcons, so the synergy panel stays hidden for '7' ids.
                    Set_icon(icon_Image_Popup_scripts[0].my_build_code, icon_images[0]);
                    icon_images[1].sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite($"{key}2");
                    icon_Image_Popup_scripts[1].origin_code = id;
                    icon_Image_Popup_scripts[1].my_build_code = $"{key}2";

                    icon_images[2].sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite($"{key}3");
                    icon_Image_Popup_scripts[2].origin_code = id;
                    icon_Image_Popup_scripts[2].my_build_code = $"{key}3";

                    // Node 4 and its two arrows appear only if the name table has a '{key}4'
                    // entity. Otherwise node 4's parent is hidden.
                    if (C_Addon_name_DT.GetEntity($"{key}4") != null)
                    {
                        icon_images[3].sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite($"{key}4");
                        icon_Image_Popup_scripts[3].origin_code = id;
                        icon_Image_Popup_scripts[3].my_build_code = $"{key}4";

                        for (int i = 0; i < level_4_arrows.Length; i++)
                        {
                            level_4_arrows[i].SetActive(true);
                        }
                    }
                    else
                    {
                        icon_images[3].transform.parent.gameObject.SetActive(false);
                        for (int i = 0; i < level_4_arrows.Length; i++)
                        {
                            level_4_arrows[i].SetActive(false);
                        }
                    }
                }
                else
                {
                    // 버티기의 경우, 브레이크 대체 버튼이 자동으로 1단계 버튼이 되어야함. 따라서 기존의 1단계 버튼을 그대로 두고 7번 버튼을 1로 돌리고 숨김
                    if (C_Addon_name_DT.GetEntity($"{key}1") == null)
                    {
                        // With no '{key}1' entity, for example no ACR_011 when key is ACR_01, node
                        // 0 represents ACR_017 instead.
                        icon_Image_Popup_scripts[0].origin_code = id;
                        icon_Image_Popup_scripts[0].my_build_code = $"{key}7";
                        Set_icon(icon_Image_Popup_scripts[0].my_build_code, icon_images[0]);
                    }
                    else
                    {
                        icon_Image_Popup_scripts[0].origin_code = id;
                        icon_Image_Popup_scripts[0].my_build_code = $"{key}1";
                        Set_icon(icon_Image_Popup_scripts[0].my_build_code, icon_images[0]);
                    }
                    
                    icon_images[1].sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite($"{key}2");
                    icon_Image_Popup_scripts[1].origin_code = id;
                    icon_Image_Popup_scripts[1].my_build_code = $"{key}2";

                    icon_images[2].sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite($"{key}3");
                    icon_Image_Popup_scripts[2].origin_code = id;
                    icon_Image_Popup_scripts[2].my_build_code = $"{key}3";

                    if (C_Addon_name_DT.GetEntity($"{key}4") != null)
                    {                        
                        // Synergy icons are shown only in the general tree branch and only when a
                        // level-4 node exists. The key decides which partner upgrades appear.
                        SetSynergyIcons(id);
                        icon_images[3].sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite($"{key}4");
                        icon_Image_Popup_scripts[3].origin_code = id;
                        icon_Image_Popup_scripts[3].my_build_code = $"{key}4";

                        for (int i = 0; i < level_4_arrows.Length; i++)
                        {
                            level_4_arrows[i].SetActive(true);
                        }
                    }
                    else
                    {

                        for (int i = 0; i < level_4_arrows.Length; i++)
                        {
                            level_4_arrows[i].SetActive(false);
                        }
                        icon_images[3].transform.parent.gameObject.SetActive(false);
                    }
                }

                // Marks the path to the chosen node. '2' dims node 0 and blinks arrow 1→2, and '3'
                // dims node 0 and blinks arrow 1→3. '4' dims nodes 0 to 2 and blinks the arrow
                // from whichever branch the player already has.
                if (id.EndsWith('2'))
                {
                    SetSelectColor(icon_images[0]);
                    OnArrowHighlight(arrowHighlight_1_to_2, true);
                }
                else if (id.EndsWith('3'))
                {
                    SetSelectColor(icon_images[0]);
                    OnArrowHighlight(arrowHighlight_1_to_3, true);
                }
                else if (id.EndsWith('4'))
                {
                    Set_iconImageSelectedColor();
                    // If '{key}2' is among the active addons, the path runs 2→4 and the level-3
                    // padlock shows. Otherwise it runs 3→4 with the level-2 padlock.
                    if (Addon_manager.instance.current_activate_addons_ids_list.Contains($"{key}2"))
                    {
                        OnArrowHighlight(arrowHighlight_2_to_4, false);
                        On_lockImage(3);
                    }
                    else
                    {
                        OnArrowHighlight(arrowHighlight_3_to_4, false);
                        On_lockImage(2);
                    }
                }

                name_text.text = localized_texts[0];
            }


            if (addon_description_entity != null)
            {       
                // When the description entity carries values, F_ls_value is passed as the format
                // arguments that fill the localized description's placeholders. Otherwise the text
                // is shown as it stands.
                if(addon_description_entity.F_ls_value != null && addon_description_entity.F_ls_value.Count > 0)
                {                    
                    content_text.text = string.Format(localized_texts[1], addon_description_entity.F_ls_value.ToArray());
                }
                else
                {
                    content_text.text = localized_texts[1];
                }
            }

        }

        // 태그는 항상 부여하므로 무조건 표시하게 변경
        Set_tag_label(id);        

        // Returns focus to the first choice button after the initial draw.
        addon_ui_buttons[0].Select();

        // Runs last so that it overrides the legendHighlight reset done at the start.
        On_infoHighlight(id);

    }

    /// <summary>
    /// Handler for the choice buttons. It reads the id from the currently selected Addon_button, so
    /// it fails if the selected object has no Addon_button. It redraws like Popup_info_initial_time
    /// but hides UpgradePopUpExceptionHandling and ends with focus on the final button.
    /// </summary>
    public void Popup_info_when_select_button()
    {
        loop_mark.SetActive(false);
        Off_tooltips();
        // Unhides every node and restores full opacity before the layout below hides and dims
        // nodes again for the new id.
        OnIconImages();
        BackUp_allIconImagesColor();
        Off_lockImages();
        Off_arrowHighlight();
        legendHighlight.SetActive(false);

        Addon_button selected_button = EventSystem.current.currentSelectedGameObject.GetComponent<Addon_button>();
        UpgradePopUpExceptionHandling.SetActive(false);

        string selected_id = selected_button.current_addon_id;

        current_selected_upgrade_id = selected_id;
        final_selsect_button.onClick.RemoveAllListeners();

        // The tag is set before the layout branches. For '5' and '6' the branch below sets the
        // Ultimate or Synergy badge again.
        Set_tag_label(selected_id);

        if (selected_id.EndsWith('7'))
        {
            final_selsect_button.onClick.AddListener(() =>
            {
                Open_warning_panel(selected_id);
            });
        }
        else
        {
            funcs_collector.upgrade_link_funcs[current_selected_upgrade_id].Invoke(final_selsect_button);
        }

        // Focus moves to the final button, so the next submit press goes to it instead of back to
        // a choice.
        final_selsect_button.Select();

        synergyPanel.SetActive(false);
        if (selected_id.EndsWith('8'))
        {
            for (int i = 0; i < icon_images.Count; i++)
            {
                icon_images[i].transform.parent.gameObject.SetActive(false);
            }

            loop_mark.SetActive(true);
            icon_images[0].transform.parent.gameObject.SetActive(true);

            for (int i = 0; i < all_arrows.Length; i++)
            {
                all_arrows[i].SetActive(false);
            }

            legend_icon_image.transform.parent.gameObject.SetActive(false);
        }
        else if (!selected_id.EndsWith('5') && !selected_id.EndsWith('6'))
        {
            // 루프같은 경우가 아닐 때
            for (int i = 0; i < icon_images.Count; i++)
            {
                icon_images[i].transform.parent.gameObject.SetActive(true);
            }

            for (int i = 0; i < all_arrows.Length; i++)
            {
                all_arrows[i].SetActive(true);
            }

            legend_icon_image.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            if(selected_id.EndsWith('5'))
            {
                Change_tag_label("Ultimate");
            }
            else
            {
                Change_tag_label("Synergy");
            }

            for (int i = 0; i < icon_images.Count; i++)
            {
                icon_images[i].transform.parent.gameObject.SetActive(false);
            }
            for (int i = 0; i < all_arrows.Length; i++)
            {
                all_arrows[i].SetActive(false);
            }

            legend_icon_image.transform.parent.gameObject.SetActive(true);
        }

        var key = Addon_manager.instance.SubstringLeft(selected_id, 6);
        var db_id = Addon_manager.instance.SubstringLeft(selected_id, 3);
        var addon_name_entity = C_Addon_name_DT.GetEntity(selected_id);
        var addon_description_entity = C_Addon_description_DT.GetEntity(selected_id);
        Get_tag(selected_id);

        string[] localized_texts = Get_localized_texts(selected_id);

        if (addon_name_entity != null)
        {
            if (addon_name_entity != null)
            {
                name_text.text = localized_texts[0];

                if (selected_id.EndsWith('8'))
                {
                    loop_mark.SetActive(true);
                    icon_images[0].sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite($"{key}8");
                    icon_Image_Popup_scripts[0].origin_code = selected_id;
                    icon_Image_Popup_scripts[0].my_build_code = $"{key}8";
                }
                else if (selected_id.EndsWith('5') || selected_id.EndsWith('6'))
                {
                    legend_icon_image.sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite(selected_id);
                }
                else if(selected_id.EndsWith('7'))
                {
                    icon_Image_Popup_scripts[0].origin_code = selected_id;
                    icon_Image_Popup_scripts[0].my_build_code = $"{key}7";
                    Set_icon(icon_Image_Popup_scripts[0].my_build_code, icon_images[0]);

                    icon_images[1].sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite($"{key}2");                    
                    icon_Image_Popup_scripts[1].origin_code = selected_id;
                    icon_Image_Popup_scripts[1].my_build_code = $"{key}2";

                    icon_images[2].sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite($"{key}3");
                    icon_Image_Popup_scripts[2].origin_code = selected_id;
                    icon_Image_Popup_scripts[2].my_build_code = $"{key}3";

                    if (C_Addon_name_DT.GetEntity($"{key}4") != null)
                    {
                        icon_images[3].sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite($"{key}4");
                        icon_Image_Popup_scripts[3].origin_code = selected_id;
                        icon_Image_Popup_scripts[3].my_build_code = $"{key}4";

                        for (int i = 0; i < level_4_arrows.Length; i++)
                        {
                            level_4_arrows[i].SetActive(true);
                        }
                    }
                    else
                    {                      
                        for (int i = 0; i < level_4_arrows.Length; i++)
                        {
                            level_4_arrows[i].SetActive(false);
                        }
                        icon_images[3].transform.parent.gameObject.SetActive(false);
                    }
                }
                else
                {
                    // 버티기의 경우, 브레이크 대체 버튼이 자동으로 1단계 버튼이 되어야함. 따라서 기존의 1단계 버튼을 그대로 두고 7번 버튼을 1로 돌리고 숨김
                    if (C_Addon_name_DT.GetEntity($"{key}1") == null)
                    {
                        icon_Image_Popup_scripts[0].origin_code = selected_id;
                        icon_Image_Popup_scripts[0].my_build_code = $"{key}7";
                        Set_icon(icon_Image_Popup_scripts[0].my_build_code, icon_images[0]);
                    }
                    else
                    {
                        icon_Image_Popup_scripts[0].origin_code = selected_id;
                        icon_Image_Popup_scripts[0].my_build_code = $"{key}1";
                        Set_icon(icon_Image_Popup_scripts[0].my_build_code, icon_images[0]);
                    }


                    icon_images[1].sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite($"{key}2");
                    icon_Image_Popup_scripts[1].origin_code = selected_id;
                    icon_Image_Popup_scripts[1].my_build_code = $"{key}2";

                    icon_images[2].sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite($"{key}3");
                    icon_Image_Popup_scripts[2].origin_code = selected_id;
                    icon_Image_Popup_scripts[2].my_build_code = $"{key}3";
                    if (C_Addon_name_DT.GetEntity($"{key}4") != null)
                    {
                        SetSynergyIcons(selected_id);
                        icon_images[3].sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite($"{key}4");
                        icon_Image_Popup_scripts[3].origin_code = selected_id;
                        icon_Image_Popup_scripts[3].my_build_code = $"{key}4";

                        for (int i = 0; i < level_4_arrows.Length; i++)
                        {
                            level_4_arrows[i].SetActive(true);
                        }
                    }
                    else
                    {

                        for (int i = 0; i < level_4_arrows.Length; i++)
                        {
                            level_4_arrows[i].SetActive(false);
                        }
                        icon_images[3].transform.parent.gameObject.SetActive(false);
                    }
                }

                if (selected_id.EndsWith('2'))
                {
                    SetSelectColor(icon_images[0]);
                    OnArrowHighlight(arrowHighlight_1_to_2, true);
                }
                else if (selected_id.EndsWith('3'))
                {
                    SetSelectColor(icon_images[0]);
                    OnArrowHighlight(arrowHighlight_1_to_3, true);
                }
                else if (selected_id.EndsWith('4'))
                {
                    Set_iconImageSelectedColor();
                    if (Addon_manager.instance.current_activate_addons_ids_list.Contains($"{key}2"))
                    {
                        On_lockImage(3);
                        OnArrowHighlight(arrowHighlight_2_to_4, false);
                    }
                    else
                    {
                        On_lockImage(2);
                        OnArrowHighlight(arrowHighlight_3_to_4, false);
                    }
                }

                name_text.text = localized_texts[0];
            }
            if (addon_description_entity != null)
            {
                if (addon_description_entity.F_ls_value != null && addon_description_entity.F_ls_value.Count > 0)
                {
                    content_text.text = string.Format(localized_texts[1], addon_description_entity.F_ls_value.ToArray());
                }
                else
                {
                    content_text.text = localized_texts[1];
                }
            }

        }

        // Lights the info marker for the selected node after the layout has finished.
        On_infoHighlight(selected_id);

    }

    /// <summary>
    /// Hover preview of an id. It redraws layout, icons, texts and tag, but does not change
    /// current_selected_upgrade_id, rebind the final button, show synergy icons, or blink a path.
    /// It moves info_button_highlight onto the hovered node instead.
    /// </summary>
    public void Popup_info_when_mouse_on_button(string selected_id)
    {
        Off_arrowHighlight();
        Off_lockImages();
        loop_mark.SetActive(false);
        Off_tooltips();
        legendHighlight.SetActive(false);

        if (selected_id.EndsWith('8'))
        {
            for (int i = 0; i < icon_images.Count; i++)
            {
                icon_images[i].transform.parent.gameObject.SetActive(false);
            }

            loop_mark.SetActive(true);
            icon_images[0].transform.parent.gameObject.SetActive(true);

            for (int i = 0; i < all_arrows.Length; i++)
            {
                all_arrows[i].SetActive(false);
            }

            legend_icon_image.transform.parent.gameObject.SetActive(false);
        }
        else if (!selected_id.EndsWith('5') && !selected_id.EndsWith('6'))
        {
            // 루프같은 경우가 아닐 때
            for (int i = 0; i < icon_images.Count; i++)
            {
                icon_images[i].transform.parent.gameObject.SetActive(true);
            }

            for (int i = 0; i < all_arrows.Length; i++)
            {
                all_arrows[i].SetActive(true);
            }

            legend_icon_image.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            for (int i = 0; i < icon_images.Count; i++)
            {
                icon_images[i].transform.parent.gameObject.SetActive(false);
            }

            for (int i = 0; i < all_arrows.Length; i++)
            {
                all_arrows[i].SetActive(false);
            }

            legend_icon_image.transform.parent.gameObject.SetActive(true);
        }

        // Puts info_button_highlight on the parent of the node the id belongs to, using the same
        // digit-to-position mapping as On_infoHighlight.
        if (selected_id.EndsWith('1') || selected_id.EndsWith('7') || selected_id.EndsWith('8'))
        {
            info_button_highlight.transform.position = icon_images[0].transform.parent.position;
        }
        else if (selected_id.EndsWith('2'))
        {
            info_button_highlight.transform.position = icon_images[1].transform.parent.position;
        }
        else if (selected_id.EndsWith('3'))
        {
            info_button_highlight.transform.position = icon_images[2].transform.parent.position;
        }
        else if (selected_id.EndsWith('4'))
        {
            info_button_highlight.transform.position = icon_images[3].transform.parent.position;
        }
        else if (selected_id.EndsWith('5') || selected_id.EndsWith('6'))
        {
            // For legend ids the node marker is hidden and legendHighlight is shown instead. This
            // method does not reactivate info_button_highlight for later hovers.
            info_button_highlight.SetActive(false);
            legendHighlight.SetActive(true);
        }

        var key = Addon_manager.instance.SubstringLeft(selected_id, 6);
        var db_id = Addon_manager.instance.SubstringLeft(selected_id, 3);
        var addon_name_entity = C_Addon_name_DT.GetEntity(selected_id);
        var addon_description_entity = C_Addon_description_DT.GetEntity(selected_id);
        Get_tag(selected_id);

        string[] localized_texts = Get_localized_texts(selected_id);

        if (addon_name_entity != null)
        {
            if (addon_name_entity != null)
            {
                name_text.text = localized_texts[0];

                if (selected_id.EndsWith('8'))
                {
                    loop_mark.SetActive(true);
                    icon_images[0].sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite($"{key}8");
                    icon_Image_Popup_scripts[0].origin_code = selected_id;
                    icon_Image_Popup_scripts[0].my_build_code = $"{key}8";
                }
                else if (selected_id.EndsWith('5') || selected_id.EndsWith('6'))
                {
                    legend_icon_image.sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite(selected_id);
                }
                else if (selected_id.EndsWith('7'))
                {
                    icon_Image_Popup_scripts[0].origin_code = selected_id;
                    icon_Image_Popup_scripts[0].my_build_code = $"{key}7";
                    Set_icon(icon_Image_Popup_scripts[0].my_build_code, icon_images[0]);

                    icon_images[1].sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite($"{key}2");
                    icon_Image_Popup_scripts[1].origin_code = selected_id;
                    icon_Image_Popup_scripts[1].my_build_code = $"{key}2";

                    icon_images[2].sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite($"{key}3");
                    icon_Image_Popup_scripts[2].origin_code = selected_id;
                    icon_Image_Popup_scripts[2].my_build_code = $"{key}3";

                    if (C_Addon_name_DT.GetEntity($"{key}4") != null)
                    {
                        icon_images[3].sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite($"{key}4");
                        icon_Image_Popup_scripts[3].origin_code = selected_id;
                        icon_Image_Popup_scripts[3].my_build_code = $"{key}4";

                        for (int i = 0; i < level_4_arrows.Length; i++)
                        {
                            level_4_arrows[i].SetActive(true);
                        }
                    }
                    else
                    {
                        for (int i = 0; i < level_4_arrows.Length; i++)
                        {
                            level_4_arrows[i].SetActive(false);
                        }
                        icon_images[3].transform.parent.gameObject.SetActive(false);
                    }
                }
                else
                {
                    // 버티기의 경우, 브레이크 대체 버튼이 자동으로 1단계 버튼이 되어야함. 따라서 기존의 1단계 버튼을 그대로 두고 7번 버튼을 1로 돌리고 숨김
                    if (C_Addon_name_DT.GetEntity($"{key}1") == null)
                    {
                        icon_Image_Popup_scripts[0].origin_code = selected_id;
                        icon_Image_Popup_scripts[0].my_build_code = $"{key}7";
                        Set_icon(icon_Image_Popup_scripts[0].my_build_code, icon_images[0]);
                    }
                    else
                    {
                        icon_Image_Popup_scripts[0].origin_code = selected_id;
                        icon_Image_Popup_scripts[0].my_build_code = $"{key}1";
                        Set_icon(icon_Image_Popup_scripts[0].my_build_code, icon_images[0]);
                    }
                    icon_images[1].sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite($"{key}2");
                    icon_Image_Popup_scripts[1].origin_code = selected_id;
                    icon_Image_Popup_scripts[1].my_build_code = $"{key}2";

                    icon_images[2].sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite($"{key}3");
                    icon_Image_Popup_scripts[2].origin_code = selected_id;
                    icon_Image_Popup_scripts[2].my_build_code = $"{key}3";
                    if (C_Addon_name_DT.GetEntity($"{key}4") != null)
                    {
                        icon_images[3].sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite($"{key}4");
                        icon_Image_Popup_scripts[3].origin_code = selected_id;
                        icon_Image_Popup_scripts[3].my_build_code = $"{key}4";

                        for (int i = 0; i < level_4_arrows.Length; i++)
                        {
                            level_4_arrows[i].SetActive(true);
                        }
                    }
                    else
                    {
                        for (int i = 0; i < level_4_arrows.Length; i++)
                        {
                            level_4_arrows[i].SetActive(false);
                        }
                        icon_images[3].transform.parent.gameObject.SetActive(false);
                    }
                }

                name_text.text = localized_texts[0];
            }
            if (addon_description_entity != null)
            {
                if (addon_description_entity.F_ls_value != null && addon_description_entity.F_ls_value.Count > 0)
                {
                    content_text.text = string.Format(localized_texts[1], addon_description_entity.F_ls_value.ToArray());
                }
                else
                {
                    content_text.text = localized_texts[1];
                }
            }
        }

        // Sets the badge last, after the texts, from the id's final character.
        Set_tag_label(selected_id);


    }

    /// <summary>
    /// Picks the tag from the id's last character: '7' Spell, '8' Loop, '6' Synergy, '5' Ultimate.
    /// Any other ending reads the name table's dash flag, giving Dash or Normal. That lookup
    /// expects an Addon_name_DT entity for the id.
    /// </summary>
    public void Set_tag_label(string select_addon_id)
    {
        if (select_addon_id.EndsWith("7"))
        {
            Change_tag_label("Spell");
        }
        else if(select_addon_id.EndsWith("8"))
        {
            Change_tag_label("Loop");
        }
        else if(select_addon_id.EndsWith("6"))
        {
            Change_tag_label("Synergy");
        }
        else if (select_addon_id.EndsWith("5"))
        {
            Change_tag_label("Ultimate");
        }
        else
        {
            if (C_Addon_name_DT.GetEntity(select_addon_id).F_is_dash_addon)
            {
                Change_tag_label("Dash");
            }
            else
            {
                Change_tag_label("Normal");
            }
        }

    }

    /// <summary>
    /// Asks SoulCodeManager for the code paired with this upgrade. If that paired code is among the
    /// equipped soul codes loaded in Awake, its sprite is shown. Otherwise the upgrade's own sprite
    /// is used.
    /// </summary>
    public void Set_icon(string upgrade_id, Image target_image)
    {
        var code = SoulCodeManager.Instance.Find_pair_after_code(upgrade_id);
        if (selected_soulcodes.Contains(code))
        {
            // 제니시스 코드를 표시 및 효과 획득
            target_image.sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite(code);
        }
        else
        {
            target_image.sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite(upgrade_id);
        }
    }
    #endregion

    #region 툴팁 & 마우스 인터렉션 팝업
    /// <summary>
    /// Fills the hover tooltip's name and content from Infinity_mode_data_manager's tooltip texts.
    /// Description values are formatted in only when the entity exists and has a non-empty
    /// F_ls_value.
    /// </summary>
    public void PopUp_toolTip_when_mouseOnButton(string selected_id)
    {
        string[] localized_texts = Infinity_mode_data_manager.Instance.Get_localized_textsFromAddonTooltip(selected_id);
        var description_entity = C_Addon_description_DT.GetEntity(selected_id);

        mouseOnTooltipBoxName_text.text = localized_texts[0];

        if (description_entity != null && description_entity.F_ls_value != null && description_entity.F_ls_value.Count > 0)
        {
            // 로컬라이징된 텍스트 스트링에 벨류 값을 넣어줌
            mouseOnTooltipBoxContent_text.text = string.Format(localized_texts[1], description_entity.F_ls_value.ToArray());
        }
        else
        {
            mouseOnTooltipBoxContent_text.text = localized_texts[1];
        }
    }

    /// <summary>
    /// Reads the id's upgrade tags and, for tag i, enables tooltip i and fills its localized name
    /// and description. Each tag enum's ToString is the lookup key. The three tooltip lists must
    /// hold at least as many entries as the id has tags.
    /// </summary>
    public void Get_tag(string id)
    {
        List<Upgrade_tags> tag = C_Addon_description_DT.GetEntity(id).F_Upgrade_tags;
        if (tag != null && tag.Count > 0 && tag_tooltips.Count > 0)
        {
            for (int i = 0; i < tag.Count; i++)
            {
                tag_tooltips[i].gameObject.SetActive(true);
                tag_names[i].text = Addon_manager.instance.Get_tagName_localized_texts(tag[i].ToString());
                tag_descriptions[i].text = Addon_manager.instance.Get_tagDescription_localized_texts(tag[i].ToString());
            }
        }
    }
    #endregion


    #region 로컬라이징
    /// <summary>
    /// Looks up the id in the Addon_name_DT and Addon_description_DT tables and reads the field
    /// named by the language id built from the saved "Language" value. The language is read from
    /// storage on every call. A null description becomes red placeholder text, while a null name is
    /// returned as null.
    /// </summary>
    protected string[] Get_localized_texts(string selected_id)
    {
        var repo = BGRepo.I;
        var addon_name_meta = repo["Addon_name_DT"];
        var addon_description_meta = repo["Addon_description_DT"];

        var addon_name_entity = addon_name_meta.GetEntity(selected_id);
        var addon_description_entity = addon_description_meta.GetEntity(selected_id);

        var current_language = Infinity_mode_data_manager.Get_langage_id(ES3.Load<string>("Language"));

        var name = addon_name_entity.Get<string>(current_language);
        var description = addon_description_entity.Get<string>(current_language);

        if (description == null)
        {
            description = "<color=red>This is null</color>";
        }


        return new string[]
        {
            name,
            description
        };
    }

    #endregion

    #region 시너지 아이콘 세팅
    /// <summary>
    /// Opens the synergy panel and chooses the partner codes for the id's key. Keys listed with two
    /// codes fill both slots, and the rest fill one. A key with no case leaves the panel open with
    /// whatever sprites it last showed.
    /// </summary>
    public void SetSynergyIcons(string selectedAddon)
    {
        synergyPanel.SetActive(true);

        var key = Addon_manager.instance.SubstringLeft(selectedAddon, 6);
        switch(key)
        {
            case "ACR_01":
                SetSynergyIcons(true, "ARE_054", "APO_014");
                break;
            case "ACR_02":
                SetSynergyIcons(false, "ABO_024");
                break;
            case "ACR_04":
                SetSynergyIcons(true, "ARE_024", "AIC_014");
                break;
            case "ACR_05":
                SetSynergyIcons(false, "ADR_024");
                break;
            case "ABO_01":
                SetSynergyIcons(true, "ARE_044", "APO_024");
                break;
            case "ABO_02":
                SetSynergyIcons(false, "ACR_024");
                break;
            case "ABO_04":
                SetSynergyIcons(true, "ADR_044", "APO_054");
                break;
            case "ABO_05":
                SetSynergyIcons(false, "AIC_044");
                break;
            case "AIC_01":
                SetSynergyIcons(true, "ACR_044", "ADR_014");
                break;
            case "AIC_02":
                SetSynergyIcons(false, "ARE_024");
                break;
            case "AIC_04":
                SetSynergyIcons(false, "ABO_054");
                break;
            case "AIC_05":
                SetSynergyIcons(true, "APO_044", "ADR_054");
                break;
            case "APO_01":
                SetSynergyIcons(true, "ACR_014","ARE_054");
                break;
            case "APO_02":
                SetSynergyIcons(false, "ABO_014");
                break;
            case "APO_04":
                SetSynergyIcons(false, "AIC_054");
                break;
            case "APO_05":
                SetSynergyIcons(true, "ABO_044", "ADR_044");
                break;
            case "ARE_01":
                SetSynergyIcons(false, "ADR_024");
                break;
            case "ARE_02":
                SetSynergyIcons(true, "ACR_044", "AIC_024");
                break;
            case "ARE_04":
                SetSynergyIcons(false, "ABO_014");
                break;
            case "ARE_05":
                SetSynergyIcons(true, "ACR_014", "APO_014");
                break;
            case "ADR_01":
                SetSynergyIcons(false, "AIC_014");
                break;
            case "ADR_02":
                SetSynergyIcons(true, "ACR_054", "ARE_014");
                break;
            case "ADR_04":
                SetSynergyIcons(true, "ABO_044", "APO_054");
                break;
            case "ADR_05":
                SetSynergyIcons(false, "AIC_054");
                break;
        }
    }

    /// <summary>
    /// With two set, both partner slots get an atlas sprite and, where a text field is assigned,
    /// the partner's localized name. Otherwise only slot 1 is filled and slot 2's object is hidden.
    /// </summary>
    private void SetSynergyIcons(bool two, string code_1, string code_2 = null)
    {
        if (two)
        {
            synergy1Image.sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite(code_1);
            if (synergy1Text != null) { synergy1Text.text = Get_localized_texts(code_1)[0]; }
            synergy2Image.sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite(code_2);
            synergy2Obj.gameObject.SetActive(true);
            if (synergy2Text != null) { synergy2Text.text = Get_localized_texts(code_2)[0]; }
        }
        else
        {
            synergy1Image.sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite(code_1);
            if (synergy1Text != null) { synergy1Text.text = Get_localized_texts(code_1)[0]; }
            synergy2Obj.gameObject.SetActive(false);
        }
    }
    #endregion

    #region 버튼 관련
    // 리롤 버튼
    public void Reroll_upload()
    {
        // Reroll. It works only in infinity mode and only with rerolls left. It clears the choice
        // listeners, recalculates the legend and duo chances for the current type, uploads a fresh
        // set, spends one reroll unless rerolls are infinite, and refreshes the label.
        if (Infinity_mode_game_manager.instance == null) { return; }
        if (Infinity_mode_game_manager.instance.reroll_count <= 0) { return; }


        // Cleared before the refill so that each choice button ends with a single listener after
        // Upload_nodes_to_ui adds one again.
        for (int i = 0; i < addon_ui_buttons.Count; i++)
        {
            addon_ui_buttons[i].onClick.RemoveAllListeners();
        }
        Addon_manager.instance.LegendAddon_chanceCalculater(current_selected_addon_item_type);
        Addon_manager.instance.DuoAddon_chanceCalculater(current_selected_addon_item_type);

        // Both rolls can succeed, but only one may stay on. Random.Range(0, 100) yields 0 to 99.
        // Values 51 to 99 (49 of 100) turn duo off, and values 0 to 50 (51 of 100) turn legend
        // off.
        if (Addon_manager.instance.duoOn && Addon_manager.instance.legendOn)
        {
            int rand = UnityEngine.Random.Range(0, 100);
            if (rand > 50)
            {
                Addon_manager.instance.duoOn = false;
            }
            else
            {
                Addon_manager.instance.legendOn = false;
            }
        }

        Upload_nodes_to_ui();


        // The count drops after the upload, so the label built below shows the rerolls left after
        // this one.
        if (Infinity_mode_game_manager.instance.is_infinite_reroll == false)
        {
            Infinity_mode_game_manager.instance.reroll_count -= 1;
        }

        var key = Infinity_mode_data_manager.Instance.Get_localized_text("System_text_DT", "Reroll");
        key = string.Format("{0} <color=#00F699>{1}</color>", key, Infinity_mode_game_manager.instance.reroll_count.ToString());
        reroll_btn.GetComponentInChildren<TextMeshProUGUI>().text = key;
    }

    // 강화 선택 버튼
    public void Click_select_button()
    {
        // 조건 : 코루틴 불값

        if (is_black_input) { return; }

        // Runs whatever the final button currently carries: the upgrade action, or for '7' ids the
        // warning panel.
        final_selsect_button.onClick.Invoke();
    }
    #endregion

    // 리롤 버튼 컨트롤러 + 리롤 기능
    protected IEnumerator Addon_reroll_controller()
    {
        // Polls the "Reroll_controller" input once per frame while this object is active. A press
        // with rerolls left clicks reroll_btn and then waits 0.5 real seconds, so further presses
        // in that window are not seen. With no rerolls left the press is skipped for that frame.
        while (this.gameObject.activeSelf)
        {
            if (Input.GetButtonDown("Reroll_controller"))
            {
                if (Infinity_mode_game_manager.instance.reroll_count <= 0) 
                {
                    yield return null;
                    continue;
                }
                reroll_btn.onClick.Invoke();

                yield return new WaitForSecondsRealtime(0.5f);
            }

            yield return null;
        }
    }
}
