/*
 * Shows a shared tooltip beside a UI element when the element is selected or hovered. It hides the
 * tooltip by setting alpha to 0 on deselect or pointer exit, and toggles an optional highlight
 * frame alongside. Set_texts supplies the texts, which are written when the tooltip shows. The
 * Tooltip_rt setter supplies the tooltip and caches its CanvasGroup and text children, so it must
 * be assigned before anything can appear.
 */
using MoreMountains.TopDownEngine;
using MoreMountains.Tools;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Highlight_tooltip : MonoBehaviour
    , ISelectHandler,  IPointerEnterHandler, IPointerExitHandler, IDeselectHandler
{
    protected TextMeshProUGUI name_text;
    protected TextMeshProUGUI description_text;

    protected string assign_name;
    protected string assign_description;
    protected RectTransform rt;

    protected GameObject highlight_tooltip;
    protected RectTransform tooltip_rt;

    public RectTransform Tooltip_rt
    {
        get
        {
            return tooltip_rt;
        }
        set
        {
            tooltip_rt = value;
            // The value must be non-null and its object must have a CanvasGroup and children named
            // Name_text and Description_text.
            highlight_tooltip = value.gameObject;
            tooltip_group = highlight_tooltip.GetComponent<CanvasGroup>();

            name_text = highlight_tooltip.transform.Find("Name_text").GetComponent<TextMeshProUGUI>();
            description_text = highlight_tooltip.transform.Find("Description_text").GetComponent<TextMeshProUGUI>();
        }
    }
    public Selected_node_manager node_manager;
    public GameObject highLightFrame;

    protected CanvasGroup tooltip_group;
    protected Vector2 size;
    void Awake()
    {
        rt = GetComponent<RectTransform>();
    }

    

    public void OnPointerEnter(PointerEventData eventData)
    {
        Show_tooltip();
        if(highLightFrame)
        {
            highLightFrame.SetActive(true);
        }
        
    }

    private void OnDisable()
    {
        if(highLightFrame)
        {
            highLightFrame.SetActive(false);
        }
    }

    public void OnSelect(BaseEventData eventData)
    {
        if (highLightFrame)
        {
            highLightFrame.SetActive(true);
        }
        Show_tooltip();
    }

    public void OnDeselect(BaseEventData eventData)
    {
        if(highlight_tooltip!=null)
        {
            tooltip_group.alpha = 0;
        }

        if(highLightFrame)
        {
            highLightFrame.SetActive(false);
        }
    }



    protected void Show_tooltip()
    {
        rt = GetComponent<RectTransform>();


        size = new Vector2(rt.rect.width , rt.rect.height);

        // The screen position comes from the Camera on the InputManager singleton, which must
        // carry one.
        var main_cam = MMSingleton<InputManager>.Instance.GetComponent<Camera>();
        var pos = main_cam.WorldToScreenPoint(rt.position);


        if(highlight_tooltip==null)
        {
            return;
        }
        Vector2 t_offset = Vector2.zero;
      

        // The offset is half the element plus half the tooltip, which places the two edge to edge
        // on the side facing screen centre. For example, a 100-wide element on the right half with
        // a 300-wide tooltip gives an x offset of −200.
        if (pos.x >= Screen.width * 0.5f)
        {
            t_offset.x = -(size.x * 0.5f) - (tooltip_rt.rect.width * 0.5f);
        }
        else
        {
            t_offset.x = size.x * 0.5f + (tooltip_rt.rect.width * 0.5f);
        }

        // Below mid-screen the tooltip goes above the element, otherwise below it.
        if (pos.y < (Screen.height * 0.5f))
        {
            t_offset.y = size.y * 0.5f + (tooltip_rt.rect.height * 0.5f);
        }
        else
        {
            t_offset.y = -(size.y * 0.5f) - (tooltip_rt.rect.height * 0.5f);
        }



        // The offset is added in screen space and converted back to world space with the same
        // camera.
        tooltip_rt.position = main_cam.ScreenToWorldPoint(main_cam.WorldToScreenPoint(rt.position)+(Vector3)t_offset);

        // node_manager must be assigned. When is_after_add_offset is set, the offset is added a
        // second time in world units.
        if(node_manager.is_after_add_offset)
        {
            tooltip_rt.position += (Vector3)t_offset;
        }

        if (name_text != null)
        {
            name_text.text = assign_name;
        }

        if (description_text != null)
        {
            description_text.text = assign_description;
        }

        tooltip_group.alpha = 1;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (highlight_tooltip != null)
        {
            tooltip_group.alpha = 0;
        }

        if(highLightFrame)
        {
            highLightFrame.SetActive(false);
        }
    }
    public void Set_texts(string name , string description)
    {
        assign_name = name;
        assign_description = description;
    }

    public void Set_tooltip_alpha(float alpha)
    {
        tooltip_group.alpha = alpha; 
    }

    /// <summary>
    /// Walks up to the topmost ancestor and returns null when this object has no parent.
    /// </summary>
    public Transform Return_parent()
    {
        var temp = transform.parent;
        Transform root_parent = null;

        while (temp != null)
        {
            if (temp.parent != null)
            {
                temp = temp.parent;
            }
            else
            {
                root_parent = temp;
                temp = null;
            }
        }

        return root_parent;
    }


}
