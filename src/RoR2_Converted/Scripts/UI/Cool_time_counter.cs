/*
 * Holds a target image, a start flag and a skill reference; it defines no behavior.
 */
using UnityEngine;
using UnityEngine.UI;

public class Cool_time_counter : MonoBehaviour
{
    public Image target_image;
    public bool is_start;
    public Skill_ability target_skill;
}
