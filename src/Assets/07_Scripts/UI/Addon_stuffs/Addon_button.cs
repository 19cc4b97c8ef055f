/*
 * Drives one add-on button in the UI. On hover it moves the connector's shared tooltip box onto
 * itself and asks the connector to fill it, and on exit it hides that box again. Set_icon picks
 * the popup sprite from save data and the sprite atlas, then switches on a sibling legend or duo
 * effect object based on current_addon_id. Awake finds those two effect objects by name under the
 * parent, and both are switched off whenever the button is disabled.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using System;
using UnityEngine.Serialization;
using UnityEngine.EventSystems;

public class Addon_button : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    [Header("Icon Sprite")]
    private GameObject highlight;

    private GameObject icon_highlight;
    private Image icon_window_image;
    public Image[] normal_icon_images;
    private RectTransform rectTransform;

    private Image icon_image_1;
    private Icon_image_popup icon_image_1_script;
    private Image icon_image_2;
    private Icon_image_popup icon_image_2_script;
    private Image icon_image_3;
    private Icon_image_popup icon_image_3_script;
    private Image icon_image_4;
    private Icon_image_popup icon_image_4_script;

    private Image icon_image_special;
    public Sprite icon_sprite;

    [Header("Tool tips")]
    public bool is_tip_0 = false;
    public GameObject tool_tip_0;
    public bool is_tip_1 = false;
    public GameObject tool_tip_1;

    [Header("Addon informations")]
    public Addon_connector_ui addon_connector_script;
    private TextMeshProUGUI name_text;
    private TextMeshProUGUI content_text;
    private TextMeshProUGUI addon_value_0_name_text_ui;
    private TextMeshProUGUI addon_value_0_value_text_ui;
    private TextMeshProUGUI addon_value_1_name_text_ui;
    private TextMeshProUGUI addon_value_1_value_text_ui;

    public Image change_ui;

    public bool set_info;


    [Header("Addon properties")]
    public bool need_requirement;
    public bool requirement_ready;
    public string current_addon_id;
    public Addon_type addon_type;
    public int final_value;
    public Addon_grade addon_grade;
    public Addon_tag addon_tag;
    public int addon_level;
    public Image current_popup_image;


    [Header("VFX")]
    public GameObject legendVfx;
    public GameObject duoVfx;
    private RectTransform mousePointerPos;

    void Awake()
    {
        rectTransform = GetComponent<RectTransform>();
        // Transform.Find returns null when no child has that name, so the parent must hold
        // children named LegendVfx and DuoVfx or reading .gameObject throws.
        legendVfx = transform.parent.transform.Find("LegendVfx").gameObject;
        duoVfx = transform.parent.transform.Find("DuoVfx").gameObject;
    }

    public void PopUp_specialVfx()
    {
        // Only the last character of the id is checked: an id ending in 5 enables the legend
        // effect, one ending in 6 enables the duo effect, and any other id enables neither; the
        // effects are switched off only in OnDisable.
        if (current_addon_id.EndsWith("5"))
        {
            legendVfx.SetActive(true);
        }
        else if(current_addon_id.EndsWith("6"))
        {
            duoVfx.SetActive(true);
        }
    }

    void OnDisable()
    {
        duoVfx.SetActive(false);
        legendVfx.SetActive(false);
    }

    public void Set_icon(string upgrade_id)
    {
        var recevied_codes = ES3.Load<System.Collections.Generic.List<string>>("Equiped_soul_codes");
        var pair_after_code = SoulCodeManager.Instance.Find_pair_after_code(upgrade_id);
        // If the paired code for this upgrade is among the codes saved under Equiped_soul_codes,
        // the paired sprite is shown. Otherwise the upgrade's own sprite is used only when the
        // lookup is not null, so a missing sprite leaves the previous one in place.
        if(recevied_codes.Contains(pair_after_code))
        {
            current_popup_image.sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite(pair_after_code);
        }
        else
        {
            var sprite_find_by_code = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite(upgrade_id);
            if(sprite_find_by_code != null)
            {
                current_popup_image.sprite = sprite_find_by_code;
            }
        }

        // This reads current_addon_id rather than upgrade_id, so that field must already hold the
        // shown add-on before Set_icon is called.
        PopUp_specialVfx();
    }

    public void Popup_origin_info()
    {
        // Shows the connector's currently selected upgrade, unlike Popup_Pointer_enter_info, which
        // shows this button's own add-on.
        addon_connector_script.Popup_info_when_mouse_on_button(addon_connector_script.current_selected_upgrade_id);
    }

    public void Popup_Pointer_enter_info()
    {
        addon_connector_script.Popup_info_when_mouse_on_button(current_addon_id);
    }

    public void Popup_tooltip_info()
    {
        // The shared box is moved and shown before its content is filled; every button uses the
        // same box, so any pointer exit hides it.
        addon_connector_script.mouseOnTooltipBoxRect.position = rectTransform.position;
        addon_connector_script.mouseOnTooltipBoxObject.SetActive(true);
        addon_connector_script.PopUp_toolTip_when_mouseOnButton(current_addon_id);
    }
    

    public void Popdown_tooltip_info()
    {
        addon_connector_script.mouseOnTooltipBoxObject.SetActive(false);
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        Popup_tooltip_info();
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        Popdown_tooltip_info();
    }
}
