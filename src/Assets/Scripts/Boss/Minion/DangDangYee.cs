/*
 * Minion that repeatedly chases the AI brain's target and bites where it stops, in one of two
 * modes chosen by is_3dan_dangdang. In the normal mode Biting_Start pauses, walks toward the
 * target with warning carpets shown, and halts within biting_range. It then shows a delayed
 * warning outline and activates one bite skill object. The triple mode Upgrade_Biting_Start adds
 * navigation force and lands three bites in a row, growing the body after each one. Each cycle
 * schedules the next through Invoke, and OnDisable stops both the coroutines and any pending
 * invokes. The rage upgrade raises skill damage and follow speed for a set time through
 * now_follow_player_speed, which the bite loops read when they resume walking.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MoreMountains.TopDownEngine;
using MoreMountains.Tools;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Feedbacks;
using UnityEngine.Events;
using Dorsatra.Roguelike;
public class DangDangYee : Wizard_Minion
{
    [MMInspectorGroup("Warning Setting", true, 11)]
    public WarningOutLine custom_outline;

    
    [MMInspectorGroup("Logic Fix Setting", true, 12)]
    public float biting_range;

    
    #region Upgrade_Options

    [MMInspectorGroup("Upgrade_Setting", true, 13)]
    public float upgrade_touch_damage_ratio;
    public float upgrade_skill_damage_ratio;
    public float upgrade_follow_speed_ratio;

    #endregion




    [MMInspectorGroup("3DangDang_Setting", true, 3)]
    public bool is_3dan_dangdang;
    /// <summary>
    /// Added to the nav agent's maxForce during the triple-bite chase, and removed again before the
    /// last bite or on disable.
    /// </summary>
    public float upgrade_add_force_value;
    public float upgarde_bite_end_delay_time;
    public float upgarde_bite_restart_interval_time;
    /// <summary>
    /// Seconds from one triple bite's warning to the next; this includes the outline's life_time.
    /// </summary>
    public float bite_interval_time;
    /// <summary>
    /// Amount added to the x and y scale after each triple bite, with each axis capped at
    /// max_scale.
    /// </summary>
    public float scale_up_value;
    public float max_scale;

    #region DangDangSetting

    /// <summary>
    /// Triple-bite skill objects used by index 0 to 2, so the list needs at least three entries.
    /// </summary>
    public List<DangDang_Apear_Skill> list_dangdang_skill_objects;

    [MMInspectorGroup("Setting", true, 10)]
    public GameObject warning_carpet;
    public GameObject warning_backcarpet;

    public DangDang_Apear_Skill bite_object; // Apear_Skill

    #endregion

    #region Pattern_Options

    [MMInspectorGroup("Pattern_Option", true, 6)]
    public float follow_player_speed;

    public float follow_player_time;
    public float pattern_restart_interval_time;
    public float pattern_ready_time;
    public float pattern_bite_end_delay_time;
    public float pattern_bite_timing_interval_time;
    public int damage;

    #endregion

    /// <summary>
    /// Invoked on every disable, not only on death.
    /// </summary>
    public UnityEvent action_on_dead;




    private int existing_damage;
    private int existing_skill_damage;
    /// <summary>
    /// Walking speed the bite loops restore after pausing; the rage upgrade changes it.
    /// </summary>
    private float now_follow_player_speed;
    private Warning_Outline_Use use_warning_range;
    private CharacterMovement movement;
    private PolyNavAgent_with_TopDownEngine nav_agent;
    private AIBrain ai_brain;
    private int upgrade_pattern_attack_index = 0;
    private int upgrade_pattern_collider_index = 0;
    MMSimpleObjectPooler delay_warning_pool;

    bool is_upgrade = false;
    /// <summary>
    /// True while upgrade_add_force_value is added to maxForce, so it is subtracted at most once.
    /// </summary>
    bool is_force_added = false;



    protected override void Awake()
    {
        base.Awake();
        movement = GetComponent<CharacterMovement>();
        nav_agent = GetComponent<PolyNavAgent_with_TopDownEngine>();
        ai_brain = GetComponent<AIBrain>();
        use_warning_range = GetComponent<Warning_Outline_Use>();
        // Needs a scene object named Global_pools with a child named Delay_attack_warning_pool, or
        // Awake throws.
        delay_warning_pool = GameObject.Find("Global_pools").transform.Find("Delay_attack_warning_pool").GetComponent<MMSimpleObjectPooler>();
        // Base skill damage, restored when the rage upgrade ends.
        existing_skill_damage = damage;
    }
    private void OnEnable()
    {
        // Pushes the configured damage into the skill objects of the active mode before the first
        // bite starts.
        Init_DangDang();
        if (is_3dan_dangdang)
        {
            StartCoroutine(Upgrade_Biting_Start());
        }
        else
        {
            StartCoroutine(Biting_Start());
        }
    }
    private void OnDisable()
    {
        StopAllCoroutines();
        CancelInvoke();
        // Undoes the triple-bite force boost if the object is disabled mid-chase.
        if (is_force_added)
        {
            nav_agent.maxForce -= upgrade_add_force_value;
            is_force_added = false;
        }
        action_on_dead.Invoke();
    }
    private void Init_DangDang()
    {
        now_follow_player_speed = follow_player_speed;
        if (is_3dan_dangdang)
        {
            foreach (DangDang_Apear_Skill skill_obj in list_dangdang_skill_objects)
            {
                skill_obj.Setting_Damage_Script(damage, skill_obj.life_time);
            }
        }
        else
        {
            bite_object.Setting_Damage_Script(damage, bite_object.life_time);
        }

        Lormevan_map_manager.lormevan_instance.RegisterActiveEnemies(GetComponent<Dorsatra.Roguelike.Enemy_info>());
    }
    public override void OnDead()
    {
        base.OnDead();
    }
    public override void Go_Back_To_Before_Upgrade()
    {
        rage_icon_obj.gameObject.SetActive(false);
        
        // Restores the damage captured in Awake.
        Setting_Skill_Damage(existing_skill_damage);
        
        #region Move_Setting

        now_follow_player_speed = follow_player_speed;
        movement.WalkSpeed = now_follow_player_speed;
        movement.ResetSpeed();

        #endregion
        
        is_upgrade = false;

    }

    public override void Upgrade()
    { }

    public override IEnumerator Upgrade_For_A_Moment(float time)
    {
        is_upgrade = true;

        rage_icon_obj.gameObject.SetActive(true);
        
        // Rounded multiple of the base damage: damage 10 with ratio 1.5 gives 15.
        Setting_Skill_Damage(Mathf.RoundToInt(damage * upgrade_skill_damage_ratio));
        
        #region Move_Setting
        // Speed 4 with ratio 1.5 gives 6. This is also the speed the bite loops resume with until
        // the upgrade ends.
        now_follow_player_speed = follow_player_speed * upgrade_follow_speed_ratio;
        movement.WalkSpeed = now_follow_player_speed;
        movement.ResetSpeed();
        #endregion

        yield return new WaitForSeconds(time);
        Go_Back_To_Before_Upgrade();
    }
    /// <summary>
    /// Called by name through Invoke from Upgrade_Biting_Start to begin the next triple-bite cycle.
    /// </summary>
    private void Upgrade_Pattern_Start()
    {
        StartCoroutine(Upgrade_Biting_Start());
    }
    /// <summary>
    /// Called by name through Invoke from Biting_Start to begin the next normal bite cycle.
    /// </summary>
    private void Pattern_Start()
    {
        StartCoroutine(Biting_Start());
    }
    private void Setting_Skill_Damage(int dmg)
    {
        if (!is_3dan_dangdang)
        {
            bite_object.Skill_Damage_Set(dmg);
        }
        else
        {
            foreach (DangDang_Apear_Skill skill_obj in list_dangdang_skill_objects)
            {
                skill_obj.Skill_Damage_Set(dmg);
            }
        }
    }

    private IEnumerator Biting_Start()
    {
        #region Ready_Pattern
        // Stands still for pattern_ready_time, with the bite hidden, before the chase starts.
        movement.WalkSpeed = 0;
        movement.ResetSpeed();
        bite_object.gameObject.SetActive(false);
        yield return new WaitForSeconds(pattern_ready_time);
        movement.WalkSpeed = now_follow_player_speed;
        movement.ResetSpeed();
        // Player쪽에 경고장판 깔기
        warning_carpet.gameObject.SetActive(true);
        warning_backcarpet.SetActive(true);
        #endregion

        // 플레이어가 인식범위에 들어오기 전까지 무한 루프를 돌려서 계속해서 플레이어 쪽으로 갈 수 있게 시킨다.
        float distance = Vector3.Distance(transform.position, ai_brain.Target.transform.position);
        // Re-measures the distance each frame; yielding a plain value waits one frame. The loop
        // has no timeout, and ai_brain.Target must be set.
        while (biting_range <= distance)
        {
            distance = Vector3.Distance(transform.position, ai_brain.Target.transform.position);
            yield return true;
        }

        // 멈춘다.
        Vector3 spawn_pos = transform.position;

        warning_backcarpet.SetActive(false);
        movement.WalkSpeed = 0;
        movement.ResetSpeed();
        warning_carpet.SetActive(false);
        use_warning_range.Spawn_delay_warning_ui(spawn_pos, custom_outline);
        // Waits for the warning outline to finish before the bite appears.
        yield return new WaitForSeconds(custom_outline.life_time);




        #region Biting_Pattern

        bite_object.gameObject.transform.position = spawn_pos;
        bite_object.gameObject.SetActive(true);
        bite_object.Skill_Appear(pattern_bite_timing_interval_time);

        #endregion

        yield return new WaitForSeconds(pattern_bite_end_delay_time);

        bite_object.gameObject.SetActive(false);

        // Schedules the next cycle by name; CancelInvoke in OnDisable is what ends this loop.
        Invoke("Pattern_Start", pattern_restart_interval_time);


    }
    private IEnumerator DangDang_Continuous_Bite()
    {
       
        foreach (DangDang_Apear_Skill skill_obj in list_dangdang_skill_objects)
        {
            skill_obj.gameObject.SetActive(false);
        }

        // Runs three bites, at indexes 0 to 2.
        upgrade_pattern_attack_index = 0;
        while (upgrade_pattern_attack_index < 3)
        {
            // Before the third bite the minion stops and gives back the extra nav force, clearing
            // is_force_added so OnDisable does not subtract it again.
            if (upgrade_pattern_attack_index == 2)
            {
                warning_carpet.SetActive(false);
                warning_backcarpet.SetActive(false);
                movement.WalkSpeed = 0;
                nav_agent.maxForce -= upgrade_add_force_value;
                is_force_added = false;
                movement.ResetSpeed();
            }

            Vector3 spawn_pos = transform.position;
            // The warning outline is sized by the current local scale, which grows after each
            // bite.
            use_warning_range.Spawn_delay_warning_ui(spawn_pos, custom_outline, transform.localScale);
            yield return new WaitForSeconds(custom_outline.life_time);

            list_dangdang_skill_objects[upgrade_pattern_attack_index].transform.position = spawn_pos;
            list_dangdang_skill_objects[upgrade_pattern_attack_index].gameObject.SetActive(true);
            list_dangdang_skill_objects[upgrade_pattern_attack_index].Skill_Appear(pattern_bite_timing_interval_time);

            // Subtracting the outline time keeps each bite about bite_interval_time after the
            // previous one.
            yield return new WaitForSeconds(bite_interval_time - custom_outline.life_time);

            Vector3 now_size = gameObject.transform.localScale;
            // Each axis grows only if it stays within max_scale: with scale 1, step 0.5 and cap 2,
            // the scale becomes 1.5, then 2, and then stays at 2.
            if (now_size.x + scale_up_value <= max_scale)
            {
                now_size.x += scale_up_value;
            }
            if (now_size.y + scale_up_value <= max_scale)
            {
                now_size.y += scale_up_value;
            }
            gameObject.transform.localScale = now_size;
            // Passes the new size to the bite that was just spawned.
            list_dangdang_skill_objects[upgrade_pattern_attack_index].Will_Scale_Up(now_size);
            upgrade_pattern_attack_index += 1;
        }
    }
    private IEnumerator Upgrade_Biting_Start()
    {
        #region Ready_Pattern
        movement.WalkSpeed = 0;
        movement.ResetSpeed();
        yield return new WaitForSeconds(pattern_ready_time);
        movement.WalkSpeed = now_follow_player_speed;
        movement.ResetSpeed();
        // The extra force applies only during the chase and the first two bites.
        nav_agent.maxForce += upgrade_add_force_value;
        is_force_added = true;
        // Player쪽에 경고장판 깔기
        warning_carpet.gameObject.SetActive(true);
        warning_backcarpet.SetActive(true);
        #endregion

        // 플레이어가 인식범위에 들어오기 전까지 무한 루프를 돌려서 계속해서 플레이어 쪽으로 갈 수 있게 시킨다.
        float distance = Vector3.Distance(transform.position, ai_brain.Target.transform.position);
        while (biting_range <= distance)
        {
            distance = Vector3.Distance(transform.position, ai_brain.Target.transform.position);
            yield return true;
        }

        // Waits for all three bites to finish before the end delay and restart.
        yield return StartCoroutine(DangDang_Continuous_Bite());

        yield return new WaitForSeconds(upgarde_bite_end_delay_time);

        Invoke("Upgrade_Pattern_Start", upgarde_bite_restart_interval_time);


    }

}
