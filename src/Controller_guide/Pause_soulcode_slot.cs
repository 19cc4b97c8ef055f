/*
 * Shows a tooltip with the localized name and description of one soulcode on the pause screen.
 * Show_tooltip moves the tooltip to spawn_pos. Codes starting with "SA" or "SS" go to the addon
 * tables and all other codes go to the weapon-upgrade tables. Both lookups read the column for the
 * current language and fill numbered placeholders from the description row's value list.
 * Exit_tooltip hides the tooltip again.
 */
using BansheeGz.BGDatabase;
using TMPro;
using UnityEngine;

public class Pause_soulcode_slot : MonoBehaviour
{
    public RectTransform tooltip_rect;

    public string soulcode_code;

    public TextMeshProUGUI tooltip_name_text;
    public TextMeshProUGUI tooltip_des_text;

    public RectTransform spawn_pos;

    public bool is_active;
    public void Show_tooltip()
    {
        // A null code or an inactive slot shows nothing, while an empty string passes this check
        // and goes to the weapon lookup.
        if(soulcode_code == null || !is_active)
        {
            return;
        }

        tooltip_rect.gameObject.SetActive(true);

        
        tooltip_rect.transform.position = spawn_pos.position;



        if(soulcode_code.StartsWith("SA") || soulcode_code.StartsWith("SS") )
        {
            string[] localized_texts = Get_addon_localized_texts(soulcode_code, true);

            tooltip_name_text.text = localized_texts[0];
            tooltip_des_text.text = localized_texts[1];
        }else
        {
            string[] localized_texts = Get_weapon_localized_texts(soulcode_code, true);

            tooltip_name_text.text = localized_texts[0];
            tooltip_des_text.text = localized_texts[1];
        }
      

    }

    public void Exit_tooltip()
    {
        tooltip_rect.gameObject.SetActive(false);
    }

    /// <summary>
    /// Name and description rows must both exist for the code, because Get is called on them before
    /// any null test. The later test only guards the formatting step.
    /// </summary>
    protected string[] Get_weapon_localized_texts(string selected_id, bool addon)
    {

        var repo = BGRepo.I;

        var weapon_upgradeName_DT = C_Weapon_upgradeName_DT.GetEntity(selected_id);
        var weapon_upgradeDescription_DT
            = C_Weapon_upgradeDescription_DT.GetEntity(selected_id);

        // The language column id is derived from Settings_static_data.lang through Get_langage_id.
        var local_id=Infinity_mode_data_manager.Get_langage_id(Settings_static_data.lang);


        var local_name = weapon_upgradeName_DT.Get<string>(local_id);
        var local_description = weapon_upgradeDescription_DT.Get<string>(local_id);


        if (weapon_upgradeDescription_DT != null && weapon_upgradeDescription_DT.F_ls_value != null && weapon_upgradeDescription_DT.F_ls_value.Count > 0)
        {
            local_description = string.Format(local_description, weapon_upgradeDescription_DT.F_ls_value.ToArray());
        }

        // A missing description is shown as red "This is null" rather than left empty.
        if (local_description == null)
        {
            local_description = "<color=red>This is null</color>";
        }

        return new string[2] { local_name, local_description };
    }

    /// <summary>
    /// Same steps as the weapon lookup, run against the addon name and description tables.
    /// </summary>
    protected string[] Get_addon_localized_texts(string selected_id, bool addon)
    {

        var repo = BGRepo.I;

        var addon_name_DT = C_Addon_name_DT.GetEntity(selected_id);
        var addon_description_DT
            = C_Addon_description_DT.GetEntity(selected_id);

        var local_id = Infinity_mode_data_manager.Get_langage_id(Settings_static_data.lang);
        var local_name = addon_name_DT.Get<string>(local_id);
        var local_description = addon_description_DT.Get<string>(local_id);


        if (addon_description_DT != null && addon_description_DT.F_ls_value != null && addon_description_DT.F_ls_value.Count > 0)
        {
            local_description = string.Format(local_description, addon_description_DT.F_ls_value.ToArray());
        }

        if (local_description == null)
        {
            local_description = "<color=red>This is null</color>";
        }

        return new string[2] { local_name, local_description };
    }
    
    
}
