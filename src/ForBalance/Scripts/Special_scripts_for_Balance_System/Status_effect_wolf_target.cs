/// <summary>
/// Wolf target marker. Activate and Immediate_effect only defer to the base class. DeActivate,
/// after the base class, lowers the target's wolf_target_current_stack and clears im_wolf_target.
/// </summary>
public class Status_effect_wolf_target : Status_effect
{
    public Status_effect_wolf_target(TopDown_custom_character _target, float _duration, int _max_stack, Status_effect_type _effect_type) : base(_target, _duration, _max_stack, _effect_type)
    {
    }

    public override void Activate()
    {
        base.Activate();
    }

    public override void Immediate_effect()
    {
        base.Immediate_effect();
    }

    public override void DeActivate()
    {
        base.DeActivate();
        target.wolf_target_current_stack--;
        target.im_wolf_target = false;
    }
}
