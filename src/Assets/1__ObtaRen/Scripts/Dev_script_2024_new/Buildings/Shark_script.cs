/*
 * Animation hooks for the shark summoned by the player's howitzer. Shark_DamageZone_on plays the
 * eat feedback and places a pooled explosion at the shark, with touch damage set by the howitzer's
 * shark level.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using DarkTonic.MasterAudio;
using DG.Tweening;
using MoreMountains.Feedbacks;
using MoreMountains.TopDownEngine;
using UnityEngine;

public class Shark_script : MonoBehaviour
{
    public Weapon_howitzer_new howitzer_script;

    public MMFeedbacks sharkEatFeedbacks;
    void Start()
    {
        // When it is not assigned in the Inspector, it is taken at Start from the player's current
        // main weapon.
        if (howitzer_script == null)
        {
            howitzer_script = TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon.gameObject.GetComponent<Weapon_howitzer_new>();
        }
    }
    public void Turn_off_Water()
    {
        gameObject.SetActive(false);
    }

    public void Shark_DamageZone_on()
    {
        sharkEatFeedbacks?.PlayFeedbacks();
        var pooling = Addon_manager.instance.shark_explosion_pooler.GetPooledGameObject();
        // Levels 1, 2 and 3 map to the baby, mommy and daddy damage values. Any other level leaves
        // the pooled object's DamageCaused unchanged.
        if (howitzer_script.shark_level == 1)
        {
            pooling.GetComponent<DamageOnTouch>().DamageCaused = howitzer_script.baby_shark_damage;
        }
        else if (howitzer_script.shark_level == 2)
        {
            pooling.GetComponent<DamageOnTouch>().DamageCaused = howitzer_script.mommy_shark_damage;
        }
        else if (howitzer_script.shark_level == 3)
        {
            pooling.GetComponent<DamageOnTouch>().DamageCaused = howitzer_script.daddy_shark_damage;
        }
        
        pooling.SetActive(true);
        pooling.transform.position = transform.position;
    }


}
