/*
 * Handles timed status effects on a character. Activate starts a Timer coroutine on the target
 * that counts timer up to duration and then calls DeActivate, which removes the effect from the
 * target's status_effects. Effects of the Immediate type also apply at once. The damage buff adds
 * a flat modifier to the player's total_damage_bonus and removes it when it ends. The burn debuff
 * raises the target's burn stack and, when immediate, shows a red or blue flame and deals damage
 * every 0.6 seconds until the timer runs out, the target is disabled, or burn_debuff is cleared.
 */
using System.Collections;
using System.Collections.Generic;
using Dorsatra.Roguelike.TopDown_Custom;
using Kryz.CharacterStats;
using UnityEngine;

/// <summary>
/// 상태이상의 기본 클래스
/// </summary>
public class Status_effect
{
    //상태이상 대상
    public TopDown_custom_character target;
    //상태이상 타입
    public Status_effect_type effect_type;
    //상태이상 지속시간
    public float duration;
    //상태이상 타이머
    public float timer;
    //상태이상 스택
    public int max_statck = 1;


    //상태 이상 초기화
    public Status_effect(TopDown_custom_character _target, float _duration, int _max_stack, Status_effect_type _effect_type)
    {
        target = _target;
        duration = _duration;
        max_statck = _max_stack;
        effect_type = _effect_type;
    }
    /// <summary>
    /// 상태 이상 활성화 함수
    /// </summary>
    public virtual void Activate()
    {
        // Unity cannot start coroutines on an inactive object. An inactive target therefore gets
        // no timer and no effect, and the effect is never removed by the timer.
        if (target.gameObject.activeInHierarchy)
        {
            target.StartCoroutine(Timer());

            if (effect_type == Status_effect_type.Immediate)
            {
                Immediate_effect();
            }
        }
    }
    //디버프 발생
    public virtual void Immediate_effect()
    {

    }

    public virtual void Continue_effect()
    {
    }

    /// <summary>
    /// 상태이상의 타이머를 설정하는 코루틴
    /// </summary>
    public virtual IEnumerator Timer()
    {
        while (timer < duration)
        {
            timer += Time.deltaTime;
            yield return null;
        }
        // Ending happens only through this timer or a direct DeActivate call.
        DeActivate();
    }

    /// <summary>
    /// 비 활성화 함수
    /// </summary>
    public virtual void DeActivate()
    {
        target.status_effects.Remove(this);
    }
}

//버프 -> 상태 이상 클래스로 변경 
public class Status_effect_buff_damage_up : Status_effect
{
    public int current_stack;
    public int max_stack;
    public int damage_up_value;

    //상태 이상 종료 여부
    public bool buff_end;
    public StatModifier damage_up_modifier;


    public Status_effect_buff_damage_up(TopDown_custom_character _target, float _duration, int _max_stack, int _damage_up_value, Status_effect_type _effect_type) : base(_target, _duration, _max_stack, _effect_type)
    {
        damage_up_value = _damage_up_value;
    }

    public override void Activate()
    {
        //초기화
        damage_up_modifier = new StatModifier(damage_up_value, StatModType.Flat);

        base.Activate();
    }

    public override void Immediate_effect()
    {
        // Runs only when the effect type is Immediate. Other types end with a removal that matches
        // no added modifier.
        TopDown_custom_myCharacter.character_status_base.total_damage_bonus.AddModifier(damage_up_modifier);
    }
    //상태 이상 종료 (데미지만 원래대로 줄이기)
    public override void DeActivate()
    {
        TopDown_custom_myCharacter.character_status_base.total_damage_bonus.RemoveModifier(damage_up_modifier);
        buff_end = true;
        base.DeActivate();
    }
}

public class Status_effect_debuff_burn : Status_effect
{
    private float burn_damage;
    public bool blueFlame;

    // 0.6초마다 데미지를 주기 위한 대기 변수
    private WaitForSeconds burn_tick = new WaitForSeconds(0.6f);


    public Status_effect_debuff_burn(TopDown_custom_character _target, float _duration, int _max_stack, Status_effect_type _effect_type) : base(_target, _duration, _max_stack, _effect_type)
    {
        // The base damage is read from the manager once, when the effect is constructed.
        burn_damage = Status_effect_manager.instance.burn_damage;
    }


    public override void Activate()
    {
        //중첩 스텍 상승
        target.burn_current_stack++;
        base.Activate();
    }
    public override void Immediate_effect()
    {
        base.Immediate_effect();
        if(blueFlame == true)
        {
            if (target.blueBurning_effect != null)
                target.blueBurning_effect.gameObject.SetActive(true);
        }
        else
        {
            if (target.redBurning_effct != null)
                target.redBurning_effct.gameObject.SetActive(true);
        }
        target.StartCoroutine(Burning());
    }
    /// <summary>
    /// 중첩 스텍에 따른 화상 데미지
    /// </summary>
    private IEnumerator Burning()
    {
        while (timer < duration && target.gameObject.activeInHierarchy && target.burn_debuff != null)
        {
            float damage;
            if(blueFlame == false)
            {
                // The red flame scales with the stack. With burn_damage 5 and stack 3, the base is
                // 5 plus round(0.6), which is 6, before the damage-over-time formula.
                damage = Mathf.RoundToInt(burn_damage) + Mathf.RoundToInt(target.burn_current_stack * 0.2f);
                int final_damage = Mathf.RoundToInt(CombatFomulas.Calculate_Elemental_attack_dot_damage(TopDown_custom_myCharacter.character_status_base, damage));
                target._health.Damage(final_damage, TopDown_custom_myCharacter.instance.burning_attacker, 0, 0, target.transform.position, false);
            }
            else
            {
                // The blue flame ignores the stack and uses the instant-damage formula instead.
                damage = Mathf.RoundToInt(burn_damage);
                int final_damage = Mathf.RoundToInt(CombatFomulas.Calculate_Elemental_attack_instant_damage(TopDown_custom_myCharacter.character_status_base, damage));
                target._health.Damage(final_damage, TopDown_custom_myCharacter.instance.blueBurning_attacker, 0, 0, target.transform.position, false);
            }

            target.fire_burn_feedback?.Play(target.transform.position, 1);
            yield return burn_tick;
        }
    }

    public override void DeActivate()
    {

        base.DeActivate();
        // The whole stack is reset to zero, not reduced by one, and burn_debuff is cleared, which
        // also ends any other Burning loop on this target.
        target.burn_current_stack = 0;
        if (blueFlame == true)
        {
            if (target.blueBurning_effect != null)
                target.blueBurning_effect.gameObject.SetActive(false);
        }
        else
        {
            if (target.redBurning_effct != null)
                target.redBurning_effct.gameObject.SetActive(false);
        }
        target.burn_debuff = null;
    }

}
