/*
 * Poison debuff that ticks elemental damage-over-time on the target from a coroutine. The tick
 * interval and base damage are taken from Status_effect_manager when the debuff is constructed.
 * The loop stops when the duration runs out, when the target goes inactive, or when DeActivate
 * clears current_poison_debuff. On deactivation, a poison support addon, if present, may spread a
 * virus infection from the target.
 */
using System.Collections;
using Dorsatra.Roguelike.TopDown_Custom;
using UnityEngine;

public class Status_effect_debuff_poison : Status_effect
{

    public WaitForSeconds poison_tick;
    public int poison_damage;

    public Status_effect_debuff_poison(TopDown_custom_character _target, float _duration, int _max_stack, Status_effect_type _effect_type) : base(_target, _duration, _max_stack, _effect_type)
    {
        poison_tick = new WaitForSeconds(Status_effect_manager.instance.poison_tick);
        poison_damage = Status_effect_manager.instance.poison_damage;
    }

    public override void Activate()
    {
        base.Activate();
    }

    public override void Immediate_effect()
    {
        base.Immediate_effect();
        Poison_start();
    }

    public void Poison_start()
    {
        TopDown_custom_myCharacter.instance.StartCoroutine(Poisoning());           
    }

    public IEnumerator Poisoning()
    {
        while (timer < duration && target.gameObject.activeInHierarchy && target.current_poison_debuff != null)
        {
            if (!target.poison_effect.gameObject.activeInHierarchy)
            {
                target.poison_effect.gameObject.SetActive(true);
            }
            target.poison_effect.Play();
            // Damage scales linearly at 2 per stack: poison_damage 5 with stack 3 gives 11. The
            // product is already a whole number, so the rounding changes nothing.
            int finalDamage = this.poison_damage + Mathf.RoundToInt(target.poison_current_stack * 2);
            float final_damage = CombatFomulas.Calculate_Elemental_attack_dot_damage(TopDown_custom_myCharacter.character_status_base, finalDamage, false);
            target._health.Damage(Mathf.RoundToInt(final_damage), TopDown_custom_myCharacter.instance.poison_attacker, 0, 0, target.transform.position, false);
            yield return poison_tick;
        }
    }

    public override void DeActivate()
    {
        target.poison_current_stack = 0;
        target.current_poison_debuff = null;
        target.im_poisoning = false;

        // The target's poison state is reset first, so the roll below happens after the poison is
        // cleared. The infection chance and infection count come from the addon's level 1 values.
        if (Addon_manager.instance && Addon_manager.instance.addon_poison_support_1)
        {
            if (CombatFomulas.Get_bool_by_random_value(Addon_manager.instance.addon_poison_support_1.level_1_infect_chance_percentage))
            {
                // Only a TopDown_custom_health can be infected; any other Health type skips the
                // spread.
                TopDown_custom_health temp_my_health = target._health as TopDown_custom_health;
                if (temp_my_health)
                {
                    temp_my_health.VirusInfection(Addon_manager.instance.addon_poison_support_1.level_1_infect_num);
                }
            }
        }
       
        base.DeActivate();
    }
}
