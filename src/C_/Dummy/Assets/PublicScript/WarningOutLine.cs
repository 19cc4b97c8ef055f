// The settings of one warning circle, written from SB_Custom_Warning_Outline.Init_OutLine and the bosses that fill it.
using UnityEngine;

[System.Serializable]
public class WarningOutLine
{
    public float life_time = 1f;
    public float out_line_range = 3f;
    public float out_line_expand_time = 0.2f;
    public float in_circle_range = 3f;
    public float in_circle_expand_time = 0.2f;
    public float icon_size = 0.21f;
    public float icon_expand_time = 0.2f;

    public Color in_color = Color.red;
    public Color out_color = Color.red;
    public Color icon_color = Color.white;
}
