/*
 * Colors a node's frame by rarity name and caches its Highlight_tooltip on Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class Selected_node : MonoBehaviour
{
    public enum Selected_node_type {Addon, Relic, Weapon}
    public Selected_node_type type;
    public Image frame;
    public Highlight_tooltip highlightToolTipScript;

    public Color normal_color;
    public Color legend_color;
    public Color duo_color;
    void Awake()
    {
        highlightToolTipScript = GetComponent<Highlight_tooltip>();
    }

    public void Set_frame_color(string type)
    {
        // Switches on the string parameter, which hides the enum field of the same name; names
        // other than Normal, Legend and Duo leave the color unchanged.
        switch (type)
        {
            case "Normal":
                frame.color = normal_color;
                break;
            
            case "Legend":
                frame.color = legend_color;
                break;

            case "Duo":
                frame.color = duo_color;
                break;
        }
    }
}
