/*
 * Scales the water pool when it is enabled and shows the base model or one of the three shark
 * models when the matching Spawn method is called. Disabling the pool hides all four, so a reused
 * pool starts empty.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using UnityEngine;

public class Water_pool_script : MonoBehaviour
{
    public GameObject model;
    public GameObject baby;
    public GameObject mommy;
    public GameObject daddy;
    private void OnEnable()
    {
        if (TopDown_custom_myCharacter.instance)
        {
            // The scale is the attack range bonus times the rocket range bonus. For example,
            // bonuses of 1.2 and 1.5 give a uniform scale of 1.8. The pool is not rescaled when
            // the player character is missing.
            transform.localScale = Vector3.one * TopDown_custom_myCharacter.character_status_base.atk_range_bonus.Value * TopDown_custom_myCharacter.character_status_base.rocketRangeBonus.Value;
        }
    }

    public void Spawn_model()
    {
        model.SetActive(true);
    }

    public void Spawn_baby()
    {
        baby.SetActive(true);
    }
    
    public void Spawn_mommy()
    {
        mommy.SetActive(true);
    }
    public void Spawn_daddy()
    {
        daddy.SetActive(true);
    }
    
    private void OnDisable()
    {
        model.SetActive(false);
        baby.SetActive(false);
        mommy.SetActive(false);
        daddy.SetActive(false);
    }
   
}
