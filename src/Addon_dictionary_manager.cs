/*
 * Runs a catalogue screen of addons, weapon upgrades and relics, built from static data tables and
 * saved unlock flags. Awake sorts table entries into per-category code lists by their
 * three-character prefix. A Start coroutine waits for Infinity_mode_data_manager, then binds the
 * relic buttons and loads unlock flags into ulti_unlock_check_dic, which the addon and weapon
 * icon, description-panel and duo lookups read. On_detail_panel picks a category, Set_detail_panel
 * rebinds the grid buttons to that category's codes, and each page method invokes a preset button
 * so the description area fills at once. Opening waits for any dialogue to end and may pause the
 * game, while Controller_input_co polls close and Tab input until Whole_panel is hidden.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;
using MoreMountains.TopDownEngine;
using MoreMountains.Tools;
using PixelCrushers.DialogueSystem;
using System;

/// <summary>
/// Receives Setting_event only between OnEnable and OnDisable, because registration happens there
/// rather than in Awake.
/// </summary>
public class Addon_dictionary_manager : MMMonoBehaviour, MMEventListener<Setting_event>
{
    /// <summary>
    /// Assigned in Awake, so if more than one instance exists it holds whichever one awoke last.
    /// </summary>
    public static Addon_dictionary_manager instance;

    /// <summary>
    /// Category tab buttons. The "selected" marker loops start at index 1, so element 0 never has
    /// its marker toggled, and indices 1 to 3 line up with pointed_page_idx for addon pages. For
    /// weapon_buttons, indices 1 to 4 line up with the weapon pages.
    /// </summary>
    public List<Button> addon_buttons = new ();
    public List<Button> weapon_buttons = new();
    public List<Button> ooparts_buttons = new();

    /// <summary>
    /// Set by On_detail_panel. Controller_input_co reads it to pick the Tab page range: 1 to 3 for
    /// Add_on, 1 to 4 for Weapon, and no paging for Ooparts.
    /// </summary>
    public Dictionary_panel_type panel_type;

    public GameObject Whole_panel;
    /// <summary>
    /// Shown in place of the real art for locked codes ending in '5', for locked duo results, and
    /// for relics with a null code or a locked state.
    /// </summary>
    public Sprite question_sprite;

    Pause_during_conversation_custom pause;

    /// <summary>
    /// Gets a category art sprite for addon categories. It is hidden for weapon and ooparts views
    /// by On_panel_buttons and Set_detail_panel.
    /// </summary>
    public Image hacker_image;
    public Sprite critical_sprite;
    public Sprite drone_sprite;
    public Sprite bolt_sprite;
    public Sprite ice_sprite;
    public Sprite virus_sprite;
    public Sprite bomb_sprite;

    /// <summary>
    /// Receives the category icon in On_detail_panel for addon and weapon categories. The ooparts
    /// case leaves it unchanged.
    /// </summary>
    public Image icon_cover_image;
    public Sprite critical_icon_sprite;
    public Sprite drone_icon_sprite;
    public Sprite bolt_icon_sprite;
    public Sprite ice_icon_sprite;
    public Sprite virus_icon_sprite;
    public Sprite bomb_icon_sprite;
    public Sprite gun_sprite;
    public Sprite whirlwind_sprite;
    public Sprite rocket_sprite;
    public Sprite laser_sprite;
    public Sprite hammer_sprite;

    /// <summary>
    /// Column key for every Get&lt;string&gt;(local) table read in this class. Start falls back to
    /// "English" when the id lookup returns null.
    /// </summary>
    public string local;

    /// <summary>
    /// main_panel is the category chooser and detail_panel is the per-category view. Open_dic and
    /// On_main_panel both switch back to the chooser.
    /// </summary>
    public GameObject main_panel;
    public GameObject detail_panel;

    public GameObject core_1_panel;
    public GameObject core_2_panel;
    public GameObject core_support_panel;
    public GameObject core_weapon_3_panel;
    public GameObject weapon_support_panel;
    public GameObject Ooparts_panel;

    public GameObject toolTipBox;
    public RectTransform toolTipBoxRectTransform;
    public TextMeshProUGUI toolTipTitleText;
    public TextMeshProUGUI toolTipContentText;

    public Image description_main_image;
    public TextMeshProUGUI des_main_name;
    public TextMeshProUGUI des_main_des;
    public Image description_relic_main_image;
    public TextMeshProUGUI des_relic_main_name;
    public TextMeshProUGUI des_relic_main_des;

    /// <summary>
    /// synergy_panel and cover_image are toggled together. Set_duo shows the panel and hides the
    /// cover, Off_duo_panel hides the panel and shows the cover, and Off_sub_panel hides both.
    /// </summary>
    public GameObject synergy_panel;
    public GameObject cover_image;
    public GameObject synergy_panel_1;
    public TextMeshProUGUI synergy_panel_1_text;
    public GameObject synergy_panel_2;
    public TextMeshProUGUI synergy_panel_2_text;

    /// <summary>
    /// Filled once in Awake by Get_total_addons_from_database, one list per prefix, in table
    /// iteration order. Set_detail_panel maps list index j onto detail_images[j] and
    /// detail_buttons[j].
    /// </summary>
    public List<string> addon_critical_total_id_list = new();
    public List<string> addon_bolt_total_id_list = new();
    public List<string> addon_ice_total_id_list = new();
    public List<string> addon_poison_total_id_list = new();
    public List<string> addon_remoteBomb_total_id_list = new ();
    public List<string> addon_drone_total_id_list = new();
    public List<string> addon_duo_total_id_list = new();

    /// <summary>
    /// Filled in Awake by Get_total_weapon_list in table order, one list per weapon prefix. Their
    /// entries are bound to weapon_detail_buttons by index.
    /// </summary>
    public List<string> Total_list_weapon_gun = new();
    public List<string> Total_list_weapon_whirlwind = new();
    public List<string> Total_list_weapon_howitzer = new();
    public List<string> Total_list_weapon_laser = new();
    public List<string> Total_list_weapon_hammer = new();
    public List<string> Total_list_weapon_sword = new();

    /// <summary>
    /// Relic display names in table order. They are filled in the same pass that writes relic codes
    /// into oparts_button_scripts.
    /// </summary>
    public List<string> Total_relic_list = new();

    /// <summary>
    /// One-based page position for Tab navigation. Each On_detail_panel case resets it to 1, and
    /// the input loop forces it to 0 in the Ooparts view.
    /// </summary>
    protected int pointed_page_idx;
    public TextMeshProUGUI ooparts_sub_ugui;
    /// <summary>
    /// Element i receives the i-th C_Relic_DT entry's F_name in Get_total_relic_list, and pairs
    /// with relic_detail_buttons[i] and relic_highlights[i] in Set_detail_relic_panel. The list
    /// must therefore hold at least as many scripts as the relic table has entries.
    /// </summary>
    public List<Dictionary_ooparts_button> oparts_button_scripts = new();

    /// <summary>
    /// The three highlight lists are filled in Start from each button's "highlight" child, so
    /// highlights[k] always belongs to detail_buttons[k]. The same pairing holds for the weapon and
    /// relic lists.
    /// </summary>
    public List<Image> detail_images = new();
    public List<Button> detail_buttons = new();
    public List<GameObject> highlights = new();
    public List<Image> weapon_detail_images = new();
    public List<Button> weapon_detail_buttons = new();
    public List<GameObject> weapon_highlights = new();
    public List<Image> relic_detail_images = new ();
    public List<Button> relic_detail_buttons = new();
    public List<GameObject> relic_highlights = new();

    /// <summary>
    /// Hidden by Off_bolt when the "ABO" category opens, and shown by On_bolt for the other
    /// category cases that build a view.
    /// </summary>
    public List<Button> bolt_buttons = new List<Button>();
    public List<GameObject> bolt_arrow = new List<GameObject>();

    /// <summary>
    /// Each synergy slot uses three images and three tooltip icons: index 0 and 1 for the component
    /// addons and index 2 for the duo result. Set_duo_sprites indexes all three, so each list needs
    /// at least three entries.
    /// </summary>
    public List<Image> synergy_panel_1_icons = new();
    public List<NeedTooltipIcon> synergyPanel1Icons = new();
    public List<Image> synergy_panel_2_icons = new();
    public List<NeedTooltipIcon> synergyPanel2Icons = new();

    /// <summary>
    /// Save keys whose bool flags are loaded at startup. The entries must be distinct, because each
    /// is passed to Dictionary.Add. Every code ending in '5' that is shown, and every duo code used
    /// in Set_duo, must be listed here, or the dictionary indexer throws KeyNotFoundException.
    /// </summary>
    public List<string> ulti_codes_list = new List<string>();

    /// <summary>
    /// Filled once by Check_get_ulti_code, mapping each code to its saved unlock flag.
    /// </summary>
    public Dictionary<string, bool> ulti_unlock_check_dic = new();

    /// <summary>
    /// Ignores every setting change except Language. On a language change it re-reads the language
    /// id and hides the whole panel, so text fetched under the old id is not left on screen.
    /// Entries re-read their text with the new id the next time they are shown.
    /// </summary>
    public void OnMMEvent(Setting_event eventType)
    {
        if (eventType.EventType == Setting_type.Language)
        {
            local = Infinity_mode_data_manager.Get_langage_id(Settings_static_data.lang);

            Off_whole_dic();
        }
    }

    /// <summary>
    /// Only deactivates Whole_panel. Unlike Close_dictionary_panel_co, it does not touch
    /// unpause_ban, the pause-screen pointer or the pause state.
    /// </summary>
    public void Off_whole_dic()
    {
        Whole_panel.SetActive(false);
    }

    /// <summary>
    /// Shows the panel directly, without the dialogue wait and pause step of
    /// Open_dictionary_panel_co. Outside the lobby it also locks unpausing and starts the input
    /// loop.
    /// </summary>
    public void On_whole_dic()
    {
        Whole_panel.SetActive(true);

        // The scene name is compared exactly. Outside that scene, GameManager.Instance is cast
        // with "as", which yields null for any other manager type, so there it must be a
        // Roguelike_gameManager.
        bool is_lobby = SceneManager.GetActiveScene().name.Equals("Lobby_scene");

        if (!is_lobby)
        {
            Roguelike_gameManager dratavan = GameManager.Instance as Roguelike_gameManager;
            // Stays true while the catalogue is open outside the lobby. Close_dictionary_panel_co
            // sets it back to false.
            dratavan.unpause_ban = true;
            // Turned off while the catalogue is open and turned back on by
            // Close_dictionary_panel_co, so only one pointer controller reads input at a time.
            GUIManager.Instance.PauseScreen.GetComponent<Controller_UI_pointer>().enabled = false;
            StartCoroutine(Controller_input_co());
        }
    }

    void Update()
    {
    }

    /// <summary>
    /// Behaves the same as On_main_panel. It is called from OnEnable, so every enable starts on the
    /// category chooser.
    /// </summary>
    public void Open_dic()
    {
        main_panel.SetActive(true);
        detail_panel.SetActive(false);
    }

    private void OnEnable()
    {
        // Registration is paired with the unregister in OnDisable, so no events arrive while the
        // component is disabled.
        EventRegister.MMEventStartListening<Setting_event>(this);

        Open_dic();
    }

    private void OnDisable()
    {
        EventRegister.MMEventStopListening<Setting_event>(this);
    }

    /// <summary>
    /// Finds the language id and collects highlight children, then hands data-dependent setup to a
    /// coroutine, because the data manager may not exist yet.
    /// </summary>
    void Start()
    {
        local = Infinity_mode_data_manager.Get_langage_id(Settings_static_data.lang);

        if (local == null)
        {
            local = "English";
        }

        for (int i = 0; i < detail_buttons.Count; i++)
        {
            // Transform.Find returns null when no child is named "highlight", and reading
            // .gameObject then throws. Every detail button needs that child. Adding in loop order
            // keeps highlight indices aligned with button indices.
            GameObject highlight = detail_buttons[i].transform.Find("highlight").gameObject;
            highlights.Add(highlight);
        }

        for (int i = 0; i < weapon_detail_buttons.Count; i++)
        {
            GameObject highlight = weapon_detail_buttons[i].transform.Find("highlight").gameObject;
            weapon_highlights.Add(highlight);
        }

        for (int i = 0; i < relic_detail_buttons.Count; i++)
        {
            GameObject highlight = relic_detail_buttons[i].transform.Find("highlight").gameObject;
            relic_highlights.Add(highlight);
        }

        StartCoroutine(Set_dictionary_data());
    }

    /// <summary>
    /// Polls once per frame until Infinity_mode_data_manager.instance is set, then runs the relic
    /// and unlock setup exactly once per Start.
    /// </summary>
    IEnumerator Set_dictionary_data()
    {
        while (Infinity_mode_data_manager.instance == null)
        {
            yield return null;
        }

        // Check_get_ooparts runs on every relic script before Set_detail_relic_panel calls
        // Set_icon on them.
        for (int i = 0; i < oparts_button_scripts.Count; i++)
        {
            oparts_button_scripts[i].Check_get_ooparts();
        }

        Set_detail_relic_panel();
        // Runs last. Until it completes, ulti_unlock_check_dic is empty, and any icon or
        // description lookup for a code ending in '5' would throw.
        Check_get_ulti_code();
    }

    /// <summary>
    /// Hides every bolt button and arrow. On_bolt reverses this, and On_detail_panel chooses
    /// between them per category.
    /// </summary>
    public void Off_bolt()
    {
        for (int i = 0; i < bolt_buttons.Count; i++)
        {
            bolt_buttons[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < bolt_arrow.Count; i++)
        {
            bolt_arrow[i].gameObject.SetActive(false);
        }
    }

    public void On_bolt()
    {
        for (int i = 0; i < bolt_buttons.Count; i++)
        {
            bolt_buttons[i].gameObject.SetActive(true);
        }
        for (int i = 0; i < bolt_arrow.Count; i++)
        {
            bolt_arrow[i].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Hides the tooltip, every section panel and the relic sub-text, then shows main_panel. The
    /// active state of detail_panel is left as it is.
    /// </summary>
    public void Back_to_main()
    {
        toolTipBox.SetActive(false);
        core_1_panel.SetActive(false);
        core_2_panel.SetActive(false);
        core_support_panel.SetActive(false);
        core_weapon_3_panel.SetActive(false);
        weapon_support_panel.SetActive(false);
        Ooparts_panel.SetActive(false);
        ooparts_sub_ugui.gameObject.SetActive(false);
        main_panel.SetActive(true);
    }

    //핵심 1
    public void On_core_1_panel()
    {
        // Addon page 1 uses the normal description frame, not the relic frame.
        description_main_image.transform.parent.gameObject.SetActive(true);
        description_relic_main_image.transform.parent.gameObject.SetActive(false);

        // Marks tab 1 as selected and clears the markers on tabs 2 and up. Index 0 is skipped.
        for (int i = 1; i < addon_buttons.Count; i++)
        {
            if (i == 1)
            {
                addon_buttons[i].transform.Find("selected").gameObject.SetActive(true);
            }
            else
            {
                addon_buttons[i].transform.Find("selected").gameObject.SetActive(false);
            }
        }

        core_2_panel.SetActive(false);
        core_weapon_3_panel.SetActive(false);
        core_support_panel.SetActive(false);
        Ooparts_panel.SetActive(false);
        main_panel.SetActive(false);
        weapon_support_panel.SetActive(false);

        // Runs the listener that Set_detail_panel bound to slot 0, which sets the highlight,
        // description and duo area for the first entry. Set_detail_panel must already have run for
        // the current category. With no listener bound, the invoke does nothing.
        detail_buttons[0].onClick.Invoke();

        ooparts_sub_ugui.gameObject.SetActive(false);

        core_1_panel.SetActive(true);
    }

    /// <summary>
    /// Weapon page 1 reuses core_1_panel as its container, but marks weapon tabs and invokes
    /// weapon_detail_buttons[0] instead of the addon slot.
    /// </summary>
    public void On_weapon_1_panel()
    {
        description_main_image.transform.parent.gameObject.SetActive(true);
        description_relic_main_image.transform.parent.gameObject.SetActive(false);

        for (int i = 1; i < weapon_buttons.Count; i++)
        {
            if (i == 1)
            {
                weapon_buttons[i].transform.Find("selected").gameObject.SetActive(true);
            }
            else
            {
                weapon_buttons[i].transform.Find("selected").gameObject.SetActive(false);
            }
        }

        core_2_panel.SetActive(false);
        core_weapon_3_panel.SetActive(false);
        core_support_panel.SetActive(false);
        Ooparts_panel.SetActive(false);
        main_panel.SetActive(false);
        weapon_support_panel.SetActive(false);

        weapon_detail_buttons[0].onClick.Invoke();

        ooparts_sub_ugui.gameObject.SetActive(false);

        core_1_panel.SetActive(true);
    }

    /// <summary>
    /// Addon page 2 invokes detail_buttons[9], so detail_buttons needs at least ten entries.
    /// </summary>
    public void On_core_2_panel()
    {
        description_main_image.transform.parent.gameObject.SetActive(true);
        description_relic_main_image.transform.parent.gameObject.SetActive(false);

        for (int i = 1; i < addon_buttons.Count; i++)
        {
            if (i == 2)
            {
                addon_buttons[i].transform.Find("selected").gameObject.SetActive(true);
            }
            else
            {
                addon_buttons[i].transform.Find("selected").gameObject.SetActive(false);
            }
        }

        core_1_panel.SetActive(false);
        core_weapon_3_panel.SetActive(false);
        core_support_panel.SetActive(false);
        Ooparts_panel.SetActive(false);
        main_panel.SetActive(false);
        weapon_support_panel.SetActive(false);

        detail_buttons[9].onClick.Invoke();

        ooparts_sub_ugui.gameObject.SetActive(false);

        core_2_panel.SetActive(true);
    }

    /// <summary>
    /// Weapon page 2 reuses core_2_panel and presets weapon_detail_buttons[9].
    /// </summary>
    public void On_weapon_2_panel()
    {
        description_main_image.transform.parent.gameObject.SetActive(true);
        description_relic_main_image.transform.parent.gameObject.SetActive(false);

        for (int i = 1; i < weapon_buttons.Count; i++)
        {
            if (i == 2)
            {
                weapon_buttons[i].transform.Find("selected").gameObject.SetActive(true);
            }
            else
            {
                weapon_buttons[i].transform.Find("selected").gameObject.SetActive(false);
            }
        }

        core_1_panel.SetActive(false);
        core_weapon_3_panel.SetActive(false);
        core_support_panel.SetActive(false);
        Ooparts_panel.SetActive(false);
        main_panel.SetActive(false);
        weapon_support_panel.SetActive(false);

        weapon_detail_buttons[9].onClick.Invoke();

        ooparts_sub_ugui.gameObject.SetActive(false);

        core_2_panel.SetActive(true);
    }

    /// <summary>
    /// Addon page 3 presets detail_buttons[24], so at least 25 detail buttons are required.
    /// </summary>
    public void On_addon_support_panel()
    {
        description_main_image.transform.parent.gameObject.SetActive(true);
        description_relic_main_image.transform.parent.gameObject.SetActive(false);

        for (int i = 1; i < addon_buttons.Count; i++)
        {
            if (i == 3)
            {
                addon_buttons[i].transform.Find("selected").gameObject.SetActive(true);
            }
            else
            {
                addon_buttons[i].transform.Find("selected").gameObject.SetActive(false);
            }
        }

        core_1_panel.SetActive(false);
        core_2_panel.SetActive(false);
        core_weapon_3_panel.SetActive(false);
        Ooparts_panel.SetActive(false);
        main_panel.SetActive(false);
        weapon_support_panel.SetActive(false);

        detail_buttons[24].onClick.Invoke();

        ooparts_sub_ugui.gameObject.SetActive(false);
        // Runs after the invoke, so it overrides whatever Set_duo in the slot listener just
        // showed. This page always ends with the synergy area covered.
        Off_duo_panel();

        core_support_panel.SetActive(true);
    }

    /// <summary>
    /// Weapon page 3 uses its own container and presets weapon_detail_buttons[18].
    /// </summary>
    public void On_core_weapon_3_panel()
    {
        description_main_image.transform.parent.gameObject.SetActive(true);
        description_relic_main_image.transform.parent.gameObject.SetActive(false);

        for (int i = 1; i < weapon_buttons.Count; i++)
        {
            if (i == 3)
            {
                weapon_buttons[i].transform.Find("selected").gameObject.SetActive(true);
            }
            else
            {
                weapon_buttons[i].transform.Find("selected").gameObject.SetActive(false);
            }
        }

        core_1_panel.SetActive(false);
        core_2_panel.SetActive(false);
        core_support_panel.SetActive(false);
        Ooparts_panel.SetActive(false);
        main_panel.SetActive(false);
        weapon_support_panel.SetActive(false);

        weapon_detail_buttons[18].onClick.Invoke();

        ooparts_sub_ugui.gameObject.SetActive(false);

        core_weapon_3_panel.SetActive(true);
    }

    /// <summary>
    /// Weapon page 4 presets weapon_detail_buttons[27], so at least 28 weapon detail buttons are
    /// needed.
    /// </summary>
    public void On_weapon_support_panel()
    {
        description_main_image.transform.parent.gameObject.SetActive(true);
        description_relic_main_image.transform.parent.gameObject.SetActive(false);

        for (int i = 1; i < weapon_buttons.Count; i++)
        {
            if (i == 4)
            {
                weapon_buttons[i].transform.Find("selected").gameObject.SetActive(true);
            }
            else
            {
                weapon_buttons[i].transform.Find("selected").gameObject.SetActive(false);
            }
        }

        core_1_panel.SetActive(false);
        core_2_panel.SetActive(false);
        core_weapon_3_panel.SetActive(false);
        core_support_panel.SetActive(false);
        Ooparts_panel.SetActive(false);
        main_panel.SetActive(false);
        weapon_detail_buttons[27].onClick.Invoke();

        ooparts_sub_ugui.gameObject.SetActive(false);

        weapon_support_panel.SetActive(true);
    }

    /// <summary>
    /// Swaps to the relic description frame and shows the relic grid and sub-text in place of the
    /// addon and weapon pages.
    /// </summary>
    public void On_ooparts_panel()
    {
        description_main_image.transform.parent.gameObject.SetActive(false);
        description_relic_main_image.transform.parent.gameObject.SetActive(true);

        core_1_panel.SetActive(false);
        core_2_panel.SetActive(false);
        core_support_panel.SetActive(false);
        core_weapon_3_panel.SetActive(false);
        weapon_support_panel.SetActive(false);

        Ooparts_panel.SetActive(true);
        main_panel.SetActive(false);

        ooparts_sub_ugui.gameObject.SetActive(true);

        // Selects the first relic through its bound listener, which already calls Off_sub_panel.
        // The explicit call afterwards leaves the synergy area and cover hidden either way.
        relic_detail_buttons[0].onClick.Invoke();
        Off_sub_panel();
    }

    /// <summary>
    /// Builds all code lists before any Start runs, so the relic codes written into
    /// oparts_button_scripts exist when Set_dictionary_data reads them.
    /// </summary>
    void Awake()
    {
        instance = this;
        Get_total_addons_from_database();
        Get_total_weapon_list();
        Get_total_relic_list();
    }

    /// <summary>
    /// Returns at most the first length characters and clamps length to the text length. For
    /// example, ("ACR_014", 3) gives "ACR", ("AB", 3) gives "AB", and null gives null.
    /// </summary>
    public string SubstringLeft(string text, int length)
    {
        if (text == null)
        {
            return null;
        }
        if (text.Length < length)
        {
            length = text.Length;
        }
        return text.Substring(0, length);
    }

    /// <summary>
    /// Sorts each addon name entry by its first three characters into the matching list. Entries
    /// with any other prefix are skipped. The lists are appended to and never cleared, so this
    /// should run once per instance.
    /// </summary>
    public void Get_total_addons_from_database() //내 addon 은 이 함수로
    {
        C_Addon_name_DT.ForEachEntity((C_Addon_name_DT entity) =>
        {
            string prefix = SubstringLeft(entity.F_name, 3);
            switch (prefix)
            {
                case "ACR":
                    addon_critical_total_id_list.Add(entity.F_name); break;
                case "ABO":
                    addon_bolt_total_id_list.Add(entity.F_name); break;
                case "AIC":
                    addon_ice_total_id_list.Add(entity.F_name); break;
                case "APO":
                    addon_poison_total_id_list.Add(entity.F_name); break;
                case "ARE":
                    addon_remoteBomb_total_id_list.Add(entity.F_name); break;
                case "ADR":
                    addon_drone_total_id_list.Add(entity.F_name); break;
                case "ADU":
                    addon_duo_total_id_list.Add(entity.F_name); break;
            }
        });
    }

    /// <summary>
    /// Same prefix routing for weapon upgrade names. "WRO" entries go to
    /// Total_list_weapon_howitzer. Other prefixes are ignored, and the lists are only appended to.
    /// </summary>
    public void Get_total_weapon_list() //내 weapon 은 이 함수로
    {
        C_Weapon_upgradeName_DT.ForEachEntity((C_Weapon_upgradeName_DT entity) =>
        {
            string prefix = SubstringLeft(entity.F_name, 3);
            switch (prefix)
            {
                case "WGU":
                    Total_list_weapon_gun.Add(entity.F_name); break;
                case "WWH":
                    Total_list_weapon_whirlwind.Add(entity.F_name); break;
                case "WRO":
                    Total_list_weapon_howitzer.Add(entity.F_name); break;
                case "WLA":
                    Total_list_weapon_laser.Add(entity.F_name); break;
                case "WHA":
                    Total_list_weapon_hammer.Add(entity.F_name); break;
                case "WSW":
                    Total_list_weapon_sword.Add(entity.F_name); break;
            }
        });
    }

    /// <summary>
    /// The lambda captures counter i and increments it once per relic entry, so the n-th table
    /// entry writes its F_name into oparts_button_scripts[n].
    /// </summary>
    public void Get_total_relic_list()
    {
        int i = 0;
        C_Relic_DT.ForEachEntity((C_Relic_DT entity) =>
        {
            string relic_name = entity.Name;
            Total_relic_list.Add(relic_name);
            oparts_button_scripts[i].ooparts_code = entity.F_name;
            i++;
        });
    }

    /// <summary>
    /// Looks up the entity first and checks the unlock flag second. The &amp;&amp; short-circuits,
    /// so the dictionary is only read for codes ending in '5'. A locked code returns
    /// question_sprite even when its entity exists.
    /// </summary>
    public Sprite Get_addon_icon(string addon_code)
    {
        var value = C_Addon_name_DT.GetEntity(addon_code);
        if (addon_code.EndsWith('5') && ulti_unlock_check_dic[addon_code] == false)
        {
            return question_sprite;
        }
        // The atlas sprite is named by the code itself. A code with no table entry yields null,
        // not question_sprite.
        return value != null ? AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite(addon_code) : null;
    }

    /// <summary>
    /// Mirrors Get_addon_icon, but checks existence in the weapon upgrade name table. Unlock flags
    /// come from the same shared dictionary.
    /// </summary>
    public Sprite Get_weapon_icon(string addon_code)
    {
        var value = C_Weapon_upgradeName_DT.GetEntity(addon_code);
        if (addon_code.EndsWith('5') && ulti_unlock_check_dic[addon_code] == false)
        {
            return question_sprite;
        }
        return value != null ? AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite(addon_code) : null;
    }

    /// <summary>
    /// A null code or a locked relic yields question_sprite before any table read. Otherwise the
    /// sprite comes from the relic row's F_s_icon field rather than the atlas.
    /// </summary>
    public Sprite Get_relic_icon(string relic_code, bool isUnlock)
    {
        if (relic_code == null)
        {
            return question_sprite;
        }
        else if (isUnlock == false)
        {
            return question_sprite;
        }
        else
        {
            var value = C_Relic_DT.GetEntity(relic_code);
            return value != null ? value.F_s_icon : null;
        }
    }

    /// <summary>
    /// Reads the text for the current language, then fills its numbered placeholders from
    /// F_ls_value in list order. For example, a template "Deals {0}% more" with F_ls_value [30]
    /// becomes "Deals 30% more". The entity is dereferenced directly, so the code must exist in the
    /// table.
    /// </summary>
    public string Get_addon_description(string addon_code)
    {
        var value = C_Addon_description_DT.GetEntity(addon_code);
        var des = value.Get<string>(local);

        if (value.F_ls_value != null)
        {
            if (value.F_ls_value.Count > 0)
            {
                des = string.Format(des, value.F_ls_value.ToArray());
            }
        }

        return des;
    }

    /// <summary>
    /// Same template filling as Get_addon_description, reading the weapon upgrade description
    /// table.
    /// </summary>
    public string Get_weapon_description(string addon_code)
    {
        var value = C_Weapon_upgradeDescription_DT.GetEntity(addon_code);
        var des = value.Get<string>(local);

        if (value.F_ls_value != null)
        {
            if (value.F_ls_value.Count > 0)
            {
                des = string.Format(des, value.F_ls_value.ToArray());
            }
        }

        return des;
    }

    /// <summary>
    /// A null code or a locked relic returns a fixed literal without touching the table. Only
    /// unlocked relics reach the formatted lookup.
    /// </summary>
    public string Get_relic_description(string addon_code, bool isUnlock)
    {
        if (addon_code == null)
        {
            return "맛잇는낙곱세울삭";
        }
        else if (isUnlock == false)
        {
            return "맛잇는낙곱세울삭";
        }

        var value = C_Relic_description_DT.GetEntity(addon_code);
        var des = value.Get<string>(local);

        if (value.F_ls_value != null)
        {
            if (value.F_ls_value.Count > 0)
            {
                des = string.Format(des, value.F_ls_value.ToArray());
            }
        }

        return des;
    }

    /// <summary>
    /// Has no unlock check, so the sub-text is looked up even for locked relics. A null code or a
    /// missing row returns the fixed literal.
    /// </summary>
    public string Get_relic_sub_description(string addon_code)
    {
        if (addon_code == null)
        {
            return "맛잇는낙곱세울삭";
        }

        var value = C_Relic_sub_descripition.GetEntity(addon_code);
        if (value == null)
        {
            return "맛잇는낙곱세울삭";
        }

        return value.Get<string>(local);
    }

    /// <summary>
    /// Dereferences the entity without a null check, so the code must exist in the name table.
    /// </summary>
    public string Get_addon_name(string addon_code)
    {
        return C_Addon_name_DT.GetEntity(addon_code).Get<string>(local);
    }

    public string Get_weapon_name(string addon_code)
    {
        return C_Weapon_upgradeName_DT.GetEntity(addon_code).Get<string>(local);
    }

    /// <summary>
    /// Returns a fixed literal for a null code or a locked relic. Otherwise it reads the name for
    /// the current language.
    /// </summary>
    public string Get_relic_name(string addon_code, bool isUnlock)
    {
        if (addon_code == null)
        {
            return "잼뱃";
        }
        else if (isUnlock == false)
        {
            return "잼뱃";
        }

        var value = C_Relic_name_DT.GetEntity(addon_code);

        return value.Get<string>(local);
    }

    /// <summary>
    /// Loads one saved bool per key through ES3 and stores it. Because Add is used, a second call,
    /// or a repeated key, throws ArgumentException.
    /// </summary>
    public void Check_get_ulti_code()
    {
        for (int i = 0; i < ulti_codes_list.Count; i++)
        {
            bool tempBool = ES3.Load<bool>(ulti_codes_list[i]);

            ulti_unlock_check_dic.Add(ulti_codes_list[i], tempBool);
        }
    }

    /// <summary>
    /// Fills the two component slots from the atlas and points their tooltips at those codes. The
    /// result slot depends on the duo's unlock flag.
    /// </summary>
    public void Set_duo_sprites(string code_1, string code_2, string duo_code, List<Image> synergy_images, TextMeshProUGUI des, List<NeedTooltipIcon> tooltipIcons)
    {
        synergy_images[0].sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite(code_1);
        tooltipIcons[0].my_build_code = code_1;

        synergy_images[1].sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite(code_2);
        tooltipIcons[1].my_build_code = code_2;

        // A locked duo shows question_sprite and "?????". The result tooltip code is only assigned
        // in the unlocked branch.
        if (ulti_unlock_check_dic[duo_code] == false)
        {
            synergy_images[2].sprite = question_sprite;
            des.text = "?????";
        }
        else
        {
            // The result text comes from the addon name table for the duo code, not from a
            // description table.
            var value_1 = C_Addon_name_DT.GetEntity(duo_code);

            synergy_images[2].sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite(duo_code);
            tooltipIcons[2].my_build_code = duo_code;

            var des_ = value_1.Get<string>(local);

            des.text = des_;
        }
    }

    /// <summary>
    /// Hides the pairing area and raises the cover over it. Addon support pages and weapon entries
    /// use this.
    /// </summary>
    public void Off_duo_panel()
    {
        synergy_panel.SetActive(false);
        cover_image.SetActive(true);
    }

    /// <summary>
    /// Hides both the pairing area and the cover. Relic and weapon category views use this.
    /// </summary>
    public void Off_sub_panel()
    {
        synergy_panel.SetActive(false);
        cover_image.SetActive(false);
    }

    /// <summary>
    /// Shows the pairing area, then picks the pairings by the first six characters of the addon's
    /// table name. Both slots start active, and num_check records how many pairings were filled so
    /// that unused slots are hidden afterwards. The entity must exist, because F_name is read
    /// directly.
    /// </summary>
    public void Set_duo(string code)
    {
        synergy_panel.SetActive(true);
        cover_image.SetActive(false);

        //조합들
        int num_check = 1;

        synergy_panel_1.SetActive(true);
        synergy_panel_2.SetActive(true);

        var value = C_Addon_name_DT.GetEntity(code);

        // For example, "ACR_014" gives "ACR_01", which fills two pairings, so both slots stay
        // visible. "ACR_024" gives "ACR_02", which fills one, so slot 2 is hidden. Any code
        // sharing a six-character prefix shows the same pairings. In this table, each duo code is
        // listed under both of its component prefixes, so a changed pairing must be edited in both
        // cases.
        switch (SubstringLeft(value.F_name, 6))
        {
            case "ACR_01":
                num_check = 2;
                Set_duo_sprites("ACR_014", "ARE_054", "ADU_036", synergy_panel_1_icons, synergy_panel_1_text, synergyPanel1Icons);
                Set_duo_sprites("ACR_014", "APO_014", "ADU_056", synergy_panel_2_icons, synergy_panel_2_text, synergyPanel2Icons);
                break;

            case "ACR_02":
                Set_duo_sprites("ACR_024", "ABO_024", "ADU_016", synergy_panel_1_icons, synergy_panel_1_text, synergyPanel1Icons);
                break;

            case "ACR_04":
                num_check = 2;
                Set_duo_sprites("ACR_044", "ARE_024", "ADU_126", synergy_panel_1_icons, synergy_panel_1_text, synergyPanel1Icons);
                Set_duo_sprites("ACR_044", "AIC_014", "ADU_106", synergy_panel_2_icons, synergy_panel_2_text, synergyPanel2Icons);

                break;

            case "ACR_05":
                Set_duo_sprites("ACR_054", "ADR_024", "ADU_116", synergy_panel_1_icons, synergy_panel_1_text, synergyPanel1Icons);
                break;

            case "ABO_01":
                num_check = 2;
                Set_duo_sprites("ABO_014", "ARE_044", "ADU_026", synergy_panel_1_icons, synergy_panel_1_text, synergyPanel1Icons);
                Set_duo_sprites("ABO_014", "APO_024", "ADU_046", synergy_panel_2_icons, synergy_panel_2_text, synergyPanel2Icons);
                break;

            case "ABO_02":
                Set_duo_sprites("ABO_024", "ACR_024", "ADU_016", synergy_panel_1_icons, synergy_panel_1_text, synergyPanel1Icons);
                break;

            case "ABO_04":
                num_check = 2;
                Set_duo_sprites("ABO_044", "ADR_044", "ADU_166", synergy_panel_1_icons, synergy_panel_1_text, synergyPanel1Icons);
                Set_duo_sprites("ABO_044", "APO_054", "ADU_136", synergy_panel_2_icons, synergy_panel_2_text, synergyPanel2Icons);
                break;

            case "ABO_05":
                Set_duo_sprites("ABO_054", "AIC_044", "ADU_146", synergy_panel_1_icons, synergy_panel_1_text, synergyPanel1Icons);
                break;

            case "APO_01":
                num_check = 2;
                Set_duo_sprites("APO_014", "ACR_014", "ADU_056", synergy_panel_1_icons, synergy_panel_1_text, synergyPanel1Icons);
                Set_duo_sprites("APO_014", "ARE_054", "ADU_066", synergy_panel_2_icons, synergy_panel_2_text, synergyPanel2Icons);
                break;

            case "APO_02":
                Set_duo_sprites("APO_024", "ABO_014", "ADU_046", synergy_panel_1_icons, synergy_panel_1_text, synergyPanel1Icons);
                break;

            case "APO_04":
                Set_duo_sprites("APO_044", "AIC_054", "ADU_156", synergy_panel_1_icons, synergy_panel_1_text, synergyPanel1Icons);
                break;

            case "APO_05":
                num_check = 2;
                Set_duo_sprites("APO_054", "ABO_044", "ADU_136", synergy_panel_1_icons, synergy_panel_1_text, synergyPanel1Icons);
                Set_duo_sprites("APO_054", "ADR_044", "ADU_186", synergy_panel_2_icons, synergy_panel_2_text, synergyPanel2Icons);
                break;

            case "ADR_01":
                Set_duo_sprites("ADR_014", "AIC_014", "ADU_086", synergy_panel_1_icons, synergy_panel_1_text, synergyPanel1Icons);
                break;

            case "ADR_02":
                num_check = 2;
                Set_duo_sprites("ADR_024", "ARE_014", "ADU_096", synergy_panel_1_icons, synergy_panel_1_text, synergyPanel1Icons);
                Set_duo_sprites("ADR_024", "ACR_054", "ADU_116", synergy_panel_2_icons, synergy_panel_2_text, synergyPanel2Icons);
                break;

            case "ADR_04":
                num_check = 2;
                Set_duo_sprites("ADR_044", "ABO_044", "ADU_166", synergy_panel_1_icons, synergy_panel_1_text, synergyPanel1Icons);
                Set_duo_sprites("ADR_044", "APO_054", "ADU_186", synergy_panel_2_icons, synergy_panel_2_text, synergyPanel2Icons);
                break;

            case "ADR_05":
                Set_duo_sprites("ADR_054", "AIC_054", "ADU_176", synergy_panel_1_icons, synergy_panel_1_text, synergyPanel1Icons);
                break;

            case "ARE_01":
                Set_duo_sprites("ARE_014", "ADR_024", "ADU_096", synergy_panel_1_icons, synergy_panel_1_text, synergyPanel1Icons);
                break;

            case "ARE_02":
                num_check = 2;
                Set_duo_sprites("ARE_024", "ACR_044", "ADU_126", synergy_panel_1_icons, synergy_panel_1_text, synergyPanel1Icons);
                Set_duo_sprites("ARE_024", "AIC_024", "ADU_076", synergy_panel_2_icons, synergy_panel_2_text, synergyPanel2Icons);
                break;

            case "ARE_04":
                Set_duo_sprites("ARE_044", "ABO_014", "ADU_026", synergy_panel_1_icons, synergy_panel_1_text, synergyPanel1Icons);
                break;

            case "ARE_05":
                num_check = 2;
                Set_duo_sprites("ARE_054", "ACR_014", "ADU_036", synergy_panel_1_icons, synergy_panel_1_text, synergyPanel1Icons);
                Set_duo_sprites("ARE_054", "APO_014", "ADU_066", synergy_panel_2_icons, synergy_panel_2_text, synergyPanel2Icons);
                break;

            case "AIC_01":
                num_check = 2;
                Set_duo_sprites("AIC_014", "ACR_044", "ADU_106", synergy_panel_1_icons, synergy_panel_1_text, synergyPanel1Icons);
                Set_duo_sprites("AIC_014", "ADR_014", "ADU_086", synergy_panel_2_icons, synergy_panel_2_text, synergyPanel2Icons);
                break;

            case "AIC_02":
                Set_duo_sprites("AIC_024", "ARE_024", "ADU_076", synergy_panel_1_icons, synergy_panel_1_text, synergyPanel1Icons);
                break;

            case "AIC_04":
                Set_duo_sprites("AIC_044", "ABO_054", "ADU_146", synergy_panel_1_icons, synergy_panel_1_text, synergyPanel1Icons);
                break;

            case "AIC_05":
                num_check = 2;
                Set_duo_sprites("AIC_054", "APO_044", "ADU_156", synergy_panel_1_icons, synergy_panel_1_text, synergyPanel1Icons);
                Set_duo_sprites("AIC_054", "ADR_054", "ADU_176", synergy_panel_2_icons, synergy_panel_2_text, synergyPanel2Icons);
                break;

            // Prefixes with no pairing, including every "ADU" code, end with num_check 0, so the
            // area is covered and both slots are hidden below.
            default:
                num_check = 0;
                cover_image.SetActive(true);
                Off_duo_panel();
                break;
        }

        //조합들
        if (num_check == 1)
        {
            // With one pairing, only slot 1 stays active. The two-pairing case needs no branch
            // because both slots were activated at the start.
            synergy_panel_1.SetActive(true);
            synergy_panel_2.SetActive(false);
        }
        else if (num_check == 0)
        {
            Off_duo_panel();
            synergy_panel_1.SetActive(false);
            synergy_panel_2.SetActive(false);
        }
    }

    /// <summary>
    /// Always sets the icon and real name first. For a locked code ending in '5', it then replaces
    /// the name with a fixed literal and the description with the "dic_legend" system text for the
    /// current language. The name table lookup still runs for locked codes, so the entity must
    /// exist.
    /// </summary>
    public void Set_addon_description_panel(string code)
    {
        description_main_image.sprite = Get_addon_icon(code);
        des_main_name.text = Get_addon_name(code);

        if (code.EndsWith('5') && ulti_unlock_check_dic[code] == false)
        {
            string temp = C_System_text_DT.GetEntity("dic_legend").Get<string>(local);
            des_main_name.text = "잼뱃";
            des_main_des.text = temp;
        }
        else
        {
            des_main_des.text = Get_addon_description(code);
        }
    }

    /// <summary>
    /// Same locked-code handling as the addon version, reading the weapon name and description
    /// tables.
    /// </summary>
    public void Set_weapon_description_panel(string code)
    {
        description_main_image.sprite = Get_weapon_icon(code);
        des_main_name.text = Get_weapon_name(code);

        if (code.EndsWith('5') && ulti_unlock_check_dic[code] == false)
        {
            string temp = C_System_text_DT.GetEntity("dic_legend").Get<string>(local);
            des_main_name.text = "잼뱃";
            des_main_des.text = temp;
        }
        else
        {
            des_main_des.text = Get_weapon_description(code);
        }
    }

    /// <summary>
    /// Icon, name and description follow isUnlock, but the sub-text is filled from the code whether
    /// or not the relic is unlocked.
    /// </summary>
    public void Set_relic_description_panel(string code, bool isUnlock)
    {
        description_relic_main_image.sprite = Get_relic_icon(code, isUnlock);
        des_relic_main_name.text = Get_relic_name(code, isUnlock);
        des_relic_main_des.text = Get_relic_description(code, isUnlock);

        ooparts_sub_ugui.text = Get_relic_sub_description(code);
    }

    /// <summary>
    /// Clears both addon and weapon slot listeners before binding, so only the chosen category's
    /// entries respond. RemoveAllListeners drops script-added listeners only, not ones set in the
    /// inspector.
    /// </summary>
    public void Set_detail_panel(List<Image> images, List<string> addon_codes, bool is_addon)
    {
        for (int j = 0; j < detail_buttons.Count; j++)
        {
            detail_buttons[j].onClick.RemoveAllListeners();
        }

        for (int j = 0; j < weapon_detail_buttons.Count; j++)
        {
            weapon_detail_buttons[j].onClick.RemoveAllListeners();
        }

        if (is_addon)
        {
            for (int j = 0; j < addon_codes.Count; j++)
            {
                // The for variable j is shared by every closure created in the loop. Copying it
                // into temp gives each listener its own index; without the copy, every listener
                // would read the final j, which is one past the last slot.
                int temp = j;
                // In the addon branch, detail_images and detail_buttons are indexed for every
                // code, so they must be at least as long as the category list.
                images[temp].sprite = Get_addon_icon(addon_codes[temp]);

                detail_buttons[temp].onClick.AddListener(() =>
                {
                    for (int k = 0; k < highlights.Count; k++)
                    {
                        highlights[k].SetActive(false);
                    }

                    highlights[temp].SetActive(true);
                    Set_addon_description_panel(addon_codes[temp]);
                    Set_duo(addon_codes[temp]);
                });
            }
        }
        else
        {
            for (int j = 0; j < addon_codes.Count; j++)
            {
                int temp = j;
                // Codes past the last image get no slot and no listener.
                if (j < images.Count) //image / button 넘어서는 코드가 들어가 있음 ( 창고 작업 시 스크립트 미비 )
                {
                    // Hides the category art as soon as at least one weapon slot is filled.
                    hacker_image.gameObject.SetActive(false);
                    images[temp].sprite = Get_weapon_icon(addon_codes[temp]);
                    weapon_detail_buttons[temp].onClick.AddListener(() =>
                    {
                        for (int k = 0; k < weapon_highlights.Count; k++)
                        {
                            weapon_highlights[k].SetActive(false);
                        }
                        // Weapon entries have no pairings, so each click covers the pairing area
                        // before showing the description.
                        Off_duo_panel();
                        weapon_highlights[temp].SetActive(true);
                        Set_weapon_description_panel(addon_codes[temp]);
                    });
                }
            }
        }
    }

    /// <summary>
    /// Called once from Set_dictionary_data. Binds one listener per relic script onto the relic
    /// button with the same index, so relic_detail_buttons and relic_highlights need at least as
    /// many entries as oparts_button_scripts.
    /// </summary>
    public void Set_detail_relic_panel()
    {
        for (int j = 0; j < relic_detail_buttons.Count; j++)
        {
            relic_detail_buttons[j].onClick.RemoveAllListeners();
        }

        for (int j = 0; j < oparts_button_scripts.Count; j++)
        {
            int temp = j;
            oparts_button_scripts[j].Set_icon();

            relic_detail_buttons[temp].onClick.AddListener(() =>
            {
                for (int k = 0; k < relic_highlights.Count; k++)
                {
                    relic_highlights[k].SetActive(false);
                }

                ooparts_sub_ugui.gameObject.SetActive(true);
                relic_highlights[temp].SetActive(true);

                // Reads the code and found flag when the click happens, not when the listener is
                // bound, so later changes to the script are reflected.
                Set_relic_description_panel(oparts_button_scripts[temp].ooparts_code, oparts_button_scripts[temp].is_find_ooparts);
                Off_sub_panel();
            });
        }
    }

    /// <summary>
    /// Sets which tab row and description frame are visible: 1 selects addons, 2 selects weapons,
    /// and any other value selects ooparts. The category art stays visible only for addons.
    /// </summary>
    public void On_panel_buttons(int num)
    {
        if (num == 1)
        {
            description_main_image.transform.parent.gameObject.SetActive(true);
            description_relic_main_image.transform.parent.gameObject.SetActive(false);

            Ooparts_panel.SetActive(false);
            hacker_image.gameObject.SetActive(true);

            for (int j = 0; j < addon_buttons.Count; j++)
            {
                addon_buttons[j].gameObject.SetActive(true);
            }
            for (int j = 0; j < weapon_buttons.Count; j++)
            {
                weapon_buttons[j].gameObject.SetActive(false);
            }
            for (int j = 0; j < ooparts_buttons.Count; j++)
            {
                ooparts_buttons[j].gameObject.SetActive(false);
            }
        }
        else if (num == 2)
        {
            description_main_image.transform.parent.gameObject.SetActive(true);
            description_relic_main_image.transform.parent.gameObject.SetActive(false);

            Ooparts_panel.SetActive(false);
            hacker_image.gameObject.SetActive(false);

            for (int j = 0; j < addon_buttons.Count; j++)
            {
                addon_buttons[j].gameObject.SetActive(false);
            }
            for (int j = 0; j < weapon_buttons.Count; j++)
            {
                weapon_buttons[j].gameObject.SetActive(true);
            }
            for (int j = 0; j < ooparts_buttons.Count; j++)
            {
                ooparts_buttons[j].gameObject.SetActive(false);
            }
        }
        else
        {
            description_main_image.transform.parent.gameObject.SetActive(false);
            description_relic_main_image.transform.parent.gameObject.SetActive(true);

            Ooparts_panel.SetActive(true);
            hacker_image.gameObject.SetActive(false);

            for (int j = 0; j < addon_buttons.Count; j++)
            {
                addon_buttons[j].gameObject.SetActive(false);
            }
            for (int j = 0; j < weapon_buttons.Count; j++)
            {
                weapon_buttons[j].gameObject.SetActive(false);
            }
            for (int j = 0; j < ooparts_buttons.Count; j++)
            {
                ooparts_buttons[j].gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Hides the chooser, configures the view for the given three-letter category, and shows
    /// detail_panel last. Any unmatched string changes nothing except the two panels.
    /// </summary>
    public void On_detail_panel(string addon_string)
    {
        main_panel.SetActive(false);

        switch (addon_string)
        {
            case "ACR":
                panel_type = Dictionary_panel_type.Add_on;
                pointed_page_idx = 1;
                On_bolt();
                description_main_image.transform.parent.gameObject.SetActive(true);
                description_relic_main_image.transform.parent.gameObject.SetActive(false);
                icon_cover_image.sprite = critical_icon_sprite;
                hacker_image.sprite = critical_sprite;
                // Binding runs before On_core_1_panel, so the preset invoke there reaches this
                // category's new listeners rather than the previous ones.
                Set_detail_panel(detail_images, addon_critical_total_id_list, true);
                On_panel_buttons(1);
                On_core_1_panel();
                break;

            case "ABO":
                panel_type = Dictionary_panel_type.Add_on;
                pointed_page_idx = 1;
                // The bolt category is the only case that hides bolt_buttons and bolt_arrow. The
                // other setup cases show them.
                Off_bolt();
                description_main_image.transform.parent.gameObject.SetActive(true);
                description_relic_main_image.transform.parent.gameObject.SetActive(false);
                icon_cover_image.sprite = bolt_icon_sprite;
                hacker_image.sprite = bolt_sprite;
                Set_detail_panel(detail_images, addon_bolt_total_id_list, true);
                On_panel_buttons(1);
                On_core_1_panel();
                break;

            case "AIC":
                panel_type = Dictionary_panel_type.Add_on;
                pointed_page_idx = 1;
                On_bolt();
                description_main_image.transform.parent.gameObject.SetActive(true);
                description_relic_main_image.transform.parent.gameObject.SetActive(false);
                icon_cover_image.sprite = ice_icon_sprite;
                hacker_image.sprite = ice_sprite;
                Set_detail_panel(detail_images, addon_ice_total_id_list, true);
                On_panel_buttons(1);
                On_core_1_panel();
                break;

            case "APO":
                panel_type = Dictionary_panel_type.Add_on;
                pointed_page_idx = 1;
                On_bolt();
                description_main_image.transform.parent.gameObject.SetActive(true);
                description_relic_main_image.transform.parent.gameObject.SetActive(false);
                icon_cover_image.sprite = virus_icon_sprite;
                hacker_image.sprite = virus_sprite;
                Set_detail_panel(detail_images, addon_poison_total_id_list, true);
                On_panel_buttons(1);
                On_core_1_panel();
                break;

            case "ARE":
                panel_type = Dictionary_panel_type.Add_on;
                pointed_page_idx = 1;
                On_bolt();
                description_main_image.transform.parent.gameObject.SetActive(true);
                description_relic_main_image.transform.parent.gameObject.SetActive(false);
                icon_cover_image.sprite = bomb_icon_sprite;
                hacker_image.sprite = bomb_sprite;
                Set_detail_panel(detail_images, addon_remoteBomb_total_id_list, true);
                On_panel_buttons(1);
                On_core_1_panel();
                break;

            case "ADR":
                panel_type = Dictionary_panel_type.Add_on;
                pointed_page_idx = 1;
                On_bolt();
                description_main_image.transform.parent.gameObject.SetActive(true);
                description_relic_main_image.transform.parent.gameObject.SetActive(false);
                icon_cover_image.sprite = drone_icon_sprite;
                hacker_image.sprite = drone_sprite;
                Set_detail_panel(detail_images, addon_drone_total_id_list, true);
                On_panel_buttons(1);
                On_core_1_panel();
                break;
            // Sets only the panel type and page index. No list is bound and no page is opened
            // before detail_panel appears.
            case "ADU":
                panel_type = Dictionary_panel_type.Add_on;
                pointed_page_idx = 1;
                break;

            case "WGU":
                panel_type = Dictionary_panel_type.Weapon;
                pointed_page_idx = 1;
                On_bolt();
                description_main_image.transform.parent.gameObject.SetActive(true);
                description_relic_main_image.transform.parent.gameObject.SetActive(false);
                icon_cover_image.sprite = gun_sprite;
                Set_detail_panel(weapon_detail_images, Total_list_weapon_gun, false);
                On_panel_buttons(2);
                On_weapon_1_panel();
                Off_sub_panel();
                break;

            case "WWH":
                panel_type = Dictionary_panel_type.Weapon;
                pointed_page_idx = 1;
                On_bolt();
                description_main_image.transform.parent.gameObject.SetActive(true);
                description_relic_main_image.transform.parent.gameObject.SetActive(false);
                icon_cover_image.sprite = whirlwind_sprite;
                Set_detail_panel(weapon_detail_images, Total_list_weapon_whirlwind, false);
                On_panel_buttons(2);
                On_weapon_1_panel();
                Off_sub_panel();
                break;

            case "WRO":
                panel_type = Dictionary_panel_type.Weapon;
                pointed_page_idx = 1;
                On_bolt();
                description_main_image.transform.parent.gameObject.SetActive(true);
                description_relic_main_image.transform.parent.gameObject.SetActive(false);
                icon_cover_image.sprite = rocket_sprite;
                Set_detail_panel(weapon_detail_images, Total_list_weapon_howitzer, false);
                On_panel_buttons(2);
                On_weapon_1_panel();
                Off_sub_panel();
                break;

            case "WLA":
                panel_type = Dictionary_panel_type.Weapon;
                pointed_page_idx = 1;
                On_bolt();
                description_main_image.transform.parent.gameObject.SetActive(true);
                description_relic_main_image.transform.parent.gameObject.SetActive(false);
                icon_cover_image.sprite = laser_sprite;
                Set_detail_panel(weapon_detail_images, Total_list_weapon_laser, false);
                On_panel_buttons(2);
                On_weapon_1_panel();
                break;

            case "WHA":
                panel_type = Dictionary_panel_type.Weapon;
                pointed_page_idx = 1;
                On_bolt();
                description_main_image.transform.parent.gameObject.SetActive(true);
                description_relic_main_image.transform.parent.gameObject.SetActive(false);
                icon_cover_image.sprite = hammer_sprite;
                Set_detail_panel(weapon_detail_images, Total_list_weapon_hammer, false);
                On_panel_buttons(2);
                On_weapon_1_panel();
                break;

            // Ooparts uses the relic frame and the relic grid. Its buttons were bound once at
            // startup, so no Set_detail_panel call is needed.
            case "OOP":
                panel_type = Dictionary_panel_type.Ooparts;
                pointed_page_idx = 1;
                On_bolt();
                description_main_image.transform.parent.gameObject.SetActive(false);
                description_relic_main_image.transform.parent.gameObject.SetActive(true);
                hacker_image.gameObject.SetActive(false);
                On_panel_buttons(3);
                On_ooparts_panel();
                Off_sub_panel();
                break;
        }
        // Reached for every string, including unmatched ones.
        detail_panel.SetActive(true);
    }

    public void On_main_panel()
    {
        main_panel.SetActive(true);
        detail_panel.SetActive(false);
    }

    /// <summary>
    /// Starts the opening coroutine, so the panel appears only after any active conversation ends.
    /// </summary>
    public void Open_dictionary_panel()
    {
        StartCoroutine(Open_dictionary_panel_co());
    }

    protected IEnumerator Open_dictionary_panel_co()
    {
        // Polls once per frame until no conversation is active.
        while (DialogueManager.instance.isConversationActive)
        {
            yield return null;
        }

        // Cached so that Pause_delay can use it later.
        pause = DialogueManager.instance.GetComponent<Pause_during_conversation_custom>();

        // Turning the pointer off before activating Whole_panel and on afterwards means it always
        // ends enabled and passes through an off-to-on transition while the panel is already
        // active.
        var controller = main_panel.GetComponent<Controller_UI_pointer>();
        if (controller.enabled)
        {
            controller.enabled = false;
        }
        Whole_panel.SetActive(true);
        if (!controller.enabled)
        {
            controller.enabled = true;
        }

        // Requests a pause only when PauseDepth is zero or less, so an existing pause is not
        // stacked.
        if (pause.PauseDepth <= 0)
        {
            StartCoroutine(Pause_delay());
        }

        StartCoroutine(Controller_input_co());
    }


    /// <summary>
    /// Waits one unscaled frame length in real time, which still elapses when timeScale is zero,
    /// then pauses through the cached component.
    /// </summary>
    IEnumerator Pause_delay()
    {
        yield return new WaitForSecondsRealtime(Time.unscaledDeltaTime);
        pause.Pause();
    }

    /// <summary>
    /// Input loop for the catalogue. It runs only while Whole_panel is active and exits once the
    /// panel is hidden.
    /// </summary>
    IEnumerator Controller_input_co()
    {
        while (DialogueManager.Instance.IsConversationActive)
        {
            yield return null;
        }

        // Leaves a short real-time gap before any input is read.
        yield return new WaitForSecondsRealtime(.1f);
        while (Whole_panel.activeSelf)
        {
            if (detail_panel.activeSelf == true)
            {
                // In the detail view, close or pause returns to the chooser instead of closing the
                // catalogue.
                if (Input.GetButtonDown("Player1_Pause") || Input.GetButtonDown("Close_panel"))
                {
                    toolTipBox.SetActive(false);
                    detail_panel.SetActive(false);
                    main_panel.SetActive(true);
                    // The 0.2 s real-time waits here and after each Tab step keep a held key or
                    // axis from firing on every frame.
                    yield return new WaitForSecondsRealtime(0.2f);
                }

                // Tab forward advances and clamps the page. For example, on addon page 3 it goes
                // to 4, clamps back to 3, and re-invokes addon_buttons[3]. On weapon page 2 it
                // goes to 3, reaching weapon_buttons[3].
                if (Input.GetAxisRaw("TabKey") > 0)
                {
                    pointed_page_idx = pointed_page_idx + 1;
                    switch (panel_type)
                    {
                        case Dictionary_panel_type.Add_on:
                            pointed_page_idx = Mathf.Clamp(pointed_page_idx, 1, 3);
                            // Forward paging runs the tab button's own click handler, then
                            // re-marks the selected tab.
                            addon_buttons[pointed_page_idx].onClick.Invoke();

                            for (int i = 1; i < addon_buttons.Count; i++)
                            {
                                if (i == pointed_page_idx)
                                {
                                    addon_buttons[i].transform.Find("selected").gameObject.SetActive(true);
                                }
                                else
                                {
                                    addon_buttons[i].transform.Find("selected").gameObject.SetActive(false);
                                }
                            }
                            break;
                        case Dictionary_panel_type.Weapon:
                            pointed_page_idx = Mathf.Clamp(pointed_page_idx, 1, 4);
                            weapon_buttons[pointed_page_idx].onClick.Invoke();

                            for (int i = 1; i < weapon_buttons.Count; i++)
                            {
                                if (i == pointed_page_idx)
                                {
                                    weapon_buttons[i].transform.Find("selected").gameObject.SetActive(true);
                                }
                                else
                                {
                                    weapon_buttons[i].transform.Find("selected").gameObject.SetActive(false);
                                }
                            }
                            break;
                        case Dictionary_panel_type.Ooparts:
                            // The ooparts view has no pages, so the index is parked at 0.
                            pointed_page_idx = 0;
                            break;
                    }
                    yield return new WaitForSecondsRealtime(0.2f);
                }
                else if (Input.GetAxisRaw("TabKey") < 0)
                {
                    // Tab backward calls the page methods directly rather than the tab buttons.
                    // For example, on page 1 it goes to 0, clamps to 1, and re-opens page 1.
                    pointed_page_idx = pointed_page_idx - 1;
                    switch (panel_type)
                    {
                        case Dictionary_panel_type.Add_on:
                            pointed_page_idx = Mathf.Clamp(pointed_page_idx, 1, 3);
                            switch (pointed_page_idx)
                            {
                                case 1:
                                    On_core_1_panel();
                                    break;
                                case 2:
                                    On_core_2_panel();
                                    break;
                                case 3:
                                    On_addon_support_panel();
                                    break;
                            }

                            for (int i = 1; i < addon_buttons.Count; i++)
                            {
                                if (i == pointed_page_idx)
                                {
                                    addon_buttons[i].transform.Find("selected").gameObject.SetActive(true);
                                }
                                else
                                {
                                    addon_buttons[i].transform.Find("selected").gameObject.SetActive(false);
                                }
                            }
                            break;
                        case Dictionary_panel_type.Weapon:
                            pointed_page_idx = Mathf.Clamp(pointed_page_idx, 1, 4);
                            switch (pointed_page_idx)
                            {
                                case 1:
                                    On_weapon_1_panel();
                                    break;
                                case 2:
                                    On_weapon_2_panel();
                                    break;
                                case 3:
                                    On_core_weapon_3_panel();
                                    break;
                                case 4:
                                    On_weapon_support_panel();
                                    break;
                            }

                            for (int i = 1; i < weapon_buttons.Count; i++)
                            {
                                if (i == pointed_page_idx)
                                {
                                    weapon_buttons[i].transform.Find("selected").gameObject.SetActive(true);
                                }
                                else
                                {
                                    weapon_buttons[i].transform.Find("selected").gameObject.SetActive(false);
                                }
                            }
                            break;
                        case Dictionary_panel_type.Ooparts:
                            pointed_page_idx = 0;
                            break;
                    }
                    yield return new WaitForSecondsRealtime(0.2f);
                }
            }
            else
            {
                // In the chooser view, close or pause shuts the whole catalogue.
                if (Input.GetButtonDown("Player1_Pause") || Input.GetButtonDown("Close_panel"))
                {
                    Close_dictionary_panel();
                }
            }
            // Yields each frame so the loop polls input once per frame.
            yield return null;
        }
    }

    /// <summary>
    /// Starts the closing coroutine.
    /// </summary>
    protected void Close_dictionary_panel()
    {
        StartCoroutine(Close_dictionary_panel_co());
    }

    protected IEnumerator Close_dictionary_panel_co()
    {
        // Waits one frame before tearing down.
        yield return null;

        // Fetched again so it is set even when the panel was opened through On_whole_dic, which
        // never assigns pause.
        pause = DialogueManager.instance.GetComponent<Pause_during_conversation_custom>();

        // Resets to the chooser view, so the next open starts there.
        toolTipBox.SetActive(false);
        Whole_panel.SetActive(false);
        main_panel.SetActive(true);
        detail_panel.SetActive(false);

        bool is_lobby = SceneManager.GetActiveScene().name.Equals("Lobby_scene");
        // Restores the unpause permission and the pause-screen pointer that On_whole_dic disabled
        // outside the lobby.
        if (!is_lobby)
        {
            Roguelike_gameManager dratavan = GameManager.Instance as Roguelike_gameManager;
            dratavan.unpause_ban = false;
            GUIManager.Instance.PauseScreen.GetComponent<Controller_UI_pointer>().enabled = true;
        }
        // In the lobby, it unpauses only when PauseDepth is above zero. Outside the lobby, this
        // method does not call Unpause.
        if (is_lobby)
        {
            if (pause.PauseDepth > 0)
            {
                pause.Unpause();
            }
        }
    }
}
