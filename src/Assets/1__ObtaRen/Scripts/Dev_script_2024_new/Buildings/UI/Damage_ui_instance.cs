/*
 * Holds the text fields, slider and fill image for one row of a damage statistics display, plus a
 * running damage total. It has no logic of its own.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using TMPro;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

public class Damage_ui_instance : MonoBehaviour
{
    public TextMeshProUGUI attacker_name_text;
    public TextMeshProUGUI damage_text;
    public float damage_sum;
    public TextMeshProUGUI percentage_text;
    public TextMeshProUGUI hitted_enemies_count_Text;
    public TextMeshProUGUI current_level_play_time_text;
    public Slider damage_slider; 
    public Image fill_image;
}
