/*
 * Runs a boss grab pattern in which the boss pulls a nearby target toward itself along a chain,
 * with a chase phase and, in the alternate version, a delayed strike. Berserk_Mode_Setting copies
 * either the berserk or the normal timing set into the now_real_* fields, derives now_chasing_time
 * from them and writes the timings to the blackboard, and the later coroutines read those fields.
 * The public Call_ methods start each stage: a chase with a speed bonus, a direct grab, an
 * indicator cast, a delayed grab, and an attack that shows an indicator, waits, then damages the
 * target if it is still in range. Each grab ends in Grap_CircleRange, which range-checks the
 * target, freezes it and tweens it toward the boss.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using MoreMountains.Tools;
using PolyNav;
using DG.Tweening;
using MoreMountains.Feedbacks;
using WalldoffStudios.Indicators;

using GALDETRA.UTILL;

public class Pattern_DariusGrap : Berserk_Pattern
{
    public float testing_Range;

    [MMInspectorGroup("Setting", true, 30)]
    public Chaining_To_Target chain;

    [MMInspectorGroup("Feedbacks_Setting", true, 24)]
    public MMFeedbacks graping_feedbacks;
    public MMFeedbacks graping_other_ver_feedbacks;
    public MMFeedbacks attack_feedbacks;

    [MMInspectorGroup("Darius_Grap_OutLine_Options", true, 24)]
    public IndicatorController grap_indicator;
    public Mesh_Testing grap_indicator_fixing;

    [MMInspectorGroup("Darius_Grap_Options", true, 24)]
    public float grap_ready_time;
    public float chasing_time;

    public float attraction_correction_range;
    public float grap_distance;
    public float graping_time;
    public float chase_speed_correction_value;

    public AnimationCurve graping_curve;

    const string chasing_time_key = "Chasing_time";
    const string grap_end_time_key = "Grap_end_time";

    [MMInspectorGroup("Berserk_Darius_Grap_Options", true, 30)]
    public float berserk_grap_ready_time;
    public float berserk_chasing_time;

    public float berserk_grap_distance;
    public float berserk_chase_speed_correction_value;

    public int attack_damage;
    public float attack_weapon_life_time;

    [MMInspectorGroup("Berserk_Darius_Grap_OtherVer_Options", true, 30)]
    public Animator animator;
    public float berserk2_grap_ready_time;
    public float berserk2_grap_distance;
    public float berserk2_attack_ready_time;
    public float berserk2_attack_delay_time;
    public float berserk2_attack_timing_delay_time;
    public int berserk2_attack_damage;
    public float berserk2_attack_range;

    [MMInspectorGroup("Normal_Darius_Grap_OtherVer_Options", true, 30)]
    public float normal_berserk2_grap_ready_time;
    public float normal_berserk2_grap_distance;
    public float normal_berserk2_attack_ready_time;
    public float normal_berserk2_attack_delay_time;
    public float normal_berserk2_attack_timing_delay_time;
    public int normal_berserk2_attack_damage;
    public float normal_berserk2_attack_range;

    [MMInspectorGroup("Berserk_Darius_Grap_OtherVer_Setting", true, 30)]
    public IndicatorController grap_and_attack_indicator;
    public Mesh_Testing grap_and_attack_indicator_fixing;

    /// <summary>
    /// Length of the chase window and of the Casting_Grap wait; Berserk_Mode_Setting sets it.
    /// </summary>
    float now_chasing_time;

    Warning_Outline_Use waring_outline_use;

    /// <summary>
    /// Active timing set, copied by Berserk_Mode_Setting from either the berserk2_ or the
    /// normal_berserk2_ fields; the coroutines read only these, so a mode change takes effect once
    /// that method runs again.
    /// </summary>
    float now_real_grap_readyTime;
    float now_real_grap_distance;
    float now_real_graping_time;
    float now_real_attack_delay_time;
    float now_real_attack_timing_delay_time;

    /// <summary>
    /// Sums the inspector base values, not the now_real_* set: graping 1, chasing 2 and ready 0.5
    /// give 3.5.
    /// </summary>
    public float Pattern_time => graping_time + chasing_time + grap_ready_time;
    public Transform Target_transform => ai_brain.Target.transform;
    protected override void Start()
    {
        base.Start();
        waring_outline_use = GetComponent<Warning_Outline_Use>();
        // Berserk_Mode_Setting below recomputes now_chasing_time from the selected timing set, so
        // this value holds only until then.
        now_chasing_time = chasing_time; 
        grap_indicator.SetWorldSpace(true);

        grap_and_attack_indicator.SetWorldSpace(true);

        Berserk_Mode_Setting();
        // The chain gets graping_time, the same duration that the pull tween in Grap_CircleRange
        // uses.
        chain.Init(ai_brain, graping_time);
    }

    public override void On_Dead()
    {
        // Stops pending waits, so no grab, strike or speed restore runs after death.
        StopAllCoroutines();
    }
    #region Public Func
    /// <summary>
    /// Each Call_ entry starts one stage; all but Call_Grap run as coroutines and return before
    /// their waits finish.
    /// </summary>
    public void Call_ChasingStart()
    {
        StartCoroutine(Chase_Target_Speed_Up());
    }

    public void Call_Grap()
    {
        Graping();
    }

    public void Call_Casting_Grap()
    {
        StartCoroutine(Casting_Grap());
    }

    public void Call_BerserkOther_StartGrap()
    {
        StartCoroutine(BerserkOtherVer_MinDelay_With_Not_Indicator());
    }

    public void Call_BerserkOther_Attack()
    {
        StartCoroutine(BerserkOtherVer_Attack());
    }
    #endregion

    #region [시전, 잡기류]
    /// <summary>
    /// Locks movement and shows the grab indicator for now_chasing_time; no grab happens inside
    /// this coroutine.
    /// </summary>
    IEnumerator Casting_Grap()
    {
        nav_agent.isCanMove = false;
        grap_indicator.ToggleAim(true);
        grap_indicator.ShotIndicator();
        grap_indicator_fixing.Call_ReBounding();

        yield return new WaitForSeconds(now_chasing_time);
    }

    IEnumerator BerserkOtherVer_Attack()
    {
        // Playing at normalized time 0 restarts the ready clip even if it is already playing.
        animator.Play("Valkyrie_Fox_Berserk_Attack_ready", 0, 0);

        // Berserk mode uses its own grab-and-attack indicator, and normal mode reuses
        // grap_indicator.
        if (is_berserk)
        {
            grap_and_attack_indicator.ToggleAim(true);
            grap_and_attack_indicator.ShotIndicator();
            grap_and_attack_indicator_fixing.Call_ReBounding();
        }
        else
        {
            grap_indicator.ToggleAim(true);
            grap_indicator.ShotIndicator();
            grap_indicator_fixing.Call_ReBounding();
        }    

        // With an attack-ready time of 1.0 s and a timing delay of 0.2 s, the strike lands 1.2 s
        // after the call.
        yield return new WaitForSeconds(now_real_graping_time + now_real_attack_timing_delay_time);

        animator.SetBool("Berserk_Attack_ready", false);

        if (is_berserk)
        {
            grap_and_attack_indicator.ToggleAim(false);
        }
        else
        {
            grap_indicator.ToggleAim(false);
        }

        attack_feedbacks?.PlayFeedbacks();

        // The range check uses the target's position after the wait, so a target that has left
        // berserk2_attack_range (or the normal range), or has become immune or invulnerable, takes
        // no damage.
        if (!BossUtill.Is_Target_In_Circle(transform.position, is_berserk ? berserk2_attack_range : normal_berserk2_attack_range, target_transform.position)
            || target_health.ImmuneToDamage || target_health.Invulnerable)
            yield break;

        target_health.Damage(is_berserk ? berserk2_attack_damage : normal_berserk2_attack_damage, this.gameObject, 0, 0, transform.position);
    }

    /// <summary>
    /// Holds the boss in place for now_real_grap_readyTime, then plays the grab clip and grabs at
    /// now_real_grap_distance.
    /// </summary>
    IEnumerator BerserkOtherVer_MinDelay_With_Not_Indicator()
    {
        nav_agent.isCanMove = false;

        yield return new WaitForSeconds(now_real_grap_readyTime);

        animator.Play("Valkyrie_Fox_Berserk_Grap", 0, 0);
        Grap_CircleRange(now_real_grap_distance);
    }

    void BerserkOtherVer_Direct_Grap()
    {
        nav_agent.isCanMove = false;
        animator.Play("Valkyrie_Fox_Berserk_Grap", 0, 0);
        Grap_CircleRange(now_real_grap_distance);
    }

    /// <summary>
    /// Must run again after is_berserk changes for the now_real_* values and the blackboard entries
    /// to follow.
    /// </summary>
    public override void Berserk_Mode_Setting()
    {
        if (is_berserk)
        {
            now_real_grap_readyTime = berserk2_grap_ready_time;
            now_real_grap_distance = berserk2_grap_distance;
            now_real_graping_time = berserk2_attack_ready_time;
            now_real_attack_delay_time = berserk2_attack_delay_time;
            now_real_attack_timing_delay_time = berserk2_attack_timing_delay_time;
        }
        else
        {
            now_real_grap_readyTime = normal_berserk2_grap_ready_time;
            now_real_grap_distance = normal_berserk2_grap_distance;
            now_real_graping_time = normal_berserk2_attack_ready_time;
            now_real_attack_delay_time = normal_berserk2_attack_delay_time;
            now_real_attack_timing_delay_time = normal_berserk2_attack_timing_delay_time;
        }

        // The chase window spans the ready time, the pull and the attack delay: 0.5 + 1.0 + 0.3
        // gives 1.8 s.
        now_chasing_time = now_real_grap_readyTime + graping_time + now_real_attack_delay_time;

        // The Grap_end_time entry receives the attack-ready time of the active set.
        blackboard.SetVariableValue(grap_end_time_key, now_real_graping_time);
        blackboard.SetVariableValue(chasing_time_key, now_chasing_time);
    }



    void Graping()
    {
        // Plays the other-version feedback, then grabs using the berserk or normal distance field
        // rather than now_real_grap_distance.
        graping_other_ver_feedbacks?.PlayFeedbacks();

        if (is_berserk)
        {
            Grap_CircleRange(berserk_grap_distance);
        }
        else
        {
            Grap_CircleRange(grap_distance);
        }
    }

    /// <summary>
    /// Raises WalkSpeed by the mode's correction and enables movement for now_chasing_time, then
    /// removes the correction and locks movement again.
    /// </summary>
    IEnumerator Chase_Target_Speed_Up()
    {
        if (is_berserk)
        {
            my_movement.WalkSpeed += berserk_chase_speed_correction_value;
        }
        else
        {
            my_movement.WalkSpeed += chase_speed_correction_value;
        }

        // ResetSpeed is called after each WalkSpeed change.
        my_movement.ResetSpeed();
        nav_agent.isCanMove = true;
        yield return new WaitForSeconds(now_chasing_time);

        // is_berserk is read again after the wait, so the amount removed matches the amount added
        // only if the mode has not changed in between.
        if (is_berserk)
        {
            my_movement.WalkSpeed -= berserk_chase_speed_correction_value;
        }
        else
        {
            my_movement.WalkSpeed -= chase_speed_correction_value;
        }

        my_movement.ResetSpeed();
        nav_agent.isCanMove = false;
    }

    void Chase_Indicator_Setting()
    {
    }
    //범위 타격 - 원형 범위 안의 타겟을 끌어당김
    void Grap_CircleRange(float range)
    {
        Target_Info_Init(); //변경된 Player 추가 대응

        float grap_range = 0;
        grap_range = range;

        // The indicator is hidden before the range check, so it disappears whether or not the grab
        // connects.
        grap_indicator.ToggleAim(false);

        // A target that is out of range, immune or invulnerable ends the grab here, with no
        // freeze, chain or pull.
        if (!BossUtill.Is_Target_In_Circle(transform.position, grap_range, target_transform.position) || target_health.ImmuneToDamage || target_health.Invulnerable)
            return;

        // The target is frozen and its dash stopped before the tween starts; UnFreeze runs only
        // when the tween completes.
        target_character.Freeze();
        target_dash.DashStop();
        chain.Line_Chain_On();

        Vector3 dir = BossUtill.Get_Direction_To_Target(this.transform.position, target_transform.position);
        // The destination lies attraction_correction_range along dir from the boss: boss at (0,0),
        // dir (1,0) and range 1.5 give (1.5,0), so the target stops short of the boss on its own
        // side.
        Vector3 correction_vec = this.transform.position + dir * attraction_correction_range;

        // graping_curve shapes the easing over graping_time.
        target_transform.DOMove(correction_vec, graping_time)
            .SetEase(graping_curve)
            .OnComplete(() =>
            {
                target_character.UnFreeze();
            });
    }

    private void OnDisable()
    {
        // Coroutines also stop when the component is disabled, as they do on death.
        StopAllCoroutines();
    }
    #endregion
}
