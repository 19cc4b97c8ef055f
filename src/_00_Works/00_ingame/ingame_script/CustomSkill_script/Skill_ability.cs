/*
 * Runs a gem-charged active skill for the player. A manual press of the secondary shoot input, or
 * the character's reload-start delegate, spends one gem from current_cost and fires Skill_start.
 * It then starts a Charging_coroutine that fills one gem UI slot over skill_cool_time and gives
 * the gem back, but never past max_cost. Setting_values derives max_cost from initial_cost plus
 * the character's skill_cost_bonus stat, capped at 6 (or 1 for singleGemSkill), and switches on
 * extra gem slots when the bonus grows. The gem counters, the skill icon and the cost text are
 * shared through Addon_manager.instance, and OnDisable refills all of them.
 */
using System.Collections;
using System.Collections.Generic;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Feedbacks;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using MoreMountains.InventoryEngine;
using Kryz.CharacterStats;

/// <summary>
/// 모든 커스텀 액티브 스킬의 기본 틀
/// </summary>
public class Skill_ability : CharacterAbility
{
    public MMFeedbacks useFeedback;
    /// <summary>
    /// Upper bound for current_cost. Charging_coroutine refunds a gem only while current_cost is
    /// below it.
    /// </summary>
    public int max_cost = 1;
    /// <summary>
    /// Gems left to spend. Input needs it above zero, and each shot lowers it by one unless the
    /// ice-core roll spares the gem.
    /// </summary>
    public int current_cost = 0;
    public int chargingCostNum = 0;
    /// <summary>
    /// Effective cooldown, which is also the recharge time of each gem, in seconds. Setting_values
    /// overwrites it from initial_skill_cool_time through CombatFomulas.Get_Cooldown_time.
    /// </summary>
    public float skill_cool_time = 7;
    /// <summary>
    /// Counts down in ProcessAbility. Reset_cooltime sets it to the full cooldown and On_skill sets
    /// it to zero.
    /// </summary>
    public float cool_timer = 0;
    /// <summary>
    /// Base cooldown captured in Awake. Each Setting_values call reduces this base value, not a
    /// value that was already reduced.
    /// </summary>
    public float initial_skill_cool_time = 7;
    public int initial_cost = 1;
    /// <summary>
    /// Latch against repeat fire. HandleInput clears it after a manual shot, and Skill_coolDown
    /// sets it again only once the trigger axis returns to zero, so holding the trigger fires once.
    /// </summary>
    protected bool skill_available = true;
    private Color originColor = new Color(1f, 1f, 1f, 1f);
    //대량의 젬 소모 스킬이면 true
    public bool singleGemSkill = false;
    //해당 스킬 사용 횟수
    public int SkillUseCount = 0;

    //개별 스킬 이미지
    public Image skill_image;

    //스킬 충전 여부
    protected bool is_charging = false;

    //스킬 잔여 신청 텍스트
    public TextMeshProUGUI skill_cost;

    public string skill_code;

    private Coroutine skill_available_co;
    /// <summary>
    /// Reload_skill_shoot does nothing unless this is set. OnDisable clears it.
    /// </summary>
    public bool is_current_reload_spell;
    private float icon_timer;
    /// <summary>
    /// Guard so only one Start_counter loop runs at a time. Reset_counter clears it, which ends a
    /// running loop at its next check.
    /// </summary>
    private bool counter_on;

    /// <summary>
    /// Awake records the inspector cooldown as the base before base.Awake runs, and forces
    /// initial_cost to 1 whatever the inspector holds.
    /// </summary>
    protected override void Awake()
    {
        initial_cost = 1;
        initial_skill_cool_time = skill_cool_time;
        cool_timer = skill_cool_time;
        base.Awake();
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        if (skill_cost == null)
        {
            // In the lobby scene the cost text is found by the Skill_cost tag; in other scenes it
            // comes from Addon_manager.
            if (SceneManager.GetActiveScene().name == "Lobby_scene")
                skill_cost = GameObject.FindGameObjectWithTag("Skill_cost").GetComponent<TextMeshProUGUI>();
            else
                skill_cost = Addon_manager.instance.spell_text;
        }
        // Subscribes on every enable. The matching unsubscribe in OnDisable keeps the handler from
        // stacking across disable and enable cycles.
        TopDown_custom_myCharacter.instance.Upgrade_delegate_reload_start += Reload_skill_shoot;
    }
    protected override void OnDisable()
    {
        base.OnDisable();
        if (TopDown_custom_myCharacter.instance != null)
            TopDown_custom_myCharacter.instance.Upgrade_delegate_reload_start -= Reload_skill_shoot;
        // Stopping all coroutines also stops recharges that are half done. ResetUI then fills
        // every slot and shows max_cost, so no slot stays partly filled.
        StopAllCoroutines();
        ResetUI();

        is_current_reload_spell = false;
    }

    /// <summary>
    /// Refills the skill as if it were newly obtained. The cooldown goes to zero, and gems go to
    /// initial_cost plus the bonus (1 + 2 = 3, for example), or to initial_cost alone for
    /// singleGemSkill.
    /// </summary>
    public void ReObtainSkill()
    {
        cool_timer = 0;
        if (!singleGemSkill)
        {
            current_cost = initial_cost + (int)TopDown_custom_myCharacter.character_status_base.skill_cost_bonus.Value;
            max_cost = initial_cost + (int)TopDown_custom_myCharacter.character_status_base.skill_cost_bonus.Value;
        }
        else
        {
            current_cost = initial_cost;
            max_cost = initial_cost;
        }
        skill_cost.text = "X " + current_cost.ToString();
        // max_cost already equals the target here, so Setting_values turns on no extra slots. It
        // only refreshes the cooldown and applies the cap of 6 or 1.
        Setting_values();
    }

    protected override void Start()
    {
        base.Start();
        cool_timer = 0;
        if (skill_cost == null)
        {
            if (SceneManager.GetActiveScene().name == "Lobby_scene")
                skill_cost = GameObject.FindGameObjectWithTag("Skill_cost").GetComponent<TextMeshProUGUI>();
            else
                skill_cost = skill_cost = Addon_manager.instance.spell_text;
        }
        // Always takes the icon from Addon_manager, replacing any inspector value.
        skill_image = Addon_manager.instance.skill_image;
        if (!singleGemSkill)
        {
            current_cost = initial_cost + (int)TopDown_custom_myCharacter.character_status_base.skill_cost_bonus.Value;
            max_cost = initial_cost + (int)TopDown_custom_myCharacter.character_status_base.skill_cost_bonus.Value;
        }
        else
        {
            current_cost = initial_cost;
            max_cost = initial_cost;
        }
        skill_cost.text = "X " + current_cost.ToString();
        // ResetUI runs before Setting_values so the slots start full and the text shows the
        // uncapped max_cost. Setting_values may then lower max_cost to its cap.
        ResetUI();
        Setting_values();
    }

    protected override void HandleInput()
    {
        // Trigger-style controllers report the secondary shoot as an axis, so a value above zero
        // counts as a press along with the button-down state.
        bool input_check = Input.GetAxis("Player1_SecondaryShootAxis") > 0;
        if ((_inputManager.SecondaryShootButton.State.CurrentState == MMInput.ButtonStates.ButtonDown || input_check) && current_cost > 0 && skill_available)
        {
            // While spells are blocked, the press only plays the feedback and spends nothing.
            if (TopDown_custom_myCharacter.instance.is_cant_use_spell)
            {
                TopDown_custom_myCharacter.instance.cant_use_feedbacks?.PlayFeedbacks();
                return;
            }
            //카운터 시작 시 리로드 시간과 쿨타임 동기화
            if (current_cost == 1)
                StartCoroutine(Start_counter());
            // With auto_spell_shoot on, a manual press does nothing beyond the counter above;
            // shots then come through Reload_skill_shoot.
            if (!TopDown_custom_myCharacter.instance.auto_spell_shoot)
            {
                Skill_shoot(TopDown_custom_myCharacter.instance);
                skill_available = false;
                skill_available_co = StartCoroutine(Skill_coolDown());
            }
        }
    }

    public virtual void Skill_shoot(TopDown_custom_myCharacter player)
    {
        // Does nothing while the game is paused, so no gem is spent.
        if (MoreMountains.Tools.MMPersistentSingleton<GameManager>.Instance.Paused)
        {
            return;
        }

        if (Addon_manager.instance.addon_ice_core_2_skill != null)
        {
            if (Addon_manager.instance.addon_ice_core_2_skill.addon_level == 4)
            {
                // On a successful roll at ice-core level 4, the skill fires with no gem spent, no
                // cooldown reset and no recharge started.
                if (CombatFomulas.Get_bool_by_random_value(Addon_manager.instance.addon_ice_core_2_skill.level_4_skill_ora_frozenGem_percentage))
                {
                    TopDown_custom_myCharacter.instance.gemRecoverIconFeedback?.PlayFeedbacks();
                    Addon_manager.instance.gemRecoverSoundFeedback?.PlayFeedbacks();
                    skill_cost.text = "X " + current_cost.ToString();
                    Skill_start();
                    return;
                }
                //단독 스킬 젬 소모 감소
                current_cost--;
                skill_cost.text = "X " + current_cost.ToString();
                Skill_start();
                Reset_cooltime();
                // SelectSkillGemUI returns null if every slot is recovering. Charging_coroutine
                // then ends at once and refunds nothing.
                StartCoroutine(Charging_coroutine(SelectSkillGemUI()));
                return;
            }
        }
        //젬 개수 조정
        current_cost--;
        //잔량 텍스트 조정
        skill_cost.text = "X " + current_cost.ToString();
        Skill_start();
        Reset_cooltime();
        //잔여량 충전 코루틴 실행
        StartCoroutine(Charging_coroutine(SelectSkillGemUI()));
    }

    /// <summary>
    /// Called from the character's reload-start delegate. It uses the same spend path as
    /// Skill_shoot, gated by auto_spell_shoot, reload_shoot_spell, a spare gem and
    /// is_current_reload_spell, and it has no pause check.
    /// </summary>
    public void Reload_skill_shoot(TopDown_custom_myCharacter player)
    {
        if (!player.auto_spell_shoot || current_cost <= 0)
            return;
        if (!player.reload_shoot_spell)
            return;
        if (!is_current_reload_spell)
            return;

        if (Addon_manager.instance.addon_ice_core_2_skill != null)
        {
            if (Addon_manager.instance.addon_ice_core_2_skill.addon_level == 4)
            {
                if (CombatFomulas.Get_bool_by_random_value(Addon_manager.instance.addon_ice_core_2_skill.level_4_skill_ora_frozenGem_percentage))
                {
                    TopDown_custom_myCharacter.instance.gemRecoverIconFeedback?.PlayFeedbacks();
                    Addon_manager.instance.gemRecoverSoundFeedback?.PlayFeedbacks();
                    skill_cost.text = "X " + current_cost.ToString();
                    Skill_start();
                    return;
                }
                //단독 스킬 젬 소모 감소
                current_cost--;
                skill_cost.text = "X " + current_cost.ToString();
                Skill_start();
                Reset_cooltime();
                StartCoroutine(Charging_coroutine(SelectSkillGemUI()));
                return;
            }
        }
        //젬 개수 조정
        current_cost--;
        //잔량 텍스트 조정
        skill_cost.text = "X " + current_cost.ToString();
        Skill_start();
        Reset_cooltime();
        //잔여량 충전 코루틴 실행
        StartCoroutine(Charging_coroutine(SelectSkillGemUI()));
    }

    public override void ProcessAbility()
    {
        base.ProcessAbility();
        // Decreases once per frame, so the value can end slightly below zero.
        if (cool_timer > 0)
            cool_timer -= Time.deltaTime;
    }

    /// <summary>
    /// SkillUseCount rises even without a main weapon. The avatar counter, the feedback and the
    /// Skill_start event need a main weapon. Subclasses override this to add the actual effect.
    /// </summary>
    protected virtual void Skill_start()
    {
        SkillUseCount++;

        if (TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon == null)
            return;

        TopDown_custom_myCharacter.instance.skill_shoot_count_for_avatar++;
        useFeedback?.PlayFeedbacks();
        //이벤트 발생
        Roguelike_character_event.Trigger(Roguelike_character_event_type.Skill_start);
    }

    public virtual void Reset_cooltime()
    {
        cool_timer = skill_cool_time;
    }

    public void On_skill()
    {
        cool_timer = 0;
    }

    //잔여량 활성화 되지 않은 젬 검색
    public Image SelectSkillGemUI()
    {
        Image skill_gem = null;
        // Scans in list order and returns the first counter that is not recovering, or null if all
        // of them are.
        for (int i = 0; i < Addon_manager.instance.gemCounters.Count; i++)
        {
            if (!Addon_manager.instance.gemCounters[i].recovering)
            {
                skill_gem = Addon_manager.instance.gemCounters[i].GetComponent<Image>();
                break;
            }
        }
        return skill_gem;
    }

    //UI 초기화
    public void ResetUI()
    {
        // Skips the gem slots when the manager is gone, but the text update below still runs.
        if (Addon_manager.instance)
        {
            for (int i = 0; i < Addon_manager.instance.gemCounters.Count; i++)
            {
                if (Addon_manager.instance.gemCounters[i])
                {
                    Addon_manager.instance.gemCounters[i].GetComponent<Image>().fillAmount = 1;
                    Addon_manager.instance.gemCounters[i].Complete_recover();
                    //리로드 시간 초기화
                    Addon_manager.instance.gemCounters[i].remain_recover_time = skill_cool_time;
                }
            }
        }
        skill_cost.text = "X " + max_cost.ToString();
    }

    //카운터 초기화 루틴
    public IEnumerator Start_counter()
    {
        //null 예외처리 및 이미 카운터가 실행 중이면 코루틴 종료
        if (Addon_manager.instance.skill_image == null)
            yield break;
        if (counter_on)
            yield break;

        icon_timer = 0;
        counter_on = true;
        Addon_manager.instance.skill_image.fillAmount = 0;
        Addon_manager.instance.skill_image.color = new Color(1, 1, 1, 0.3f);
        // Waits for the soonest gem. With a cooldown of 7 and active recovering slots at 2.5 and 5
        // seconds left, the icon fills over 2.5 seconds.
        float remain_cooltime = skill_cool_time;
        for (int i = 0; i < Addon_manager.instance.gemCounters.Count; i++)
        {
            CheckGemRecover counter = Addon_manager.instance.gemCounters[i];
            if (counter.gem_on && counter.recovering && counter.remain_recover_time < remain_cooltime)
            {
                remain_cooltime = counter.remain_recover_time;
            }
        }
        // The loop ends early if Reset_counter clears counter_on. counter_on stays true after a
        // normal finish, so later calls exit at once until Reset_counter runs.
        while (icon_timer <= remain_cooltime && counter_on)
        {
            icon_timer += Time.deltaTime;
            Addon_manager.instance.skill_image.fillAmount = icon_timer / remain_cooltime;
            yield return null;
        }
        Addon_manager.instance.skill_image.color = new Color(1, 1, 1, 1f);
    }
    
    //카운터 초기화(리로드 후 사용 불가 상태 체크를 위해)
    public void Reset_counter()
    {
        // Clearing counter_on ends the running Start_counter loop. The icon is then shown full and
        // the icon box gets a scale shake.
        if (Addon_manager.instance.skill_image)
        {
            counter_on = false;
            StopCoroutine(Start_counter());
            Addon_manager.instance.skill_image.fillAmount = 1;
            Addon_manager.instance.skill_image.color = new Color(1, 1, 1, 1f);
            if (Addon_manager.instance.skill_icon_box)
            {
                CombatFomulas.Shake_scale(Addon_manager.instance.skill_icon_box, Vector3.one, 0.1f, 1.3f);
            }
        }
    }

    //젬 리로드 코루틴
    public IEnumerator Charging_coroutine(Image gemImage)
    {
        float timer = 0;
        // A null slot means there was no free slot, so nothing is charged or refunded.
        if (gemImage != null)
        {
            CheckGemRecover gemRecover = gemImage.GetComponent<CheckGemRecover>();
            //사용하지 않는 젬이면 코루틴 종료
            if (!gemRecover.gem_on)
                yield break;
            gemImage.fillAmount = 0;
            // Marks the slot as recovering, so SelectSkillGemUI skips it until Complete_recover.
            gemRecover.Start_recover();
            // skill_cool_time is read every frame. With a cooldown of 7, after 3.5 seconds the
            // fill is 0.5 and 3.5 seconds remain.
            while (timer < skill_cool_time)
            {
                yield return null;
                timer += Time.deltaTime;
                gemRecover.remain_recover_time = skill_cool_time - timer;
                gemImage.fillAmount = (1 / skill_cool_time) * timer;
            }
            //젬 리로드량 증가 (최대치를 넘기지 않도록)
            if (current_cost < max_cost)
            {
                TopDown_custom_myCharacter.instance.gemRecoverIconFeedback?.PlayFeedbacks();
                Addon_manager.instance.gemRecoverSoundFeedback?.PlayFeedbacks();
                current_cost++;
                skill_cost.text = "X " + current_cost.ToString();
            }
            gemRecover.Complete_recover();
        }
    }

    /// <summary>
    /// Applies the same gem-slot growth and max_cost cap as Setting_values, without touching the
    /// cooldown.
    /// </summary>
    public void Reset_bug_gem()
    {
        if (!singleGemSkill)
        {
            int add_gem = 0;
            if (initial_cost + (int)TopDown_custom_myCharacter.character_status_base.skill_cost_bonus.Value <= 6)
            {
                //젬 검사 후 안쓰는 젬 강제로 켜주기 (jelly 버전)
                if (initial_cost + (int)TopDown_custom_myCharacter.character_status_base.skill_cost_bonus.Value > max_cost)
                {
                    // Example: initial_cost 1, bonus 3 and max_cost 2 give add_gem 2, so two
                    // switched-off slots are turned on.
                    add_gem = (initial_cost + (int)TopDown_custom_myCharacter.character_status_base.skill_cost_bonus.Value) - max_cost;
                }

                if (add_gem > 0)
                {
                    for (int i = 0; i < add_gem; i++)
                    {
                        for (int j = 0; j < Addon_manager.instance.gemCounters.Count; j++)
                        {
                            if (!Addon_manager.instance.gemCounters[j].gem_on)
                            {
                                Addon_manager.instance.gemCounters[j].gem_on = true;
                                Addon_manager.instance.gemCounters[j].GetComponent<Image>().color = originColor;
                                Addon_manager.instance.gemCounters[j].frameUI.color = originColor;
                                // The added gem is not granted at once. It comes back through a
                                // recharge, whose refund passes because max_cost is raised below
                                // before the recharge ends.
                                StartCoroutine(Charging_coroutine(SelectSkillGemUI()));
                                break;
                            }
                        }
                    }
                }
            }
        }
        max_cost = initial_cost + (int)TopDown_custom_myCharacter.character_status_base.skill_cost_bonus.Value;
        if (max_cost > 6)
        {
            max_cost = 6;
        }
        if (singleGemSkill)
        {
            max_cost = 1;
        }
    }

    //기본 스킬 세팅 적용
    public virtual void Setting_values()
    {
        // Reapplies cooldown reduction to the base time and restarts cool_timer at the full value.
        skill_cool_time = CombatFomulas.Get_Cooldown_time(initial_skill_cool_time);
        cool_timer = skill_cool_time;

        int add_gem = 0;
        // Slot growth is skipped for singleGemSkill and when the target is above 6.
        if (!singleGemSkill && initial_cost + (int)TopDown_custom_myCharacter.character_status_base.skill_cost_bonus.Value <= 6)
        {
            //젬 검사 후 안쓰는 젬 강제로 켜주기 (jelly 버전)
            if (initial_cost + (int)TopDown_custom_myCharacter.character_status_base.skill_cost_bonus.Value > max_cost)
            {
                add_gem = (initial_cost + (int)TopDown_custom_myCharacter.character_status_base.skill_cost_bonus.Value) - max_cost;
            }

            if (add_gem > 0)
            {
                for (int i = 0; i < add_gem; i++)
                {
                    for (int j = 0; j < Addon_manager.instance.gemCounters.Count; j++)
                    {
                        if (!Addon_manager.instance.gemCounters[j].gem_on)
                        {
                            Addon_manager.instance.gemCounters[j].gem_on = true;
                            Addon_manager.instance.gemCounters[j].GetComponent<Image>().color = originColor;
                            Addon_manager.instance.gemCounters[j].frameUI.color = originColor;
                            StartCoroutine(Charging_coroutine(SelectSkillGemUI()));
                            break;
                        }
                    }
                }
            }
        }
        max_cost = initial_cost + (int)TopDown_custom_myCharacter.character_status_base.skill_cost_bonus.Value;
        if (max_cost > 6)
        {
            max_cost = 6;
        }
        if (singleGemSkill)
        {
            max_cost = 1;
        }
    }

    /// <summary>
    /// Sets skill_available again only after the trigger axis falls to zero, which blocks repeat
    /// fire while the trigger is held.
    /// </summary>
    IEnumerator Skill_coolDown()
    {
        while (Input.GetAxis("Player1_SecondaryShootAxis") > 0)
        {
            yield return null;
        }
        skill_available = true;
    }
}
