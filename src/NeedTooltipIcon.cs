/*
 * Shows a shared tooltip over this icon while the pointer is on it. On enter it fetches the
 * localized title and content for my_build_code and formats them with the addon description's
 * value list when that list has entries. It then moves the tooltip to the icon's position and
 * shows it. On exit it hides the tooltip.
 */
using BansheeGz.BGDatabase;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

public class NeedTooltipIcon : MonoBehaviour
    ,IPointerEnterHandler, IPointerExitHandler
{
    public string my_build_code;

    public GameObject toolTipGameObject;
    public RectTransform toolTipRect;
    public TextMeshProUGUI toolTipTitleText;
    public TextMeshProUGUI toolTipContentText;

    private RectTransform myRect;

    public bool is_weapon;
    void Awake()
    {
        myRect = GetComponent<RectTransform>();
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        // A code with no addon description row shows no tooltip. This also keeps the text lookup
        // below from running for such codes.
        if (my_build_code == null)
            return;


        C_Addon_description_DT addon_description_DT
            = C_Addon_description_DT.GetEntity(my_build_code);

        if (addon_description_DT == null)
            return;

        string[] texts = Infinity_mode_data_manager.Instance.Get_localized_textsFromAddonTooltip(my_build_code);

        if (addon_description_DT != null && addon_description_DT.F_ls_value != null 
            && addon_description_DT.F_ls_value.Count > 0 )
        {
            // Title and content are formatted with the same value list, so placeholders in either
            // text get filled.
            toolTipTitleText.text = string.Format(texts[0],addon_description_DT.F_ls_value.ToArray());
            toolTipContentText.text = string.Format(texts[1], addon_description_DT.F_ls_value.ToArray());
        }else
        {
            toolTipTitleText.text = texts[0];
            toolTipContentText.text = texts[1];
        }

        toolTipRect.position = myRect.position;

        toolTipGameObject.SetActive(true);   
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (is_weapon)
        {
            toolTipGameObject.SetActive(false);
            return;
        }else
        {
            toolTipGameObject.SetActive(false);
        }

    }
}
