/*
 * Minion that circles a pivot transform at a drifting radius and fires its weapon after absorbing
 * enough damage. Init_Guardian_Info must set the orbit parameters before Active_Start starts the
 * Rotate_Around loop. On each frame that loop picks or keeps a random radius mode and steps the
 * angle by the current rotation speed. Damage_Takken accumulates damage into a charge, shows its
 * progress as the sprite outline's alpha, and fires the weapon when the charge is full. The rage
 * upgrade scales touch damage and rotation speed for a set time, and then
 * Go_Back_To_Before_Upgrade restores both.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MoreMountains.TopDownEngine;
using MoreMountains.Tools;
using GALDETRA.UTILL;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Feedbacks;
using DarkTonic.MasterAudio;
using UnityEngine.Events;


public class Guardian : Wizard_Minion
{
    public enum MoveDistanceMode
    {
        /// <summary>
        /// Setting_Move_Mode never chooses End, because it draws only the first three values.
        /// </summary>
        Far, Near, None, End
    }


    [MMInspectorGroup("Shader_Setting", true, 5)]
    public SpriteRenderer model_renderer;
    public float max_hitEffectBlend;

    [MMInspectorGroup("Attack_Setting", true, 5)]
    public float attack_cycle_ratio;
    public Custom_projectile_weapon weapon;
    public string projectile_pool_name;
    public Transform shoot_pos;
    public float projectile_speed;

    [MMInspectorGroup("Setting", true, 5)]
    public GameObject monster_protect_field;
    public Chaining_To_Target chain_to_boss_monster;
    public GameObject shadow;


    [MMInspectorGroup("Upgrade_Options", true, 5)]
    public float upgrade_roate_speed_ratio;
    public float upgrade_damage_ratio;




    [MMInspectorGroup("Rotate_Move_Options", true, 5)]
    float max_radius;
    float min_radius;
    float rotate_angle;
    Transform wizard_trans;
    bool is_clockwise;

    [MMInspectorGroup("Distance_Move_Options", true, 30)]
    float distance_correction_value;
    float distance_move_min_time;
    float distance_move_max_time;

    public System.Action action_guardian_dead;
    



    private int existing_damage;
    private float distance_to_owner;
    MoveDistanceMode move_distance_mode;
    float move_end_time;
    Material material;
    /// <summary>
    /// Damage accumulated toward the next shot; it resets to 0 on firing and any overshoot is
    /// discarded.
    /// </summary>
    int takken_damage = 0;
    float shooting_pivot = 0;
    float now_rotate_speed;
    AIBrain brain;

    protected override void Awake()
    {

        base.Awake();
        brain = GetComponent<AIBrain>();
        // Reading material gives this renderer its own material instance, so outline alpha changes
        // affect only this guardian.
        material = model_renderer.material;
    }
    private void OnEnable()
    {
        CombatFomulas.Shake_scale(gameObject, Vector3.one);
        shadow.SetActive(true);

        // Example: initial health 200 with ratio 0.25 gives one shot every 50 damage.
        shooting_pivot = health.InitialHealth * attack_cycle_ratio;
    }
    private void Start()
    {

        damage_script = GetComponent<TopDown_Custom_DamageOnTouch>();
        // Base touch damage, captured once at Start and restored after each upgrade.
        existing_damage = damage_script.DamageCaused;

        weapon.Setting_Weapon_Options(brain.transform, shoot_pos, projectile_speed, projectile_pool_name);
    }
    private void OnDisable()
    {
        StopAllCoroutines();
        // The callbacks run once and are then cleared, so they must be added again after the
        // guardian is re-enabled.
        if (null != action_guardian_dead)
        {
            action_guardian_dead.Invoke();
        }
        action_guardian_dead = null;
        // Clears any glow left from a partial charge.
        material.SetFloat("_OutlineAlpha", 0);
    }

    public void PlayDeadSound()
    {
        MasterAudio.PlaySoundAndForget("DarkWizardGuardianDead");
    }
    public void Protect_Field_Active_On()
    {
        monster_protect_field.SetActive(true);
    }
    public void Damage_Takken()
    {
        takken_damage += health.LastDamage;

        if (shooting_pivot <= takken_damage)
        {
            weapon.WeaponUse();
            takken_damage = 0;
            material.SetFloat("_OutlineAlpha", 0);
        }
        else
        {
            // This is float division because shooting_pivot is a float: 20 of 50 damage gives 0.4
            // of max_hitEffectBlend.
            float result = takken_damage / shooting_pivot;
            material.SetFloat("_OutlineAlpha", max_hitEffectBlend * result);
        }
    }
    public void Protect_Chain_Active_On(Transform target)
    {
        chain_to_boss_monster.gameObject.SetActive(true);
        chain_to_boss_monster.Init_Target_And_Active_On(0, target);
    }
    public void Active_Start()
    {
        StartCoroutine(Rotate_Around());
    }

    public void Init_Guardian_Info(float rotate_val, bool is_clockwise, float max_radius, float min_radius, float distance_correction_val, float time_move_distance_min, float time_move_distance_max, Transform pivot_trans)
    {
        rotate_angle = rotate_val;
        this.is_clockwise = is_clockwise;
        this.min_radius = min_radius;
        this.max_radius = max_radius;
        this.distance_correction_value = distance_correction_val;
        distance_move_max_time = time_move_distance_max;
        distance_move_min_time = time_move_distance_min;
        wizard_trans = pivot_trans;
        now_rotate_speed = rotate_angle;
    }
    public override void Go_Back_To_Before_Upgrade()
    {
        now_rotate_speed = rotate_angle;
        damage_script.DamageCaused = existing_damage;
        damage_script.origin_damage = existing_damage;
    }

    public override void Upgrade()
    { }

    public override IEnumerator Upgrade_For_A_Moment(float time)
    {
        rage_icon_obj.gameObject.SetActive(true);

        // The cast truncates: base damage 7 with ratio 1.5 gives 10.
        float damage_calc = existing_damage * upgrade_damage_ratio;
        damage_script.DamageCaused = (int)(damage_calc);
        damage_script.origin_damage = (int)(damage_calc);

        // A rotation step of 2 with ratio 1.5 becomes 3 per loop pass.
        now_rotate_speed = upgrade_roate_speed_ratio * rotate_angle;

        yield return new WaitForSeconds(time);
        rage_icon_obj.gameObject.SetActive(false);
        Go_Back_To_Before_Upgrade();

    }

    private void Setting_Move_Mode()
    {
        // Random.Range with int bounds excludes 3, so only Far, Near or None are drawn.
        move_distance_mode = (MoveDistanceMode)Random.Range(0, 3);
        // Each mode lasts a random time between the min and max given to Init_Guardian_Info,
        // measured from level load.
        move_end_time = Time.timeSinceLevelLoad + Random.Range(distance_move_min_time, distance_move_max_time);
    }
    private float Get_Distance()
    {
        switch (move_distance_mode)
        {
            case MoveDistanceMode.Far:
                // Far grows the radius by distance_correction_value per pass only while it stays
                // within max_radius. Near shrinks it only while it stays at or above min_radius.
                if (distance_to_owner + distance_correction_value <= max_radius)
                {
                    distance_to_owner += distance_correction_value;
                }
                break;
            case MoveDistanceMode.Near:
                if (distance_to_owner - distance_correction_value >= min_radius)
                {
                    distance_to_owner -= distance_correction_value;
                }
                break;
            case MoveDistanceMode.None:
                break;
            case MoveDistanceMode.End:
                break;
        }
        return distance_to_owner;
    }
    private IEnumerator Rotate_Around()
    {
        // 시작 각도 계산
        Vector2 direction_to_owner = BossUtill.Get_Direction_To_Target(wizard_trans.position, transform.position);
        float angle = BossUtill.Get_Angle_To_Direction(direction_to_owner);

        distance_to_owner = Vector2.Distance(transform.position, wizard_trans.position);

        Setting_Move_Mode();
        while (true)
        {
            if (Time.timeSinceLevelLoad >= move_end_time)
            {
                Setting_Move_Mode();
            }

            float distance = Get_Distance();

            if (is_clockwise)
            {
                // The angle changes by now_rotate_speed on each pass, so the turning speed depends
                // on the frame rate.
                angle += now_rotate_speed;
            }
            else
            {
                angle -= now_rotate_speed;
            }
            Vector2 direction = BossUtill.Get_Direction_To_Angle(angle);
            Vector2 wizard_pos = wizard_trans.transform.position;            

            // Uses the pivot's current position on each pass, so the orbit moves with the pivot.
            transform.position = wizard_pos + direction * (distance);
            // Re-measured so that Get_Distance builds on the actual distance.
            distance_to_owner = Vector2.Distance(transform.position, wizard_trans.transform.position);
            yield return new WaitForSeconds(Time.deltaTime);
        }
    }

    public override void OnDead()
    {
        base.OnDead();

        shadow.SetActive(false);
        chain_to_boss_monster.gameObject.SetActive(false);
        monster_protect_field.gameObject.SetActive(false);
    }
}
