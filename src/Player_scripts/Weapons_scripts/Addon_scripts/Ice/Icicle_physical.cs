/*
 * Chooses the hit particle pool for a physical icicle projectile each time it is enabled, reading
 * Addon_manager at that moment.
 */
using UnityEngine;
using Kryz.CharacterStats;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.TopDownEngine;
using MoreMountains.Tools;

// 공격 보조 스킬
public class Icicle_physical : MonoBehaviour
{
    TopDown_Custom_DamageOnTouch damageOnTouch;

    private void Awake()
    {
        damageOnTouch = GetComponent<TopDown_Custom_DamageOnTouch>();
    }

    private void OnEnable()
    {
        if(damageOnTouch)
        {
            if(Addon_manager.instance)
            {
                // 코어 있으면 코어의 히트 파티클 풀 배정
                if(Addon_manager.instance.addon_ice_core_1_support)
                {
                    // With Addon_ice_core_1_support registered, its icicleHitPooler is used only
                    // if the projectile has no pool yet and that pooler exists; otherwise the
                    // current pool stays.
                    if (damageOnTouch.hitParticle_onMe_Pooler == null && Addon_manager.instance.addon_ice_core_1_support.icicleHitPooler)
                    {
                        damageOnTouch.hitParticle_onMe_Pooler = Addon_manager.instance.addon_ice_core_1_support.icicleHitPooler;
                    }
                }
                // 코어 없으면 기본 얼음 히트 파티클 풀 배정
                else
                {
                    // Without the core, the manager's default pool, when it exists, overwrites the
                    // current pool on every enable.
                    if (Addon_manager.instance.icicle_hit_particle_pooler)
                    {
                        damageOnTouch.hitParticle_onMe_Pooler = Addon_manager.instance.icicle_hit_particle_pooler;
                    }
                }
            }

        }
    }
}
