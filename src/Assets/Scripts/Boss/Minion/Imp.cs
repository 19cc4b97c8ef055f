/*
 * Minion whose timed rage upgrade multiplies its walk speed and touch damage, then restores the
 * values cached at Start. An inspector toggle runs one upgrade for a test duration.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.TopDownEngine;
using MoreMountains.Tools;
using MoreMountains.Feedbacks;

public class Imp : Wizard_Minion
{
    #region UpgradeVariables

    [MMInspectorGroup("Imp_Upgrade_Options", true, 13)]
    public float upgrade_walk_speed_ratio;
    public float upgrade_damage_ratio;

    #endregion

    CharacterMovement movement;
    int existing_damage;
    float existing_speed;

    public UnityEngine.Events.UnityEvent test;
    public bool testing;
    public float time;
    protected override void Awake()
    {
        base.Awake();
    }

    protected void Update()
    {
        // Setting testing in the inspector runs one upgrade lasting time seconds, then clears the
        // flag so it runs only once.
        if (testing)
        {
            StartCoroutine(Upgrade_For_A_Moment(time));
            testing = false;
        }

    }

    public override void Upgrade()
    { }

    public override void OnDead()
    {
        base.OnDead();
    }

    public override IEnumerator Upgrade_For_A_Moment(float time)
    {
        rage_icon_obj.gameObject.SetActive(true);

        // Speed 4 with ratio 1.5 gives 6.
        float move_speed = upgrade_walk_speed_ratio * existing_speed;
        movement.WalkSpeed = move_speed;
        movement.ResetSpeed();

        // Damage 10 with ratio 1.25 gives 12.5, which is truncated to 12.
        float damage_calc = existing_damage * upgrade_damage_ratio;
        damage_script.DamageCaused = (int)(damage_calc);
        damage_script.origin_damage = (int)(damage_calc);
        yield return new WaitForSeconds(time);
        rage_icon_obj.gameObject.SetActive(false);
        Go_Back_To_Before_Upgrade();
    }
    private void Start()
    {
        movement = GetComponent<CharacterMovement>();
        damage_script = GetComponent<TopDown_Custom_DamageOnTouch>();
        // Upgrade_For_A_Moment and Go_Back_To_Before_Upgrade rely on these base values, so they
        // must not run before Start.
        existing_speed = movement.WalkSpeed;
        existing_damage = damage_script.DamageCaused;
    }
    public override void Go_Back_To_Before_Upgrade()
    {
        movement.WalkSpeed = existing_speed;
        movement.ResetSpeed();

        damage_script.DamageCaused = existing_damage;
        damage_script.origin_damage = existing_damage;
    }



}
