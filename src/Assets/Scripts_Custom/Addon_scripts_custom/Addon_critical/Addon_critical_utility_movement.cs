/*
 * Each critical hit adds a 10 percent move speed stack, up to five, and all stacks expire together
 * once the shared timer passes duration after the latest critical hit. Each stack runs its own
 * coroutine on the player that removes its own modifier, reapplies stats and raises a movement
 * speed event.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using Kryz.CharacterStats;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Addon_critical_utility_movement : Addon_base
{
    public int addon_stack = 5;

    public int current_stack;

    public float duration = 10;

    public float timer;

    /// <summary>
    /// Lets only one of the several running stack coroutines advance the shared timer per frame.
    /// </summary>
    private int last_tick_frame = -1;
    public override bool Check_requirement()
    {
        return base.Check_requirement();
    }
    protected override void Set_initial_value()
    {
        base.Set_initial_value();
    }

    public override void Activate(TopDown_custom_myCharacter player)
    {
        base.Activate(player);

        Set_initial_value();

        player.Delegate_attack_critical += Add_critical_movement_addon;
    }

    public override void Deactive(TopDown_custom_myCharacter player)
    {
        base.Deactive(player);

        player.Delegate_attack_critical -= Add_critical_movement_addon;
    }

    public void Add_critical_movement_addon(TopDown_custom_myCharacter player)
    {
        // Reset first, even when stacks are full, so each critical hit extends every existing
        // stack.
        timer = 0f;

        if (current_stack >= 5)
        {
            Debug.Log("Full stack");
            return;
        }

        current_stack++;

        StatModifier movement_speed_modifier =  CombatFomulas.Add_moveSpeed_bonus_up(10);

        Roguelike_character_event.Trigger(Roguelike_character_event_type.Movement_speed_changed);

        // Started on the player, so the countdown continues even if this addon's own object is
        // disabled.
        player.StartCoroutine(Timer(player, movement_speed_modifier));
    }

    IEnumerator Timer(TopDown_custom_myCharacter player,StatModifier modifier)
    {
        // Ends once timer exceeds duration; with the default 10, a stack lasts just over 10
        // seconds after the last critical hit.
        while(timer <= duration)
        {
            if (last_tick_frame != Time.frameCount)
            {
                last_tick_frame = Time.frameCount;
                // Without the frame check, three stacks would add deltaTime three times per frame
                // and expire three times faster.
                timer += Time.deltaTime;
            }
            yield return null;
        }

        if(current_stack >= 1)
        {
            current_stack--;
        }

        CombatFomulas.Remove_moveSpeed_bonus_up(modifier);

        // Stats are reapplied after removal so the character's speed drops at once.
        player.ReApply_stats();

        Roguelike_character_event.Trigger(Roguelike_character_event_type.Movement_speed_changed);
    }

    public override void Level_up_and_set_value(int index)
    {
        base.Level_up_and_set_value(index);

      
    }

    public override void Grade_up()
    {
        base.Grade_up();      
    }
}
