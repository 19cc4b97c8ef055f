/*
 * Slow debuff that cuts the target's movement speed by a percentage when its immediate effect
 * fires. When deactivated, it gives back exactly the amount it removed. Player targets also raise
 * a movement-speed-changed event.
 */
using MoreMountains.TopDownEngine;
using MoreMountains.Tools;
using UnityEngine;

public class Status_effect_debuff_slow : Status_effect
{
    public float debuff_value;
    float origin_speed;
    float calculated_speed;

    public Status_effect_debuff_slow(TopDown_custom_character _target, float _duration, float _debuff_value, int _max_stack, Status_effect_type _effect_type) : base(_target, _duration, _max_stack, _effect_type)
    {
        debuff_value = _debuff_value;
    }

    public override void Activate()
    {
        base.Activate();
    }

    public override void Immediate_effect()
    {
        base.Immediate_effect();
        if (target.character_movement_script != null)
        {
            target.slow_debuff_current_stack++;
            origin_speed = target.character_movement_script.MovementSpeed;
            // debuff_value is a percentage: speed 6 with debuff_value 25 gives 6 - 1.5 = 4.5.
            calculated_speed = origin_speed - (origin_speed * (debuff_value * 0.01f));
            target.character_movement_script.MovementSpeed = calculated_speed;
        }else
        {
            // Without a movement script, no stack is added and no event is sent.
            return;
        }

        if (target.CharacterType == Character.CharacterTypes.Player)
        {
            Roguelike_character_event.Trigger(Roguelike_character_event_type.Movement_speed_changed);
        }
    }

    public override void DeActivate()
    {
        base.DeActivate();
        if (target.character_movement_script != null)
        {
            target.imSlow = false;
            target.slow_debuff_current_stack--;
            // Adding back the difference, rather than restoring origin_speed, keeps any other
            // speed changes made in the meantime. Setting calculated_speed to origin_speed
            // afterwards means a repeat call adds zero.
            target.character_movement_script.MovementSpeed += origin_speed - calculated_speed;
            calculated_speed = origin_speed;
        }
    }
}
