/*
 * Configures an icicle call projectile's damage-on-touch each time it is enabled. It takes the hit
 * particle pool from the registered Addon_ice_core_2_support. When the soul code skill icicle flag
 * is on, it also sets the spike pool and spike damage and turns on spike spawning.
 */
using UnityEngine;
using Kryz.CharacterStats;
using Dorsatra.Roguelike.TopDown_Custom;

// 액티브 스킬
public class Icicle_call : MonoBehaviour
{
    TopDown_Custom_DamageOnTouch damageOnTouch;

    private void Awake()
    {
        damageOnTouch = GetComponent<TopDown_Custom_DamageOnTouch>();
    }

    private void OnEnable()
    {
        // Pools are assigned only while unset, so a reused pooled projectile keeps its first pool,
        // while the spike damage is refreshed on every enable.
        if(damageOnTouch)
        {
            if(Addon_manager.instance && Addon_manager.instance.addon_ice_core_2_support)
            {
                if(damageOnTouch.hitParticle_onMe_Pooler == null)
                {
                    damageOnTouch.hitParticle_onMe_Pooler = Addon_manager.instance.addon_ice_core_2_support.icicleHitPooler;
                }
            }

            if(SoulCodeManager.Instance && SoulCodeManager.Instance.is_sas_skillIcicle_on)
            {
                if(damageOnTouch.hitableObjectPooler == null)
                {
                    damageOnTouch.hitableObjectPooler = SoulCodeManager.Instance.skillIcicle_spike_pooler;
                }
                damageOnTouch.hitableObjectDamage = SoulCodeManager.Instance.scSkillIcicleDamage;

                damageOnTouch.is_spawn_hitableObject = true;

            }
        }
    }

}
