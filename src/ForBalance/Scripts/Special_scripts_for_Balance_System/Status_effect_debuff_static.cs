/*
 * Static debuff that, on Activate, starts a coroutine on the target. The coroutine hits the target
 * with elemental damage every 0.5 seconds and spawns a pooled bolt hit effect at its model. The
 * number of hits depends on upgrade_static. DeActivate stops the coroutine and resets the hit
 * counter so the instance can run again.
 */
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using System.Collections;
using Dorsatra.Roguelike.TopDown_Custom;
using UnityEngine;

public class Status_effect_debuff_static : Status_effect
{
    public int max_static_moving_count = 3;
    public bool static_on = true;
    public int tick_max_count = 3;
    private WaitForSeconds static_tick = new WaitForSeconds(0.5f);
    Health target_health_script;
    public int final_damage;
    public int current_moving_count;
    public int tick_counter;
    private GameObject effect;
    private Coroutine static_routine;
    public bool upgrade_static;

    public Status_effect_debuff_static(TopDown_custom_character _target, int _damage, float _duration, int _max_stack, Status_effect_type _effect_type) : base(_target, _duration, _max_stack, _effect_type)
    {
        final_damage = _damage;
    }

    public IEnumerator Static_effect_routine()
    {
        if (target_health_script == null)
        {
            yield break;
        }

        // The check is inclusive, so the number of hits is tick_max_count + 1: three without the
        // upgrade and four with it.
        while (tick_counter <= tick_max_count)
        {
            int temp_damage = final_damage;

            temp_damage = Mathf.RoundToInt(CombatFomulas.Calculate_Elemental_attack_dot_damage(TopDown_custom_myCharacter.character_status_base, temp_damage, false));
            // Damage is credited to the player's character object.
            target_health_script.Damage(temp_damage, TopDown_custom_myCharacter.instance.gameObject, 0, 0, target.gameObject.transform.position, false);
            effect = TopDown_custom_myCharacter.instance.addon_manager_script.bolt_normal_hit_effect_pooler.GetPooledGameObject();
            if (target_health_script.Model != null)
            {
                effect.transform.position = target_health_script.Model.transform.position;
            }
            else
            {
                effect.transform.position = target_health_script.transform.position;
            }
            effect.SetActive(true);
            tick_counter++;
            yield return static_tick;
        }
    }

    public override void Immediate_effect()
    {
        base.Immediate_effect();
    }

    /// <summary>
    /// Once every hit has landed, static_on is set back to true before the base class handles the
    /// continued effect.
    /// </summary>
    public override void Continue_effect()
    {
        if (tick_counter > tick_max_count)
        {
            static_on = true;
        }
        base.Continue_effect();
    }

    public override void Activate()
    {
        TopDown_custom_character temp_target = target;
        if (temp_target == null)
        {
            return;
        }
        // This overwrites the field initializer of 3, so upgrade_static must be set before
        // Activate to take effect.
        if (!upgrade_static)
        {
            tick_max_count = 2;
        }
        else
        {
            tick_max_count = 3;
        }

        target_health_script = temp_target.gameObject.GetComponent<Health>();
        // The coroutine is started on the target, so Unity halts it if the target is deactivated,
        // and the handle is kept for DeActivate. A target without a Health component ends the
        // routine at once.
        static_routine = temp_target.StartCoroutine(Static_effect_routine());

        base.Activate();
    }

    public override void DeActivate()
    {
        TopDown_custom_character temp_target = target;
        if (temp_target == null)
        {
            return;
        }

        tick_counter = 0;
        temp_target.StopCoroutine(static_routine);
        base.DeActivate();
    }
}
