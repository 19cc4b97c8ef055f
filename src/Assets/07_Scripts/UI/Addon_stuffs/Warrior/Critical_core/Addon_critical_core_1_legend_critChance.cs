/*
 * On activation, this legend add-on adds one to the base axe count of the axe add-on and one to
 * the base slash count of the slash add-on; both must already be registered on Addon_manager.
 * Double_dice sets the character's double_dice flag for duration seconds and shows a buff. Calling
 * it again during that window resets the timer and the buff instead of starting another timer,
 * because stack stays at 1 until Timer finishes.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Addon_critical_core_1_legend_chance : Addon_base
{
    private float timer = 0;
    private int stack = 0;
    private BuffObject critLegendBuff;

    public int addedProjeectileNum = 1;

    public int critical_core_1_legend_normal_damage_penalty_value = 10;

    public float duration = 30f;



    public override void Activate(TopDown_custom_myCharacter player)
    {
        base.Activate(player);
        OnDoubleDice();
        Addon_manager.instance.addon_critical_core_1_cocAxe.initial_axe_amounts++;
        Addon_manager.instance.addon_critical_core_1_support_cocSlash.initial_projectile_amounts++;
    }

    public override void Deactive(TopDown_custom_myCharacter player)
    {
        base.Deactive(player);
    }

    public void OnDoubleDice()
    {
    }

    public void Double_dice()
    {
        timer = 0f;
        if (critLegendBuff != null)
        {
            critLegendBuff.ResetBuff();
        }

        if (stack >= 1)
        {
            return;
        }

        critLegendBuff = BuffPanel.instance.DisplayDurationBuff(duration, "ACR_035");
        stack++;
        TopDown_custom_myCharacter.instance.double_dice = true;
        StartCoroutine(Timer());
    }

    private IEnumerator Timer()
    {
        while(timer <= duration)
        {
            timer += Time.deltaTime;
            yield return null;
        }

        TopDown_custom_myCharacter.instance.double_dice = false;
        stack = 0;
    }
}
