/*
 * On each enable, gives the sibling damage-on-touch component Addon_manager's bolt hit particle
 * pooler, but only when the manager exists and no pooler is assigned yet, so an existing one is
 * never replaced.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Dorsatra.Roguelike;
using MoreMountains.Tools;

public class ElectricHitParticleSet : MonoBehaviour
{
   private TopDown_Custom_DamageOnTouch damageOnTouchScript;
    private void Awake()
    {
        damageOnTouchScript = GetComponent<TopDown_Custom_DamageOnTouch>();
    }

    private void OnEnable()
    {
        if(damageOnTouchScript && Addon_manager.instance && damageOnTouchScript.hitParticle_onMe_Pooler==null)
        {
            damageOnTouchScript.hitParticle_onMe_Pooler = Addon_manager.instance.boltHitParticlePooler;
        }

    }
}
