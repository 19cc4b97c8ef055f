/*
 * Shows the current cost of the first Skill_ability found at Start as this object's text, and
 * rewrites it on every physics step.
 */
using UnityEngine;
using MoreMountains.TopDownEngine;
using UnityEngine.UI;
using TMPro;
public class Skill_gem_beside_aim : MonoBehaviour
{
    TextMeshProUGUI text;
    Skill_ability skill;
    // Start is called before the first frame update
    void Start()
    {
        text = GetComponent<TextMeshProUGUI>();
        skill = FindObjectOfType<Skill_ability>();
    }

    void FixedUpdate()
    {
        string text_this = skill.current_cost.ToString();
        text.text = text_this;
    }
}
