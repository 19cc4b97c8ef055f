/*
 * Runs one reward choice button inside a reward panel. When enabled it pops in with a scale tween.
 * One of three Set_current_reward overloads configures it: each picks a Reward_base from the
 * rewards array by a fixed slot and fills the texts, some of them localized through BGDatabase
 * tables. On click it passes the tagged player to that reward's Select_reward, disables every
 * active sibling button and hides the whole reward canvas. Relic rewards live in slot 5 as a
 * Reward_relic whose relic must be assigned before selection, and taking a relic returns the game
 * manager's state to Ordinary.
 */
using Dorsatra.Roguelike.Level;
using BansheeGz.BGDatabase;
using DG.Tweening;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Reward_select_button : MonoBehaviour
{
    /// <summary>
    /// Set by every overload; both click handlers compare it with Relic to decide whether to gate
    /// on input and whether to reset the combat state.
    /// </summary>
    public Reward_type current_reward;
    protected Addon_type addon_type;

    /// <summary>
    /// Read by fixed slot: 0 addon, 1 rare candy, 2 blacksmith, 3 food, 4 ethereum, 5 relic, so the
    /// array needs at least six entries.
    /// </summary>
    public Reward_base[] rewards;

    protected Reward_base current_reward_script;
    protected Button reward_button;
    protected GameObject reward_canvas;
    protected GameObject reward_panel;
    public TextMeshProUGUI title_text;
    public TextMeshProUGUI description_text;
    public TextMeshProUGUI tag_text;
    public TextMeshProUGUI sub_description_text;

    public TextMeshProUGUI hover_name_text;
    public TextMeshProUGUI hover_description_text;

    /// <summary>
    /// Captured in Awake because OnEnable immediately shrinks the transform to zero; reading the
    /// scale later would record zero and the tween would grow to nothing.
    /// </summary>
    Vector3 origin_scale;

    /// <summary>
    /// Per-button tween delay, letting several buttons in one panel pop in one after another.
    /// </summary>
    public float delay;
    public float scale_time;

    /// <summary>
    /// Forwarded to Reward_addon so the addon reward knows which button slot chose it.
    /// </summary>
    public int button_idx;
    public GameObject description_bg;
    /// <summary>
    /// Matched by sprite name against the addon type's name to pick the hover background.
    /// </summary>
    public Sprite[] description_bg_sprites;
    public Sprite weapon_hover_sprite;


    private void Awake()
    {
        origin_scale = transform.localScale;
    }

    private void OnEnable()
    {
        transform.localScale = Vector3.zero;
        // OutBack overshoots slightly before settling, and SetUpdate(true) makes the tween ignore
        // Time.timeScale, so it still animates when time is scaled to zero.
        transform.DOScale(origin_scale, scale_time).SetEase(Ease.OutBack).SetUpdate(true).SetDelay(delay);
    }

    // Start is called before the first frame update
    void Start()
    {
        // The button must sit directly under the panel, which sits directly under the canvas,
        // because the click handlers disable both of these cached objects.
        reward_panel = transform.parent.gameObject;
        reward_canvas = reward_panel.transform.parent.gameObject;
        reward_button = GetComponent<Button>();
    }

    private void OnDisable()
    {
        // Hiding the hover background here keeps a stale description from showing when the panel
        // is reopened.
        if (description_bg != null)
        {
            description_bg.SetActive(false);
        }
    }

    public void Set_current_reward(Reward_type reward)
    {
        current_reward = reward;
        // A Reward_type with no case leaves current_reward_script as whatever an earlier call set.
        switch (reward)
        {
            case Reward_type.Rare_candy:
                // 참조할 스크립트 선택 
                current_reward_script = rewards[1];

                title_text.text = "이상한 사탕";
                description_text.text = "기묘한 기운이 흘러나오는 사탕이다.\n....먹어도 되나? \n\n애드온 레벨 +1";
                break;
            // The blacksmith reward reuses the addon tables with the row id "Weapon". Each text is
            // null-checked because a button may lack some of these fields.
            case Reward_type.Black_smith:
                current_reward = reward;
                current_reward_script = rewards[2];

                if (title_text != null)
                {
                    title_text.text = Get_typeName_localized_texts("Weapon")[0];
                }
                if (tag_text != null)
                {
                    tag_text.text = Get_tag_localized_texts("Weapon")[0];
                }
                if (hover_name_text != null)
                {
                    hover_name_text.text = Get_typeName_localized_texts("Weapon")[0];
                }
                if (hover_description_text != null)
                {
                    hover_description_text.text = Get_hackerDescription_localized_texts("Weapon");
                }
                if (description_bg != null && weapon_hover_sprite != null)
                {
                    description_bg.GetComponent<Image>().sprite = weapon_hover_sprite;
                }
                break;
            case Reward_type.Food:
                //참조할 스크립트 선택 
                current_reward_script = rewards[3];

                title_text.text = "오므라이스";
                description_text.text = "보기만 해도 배가 든든해지는 오므라이스다.\n\n전체 체력의 20% 회복";
                break;
            case Reward_type.Ethereum:
                title_text.text = "아이더리움";
                description_text.text = "시뮬레이터 외부에서도 유용하게 사용할 수 있는 가상화폐다.\n누가 보기 전에 빨리 주머니에 넣어야겠다.\n\n100 아이더리움 획득";
                //참조할 스크립트 선택 
                current_reward_script = rewards[4];
                break;
            case Reward_type.Relic:
                title_text.text = "유물상자";
                description_text.text = "무슨 아이템이 들어있을지 알 수 없다.\n두근두근하다.\n\n무작위 유물 추가 +1";
                // Reward_relic 스크립트를 Reward_base로 할당해줘요.
                current_reward_script = rewards[5];
                break;
        }
    }

    /// <summary>
    /// The relic overload always uses slot 5 and takes its title from the relic's own name field in
    /// the current settings language.
    /// </summary>
    public void Set_current_reward(C_Relic_DT relic)
    {
        current_reward = Reward_type.Relic;
        current_reward_script = rewards[5];

        // Reward_relic에 relic 할당
        if (rewards[5] as Reward_relic != null)
            (rewards[5] as Reward_relic).relic = relic;

        var lang = Settings_static_data.lang;
        lang = Infinity_mode_data_manager.Get_langage_id(lang);
        title_text.text = relic.F_dt_relic_name.Get<string>(lang);
    }

    /// <summary>
    /// The addon's enum name is the single key for everything below. For an addon value named X,
    /// the tables are queried with GetEntity("X"), and the sprite named "X" becomes the hover
    /// background.
    /// </summary>
    public void Set_current_reward(Reward_type reward, Addon_type addon)
    {
        current_reward = reward;
        current_reward_script = rewards[0];
        Reward_addon reward_addon = current_reward_script as Reward_addon;
        

        reward_addon.addon_item_type = addon;
        reward_addon.button_idx = button_idx;

        addon_type = addon;

        if (title_text != null)
        {
            title_text.text = Get_typeName_localized_texts(addon_type.ToString())[0];
        }
        if (tag_text != null)
        {
            tag_text.text = Get_tag_localized_texts(addon_type.ToString())[0];
        }
        if (hover_name_text != null)
        {
            hover_name_text.text = Get_typeName_localized_texts(addon_type.ToString())[0];
        }
        if (hover_description_text != null)
        {
           
            hover_description_text.text =Get_hackerDescription_localized_texts(addon_type.ToString());
        }

        // Every sprite is checked, so the last name match wins; with no match the background keeps
        // its previous sprite.
        for (int i = 0; i < description_bg_sprites.Length; i++)
        {
            if (description_bg_sprites[i].name.Equals(addon_type.ToString()))
            {
                description_bg.GetComponent<Image>().sprite = description_bg_sprites[i];

            }
        }
    }

    public void Click_to_reward_select()
    {
        // Relics go through this handler only with gamepad input; mouse relic picks come through
        // Click_to_reward_select_mouse, which takes the relic as an argument.
        if (current_reward == Reward_type.Relic)
        {
            if (Input_device_checker.instance.current_input != Input_type.GamePad)
            {
                return;
            }
        }
       

        var player = GameObject.FindGameObjectWithTag("Player");
        current_reward_script.Select_reward(player);

        // The default GetComponentsInChildren skips inactive objects and includes this button;
        // disabling each one also runs its OnDisable, hiding its hover background.
        var reward_get_buttons = reward_panel.GetComponentsInChildren<Reward_select_button>();
        foreach (var button in reward_get_buttons)
        {
            button.gameObject.SetActive(false);
        }

        // Only a relic choice resets the combat state here.
        if (current_reward == Reward_type.Relic)
        {
            if (Infinity_mode_game_manager.instance != null)
            {
                Infinity_mode_game_manager.instance.state = Combat_state.Ordinary;
            }

        }

        reward_canvas.SetActive(false);
    }

    // 마우스 유물습득 특화
    public void Click_to_reward_select_mouse(C_Relic_DT relic)
    {
        var player = GameObject.FindGameObjectWithTag("Player");

        // Falls back to the relic slot when no Set_current_reward overload has run yet.
        if (current_reward_script == null)
        {
            current_reward_script = rewards[5];
        }

        (current_reward_script as Reward_relic).relic = relic;

        current_reward_script.Select_reward(player);

        var reward_get_buttons = reward_panel.GetComponentsInChildren<Reward_select_button>();
        foreach (var button in reward_get_buttons)
        {
            button.gameObject.SetActive(false);
        }

        if (current_reward == Reward_type.Relic)
        {
            if (Infinity_mode_game_manager.instance != null)
            {
                Infinity_mode_game_manager.instance.state = Combat_state.Ordinary;
            }

        }

        reward_canvas.SetActive(false);
    }

    /// <summary>
    /// Looks up the row by id in the named table and reads the field named by the language id. The
    /// result is wrapped in a one-element array, and callers take index 0.
    /// </summary>
    protected string[] Get_typeName_localized_texts(string selected_id)
    {
        BGEntity _dt_entity = BGRepo.I["Addon_type_name_DT"].GetEntity(selected_id);
        string lang = Infinity_mode_data_manager.Get_langage_id(Settings_static_data.lang);
        string typeName = _dt_entity.Get<string>(lang);

        string[] value = { typeName };
        return value;
    }


    protected string[] Get_tag_localized_texts(string selected_id)
    {
        BGEntity _dt_entity = BGRepo.I["Addon_tag_DT"].GetEntity(selected_id);
        string lang = Infinity_mode_data_manager.Get_langage_id(Settings_static_data.lang);
        string typeName = _dt_entity.Get<string>(lang);

        string[] value = { typeName };
        return value;
    }

    protected string Get_hackerDescription_localized_texts(string addonType)
    {
        BGEntity _dt_entity = BGRepo.I["Addon_hacker_tooltip_DT"].GetEntity(addonType);
        string lang = Infinity_mode_data_manager.Get_langage_id(Settings_static_data.lang);
        string typeName = _dt_entity.Get<string>(lang);

        return typeName;
    }

    /// <summary>
    /// Shown only for a configured relic with a description field present. It also registers this
    /// button with the game manager as the active relic button.
    /// </summary>
    public void Show_relic_content()
    {
        if(current_reward != Reward_type.Relic)
        {
            return;
        }

        if (description_text == null)
        {
            return;
        }

        if ((rewards[5] as Reward_relic) == null)
        {
            return;
        }

        Infinity_mode_game_manager.instance.SetRelicButtonIndex(gameObject);
        var addon_entity = (rewards[5] as Reward_relic).relic;

        // The sub description comes from a separate table keyed by the relic's F_name.
        var sub_ent = C_Relic_sub_descripition.GetEntity(addon_entity.F_name);

        var lang = Settings_static_data.lang;
        lang = Infinity_mode_data_manager.Get_langage_id(lang);

        // When the relic carries a value list, its entries fill the placeholders of the localized
        // text through string.Format. For example, the text "+{0}% damage" with the list [15]
        // becomes "+15% damage".
        if (addon_entity.F_dt_relic_description.F_ls_value != null && addon_entity.F_dt_relic_description.F_ls_value.Count > 0)
        {
            description_text.text = string.Format(addon_entity.F_dt_relic_description.Get<string>(lang), addon_entity.F_dt_relic_description.F_ls_value.ToArray());
        }
        else
        {
            description_text.text = addon_entity.F_dt_relic_description.Get<string>(lang);
        }

        sub_description_text.text = sub_ent.Get<string>(lang);
    }

    /// <summary>
    /// 패널 닫기전 호출하여 이동간 발생할수 있는 버그 방지 
    /// 1. bpm 
    /// 2. 이동개시 -> OnDisable -> 제어불능 
    /// </summary>
    public void Deselect()
    {
        // The currently selected UI object is stored in last_selected_go before the selection is
        // cleared.
        if (Infinity_mode_game_manager.instance != null)
        {
            Infinity_mode_game_manager.instance.last_selected_go = EventSystem.current.currentSelectedGameObject;
        }
        EventSystem.current.SetSelectedGameObject(null);
    }

    /// <summary>
    /// Throws if description_bg is unassigned, unlike OnDisable, which checks it.
    /// </summary>
    public void Show_hover_description(bool active)
    {
        description_bg.SetActive(active);
    }

    /// <summary>
    /// Moves the shared tooltip owned by Addon_manager to the mouse's screen position. It fills the
    /// tooltip from the addon_type field stored by the addon overload.
    /// </summary>
    public void PopUp_hacker_tooltip(Addon_type type)
    {
        Addon_manager.instance.hackerTooltipParent.transform.position = Input.mousePosition;
        string typeName = Get_typeName_localized_texts(addon_type.ToString())[0];
        string typeDescription = Get_hackerDescription_localized_texts(addon_type.ToString());
        Addon_manager.instance.hackerTooltipNameText.text = typeName;
        Addon_manager.instance.hackerTooltipContentText.text = typeDescription;
        Addon_manager.instance.hackerTooltipParent.SetActive(true);
    }

    /// <summary>
    /// 외부에서 확인
    /// </summary>
    public void Popup_tooltip_info()
    {
        PopUp_hacker_tooltip(addon_type);
    }

    /// <summary>
    /// 외부에서 확인
    /// </summary>
    public void Popdown_tooltip_info()
    {
        // Hides the shared tooltip object, whichever button opened it.
        Addon_manager.instance.hackerTooltipParent.SetActive(false);
    }
}
