/*
 * Holds references to one damage-meter row's UI: an icon and a name label, plus a slider with its
 * fill image and damage text. It has no methods, so these public fields are set in the Inspector
 * or by other scripts.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Dorsatra.Roguelike;
using DarkTonic.MasterAudio;

public class Damage_meter_slot : MonoBehaviour
{
    //--------------------------------------------------public파트 ---------------------------
    public Image slot_icon_image;
    public TextMeshProUGUI slot_name_text;
    //--------------------------------------------------public파트 ---------------------------

    //--------------------------------------------------SERIALIZE FIELD 파트 ---------------------------
    public Slider damage_slider;
    public Image slider_fiill_image;
    public TextMeshProUGUI slider_damage_text;
    //--------------------------------------------------SERIALIZE FIELD 파트 ---------------------------


}
