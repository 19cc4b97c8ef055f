/*
 * Freeze debuff. Activate counts the stack up, and the immediate effect freezes the target, shows
 * its freeze visual and bumps freeze_count. DeActivate unfreezes the target and clears its freeze
 * state. If the target is still alive, each expiry raises freeze_count and shortens
 * freeze_duration, and both changes are larger for bosses.
 */
using UnityEngine;

public class Status_effect_debuff_freeze : Status_effect
{
    public Status_effect_debuff_freeze(TopDown_custom_character _target, float _duration, int _max_stack, Status_effect_type _effect_type) : base(_target, _duration, _max_stack, _effect_type)
    {
    }

    public override void Activate()
    {
        target.freeze_current_stack++;
        base.Activate();
    }

    public override void Immediate_effect()
    {
        base.Immediate_effect();
        Freezing();
    }

    public void Freezing()
    {
        target.Freeze();
        if (target.freeze_effect)
        {
            target.freeze_effect.gameObject.SetActive(true);
        }

        target.freeze_count++;

    }

    public override void DeActivate()
    {
        base.DeActivate();
        if (target._health.CurrentHealth > 0)
        {
            if (target.is_boss)
            {
                target.freeze_count += 70;
                target.freeze_duration -= 2f;
            }
            else
            {
                target.freeze_count += 3;
                target.freeze_duration -= 0.5f;
            }
            // Keeps freeze_duration positive: a normal target at 0.4 drops to -0.1 and is reset to
            // 0.3.
            if (target.freeze_duration <= 0)
            {
                target.freeze_duration = 0.3f;
            }
        }

        target.UnFreeze();

        // Pairs with the increment in Activate.
        target.freeze_current_stack--;

        if (target.freeze_effect)
        {
            target.freeze_effect.SetActive(false);
        }

        target.count_hit_ice = 0;
        target.im_freezed = false;
        target.debuff_freeze = null;

    }
}
