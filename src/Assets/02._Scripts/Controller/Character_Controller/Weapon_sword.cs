/*
 * A sword weapon that adds swift-strike spawning during a dash from its own pooler, reusing the
 * inherited Spawn_from_pooler.
 */
using UnityEngine;
using MoreMountains.Tools;
using Dorsatra.Roguelike.TopDown_Custom;

/// <summary>
/// 검 무기 : 대쉬 중 질풍 베기(Swift strike)를 별도 풀러에서 발사
/// </summary>
public class Weapon_sword : TopDown_Custom_ProjectileWeapon
{
    [Header("질풍 베기")]
    public TrailRenderer trail;
    public MMSimpleObjectPooler swift_strike_pooler;

    public GameObject Spawn_swift_strike(Vector3 spawnPosition, int projectileIndex, int totalProjectiles, bool triggerObjectActivation = true)
    {
        // Without a dedicated swift-strike pooler, the weapon's regular ObjectPooler is used.
        MMObjectPooler pooler = swift_strike_pooler != null ? swift_strike_pooler : ObjectPooler;
        return Spawn_from_pooler(pooler, spawnPosition, projectileIndex, totalProjectiles, triggerObjectActivation);
    }
}
