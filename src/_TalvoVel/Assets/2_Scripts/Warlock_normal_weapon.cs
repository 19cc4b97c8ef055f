/*
 * Before firing through the base weapon, turns about Z by Atan2 of the offset to the player so the
 * local X axis faces it; with no player or a zero offset the last rotation is kept.
 */
using UnityEngine;
using Dorsatra.Roguelike.TopDown_Custom;

/// <summary>
/// 워록 보스의 기본 파이어볼 : 쏠 때마다 플레이어 쪽으로 조준해서 발사
/// </summary>
public class Warlock_normal_weapon : TopDown_Custom_ProjectileWeapon
{
    public override void WeaponUse()
    {
        if (TopDown_custom_myCharacter.instance != null)
        {
            Vector3 direction = TopDown_custom_myCharacter.instance.transform.position - transform.position;
            if (direction != Vector3.zero)
            {
                float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
                transform.rotation = Quaternion.Euler(0f, 0f, angle);
            }
        }

        base.WeaponUse();
    }
}
