/*
 * Shows one dictionary entry as found or locked. Check_get_ooparts reads a saved bool under
 * ooparts_code, and Set_icon picks the icon and tint from that flag, so Check_get_ooparts must run
 * first for Set_icon to show saved progress.
 */
using UnityEngine;
using UnityEngine.UI;

public class Dictionary_ooparts_button : MonoBehaviour
{
    public string ooparts_code;


    public bool is_find_ooparts;

    public Image icon_image;

    public Color unlock_color;
    public Color lock_color;

    void Awake()
    {
        
    }
    public void Check_get_ooparts()
    {
        // A missing save key counts as not found.
        if(!ES3.KeyExists(ooparts_code))
        {
            is_find_ooparts = false;
        }else
        {
            is_find_ooparts = ES3.Load<bool>(ooparts_code);
        }
    }

    public void Set_icon()
    {
        if(is_find_ooparts)
        {
            C_Relic_DT relic_DT = C_Relic_DT.GetEntity(ooparts_code);
            if(relic_DT!=null)
            {
                icon_image.sprite = relic_DT.F_s_icon;
            }

            icon_image.color = unlock_color;
        }else
        {
            icon_image.color = lock_color;
            icon_image.sprite = Addon_dictionary_manager.instance.question_sprite;
        }


    }
}
