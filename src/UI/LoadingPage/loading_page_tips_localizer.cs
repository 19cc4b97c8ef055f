/*
 * Shows a random localized tip when the loading-page text is enabled. Awake collects one name per
 * tips row, and OnEnable uses only the list's count to pick a row id as a number string. The row's
 * text is read in the current language, or from the t_english column when no language is set.
 */
using System.Collections.Generic;
using BansheeGz.BGDatabase;
using MoreMountains.Feedbacks;
using MoreMountains.Tools;
using TMPro;
using UnityEngine;
using static MoreMountains.Tools.MMDebug;

public class Loading_page_tips_localizer : MonoBehaviour
{


    TextMeshProUGUI tip_text;

    void Awake()
    {
        tip_text = GetComponent<TextMeshProUGUI>();
        C_LoadingPage_tips_DT.ForEachEntity(
        (C_LoadingPage_tips_DT entity)=>
        {
            loadingPage_tip_names.Add(entity.F_name);
        }
        );
    }

    List<string> loadingPage_tip_names = new List<string>();

    private void OnEnable()
    {
        if(loadingPage_tip_names.Count == 0)
        {
            return;
        }

        // Integer Random.Range excludes the maximum, so 5 rows give ids 1 to 4. A row must carry
        // that number as its name, or the tip comes back null.
        var random = Random.Range(1, loadingPage_tip_names.Count);
        var local_text =Get_localized_tips(random.ToString());
   
        tip_text.text = local_text;
    }

    protected string Get_localized_tips(string tip_number)
    {
        

        var weapon_upgradeDescription_DT
           = C_LoadingPage_tips_DT.GetEntity(tip_number);

        if(weapon_upgradeDescription_DT == null)
        {
            return null;
        }

        var local_id = "t_english";

        if (!string.IsNullOrEmpty(Settings_static_data.lang))
        {
            local_id = Infinity_mode_data_manager.Get_langage_id(Settings_static_data.lang);
        }

     
        var local_description = weapon_upgradeDescription_DT.Get<string>(local_id);

        return local_description;
    }
}
