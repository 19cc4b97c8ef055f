/*
 * Disaster debuff that deals repeated elemental damage-over-time to the target once its immediate
 * effect fires. The tick interval and base damage are copied from Status_effect_manager at
 * construction. The damage loop runs in a coroutine and rechecks the target's disaster state after
 * every wait. Because DeActivate clears that state, the damage ends at the next tick.
 */
using System.Collections;
using System.Collections.Generic;
using Dorsatra.Roguelike.TopDown_Custom;
using UnityEngine;

public class Status_effect_debuff_disaster : Status_effect
{
    public int disaster_damage;
    public WaitForSeconds disaster_tick;

    public Status_effect_debuff_disaster(TopDown_custom_character _target, float _duration, int _max_stack, Status_effect_type _effect_type) : base(_target, _duration, _max_stack, _effect_type)
    {
        disaster_tick = new WaitForSeconds(Status_effect_manager.instance.disaster_tick);
        disaster_damage = Status_effect_manager.instance.disaster_damage;
    }

    public override void Activate()
    {
        base.Activate();
    }

    public override void Immediate_effect()
    {
        base.Immediate_effect();
        disaster_start();
    }

    public void disaster_start()
    {
        // The coroutine runs on the player's character, not on the target, so deactivating the
        // target does not halt it. The loop's activeInHierarchy check is what stops it in that
        // case.
        TopDown_custom_myCharacter.instance.StartCoroutine(Disaster());
    }

    public IEnumerator Disaster()
    {
        while (timer < duration && target.gameObject.activeInHierarchy && target.current_disaster_debuff != null)
        {
            if (!target.disaster_effect.gameObject.activeInHierarchy)
            {
                target.disaster_effect.gameObject.SetActive(true);
            }
            target.disaster_effect.Play();
            // Damage grows with the target's stack. With disaster_damage 10 and stack 4, the value
            // is 10 + RoundToInt(1.2) = 11 before the elemental formula scales it.
            int finalDamage = this.disaster_damage + Mathf.RoundToInt(target.disaster_current_stack * 0.3f);
            float final_damage = CombatFomulas.Calculate_Elemental_attack_dot_damage(TopDown_custom_myCharacter.character_status_base, finalDamage, false);
            target._health.Damage(Mathf.RoundToInt(final_damage), TopDown_custom_myCharacter.instance.disaster_attacker, 0, 0, target.transform.position, false);
            yield return disaster_tick;
        }
    }

    public override void DeActivate()
    {
        target.disaster_current_stack = 0;
        target.current_disaster_debuff = null;
        target.im_disaster = false;
        base.DeActivate();
    }
}
