/*
 * Shows the player's health as current/max, refreshed every LateUpdate. The Health component is
 * cached from TopDown_custom_myCharacter.instance, and until that instance exists the text is left
 * unchanged.
 */
using MoreMountains.TopDownEngine;
using TMPro;
using UnityEngine;
using Dorsatra.Roguelike.TopDown_Custom;

public class Player_health_text : MonoBehaviour
{
    protected TextMeshProUGUI text;

    protected Health player_health;

    // Start is called before the first frame update
    void Start()
    {
        text = GetComponent<TextMeshProUGUI>();
    }

    void LateUpdate()
    {
        if (player_health == null)
        {
            if (TopDown_custom_myCharacter.instance == null)
            {
                return;
            }

            player_health = TopDown_custom_myCharacter.instance.GetComponent<Health>();
        }

        text.text = string.Format("{0}/{1}", player_health.CurrentHealth.ToString(), player_health.MaximumHealth.ToString());
    }
}
