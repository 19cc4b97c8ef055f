/*
 * Ruin debuff with the same shape as the other damage-over-time debuffs. Its immediate effect
 * starts a coroutine on the player's character that plays the ruin visual and damages the target
 * every ruin_tick. The loop ends when the timer reaches the duration, when the target is
 * deactivated, or when current_ruin_debuff is cleared.
 */
using System.Collections;
using Dorsatra.Roguelike.TopDown_Custom;
using UnityEngine;

public class Status_effect_debuff_ruin : Status_effect
{
    public int ruin_damage;
    public WaitForSeconds ruin_tick;

    public Status_effect_debuff_ruin(TopDown_custom_character _target, float _duration, int _max_stack, Status_effect_type _effect_type) : base(_target, _duration, _max_stack, _effect_type)
    {
        ruin_tick = new WaitForSeconds(Status_effect_manager.instance.ruin_tick);
        ruin_damage = Status_effect_manager.instance.ruin_damage;
    }

    public override void Activate()
    {
        base.Activate();
    }

    public override void Immediate_effect()
    {
        base.Immediate_effect();
        Ruin_start();
    }

    public void Ruin_start()
    {
        TopDown_custom_myCharacter.instance.StartCoroutine(Ruin());
    }

    public IEnumerator Ruin()
    {
        while (timer < duration && target.gameObject.activeInHierarchy && target.current_ruin_debuff != null)
        {
            if (!target.ruin_effect.gameObject.activeInHierarchy)
            {
                target.ruin_effect.gameObject.SetActive(true);
            }
            target.ruin_effect.Play();
            // Each stack adds 0.3 damage before rounding. A stack of 3 adds RoundToInt(0.9) = 1,
            // while a stack of 1 adds nothing.
            int finalDamage = this.ruin_damage + Mathf.RoundToInt(target.ruin_current_stack * 0.3f);
            float final_damage = CombatFomulas.Calculate_Elemental_attack_dot_damage(TopDown_custom_myCharacter.character_status_base, finalDamage, false);
            target._health.Damage(Mathf.RoundToInt(final_damage), TopDown_custom_myCharacter.instance.ruin_attacker, 0, 0, target.transform.position, false);
            yield return ruin_tick;
        }
    }

    public override void DeActivate()
    {
        // Nulling current_ruin_debuff is what ends the coroutine's loop on its next check.
        target.ruin_current_stack = 0;
        target.current_ruin_debuff = null;
        target.im_ruin = false;
        base.DeActivate();
    }
}
