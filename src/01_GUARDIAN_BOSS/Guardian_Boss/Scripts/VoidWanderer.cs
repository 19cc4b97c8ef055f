/*
 * A walking minion whose rage upgrade temporarily multiplies its CharacterMovement walk speed and
 * its touch damage, then restores the values cached in Start. Setting testing in the inspector
 * runs one upgrade lasting time seconds from Update.
 */
using MoreMountains.TopDownEngine;
using UnityEngine;
using UnityEngine.InputSystem;
using System.Collections;
using UnityEngine.Events;
using MoreMountains.Tools;

public class VoidWanderer : Wizard_Minion
{
    [MMInspectorGroup("Imp_Upgrade_Options",true, 13)]
    public float upgrade_walk_speed_ratio;

    public float upgrade_damage_ratio;

    CharacterMovement movement;

    int existing_damage;

    float existing_speed;

    public UnityEngine.Events.UnityEvent test;
    public bool testing = false;
    public float time;

    protected override void Awake()
    {
        base.Awake();
    
    }
    void Start()
    {
        movement = GetComponent<CharacterMovement>();
        // Baselines are cached once, and both the upgrade and the restore are computed from them,
        // so repeated upgrades do not compound.
        existing_speed = movement.WalkSpeed;
        existing_damage = damage_script.DamageCaused;
    }
    public override void OnDead()
    {
        base.OnDead();
    }

    protected  void Update()
    {
        if(testing == true)
        {
            StartCoroutine(Upgrade_For_A_Moment(time));
            testing = false;
        }
    }

    public override void Go_Back_To_Before_Upgrade()
    {
        movement.WalkSpeed = existing_speed;
        // ResetSpeed applies the changed WalkSpeed to the current movement speed.
        movement.ResetSpeed();
        damage_script.DamageCaused = existing_damage;
        damage_script.origin_damage = existing_damage;
    }

    public override void Upgrade()
    {
    }

    public override IEnumerator Upgrade_For_A_Moment(float time)
    {
        rage_icon_obj.gameObject.SetActive(true);
        float will_set_value = upgrade_walk_speed_ratio * existing_speed;
        movement.WalkSpeed = will_set_value;
        movement.ResetSpeed();
        // Damage truncates, e.g. 5 × 1.5 gives 7.
        will_set_value = existing_damage * upgrade_damage_ratio;
        damage_script.DamageCaused = (int)will_set_value;
        damage_script.origin_damage = (int)will_set_value;
        yield return new WaitForSeconds(time);
        Go_Back_To_Before_Upgrade();
    }
}
