/// <summary>
/// Stigma debuff that shows a stack counter on the target. Immediate_effect skips the base call,
/// raises the target's shared stigma stack, shows the icon and writes the count. DeActivate runs
/// the base, lowers the stack, rewrites the text and hides the icon when the stack reaches zero.
/// </summary>
public class Status_effect_debuff_stigma : Status_effect
{
    public Status_effect_debuff_stigma(TopDown_custom_character _target, float _duration, int _max_stack, Status_effect_type _effect_type) : base(_target, _duration, _max_stack, _effect_type)
    {
    }

    public override void Activate()
    {
        base.Activate();
    }

    public override void Immediate_effect()
    {
        target.stigma_current_stack++;

        target.stigma_effect_image.gameObject.SetActive(true);
        target.stigma_effect_text.text = target.stigma_current_stack.ToString();
    }

    public override void DeActivate()
    {
        base.DeActivate();
        target.stigma_current_stack--;
        target.stigma_effect_text.text = target.stigma_current_stack.ToString();

        if (target.stigma_current_stack == 0)
        {
            target.stigma_effect_image.gameObject.SetActive(false);
        }
    }
}
