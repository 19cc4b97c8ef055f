/*
 * Stores the projectile's speed at Awake as a base value. Each time it is enabled, it registers
 * itself as the player's current punch. SettingValues rescales it from atk_range_bonus, unless
 * FixScale is set, and resets its speed from projectile_speed_bonus.
 */
using UnityEngine;
using Dorsatra.Roguelike.TopDown_Custom;

/// <summary>
/// 펀치슈타인 투사체 : 켜지면 플레이어의 현재 펀치로 등록되고, 스탯이 바뀌면 크기와 속도를 다시 맞춘다
/// </summary>
public class PunchProjectile : TopDown_custom_projectile
{
    private float punch_base_speed;

    protected override void Awake()
    {
        base.Awake();
        punch_base_speed = Speed;
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        if (TopDown_custom_myCharacter.instance != null)
        {
            TopDown_custom_myCharacter.instance.currentPunchProjectile = this;
        }
    }

    public void SettingValues()
    {
        if (TopDown_custom_myCharacter.character_status_base == null)
        {
            return;
        }
        if (!FixScale)
        {
            transform.localScale = baseProjectileScale * TopDown_custom_myCharacter.character_status_base.atk_range_bonus.Value;
        }
        // Speed is worked out from the Awake value every time, so repeated calls do not stack: a
        // base of 10 with a bonus of 1.2 gives 12 on every call.
        Speed = punch_base_speed * TopDown_custom_myCharacter.character_status_base.projectile_speed_bonus.Value;
    }
}
