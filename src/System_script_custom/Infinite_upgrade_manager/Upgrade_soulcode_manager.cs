/*
 * Runs the lobby NPC panel, which has a meta-upgrade tab, a soulcode tab and a separate avatar
 * shop. Awake loads avatar ownership, avatar lock flags and soulcode unlock state from ES3 saves
 * into BattleStaticData, and the rest of the class reads and changes that shared state before
 * writing it back through the save methods. While adam_panel is active, Update polls input to
 * close panels, switch tabs, buy soulcode slots, unequip soulcodes, cycle set panels and flip set
 * pages. On the meta-upgrade tab it handles refunds instead. Soulcode clicks go through
 * Show_soul_code_info, which records current_selected_button; the buy and equip actions then act
 * on that button. Avatar actions use avatar_highlight_idx for the avatar being shown and
 * avatar_current_idx for the one equipped.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Dorsatra.Roguelike.TopDown_Custom;
using DarkTonic.MasterAudio;
using DG.Tweening;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using PixelCrushers.DialogueSystem;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Upgrade_soulcode_manager : MMMonoBehaviour
{
    /// <summary>
    /// Panels opened on top of the main panel, such as the slot-buy panel. When the close input
    /// arrives, Update hides every panel in this list and clears it before closing adam_panel.
    /// </summary>
    [MMInspectorGroup("세팅 기본", true, 10)]
    public List<GameObject> adam_addition_panels = new List<GameObject>();
    /// <summary>
    /// Root of the whole NPC UI. Update handles input only while this is active. Open_adam_panel_co
    /// runs its first-open setup only when the panel is inactive.
    /// </summary>
    public GameObject adam_panel;
    public bool is_select_mark_color = true;
    /// <summary>
    /// Indexed by tab number. Select_tab deactivates tab_buttons.Length entries, so this array
    /// needs at least that many. Select_pointed_object expects entry 1 to carry a
    /// Controller_UI_pointer. The tab-key clamp in Update uses this array's length as the upper
    /// bound.
    /// </summary>
    public GameObject[] setting_views;
    public GameObject soulcode_guide_panel;
    public Button[] tab_buttons;
    
    /// <summary>
    /// Set in Awake; if several instances wake, the last one wins.
    /// </summary>
    public static Upgrade_soulcode_manager instance;
    public Sprite empty_sprite;

    /// <summary>
    /// Shown at alpha 1 on tab 0 and hidden at alpha 0 on tab 1, the soulcode tab.
    /// </summary>
    public CanvasGroup adam_conv_set_group;
    /// <summary>
    /// Filled in Start with the Image colour of each tab button, index for index.
    /// </summary>
    protected Color[] normal_colors;
    
    public UnityEngine.UI.Image npcImage;
    public Sprite scarecrowIllust;
    
    public TextMeshProUGUI adam_text;
    [MMInspectorGroup("아바타 세팅", true, 10)]
    public GameObject avatar_panel;
    public Pause_during_conversation_custom pause;
    public GameObject[] avatar_buttons;
    /// <summary>
    /// Divisor in every avatar page calculation, so it must be above zero. With 12 per page and 20
    /// avatars, Max_avatar_page gives (20 + 11) / 12 = 2 pages.
    /// </summary>
    public int avatar_amount_per_page = 12;
    /// <summary>
    /// Index into avatar_buttons of the equipped avatar, the one that carries the Selected_mark.
    /// </summary>
    protected int avatar_current_idx;
    /// <summary>
    /// Index of the avatar whose info is on screen. Buy_avatar, On_click_buy_button and
    /// Equip_already_buyed all act on this index, not on avatar_current_idx.
    /// </summary>
    protected int avatar_highlight_idx;

    public TextMeshProUGUI name_text;
    public TextMeshProUGUI description_text;
    public Image description_img;
    public GameObject buy_panel;
    
    
    public RectTransform select_mark;
    protected Camera cam;
    // 아바타 구매 트리거
    public GameObject trigger;

    /// <summary>
    /// Its alpha is set to 1 each time the NPC panel opens.
    /// </summary>
    public CanvasGroup canvas_group;
    public Color normal_color;
    public Color selected_color;
    
    public Button buy_button;
    /// <summary>
    /// Found in Start as the first TextMeshProUGUI under buy_button. It shows the avatar price, or
    /// the localized "Select" text once the avatar is owned.
    /// </summary>
    protected TextMeshProUGUI buy_btn_txt;
    public TextMeshProUGUI equip_txt;
    public GameObject coin_icon;
    /// <summary>
    /// Captured in Start before any red tint is applied, so Show_avatar_info can restore the normal
    /// price colour.
    /// </summary>
    protected Color origin_price_color;

    /// <summary>
    /// Parallel to avatar_buttons, one state per button. Show_avatar_button_state rebuilds it, and
    /// Show_avatar_info branches on it.
    /// </summary>
    protected Avatar_state[] avatar_states;

    public Button[] avatar_page_buttons;
    public TextMeshProUGUI avatar_page_txt;
    public Controller_UI_pointer avatar_pointer;
    /// <summary>
    /// Zero-based page index; the page label shows this value plus one.
    /// </summary>
    public int current_avatar_page;

    [MMInspectorGroup("아바타선택 스프라이트 스테이트", true, 10)]
    public Sprite select_sprite;
    public SpriteState select_sprite_state;
    [MMInspectorGroup("구매버튼 스프라이트 스테이트", true, 11)]
    public Sprite normal_sprite;
    public SpriteState buy_sprite_state;

    [MMInspectorGroup("소울코드 세팅", true, 12)]
    public GameObject[] soulcode_key_guides;
    public GameObject addon_set_panel;
    public GameObject addon_set_button_highlight;
    public Button addon_set_first_button;
    public GameObject weapon_set_panel;
    public GameObject weapon_set_button_highlight;
    public Button weapon_set_first_button;
    public GameObject support_set_panel;
    public GameObject support_set_button_highlight;
    public Button support_set_first_button;
    public Sprite unpurchased_soulcode_slot_sprite;
    public Sprite purchased_soulcode_slot_sprite;
    /// <summary>
    /// Each set panel re-checks its own opened state in Refresh_set_panel.
    /// </summary>
    public Soulcode_set_panel[] soulcode_set_panels;
    public GameObject soulcode_panel;
    /// <summary>
    /// Slot buttons whose index i matches BattleStaticData.soulcode_slots[i], where true means the
    /// slot is bought. Refresh_equiped_soulcodes makes sure the slot list has at least four
    /// entries.
    /// </summary>
    public Soul_code_button[] equiped_soulcode_btns;
    public TextMeshProUGUI soulcode_name_text;
    public TextMeshProUGUI soulcode_description_text;

    public GameObject soulcode_couple_panel;
    public TextMeshProUGUI soulcode_couple_name_text;
    public TextMeshProUGUI soulcode_couple_description_text;
    public Image soulcode_couple_image;
    public GameObject buy_soul_code_panel;
    public GameObject soul_codes_parent;

    /// <summary>
    /// Catalog buttons, one per soulcode. The button at index 0 is shown in the info area when the
    /// soulcode tab opens.
    /// </summary>
    public Soul_code_button[] soul_code_buttons;
    public Button buy_soul_code_button;
    public Button equip_soul_button;
    public Button equip_off_button;

    public Button buy_soul_code_slot_btn;
    public GameObject[] soulcode_slot_yes_btns;
    /// <summary>
    /// Last button passed to Show_soul_code_info, or the earlier unbought slot it was redirected
    /// to. Buy_soul_code(), Buy_soul_code_slot() and the equip calls act on it.
    /// </summary>
    protected Soul_code_button current_selected_button;
    
    public GameObject soulcode_background;
    public GameObject meta_upgrade_background;
    public Image show_soulcode_image;
    /// <summary>
    /// Reassigned from BattleStaticData.equip_soulcodes in Start and in Refresh_equiped_soulcodes.
    /// Show_soul_code_info checks it to choose between the equip and unequip buttons.
    /// </summary>
    public List<string> selected_soulcodes = new List<string>();
    public GameObject[] soul_code_setting_set;
    public GameObject block_soul_code;
    public Controller_UI_pointer soulcode_controller_pointer;
    public GameObject buy_soulcode_slot_panel;
    /// <summary>
    /// Slot index chosen when the controller buy input opens the slot panel: the first unbought
    /// slot. Submit then buys exactly this slot.
    /// </summary>
    protected int controller_buy_slot_idx = 1;
    public Button[] soulcode_set_open_buttons;
    public Button[] soulcode_first_selected_buttons;
    /// <summary>
    /// The addon and weapon set grids each have two pages of boxes. Whether box 0 of page 0 is
    /// active in the hierarchy tells Check_soulcode_set_page which page is showing.
    /// </summary>
    public GameObject[] soulcode_set_addon_page_0_set_boxes;
    public GameObject[] soulcode_set_addon_page_1_set_boxes;
    public int soulcode_set_page_box_whole_num = 3;
    /// <summary>
    /// Update flips pages from vertical input only when this is 0 and the stick points up, or 2 and
    /// it points down.
    /// </summary>
    public int current_selected_box_num;
    public GameObject[] soulcode_set_weapon_page_0_set_boxes;
    public GameObject[] soulcode_set_weapon_page_1_set_boxes;
    /// <summary>
    /// Starts equal to menu_change_time, so the first trigger press switches set tabs on its first
    /// frame, because 0.15 plus any frame time is at least 0.15. While the trigger is held, later
    /// switches come every 0.15 s of unscaled time.
    /// </summary>
    public float soulcode_menu_timer = 0.15f;
    public float menu_change_time = 0.15f;
    /// <summary>
    /// Index into soulcode_set_open_buttons and soulcode_first_selected_buttons. The trigger
    /// handling in Update wraps it at both ends.
    /// </summary>
    private int set_open_button_idx = 0;
    /// <summary>
    /// Hold time for flipping a set page with the stick. Start overwrites it with 0.205 for
    /// non-mouse-and-keyboard input and 0.08 for mouse and keyboard.
    /// </summary>
    public float page_time = 0.3f;
    /// <summary>
    /// Wheel input must accumulate this much unscaled time before a page flip, which limits how
    /// fast the wheel can turn pages.
    /// </summary>
    public float wheel_time = 0.04f;
    public float page_timer = 0f;
    public float wheel_timer = 0f;

    public Button addon_0_page_bottom_button;
    public Button addon_1_page_top_button;
    public Button addon_1_page_bottom_button;
    public Button weapon_0_page_bottom_button;
    public Button weapon_1_page_top_button;
    public Button weapon_1_page_bottom_button;
    public GameObject addon_top_arrow;
    public GameObject addon_bottom_arrow;
    public GameObject weapon_top_arrow;
    public GameObject weapon_bottom_arrow;
    
    
    
    /// <summary>
    /// timer counts unscaled time and wraps back to 0 each time it reaches this value.
    /// </summary>
    private float time = 2f;

    private float timer = 0f;

    /// <summary>
    /// Check_soulcode_set_page reads these flags to decide which grid to flip. When both are false,
    /// the support panel is open and a flip only plays the sound and refreshes.
    /// </summary>
    public bool is_addon_set_panel = true;
    public bool is_weapon_set_panel = false;
    /// <summary>
    /// One guard shared by every shake tween in the class, so only one shake runs at a time. Each
    /// tween's onComplete clears it.
    /// </summary>
    private bool is_shake_btn;

    private void Awake()
    {
        // Set first so that other objects can reach the manager from their own Start methods.
        instance = this;
        // Creates any missing ES3 ownership and lock keys before Avatar_data_load reads them, so
        // the loads below find every key.
        Check_avatar_data();
        Avatar_data_load();
        Soulcode_data_load();
    }

    private void Start()
    {
        // One entry per tab button, taken from its Image colour.
        normal_colors = new Color[tab_buttons.Length];
        for(int i = 0; i < tab_buttons.Length; i++)
        {
            normal_colors[i] = tab_buttons[i].GetComponent<Image>().color;
        }

        cam = GUIManager.Instance.GetComponent<Camera>();
        // Reads the equipped avatar name again and applies its animator to the player right away.
        BattleStaticData.selected_avatar = ES3.Load<string>("Selected_avatar");
        Change_avatar(BattleStaticData.selected_avatar);
        buy_btn_txt = buy_button.GetComponentInChildren<TextMeshProUGUI>();
        origin_price_color = buy_btn_txt.color;
        buy_btn_txt.gameObject.SetActive(false);
        // Sized to the button count here. Show_avatar_button_state also allocates it if it is
        // still null.
        avatar_states = new Avatar_state[avatar_buttons.Length];
        Infinite_upgrade_manager.instance.On_open_upgrade_panel();

        // The equipped list and the slot visuals are built before the panel first opens.
        selected_soulcodes = BattleStaticData.equip_soulcodes;
        Refresh_soulcodes();
        Refresh_equiped_soulcodes();
        // Page flipping is slower for non-mouse-and-keyboard input (0.205 s) than for mouse and
        // keyboard (0.08 s), and the cursor's visibility and lock are set per input type.
        if(Input_device_checker.instance.current_input != Input_type.M_K)
        {
            page_time = 0.205f;
            Cursor.visible = true;
            Cursor.lockState = CursorLockMode.None;
        }
        else
        {
            page_time = 0.08f;
            Cursor.visible = false;
        }
    }

    public void Open_buy_slot_panel()
    {
        buy_soulcode_slot_panel.SetActive(true);
        // Turning navigation events off while the slot-buy modal is open stops stick and arrow
        // input from moving the selection to buttons behind it. Close_buy_slot_panel turns them
        // back on.
        EventSystem.current.sendNavigationEvents = false;
    }

    public void Close_buy_slot_panel()
    {
        buy_soulcode_slot_panel.SetActive(false);
        EventSystem.current.sendNavigationEvents = true;
    }

    private void Update()
    {
        // Nothing below this block except the key-guide toggle runs while the panel is closed.
        if(adam_panel.activeSelf)
        {
            if(Input.GetButtonDown("Player1_Pause") || Input.GetButtonDown("Close_panel"))
            {
                // Close input is handled in order: first the slot-buy modal alone, then all extra
                // panels together with the main panel. Each case returns, so one press closes one
                // layer.
                if(buy_soulcode_slot_panel.activeSelf)
                {
                    Close_buy_slot_panel();
                    return;
                }

                if(adam_addition_panels.Count > 0)
                {
                    for(int i = 0; i < adam_addition_panels.Count; i++)
                    {
                        adam_addition_panels[i].SetActive(false);
                    }
                    adam_addition_panels.Clear();
                }

                Close_adam_panel();
                return;
            }
            else if(Input.GetButtonDown("TabKey") && !buy_soulcode_slot_panel.activeSelf)
            {
                // The previous index is stored before it changes, so Lobby_manager keeps both
                // values. The clamp stops at the ends instead of wrapping: with two views,
                // pressing right on index 1 keeps it at 1.
                Lobby_manager.instance.before_adam_setting_idx = Lobby_manager.instance.adam_setting_idx;
                // The sign of the TabKey axis gives the direction: positive moves one tab right,
                // anything else moves one tab left.
                if(Input.GetAxisRaw("TabKey") > 0)
                {
                    Lobby_manager.instance.adam_setting_idx =
                    Mathf.Clamp(Lobby_manager.instance.adam_setting_idx + 1, 0, setting_views.Length - 1);
                }
                else
                {
                    Lobby_manager.instance.adam_setting_idx =
                    Mathf.Clamp(Lobby_manager.instance.adam_setting_idx - 1, 0, setting_views.Length - 1);
                }
                Select_tab(Lobby_manager.instance.adam_setting_idx);
            }

            if(soulcode_background.activeSelf)
            {
                if(Input.GetButtonDown("Buy_soulcode_slot"))
                {
                    // Each slot flag is ANDed in turn, and if every slot is already bought the
                    // input is ignored. An empty slot list also counts as all bought.
                    List<bool> slots = BattleStaticData.soulcode_slots;
                    bool check_is_all_slot = true;
                    for(int i = 0; i < slots.Count; i++)
                    {
                        check_is_all_slot &= slots[i];
                    }

                    if(check_is_all_slot)
                    {
                        return;
                    }
                    // The selection is cleared before the modal opens, so no button underneath
                    // stays selected while navigation events are off.
                    EventSystem.current.SetSelectedGameObject(null);
                    Open_buy_slot_panel();
                    adam_addition_panels.Add(buy_soulcode_slot_panel);

                    int current_coin = Infinity_mode_data_manager.Instance.current_coin;
                    // Finds the first unbought slot and shows its price. For example, with slots
                    // [true, true, false, false], controller_buy_slot_idx becomes 2. The price is
                    // wrapped in a red rich-text tag when it is above the current coins.
                    for(int i = 0; i < slots.Count; i ++)
                    {
                        if(!slots[i])
                        {
                            controller_buy_slot_idx = i;
                            string contents = equiped_soulcode_btns[i].price_equip_btn.ToString();
                            if(equiped_soulcode_btns[i].price_equip_btn > current_coin)
                            {
                                contents = string.Format("<color=red>{0}</color>", contents);
                            }
                            buy_soulcode_slot_panel.transform.Find("Price_text").GetComponent<TextMeshProUGUI>().text = contents;
                            break;
                        }
                    }

                    // The info area switches to slot-buy mode: every other action button is hidden
                    // and the slot-buy button shows the same price, in red or white.
                    equip_off_button.gameObject.SetActive(false);
                    equip_soul_button.gameObject.SetActive(false);
                    buy_soul_code_button.gameObject.SetActive(false);
                    buy_soul_code_slot_btn.gameObject.SetActive(true);
                    TextMeshProUGUI btn_text = buy_soul_code_slot_btn.transform.Find("Price_text").GetComponent<TextMeshProUGUI>();
                    if(current_coin < equiped_soulcode_btns[controller_buy_slot_idx].price_equip_btn)
                    {
                        btn_text.color = Color.red;
                    }
                    else
                    {
                        btn_text.color = Color.white;
                    }
                    btn_text.text = equiped_soulcode_btns[controller_buy_slot_idx].price_equip_btn.ToString();
                    equip_soul_button.gameObject.SetActive(false);
                    soulcode_name_text.text = Infinity_mode_data_manager.Instance.Get_localized_text("System_text_DT", "Soul_code_slot_buy_name");
                    soulcode_description_text.text = Infinity_mode_data_manager.Instance.Get_localized_text("System_text_DT", "Soul_code_slot_buy_description");
                }
                else if(Input.GetButtonDown("Soul_code_unequip") && BattleStaticData.equip_soulcodes.Count > 0)
                {
                    // Unequips the most recently equipped soulcode, the last one in the list. Only
                    // the first catalog button whose code matches is unequipped. If no button
                    // matches, nothing is removed.
                    int count = BattleStaticData.equip_soulcodes.Count;
                    for(int i = 0; i < soul_code_buttons.Length; i++)
                    {
                        if(soul_code_buttons[i].soul_code.Equals(BattleStaticData.equip_soulcodes[count-1]))
                        {
                            soul_code_buttons[i].Unequip();
                            BattleStaticData.equip_soulcodes.Remove(soul_code_buttons[i].soul_code);
                            break;
                        }
                    }
                }

                if(buy_soulcode_slot_panel.activeSelf && Input.GetButtonDown("Submit"))
                {
                    // Buy_soul_code_slot closes the modal only on success. On failure the modal
                    // stays open and its confirm buttons shake, but it is taken out of
                    // adam_addition_panels either way.
                    Buy_soul_code_slot(controller_buy_slot_idx);
                    adam_addition_panels.Remove(buy_soulcode_slot_panel);
                    // Waits 0.5 s of real time, then restores the selection in setting_views[1].
                    StartCoroutine(Select_pointed_object());
                }

                // Set-tab cycling and page flipping run only while the slot-buy modal is closed.
                if(!buy_soulcode_slot_panel.activeSelf)
                {
                    // The left trigger cycles back through the set tabs and wraps from the first
                    // tab to the last. Each switch invokes the tab's onClick and then selects that
                    // tab's first button.
                    if(Input.GetAxisRaw("Left_trigger") > 0)
                    {
                        soulcode_menu_timer += Time.unscaledDeltaTime;
                        if(menu_change_time <= soulcode_menu_timer)
                        {
                            soulcode_menu_timer = 0f;
                            set_open_button_idx--;
                            if(set_open_button_idx < 0)
                            {
                                set_open_button_idx = soulcode_set_open_buttons.Length - 1;
                            }
                            soulcode_set_open_buttons[set_open_button_idx].onClick.Invoke();
                            soulcode_first_selected_buttons[set_open_button_idx].Select();
                        }
                    }
                    else if(Input.GetAxisRaw("Right_trigger") > 0)
                    {
                        soulcode_menu_timer += Time.unscaledDeltaTime;
                        if(menu_change_time <= soulcode_menu_timer)
                        {
                            soulcode_menu_timer = 0f;
                            set_open_button_idx++;
                            if(set_open_button_idx >= soulcode_set_open_buttons.Length)
                            {
                                set_open_button_idx = 0;
                            }
                            soulcode_set_open_buttons[set_open_button_idx].onClick.Invoke();
                            soulcode_first_selected_buttons[set_open_button_idx].Select();
                        }
                    }

                    // A page flips only when the stick pushes past the edge of the grid: up from
                    // box 0 or down from box 2, held for page_time. Both directions call the same
                    // toggle, because there are only two pages.
                    if(Input.GetAxisRaw("Player1_Vertical") > 0 && current_selected_box_num == 0)
                    {
                        page_timer += Time.unscaledDeltaTime;
                        if(page_timer >= page_time)
                        {
                            page_timer = 0f;
                            Check_soulcode_set_page();
                        }
                        
                    }
                    else if(Input.GetAxisRaw("Player1_Vertical") < 0 && current_selected_box_num == 2)
                    {
                        page_timer += Time.unscaledDeltaTime;
                        if(page_timer >= page_time)
                        {
                            page_timer = 0;
                            Check_soulcode_set_page();
                            
                        }
                        
                    }

                    // Either wheel direction toggles the page once wheel_time has built up. The
                    // wheel accumulates wheel_time separately from the stick's page_timer.
                    if(Input.GetAxis("Mouse_wheel") > 0)
                    {
                        wheel_timer += Time.unscaledDeltaTime;
                        if(wheel_timer >= wheel_time)
                        {
                            wheel_timer = 0f;
                            Check_soulcode_set_page();
                        }
                        
                    }
                    else if(Input.GetAxis("Mouse_wheel") < 0)
                    {
                        wheel_timer += Time.unscaledDeltaTime;
                        if(wheel_timer >= wheel_time)
                        {
                            wheel_timer = 0f;
                            Check_soulcode_set_page();
                        }
                        
                    }
                }

            }
            else
            {
                // On the meta-upgrade tab, two controller buttons forward to the upgrade manager:
                // one refunds the current upgrade, the other resets all upgrades.
                if(Input.GetButtonDown("Refund_controller"))
                {
                    Infinite_upgrade_manager.instance.Refund_current_upgrade();
                }
                else if(Input.GetButtonDown("Refund_all_controller"))
                {
                    Infinite_upgrade_manager.instance.Initial_upgrades();
                }
            }
        }

        // Wraps every 2 s of unscaled time, so it keeps counting while the game is paused.
        timer += Time.unscaledDeltaTime;
        if(timer >= time)
        {
            timer = 0f;
        }
            
        // The soulcode key guides are shown only after the soulcode quest has succeeded. Otherwise
        // any guide still active in the hierarchy is hidden, every frame, whether or not the panel
        // is open.
        if(BattleStaticData.open_soul_code == PixelCrushers.DialogueSystem.QuestState.Success)
        {
            for(int i = 0; i < soulcode_key_guides.Length; i++)
            {
                soulcode_key_guides[i].SetActive(true);
            }
        }
        else
        {
            for(int i = 0; i < soulcode_key_guides.Length; i++)
            {
                if(soulcode_key_guides[i].activeInHierarchy)
                {
                    soulcode_key_guides[i].SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Toggles the open grid between page 0 and page 1 and picks a button on the new page. Going to
    /// page 1 shows the top arrow, and going back to page 0 shows the bottom arrow. When coming
    /// from box 2, page 1 selects its top button and page 0 selects its first button; otherwise
    /// each page selects its bottom button. The weapon grid differs when returning to page 0: the
    /// choice depends on the live stick direction, and with no vertical input, as when using the
    /// wheel, nothing is selected.
    /// </summary>
    public void Check_soulcode_set_page()
    {
        MasterAudio.PlaySoundAndForget("UI_flip", 1f);
        if(is_addon_set_panel)
        {
            // The active page is read from the boxes themselves, not from a stored index. If the
            // parent panel is inactive, this reads as page 1 and the flip goes to page 0.
            if(soulcode_set_addon_page_0_set_boxes[0].activeInHierarchy)
            {
                addon_top_arrow.SetActive(true);
                addon_bottom_arrow.SetActive(false);
                for(int i = 0; i < soulcode_set_addon_page_0_set_boxes.Length; i++)
                {
                    soulcode_set_addon_page_0_set_boxes[i].SetActive(false);
                }
                for(int i = 0; i < soulcode_set_addon_page_1_set_boxes.Length; i++)
                {
                    soulcode_set_addon_page_1_set_boxes[i].SetActive(true);
                }

                if(current_selected_box_num == 2)
                {
                    addon_1_page_top_button.Select();
                }
                else
                {
                    addon_1_page_bottom_button.Select();
                }
                
            }
            else
            {
                addon_top_arrow.SetActive(false);
                addon_bottom_arrow.SetActive(true);
                for(int i = 0; i < soulcode_set_addon_page_0_set_boxes.Length; i++)
                {
                    soulcode_set_addon_page_0_set_boxes[i].SetActive(true);
                }
                for(int i = 0; i < soulcode_set_addon_page_1_set_boxes.Length; i++)
                {
                    soulcode_set_addon_page_1_set_boxes[i].SetActive(false);
                }
                if(current_selected_box_num == 2)
                {
                    addon_set_first_button.Select();
                }
                else
                {
                    addon_0_page_bottom_button.Select();
                }

                

                
            }
        }
        else if(is_weapon_set_panel)
        {
            if(soulcode_set_weapon_page_0_set_boxes[0].activeInHierarchy)
            {
                weapon_top_arrow.SetActive(true);
                weapon_bottom_arrow.SetActive(false);
                for(int i = 0; i < soulcode_set_weapon_page_0_set_boxes.Length; i++)
                {
                    soulcode_set_weapon_page_0_set_boxes[i].SetActive(false);
                }
                for(int i = 0; i < soulcode_set_weapon_page_1_set_boxes.Length; i++)
                {
                    soulcode_set_weapon_page_1_set_boxes[i].SetActive(true);
                }

                if(current_selected_box_num == 2)
                {
                    weapon_1_page_top_button.Select();
                }
                else
                {
                    weapon_1_page_bottom_button.Select();
                }
            }
            else
            {
                weapon_top_arrow.SetActive(false);
                weapon_bottom_arrow.SetActive(true);
                for(int i = 0; i < soulcode_set_weapon_page_0_set_boxes.Length; i++)
                {
                    soulcode_set_weapon_page_0_set_boxes[i].SetActive(true);
                }
                for(int i = 0; i < soulcode_set_weapon_page_1_set_boxes.Length; i++)
                {
                    soulcode_set_weapon_page_1_set_boxes[i].SetActive(false);
                }
                if(current_selected_box_num == 2)
                {
                    weapon_set_first_button.Select();
                }
                else
                {
                    if(Input.GetAxisRaw("Player1_Vertical") > 0)
                    {
                        weapon_0_page_bottom_button.Select();
                    }
                    else if(Input.GetAxisRaw("Player1_Vertical") < 0)
                    {
                        weapon_set_first_button.Select();
                    }
                }

                
            }
        }
        // After every flip the soulcode buttons and set panels are refreshed, so the newly shown
        // boxes reflect the current lock and equip state.
        Refresh_soulcodes();
        
    }

    public void Reset_addon_page()
    {
        // Puts the addon grid back on page 0 and selects its first button. The arrows are set by
        // the caller.
        for(int i = 0; i < soulcode_set_addon_page_0_set_boxes.Length; i++)
        {
            soulcode_set_addon_page_0_set_boxes[i].SetActive(true);
        }
        for(int i = 0; i < soulcode_set_addon_page_1_set_boxes.Length; i++)
        {
            soulcode_set_addon_page_1_set_boxes[i].SetActive(false);
        }
        addon_set_first_button.Select();
    }

    public void Reset_weapon_page()
    {
        // Weapon version of Reset_addon_page: page 0 visible and page 1 hidden.
        weapon_set_first_button.Select();
        for(int i = 0; i < soulcode_set_weapon_page_0_set_boxes.Length; i++)
        {
            soulcode_set_weapon_page_0_set_boxes[i].SetActive(true);
        }
        for(int i = 0; i < soulcode_set_weapon_page_1_set_boxes.Length; i++)
        {
            soulcode_set_weapon_page_1_set_boxes[i].SetActive(false);
        }
    }

    protected IEnumerator Select_pointed_object()
    {
        // Uses real time, so the delay still ends while the game is paused. The selection then
        // goes back to the object that setting_views[1]'s pointer has at current_select_idx.
        yield return new WaitForSecondsRealtime(0.5f);
        var upgrade_pointer = this.setting_views[1].GetComponent<Controller_UI_pointer>();
        EventSystem.current.SetSelectedGameObject(upgrade_pointer.selectable_objects[upgrade_pointer.current_select_idx].gameObject);
    }

    public void Select_tab(int idx)
    {
        // Tab 0 refreshes the upgrade panel before it is shown.
        if(idx == 0)
        {
            Infinite_upgrade_manager.instance.On_open_upgrade_panel();
        }
        // Loops over tab_buttons.Length but indexes setting_views, so the two arrays must stay in
        // step.
        for(int i = 0; i < tab_buttons.Length; i++)
        {
            setting_views[i].SetActive(false);
        }
        Select_tab_marking(idx);
        setting_views[idx].SetActive(true);

        int before_idx = Lobby_manager.instance.before_adam_setting_idx;
        int now_idx = Lobby_manager.instance.adam_setting_idx;
        
        if(idx == 0)
        {
            meta_upgrade_background.SetActive(true);
            soulcode_background.SetActive(false);
            adam_conv_set_group.alpha = 1f;
        }
        if(idx == 1)
        {
            // On the soulcode tab, non-mouse-and-keyboard input hides and locks the cursor.
            if(Input_device_checker.instance.current_input != Input_type.M_K)
            {
                Cursor.visible = false;
                Cursor.lockState = CursorLockMode.Locked;
            }

            // Checks the "No_place" achievement from the saved slot list, not the in-memory one.
            // It is triggered only if it is not already earned and every saved slot is true.
            if(!Steam_complete_manager.Instance.Is_get_achievement("No_place"))
            {
                bool check_is_all_slot = true;
                List<bool> slots = ES3.Load<List<bool>>("Equiped_soul_code_slots");
                for(int i = 0; i < slots.Count; i ++)
                {
                    check_is_all_slot &= slots[i];
                }

                if(check_is_all_slot)
                {
                    Steam_complete_manager.Instance.TriggerAchievements("No_place");
                }
            }
            meta_upgrade_background.SetActive(false);
            soulcode_background.SetActive(true);

            // The soulcode UI is usable only after the quest has succeeded. Then pointer input is
            // enabled, the blocker is hidden, the catalog is refreshed, the first catalog entry is
            // shown and the addon set panel is reopened. Otherwise the blocker covers the tab and
            // pointer input is disabled.
            if(BattleStaticData.open_soul_code == PixelCrushers.DialogueSystem.QuestState.Success)
            {
                soulcode_controller_pointer.is_active_input = true;
                block_soul_code.SetActive(false);
                for(int i = 0; i < soul_code_setting_set.Length; i++)
                {
                    soul_code_setting_set[i].SetActive(true);
                }
                Refresh_soulcodes();
                Show_soul_code_info(soul_code_buttons[0].soul_code, soul_code_buttons[0]);
                Reset_set_panel();
            }
            else
            {
                soulcode_controller_pointer.is_active_input = false;
                block_soul_code.SetActive(true);
                for(int i = 0; i < soul_code_setting_set.Length; i++)
                {
                    soul_code_setting_set[i].SetActive(false);
                }
            }
            adam_conv_set_group.alpha = 0f;
        }
    }

    protected void Select_tab_marking(int idx)
    {
        // ColorBlock is a struct, so this is a copy of the selected button's colours. Every tab
        // gets the copy with normal_color, then the selected tab gets it again with
        // selected_color. The other colour states of all tabs therefore come from the selected
        // button.
        var selected_button = this.tab_buttons[idx];
        var Colors = selected_button.colors;
        Colors.normalColor = normal_color;
        for(int i = 0; i < tab_buttons.Length; i ++)
        {
            tab_buttons[i].colors = Colors;
        }
        Colors.normalColor = selected_color;
        selected_button.colors = Colors;

    }

    public void Open_adam_panel()
    {
        // Opening goes through a coroutine so it can wait for a running conversation to end.
        StartCoroutine(Open_adam_panel_co());
    }

    public void Reset_set_panel()
    {
        is_addon_set_panel = true;
        is_weapon_set_panel = false;
        addon_set_panel.SetActive(true);
        weapon_set_panel.SetActive(false);
        support_set_panel.SetActive(false);
        addon_top_arrow.SetActive(false);
        addon_bottom_arrow.SetActive(true);
        soulcode_set_open_buttons[0].onClick.Invoke();
        addon_set_first_button.Select();
    }

    /// <summary>
    /// Waits for any conversation to end, swaps in the alternate NPC art if the saved Ending_fake
    /// state is Success, and opens tab 0. On first open only, it activates the panel, resets the
    /// set panel and shows a random localized comment. The comment is chosen from the NPC comment
    /// table entries whose name contains "Adam". Random.Range with int bounds excludes the upper
    /// bound, so any entry from 0 to Count - 1 can be picked.
    /// </summary>
    private IEnumerator Open_adam_panel_co()
    {
        while(DialogueManager.instance.isConversationActive)
            yield return null;

        if (ES3.Load<QuestState>("Ending_fake") == QuestState.Success)
        {
            npcImage.sprite = scarecrowIllust;
        }
            
        // The pause component is fetched again each time the panel opens, so a later Unpause_delay
        // uses the same component.
        pause = DialogueManager.instance.GetComponent<Pause_during_conversation_custom>();
        canvas_group.alpha = 1f;
        Select_tab(0);

        if(!adam_panel.activeSelf)
        {
            adam_panel.SetActive(true);
            Reset_set_panel();

            var comments = C_NPC_comment_DT.FindEntities((comment) => comment.F_name.Contains("Adam"), null, null);
            adam_text.text = Infinity_mode_data_manager.Instance.Get_localized_text("NPC_comment_DT", comments[UnityEngine.Random.Range(0, comments.Count)].F_name);
        }

        // A pause is requested only when PauseDepth is 0. It is applied after a short real-time
        // delay through Pause_delay.
        if(pause.PauseDepth == 0)
            StartCoroutine(Pause_delay());
        // Set panels re-check their opened state on every open, including reopening an already
        // active panel.
        Refresh_set_panel();
    }

    public void Open_avatar_panel()
    {
        // Asks the data manager to check avatar data before the coroutine builds the shop view.
        Infinity_mode_data_manager.Instance.Check_avata_data();
        StartCoroutine(Open_avatar_panel_co());
    }

    private IEnumerator Open_avatar_panel_co()
    {
        // Skips one frame before checking for a running conversation, then waits until none is
        // active.
        yield return null;
        while(DialogueManager.instance.isConversationActive)
            yield return null;

        pause = DialogueManager.instance.GetComponent<Pause_during_conversation_custom>();

        // Unlock conditions are checked before the button states are built, because
        // Show_avatar_button_state reads the lock flags this may clear.
        Check_avatar_condition();
        Show_avatar_button_state();

        string selected_avatar_name = BattleStaticData.selected_avatar;
        // Find_avatar_index falls back to 0 when the saved name matches no button. The highlight
        // starts at 0, not at the equipped avatar.
        avatar_current_idx = Find_avatar_index(selected_avatar_name);
        avatar_highlight_idx = 0;

        if(pause.PauseDepth == 0)
            StartCoroutine(Pause_delay());
        StartCoroutine(Select_avatar_co());
    }

    public void Show_avatar_button_state()
    {
        // Each button starts in the owned look with shadows and image shown and lock chain and
        // Not_buy hidden. A locked avatar switches to the chain look with Not_buy shown but its
        // inner Lock hidden, and skips the ownership check. An unlocked but unowned avatar only
        // gains the Not_buy overlay. The dictionary lookups need a name entry and a name_locked
        // entry for every button.
        for(int i = 0; i < avatar_buttons.Length; i ++)
        {
            avatar_buttons[i].transform.Find("Shadow").gameObject.SetActive(true);
            avatar_buttons[i].transform.Find("Shadow (1)").gameObject.SetActive(true);
            avatar_buttons[i].transform.Find("Image").gameObject.SetActive(true);
            avatar_buttons[i].transform.Find("Lock_chain").gameObject.SetActive(false);
            avatar_buttons[i].transform.Find("Not_buy").gameObject.SetActive(false);

            if(avatar_states == null)
            {
                avatar_states = new Avatar_state[avatar_buttons.Length];
            }

            avatar_states[i] = Avatar_state.Open;
            if(BattleStaticData.avatar_locked[string.Format("{0}_locked", avatar_buttons[i].name)])
            {
                avatar_buttons[i].transform.Find("Shadow").gameObject.SetActive(false);
                avatar_buttons[i].transform.Find("Shadow (1)").gameObject.SetActive(false);
                avatar_buttons[i].transform.Find("Image").gameObject.SetActive(true);
                avatar_buttons[i].transform.Find("Not_buy").gameObject.SetActive(true);
                avatar_buttons[i].transform.Find("Not_buy").Find("Lock").gameObject.SetActive(false);
                avatar_buttons[i].transform.Find("Lock_chain").gameObject.SetActive(true);
                avatar_states[i] = Avatar_state.Locked;
                continue;
            }

            if(!BattleStaticData.avatars[avatar_buttons[i].name])
            {
                avatar_buttons[i].transform.Find("Not_buy").gameObject.SetActive(true);
                avatar_buttons[i].transform.Find("Lock_chain").gameObject.SetActive(false);
                avatar_states[i] = Avatar_state.Not_buy;
            }
        }
    }

    // 대화 문제 해결용
    private IEnumerator Pause_delay()
    {
        // Waits about one frame's duration in real time before pausing, and fetches the pause
        // component if it is still unset.
        yield return new WaitForSecondsRealtime(Time.unscaledDeltaTime);
        if(pause == null)
            pause = DialogueManager.instance.GetComponent<Pause_during_conversation_custom>();

        pause.Pause();
    }

    // 대화 문제 해결용
    private IEnumerator Unpause_delay()
    {
        // Unpauses after the same short real-time wait. If input detection was off, top-down input
        // is turned back on. Input detection is then forced on, and shoot and run are set to
        // released.
        yield return new WaitForSecondsRealtime(Time.unscaledDeltaTime);
        if(pause == null)
            pause = DialogueManager.instance.GetComponent<Pause_during_conversation_custom>();

        pause.Unpause();
        if(!InputManager.Instance.InputDetectionActive)
        {
            pause.Set_topdown_Input(true);
        }
        InputManager.Instance.InputDetectionActive = true;
        InputManager.Instance.ShootButtonUp();
        InputManager.Instance.RunButtonUp();
    }

    
    private IEnumerator Select_avatar_co()
    {
        // Marks the equipped avatar and shows its info. The single yield adds no real delay to
        // this work.
        Select_marking();
        Show_avatar_info(avatar_current_idx);
        yield return null;
    }

    protected void Select_avatar_page()
    {
        // Shows the page that holds the equipped avatar. The previous arrow is hidden on page 0.
        // The next arrow is hidden when the page equals avatar_page_buttons.Length - 1, which is
        // page 1 when there are two arrow buttons, and also when every avatar fits on one page.
        string avatar_name = avatar_buttons[avatar_current_idx].name;
        int page = Return_current_avatar_page(avatar_name);

        if(page == 0)
        {
            avatar_page_buttons[0].gameObject.SetActive(false);
        }
        else
        {
            avatar_page_buttons[0].gameObject.SetActive(true);
        }

        if(page == avatar_page_buttons.Length-1)
        {
            avatar_page_buttons[1].gameObject.SetActive(false);
        }
        else
        {
            avatar_page_buttons[1].gameObject.SetActive(true);
        }

        if(avatar_buttons.Length <= avatar_amount_per_page)
        {
            avatar_page_buttons[1].gameObject.SetActive(false);
        }

        avatar_page_txt.text = (page+1).ToString();
        current_avatar_page = page;
        Avatar_page_refresh(page);
        
    }

    public void Select_avatar_page(int page)
    {
        // Pages outside 0 to Max_avatar_page() - 1 are ignored. A valid page moves the pointer to
        // the first avatar on it: page 1 with 12 per page selects index 12.
        if(page >= 0 && page<Max_avatar_page())
        {
            if(page == 0)
            {
                avatar_page_buttons[0].gameObject.SetActive(false);
            }
            else
            {
                avatar_page_buttons[0].gameObject.SetActive(true);
            }

            if(page == avatar_page_buttons.Length-1)
            {
                avatar_page_buttons[1].gameObject.SetActive(false);
            }
            else
            {
                avatar_page_buttons[1].gameObject.SetActive(true);
            }
    
            avatar_page_txt.text = (page+1).ToString();
            Avatar_page_refresh(page);
            avatar_pointer.Select_object(page * avatar_amount_per_page);
            current_avatar_page = page;
        }
    }

    public void Show_avatar_info(int idx)
    {
        // Locked avatars show "???", their localized unlock condition and no buy button or image,
        // then return. Open and Not_buy continue, and any other state returns with nothing
        // changed. When the description entry has values, the localized text is filled with them
        // through string.Format. For example, a text with {0} and a value list [10] shows 10 in
        // place of {0}.
        string name = avatar_buttons[idx].name;
        avatar_highlight_idx = idx;

        switch(avatar_states[idx])
        {
            case Avatar_state.Open:
                {
                    break;
                }
            case Avatar_state.Not_buy:
                {
                    break;
                }
            case Avatar_state.Locked:
                {
                    name_text.text = "???";
                    description_text.text = Infinity_mode_data_manager.Instance.Get_localized_text("Avatar_gain_condition_DT", name);
                    buy_button.gameObject.SetActive(false);
                    description_img.enabled = false;
                    return;
                }
            default:
                {
                    return;
                }
        }

        buy_button.gameObject.SetActive(true);
        description_img.enabled = true;
        var name_localized_text = Infinity_mode_data_manager.Instance.Get_localized_text("Avatar_name_DT", name);
        var description_localized_text = Infinity_mode_data_manager.Instance.Get_localized_text("Avatar_description_DT", name);
        var avatar_description = C_Avatar_description_DT.GetEntity(name);
        if(avatar_description.F_ls_value != null && avatar_description.F_ls_value.Count > 0)
        {
            description_localized_text = string.Format(description_localized_text, avatar_description.F_ls_value.ToArray());
        }
        var avatar_gain_condition = C_Avatar_gain_condition_DT.GetEntity(name);

        description_img.sprite = avatar_buttons[idx].transform.Find("Image").GetComponent<Image>().sprite;
        name_text.text = name_localized_text;
        description_text.text = description_localized_text;
        avatar_buttons[idx].GetComponent<Selectable>().Select();
        // The price from the gain-condition table is written first. For an owned avatar it is
        // replaced with the hidden "Select" text, and the equip label is shown instead.
        buy_btn_txt.text = avatar_gain_condition.F_i_avatar_price.ToString();
        buy_btn_txt.color = origin_price_color;

        if(avatar_states[idx] == Avatar_state.Open)
        {
            coin_icon.SetActive(false);
            buy_btn_txt.gameObject.SetActive(false);
            equip_txt.gameObject.SetActive(true);
            buy_btn_txt.text = Infinity_mode_data_manager.Instance.Get_localized_text("System_text_DT", "Select");
        }
        else
        {
            buy_btn_txt.gameObject.SetActive(true);
            equip_txt.gameObject.SetActive(false);
            coin_icon.SetActive(true);
            // An unowned avatar shows the coin icon and its price, in red when the price is above
            // the current coins.
            if(Infinity_mode_data_manager.Instance.current_coin < avatar_gain_condition.F_i_avatar_price)
            {
                buy_btn_txt.color = Color.red;
            }
            else
            {
                buy_btn_txt.color = origin_price_color;
            }
        }
    }

    public void Show_current_selected_info()
    {
        Show_avatar_info(avatar_current_idx);
    }

    protected void Select_marking()
    {
        // Only the equipped avatar keeps a Selected_mark, and its mark gets a short scale shake.
        for(int i = 0; i < avatar_buttons.Length; i ++)
        {
            avatar_buttons[i].transform.Find("Selected_mark").gameObject.SetActive(false);
        }
        GameObject selected_mark = avatar_buttons[avatar_current_idx].transform.Find("Selected_mark").gameObject;
        selected_mark.SetActive(true);
        CombatFomulas.Shake_scale_unscaled(selected_mark, Vector3.one);
    }

    protected int Find_avatar_index(string avatar_name)
    {
        // Returns the first button whose name matches exactly, or 0 when none does, so an unknown
        // name falls back to the first avatar.
        for(int i = 0; i < avatar_buttons.Length; i++)
        {
            if(avatar_buttons[i].name.Equals(avatar_name))
                return i;
        }
        return 0;
    }

    // 패드키를 이용한 아바타 구매
    public void Buy_avatar_by_key(int selected_idx)
    {
        // Handles the controller submit on an avatar. Locked avatars do nothing. Owned avatars are
        // equipped at once: the choice is saved, the mark moved, the animator swapped, the
        // character reset and upgrades reapplied. Unowned avatars open buy_panel, select its first
        // button and write a coin sprite tag before the price, with the price red when it is above
        // the current coins.
        string targetAvatar = avatar_buttons[selected_idx].name;
        if(BattleStaticData.avatar_locked[string.Format("{0}_locked", avatar_buttons[selected_idx].name)])
        {
            return;
        }

        if(BattleStaticData.avatars[targetAvatar])
        {
            BattleStaticData.selected_avatar = targetAvatar;
            Avatar_data_save();
            avatar_current_idx = Find_avatar_index(targetAvatar);
            Select_marking();
            Change_avatar(targetAvatar);
            TopDown_custom_myCharacter.instance.Set_character();
            Infinite_upgrade_manager.instance.Apply_upgrade();
            return;
        }
        else
        {
            buy_panel.SetActive(true);
            var selectable_objects =  buy_panel.GetComponentsInChildren<Button>();

            C_Avatar_gain_condition_DT gain_condition = C_Avatar_gain_condition_DT.GetEntity(targetAvatar);
            Find_avatar_index(targetAvatar);

            string price_txt = gain_condition.F_i_avatar_price.ToString();
            if(gain_condition.F_i_avatar_price > Infinity_mode_data_manager.Instance.current_coin)
            {
                price_txt = string.Format("<color=red>{0}</color>", price_txt);
            }
            
            selectable_objects[0].Select();
            string btn_txt = string.Format("<sprite=0>{0}", price_txt);
            selectable_objects[0].GetComponentInChildren<TextMeshProUGUI>().text = btn_txt;
        }
    }

    // Npc 선택 시 전 정보로 돌아가기
    public void Show_highlighted_info()
    {
        // Shows the info for avatar_highlight_idx again, so the info area returns to the avatar
        // that was highlighted before.
        Show_avatar_info(avatar_highlight_idx);
    }

    // Npc 선택 시 버튼 선택 바로 돌아가게 하기
    public void Select_highlighted_button()
    {
        // Puts the UI selection back on the highlighted avatar button.
        avatar_buttons[avatar_highlight_idx].GetComponent<Selectable>().Select();
    }

    // 아담 패널 닫기
    public void Close_adam_panel()
    {
        // Closes both panels, unpauses one frame later and re-arms the trigger after 0.5 s. It
        // then saves the current coin count under the "Ethereum" key, resets the lobby modifier
        // and applies the soulcode set.
        adam_panel.SetActive(false);
        buy_panel.SetActive(false);
        StartCoroutine(Unpause_delay());
        StartCoroutine(Trigger_timer());
        ES3.Save<int>("Ethereum", Infinity_mode_data_manager.instance.current_coin);
        Infinite_upgrade_manager.instance.Reset_lobby_modifier();
        SoulCodeManager.Instance.Set_soulcode_set();
        
    }

    private IEnumerator Trigger_timer()
    {
        // Disabled for 0.5 s of real time after closing, so the trigger stays off while the pause
        // is lifted.
        trigger.SetActive(false);
        yield return new WaitForSecondsRealtime(0.5f);
        trigger.SetActive(true);
    }

    public void Buy_avatar()
    {
        // Buys the highlighted avatar without a lock check, and returns with no feedback when
        // coins are short. Otherwise it deducts the price, equips the avatar, marks it owned and
        // selected, rebuilds the button states and saves.
        string id = avatar_buttons[avatar_highlight_idx].name;
        C_Avatar_gain_condition_DT gain_condition_DT = C_Avatar_gain_condition_DT.GetEntity(id);
        if(Infinity_mode_data_manager.Instance.current_coin < gain_condition_DT.F_i_avatar_price)
        {
            return;
        }

        Infinity_mode_data_manager.Instance.Set_current_coin(Infinity_mode_data_manager.Instance.current_coin - gain_condition_DT.F_i_avatar_price);
        Change_avatar(id);
        buy_panel.SetActive(false);
        BattleStaticData.avatars[id] = true;
        BattleStaticData.selected_avatar = id;
        avatar_current_idx = avatar_highlight_idx;
        Select_marking();
        avatar_buttons[avatar_current_idx].GetComponent<Selectable>().Select();
        buy_btn_txt.text = Infinity_mode_data_manager.Instance.Get_localized_text("System_text_DT", "Select");
        Show_avatar_button_state();
        Avatar_data_save();
    }

    public void Change_avatar(string id)
    {
        // Needs a Player-tagged object with a KoalaModel child that has an Animator. The
        // controller comes from the animators AddressableDataManager has already loaded, looked up
        // by avatar id.
        GameObject.FindGameObjectWithTag("Player").transform.Find("KoalaModel").GetComponent<Animator>().runtimeAnimatorController =
        (RuntimeAnimatorController)AddressableDataManager.Instance.GetLoadedAnimator(id);
    }


    public void On_click_buy_button()
    {
        // Handles the buy button for the highlighted avatar. A locked avatar returns at once.
        string id = avatar_buttons[avatar_highlight_idx].name;
        if(BattleStaticData.avatar_locked[string.Format("{0}_locked", avatar_buttons[avatar_highlight_idx].name)])
        {
            return;
        }
        C_Avatar_gain_condition_DT gain_condition_DT = C_Avatar_gain_condition_DT.GetEntity(id);
        // 이미 구매 했을 경우
        if(BattleStaticData.avatars[id])
        {
            // An owned avatar is equipped and saved instead of bought, and the setting panel is
            // closed.
            MasterAudio.PlaySoundAndForget("Equip", 1f);
            BattleStaticData.selected_avatar = id;
            Avatar_data_save();
            avatar_current_idx = Find_avatar_index(id);
            Select_marking();
            Change_avatar(id);
            TopDown_custom_myCharacter.instance.Set_character();
            Infinite_upgrade_manager.instance.Apply_upgrade();
            Combat_setting_manager.instance.Close_setting_panel();
            return;
        }

        // When coins are short, the button shakes once. The shared is_shake_btn flag drops repeat
        // presses until the shake ends.
        if(Infinity_mode_data_manager.Instance.current_coin < gain_condition_DT.F_i_avatar_price)
        {
            if(!is_shake_btn)
            {
                is_shake_btn = true;
                // SetUpdate(true) makes the tween run on unscaled time, so it plays while the game
                // is paused.
                buy_button.transform.DOShakePosition(0.5f, 10f, 10, 90f, false).SetUpdate(true).onComplete = () => { is_shake_btn = false; };
            }
            return;
        }

        MasterAudio.PlaySoundAndForget("Purchase", 1f);
        // 구매버튼의 자물쇠 없애기
        avatar_buttons[avatar_highlight_idx].transform.Find("Lock_chain").gameObject.SetActive(false);
        avatar_buttons[avatar_highlight_idx].transform.Find("Not_buy").Find("Lock").gameObject.SetActive(true);
        // The purchase deducts the price, swaps the animator, and marks the avatar owned and
        // selected before the button visuals and save.
        Infinity_mode_data_manager.Instance.Set_current_coin(Infinity_mode_data_manager.Instance.current_coin - gain_condition_DT.F_i_avatar_price);
        Change_avatar(id);
        buy_panel.SetActive(false);
        BattleStaticData.avatars[id] = true;
        BattleStaticData.selected_avatar = id;
        avatar_current_idx = avatar_highlight_idx;
        Select_marking();
        var selected_avatar = avatar_buttons[avatar_current_idx];
        selected_avatar.GetComponent<Selectable>().Select();
        CombatFomulas.Shake_scale_unscaled(selected_avatar, Vector3.one);
        // The button switches from price to equip label at once, before Show_avatar_button_state
        // rebuilds the states.
        buy_btn_txt.gameObject.SetActive(false);
        coin_icon.SetActive(false);
        equip_txt.gameObject.SetActive(true);

        Avatar_data_save();
        Show_avatar_button_state();
    }

    public void Equip_already_buyed()
    {
        // Data is re-checked first. Only an owned highlighted avatar is equipped, and an unowned
        // one is left as it is.
        Infinity_mode_data_manager.Instance.Check_avata_data();
        string id = avatar_buttons[avatar_highlight_idx].name;
        if(BattleStaticData.avatars[id])
        {
            BattleStaticData.selected_avatar = id;
            Avatar_data_save();
            avatar_current_idx = Find_avatar_index(id);
            Select_marking();
            Change_avatar(id);
            TopDown_custom_myCharacter.instance.Set_character();
            Infinite_upgrade_manager.instance.Apply_upgrade();
        }
    }

    public void Check_avatar_condition()
    {
        // The first avatar gets a default unlocked entry, and every other avatar gets a default
        // locked entry.
        if(!BattleStaticData.avatar_locked.ContainsKey(string.Format("{0}_locked", avatar_buttons[0].name)))
        {
            BattleStaticData.avatar_locked.Add(string.Format("{0}_locked", avatar_buttons[0].name), false);
        }

        for(int i = 1; i < avatar_buttons.Length; i ++)
        {
            if(!BattleStaticData.avatar_locked.ContainsKey(string.Format("{0}_locked", avatar_buttons[i].name)))
            {
                BattleStaticData.avatar_locked.Add(string.Format("{0}_locked", avatar_buttons[i].name), true);
            }

            // A locked avatar is unlocked when its delegate in Avatar_condition_data returns true.
            // The dictionary needs a delegate for every avatar name except the first. The change
            // stays in memory until Avatar_data_save runs.
            if(BattleStaticData.avatar_locked[string.Format("{0}_locked", avatar_buttons[i].name)])
            {
                if(Avatar_condition_data.avatar_open_conditions[avatar_buttons[i].name]())
                {
                    BattleStaticData.avatar_locked[string.Format("{0}_locked", avatar_buttons[i].name)] = false;
                }
            }
        }
    }

    public void Refresh_set_panel()
    {
        // Each set panel re-checks whether its set is opened.
        for(int i = 0; i < soulcode_set_panels.Length; i++)
        {
            soulcode_set_panels[i].Check_set_opened();
        }
    }

    public void Refresh_soulcodes()
    {
        // Each catalog button updates its lock and equip look from the shared unlock list. After
        // that, the set effect coroutine starts on SoulCodeManager and the set panels refresh.
        List<Content_lock_struct> soul_code_bool_list = BattleStaticData.soul_code_list;
        for(int i = 0; i < soul_code_buttons.Length; i ++)
        {
            soul_code_buttons[i].Check_lock_and_equip_soulcode(soul_code_bool_list);
        }

        StartCoroutine(SoulCodeManager.Instance.Active_soulcode_set_effect());
        Refresh_set_panel();
    }

    public void Refresh_equiped_soulcodes()
    {
        // Rebuilds the slot buttons from the equipped list and the slot flags.
        selected_soulcodes = BattleStaticData.equip_soulcodes;

        List<bool> soulcode_slot_bools = BattleStaticData.soulcode_slots;
        // A slot list shorter than four is replaced with four slots, with only the first bought.
        if(soulcode_slot_bools.Count < 4)
        {
            BattleStaticData.soulcode_slots = new List<bool>(){true,false,false,false};
            soulcode_slot_bools = BattleStaticData.soulcode_slots;
        }

        
        // Every slot is first blanked to the empty sprite. Unbought slots get the lock image and
        // is_unpurchased = true, and bought slots lose both.
        for(int i = 0; i < equiped_soulcode_btns.Length; i ++)
        {
            equiped_soulcode_btns[i].transform.Find("Skill_Icon").Find("Base_Image").GetComponent<Image>().sprite = empty_sprite;
            if(!soulcode_slot_bools[i])
            {
                equiped_soulcode_btns[i].transform.Find("Lock_Image").gameObject.SetActive(true);
                equiped_soulcode_btns[i].is_unpurchased = true;
            }
            else
            {
                equiped_soulcode_btns[i].is_unpurchased = false;
                equiped_soulcode_btns[i].transform.Find("Lock_Image").gameObject.SetActive(false);
            }
        }

        // Equipped codes fill the slots in list order, so the list may not be longer than the slot
        // buttons.
        for(int i = 0; i < selected_soulcodes.Count; i ++)
        {
            equiped_soulcode_btns[i].Set_soulcode_button_info(selected_soulcodes[i]);
        }

        // Clears each slot after the last equipped one. With 2 equipped and 4 buttons, i runs 1 to
        // 3 and clears buttons 2 and 3, and i = 3 is skipped. With none equipped, i starts at -1
        // and clears every button from 0.
        for(int i = selected_soulcodes.Count - 1; i < equiped_soulcode_btns.Length; i ++)
        {
            if(i+1 != equiped_soulcode_btns.Length)
            {
                equiped_soulcode_btns[i+1].Set_soulcode_button_info("");
            }
        }
    }

    public void Show_soul_code_info(string code, Soul_code_button button)
    {
        // Every action button is hidden first, and each branch below shows only the one it needs.
        buy_soul_code_button.gameObject.SetActive(false);
        buy_soul_code_slot_btn.gameObject.SetActive(false);
        equip_off_button.gameObject.SetActive(false);
        equip_soul_button.gameObject.SetActive(false);
        current_selected_button = button;

        // For a slot button, the synergy and pair panels are hidden.
        if(button.is_equiped_btn)
        {
            SoulCodeManager.Instance.synergyPanel.SetActive(false);
            soulcode_couple_panel.SetActive(false);
            for(int i = 0; i < equiped_soulcode_btns.Length; i ++)
            {
                if(button == equiped_soulcode_btns[i])
                {
                    List<bool> equiped_soul_code_slots = BattleStaticData.soulcode_slots;
                    Soul_code_button selected_button = null;
                    // A click on an unbought slot is redirected to the first unbought slot before
                    // it, so slots are bought in order. With slots [true, false, false, false],
                    // clicking index 3 selects index 1 and shows index 1's price. If no earlier
                    // slot is unbought, the clicked slot's own price is shown. Either way the
                    // buy-slot button is selected and the method returns.
                    if(!equiped_soul_code_slots[i])
                    {
                        for(int j = 0; j < equiped_soul_code_slots.Count; j ++)
                        {
                            if(j < i && !equiped_soul_code_slots[j])
                            {
                                selected_button = equiped_soulcode_btns[j];
                                current_selected_button = selected_button;
                                buy_soul_code_button.gameObject.SetActive(false);
                                buy_soul_code_slot_btn.gameObject.SetActive(true);
                                buy_soul_code_slot_btn.Select();
                                int current_coin = Infinity_mode_data_manager.Instance.current_coin;
                                TextMeshProUGUI btn_text = buy_soul_code_slot_btn.transform.Find("Price_text").GetComponent<TextMeshProUGUI>();
                                if(current_coin < selected_button.price_equip_btn)
                                {
                                    btn_text.color = Color.red;
                                }
                                else
                                {
                                    btn_text.color = Color.white;
                                }
                                btn_text.text = selected_button.price_equip_btn.ToString();
                                equip_soul_button.gameObject.SetActive(false);
                                show_soulcode_image.sprite = unpurchased_soulcode_slot_sprite;
                                soulcode_name_text.text = Infinity_mode_data_manager.Instance.Get_localized_text("System_text_DT", "Soul_code_slot_buy_name");
                                soulcode_description_text.text = Infinity_mode_data_manager.Instance.Get_localized_text("System_text_DT", "Soul_code_slot_buy_description");
                                return;
                            }
                        }

                        buy_soul_code_button.gameObject.SetActive(false);
                        buy_soul_code_slot_btn.gameObject.SetActive(true);
                        buy_soul_code_slot_btn.Select();
                        int current_coin2 = Infinity_mode_data_manager.Instance.current_coin;
                        TextMeshProUGUI btn_text2 = buy_soul_code_slot_btn.transform.Find("Price_text").GetComponent<TextMeshProUGUI>();
                        if(current_coin2 < button.price_equip_btn)
                        {
                            btn_text2.color = Color.red;
                        }
                        else
                        {
                            btn_text2.color = Color.white;
                        }
                        btn_text2.text = button.price_equip_btn.ToString();
                        equip_soul_button.gameObject.SetActive(false);
                        show_soulcode_image.sprite = unpurchased_soulcode_slot_sprite;
                        soulcode_name_text.text = Infinity_mode_data_manager.Instance.Get_localized_text("System_text_DT", "Soul_code_slot_buy_name");
                        soulcode_description_text.text = Infinity_mode_data_manager.Instance.Get_localized_text("System_text_DT", "Soul_code_slot_buy_description");
                        return;
                        
                    }
                    else
                    {
                        // A bought slot hides all three action buttons here and continues below
                        // with its equipped code.
                        buy_soul_code_button.gameObject.SetActive(false);
                        buy_soul_code_slot_btn.gameObject.SetActive(false);
                        equip_soul_button.gameObject.SetActive(false);
                    }
                }
            }
        }
        else
        {
            // Catalog buttons show the pair panel. Code further down may hide it again.
            soulcode_couple_panel.SetActive(true);
        }
        
        buy_soul_code_slot_btn.gameObject.SetActive(false);
        // An empty code means an empty bought slot: the method shows the slot sprite and the
        // empty-slot texts, then returns.
        if(string.IsNullOrEmpty(code))
        {
            show_soulcode_image.sprite = purchased_soulcode_slot_sprite;
            soulcode_name_text.text = Infinity_mode_data_manager.Instance.Get_localized_text("System_text_DT", "Empty_soulcode_slot");
            soulcode_description_text.text = Infinity_mode_data_manager.Instance.Get_localized_text("System_text_DT", "Pls_equip_soulcode");
            return;
        }

        var soul_code_state = BattleStaticData.soul_code_list.Find((check) => check.content_name.Equals(code));
        // 갈아귄 소울코드가 비용이 드는 종류의 소울코드일 경우
        if(soul_code_state.is_content_lock)
        {
            // A locked soulcode shows its buy button with the price from the price table, in red
            // when it is above the current coins.
            int price = C_SoulCode_price_DT.GetEntity(button.soul_code).F_i_price;
            int current_coin = Infinity_mode_data_manager.Instance.current_coin;

            TextMeshProUGUI btn_text = buy_soul_code_button.transform.Find("Price_text").GetComponent<TextMeshProUGUI>();
            btn_text.text = price.ToString();
            if(price > current_coin)
            {
                btn_text.color = Color.red;
            }
            else
            {
                btn_text.color = Color.white;
            }
            buy_soul_code_button.gameObject.SetActive(true);
            equip_soul_button.gameObject.SetActive(false);
            buy_soul_code_slot_btn.gameObject.SetActive(false);
            equip_off_button.gameObject.SetActive(false);
        }
        else
        {
            buy_soul_code_button.gameObject.SetActive(false);
            buy_soul_code_slot_btn.gameObject.SetActive(false);
            if(!string.IsNullOrEmpty(soul_code_state.content_name))
            {
                // An unlocked code shows unequip if it is already in selected_soulcodes and equip
                // if it is not.
                if(selected_soulcodes.Contains(code))
                {
                    equip_off_button.gameObject.SetActive(true);
                    equip_soul_button.gameObject.SetActive(false);
                }
                else
                {
                    equip_off_button.gameObject.SetActive(false);
                    equip_soul_button.gameObject.SetActive(true);
                }
            }
            else
            {
                // With no matching entry name, the texts and sprite are blanked here. The code
                // below still sets the sprite and texts.
                show_soulcode_image.sprite = empty_sprite;
                soulcode_name_text.text = "";
                soulcode_description_text.text = "";
                equip_off_button.gameObject.SetActive(false);
                equip_soul_button.gameObject.SetActive(false);
            }
            
        }
    
        // The code's second character picks the tables: "W" uses the weapon upgrade tables, and
        // anything else uses the addon tables. The code therefore needs at least two characters.
        show_soulcode_image.sprite = button.base_image.sprite;
        
        if(code[1].ToString().Equals("W"))
        {
            var soul_code_description_entity = C_Weapon_upgradeDescription_DT.GetEntity(code);
            // A missing entry or an empty F_t_korean text shows "???" with the localized
            // "Update_after" text.
            if(soul_code_description_entity != null && !string.IsNullOrEmpty(soul_code_description_entity.F_t_korean))
            {
                soulcode_name_text.text = Infinity_mode_data_manager.Instance.Get_localized_text("Weapon_upgradeName_DT", code);
                // Find_pair_before_code returns the partner code, whose name, description and
                // atlas sprite fill the pair panel.
                string pair_code = SoulCodeManager.Instance.Find_pair_before_code(code);
                // With no value list, the localized description is used as it is. Otherwise it is
                // filled by string.Format with the values in order. The pair description below is
                // built the same way.
                string description = C_Weapon_upgradeDescription_DT.GetEntity(code).F_ls_value == null?
                                     Infinity_mode_data_manager.Instance.Get_localized_text("Weapon_upgradeDescription_DT", code)
                                     :
                                     string.Format(Infinity_mode_data_manager.Instance.Get_localized_text("Weapon_upgradeDescription_DT", code)
                                                   ,C_Weapon_upgradeDescription_DT.GetEntity(code).F_ls_value.ToArray());
                string pair_description = C_Weapon_upgradeDescription_DT.GetEntity(pair_code).F_ls_value == null?
                                          Infinity_mode_data_manager.Instance.Get_localized_text("Weapon_upgradeDescription_DT", pair_code)
                                          :
                                          string.Format(Infinity_mode_data_manager.Instance.Get_localized_text("Weapon_upgradeDescription_DT", pair_code)
                                                        ,C_Weapon_upgradeDescription_DT.GetEntity(pair_code).F_ls_value.ToArray());
                
                soulcode_couple_name_text.text = Infinity_mode_data_manager.Instance.Get_localized_text("Weapon_upgradeName_DT", pair_code);
                soulcode_couple_description_text.text = pair_description;
                soulcode_couple_image.sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite(pair_code);
                soulcode_description_text.text = description;
            }
            else
            {
                // 없는 소울코드 일 시
                soulcode_name_text.text = "???";
                soulcode_description_text.text = Infinity_mode_data_manager.Instance.Get_localized_text("System_text_DT", "Update_after");
            }
        }
        else
        {
            var soul_code_description_entity = C_Addon_description_DT.GetEntity(code);
            if(soul_code_description_entity != null && !string.IsNullOrEmpty(soul_code_description_entity.F_t_korean))
            {
                string pair_code = SoulCodeManager.Instance.Find_pair_before_code(code);
                soulcode_name_text.text = Infinity_mode_data_manager.Instance.Get_localized_text("Addon_name_DT", code);
                string description = C_Addon_description_DT.GetEntity(code).F_ls_value == null?
                                    Infinity_mode_data_manager.Instance.Get_localized_text("Addon_description_DT", code)
                                    :
                                    string.Format(Infinity_mode_data_manager.Instance.Get_localized_text("Addon_description_DT", code)
                                                ,C_Addon_description_DT.GetEntity(code).F_ls_value.ToArray());
                // Addon-table codes show a pair only when the second character is "A". Other codes
                // in this branch hide the pair panel.
                if(code[1].ToString().Equals("A"))
                {
                    soulcode_couple_name_text.text = Infinity_mode_data_manager.Instance.Get_localized_text("Addon_name_DT", pair_code);
                    soulcode_couple_image.sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite(pair_code);

                    string pair_description = C_Addon_description_DT.GetEntity(pair_code).F_ls_value == null?
                                            Infinity_mode_data_manager.Instance.Get_localized_text("Addon_description_DT", pair_code)
                                            :
                                            string.Format(Infinity_mode_data_manager.Instance.Get_localized_text("Addon_description_DT", pair_code)
                                                        ,C_Addon_description_DT.GetEntity(pair_code).F_ls_value.ToArray());
                    soulcode_couple_description_text.text = pair_description;
                }
                else
                {
                    soulcode_couple_panel.SetActive(false);
                }
                
                soulcode_description_text.text = description;
            }
            else
            {
                // 없는 소울코드 일 시
                soulcode_name_text.text = "???";
                soulcode_description_text.text = Infinity_mode_data_manager.Instance.Get_localized_text("System_text_DT", "Update_after");
            }
        }
        
    }

    public void Open_buy_soul_code_panel()
    {
        buy_soul_code_panel.SetActive(true);
    }

    public void Buy_soul_code(string id)
    {
        // Both buy methods do nothing while the slot-buy modal is open. This overload unlocks the
        // given id without charging coins.
        if(buy_soulcode_slot_panel.activeSelf)
        {
            return;
        }

        List<Content_lock_struct> sc_bools = BattleStaticData.soul_code_list;
        for(int i = 0; i < sc_bools.Count; i++)
        {
            // Each matching entry is read into a local, changed and stored back at the same index,
            // so the unlock is written into the list.
            if(sc_bools[i].content_name.Equals(id))
            {
                var sc_bool = sc_bools[i];
                sc_bool.is_content_lock = false;
                sc_bools[i] = sc_bool;
            }
        }
        
        BattleStaticData.soul_code_list = sc_bools;
        buy_soul_code_button.gameObject.SetActive(false);
        equip_soul_button.gameObject.SetActive(true);
        Refresh_soulcodes();
    }

    public void Buy_soul_code()
    {
        if(buy_soulcode_slot_panel.activeSelf)
        {
            return;
        }

        // Unlocks current_selected_button's code the same way and deducts its price from the price
        // table. The action area then switches to the equip button.
        List<Content_lock_struct> sc_bools = BattleStaticData.soul_code_list;
        for(int i = 0; i < sc_bools.Count; i++)
        {
            if(sc_bools[i].content_name.Equals(current_selected_button.soul_code))
            {
                var sc_bool = sc_bools[i];
                sc_bool.is_content_lock = false;
                sc_bools[i] = sc_bool;
            }
        }
        
        int price = C_SoulCode_price_DT.GetEntity(current_selected_button.soul_code).F_i_price;
        int current_coin = Infinity_mode_data_manager.Instance.current_coin;
        BattleStaticData.soul_code_list = sc_bools;
        Infinity_mode_data_manager.Instance.Set_current_coin(current_coin - price);
        buy_soul_code_button.gameObject.SetActive(false);
        equip_soul_button.gameObject.SetActive(true);
        Refresh_soulcodes();
    }

    public void Try_buy_soul_code() 
    {
        // Equips the soulcode of the last button shown.
        current_selected_button.Equip_soul_code();
    }

    public void Cant_buy_soul_code()
    {
        // Shakes the soulcode buy button, guarded by the shared is_shake_btn flag.
        if(!is_shake_btn)
        {
            is_shake_btn = true;
            buy_soul_code_button.transform.DOShakePosition(0.5f, 10f, 10, 90f, false).SetUpdate(true).onComplete = () => { is_shake_btn = false; };
        }
    }

    public void Cant_buy_soul_code_slot()
    {
        // Same as Cant_buy_soul_code, but it shakes the slot-buy button.
        if(!is_shake_btn)
        {
            is_shake_btn = true;
            buy_soul_code_slot_btn.transform.DOShakePosition(0.5f, 10f, 10, 90f, false).SetUpdate(true).onComplete = () => { is_shake_btn = false; };
        }
    }

    public void Cant_buy_soul_code_slot_no_button()
    {
        // Shakes every confirm button that is active in the hierarchy. Each tween's onComplete
        // clears the shared flag.
        if(!is_shake_btn)
        {
            is_shake_btn = true;
            for(int i = 0; i < soulcode_slot_yes_btns.Length; i ++)
            {
                if(soulcode_slot_yes_btns[i].gameObject.activeInHierarchy)
                {
                    soulcode_slot_yes_btns[i].transform.DOShakePosition(0.5f, 10f, 10, 90f, false).SetUpdate(true).onComplete = () => { is_shake_btn = false; };
                }
            }
        }
    }

    public void Equip_current_soul_code()
    {
        current_selected_button.Equip_soul_code();
    }

    public void Avatar_page_refresh(int page)
    {
        // Shows only the avatars on the given page. Page 1 with 12 per page shows indices 12 to 23
        // and hides the rest.
        int page_max = (page + 1) * avatar_amount_per_page;
        int page_min = page_max - avatar_amount_per_page;

        for(int i = 0; i < avatar_buttons.Length; i ++)
        {
            if(i >= page_min && i < page_max)
            {
                avatar_buttons[i].SetActive(true);
            }
            else
            {
                avatar_buttons[i].SetActive(false);
            }
        }
    }

    public int Return_current_avatar_page(string avatar_name)
    {
        // Uses the last matching index, or 0 if none matches. Integer division gives the page:
        // index 13 with 12 per page is page 1.
        int idx = 0;
        for(int i = 0; i < avatar_buttons.Length; i++)
        {
            if(avatar_buttons[i].name.Equals(avatar_name))
            {
                idx = i;
            }
        }
        return idx/avatar_amount_per_page;
    }

    public int Max_avatar_page()
    {
        // Integer ceiling division: 24 avatars give 2 pages, 25 give 3 and 0 give 0.
        return (avatar_buttons.Length + avatar_amount_per_page - 1) / avatar_amount_per_page;
    }

    public void Buy_soul_code_slot(int idx)
    {
        // Buys the slot at idx after checking the coins. A failure shakes the confirm buttons and
        // leaves the modal open.
        int current_coin = Infinity_mode_data_manager.Instance.current_coin;
        if(equiped_soulcode_btns[idx].price_equip_btn > current_coin)
        {
            Cant_buy_soul_code_slot_no_button();
            return;
        }
        MasterAudio.PlaySoundAndForget("Purchase", 1f);
        // The slot flag is set and written back before the coins are deducted. The slot is then
        // shown as an empty bought slot, the all-slots achievement is checked and the modal is
        // closed.
        List<bool> slots = BattleStaticData.soulcode_slots;
        slots[idx] = true;
        BattleStaticData.soulcode_slots = slots;
        Infinity_mode_data_manager.Instance.Set_current_coin(current_coin - equiped_soulcode_btns[idx].price_equip_btn);
        
        Refresh_equiped_soulcodes();
        Show_soul_code_info("", equiped_soulcode_btns[idx]);
        Check_buy_all_slot_achievement(slots);
        Close_buy_slot_panel();
    }

    protected void Check_buy_all_slot_achievement(List<bool> slots)
    {
        // The achievement is checked only when Steam is logged in. It is triggered only when every
        // slot flag is true.
        if(!Steam_complete_manager.Instance.Is_steam_logined())
        {
            return;
        }
        bool check_is_all_slot = true;
        for(int i = 0; i < slots.Count; i ++)
        {
            check_is_all_slot &= slots[i];
        }

        if(check_is_all_slot)
        {
            Steam_complete_manager.Instance.TriggerAchievements("No_place");
        }
    }

    public void Buy_soul_code_slot()
    {
        // Buys the slot of current_selected_button. Return_equiped_slot_idx gives 0 for a button
        // that is not a slot.
        int current_coin = Infinity_mode_data_manager.Instance.current_coin;
        int idx = Return_equiped_slot_idx(current_selected_button);
        if(current_selected_button.price_equip_btn > current_coin)
        {
            Cant_buy_soul_code_slot();
            return;
        }
        List<bool> slots = BattleStaticData.soulcode_slots;
        slots[idx] = true;
        BattleStaticData.soulcode_slots = slots;
        Infinity_mode_data_manager.Instance.Set_current_coin(current_coin - current_selected_button.price_equip_btn);

        Refresh_equiped_soulcodes();
        Show_soul_code_info("", equiped_soulcode_btns[idx]);
        
    }

    public int Return_equiped_slot_idx(Soul_code_button code_btn)
    {
        // Compares by reference and returns 0 when the button is not one of the slot buttons.
        for(int i = 0; i < equiped_soulcode_btns.Length; i ++)
        {
            if(equiped_soulcode_btns[i] == code_btn)
            {
                return i;
            }
        }
        return 0;
    }

    public void Check_avatar_data()
    {
        // Creates ownership keys that are missing: the first avatar owned and every other avatar
        // unowned. Existing keys are left as they are.
        if(!ES3.KeyExists(avatar_buttons[0].name))
        {
            ES3.Save<bool>(avatar_buttons[0].name, true);
        }

        for(int i = 1; i < avatar_buttons.Length; i ++)
        {
            if(!ES3.KeyExists(avatar_buttons[i].name))
            {
                ES3.Save<bool>(avatar_buttons[i].name, false);
            }
        }

        if(!ES3.KeyExists(string.Format("{0}_locked", avatar_buttons[0].name)))
        {
            ES3.Save<bool>(string.Format("{0}_locked", avatar_buttons[0].name), false);
        }

        // A missing lock key is derived from ownership: an owned avatar is saved unlocked and an
        // unowned one locked. The first avatar is always unlocked.
        for(int i = 1; i < avatar_buttons.Length; i ++)
        {
            if(!ES3.KeyExists(string.Format("{0}_locked", avatar_buttons[i].name)))
            {
                if(ES3.Load<bool>(avatar_buttons[i].name))
                {
                    ES3.Save<bool>(string.Format("{0}_locked", avatar_buttons[i].name), false);
                }
                else
                {
                    ES3.Save<bool>(string.Format("{0}_locked", avatar_buttons[i].name), true);
                }
            }
        }
    }

    public void Avatar_data_load()
    {
        // Both dictionaries are cleared and refilled from ES3. Each button gets its name key and
        // its name_locked key, with the same defaults as Check_avatar_data for any key still
        // missing.
        BattleStaticData.avatars.Clear();
        BattleStaticData.avatar_locked.Clear();

        BattleStaticData.selected_avatar = ES3.Load<string>("Selected_avatar");
        for(int i = 0; i < avatar_buttons.Length; i ++)
        {
            if(!ES3.KeyExists(avatar_buttons[i].name))
            {
                if(i == 0)
                {
                    ES3.Save<bool>(avatar_buttons[i].name, true);
                }
                else
                {
                    ES3.Save<bool>(avatar_buttons[i].name, false);
                }
            }
            BattleStaticData.avatars.Add(avatar_buttons[i].name, ES3.Load<bool>(avatar_buttons[i].name));

            if(!ES3.KeyExists(string.Format("{0}_locked", avatar_buttons[i].name)))
            {
                if(i == 0)
                {
                    ES3.Save<bool>(string.Format("{0}_locked", avatar_buttons[i].name), false);
                }
                else
                {
                    ES3.Save<bool>(string.Format("{0}_locked", avatar_buttons[i].name), true);
                }
            }
            BattleStaticData.avatar_locked.Add(string.Format("{0}_locked", avatar_buttons[i].name), ES3.Load<bool>(string.Format("{0}_locked", avatar_buttons[i].name)));
        }
    }

    public void Avatar_data_save()
    {
        // Saves the selected avatar and, for each avatar key, both ownership and lock flag. Every
        // avatar key needs a matching name_locked entry in avatar_locked.
        ES3.Save<string>("Selected_avatar", BattleStaticData.selected_avatar);
        string[] path = new string[BattleStaticData.avatars.Count];
        BattleStaticData.avatars.Keys.CopyTo(path, 0);
        for(int i = 0; i < path.Length; i ++)
        {
            ES3.Save<bool>(path[i], BattleStaticData.avatars[path[i]]);

            string locked_key = string.Format("{0}_locked", path[i]);
            ES3.Save<bool>(locked_key, BattleStaticData.avatar_locked[locked_key]);
        }
    }

    public void Soulcode_data_load()
    {
        // Only the unlock list is loaded here; the equipped list, slot flags and quest state are
        // read by other code.
        BattleStaticData.soul_code_list = ES3.Load<List<Content_lock_struct>>("Soul_codes_list");
    }

    public void Soulcode_data_save()
    {
        // Saves the four soulcode keys. Select_tab reads the "Equiped_soul_code_slots" value saved
        // here for its achievement check.
        ES3.Save<List<string>>("Equiped_soul_codes", BattleStaticData.equip_soulcodes);
        ES3.Save<List<bool>>("Equiped_soul_code_slots", BattleStaticData.soulcode_slots);
        ES3.Save<QuestState>("Open_soul_code", BattleStaticData.open_soul_code);
        ES3.Save<List<Content_lock_struct>>("Soul_codes_list", BattleStaticData.soul_code_list);
    }

    public bool Check_is_selected_soul_code_button(Soul_code_button btn)
    {
        // True only when btn is the same object as current_selected_button.
        if(current_selected_button == btn)
        {
            return true;
        }
        return false;
    }

    public void Open_addon_set_panel()
    {
        // Sets the addon flags that Check_soulcode_set_page reads, resets the addon grid to page 0
        // and moves the tab highlight to addon.
        is_weapon_set_panel = false;
        is_addon_set_panel = true;
        addon_top_arrow.SetActive(false);
        addon_bottom_arrow.SetActive(true);
        Reset_addon_page();
        addon_set_panel.SetActive(true);
        weapon_set_panel.SetActive(false);
        support_set_panel.SetActive(false);

        addon_set_button_highlight.SetActive(true);
        weapon_set_button_highlight.SetActive(false);
        support_set_button_highlight.SetActive(false);
        addon_set_first_button.Select();
    }

    public void Open_weapon_set_panel()
    {
        // Weapon version: resets the weapon grid to page 0 and sets the flags for the weapon grid.
        weapon_top_arrow.SetActive(false);
        weapon_bottom_arrow.SetActive(true);
        Reset_weapon_page();
        is_addon_set_panel = false;
        is_weapon_set_panel = true;


        addon_set_panel.SetActive(false);
        weapon_set_panel.SetActive(true);
        support_set_panel.SetActive(false);
        addon_set_button_highlight.SetActive(false);
        weapon_set_button_highlight.SetActive(true);
        support_set_button_highlight.SetActive(false);
        weapon_set_first_button.Select();
    }

    public void Open_support_set_panel()
    {
        // With both flags false, page flipping does nothing to any grid while the support panel is
        // open.
        is_weapon_set_panel = false;
        is_addon_set_panel = false;
        addon_set_panel.SetActive(false);
        weapon_set_panel.SetActive(false);
        support_set_panel.SetActive(true);
        addon_set_button_highlight.SetActive(false);
        weapon_set_button_highlight.SetActive(false);
        support_set_button_highlight.SetActive(true);
        support_set_first_button.Select();
    }

    
}
