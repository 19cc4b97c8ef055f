/*
 * Drives two lobby panels from one scene object that registers itself in a static instance. One is
 * a tabbed settings panel: it browses, buys and equips weapons, and hands its avatar tab to the
 * upgrade manager. The other picks a map and its security level before a run. State lives in three
 * places: the ES3 save store (opened levels, unlock flags, selected map), the static
 * BattleStaticData (opened weapons, selected weapon) and the shared data manager (coins, selected
 * map, current level). Awake must run before Start, which needs the cached canvases and the tagged
 * player. Each open call pauses gameplay through the dialogue system's pause component, and each
 * close resumes it a frame later.
 */
using MoreMountains.Tools;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using PixelCrushers.DialogueSystem;
using PixelCrushers.DialogueSystem.TopDownEngineSupport;
using MoreMountains.TopDownEngine;
using System.Collections.Generic;
using System.Collections;
using System;
using UnityEngine.SceneManagement;
using System.Linq;
using Dorsatra.Roguelike.TopDown_Custom;
using DG.Tweening;
using DarkTonic.MasterAudio;
using BansheeGz.BGDatabase;

public class Combat_setting_manager : MMMonoBehaviour
{
    /// <summary>
    /// Set in Awake, so other scripts can reach this manager only after this object has awoken; a
    /// second copy in the scene would replace the first.
    /// </summary>
    public static Combat_setting_manager instance;

    [MMInspectorGroup("CBT", true, 10)]
    public bool is_cbt;
    public GameObject hammer_button;

    [MMInspectorGroup("무기, 업그레이드 세팅", true, 10)]
    public GameObject dodo;
    /// <summary>
    /// Selects how tab highlighting is restored: when true each tab's original Image color is
    /// cached and reapplied, otherwise its original sprite.
    /// </summary>
    public bool is_color_swap = true;
    public Weapon[] weapons;
    public TextMeshProUGUI[] weapon_stat_texts;
    /// <summary>
    /// Declared but not assigned here; weapon rows are looked up one at a time through
    /// C_Weapon_info_DT.GetEntity instead.
    /// </summary>
    protected C_Weapon_info_DT[] weapon_info;
    /// <summary>
    /// Fixed at three entries; Start fills one per settings view, so setting_views must hold no
    /// more than three views.
    /// </summary>
    protected Transform[] setting_contents = new Transform[3];
    public GameObject setting_panel;
    protected GameObject setting_canvas;
    public Button[] tab_buttons;
    public Button setting_end_button;
    public GameObject[] setting_views;
    public GameObject[] setting_discriptions;
    public Scrollbar[] setting_scrollbars;
    public int setting_btn_count_in_page;
    public int[] setting_page_counts;
    /// <summary>
    /// Filled in Awake with the tabs' starting appearance, so Select_tab can reset every tab before
    /// marking the chosen one.
    /// </summary>
    protected Color[] normal_colors;
    protected Sprite[] normal_sprites;
    public float panel_open_time = 0.5f;

    public Image weapon_image;
    public TextMeshProUGUI weapon_text;
    public TextMeshProUGUI weapon_description_text;
    /// <summary>
    /// Code of the weapon shown in the detail area. It may differ from
    /// BattleStaticData.selectedWeapon while the player browses, and it is committed only by
    /// Combat_setting_end or Buy_weapon.
    /// </summary>
    protected string highlighted_weapon = "";
    protected CharacterHandleWeapon player_weapon;
    /// <summary>
    /// Collected in Start from the first settings view's content. The display methods assume its
    /// order matches weapon_locks, because they index both with the same i.
    /// </summary>
    protected Select_weapon_button[] weapon_set_buttons;
    protected Transform map_content;
    public Button[] map_set_buttons;
    public Button gun_button;
    /// <summary>
    /// Order sets each map's index: 0, 1 and 2 also index map_locks, map_buttons, map_sprites,
    /// map_icons and map_lock_icons.
    /// </summary>
    protected string[] map_list = new string[] { "Parasol", "Spark", "Lormevan" };
    /// <summary>
    /// Index into weapon_set_buttons of the marked weapon; Select_weapon_marking reads it, so it
    /// must be a valid index when that runs.
    /// </summary>
    protected int current_weapon_idx;
    public TextMeshProUGUI dodo_text;
    public GameObject trigger;
    public Button buy_weapon_button;
    public GameObject weapon_lock_description;
    /// <summary>
    /// Matched to weapons by content_name. When several entries share a name, the lookup loops keep
    /// the last match, since they never break.
    /// </summary>
    public Content_lock[] weapon_locks;
    /// <summary>
    /// Extra pop-ups closed by the escape key before the settings panel itself; see Update.
    /// </summary>
    public List<GameObject> combat_addition_panels = new List<GameObject>();
    public Image back_ground;
    public Sprite[] select_tab_sprites;
    public GameObject confirm_button;
    public GameObject coin_image;
    /// <summary>
    /// Taken from the first settings view in Awake. Select_current_equipment feeds it the equipped
    /// weapon's index so controller navigation starts there.
    /// </summary>
    Controller_UI_pointer weaponPointer;


    [MMInspectorGroup("맵 세팅", true, 11)]
    public GameObject coin_panel;
    /// <summary>
    /// Mirrors the "Lormevan_open" save flag after Check_is_lormevan_open runs. Select_map and
    /// Select_map_button_image use it to gate the third map.
    /// </summary>
    public bool is_open_lormevan;
    public GameObject map_selector;
    public GameObject map_select_panel;
    protected GameObject map_select_canvas;
    public TextMeshProUGUI map_name_txt;
    public TextMeshProUGUI map_description;
    /// <summary>
    /// Index into map_list of the map on show. Select_map and Select_map_button keep it in step
    /// with the selected map name.
    /// </summary>
    protected int current_map_idx;
    public Content_lock[] map_locks;
    public Image map_image;
    public Image map_icon;
    public GameObject lormevan_lock_image;
    public Sprite[] map_sprites;
    public GameObject[] map_icons;
    public GameObject[] map_texts;
    public GameObject[] map_lock_icons;
    public Sprite blocked_sprite;
    public Sprite parasol_icon;
    public Button[] map_buttons;
    public Button start_btn;
    public GameObject map_index_checker_parent;
    /// <summary>
    /// Every Image under map_index_checker_parent, in hierarchy order. The map code colors all of
    /// them with checker_colors[0], then the current map's with checker_colors[1].
    /// </summary>
    protected Image[] map_index_checkers;
    public Color[] checker_colors;
    public Image selected_avatar_image;
    public Image selected_weapon_image;
    public Sprite select_map_sprite;
    public Sprite deselect_map_sprite;
    public Image[] equip_soul_code_imgs;
    /// <summary>
    /// Last map name that passed through Select_map's visible branch. A locked Lormevan returns
    /// early and does not set it.
    /// </summary>
    public string highlighted_map;

    public TextMeshProUGUI center_level_text;
    public Text_localizer center_level_description;
    public TextMeshProUGUI parasol_level_text;
    public TextMeshProUGUI spark_level_text;
    public TextMeshProUGUI lormevan_level_text;
    public GameObject parasol_selected_image;
    public GameObject spark_selected_image;
    public GameObject lormevan_selected_image;
    public Map_select_button[] map_select_buttons;
    public GameObject right_arrow_button;
    public GameObject left_arrow_button;

    [MMInspectorGroup("올라프 해금 세팅", true, 10)]
    public bool is_full_released;
    public Image lormevan_logo;
    public Color locked_lormevan_color;
    public Color unlocked_lormevan_color;
    public GameObject lormevan_unlock_guide_panel;
    public GameObject lormevan_current_level_panel;

    [MMInspectorGroup("기타", true, 12)]
    public GameObject[] dummies;
    public Pause_during_conversation_custom pause;
    protected float avatar_input_time;
    /// <summary>
    /// Neither this nor avatar_input_time is read anywhere in this class.
    /// </summary>
    protected float avatar_tab_input_interval = 0.3f;
    public string escape_button;
    public Color normal_color;
    public Color selected_color;
    public bool is_test_build;

    /// <summary>
    /// Not read or written by any method of this class.
    /// </summary>
    private string _shopWillEquipWeapon;
    /// <summary>
    /// Opened security levels read once in Awake and capped at 15. They are not reloaded, so the
    /// level texts written from them show the values from when this object awoke.
    /// </summary>
    private int parasol_lv;
    private int spark_lv;
    private int lormevan_lv;
    /// <summary>
    /// Guards the buy button's shake tween so that repeated failed purchases do not stack shakes;
    /// the tween's onComplete clears it.
    /// </summary>
    private bool is_shake_btn;

    private void Awake()
    {
        // Registers the singleton first, so later Awake and Start calls in the same scene already
        // find it.
        instance = this;

        // Caches the original look of every tab so Select_tab can reset them; the branch must
        // match the one Select_tab uses, or it would read an array that was never allocated.
        if (is_color_swap)
        {
            normal_colors = new Color[tab_buttons.Length];
            for (int i = 0; i < tab_buttons.Length; i++)
            {
                normal_colors[i] = tab_buttons[i].GetComponent<Image>().color;
            }
        }
        else
        {
            normal_sprites = new Sprite[tab_buttons.Length];
            for (int i = 0; i < tab_buttons.Length; i++)
            {
                normal_sprites[i] = tab_buttons[i].GetComponent<Image>().sprite;
            }
        }

        // Both panels fade through a CanvasGroup on their parent, so the parents are cached here
        // for Open_panel_co and the close methods.
        setting_canvas = setting_panel.transform.parent.gameObject;
        map_select_canvas = map_select_panel.transform.parent.gameObject;

        // Each map's highest opened security level is capped at 15. A stored value above the cap
        // is rewritten in the save store, so later reads elsewhere also see at most 15.
        parasol_lv = ES3.Load<int>("Parasol_opened_security_level");
        spark_lv = ES3.Load<int>("Spark_opened_security_level");
        lormevan_lv = ES3.Load<int>("Lormevan_opened_security_level");

        if (parasol_lv > 15)
        {
            parasol_lv = 15;
            ES3.Save("Parasol_opened_security_level", 15);
        } 

        if (spark_lv > 15)
        {
            spark_lv = 15;
            ES3.Save("Spark_opened_security_level", 15);
        }

        if(lormevan_lv > 15)
        {
            lormevan_lv = 15;
            ES3.Save("Lormevan_opened_security_level", 15);
        }

        // Only the weapon tab's pointer is cached, because only the weapon list syncs its
        // selection index from code.
        weaponPointer = setting_views[0].GetComponent<Controller_UI_pointer>();
    }
    private void Start()
    {

        if(pause == null)
        {
            DialogueManager.instance.GetComponent<PauseTopDownDuringConversations>();
        }

        // Every view must contain a Panel/Viewport/Content path. The weapon buttons are then
        // gathered from the first view's content.
        for (int i = 0; i < setting_views.Length; i++)
        {
            setting_contents[i] = setting_views[i].transform.Find("Panel").Find("Viewport").Find("Content");
        }

        weapon_set_buttons = setting_contents[0].GetComponentsInChildren<Select_weapon_button>();
        // Needs an object tagged "Player" with a CharacterHandleWeapon already in the scene;
        // ChangeWeapon swaps weapons through this component.
        player_weapon = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterHandleWeapon>();
        map_index_checkers = map_index_checker_parent.GetComponentsInChildren<Image>();

        // Achievements and the Lormevan unlock are settled before the lock image is toggled below,
        // because that toggle reads is_open_lormevan as set by the check.
        Check_all_combat_achievement();

        Check_is_lormevan_open();

        if(is_open_lormevan == false)
        {
            lormevan_lock_image.SetActive(true);
            lormevan_current_level_panel.SetActive(false);
        }
        else
        {
            lormevan_lock_image.SetActive(false);
            lormevan_current_level_panel.SetActive(true);
        }
        // Re-fires the hammer purchase achievement on each lobby start.
        // Check_weapon_buy_achievement itself returns early when the player is not logged in.
        Check_weapon_buy_achievement("Hammer");
    }

    /// <summary>
    /// Works out whether the third map is playable and syncs its logo color, lock image,
    /// map_locks[2] and map_buttons[2]. There are three outcomes: when is_cbt is false it is always
    /// locked and the saved flag is cleared; a saved open flag unlocks it; otherwise it unlocks,
    /// and saves the flag, once both other maps have an opened level above 6.
    /// </summary>
    public void Check_is_lormevan_open()
    {
        is_open_lormevan = ES3.Load<bool>("Lormevan_open");


        if (!is_cbt)
        {
            lormevan_logo.color = locked_lormevan_color;
            lormevan_lock_image.SetActive(true);
            ES3.Save<bool>("Lormevan_open", false);
            map_locks[2].is_content_lock = true;
            is_open_lormevan = false;

            return;
        }

        // A map already unlocked stays open without rechecking the other maps, since the flag was
        // saved when the threshold was first met.
        if (is_open_lormevan)
        {
            lormevan_logo.color = unlocked_lormevan_color;
            lormevan_lock_image.SetActive(false);
            map_locks[2].is_content_lock = false;
            map_buttons[2].interactable = true;
            return;
        }

        int parasol_opened_security_level = ES3.Load<int>("Parasol_opened_security_level");
        int spark_opened_security_level = ES3.Load<int>("Spark_opened_security_level");

        lormevan_logo.color = locked_lormevan_color;
        // Both maps must be past level 6, so at least 7. For example Parasol 7 and Spark 6 keeps
        // it locked, while Parasol 7 and Spark 7 unlocks it and stores true.
        if (parasol_opened_security_level > 6 && spark_opened_security_level > 6)
        {
            lormevan_logo.color = unlocked_lormevan_color;
            lormevan_lock_image.SetActive(false);
            ES3.Save<bool>("Lormevan_open", true);
            map_locks[2].is_content_lock = false;
            map_buttons[2].interactable = true;
            is_open_lormevan = true;

        }
    }

         

    /// <summary>
    /// Two-argument overload: Buy_weapon calls it with is_unlock true. Calls with one argument bind
    /// to the single-parameter Equip_weapon below, because C# prefers the overload needing no
    /// default. It shows one of three states for weapon_code: unavailable, not yet bought (with a
    /// price), or owned. Only the owned state writes BattleStaticData.selectedWeapon.
    /// </summary>
    public void Equip_weapon(string weapon_code, bool is_unlock = false)
    {
        // Skips all work when the same weapon is already highlighted, unless is_unlock forces a
        // redraw, as after a purchase.
        if (!(is_unlock == false && highlighted_weapon.Equals(weapon_code)))
        {
            C_Weapon_info_DT weapon = C_Weapon_info_DT.GetEntity(weapon_code);
            Content_lock weapon_lock = null;

            weapon_lock_description.SetActive(false);

            for (int i = 0; i < weapon_locks.Length; i++)
            {
                if (weapon_locks[i].content_name.Equals(weapon_code))
                {
                    weapon_lock = weapon_locks[i];
                }
            }

            if (weapon != null)
            {
                highlighted_weapon = weapon.F_name;
                weapon_image.sprite = weapon.F_i_image;
            }

            // Opacity is reset to full first so that only the unavailable branch below ends with a
            // hidden image.
            weapon_image.color = new Color(weapon_image.color.r, weapon_image.color.g, weapon_image.color.b, 1);

            // Unavailable when the table has no row, the save store has no key named after the
            // code, or a matching content lock is set. The image goes transparent, and neither
            // confirm nor buy is offered.
            if (weapon == null || !ES3.KeyExists(weapon_code) || (weapon_lock != null && weapon_lock.is_content_lock == true))
            {
                weapon_image.color = new Color(weapon_image.color.r, weapon_image.color.g, weapon_image.color.b, 0);
                weapon_lock_description.SetActive(true);
                weapon_text.text = "???";
                weapon_description_text.text = Infinity_mode_data_manager.Instance.Get_localized_text("System_text_DT", "Released_official");
                weapon_stat_texts[0].text = weapon != null ? weapon.F_s_attack_damage : "?";
                weapon_stat_texts[1].text = weapon != null ? weapon.F_s_attack_speed : "?";
                weapon_stat_texts[2].text = weapon != null ? weapon.F_s_battery_capacity : "?";
                weapon_stat_texts[3].text = weapon != null ? weapon.F_s_charge_speed : "?";
                confirm_button.SetActive(false);
                buy_weapon_button.gameObject.SetActive(false);
            }
            else
            {
                // Not yet bought: stats stay visible but the name is hidden, and the buy button
                // shows the price. The early return skips the owned-state selection logic.
                if (!BattleStaticData.weapon_opened[weapon_code])
                {
                    weapon_lock_description.SetActive(true);
                    weapon_text.text = "???";
                    weapon_description_text.text = "";
                    weapon_stat_texts[0].text = weapon.F_s_attack_damage;
                    weapon_stat_texts[1].text = weapon.F_s_attack_speed;
                    weapon_stat_texts[2].text = weapon.F_s_battery_capacity;
                    weapon_stat_texts[3].text = weapon.F_s_charge_speed;
                    if (confirm_button.activeSelf)
                    {
                        confirm_button.SetActive(false);
                    }
                    buy_weapon_button.gameObject.SetActive(true);
                    coin_image.SetActive(true);

                    TextMeshProUGUI check_coin = buy_weapon_button.GetComponentInChildren<TextMeshProUGUI>();
                    string buyText = weapon.F_i_weapon_price.ToString();
                    // A shortfall turns the price red with TextMeshPro rich text. For example
                    // price 300 with 250 coins gives "<color=red>300</color>"; with 300 coins it
                    // stays plain "300".
                    if (Infinity_mode_data_manager.Instance.current_coin < weapon.F_i_weapon_price)
                    {
                        buyText = string.Format("<color=red>{0}</color>", buyText);
                    }
                    check_coin.text = buyText.ToString();

                    return;

                }
                else
                {
                    weapon_lock_description.SetActive(false);
                    buy_weapon_button.gameObject.SetActive(false);

                    if (!confirm_button.activeSelf)
                    {
                        confirm_button.SetActive(true);
                    }
                    coin_image.SetActive(false);

                    // Owning the weapon is enough to make it the selected one, before the player
                    // confirms.
                    BattleStaticData.selectedWeapon = weapon.F_name;

                    // Moves UI focus to the matching button and stores its index for
                    // Select_weapon_marking; if none matches, current_weapon_idx keeps its
                    // previous value.
                    for (int i = 0; i < weapon_set_buttons.Length; i++)
                    {
                        if (weapon_set_buttons[i].weapon_code.Equals(weapon_code))
                        {
                            weapon_set_buttons[i].GetComponent<Selectable>().Select();
                            current_weapon_idx = i;
                            break;
                        }
                    }
                    Select_weapon_marking();

                    weapon_text.text = Get_localized_texts("Weapon_name_DT", weapon.F_name);
                    weapon_description_text.text = Get_localized_texts("Weapon_info_DT", weapon.F_name);
                    weapon_stat_texts[0].text = weapon.F_s_attack_damage;
                    weapon_stat_texts[1].text = weapon.F_s_attack_speed;
                    weapon_stat_texts[2].text = weapon.F_s_battery_capacity;
                    weapon_stat_texts[3].text = weapon.F_s_charge_speed;
                }

            }
        }
    }

    /// <summary>
    /// Confirm action for the settings panel. On the weapon tab (dodo_setting_idx 0) it commits the
    /// highlighted weapon and swaps the player's weapon; on any other tab it hands off to the soul
    /// code upgrade manager. Both paths then close the panel.
    /// </summary>
    public void Combat_setting_end()
    {
        MasterAudio.PlaySoundAndForget("Equip_weapon", 1.0f);

        if (Lobby_manager.instance.dodo_setting_idx == 0)
        {
            Debug.Log(BattleStaticData.selectedWeapon);
            Debug.Log(highlighted_weapon);

            BattleStaticData.selectedWeapon = highlighted_weapon;

            ChangeWeapon();
        }
        else
        {
            Upgrade_soulcode_manager.instance.Equip_already_buyed();
        }

        Close_setting_panel();
    }

    /// <summary>
    /// Integer Random.Range excludes its upper bound, so each map's stored penalty is drawn from 4
    /// to 9.
    /// </summary>
    private void Set_random_penaltyValue()
    {
        int parasolPenalty = UnityEngine.Random.Range(4, 10);
        ES3.Save("Security_parasol_random_penalty_value", parasolPenalty);

        int sparkPenalty = UnityEngine.Random.Range(4, 10);
        ES3.Save("Security_spark_random_penalty_value", sparkPenalty);

        int lormevanPenalty = UnityEngine.Random.Range(4, 10);
        ES3.Save("Security_lormevan_random_penalty_value", lormevanPenalty);
        

    }

    /// <summary>
    /// Applies BattleStaticData.selectedWeapon to the player. A name is mapped to one of the five
    /// weapons slots, the per-weapon upgrade effect is reapplied, and character stats are
    /// recalculated.
    /// </summary>
    public void ChangeWeapon()
    {
        string selectedWeapon = BattleStaticData.selectedWeapon;

        // Returns before recalculating anything when the player already holds a weapon with that
        // ID.
        if ((player_weapon.CurrentWeapon.WeaponID).Equals(selectedWeapon))
        {
            return;
        }

        switch (selectedWeapon)
        {
            // The Gauntlet slot reapplies effects under the "Gun" key, and Dual Sword reapplies
            // none. A name outside these five cases changes no weapon but still reaches
            // ReApply_stats.
            case "Gauntlet":
                if (player_weapon.CurrentWeapon != weapons[0])
                {
                    player_weapon.ChangeWeapon(weapons[0], "Gauntlet");
                }
                SoulCodeManager.Instance.Reapply_weapon_effect("Gun");
                break;
            case "Dual Sword":
                if (player_weapon.CurrentWeapon != weapons[1])
                {
                    player_weapon.ChangeWeapon(weapons[1], "Dual Sword");
                }
                break;
            case "Rocket":
                if (player_weapon.CurrentWeapon != weapons[2])
                {
                    player_weapon.ChangeWeapon(weapons[2], "Rocket");
                }
                SoulCodeManager.Instance.Reapply_weapon_effect("Rocket");
                break;
            case "Laser":
                if (player_weapon.CurrentWeapon != weapons[3])
                {
                    player_weapon.ChangeWeapon(weapons[3], "Laser");
                }
                SoulCodeManager.Instance.Reapply_weapon_effect("Laser");
                break;
            case "Hammer":
                if (player_weapon.CurrentWeapon != weapons[4])
                {
                    player_weapon.ChangeWeapon(weapons[4], "Hammer");
                }
                SoulCodeManager.Instance.Reapply_weapon_effect("Hammer");
                break;
        }

        TopDown_custom_myCharacter.instance.ReApply_stats();
    }

    /// <summary>
    /// Polls keyboard and pad input for whichever panel is open; the settings panel takes
    /// precedence when both are active.
    /// </summary>
    private void Update()
    {
        if (setting_panel.activeSelf)
        {
            if (Input.GetButtonDown(escape_button) || Input.GetButtonDown("Close_panel"))
            {

                Debug.Log("Close Panel Input");

                // A non-empty list only deactivates those panels, whether or not they were
                // visible. The settings panel stays open in that case and closes only when the
                // list is empty.
                if (combat_addition_panels.Count > 0)
                {
                    for(int i = 0; i < combat_addition_panels.Count; i++)
                    {
                        combat_addition_panels[i].SetActive(false);
                    }
                }
                else
                {
                    Close_setting_panel();
                }

                return;
            }

            // Steps between settings tabs without wrapping. The previous index is kept on
            // Lobby_manager first. With three views, pressing forward on index 2 clamps back to 2.
            if (Input.GetButtonDown("TabKey"))
            {
                Lobby_manager.instance.before_dodo_setting_idx = Lobby_manager.instance.dodo_setting_idx;

                if (Input.GetAxisRaw("TabKey") > 0)
                {
                    Lobby_manager.instance.dodo_setting_idx = Mathf.Clamp(Lobby_manager.instance.dodo_setting_idx + 1, 0, setting_views.Length - 1);
                }
                else
                {
                    Lobby_manager.instance.dodo_setting_idx = Mathf.Clamp(Lobby_manager.instance.dodo_setting_idx - 1, 0, setting_views.Length - 1);
                }

                Select_tab(Lobby_manager.instance.dodo_setting_idx);

            }
        }
        else if (map_select_panel.activeSelf)
        {
            if (Input.GetButtonDown(escape_button) || Input.GetButtonDown("Close_panel"))
            {
                Close_map_select_panel();

                return;
            }

            // Same logic as Security_level_up. The text first shows the incremented value, then is
            // overwritten with the cap when it exceeds the opened level. For example opened 5 and
            // current 5 gives 6, clamped back to 5, and the method returns without saving.
            if (Input.GetButtonDown("Security_level_up"))
            {
                CombatFomulas.Shake_scale_unscaled(right_arrow_button, Vector3.one, 0.1f, 1.25f);
                CombatFomulas.Shake_scale_unscaled(center_level_text.gameObject, Vector3.one, 0.1f, 1.1f);
               
                string selec_map_name = Infinity_mode_data_manager.Instance.selected_map;

                int opened_level = Infinity_mode_data_manager.Instance.Get_selecte_map_opened_security_level();
                int current_level = Infinity_mode_data_manager.Instance.Get_selecte_map_current_security_level();

                current_level++;

                if (selec_map_name == "Parasol")
                {
                    parasol_level_text.text = current_level.ToString();
                }
                else if(selec_map_name == "Spark")
                {
                    spark_level_text.text = current_level.ToString();
                }
                else
                {
                    lormevan_level_text.text = current_level.ToString();
                }

                if (current_level > opened_level)
                {
                    current_level = opened_level;
                    if (selec_map_name == "Parasol")
                    {
                        parasol_level_text.text = current_level.ToString();
                    }
                    else if (selec_map_name == "Spark")
                    {
                        spark_level_text.text = current_level.ToString();
                    }
                    else
                    {
                        lormevan_level_text.text = current_level.ToString();
                    }

                    return;
                }
               

                // Only an in-range level is stored and pushed to the security UI buttons.
                Infinity_mode_data_manager.Instance.Set_selecte_map_current_security_level(current_level);

                Security_ui_manager.instance.Interact_security_level_button_controller(current_level);
               
               
                return;
            }

            // Mirror of the up step with a floor of 1; a level that would drop to 0 redraws as 1
            // and is not saved.
            if (Input.GetButtonDown("Security_level_down"))
            {
                CombatFomulas.Shake_scale_unscaled(left_arrow_button, Vector3.one, 0.1f, 1.25f);
                CombatFomulas.Shake_scale_unscaled(center_level_text.gameObject, Vector3.one, 0.1f, 1.1f);
                string selec_map_name = Infinity_mode_data_manager.Instance.selected_map;

                int opened_level = Infinity_mode_data_manager.Instance.Get_selecte_map_opened_security_level();
                int current_level = Infinity_mode_data_manager.Instance.Get_selecte_map_current_security_level();

                current_level--;

                if (selec_map_name == "Parasol")
                {
                    parasol_level_text.text = current_level.ToString();
                    
                }
                else if (selec_map_name == "Spark")
                {
                    spark_level_text.text = current_level.ToString();
                }
                else
                {
                    lormevan_level_text.text = current_level.ToString();
                }
                
                if(current_level < 1)
                {
                    current_level = 1;

                    if (selec_map_name == "Parasol")
                    {
                        parasol_level_text.text = current_level.ToString();

                    }
                    else if (selec_map_name == "Spark")
                    {
                        spark_level_text.text = current_level.ToString();
                    }
                    else
                    {
                        lormevan_level_text.text = current_level.ToString();
                    }
                    return;
                }
              

                Infinity_mode_data_manager.Instance.Set_selecte_map_current_security_level(current_level);

                Security_ui_manager.instance.Interact_security_level_button_controller(current_level);
                
            }

        }
    }

    /// <summary>
    /// Button version of the "Security_level_up" input handled in Update. It raises the selected
    /// map's current level by one, capped at its opened level, and saves the level only when it
    /// stays in range.
    /// </summary>
    public void Security_level_up()
    {
        CombatFomulas.Shake_scale_unscaled(right_arrow_button, Vector3.one, 0.1f, 1.25f);
        CombatFomulas.Shake_scale_unscaled(center_level_text.gameObject, Vector3.one, 0.1f, 1.1f);

        string selec_map_name = Infinity_mode_data_manager.Instance.selected_map;

        int opened_level = Infinity_mode_data_manager.Instance.Get_selecte_map_opened_security_level();
        int current_level = Infinity_mode_data_manager.Instance.Get_selecte_map_current_security_level();

        current_level++;

        if (selec_map_name == "Parasol")
        {
            parasol_level_text.text = current_level.ToString();
            
        }
        else if (selec_map_name == "Spark")
        {
            spark_level_text.text = current_level.ToString();
            
        }
        else
        {
            lormevan_level_text.text = current_level.ToString();
            
        }

        if (current_level > opened_level)
        {
            current_level = opened_level;
            if (selec_map_name == "Parasol")
            {
                parasol_level_text.text = current_level.ToString();
                
            }
            else if (selec_map_name == "Spark")
            {
                spark_level_text.text = current_level.ToString();
                
            }
            else
            {
                lormevan_level_text.text = current_level.ToString();
                
            }

            return;
        }


        Infinity_mode_data_manager.Instance.Set_selecte_map_current_security_level(current_level);

        Security_ui_manager.instance.Interact_security_level_button_controller(current_level);


        return;
    }

    /// <summary>
    /// Button version of "Security_level_down": it lowers the current level by one with a floor of
    /// 1, saving only when the result stays at or above 1.
    /// </summary>
    public void Security_level_down()
    {
        CombatFomulas.Shake_scale_unscaled(left_arrow_button, Vector3.one, 0.1f, 1.25f);
        CombatFomulas.Shake_scale_unscaled(center_level_text.gameObject, Vector3.one, 0.1f, 1.1f);

        string selec_map_name = Infinity_mode_data_manager.Instance.selected_map;

        int opened_level = Infinity_mode_data_manager.Instance.Get_selecte_map_opened_security_level();
        int current_level = Infinity_mode_data_manager.Instance.Get_selecte_map_current_security_level();

        current_level--;

        if (selec_map_name == "Parasol")
        {
            parasol_level_text.text = current_level.ToString();

        }
        else if (selec_map_name == "Spark")
        {
            spark_level_text.text = current_level.ToString();
        }
        else
        {
            lormevan_level_text.text = current_level.ToString();
        }

        if (current_level < 1)
        {
            current_level = 1;

            if (selec_map_name == "Parasol")
            {
                parasol_level_text.text = current_level.ToString();

            }
            else if (selec_map_name == "Spark")
            {
                spark_level_text.text = current_level.ToString();
            }
            else
            {
                lormevan_level_text.text = current_level.ToString();
            }
            return;
        }


        Infinity_mode_data_manager.Instance.Set_selecte_map_current_security_level(current_level);

        Security_ui_manager.instance.Interact_security_level_button_controller(current_level);
    }

    /// <summary>
    /// idx is the tab to show. The coroutine defers all work so the panel never opens while a
    /// dialogue conversation is running.
    /// </summary>
    public void Open_setting_panel(int idx)
    {
        StartCoroutine(Open_setting_panel_co(idx));
    }
    IEnumerator Open_setting_panel_co(int idx)
    {
        // Waits at least one frame, then waits for any active conversation to end before touching
        // the cursor or pause state.
        yield return null;

        while (DialogueManager.instance.isConversationActive)
        {
            yield return null;
        }

        // Frees and shows the cursor so the panel can be used with a mouse.
        if (!Cursor.visible)
        {
            Cursor.visible = true;
        }

        if (Cursor.lockState == CursorLockMode.Locked)
        {
            Cursor.lockState = CursorLockMode.None;
        }

        string weapon_code = BattleStaticData.selectedWeapon;

        pause = DialogueManager.instance.GetComponent<Pause_during_conversation_custom>();

        // NPC comment rows whose name contains "Dodo"; one is picked at random below for the
        // speech text.
        var comments = C_NPC_comment_DT.FindEntities(comment => comment.F_name.Contains("Dodo"));

        // The lock refresh runs once the fade has passed about 10% of panel_open_time (see
        // Open_panel_co), after Select_tab has already shown the view. weapon_locks[i] is assumed
        // to match weapon_set_buttons[i].
        StartCoroutine(Open_panel_co(setting_canvas, () =>
        {
            for (int i = 0; i < weapon_set_buttons.Length; i++)
            {
                Transform button_trans = weapon_set_buttons[i].transform;
                // Locked when the weapon is not yet bought or is content-locked. A content lock
                // also hides the weapon's picture, while an unbought weapon shows only the chain.
                if (!BattleStaticData.weapon_opened[weapon_set_buttons[i].weapon_code] || weapon_locks[i].is_content_lock)
                {
                    if (weapon_set_buttons[i].complete_lock == true)
                    {
                        if (weapon_set_buttons[i].complete_lock_image)
                        {
                            weapon_set_buttons[i].complete_lock_image.SetActive(true);
                        } 
                    }
                    else
                    {
                        if (weapon_set_buttons[i].complete_lock_image)
                        {
                            weapon_set_buttons[i].complete_lock_image.SetActive(false);
                        }
                    }
                    button_trans.Find("Lock_Chain").gameObject.SetActive(true);
                    if (weapon_locks[i].is_content_lock)
                    {
                        button_trans.Find("Image").gameObject.SetActive(false);
                    }
                }
                else if (BattleStaticData.weapon_opened[weapon_set_buttons[i].weapon_code])
                {
                    
                    if(weapon_set_buttons[i].complete_lock == true)
                    {
                        if (weapon_set_buttons[i].complete_lock_image != null)
                        {
                            weapon_set_buttons[i].complete_lock_image.SetActive(true);
                        }
                    }
                    else
                    {
                        if (weapon_set_buttons[i].complete_lock_image != null)
                        {
                            weapon_set_buttons[i].complete_lock_image.SetActive(false);
                        }
                        // Each owned, non-complete-locked weapon re-fires its purchase achievement
                        // whenever the panel opens.
                        Check_weapon_buy_achievement(weapon_set_buttons[i].weapon_code);
                    }
                    
                    button_trans.Find("Lock_Chain").gameObject.SetActive(false);
                    button_trans.Find("Image").gameObject.SetActive(true);
                }

                // Focus on the equipped weapon's button is applied one frame later through
                // Weapon_select_co.
                if (weapon_set_buttons[i].weapon_code.Equals(weapon_code))
                {
                    StartCoroutine(Weapon_select_co(weapon_set_buttons[i].GetComponent<Selectable>()));
                }
            }
        }));

        setting_panel.SetActive(true);
        Select_tab(idx);

        dodo_text.text = Infinity_mode_data_manager.Instance.Get_localized_text("NPC_comment_DT", comments[UnityEngine.Random.Range(0, comments.Count)].F_name);

        // Pauses only when nothing else already holds a pause, so opening does not add another
        // level to the pause depth.
        if (pause.PauseDepth <= 0) StartCoroutine(Pause_delay());




    }
    /// <summary>
    /// Waits about one unscaled frame in real time, so the pause lands after the panel is shown
    /// even when timeScale is already 0.
    /// </summary>
    IEnumerator Pause_delay()
    {
        yield return new WaitForSecondsRealtime(Time.unscaledDeltaTime);
        pause.Pause();
    }
    /// <summary>
    /// Waits a frame before resuming, and fetches the pause component itself in case no panel was
    /// opened first.
    /// </summary>
    IEnumerator Unpause_delay()
    {
        yield return null;

        if(pause == null)
        {
            pause = DialogueManager.instance.GetComponent<Pause_during_conversation_custom>();
        }

        pause.Unpause();

    }

    /// <summary>
    /// Delays Select by a frame; selecting during the same frame the buttons are changed may not
    /// take effect.
    /// </summary>
    IEnumerator Weapon_select_co(Selectable select)
    {
        yield return null;
        select.Select();
    }

    /// <summary>
    /// Buy action for the highlighted weapon. An owned weapon is simply equipped and the panel
    /// closed; a content-locked one does nothing. Otherwise the price is checked against the data
    /// manager's coins: a shortfall shakes the button, and enough coins deducts the price, marks
    /// the weapon opened and redraws the list.
    /// </summary>
    public void Buy_weapon()
    {
        if (BattleStaticData.weapon_opened[highlighted_weapon])
        {

            
            BattleStaticData.selectedWeapon = highlighted_weapon;
            ChangeWeapon();
            Close_setting_panel();

            return;
        }

        Content_lock weapon_lock = null;

        for (int i = 0; i < weapon_locks.Length; i++)
        {
            if (weapon_locks[i].content_name.Equals(highlighted_weapon))
            {
                weapon_lock = weapon_locks[i];
            }
        }

        if (weapon_lock != null && weapon_lock.is_content_lock == true)
        {
            return;
        }

        C_Weapon_info_DT weapon = C_Weapon_info_DT.GetEntity(highlighted_weapon);

        int coin = Infinity_mode_data_manager.Instance.current_coin;

        // DOShakePosition lasts 0.5 s, and SetUpdate(true) makes DOTween run it on unscaled time
        // so it plays while the game is paused.
        if (coin < weapon.F_i_weapon_price)
        {
            if (is_shake_btn == false)
            {
                is_shake_btn = true;
                var tween = buy_weapon_button.transform.DOShakePosition(0.5f, 10f, 10, 90, false, true).SetUpdate(true);
                tween.onComplete += () =>
                {
                    is_shake_btn = false;
                };
            }
        }
        else
        {
            MasterAudio.PlaySoundAndForget("Buy", 1.0f);

            Check_weapon_buy_achievement(highlighted_weapon);

            // For example 500 coins and a price of 300 leaves 200, which Set_current_coin stores.
            coin -= weapon.F_i_weapon_price;

            Infinity_mode_data_manager.Instance.Set_current_coin(coin);
            BattleStaticData.weapon_opened[highlighted_weapon] = true;

            // is_unlock true forces Equip_weapon to redraw even though this weapon is already
            // highlighted, so it switches to the owned state.
            Equip_weapon(highlighted_weapon, true);

            weapon_lock_description.SetActive(false);

            for (int i = 0; i < weapon_set_buttons.Length; i++)
            {
                Transform button_trans = weapon_set_buttons[i].transform;
                // The ContainsKey guard limits the locked check to codes present in weapon_opened.
                // The owned check below indexes without that guard.
                if ((BattleStaticData.weapon_opened.ContainsKey(weapon_set_buttons[i].weapon_code)
                && !BattleStaticData.weapon_opened[weapon_set_buttons[i].weapon_code])
                || weapon_locks[i].is_content_lock)
                {

                    button_trans.Find("Lock_Chain").gameObject.SetActive(true);
                    if (weapon_locks[i].is_content_lock)
                    {
                        button_trans.Find("Image").gameObject.SetActive(false);
                    }
                }
                else if (BattleStaticData.weapon_opened[weapon_set_buttons[i].weapon_code])
                {
                    
                    button_trans.Find("Lock_Chain").gameObject.SetActive(false);
                    button_trans.Find("Image").gameObject.SetActive(true);
                    // Only the weapon just bought gets a scale pulse.
                    if (highlighted_weapon == weapon_set_buttons[i].weapon_code)
                    {
                        CombatFomulas.Shake_scale_unscaled(weapon_set_buttons[i].gameObject, new Vector3(1.2f, 1.2f, 1.2f), 0.1f, 1.2f);
                    }
                }


            }
        }
    }
    /// <summary>
    /// Fires the purchase achievement for one weapon code. Gauntlet and unknown codes fire nothing,
    /// and nothing fires while the player is not logged in.
    /// </summary>
    protected void Check_weapon_buy_achievement(string weapon)
    {
        if (!MMPersistentSingleton<Steam_complete_manager>.Instance.Is_steam_logined())
        {
            return;
        }

        switch (weapon)
        {
            case "Dual Sword":
                MMPersistentSingleton<Steam_complete_manager>.Instance.TriggerAchievements("Windswept_Abyss");
                break;
            case "Rocket":
                MMPersistentSingleton<Steam_complete_manager>.Instance.TriggerAchievements("Anti_vaccine");
                break;
            case "Laser":
                MMPersistentSingleton<Steam_complete_manager>.Instance.TriggerAchievements("amplified light");
                break;
            case "Hammer":
                MMPersistentSingleton<Steam_complete_manager>.Instance.TriggerAchievements("BuyHammer");
                break;
        }
    }

    /// <summary>
    /// Hides the settings panel and zeroes its canvas alpha so the next Open_panel_co fade starts
    /// from transparent. It then resumes play a frame later and resets the avatar and the lobby
    /// upgrade modifiers.
    /// </summary>
    public void Close_setting_panel()
    {
        if (pause == null)
        {
            DialogueManager.instance.GetComponent<PauseTopDownDuringConversations>();
        }

        setting_panel.SetActive(false);
        setting_canvas.GetComponent<CanvasGroup>().alpha = 0;
        Infinite_upgrade_manager.instance.ask_panel.SetActive(false);

        string[] keys = new string[BattleStaticData.weapon_opened.Count];
        BattleStaticData.weapon_opened.Keys.CopyTo(keys, 0);

        StartCoroutine(Unpause_delay());
        // Keeps the trigger object off for half a second of real time after closing.
        StartCoroutine(Trigger_timer());

        Avatar_ability_manager.instance.Reset_character();
        Infinite_upgrade_manager.instance.Reset_lobby_modifier();

    }
    IEnumerator Trigger_timer()
    {
        trigger.SetActive(false);
        yield return new WaitForSecondsRealtime(0.5f);
        trigger.SetActive(true);
    }

    /// <summary>
    /// Hides the map panel and brings back the coin panel and the lobby penalty text that
    /// Open_map_select_panel hid, then recomputes the lobby penalty.
    /// </summary>
    public void Close_map_select_panel()
    {
        if (pause == null)
        {
            DialogueManager.instance.GetComponent<PauseTopDownDuringConversations>();
        }

        map_select_panel.SetActive(false);
        coin_panel.SetActive(true);
        Security_ui_manager.instance.lobby_penalty_textUGUI.gameObject.SetActive(true);
        map_select_canvas.GetComponent<CanvasGroup>().alpha = 0;
        StartCoroutine(Unpause_delay());
        Security_ui_manager.instance.Set_lobby_penalty();

    }

    /// <summary>
    /// Shows settings view idx and hides the others. tab_buttons, setting_views and
    /// setting_discriptions are indexed together, so tab_buttons must not be longer than
    /// setting_views.
    /// </summary>
    public void Select_tab(int idx)
    {
        
        for (int i = 0; i < tab_buttons.Length; i++)
        {
            if (is_color_swap)
            {
                tab_buttons[i].GetComponent<Image>().color = normal_colors[i];
            }
            else
            {
                tab_buttons[i].GetComponent<Image>().sprite = normal_sprites[i];
            }

            setting_views[i].SetActive(false);

            if (setting_discriptions.Length > idx)
            {
                setting_discriptions[idx].SetActive(false);
            }
        }

        Select_tab_marking(idx);

        setting_views[idx].SetActive(true);

        // Views with a CanvasGroup fade in over 0.2 s; SetUpdate(true) keeps DOTween running while
        // paused.
        CanvasGroup view_canvas = setting_views[idx].GetComponent<CanvasGroup>();
        if(view_canvas != null)
        {
            view_canvas.alpha = 0;
            view_canvas.DOFade(1.0f, 0.2f).SetUpdate(true);
        }

        if (setting_discriptions.Length > idx)
        {
            setting_discriptions[idx].SetActive(true);
        }


        int before_idx = Lobby_manager.instance.before_dodo_setting_idx;
        int current_idx = Lobby_manager.instance.dodo_setting_idx;

        switch (idx)
        {
            case 0:
                // Tab 0 syncs the equipped weapon through a delayed Invoke, after the view has
                // been activated. Tab 1 opens the avatar panel.
                Invoke(nameof(Select_current_equipment), Time.deltaTime);

                hammer_button.SetActive(true);
                break;
            case 1:
                Upgrade_soulcode_manager.instance.Open_avatar_panel();
                break;
            default:
                break;
        }
    }

    protected void Select_tab_marking(int idx)
    {
        back_ground.sprite = select_tab_sprites[idx];
    }


    /// <summary>
    /// Clears every weapon's "Selected_mark" and shows only the one at current_weapon_idx; a -1
    /// from GetCurrentWeaponIdx is out of range here.
    /// </summary>
    protected void Select_weapon_marking()
    {
        for (int i = 0; i < weapon_set_buttons.Length; i++)
        {
            weapon_set_buttons[i].transform.Find("Selected_mark").gameObject.SetActive(false);
        }
        weapon_set_buttons[current_weapon_idx].GetComponent<Button>().transform.Find("Selected_mark").gameObject.SetActive(true);
    }

    /// <summary>
    /// Same marking scheme for map buttons, toggling the mark Image's enabled flag rather than its
    /// GameObject.
    /// </summary>
    protected void Select_map_marking()
    {
        for (int i = 0; i < map_set_buttons.Length; i++)
        {
            map_set_buttons[i].transform.Find("Selected_mark").GetComponent<Image>().enabled = false;
        }
        map_set_buttons[current_map_idx].GetComponent<Button>().transform.Find("Selected_mark").GetComponent<Image>().enabled = true;
    }
    /// <summary>
    /// Fills the map panel from saved state: level texts, the current map's checker, equipped
    /// weapon and avatar images, and soul code slots. It then fades the panel in and pauses play.
    /// It finishes by selecting Parasol and invoking its button, so the panel always opens on the
    /// first map.
    /// </summary>
    public void Open_map_select_panel()
    {
        Debug.Log(parasol_lv);
        Debug.Log(spark_lv);
        Debug.Log(lormevan_lv);

        parasol_level_text.text = parasol_lv.ToString();
        spark_level_text.text = spark_lv.ToString();
        lormevan_level_text.text = lormevan_lv.ToString();

        if (Security_ui_manager.instance.lobby_penalty_textUGUI != null)
        {
            Security_ui_manager.instance.lobby_penalty_textUGUI.gameObject.SetActive(false);
        }


        pause = DialogueManager.instance.GetComponent<Pause_during_conversation_custom>();

        string current_map = Infinity_mode_data_manager.Instance.selected_map;

        // Finds the saved map's index; a name not in map_list leaves current_map_idx unchanged.
        for (int i = 0; i < map_list.Length; i++)
        {
            if (map_list[i].Equals(current_map))
            {
                current_map_idx = i;
            }
        }

        for (int i = 0; i < map_index_checkers.Length; i++)
        {
            map_index_checkers[i].color = checker_colors[0];
        }

        Select_map(current_map);
        map_set_buttons[current_map_idx].GetComponent<Selectable>().Select();

        map_index_checkers[current_map_idx].color = checker_colors[1];
        

        StartCoroutine(Open_panel_co(map_select_canvas, null));

        string current_selected_weapon = BattleStaticData.selectedWeapon;
        string current_selected_avatar = BattleStaticData.selected_avatar;
        List<string> current_equiped_soulcodes = BattleStaticData.equip_soulcodes;
        selected_weapon_image.sprite = C_Weapon_name_DT.GetEntity(current_selected_weapon).F_s_weapon_image;
        selected_avatar_image.sprite = C_Avatar_name_DT.GetEntity(current_selected_avatar).F_s_avatar_image;

        List<bool> slotOpen = BattleStaticData.soulcode_slots;

        // Unless the soul code quest state is Failure, every slot shows a lock image. With
        // Failure, each slot follows its flag in soulcode_slots.
        if(BattleStaticData.open_soul_code != QuestState.Failure)
        {
            for (int i = 0; i < equip_soul_code_imgs.Length; i++)
            {
                equip_soul_code_imgs[i].transform.parent.parent.Find("Lock_Image").gameObject.SetActive(true);
            }
        }
        else
        {
            for (int i = 0; i < equip_soul_code_imgs.Length; i++)
            {
                if (!slotOpen[i])
                {
                    equip_soul_code_imgs[i].transform.parent.parent.Find("Lock_Image").gameObject.SetActive(true);
                }
                else
                {
                    equip_soul_code_imgs[i].transform.parent.parent.Find("Lock_Image").gameObject.SetActive(false);
                }
            }
        }

        // equip_soul_code_imgs is indexed by equip position, so it needs at least as many images
        // as equipped codes. A code with no sprite in the atlas keeps the old image.
        for (int i = 0; i < current_equiped_soulcodes.Count; i++)
        {
            Sprite sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite(current_equiped_soulcodes[i]);

            if (sprite != null)
            {
                equip_soul_code_imgs[i].sprite = sprite;
            }
        }

        map_select_panel.SetActive(true);
        coin_panel.SetActive(false);
        Security_ui_manager.instance.lobby_penalty_textUGUI.gameObject.SetActive(false);

        // As in the settings panel, pausing happens only when the pause depth is not already
        // positive.
        if (pause.PauseDepth <= 0) StartCoroutine(Pause_delay());

        Security_ui_manager.instance.Apply_security();
        Select_map("Parasol");
        Select_map_button_image("parasol");
        map_buttons[0].Select();
        map_buttons[0].onClick.Invoke();

    }

    /// <summary>
    /// Fades canvas alpha from 0 to 1 over panel_open_time in unscaled time, so it works while
    /// paused. The callback runs once, on the first frame whose elapsed time exceeds 10% of the
    /// duration; with the default 0.5 s that is just after 0.05 s. A duration of zero skips the
    /// loop, so alpha jumps to 1 and the action never runs.
    /// </summary>
    protected IEnumerator Open_panel_co(GameObject canvas, System.Action action)
    {
        float timer = 0;
        bool is_action = false;
        while (timer < panel_open_time)
        {
            canvas.GetComponent<CanvasGroup>().alpha = Mathf.Lerp(0, 1, timer / panel_open_time);
            yield return null;
            timer += Time.unscaledDeltaTime;

            if (is_action == false && timer > panel_open_time * 0.1f)
            {
                if (action != null)
                {
                    action.Invoke();
                }
                is_action = true;
            }
        }
        canvas.GetComponent<CanvasGroup>().alpha = 1;
    }
    /// <summary>
    /// Polls horizontal input and starts the game while the map panel is active. A one-second
    /// real-time delay comes first, and the input module's repeatDelay sets how fast a held
    /// direction steps between maps. A gamepad confirms with "Player1_Shoot" and other devices with
    /// "Player1_Interact".
    /// </summary>
    protected IEnumerator Map_input_coroutine()
    {
        StandaloneInputModule input_module = FindObjectOfType<StandaloneInputModule>();
        yield return new WaitForSecondsRealtime(1);
        while (map_select_panel.activeSelf)
        {
            if (Input.GetAxisRaw("Player1_Horizontal") < 0)
            {
                Select_map_button(false);
                yield return new WaitForSecondsRealtime(input_module.repeatDelay);
            }
            else if (Input.GetAxisRaw("Player1_Horizontal") > 0)
            {
                Select_map_button(true);
                yield return new WaitForSecondsRealtime(input_module.repeatDelay);
            }

            if (Input_device_checker.instance.current_input == Input_type.GamePad)
            {
                if (Input.GetButtonDown("Player1_Shoot"))
                {
                    Lobby_manager.instance.Gate_open();
                    Lobby_manager.instance.Game_start();
                    yield break;
                }
            }
            else
            {
                if (Input.GetButtonDown("Player1_Interact"))
                {
                    Lobby_manager.instance.Gate_open();
                    Lobby_manager.instance.Game_start();
                    yield break;
                }
            }
            yield return null;
        }
    }

    /// <summary>
    /// Sizes the grid content to hold every page. Height equals (cell height + vertical spacing) ×
    /// pages × items per page; for example a 100 cell, 10 spacing, 3 pages of 4 gives 110 × 12 =
    /// 1320.
    /// </summary>
    protected void Make_scrollview_page(Transform content, int count_in_page, int page_count)
    {
        GridLayoutGroup group = content.GetComponent<GridLayoutGroup>();
        float cell_size = group.cellSize.y;
        Vector2 rect_size = content.GetComponent<RectTransform>().sizeDelta;
        content.GetComponent<RectTransform>().sizeDelta = new Vector2(rect_size.x, (cell_size + group.spacing.y) * page_count * count_in_page);
    }

    /// <summary>
    /// 현재 선택된 객체의 스크롤뷰 하단 페이지 값을 갱신합니다.
    /// </summary>
    public void Check_scrollview_page(Transform content, GameObject select, int count_in_page, int max_page_count, Scrollbar bar)
    {
        // Finds the selected object's child index; when it is not a child, index 0 is used.
        int child_idx = 0;
        for (int i = 0; i < content.childCount; i++)
        {
            if (content.GetChild(i).gameObject == select)
            {
                child_idx = i;
            }
        }

        // Integer division gives the page. For example child 9 with 4 per page is page 2, and with
        // 5 pages the bar becomes 1 - 2/4 = 0.5. The first page maps to 1 and the last to 0.
        int current_page_idx = child_idx / count_in_page;

        if (max_page_count > 1)
        {
            bar.value = 1.0f - (float)current_page_idx / (max_page_count - 1);
        }
        else
        {
            // With one page or none there is nothing to scroll, and dividing by max_page_count - 1
            // would divide by zero.
            bar.value = 0;
        }

        bar.value = Mathf.Clamp(bar.value, 0.0f, 1.0f);
    }

    /// <summary>
    /// Keeps the weapon list's scrollbar on the page that holds the focused button.
    /// </summary>
    public void Check_weapon_select_page()
    {
        Check_scrollview_page(setting_contents[0], EventSystem.current.currentSelectedGameObject, setting_btn_count_in_page, setting_page_counts[0], setting_scrollbars[0]);
    }

    /// <summary>
    /// Makes map_name the selected map and redraws the panel for it. A locked map shows
    /// placeholders and disables start; an open one shows its art and sets its current level to its
    /// opened level. A closed Lormevan only shows the unlock guide.
    /// </summary>
    public void Select_map(string map_name)
    {

        parasol_level_text.text = parasol_lv.ToString();
        spark_level_text.text = spark_lv.ToString();
        lormevan_level_text.text = lormevan_lv.ToString();

        if (map_name == "Lormevan")
        {
            // The unlock guide is shown and selected_map is set, but nothing is saved and the rest
            // of the panel is left as it was.
            if (!is_open_lormevan)
            {
                lormevan_unlock_guide_panel.SetActive(true);
                Infinity_mode_data_manager.instance.selected_map = map_name;
                return;
            }
            else if(is_open_lormevan && !is_cbt)
            {
                map_name = "Parasol";
            }
        }

        lormevan_unlock_guide_panel.SetActive(false);

        if (map_name == "Parasol")
        {
            CombatFomulas.Shake_scale_unscaled(map_buttons[0].gameObject, Vector3.one, 0.05f, 1.08f);
        }
        else if (map_name == "Spark")
        {
            CombatFomulas.Shake_scale_unscaled(map_buttons[1].gameObject, Vector3.one, 0.05f, 1.08f);
        }
        else
        {
            CombatFomulas.Shake_scale_unscaled(map_buttons[2].gameObject, Vector3.one, 0.05f, 1.08f);
        }

        

        // Persists the choice so the next session opens with this map recorded in the save store.
        ES3.Save("Selected_map", map_name);

        Infinity_mode_data_manager.instance.selected_map = map_name;

        Security_ui_manager.instance.current_selected_map_level = Infinity_mode_data_manager.Instance.Get_selecte_map_current_security_level();

        // A name not in map_list leaves current_map_idx at its previous value, so the checker and
        // lock lookups below use that map.
        for (int i = 0; i < map_list.Length; i++)
        {
            if (map_list[i].Equals(map_name))
            {
                current_map_idx = i;
            }
        }

        for (int i = 0; i < map_index_checkers.Length; i++)
        {
            map_index_checkers[i].color = checker_colors[0];
        }

        highlighted_map = map_name;

        map_index_checkers[current_map_idx].color = checker_colors[1];

        // Content-locked map: only the first icon and text slots stay on, and the map button
        // itself becomes non-interactable.
        if (map_locks[current_map_idx].is_content_lock == true)
        {
            for (int i = 1; i < map_icons.Length; i++)
            {
                map_icons[i].SetActive(false);
                map_texts[i].SetActive(false);
            }
            map_lock_icons[current_map_idx].SetActive(true);
            map_icons[0].SetActive(true);
            map_texts[0].SetActive(true);
            map_name_txt.text = "???";
            map_description.text = Get_localized_texts("Security_system_text_DT", "Parasol_lv_15_1");
            map_icon.sprite = blocked_sprite;
            map_image.sprite = null;

            start_btn.interactable = false;
            Security_ui_manager.instance.Setting_security_description(map_name);

           
            map_buttons[current_map_idx].interactable = false;
        }
        else
        {
            if (map_lock_icons[current_map_idx] != null)
            {
                map_lock_icons[current_map_idx].SetActive(false);
            }
            if (start_btn.interactable == false)
            {
                start_btn.interactable = true;
            }
            Infinity_mode_data_manager.Instance.selected_map = map_name;
            map_image.sprite = map_sprites[current_map_idx];
            map_icon.sprite = parasol_icon;
            for (int i = 0; i < map_icons.Length; i++)
            {
                map_icons[i].SetActive(false);
                map_texts[i].SetActive(false);
                if (i == current_map_idx)
                {
                    map_texts[i].GetComponent<TextMeshProUGUI>().text = Get_localized_texts("Map_name_DT", map_name);

                    map_icons[i].SetActive(true);
                    map_texts[i].SetActive(true);
                }
            }


            // Selecting an open map resets its current level to the highest opened one; for
            // example opened 5 with current 2 becomes 5.
            int current_lv = Infinity_mode_data_manager.Instance.Get_selecte_map_opened_security_level();

            Security_ui_manager.instance.Setting_security_description();
            Infinity_mode_data_manager.Instance.Set_selecte_map_current_security_level(current_lv);
            Security_ui_manager.instance.Interact_security_level_button_controller(current_lv);

        }
    }

    /// <summary>
    /// Steps through map_list without wrapping and redraws only on a real change. For example index
    /// 2 stepping up becomes 3, which is past the end, so it returns to 2 and Select_map is not
    /// called.
    /// </summary>
    public void Select_map_button(bool is_up)
    {
        int old_map_idx = current_map_idx;
        if (is_up)
        {
            current_map_idx++;
            if (current_map_idx >= map_list.Length)
            {
                current_map_idx--;
            }
        }
        else
        {
            current_map_idx--;
            if (current_map_idx < 0)
            {
                current_map_idx++;
            }
        }
        if (old_map_idx != current_map_idx)
        {
            Select_map(map_list[current_map_idx]);
        }
    }

    /// <summary>
    /// Reads a BGDatabase table row by name and returns the column named by the current language
    /// id.
    /// </summary>
    protected string Get_localized_texts(string data_base, string selected_id)
    {
        var entity = BGRepo.I[data_base].GetEntity(selected_id);
        string lang = Infinity_mode_data_manager.Get_langage_id(Settings_static_data.lang);

        return entity.Get<string>(lang);
    }

    public void Dodo_rest_time()
    {
        StartCoroutine(Dodo_rest_time_co());
    }

    /// <summary>
    /// Turns the dodo object off for half a second of real time, so the wait works even while
    /// paused.
    /// </summary>
    protected IEnumerator Dodo_rest_time_co()
    {
        dodo.SetActive(false);
        yield return new WaitForSecondsRealtime(0.5f);
        dodo.SetActive(true);
    }

    public void Map_selector_rest_time()
    {
        StartCoroutine(Map_selector_rest_time_co());
    }

    /// <summary>
    /// Same half-second real-time off period for the map selector object.
    /// </summary>
    protected IEnumerator Map_selector_rest_time_co()
    {
        map_selector.SetActive(false);
        yield return new WaitForSecondsRealtime(0.5f);
        map_selector.SetActive(true);
    }


    /// <summary>
    /// Runs via Invoke from Select_tab. It syncs highlight, index, controller pointer and focus to
    /// the equipped weapon, then redraws the details through the single-argument Equip_weapon.
    /// </summary>
    protected void Select_current_equipment()
    {
        string current_weapon = BattleStaticData.selectedWeapon;
        highlighted_weapon = current_weapon;

        current_weapon_idx = GetCurrentWeaponIdx(current_weapon);
        weaponPointer.current_select_idx = current_weapon_idx;
        for (int i = 0; i < weapon_set_buttons.Length; i++)
        {
            if (weapon_set_buttons[i].weapon_code.Equals(current_weapon))
            {
                weapon_set_buttons[i].GetComponent<Selectable>().Select();
            }
        }
        Equip_weapon(current_weapon);
    }

    /// <summary>
    /// Linear search by weapon code; -1 means no button has it.
    /// </summary>
    public int GetCurrentWeaponIdx(string weaponName)
    {
        for (int i = 0; i < weapon_set_buttons.Length; i++)
        {
            if (weapon_set_buttons[i].weapon_code.Equals(weaponName))
            {
                return i;

            }
        }

        return -1;
    }

    /// <summary>
    /// Sets the selected map's current level to idx, capped at its opened level. There is no lower
    /// bound here, unlike the step methods.
    /// </summary>
    public void Set_security_level(int idx)
    {
        string selected_map = Infinity_mode_data_manager.Instance.selected_map;

        int opened_level = Infinity_mode_data_manager.Instance.Get_selecte_map_opened_security_level();

        if (idx > opened_level)
        {
            Infinity_mode_data_manager.Instance.Set_selecte_map_current_security_level(opened_level);
        }
        else
        {
            Infinity_mode_data_manager.Instance.Set_selecte_map_current_security_level(idx);
        }

        Security_ui_manager.instance.Apply_security();

    }

    /// <summary>
    /// Arrow buttons' own cursor, kept apart from current_weapon_idx and starting at 0 regardless
    /// of the equipped weapon.
    /// </summary>
    private int weapon_selected_idx = 0;

    /// <summary>
    /// Wraps within indices 0 to 4, so five weapon buttons are assumed; 4 stepping right goes to 0.
    /// </summary>
    public void Right_arrow_button()
    {
        weapon_selected_idx++;
        if (weapon_selected_idx > 4)
        {
            weapon_selected_idx = 0;
        }
        weapon_set_buttons[weapon_selected_idx].GetComponent<Button>().Select();
    }

    /// <summary>
    /// Wraps the other way; 0 stepping left goes to 4.
    /// </summary>
    public void Left_arrow_button()
    {
        weapon_selected_idx--;
        if (weapon_selected_idx < 0)
        {
            weapon_selected_idx = 4;
        }
        weapon_set_buttons[weapon_selected_idx].GetComponent<Button>().Select();
    }

    /// <summary>
    /// Single-argument overload used by Select_current_equipment. The already-selected weapon skips
    /// every lock check and is shown as owned. For other weapons it applies the same three states
    /// as the two-argument overload, except that an unbought weapon shows "?" for every stat.
    /// </summary>
    public void Equip_weapon(string weapon_code)
    {
        C_Weapon_info_DT weapon = C_Weapon_info_DT.GetEntity(weapon_code);
        Content_lock weapon_lock = null;

        // The equipped weapon is trusted as owned here, and weapon is read without a null check.
        if (BattleStaticData.selectedWeapon.Equals(weapon_code))
        {
            weapon_lock_description.SetActive(false);
            buy_weapon_button.gameObject.SetActive(false);

            if (!confirm_button.activeSelf)
            {
                confirm_button.SetActive(true);
            }
            coin_image.SetActive(false);

            weapon_image.color = new Color(weapon_image.color.r, weapon_image.color.g, weapon_image.color.b, 1);
            weapon_text.text = Get_localized_texts("Weapon_name_DT", weapon.F_name);
            weapon_description_text.text = Get_localized_texts("Weapon_info_DT", weapon.F_name);

            highlighted_weapon = weapon.F_name;
            weapon_image.sprite = weapon.F_i_image;
            weapon_stat_texts[0].text = weapon.F_s_attack_damage;
            weapon_stat_texts[1].text = weapon.F_s_attack_speed;
            weapon_stat_texts[2].text = weapon.F_s_battery_capacity;
            weapon_stat_texts[3].text = weapon.F_s_charge_speed;
        }
        else
        {
            for (int i = 0; i < weapon_locks.Length; i++)
            {
                if (weapon_locks[i].content_name.Equals(weapon_code))
                {
                    weapon_lock = weapon_locks[i];
                }
            }

            if (weapon != null)
            {
                highlighted_weapon = weapon.F_name;
                weapon_image.sprite = weapon.F_i_image;
            }

            weapon_image.color = new Color(weapon_image.color.r, weapon_image.color.g, weapon_image.color.b, 1);

            if (weapon == null || !ES3.KeyExists(weapon_code) || (weapon_lock != null && weapon_lock.is_content_lock == true))
            {
                weapon_image.color = new Color(weapon_image.color.r, weapon_image.color.g, weapon_image.color.b, 0);
                weapon_lock_description.SetActive(true);
                weapon_text.text = "???";
                weapon_description_text.text = Infinity_mode_data_manager.Instance.Get_localized_text("System_text_DT", "Released_official");
                weapon_stat_texts[0].text = weapon != null ? weapon.F_s_attack_damage : "?";
                weapon_stat_texts[1].text = weapon != null ? weapon.F_s_attack_speed : "?";
                weapon_stat_texts[2].text = weapon != null ? weapon.F_s_battery_capacity : "?";
                weapon_stat_texts[3].text = weapon != null ? weapon.F_s_charge_speed : "?";
                confirm_button.SetActive(false);
                buy_weapon_button.gameObject.SetActive(false);
            }
            else
            {
                if (!BattleStaticData.weapon_opened[weapon_code])
                {
                    weapon_lock_description.SetActive(true);
                    weapon_text.text = "???";
                    weapon_description_text.text = "";
                    for (int i = 0; i < weapon_stat_texts.Length; i++)
                    {
                        weapon_stat_texts[i].text = "?";
                    }
                    if (confirm_button.activeSelf)
                    {
                        confirm_button.SetActive(false);
                    }
                    buy_weapon_button.gameObject.SetActive(true);
                    coin_image.SetActive(true);

                    TextMeshProUGUI check_coin = buy_weapon_button.GetComponentInChildren<TextMeshProUGUI>();
                    string buyText = weapon.F_i_weapon_price.ToString();
                    if (Infinity_mode_data_manager.Instance.current_coin < weapon.F_i_weapon_price)
                    {
                        buyText = string.Format("<color=red>{0}</color>", buyText);
                    }
                    check_coin.text = buyText.ToString();
                }
                else
                {
                    weapon_lock_description.SetActive(false);
                    buy_weapon_button.gameObject.SetActive(false);

                    if (!confirm_button.activeSelf)
                    {
                        confirm_button.SetActive(true);
                    }
                    coin_image.SetActive(false);

                    // As in the other overload, showing an owned weapon also makes it the selected
                    // one.
                    BattleStaticData.selectedWeapon = weapon.F_name;

                    for (int i = 0; i < weapon_set_buttons.Length; i++)
                    {
                        if (weapon_set_buttons[i].weapon_code.Equals(weapon_code))
                        {
                            weapon_set_buttons[i].GetComponent<Selectable>().Select();
                            current_weapon_idx = i;
                            break;
                        }
                    }
                    Select_weapon_marking();

                    weapon_text.text = Get_localized_texts("Weapon_name_DT", weapon.F_name);
                    weapon_description_text.text = Get_localized_texts("Weapon_info_DT", weapon.F_name);
                    weapon_stat_texts[0].text = weapon.F_s_attack_damage;
                    weapon_stat_texts[1].text = weapon.F_s_attack_speed;
                    weapon_stat_texts[2].text = weapon.F_s_battery_capacity;
                    weapon_stat_texts[3].text = weapon.F_s_charge_speed;
                }

            }
        }
    }

    /// <summary>
    /// Preview used while browsing. It applies the same three display states as
    /// Equip_weapon(string), but never writes BattleStaticData.selectedWeapon and never moves UI
    /// focus; only the selected mark follows the highlighted weapon.
    /// </summary>
    public void HighlightWeapon(string weapon_code)
    {
        C_Weapon_info_DT weapon = C_Weapon_info_DT.GetEntity(weapon_code);
        Content_lock weapon_lock = null;

        if (BattleStaticData.selectedWeapon.Equals(weapon_code))
        {
            weapon_lock_description.SetActive(false);
            buy_weapon_button.gameObject.SetActive(false);

            if (!confirm_button.activeSelf)
            {
                confirm_button.SetActive(true);
            }
            coin_image.SetActive(false);

            weapon_image.color = new Color(weapon_image.color.r, weapon_image.color.g, weapon_image.color.b, 1);
            weapon_text.text = Get_localized_texts("Weapon_name_DT", weapon.F_name);
            weapon_description_text.text = Get_localized_texts("Weapon_info_DT", weapon.F_name);

            highlighted_weapon = weapon.F_name;
            weapon_image.sprite = weapon.F_i_image;

            // Marking uses GetCurrentWeaponIdx, so the weapon code must match a button for the
            // mark to be valid.
            current_weapon_idx = GetCurrentWeaponIdx(weapon_code);
            Select_weapon_marking();

            weapon_stat_texts[0].text = weapon.F_s_attack_damage;
            weapon_stat_texts[1].text = weapon.F_s_attack_speed;
            weapon_stat_texts[2].text = weapon.F_s_battery_capacity;
            weapon_stat_texts[3].text = weapon.F_s_charge_speed;
        }
        else
        {
            for (int i = 0; i < weapon_locks.Length; i++)
            {
                if (weapon_locks[i].content_name.Equals(weapon_code))
                {
                    weapon_lock = weapon_locks[i];
                }
            }

            if (weapon != null)
            {
                highlighted_weapon = weapon.F_name;
                weapon_image.sprite = weapon.F_i_image;
            }

            weapon_image.color = new Color(weapon_image.color.r, weapon_image.color.g, weapon_image.color.b, 1);

            if (weapon == null || !ES3.KeyExists(weapon_code) || (weapon_lock != null && weapon_lock.is_content_lock == true))
            {
                weapon_image.color = new Color(weapon_image.color.r, weapon_image.color.g, weapon_image.color.b, 0);
                weapon_lock_description.SetActive(true);
                weapon_text.text = "???";
                weapon_description_text.text = Infinity_mode_data_manager.Instance.Get_localized_text("System_text_DT", "Released_official");
                weapon_stat_texts[0].text = weapon != null ? weapon.F_s_attack_damage : "?";
                weapon_stat_texts[1].text = weapon != null ? weapon.F_s_attack_speed : "?";
                weapon_stat_texts[2].text = weapon != null ? weapon.F_s_battery_capacity : "?";
                weapon_stat_texts[3].text = weapon != null ? weapon.F_s_charge_speed : "?";
                confirm_button.SetActive(false);
                buy_weapon_button.gameObject.SetActive(false);
            }
            else
            {
                if (!BattleStaticData.weapon_opened[weapon_code])
                {
                    weapon_lock_description.SetActive(true);
                    weapon_text.text = "???";
                    weapon_description_text.text = "";
                    for (int i = 0; i < weapon_stat_texts.Length; i++)
                    {
                        weapon_stat_texts[i].text = "?";
                    }
                    if (confirm_button.activeSelf)
                    {
                        confirm_button.SetActive(false);
                    }
                    buy_weapon_button.gameObject.SetActive(true);
                    coin_image.SetActive(true);

                    TextMeshProUGUI check_coin = buy_weapon_button.GetComponentInChildren<TextMeshProUGUI>();
                    string buyText = weapon.F_i_weapon_price.ToString();
                    if (Infinity_mode_data_manager.Instance.current_coin < weapon.F_i_weapon_price)
                    {
                        buyText = string.Format("<color=red>{0}</color>", buyText);
                    }
                    check_coin.text = buyText.ToString();
                }
                else
                {
                    weapon_lock_description.SetActive(false);
                    buy_weapon_button.gameObject.SetActive(false);

                    if (!confirm_button.activeSelf)
                    {
                        confirm_button.SetActive(true);
                    }
                    coin_image.SetActive(false);

                    current_weapon_idx = GetCurrentWeaponIdx(weapon_code);
                    Select_weapon_marking();

                    weapon_text.text = Get_localized_texts("Weapon_name_DT", weapon.F_name);
                    weapon_description_text.text = Get_localized_texts("Weapon_info_DT", weapon.F_name);
                    weapon_stat_texts[0].text = weapon.F_s_attack_damage;
                    weapon_stat_texts[1].text = weapon.F_s_attack_speed;
                    weapon_stat_texts[2].text = weapon.F_s_battery_capacity;
                    weapon_stat_texts[3].text = weapon.F_s_charge_speed;
                }

            }
        }
    }
    /// <summary>
    /// Another version of the detail display, with these differences: an unavailable weapon still
    /// shows the confirm button while hiding the coin image. Full opacity is restored only for
    /// owned weapons. Marking uses whatever current_weapon_idx already holds.
    /// </summary>
    protected void Set_weapon_info(string weapon)
    {
        C_Weapon_info_DT weapon_data = C_Weapon_info_DT.GetEntity(weapon);
        Content_lock weapon_lock = null;

        weapon_lock_description.SetActive(false);

        for (int i = 0; i < weapon_locks.Length; i++)
        {
            if (weapon_locks[i].content_name.Equals(weapon))
            {
                weapon_lock = weapon_locks[i];
            }
        }

        if (weapon_data != null)
        {
            highlighted_weapon = weapon_data.F_name;
            weapon_image.sprite = weapon_data.F_i_image;
        }

        if (weapon_data == null || !ES3.KeyExists(weapon) || (weapon_lock != null && weapon_lock.is_content_lock == true))
        {
            weapon_image.color = new Color(weapon_image.color.r, weapon_image.color.g, weapon_image.color.b, 0);
            weapon_lock_description.SetActive(true);
            weapon_text.text = "???";
            weapon_description_text.text = Infinity_mode_data_manager.Instance.Get_localized_text("System_text_DT", "Released_official");
            weapon_stat_texts[0].text = weapon_data != null ? weapon_data.F_s_attack_damage : "?";
            weapon_stat_texts[1].text = weapon_data != null ? weapon_data.F_s_attack_speed : "?";
            weapon_stat_texts[2].text = weapon_data != null ? weapon_data.F_s_battery_capacity : "?";
            weapon_stat_texts[3].text = weapon_data != null ? weapon_data.F_s_charge_speed : "?";
            if (!confirm_button.activeSelf)
            {
                confirm_button.SetActive(true);
            }
            buy_weapon_button.gameObject.SetActive(false);
            coin_image.SetActive(false);
        }
        else
        {
            if (!BattleStaticData.weapon_opened[weapon])
            {
                weapon_lock_description.SetActive(true);
                weapon_text.text = "???";
                weapon_description_text.text = "";
                weapon_stat_texts[0].text = weapon_data.F_s_attack_damage;
                weapon_stat_texts[1].text = weapon_data.F_s_attack_speed;
                weapon_stat_texts[2].text = weapon_data.F_s_battery_capacity;
                weapon_stat_texts[3].text = weapon_data.F_s_charge_speed;
                if (confirm_button.activeSelf)
                {
                    confirm_button.SetActive(false);
                }
                buy_weapon_button.gameObject.SetActive(true);
                coin_image.SetActive(true);

                TextMeshProUGUI check_coin = buy_weapon_button.GetComponentInChildren<TextMeshProUGUI>();
                string buyText = weapon_data.F_i_weapon_price.ToString();
                if (Infinity_mode_data_manager.Instance.current_coin < weapon_data.F_i_weapon_price)
                {
                    buyText = string.Format("<color=red>{0}</color>", buyText);
                }
                check_coin.text = buyText.ToString();
            }
            else
            {
                weapon_lock_description.SetActive(false);
                buy_weapon_button.gameObject.SetActive(false);

                if (!confirm_button.activeSelf)
                {
                    confirm_button.SetActive(true);
                }
                coin_image.SetActive(false);

                weapon_image.color = new Color(weapon_image.color.r, weapon_image.color.g, weapon_image.color.b, 1);

                Select_weapon_marking();

                weapon_text.text = Get_localized_texts("Weapon_name_DT", weapon_data.F_name);
                weapon_description_text.text = Get_localized_texts("Weapon_info_DT", weapon_data.F_name);
                weapon_stat_texts[0].text = weapon_data.F_s_attack_damage;
                weapon_stat_texts[1].text = weapon_data.F_s_attack_speed;
                weapon_stat_texts[2].text = weapon_data.F_s_battery_capacity;
                weapon_stat_texts[3].text = weapon_data.F_s_charge_speed;
            }

        }
    }

    /// <summary>
    /// Expects lowercase keys ("parasol", "spark", "lormevan"); any other string changes nothing.
    /// The third button's selected flag follows is_open_lormevan, but its selected image is shown
    /// either way.
    /// </summary>
    public void Select_map_button_image(string map)
    {
        if (map == "parasol")
        {
            map_select_buttons[0].is_selected = true;
            map_select_buttons[1].is_selected = false;
            map_select_buttons[2].is_selected = false;

            parasol_selected_image.SetActive(true);
            spark_selected_image.SetActive(false);
            lormevan_selected_image.SetActive(false);
        }
        else if(map == "spark")
        {
            map_select_buttons[0].is_selected = false;
            map_select_buttons[1].is_selected = true;
            map_select_buttons[2].is_selected = false;

            parasol_selected_image.SetActive(false);
            spark_selected_image.SetActive(true);
            lormevan_selected_image.SetActive(false);
        }
        else if(map == "lormevan")
        {
            map_select_buttons[0].is_selected = false;
            map_select_buttons[1].is_selected = false;
            if (is_open_lormevan)
            {
                map_select_buttons[2].is_selected = true;
            }
            else
            {
                map_select_buttons[2].is_selected = false;
            }

            parasol_selected_image.SetActive(false);
            spark_selected_image.SetActive(false);
            lormevan_selected_image.SetActive(true);
        }
    }

    /// <summary>
    /// Hides the "Selected_mark" sibling of the given image by finding it under the image's parent.
    /// </summary>
    public void Deselect_map_button_image(Image image)
    {
        image.transform.parent.transform.Find("Selected_mark").GetComponent<Image>().enabled = false;
    }

    /// <summary>
    /// Re-fires unlock achievements from saved progress each time Start runs, so progress saved
    /// while offline is reported once the player is logged in. It also back-fills first-clear flags
    /// for security levels below each map's opened level.
    /// </summary>
    public void Check_all_combat_achievement()
    {
        if (!MMPersistentSingleton<Steam_complete_manager>.Instance.Is_steam_logined())
        {
            return;
        }

        MMPersistentSingleton<Steam_complete_manager>.Instance.TriggerAchievements("Hello_world");
        if (ES3.Load<bool>("Dual Sword") == true)
        {
            MMPersistentSingleton<Steam_complete_manager>.Instance.TriggerAchievements("Windswept_Abyss");
        }
        if (ES3.Load<bool>("Rocket") == true)
        {
            MMPersistentSingleton<Steam_complete_manager>.Instance.TriggerAchievements("Anti_vaccine");
        }
        if (ES3.Load<bool>("Laser") == true)
        {
            MMPersistentSingleton<Steam_complete_manager>.Instance.TriggerAchievements("amplified light");
        }
        // Any saved quest state other than Active counts as reaching this milestone.
        if(ES3.Load<QuestState>("Open_soul_code") != QuestState.Active)
        {
            MMPersistentSingleton<Steam_complete_manager>.Instance.TriggerAchievements("The_soulful_code_of_legend");
        }

        // AND-folds every slot flag; checkingSlot stays true only if all flags are true.
        List<bool> slotStatus = ES3.Load<List<bool>>("Equiped_soul_code_slots");
        bool checkingSlot = true;
        for (int i = 0; i < slotStatus.Count; i++)
        {
            checkingSlot = checkingSlot && slotStatus[i];
        }
        if (slotStatus.Count == 0 && checkingSlot == true)
        {
            MMPersistentSingleton<Steam_complete_manager>.Instance.TriggerAchievements("No_place");
        }

        Infinite_upgrade_manager.instance.Check_all_upgrade_achievement();

        // Lormevan's opened level is loaded but only Parasol and Spark drive the loops and
        // thresholds below.
        int parasol_security_cur = ES3.Load<int>("Parasol_opened_security_level");
        int spark_security_cur = ES3.Load<int>("Spark_opened_security_level");
        int lormevan_security_cur = ES3.Load<int>("Lormevan_opened_security_level");
        
        // Levels strictly below the opened one are marked cleared; for example opened 4 sets the
        // level 1, 2 and 3 flags true.
        for(int i = 1; i < parasol_security_cur; i++)
        {
            string securityCheck = string.Format("Parasol_security_level_{0}_first_clear", i.ToString());
            if(ES3.Load<bool>(securityCheck) == false)
            {
                ES3.Save(securityCheck, true);
            }
        }

        for (int i = 1; i < spark_security_cur; i++)
        {
            string securityCheck = string.Format("Spark_security_level_{0}_first_clear", i.ToString());
            if (ES3.Load<bool>(securityCheck) == false)
            {
                ES3.Save(securityCheck, true);
            }
        }

        // Thresholds at opened levels above 1, 2, 3, 6, 9 and 12 each fire one achievement; opened
        // 7, for example, fires the first four.
        if (parasol_security_cur > 1)
        {
            MMPersistentSingleton<Steam_complete_manager>.Instance.TriggerAchievements("rabbit_keeper");

            if(parasol_security_cur > 2)
            {
                MMPersistentSingleton<Steam_complete_manager>.Instance.TriggerAchievements("Sword_confiscation");
            }
            if(parasol_security_cur > 3)
            {
                MMPersistentSingleton<Steam_complete_manager>.Instance.TriggerAchievements("Squishy");
            }
            if (parasol_security_cur > 6)
            {
                MMPersistentSingleton<Steam_complete_manager>.Instance.TriggerAchievements("Secret_01");
            }
            if (parasol_security_cur > 9)
            {
                MMPersistentSingleton<Steam_complete_manager>.Instance.TriggerAchievements("Lab_Free_Pass");
            }
            if (parasol_security_cur > 12)
            {
                MMPersistentSingleton<Steam_complete_manager>.Instance.TriggerAchievements("lab_with_no_secrets");
            }
        }

        // Spark uses the same thresholds as Parasol, each firing its own achievement.
        if(spark_security_cur > 1)
        {
            MMPersistentSingleton<Steam_complete_manager>.Instance.TriggerAchievements("bomb_disposal_squad");

            if (spark_security_cur > 2)
            {
                MMPersistentSingleton<Steam_complete_manager>.Instance.TriggerAchievements("gun_control");
            }
            if (spark_security_cur > 3)
            {
                MMPersistentSingleton<Steam_complete_manager>.Instance.TriggerAchievements("Open_your_fist");
            }
            if (spark_security_cur > 6)
            {
                MMPersistentSingleton<Steam_complete_manager>.Instance.TriggerAchievements("industrial_spy");
            }
            if (spark_security_cur > 9)
            {
                MMPersistentSingleton<Steam_complete_manager>.Instance.TriggerAchievements("Factory_Free_Pass");
            }
            if (spark_security_cur > 12)
            {
                MMPersistentSingleton<Steam_complete_manager>.Instance.TriggerAchievements("Factory_paralysis");
            }
        }
    }
}
