/*
 * When a dart is enabled and its damage component has no hit particle pooler yet, this gives it
 * the poison dart addon's pooler, provided that addon is registered.
 */
using UnityEngine;
using Dorsatra.Roguelike.TopDown_Custom;
using DarkTonic.MasterAudio;
public class PoisonDart : MonoBehaviour
{
    TopDown_Custom_DamageOnTouch damageOnTouch;

    private void Awake()
    {
        damageOnTouch = GetComponent<TopDown_Custom_DamageOnTouch>();
    }
    private void OnEnable()
    {
        if(damageOnTouch.hitParticle_onMe_Pooler == null && Addon_manager.instance.addon_Poison_Core_1_Support_Poison_Dart)
        {
            damageOnTouch.hitParticle_onMe_Pooler =  Addon_manager.instance.addon_Poison_Core_1_Support_Poison_Dart.poisonHitPooler;
        }
    }
}
