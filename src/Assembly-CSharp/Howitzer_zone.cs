/*
 * Rescales a zone on each enable by the player's rocket range and attack range bonuses, starting
 * from a fixed unit scale rather than the prefab's own, and does nothing if no player character
 * exists.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using UnityEngine;

public class Howitzer_zone : MonoBehaviour
{
    
    private Vector3 originScale = new Vector3(1.0f, 1.0f, 1.0f);
    
    private void OnEnable()
    {
        if (TopDown_custom_myCharacter.instance == null)
        {
            return;
        }
        if (TopDown_custom_myCharacter.character_status_base == null)
        {
            TopDown_custom_myCharacter.instance.Set_character();
        }
        
        transform.localScale = originScale * TopDown_custom_myCharacter.character_status_base.rocketRangeBonus.Value * TopDown_custom_myCharacter.character_status_base.atk_range_bonus.Value;
        
    }
}
