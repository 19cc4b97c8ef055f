/*
 * Coordinates two cooperating bosses, a melee and a ranger, by choosing one joint pattern and
 * writing it to both NodeCanvas blackboards under the pattern index key. Setting_Pattern_Index
 * picks from the normal or hard enum according to is_hard_mode, and picks Berserk once is_berserk
 * is set. Each death handler notifies every child Berserk_Pattern, forces the other boss's
 * blackboard to Berserk and makes that boss angry if it is alive. The second death puts the shared
 * Character into the Dead state. Start must run first, because it fetches the pattern components
 * and fills list_Patterns.
 */
using System;
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using GALDETRA.UTILL;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using MoreMountains.Feedbacks;
using NodeCanvas.Framework;
using UnityEngine;


public class Tween_Boss_Manager : MMMonoBehaviour
{

    public bool melee_dead;
    public bool ranger_dead;
    /// <summary>
    /// Set and cleared by Translate_BossManager_Value as that object is enabled and disabled.
    /// </summary>
    public bool melee_granted_buff;

    public bool pattern_upgrade;

    public enum JointPattern
    {
        
        MoveAndAttack,
        ChaseAndShoot,
        GrapAndShoot,
        Berserk
    }


    /// <summary>
    /// Has the same members as JointPattern but is used in hard mode, so the blackboard value's
    /// enum type depends on is_hard_mode.
    /// </summary>
    public enum PlusJointPattern
    {
        
        MoveAndAttack,
        ChaseAndShoot,
        GrapAndShoot,
        Berserk
    }
    //Pattern Values

    [MMInspectorGroup("Pattern_Indexing_Setting", true, 1)]
    
    public float pattern_grap_range;

    //Behaviour Test

    [MMInspectorGroup("Behaviour_Setting", true, 1)]
    public bool will_cheat;

    public int cheat_index;

    [MMInspectorGroup("Inspector_Setting", true, 1)]

    public bool is_hard_mode;


    public GameObject ranger;

    public GameObject melee;

    public float berserk_mode_interval_time;

    public float default_interval_time;

    public Character character_state;


    //Manager Connect Values

    [MMInspectorGroup("Manager_Connect", true, 55)]
    public MMHealthBar ranger_health;

    public MMHealthBar melee_health;


    public Blackboard ranger_blackboard;

    public Blackboard melee_blackboard;


    //Patterns
    public Angry_Mode_On melee_angry;


    public Angry_Mode_On ranger_angry;

    public Collider_TickDamage_Script melee_buff;

   
     

    /// <summary>
    /// Reports only the normal-mode pattern; hard_pattern_mode is not reflected here.
    /// </summary>
    public int Pattern_mode => (int)pattern_mode;

    private Transform target_transform;



    JointPattern pattern_mode;

    PlusJointPattern hard_pattern_mode;

    bool is_berserk;

    public bool Is_berserk => is_berserk;


    //광폭화 때 패턴 끝내는 부분에서 투사체 색깔을 변경시키기위한 변수
    bool prev_bool;


    /// <summary>
    /// Each read returns the stored value and then flips it, so successive reads yield false, true,
    /// false and so on.
    /// </summary>
    public bool Prev_bool
    {
        get
        {
            bool ret = prev_bool;

            prev_bool = !prev_bool;

            return ret;
        }
    }


    private bool is_played_turn_angry;

    /// <summary>
    /// The first read runs Berserk_Mode_Setting and returns false; every later read returns true
    /// without running it again.
    /// </summary>
    public bool Is_played_turn_angry
    {
        get
        {
            if (is_played_turn_angry)
                return true;

            Berserk_Mode_Setting();

            is_played_turn_angry = true;
            return false;
        }
    }

    /// <summary>
    /// Becomes true at the first boss death, so the second death knows to set character_state to
    /// Dead.
    /// </summary>
    bool prev_boss_dead;


    const string angry_production_played = "Is_Played_Angry";

    //인터벌 이름
    const string pattern_delay_key = "Pattern_delay";
    const string pattern_index_key = "Pattern_index";
    const string pattern_inverval_time_key = "Pattern_interval_time";

    #region CheatVal

    //광폭화 모드를 체크
    List<Berserk_Pattern> list_Patterns;



    #endregion


    //Critical Components

    Pattern_DariusGrap pattern_darius_grap;

    Pattern_ArrowRain pattern_arrow_rain;

    Pattern_HammeringWhirlwind pattern_hammering;


    private void Start()
    {
        prev_boss_dead = false;

        melee_granted_buff = false;

        is_played_turn_angry = false;


        is_berserk = false;

        //버프 배수시 발동 조건.
        prev_bool = false;

        


        pattern_arrow_rain = ranger.GetComponent<Pattern_ArrowRain>();

        // The arrow rain pattern is given the melee boss's transform as its partner.
        pattern_arrow_rain.partner_transform = melee.transform;



        pattern_darius_grap = melee.GetComponent<Pattern_DariusGrap>();

        pattern_hammering = melee.GetComponent<Pattern_HammeringWhirlwind>();


        // Collected once at Start; the death handlers and Berserk_Mode_Setting iterate over this
        // list.
        list_Patterns = new List<Berserk_Pattern>();
        foreach (Berserk_Pattern pattern in GetComponentsInChildren<Berserk_Pattern>())
        {
            list_Patterns.Add(pattern);
        }

        //두 보스의 광폭화 패턴 시간을 정한다.

        ranger_blackboard.SetVariableValue(angry_production_played, false);

        melee_blackboard.SetVariableValue(angry_production_played, false);

        ranger_blackboard.SetVariableValue(pattern_inverval_time_key, default_interval_time);

        // Both blackboards start at the default interval, which Berserk_Mode_Setting later
        // replaces with berserk_mode_interval_time.
        melee_blackboard.SetVariableValue(pattern_inverval_time_key, default_interval_time);
        //Transform

        ranger.transform.parent = null;

        // Both bosses are detached from this object so they no longer follow its transform.
        melee.transform.parent = null;
    }

    

    //아처보스에서 랜덤 위치 초기화 하기.
    public void Call_Pos_Reset_When_Melee_Pattern_End()
    {
        if (!ranger_dead)
        {
            pattern_arrow_rain.Pos_Reset();
        }
    }

    public void Set_Progress_Bar(MMProgressBar melee, MMProgressBar ranger)
    {
        melee_health.SetProgressBar(melee);
        ranger_health.SetProgressBar(ranger);
    }

    public void Melee_On_Dead()
    {
        foreach (Berserk_Pattern item in list_Patterns)
        {
            item.On_Dead();
        }

        // The first death only records the flag; the second sets the shared Character's condition
        // to Dead.
        if (prev_boss_dead)
        {
            character_state.ConditionState.ChangeState(CharacterStates.CharacterConditions.Dead);
        }
        else
        {
            prev_boss_dead = true;
        }


        // The Berserk value is written as the enum type that matches the mode, as
        // Setting_BlackBoard_Info does.
        if (is_hard_mode)
        {
            ranger_blackboard.SetVariableValue(pattern_index_key, PlusJointPattern.Berserk);
        }
        else
        {
            ranger_blackboard.SetVariableValue(pattern_index_key, JointPattern.Berserk);
        }

        if (!ranger_dead)
        {
            // The ranger turns angry only if it is still alive; if both bosses are dead, nothing
            // is triggered.
            ranger_angry.Turn_Angry_Mode();
        }

        //광폭화 살아있는쪽 패턴을 광폭화로
        melee_dead = true;

        ///두 보스의 패턴을 광폭화로 바꾼다.

        is_berserk = true;
    }

    public void Ranger_On_Dead()
    {


        foreach (Berserk_Pattern item in list_Patterns)
        {
            item.On_Dead();
        }


        if (prev_boss_dead)
        {
            character_state.ConditionState.ChangeState(CharacterStates.CharacterConditions.Dead);
        }
        else
        {
            prev_boss_dead = true;
        }


        // Flags the hammering pattern that the ranger is dead.
        pattern_hammering.Ranger_was_dead = true;
        //광폭화체크
        if (is_hard_mode)
        {
            melee_blackboard.SetVariableValue(pattern_index_key, PlusJointPattern.Berserk);
        }
        else
        {
            melee_blackboard.SetVariableValue(pattern_index_key, JointPattern.Berserk);
        }


        ranger_dead = true;

        //첫 번째 광폭화 해주기
        if (!melee_dead)
        {
            melee_angry.Turn_Angry_Mode();
        }

        is_berserk = true;

        ////두 보스의 패턴을 광폭화로 바꾼다.
    }

    //ranger-> arrow rain : oppl : boss manager
    public bool Is_Can_Shooting()
    {
        //버프 쿨타임 돌때까지 패스.
        if ((Time.timeSinceLevelLoad - pattern_arrow_rain.Shoot_cool_timer) >= pattern_arrow_rain.buff_cool_time)
        {
            // Returns true once at least buff_cool_time seconds have passed since Shoot_cool_timer
            // on the level clock. For example, timer 10 and cool time 5 give true from time 15
            // onward.
            return true;
        }

        return false;
    }


    //MOVE_AND_ATTACKㅡㅡ시작transition에서 보스 매니저가 호출

    //CHASE_AND_SHOOT

    //GRAP_AND_SHOOT


    public void Setting_Pattern_Index()
    {
        // Hard mode skips the grab-range check and uses PlusJointPattern.
        if (is_hard_mode)
        {
            Setting_Hard_Pattern_Index();
            return;
        }
        else
        {
            Setting_Normal_Pattern_Index();
        }
    }

    private void Setting_Hard_Pattern_Index()
    {
        int index;

        if (is_berserk)
        {
            hard_pattern_mode = PlusJointPattern.Berserk;

            Setting_BlackBoard_Info();


            return;
        }

        else
        {
            // Integer Random.Range excludes its maximum, so this yields 0, 1 or 2 and never
            // Berserk.
            index = UnityEngine.Random.Range(0, (int)PlusJointPattern.Berserk);

            if (will_cheat)
            {
                // The cheat index replaces the random choice and is cast straight to the enum.
                index = cheat_index;
            }


            hard_pattern_mode = (PlusJointPattern)index;

            Setting_BlackBoard_Info();
        }
    }


    private void Setting_Normal_Pattern_Index()
    {
        if (is_berserk)
        {
            pattern_mode = JointPattern.Berserk;

            Setting_BlackBoard_Info();
            return;
        }
        int index;

        // In normal mode, a target within pattern_grap_range of the grab pattern forces
        // GrapAndShoot.
        if (Is_Target_In_Grap_Range())
        {
            index = (int)JointPattern.GrapAndShoot;
        }

        else
        {
            index = UnityEngine.Random.Range(0, (int)JointPattern.Berserk);
        }


        if(will_cheat)
        {
            index = cheat_index;
        }

        pattern_mode = (JointPattern)index;

        Setting_BlackBoard_Info();
    }


    private void HealthBar_Disable()
    {
        ranger_health.gameObject.SetActive(false);

        melee_health.gameObject.SetActive(false);
    }

   

    #region Berserk_Mode

    void Berserk_Mode_Setting()
    {
        // Sets the berserk flag, writes berserk_mode_interval_time to both blackboards and
        // switches every child Berserk_Pattern into berserk mode.
        is_berserk = true;

        ranger_blackboard.SetVariableValue(pattern_inverval_time_key, berserk_mode_interval_time);

        melee_blackboard.SetVariableValue(pattern_inverval_time_key, berserk_mode_interval_time);

        foreach (Berserk_Pattern item in list_Patterns)
        {
            item.is_berserk = true;

            item.Berserk_Mode_Setting();
        }
    }

    bool Is_Target_In_Grap_Range()
    {
        if (null == target_transform)
        {
            // The first call only caches the target from the grab pattern and reports out of
            // range; later calls test the circle around the grab pattern's position.
            target_transform = pattern_darius_grap.Target_transform;
            return false;
        }
        return BossUtill.Is_Target_In_Circle(pattern_darius_grap.transform.position, pattern_grap_range, target_transform.position);
    }

    void Setting_BlackBoard_Info()
    {
        if (is_hard_mode)
        {
            ranger_blackboard.SetVariableValue(pattern_index_key, hard_pattern_mode);

            melee_blackboard.SetVariableValue(pattern_index_key, hard_pattern_mode);
        }


        else
        {
            ranger_blackboard.SetVariableValue(pattern_index_key, pattern_mode);

            melee_blackboard.SetVariableValue(pattern_index_key, pattern_mode);
        }


    }


    #endregion



    //boss_manager : disable_action
    private void OnDisable()
    {
        // Stops the looping melee sound bus when the manager is disabled.
        MasterAudio.StopBus("Tween_melee_loop");
    }
}
