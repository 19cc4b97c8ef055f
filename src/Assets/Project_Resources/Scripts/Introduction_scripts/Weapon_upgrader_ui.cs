/*
 * Runs the weapon upgrade choice panel. When enabled, it pauses the game, fills the option buttons
 * with upgrade ids for the player's current weapon type, and shows the first option's name,
 * description, tags and place in its upgrade tree. Selecting, hovering and rerolling all go
 * through the Popup_info_* methods. Each of them reads the last character of an id to pick a
 * layout (a tree of up to four nodes, a single loop node, or a legend icon) and builds sibling
 * node ids by appending a digit to a shared base code. The confirm button is rebound on each
 * selection from a delegate table keyed by id, and a short realtime input block after enabling
 * makes Click_select_button ignore early presses. Disabling lifts the pause, removes button
 * listeners, clears highlights and stops coroutines.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.EventSystems;

using MoreMountains.Tools;
using MoreMountains.TopDownEngine;

using DarkTonic.MasterAudio;

using BansheeGz.BGDatabase;

using TMPro;

using UnityEngine.UI;


using Dorsatra.Roguelike.TopDown_Custom;

/// <summary>
/// Components are assigned in the Inspector. The button, button-script, icon, popup-script and tag
/// lists are addressed by a shared index i throughout, so their entries must line up position by
/// position.
/// </summary>
public class Weapon_upgrader_ui : Build_ui_base
{
    /// <summary>
    /// Label swapped by Change_tag_label to match the tier of the upgrade being shown.
    /// </summary>
    [Header("Tag Settings")]
    public Image tag_label_image;
    public TextMeshProUGUI tag_label_text;
    public Sprite normal_label_sprite;
    public Sprite loop_label_sprite;
    public Sprite ulti_label_sprite;   

    /// <summary>
    /// Hover box whose texts are written by PopUp_toolTip_when_mouseOnButton; OnDisable hides it.
    /// </summary>
    [Header("Mouse on Tooltip Settings")]
    public GameObject mouseOnTooltipBoxObject;
    public RectTransform mouseOnTooltipBoxRect;
    public TextMeshProUGUI mouseOnTooltipBoxName_text;
    public TextMeshProUGUI mouseOnTooltipBoxContent_text;

    [Header("Weapon Upgrader Button Settings")]

    public Button weapon_upgrade_ui_button_0;
    public Button weapon_upgrade_ui_button_1;
    public Button weapon_upgrade_ui_button_2;
    public Button weapon_upgrade_ui_button_3;

    public Vector3 first_upgrade_ui_button_pos;

    /// <summary>
    /// Check_and_Upload_nodes writes id i into weapon_upgrade_button_scripts[i] and adds a listener
    /// to weapon_upgrade_ui_buttons[i], so both lists need at least as many entries as offered ids.
    /// </summary>
    public List<Button> weapon_upgrade_ui_buttons = new List<Button>();

    public List<Weapon_upgrade_button> weapon_upgrade_button_scripts = new List<Weapon_upgrade_button>();


    /// <summary>
    /// The _0 pair is used for the upward arrows 1→2 and 1→3, and the _1 pair for 2→4 and 3→4.
    /// ArrowHighlight alternates highlight and origin within a pair; Off_arrowHighlight puts every
    /// arrow back on its origin sprite.
    /// </summary>
    [Header("Choose Arrows")]
    public Sprite arrowOrigin_sprite_0;
    public Sprite arrowHighlight_sprite_0;
    public Sprite arrowOrigin_sprite_1;
    public Sprite arrowHighlight_sprite_1;

    public Image arrowHighlight_1_to_2;
    public Image arrowHighlight_1_to_3;
    public Image arrowHighlight_2_to_4;
    public Image arrowHighlight_3_to_4;

    /// <summary>
    /// all_arrows is switched as one group per layout. level_4_arrows are shown only when the tree
    /// has a fourth node.
    /// </summary>
    public GameObject[] all_arrows;
    public GameObject[] level_4_arrows;

    public GameObject legendHighlight;

    [Header("Link descriptions")]

    public TextMeshProUGUI name_text;
    public TextMeshProUGUI content_text;

    /// <summary>
    /// On_lockImage shows one of these two at a time; Off_lockImages hides both.
    /// </summary>
    public GameObject level_2_lockImage;
    public GameObject level_3_lockImage;

    /// <summary>
    /// Parallel lists filled by Get_tag at the same index, one slot per tag of the shown upgrade.
    /// </summary>
    public List<GameObject> tag_tooltips = new List<GameObject>();
    public List<TextMeshProUGUI> tag_names = new List<TextMeshProUGUI>();
    public List<TextMeshProUGUI> tag_descriptions = new List<TextMeshProUGUI>();

    /// <summary>
    /// Slots 0 to 3 show the tree nodes whose ids end in 1 to 4; slot 0 also shows a loop node
    /// ending in 8. Slot 3 is indexed directly, so four entries are required. The popup scripts at
    /// the same index receive origin_code and my_build_code.
    /// </summary>
    public List<Image> icon_images;
    public List<Icon_image_popup> icon_Image_Popup_scripts;

    public Image legend_icon_image;

    /// <summary>
    /// Indices 0 to 3 are lit by On_infoHighlight according to the id's last character.
    /// </summary>
    public List<GameObject> infoIconHighlights = new List<GameObject>();

    /// <summary>
    /// An alpha of 0.15 fades an icon to mark nodes before the shown one; originColor restores full
    /// opacity.
    /// </summary>
    private Color selectedColor = new Color(1, 1, 1, 0.15f);
    private Color originColor = new Color(1, 1, 1, 1);

    /// <summary>
    /// Replaced in Awake by the saved list; Set_icon checks paired codes against it.
    /// </summary>
    private List<string> selected_soulcodes = new List<string>();

    /// <summary>
    /// Id whose delegate is currently bound to the confirm button. Hover previews never change it.
    /// </summary>
    public string current_selected_upgrade_id;

    public Button final_selsect_button;

    public Button reroll_btn;

    /// <summary>
    /// Created in Awake; its upgrade_link_funcs is looked up by upgrade id to wire the confirm
    /// button.
    /// </summary>
    private Functions_collector funcs_collector;

    public GameObject loop_mark;
    public UpgradeButtonExceptionHandling highlightManager;

    /// <summary>
    /// Realtime seconds after enabling during which Click_select_button does nothing.
    /// </summary>
    public float wait_input_time = 1.0f;

    /// <summary>
    /// True only while Input_block_coroutine is waiting.
    /// </summary>
    protected bool is_black_input;

    /// <summary>
    /// Cached and reused for each blink phase. At 0.2 s per phase, a full highlight-and-back cycle
    /// takes 0.4 s.
    /// </summary>
    WaitForSecondsRealtime arrowTerm = new WaitForSecondsRealtime(0.2f);

    /// <summary>
    /// Handle to the single blinking arrow, kept so it can be stopped before another arrow starts
    /// or when highlights are cleared.
    /// </summary>
    private Coroutine arrowCoroutine;

    Color orangeColor = new Color(1.0f, 0.3f, 0.0f, 1.0f);

    WaitForSecondsRealtime settingTime = new WaitForSecondsRealtime(0.45f);

    public void SetSelectColor(Image image)
    {
        image.color = selectedColor;
    }

    public void BackUpColor(Image image)
    {
        image.color = originColor;
    }

    /// <summary>
    /// Returns every icon slot to full opacity, undoing SetSelectColor and
    /// Set_iconImageSelectedColor.
    /// </summary>
    public void BackUp_allIconImagesColor()
    {
        for (int i = 0; i < icon_images.Count; i++)
        {
            BackUpColor(icon_images[i]);
        }
    }

    /// <summary>
    /// Used when the shown id ends in '4': slots 0 to 2 (nodes 1 to 3) fade, while slot 3 stays at
    /// full color.
    /// </summary>
    public void Set_iconImageSelectedColor()
    {
        SetSelectColor(icon_images[0]);
        SetSelectColor(icon_images[1]);
        SetSelectColor(icon_images[2]);
    }

    /// <summary>
    /// Uses a realtime wait, which ignores Time.timeScale, so the block still expires while the
    /// game is paused. If OnDisable stops this coroutine partway, the flag stays true, but the next
    /// OnEnable starts the coroutine again and waits the full time before clearing it.
    /// </summary>
    protected IEnumerator Input_block_coroutine()
    {
        is_black_input = true;

        yield return new WaitForSecondsRealtime(wait_input_time);

        is_black_input = false;

        yield break;
    }

    /// <summary>
    /// Runs before the first OnEnable, so the delegate table and the equipped code list from ES3
    /// exist before Upload_nodes_to_ui first shows an option.
    /// </summary>
    private void Awake()
    {
        funcs_collector = new Functions_collector();

        selected_soulcodes = ES3.Load<List<string>>("Equiped_soul_codes");
    }

    /// <summary>
    /// Clears all info highlights, then lights one based on the id's last character: '1', '7' or
    /// '8' lights index 0; '2' lights 1; '3' lights 2; '4' lights 3. For example, an id ending in
    /// '7' lights index 0. Any other ending, including an empty string, leaves all of them off.
    /// </summary>
    public void On_infoHighlight(string code)
    {
        Off_infoHighlight();

        if(code.EndsWith('1') || code.EndsWith('7') || code.EndsWith('8'))
        {
            infoIconHighlights[0].SetActive(true);
            return;
        }

        if(code.EndsWith('2'))
        {
            infoIconHighlights[1].SetActive(true);
            return;
        }

        if(code.EndsWith('3'))
        {
            infoIconHighlights[2].SetActive(true);
            return;
        }

        if(code.EndsWith('4'))
        {
            infoIconHighlights[3].SetActive(true);
            return;
        }

        // For '5' and '6', the legend highlight is used instead of any indexed one.
        if(code.EndsWith('5') || code.EndsWith('6'))
        {
            for(int i = 0; i < infoIconHighlights.Count; i++)
            {
                infoIconHighlights[i].SetActive(false);
            }

            legendHighlight.SetActive(true);
            return;
        }
    }

    public void Off_infoHighlight()
    {
        for(int i = 0; i < infoIconHighlights.Count; i++)
        {
            infoIconHighlights[i].SetActive(false);
        }
    }

    /// <summary>
    /// The order matters: the options are filled and the first is shown before the pause is
    /// requested, then the reroll label is updated and the polling and input-block coroutines
    /// start.
    /// </summary>
    private void OnEnable()
    {
        // Stops whatever is playing on the MasterAudio bus named "Laser" while the panel is open.
        MasterAudio.StopBus("Laser");

        // Makes the confirm button clickable again in case it was left non-interactable.
        if (!final_selsect_button.interactable)
        {
            final_selsect_button.interactable = true;
        }

        for(int i = 0; i < weapon_upgrade_button_scripts.Count; i++)
        {
        }

        Damage_meter_manager.instance.Reset_dps_meter_ui();

        Upload_nodes_to_ui();

        // OnDisable unpauses unconditionally, so a pause that was already active when the panel
        // opened is also lifted when it closes.
        if(!GameManager.Instance.Paused)
        {
            GameManager.Instance.Pause(PauseMethods.NoPauseMenu);
        }

        // Only in infinity mode: the label shows the localized reroll word followed by the
        // remaining count in rich-text color. For example, a count of 3 shows the word and a
        // colored 3. At a count of 0 the button is made non-interactable.
        if (Infinity_mode_game_manager.instance != null)
        {
            string base_text = Infinity_mode_data_manager.Instance.Get_localized_text("System_text_DT", "Reroll");

            base_text = $"{base_text} <color=#00F699>{Infinity_mode_game_manager.instance.reroll_count.ToString()}</color>";

            reroll_btn.GetComponentInChildren<TextMeshProUGUI>().text = base_text;

            if (Infinity_mode_game_manager.instance.reroll_count > 0)
            {
                reroll_btn.interactable = true;
            }
            else
            {
                reroll_btn.interactable = false;
            }
        }

        // Both coroutines run until OnDisable calls StopAllCoroutines.
        StartCoroutine(Weapon_reroll_controller());

        StartCoroutine(Input_block_coroutine());
    }

    private void OnDisable()
    {
        // Resets every visual and binding changed while open, so the next OnEnable starts from a
        // blank panel.
        mouseOnTooltipBoxObject.SetActive(false);

        BackUp_allIconImagesColor();

        legendHighlight.SetActive(false);

        // Listeners are removed so that the next Check_and_Upload_nodes adds exactly one handler
        // per button instead of stacking another.
        for (int i = 0; i < weapon_upgrade_ui_buttons.Count; i++)
        {
            weapon_upgrade_ui_buttons[i].onClick.RemoveAllListeners();
        }

        // Guarded so that disabling never dereferences a missing GameManager singleton.
        if (GameManager.Instance != null)
        {
            GameManager.Instance.UnPause(PauseMethods.NoPauseMenu);
        }

        arrowHighlight_1_to_2.gameObject.SetActive(false);
        arrowHighlight_1_to_3.gameObject.SetActive(false);
        arrowHighlight_2_to_4.gameObject.SetActive(false);
        arrowHighlight_3_to_4.gameObject.SetActive(false);

        Off_infoHighlight();

        // Ends the arrow blink, the reroll polling and any pending input block at once.
        StopAllCoroutines();
    }

    /// <summary>
    /// Reactivates the parent of every icon slot, including slot 3 if an earlier three-node tree
    /// hid it.
    /// </summary>
    public void OnIconImages()
    {
        for (int i = 0; i < icon_images.Count; i++)
        {
            icon_images[i].transform.parent.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Only one arrow blinks at a time: the previous blink is stopped before a new one starts,
    /// leaving that arrow on whichever sprite it last had.
    /// </summary>
    public void OnArrowHighlight(Image targetArrow,bool up)
    {
        if (arrowCoroutine != null)
        {
            StopCoroutine(arrowCoroutine);
        }

        arrowCoroutine = StartCoroutine(ArrowHighlight(targetArrow, up));
    }

    /// <summary>
    /// Sets the highlight sprite at once, then alternates highlight and origin every arrowTerm. The
    /// loop ends as soon as this panel or the arrow becomes inactive in the hierarchy. up selects
    /// the _0 sprite pair, and false selects the _1 pair.
    /// </summary>
    private IEnumerator ArrowHighlight(Image targetArrow, bool up)
    {
        if(up)
        {
            targetArrow.sprite = arrowHighlight_sprite_0;
        }
        else
        {
            targetArrow.sprite = arrowHighlight_sprite_1;
        }

        while (gameObject.activeInHierarchy && targetArrow.gameObject.activeInHierarchy)
        {
            if(up)
            {
                targetArrow.sprite = arrowHighlight_sprite_0;
            }
            else
            {
                targetArrow.sprite = arrowHighlight_sprite_1;
            }

            yield return arrowTerm;

            if(up)
            {
                targetArrow.sprite = arrowOrigin_sprite_0;
            }
            else
            {
                targetArrow.sprite = arrowOrigin_sprite_1;
            }

            yield return arrowTerm;

        }

        yield break;
    }

    /// <summary>
    /// Moves each given button under Addon_manager's upgrader button parent and activates it. An
    /// empty list does nothing.
    /// </summary>
    public void Check_and_Upload_nodes(List<Button> button_list)
    {
        if (button_list.Count > 0)
        {
            for(int i = 0; i < button_list.Count; i++)
            {
                button_list[i].transform.SetParent(Addon_manager.instance.weapon_upgrader_button_parent.transform);

                button_list[i].gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Level 2 shows only the level-2 lock. Any other value shows only the level-3 lock.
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

    public void Off_tooltips()
    {
        for(int i = 0; i < tag_tooltips.Count; i++)
        {
            tag_tooltips[i].SetActive(false);
        }
    }

    /// <summary>
    /// An unrecognized type falls to the default case, which leaves the label's sprite and text as
    /// they were.
    /// </summary>
    public void Change_tag_label(string type)
    {
        switch (type)
        {
            case "Normal":
                tag_label_image.sprite = normal_label_sprite;
                tag_label_text.text = CombatFomulas.Get_localized_texts("System_text_DT", "Normal_tag");
                break;
            case "Loop":
                tag_label_image.sprite = loop_label_sprite;
                tag_label_text.text = CombatFomulas.Get_localized_texts("System_text_DT", "Loop");
                break;
            case "Ultimate":
                tag_label_image.sprite = ulti_label_sprite;
                tag_label_text.text = CombatFomulas.Get_localized_texts("System_text_DT", "Ultimate");
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Shows an option when the panel opens or after a reroll. It resets locks, arrows and
    /// tooltips, binds the confirm button for this id, chooses a layout, fills texts and icons,
    /// then applies tier highlights and moves focus to the first option button.
    /// </summary>
    public void Popup_info_initial_time(string id)
    {
        loop_mark.SetActive(false);

        Off_lockImages();

        Off_arrowHighlight();

        Off_tooltips();

        string selected_upgrade_id = id;

        current_selected_upgrade_id = selected_upgrade_id;

        // Clearing first means whatever the looked-up delegate attaches to the confirm button is
        // not stacked on listeners from a previous selection.
        final_selsect_button.onClick.RemoveAllListeners();

        funcs_collector.upgrade_link_funcs[current_selected_upgrade_id].Invoke(final_selsect_button);

        // Layout by last character: '8' shows only slot 0 with the loop mark and no arrows;
        // anything other than '5' or '6' shows all four slots and arrows; '5' or '6' hides the
        // tree and shows the legend icon.
        if(selected_upgrade_id.EndsWith('8'))
        {
            Change_tag_label("Loop");

            loop_mark.SetActive(true);

            icon_images[0].transform.parent.gameObject.SetActive(true);

            legend_icon_image.transform.parent.gameObject.SetActive(false);

            icon_images[1].transform.parent.gameObject.SetActive(false);

            icon_images[2].transform.parent.gameObject.SetActive(false);

            icon_images[3].transform.parent.gameObject.SetActive(false);

            for (int i = 0; i < all_arrows.Length; i++)
            {
                all_arrows[i].SetActive(false);
            }
        }
        else if (!selected_upgrade_id.EndsWith('5') && !selected_upgrade_id.EndsWith('6'))
        {
            Change_tag_label("Normal");

            for (int i = 0; i < icon_images.Count; i++)
            {
                icon_images[i].transform.parent.gameObject.SetActive(true);
            }

            legend_icon_image.transform.parent.gameObject.SetActive(false);

            for(int i = 0; i < all_arrows.Length; i++)
            {
                all_arrows[i].SetActive(true);
            }
        }
        else
        {
            if (selected_upgrade_id.EndsWith('5'))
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

            for(int i = 0; i < all_arrows.Length; i++)
            {
                all_arrows[i].SetActive(false);
            }

            legend_icon_image.transform.parent.gameObject.SetActive(true);
        }

        C_Weapon_upgradeName_DT base_name_param;

        C_Weapon_upgradeDescription_DT tool_description_param;

        string[] weapon_localized_text;

        // Appending a digit to this base builds ids of other nodes in the same tree; for example,
        // base plus "2" is node 2 and base plus "4" is node 4.
        string base_code_string = Addon_manager.instance.SubstringLeft(selected_upgrade_id, 6);

        string level_upgrade_string = Addon_manager.instance.SubstringLeft(selected_upgrade_id, 3);

        // Either entity may be null. When the name entity is null, the name, description and icons
        // keep whatever the previous option set.
        base_name_param = C_Weapon_upgradeName_DT.GetEntity(selected_upgrade_id);

        tool_description_param = C_Weapon_upgradeDescription_DT.GetEntity(selected_upgrade_id);

        // Get_tag reads the description entity without a null check, so the id must exist in that
        // table.
        Get_tag(selected_upgrade_id);

        // Index 0 holds the localized name and index 1 the description.
        weapon_localized_text = Get_localized_texts(selected_upgrade_id);

        if (base_name_param != null)
        {
            if (base_name_param != null)
            {
                name_text.text = weapon_localized_text[0];

                if(selected_upgrade_id.EndsWith('8'))
                {
                    loop_mark.SetActive(true);

                    icon_images[0].sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite(base_code_string + 8.ToString());

                    icon_Image_Popup_scripts[0].origin_code = selected_upgrade_id;

                    icon_Image_Popup_scripts[0].my_build_code = base_code_string + 8.ToString();
                }
                else if(selected_upgrade_id.EndsWith('5') || selected_upgrade_id.EndsWith('6'))
                {
                    legend_icon_image.sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite(selected_upgrade_id);
                }
                else
                {
                    // Unlike the select and hover paths, this path assigns slot 0 the base sprite
                    // directly, without passing it through Set_icon.
                    icon_images[0].sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite(base_code_string + 1.ToString());

                    icon_Image_Popup_scripts[0].origin_code = selected_upgrade_id;

                    icon_Image_Popup_scripts[0].my_build_code = base_code_string + 1.ToString();

                    icon_images[1].sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite(base_code_string + 2.ToString());

                    icon_Image_Popup_scripts[1].origin_code = selected_upgrade_id;

                    icon_Image_Popup_scripts[1].my_build_code = base_code_string + 2.ToString();

                    icon_images[2].sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite(base_code_string + 3.ToString());

                    icon_Image_Popup_scripts[2].origin_code = selected_upgrade_id;

                    icon_Image_Popup_scripts[2].my_build_code = base_code_string + 3.ToString();

                    // A tree has a fourth node only if base plus "4" exists in the name table.
                    // Otherwise, slot 3 and the level-4 arrows are hidden.
                    if (C_Weapon_upgradeName_DT.GetEntity(base_code_string + 4.ToString()) != null)
                    {
                        icon_images[3].sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite(base_code_string + 4.ToString());

                        icon_Image_Popup_scripts[3].origin_code = selected_upgrade_id;

                        icon_Image_Popup_scripts[3].my_build_code = base_code_string + 4.ToString();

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
                
                name_text.text = weapon_localized_text[0];
            }
            
            if(tool_description_param != null)
            {
                // When the description entity carries values, the localized description is used as
                // a format string and the values are passed as its arguments. With no values, the
                // text is shown unchanged.
                if (tool_description_param.F_ls_value != null && tool_description_param.F_ls_value.Count > 0)
                {
                    content_text.text = string.Format(weapon_localized_text[1], tool_description_param.F_ls_value.ToArray());
                }
                else
                {
                    content_text.text = weapon_localized_text[1];
                }
            }
        }

        // Tier highlights: '2' fades slot 0 and blinks arrow 1→2; '3' fades slot 0 and blinks
        // arrow 1→3; '4' fades slots 0 to 2, shows a lock and blinks a downward arrow. Other
        // endings get none.
        if (selected_upgrade_id.EndsWith('2'))
        {
            SetSelectColor(icon_images[0]);

            OnArrowHighlight(arrowHighlight_1_to_2, true);
        }
        else if (selected_upgrade_id.EndsWith('3'))
        {
            SetSelectColor(icon_images[0]);

            OnArrowHighlight(arrowHighlight_1_to_3, true);
        }
        else if (selected_upgrade_id.EndsWith('4'))
        {
            Set_iconImageSelectedColor();

            // If base plus "2" is in the activated upgrade list, the level-3 lock is shown and
            // arrow 2→4 blinks; otherwise the level-2 lock is shown and arrow 3→4 blinks.
            if (Addon_manager.instance.current_activated_weapon_upgrade_list.Contains(base_code_string + 2.ToString()))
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

        // Focuses the first option button for keyboard or gamepad navigation; at least one button
        // must exist.
        weapon_upgrade_ui_buttons[0].Select();

        On_infoHighlight(selected_upgrade_id);
    }

    /// <summary>
    /// Stops the blinking coroutine and puts all four arrows back on their origin sprites.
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
    /// Fills tag slots 0 to n-1 for the id's n tags. Callers switch every slot off beforehand with
    /// Off_tooltips, so slots beyond n stay hidden. The tooltip, name and description lists need at
    /// least n entries.
    /// </summary>
    public void Get_tag(string id)
    {
        List<Upgrade_tags> base_tags = C_Weapon_upgradeDescription_DT.GetEntity(id).F_Upgrade_tags;

        if(base_tags != null && base_tags.Count > 0)
        {
            for(int i = 0; i < base_tags.Count; i++)
            {
                tag_tooltips[i].gameObject.SetActive(true);

                tag_names[i].text = Addon_manager.instance.Get_tagName_localized_texts(base_tags[i].ToString());

                tag_descriptions[i].text = Addon_manager.instance.Get_tagDescription_localized_texts(base_tags[i].ToString());
            }
        }
    }

    /// <summary>
    /// Passes the index to highlightManager's ButtonActiveTrue.
    /// </summary>
    public void ChangeHighlightBox(int index)
    {
        highlightManager.ButtonActiveTrue(index);
    }

    /// <summary>
    /// Runs when an option button is clicked. It takes the id from the object the EventSystem
    /// currently has selected, so that object must carry a Weapon_upgrade_button. It rebinds the
    /// confirm button and moves focus to it.
    /// </summary>
    public void Popup_info_when_select_button()
    {
        loop_mark.SetActive(false);
        Off_tooltips();

        // Restores every icon slot and its color before the new layout decides which slots to hide
        // or fade.
        OnIconImages();

        BackUp_allIconImagesColor();

        Off_lockImages();

        Off_arrowHighlight();

        legendHighlight.SetActive(false);

        string selected_id = EventSystem.current.currentSelectedGameObject.GetComponent<Weapon_upgrade_button>().current_popup_upgrade_id;

        current_selected_upgrade_id = selected_id;

        final_selsect_button.onClick.RemoveAllListeners();

        funcs_collector.upgrade_link_funcs[current_selected_upgrade_id].Invoke(final_selsect_button);

        final_selsect_button.Select();

        if (selected_id.EndsWith('8'))
        {
            Change_tag_label("Loop");

            loop_mark.SetActive(true);

            icon_images[0].transform.parent.gameObject.SetActive(true);

            legend_icon_image.transform.parent.gameObject.SetActive(false);

            icon_images[1].transform.parent.gameObject.SetActive(false);

            icon_images[2].transform.parent.gameObject.SetActive(false);

            icon_images[3].transform.parent.gameObject.SetActive(false);

            for (int i = 0; i < all_arrows.Length; i++)
            {
                all_arrows[i].SetActive(false);
            }
        }
        else if (!selected_id.EndsWith('5') && !selected_id.EndsWith('6'))
        {
            Change_tag_label("Normal");

            for(int i = 0; i < icon_images.Count; i++)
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
            if (selected_id.EndsWith('5'))
            {
                Change_tag_label("Ultimate");
            }
            else
            {
                Change_tag_label("Synergy");
            }

            for(int i = 0; i < icon_images.Count; i++)
            {
                icon_images[i].transform.parent.gameObject.SetActive(false);
            }

            for(int i = 0; i < all_arrows.Length; i++)
            {
                all_arrows[i].SetActive(false);
            }

            legend_icon_image.transform.parent.gameObject.SetActive(true);
        }

        C_Weapon_upgradeName_DT base_name_param;

        C_Weapon_upgradeDescription_DT tool_description_param;

        string[] weapon_localized_text;

        string base_code_string = Addon_manager.instance.SubstringLeft(selected_id, 6);

        string level_upgrade_string = Addon_manager.instance.SubstringLeft(selected_id, 3);

        base_name_param = C_Weapon_upgradeName_DT.GetEntity(selected_id);

        tool_description_param = C_Weapon_upgradeDescription_DT.GetEntity(selected_id);

        Get_tag(selected_id);

        weapon_localized_text = Get_localized_texts(selected_id);

        if (base_name_param != null)
        {
            if (base_name_param != null)
            {
                name_text.text = weapon_localized_text[0];

                if (selected_id.EndsWith('8'))
                {
                    loop_mark.SetActive(true);

                    icon_images[0].sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite(base_code_string + 8.ToString());

                    icon_Image_Popup_scripts[0].origin_code = selected_id;

                    icon_Image_Popup_scripts[0].my_build_code = base_code_string + 8.ToString();

                    // Lets Set_icon swap in the sprite of an equipped paired code for slot 0.
                    Set_icon(icon_Image_Popup_scripts[0].my_build_code, icon_images[0]);
                }
                else if(selected_id.EndsWith('5') || selected_id.EndsWith('6'))
                {
                    legend_icon_image.sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite(selected_id);
                }
                else
                {
                    icon_images[0].sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite(base_code_string + 1.ToString());

                    icon_Image_Popup_scripts[0].origin_code = selected_id;

                    icon_Image_Popup_scripts[0].my_build_code = base_code_string + 1.ToString();

                    Set_icon(icon_Image_Popup_scripts[0].my_build_code, icon_images[0]);

                    icon_images[1].sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite(base_code_string + 2.ToString());

                    icon_Image_Popup_scripts[1].origin_code = selected_id;

                    icon_Image_Popup_scripts[1].my_build_code = base_code_string + 2.ToString();

                    icon_images[2].sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite(base_code_string + 3.ToString());

                    icon_Image_Popup_scripts[2].origin_code = selected_id;

                    icon_Image_Popup_scripts[2].my_build_code = base_code_string + 3.ToString();

                    if (C_Weapon_upgradeName_DT.GetEntity(base_code_string + 4.ToString()) != null)
                    {
                        icon_images[3].sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite(base_code_string + 4.ToString());

                        icon_Image_Popup_scripts[3].origin_code = selected_id;

                        icon_Image_Popup_scripts[3].my_build_code = base_code_string + 4.ToString();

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

                name_text.text = weapon_localized_text[0];
            }

            if (tool_description_param != null)
            {
                if (tool_description_param.F_ls_value != null && tool_description_param.F_ls_value.Count > 0)
                {
                    content_text.text = string.Format(weapon_localized_text[1], tool_description_param.F_ls_value.ToArray());
                }
                else
                {
                    content_text.text = weapon_localized_text[1];
                }
            }
        }

        if (selected_id.EndsWith('2'))
        {
            SetSelectColor(icon_images[0]);

            OnArrowHighlight(arrowHighlight_1_to_2,true);
        }
        else if (selected_id.EndsWith('3'))
        {
            SetSelectColor(icon_images[0]);

            OnArrowHighlight(arrowHighlight_1_to_3, true);
        }
        else if (selected_id.EndsWith('4'))
        {
            Set_iconImageSelectedColor();

            if (Addon_manager.instance.current_activated_weapon_upgrade_list.Contains(base_code_string + 2.ToString()))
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

        // Focus is set a second time after the highlights, leaving the confirm button selected.
        final_selsect_button.Select();

        On_infoHighlight(selected_id);
    }

    /// <summary>
    /// Hover preview. It updates the layout, texts and icons but leaves
    /// current_selected_upgrade_id, the confirm button binding, arrow blinking, locks and focus
    /// untouched. In the normal branch, all_arrows keeps its current state.
    /// </summary>
    public void Popup_info_when_mouse_on_button(string upgrade_id)
    {
        Off_lockImages();

        Off_arrowHighlight();

        loop_mark.SetActive(false);

        Off_tooltips();

        legendHighlight.SetActive(false);

        if (upgrade_id.EndsWith('8'))
        {
            Change_tag_label("Loop");

            icon_images[0].transform.parent.gameObject.SetActive(true);

            legend_icon_image.transform.parent.gameObject.SetActive(false);

            icon_images[1].transform.parent.gameObject.SetActive(false);

            icon_images[2].transform.parent.gameObject.SetActive(false);

            icon_images[3].transform.parent.gameObject.SetActive(false);

            for (int i = 0; i < all_arrows.Length; i++)
            {
                all_arrows[i].SetActive(false);
            }
        }
        else if (!upgrade_id.EndsWith('5') && !upgrade_id.EndsWith('6'))
        {
            Change_tag_label("Normal");

            for (int i = 0; i < icon_images.Count; i++)
            {
                icon_images[i].transform.parent.gameObject.SetActive(true);
            }

            legend_icon_image.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            if (upgrade_id.EndsWith('5'))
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

            legend_icon_image.transform.parent.gameObject.SetActive(true);
        }

        C_Weapon_upgradeName_DT base_name_param;

        C_Weapon_upgradeDescription_DT tool_description_param;

        string[] weapon_localized_text;

        string base_code_string = Addon_manager.instance.SubstringLeft(upgrade_id, 6);

        string level_upgrade_string = Addon_manager.instance.SubstringLeft(upgrade_id, 3);

        base_name_param = C_Weapon_upgradeName_DT.GetEntity(upgrade_id);

        tool_description_param = C_Weapon_upgradeDescription_DT.GetEntity(upgrade_id);

        Get_tag(upgrade_id);

        weapon_localized_text = Get_localized_texts(upgrade_id);

        if (base_name_param != null)
        {
            if (base_name_param != null)
            {
                name_text.text = weapon_localized_text[0];

                if(upgrade_id.EndsWith('8'))
                {
                    loop_mark.SetActive(true);

                    icon_images[0].sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite(base_code_string + 8.ToString());

                    icon_Image_Popup_scripts[0].origin_code = upgrade_id;

                    icon_Image_Popup_scripts[0].my_build_code = base_code_string + 8.ToString();
                }
                else if(upgrade_id.EndsWith('5') || upgrade_id.EndsWith('6'))
                {
                    legend_icon_image.sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite(upgrade_id);
                }
                else
                {
                    icon_images[0].sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite(base_code_string + 1.ToString());

                    icon_Image_Popup_scripts[0].origin_code = upgrade_id;

                    icon_Image_Popup_scripts[0].my_build_code = base_code_string + 1.ToString();

                    Set_icon(icon_Image_Popup_scripts[0].my_build_code, icon_images[0]);

                    icon_images[1].sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite(base_code_string + 2.ToString());

                    icon_Image_Popup_scripts[1].origin_code = upgrade_id;

                    icon_Image_Popup_scripts[1].my_build_code = base_code_string + 2.ToString();

                    icon_images[2].sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite(base_code_string + 3.ToString());

                    icon_Image_Popup_scripts[2].origin_code = upgrade_id;

                    icon_Image_Popup_scripts[2].my_build_code = base_code_string + 3.ToString();

                    if (C_Weapon_upgradeName_DT.GetEntity(base_code_string + 4.ToString()) != null)
                    {
                        icon_images[3].sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite(base_code_string + 4.ToString());

                        icon_Image_Popup_scripts[3].origin_code = upgrade_id;

                        icon_Image_Popup_scripts[3].my_build_code = base_code_string + 4.ToString();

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

                name_text.text = weapon_localized_text[0];
            }

            if (tool_description_param != null)
            {
                if (tool_description_param.F_ls_value != null && tool_description_param.F_ls_value.Count > 0)
                {
                    content_text.text = string.Format(weapon_localized_text[1], tool_description_param.F_ls_value.ToArray());
                }
                else
                {
                    content_text.text = weapon_localized_text[1];
                }
            }
        }
    }

    /// <summary>
    /// Only writes the hover box texts, using the weapon-tooltip localization; showing the box is
    /// left to the caller. Values are formatted into the description the same way as in the main
    /// panel.
    /// </summary>
    public void PopUp_toolTip_when_mouseOnButton(string selected_id)
    {
        string[] weapon_localized_text = Infinity_mode_data_manager.Instance.Get_localized_textsFromWeaponTooltip(selected_id);

        mouseOnTooltipBoxName_text.text = weapon_localized_text[0];

        var p_tool_description_param = C_Weapon_upgradeDescription_DT.GetEntity(selected_id);

        if (p_tool_description_param != null && p_tool_description_param.F_ls_value != null && p_tool_description_param.F_ls_value.Count > 0)
        {
            mouseOnTooltipBoxContent_text.text = string.Format(weapon_localized_text[1], p_tool_description_param.F_ls_value.ToArray());
        }
        else
        {
            mouseOnTooltipBoxContent_text.text = weapon_localized_text[1];
        }
    }

    /// <summary>
    /// Asks SoulCodeManager for the code paired with upgrade_id. If that paired code is among the
    /// equipped codes loaded in Awake, its sprite is shown; otherwise the upgrade's own sprite is
    /// used.
    /// </summary>
    public void Set_icon(string upgrade_id, Image target_image)
    {
        string get_code = SoulCodeManager.Instance.Find_pair_after_code(upgrade_id);

        if (selected_soulcodes.Contains(get_code))
        {
            target_image.sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite(get_code);
        }
        else
        {
            target_image.sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite(upgrade_id);
        }
    }

    /// <summary>
    /// For each id i, stores it on button script i, sets its icon and adds a click listener, then
    /// shows the first id with Popup_info_initial_time. An empty list changes nothing, so the panel
    /// keeps its previous content.
    /// </summary>
    public void Check_and_Upload_nodes(List<string> selected_weapon_upgrade_ids)
    {
        if (selected_weapon_upgrade_ids.Count > 0)
        {
            if(selected_weapon_upgrade_ids.Count < 4)
            {
                for(int i = 0; i < selected_weapon_upgrade_ids.Count; i++)
                {
                    weapon_upgrade_button_scripts[i].current_popup_upgrade_id = selected_weapon_upgrade_ids[i];

                    weapon_upgrade_button_scripts[i].Set_icon(selected_weapon_upgrade_ids[i]);

                    // Every button gets the same handler, which works out the clicked id from the
                    // EventSystem selection rather than from i.
                    weapon_upgrade_ui_buttons[i].onClick.AddListener(() => Popup_info_when_select_button());
                }
            }
            else
            {
                for (int i = 0; i < selected_weapon_upgrade_ids.Count; i++)
                {
                    weapon_upgrade_button_scripts[i].current_popup_upgrade_id = selected_weapon_upgrade_ids[i];

                    weapon_upgrade_button_scripts[i].Set_icon(selected_weapon_upgrade_ids[i]);

                    weapon_upgrade_ui_buttons[i].onClick.AddListener(() => Popup_info_when_select_button());
                }
            }

            Popup_info_initial_time(selected_weapon_upgrade_ids[0]);
        }
    }

    /// <summary>
    /// Builds the offered ids from the available-upgrade list in Addon_manager that matches the
    /// player's weapon type, then uploads them to the buttons.
    /// </summary>
    public void Upload_nodes_to_ui()
    {
        switch (TopDown_custom_myCharacter.instance.player_weapon_type)
        {
            case Player_weapon_type.Guntlet:

                List<string> gun_base_list = new List<string>();

                gun_base_list = Select_available_upgrade_list(gun_base_list, Addon_manager.instance.gun_available_upgrade_list);

                Check_and_Upload_nodes(gun_base_list);

                break;
            case Player_weapon_type.Whirlwind:

                List<string> whirlwind_base_list = new List<string>();

                whirlwind_base_list = Select_available_upgrade_list(whirlwind_base_list, Addon_manager.instance.whirlwind_available_upgrade_list);

                Check_and_Upload_nodes(whirlwind_base_list);

                break;
            case Player_weapon_type.RocketLauncher:

                List<string> howitzer_base_list = new List<string>();

                howitzer_base_list = Select_available_upgrade_list(howitzer_base_list, Addon_manager.instance.howitzer_available_upgrade_list);

                Check_and_Upload_nodes(howitzer_base_list);

                break;
            case Player_weapon_type.Laser:

                List<string> laser_base_list = new List<string>();

                laser_base_list = Select_available_upgrade_list(laser_base_list, Addon_manager.instance.laser_available_upgrade_list);

                Check_and_Upload_nodes(laser_base_list);

                break;

            case Player_weapon_type.Sword:

                List<string> sword_base_list = new List<string>();

                sword_base_list = Select_available_upgrade_list(sword_base_list, Addon_manager.instance.sword_available_upgrade_list);

                Check_and_Upload_nodes(sword_base_list);

                break;

            case Player_weapon_type.Scythe:

                List<string> scythe_base_list = new List<string>();

                scythe_base_list = Select_available_upgrade_list(scythe_base_list, Addon_manager.instance.scythe_available_upgrade_list);

                Check_and_Upload_nodes(scythe_base_list);

                break;

            case Player_weapon_type.Hammer:

                List<string> hammer_base_list = new List<string>();

                hammer_base_list = Select_available_upgrade_list(hammer_base_list, Addon_manager.instance.hammer_available_upgrade_list);

                Check_and_Upload_nodes(hammer_base_list);

                break;

            // A weapon type without a case uploads nothing, and the buttons keep their earlier
            // ids.
            default:
                break;
        }
    }

    /// <summary>
    /// Looks up the id in the BGDatabase name and description tables and reads the field named by
    /// the current language code. Returns the name at index 0 and the description at index 1. The
    /// id must exist in both tables, because the entities are used without a null check.
    /// </summary>
    protected string[] Get_localized_texts(string selected_id)
    {
        const string used_key_DT = "Weapon_upgradeName_DT";
        const string used_key_DT_two = "Weapon_upgradeDescription_DT";

        BGRepo p_repo = BGRepo.I;

        var used_entity_DT = p_repo[used_key_DT];
        var used_entity_DT_two = p_repo[used_key_DT_two];

        BGEntity upgrade_name_entity = used_entity_DT.GetEntity(selected_id);
        BGEntity upgrade_description_entity = used_entity_DT_two.GetEntity(selected_id);

        string get_code_language = Infinity_mode_data_manager.Get_langage_id(Settings_static_data.lang);

        string upgrade_name = upgrade_name_entity.Get<string>(get_code_language);
        string upgrade_description = upgrade_description_entity.Get<string>(get_code_language);

        return new string[] { upgrade_name, upgrade_description };
    }

    /// <summary>
    /// Does nothing outside infinity mode or when no rerolls remain. Otherwise it clears button
    /// listeners, calls Addon_manager's LegendWeapon_chanceCalculater, refills the options and
    /// updates the label.
    /// </summary>
    public void Reroll_upload()
    {
        if (Infinity_mode_game_manager.instance == null)
        {
            return;
        }

        if(Infinity_mode_game_manager.instance.reroll_count <= 0)
        {
            return;
        }

        for (int i = 0; i < weapon_upgrade_ui_buttons.Count; i++)
        {
            // Without this, Upload_nodes_to_ui would add a second click handler to each button on
            // every reroll.
            weapon_upgrade_ui_buttons[i].onClick.RemoveAllListeners();
        }

        Addon_manager.instance.LegendWeapon_chanceCalculater();

        Upload_nodes_to_ui();

        // With infinite rerolls the count is not spent; otherwise, for example, 3 becomes 2, and
        // the label below shows 2.
        if (!Infinity_mode_game_manager.instance.is_infinite_reroll)
        {
            Infinity_mode_game_manager.instance.reroll_count--;
        }

        string base_text = Infinity_mode_data_manager.Instance.Get_localized_text("System_text_DT", "Reroll");

        base_text = $"{base_text} <color=#00F699>{Infinity_mode_game_manager.instance.reroll_count.ToString()}</color>";

        reroll_btn.GetComponentInChildren<TextMeshProUGUI>().text = base_text;
    }

    /// <summary>
    /// Presses made during the input block after enabling are dropped; after that, it triggers the
    /// confirm button's current listeners.
    /// </summary>
    public void Click_select_button()
    {
        if(is_black_input)
        {
            return;
        }

        final_selsect_button.onClick.Invoke();
    }

    /// <summary>
    /// Polls the "Reroll_controller" input each frame while the panel is active and clicks the
    /// reroll button for it.
    /// </summary>
    protected IEnumerator Weapon_reroll_controller()
    {
        while(gameObject.activeSelf)
        {
            if(Input.GetButtonDown("Reroll_controller"))
            {
                // With no rerolls left, the press is ignored and polling resumes on the next
                // frame.
                if(Infinity_mode_game_manager.instance.reroll_count <= 0)
                {
                    yield return null;

                    continue;
                }

                reroll_btn.onClick.Invoke();

                // The half-second realtime wait keeps a single press from triggering more than one
                // reroll and still elapses during the pause.
                yield return new WaitForSecondsRealtime(0.5f);
            }

            yield return null;
        }

        yield break;
    }
}
