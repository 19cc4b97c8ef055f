/*
 * Keeps story progress as QuestState values under Easy Save (ES3) keys and mirrors those values
 * into the Dialogue System quest log and the lobby's quest marks. StoryEventTester writes flags
 * filled in through the inspector straight to ES3. Story_event_manager, a singleton, handles the
 * rest. On every load of Lobby_scene, Check_story_event ticks the saved timers, unlocks events
 * from security levels and first-time flags, and saves the timers back. It ends with
 * Refresh_conversation_event_data, which copies saved states into QuestLog and then calls
 * Set_quest_mark to switch each character's mark. Reverse_refresh_event_data copies in the
 * opposite direction. pairStoryEvent, built in the constructor, makes some marks wait until a
 * preceding event has reached Success.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using MoreMountains.Tools;
using UnityEngine;
using UnityEngine.SceneManagement;
using PixelCrushers.DialogueSystem;

/// <summary>
/// 이벤트 세팅용 테스트 스크립트
/// </summary>
public class StoryEventTester : MMMonoBehaviour
{
    /// <summary>
    /// The inspector button calls SetEventFlag by name, so renaming that method would break the
    /// button. The bool field is there for the button attribute.
    /// </summary>
    [MMInspectorGroup("이벤트 세팅 버튼", true, 12)]
    [MMInspectorButton("SetEventFlag")]
    public bool testStoryEvent;

    /// <summary>
    /// Each entry's flagName is used as the ES3 key, and its flagValue is what gets stored there.
    /// </summary>
    [MMInspectorGroup("이벤트 플래그 설정", true, 10)]
    public List<StoryEventData<int>> intFlags = new List<StoryEventData<int>>();

    public List<StoryEventData<float>> floatFlags = new List<StoryEventData<float>>();

    public List<StoryEventData<bool>> boolFlags = new List<StoryEventData<bool>>();

    public List<StoryEventData<string>> stringFlags = new List<StoryEventData<string>>();

    /// <summary>
    /// These values are saved with the same QuestState type that Story_event_manager later loads,
    /// so entries here can set conversation and mark states directly.
    /// </summary>
    public List<StoryEventData<QuestState>> questStateFlags = new List<StoryEventData<QuestState>>();

    /// <summary>
    /// The lists are written in a fixed order: int, float, bool, string, QuestState. If one
    /// flagName appears in several entries, the last entry written decides the stored value. No key
    /// is checked for being empty or for clashing with keys written elsewhere.
    /// </summary>
    public void SetEventFlag()
    {
        for (int i = 0; i < intFlags.Count; i++)
        {
            ES3.Save<int>(intFlags[i].flagName, intFlags[i].flagValue);
        }

        for (int i = 0; i < floatFlags.Count; i++)
        {
            ES3.Save<float>(floatFlags[i].flagName, floatFlags[i].flagValue);
        }

        for (int i = 0; i < boolFlags.Count; i++)
        {
            ES3.Save<bool>(boolFlags[i].flagName, boolFlags[i].flagValue);
        }

        for (int i = 0; i < stringFlags.Count; i++)
        {
            ES3.Save<string>(stringFlags[i].flagName, stringFlags[i].flagValue);
        }

        for (int i = 0; i < questStateFlags.Count; i++)
        {
            ES3.Save<QuestState>(questStateFlags[i].flagName, questStateFlags[i].flagValue);
        }

        Debug.Log("이벤트 세팅 완료");
    }
}

/// <summary>
/// Serializable lets Unity show and store the generic lists above in the inspector, one list per
/// value type.
/// </summary>
[Serializable]
public class StoryEventData<T>
{
    public string flagName;
    public T flagValue;
}

/// <summary>
/// This is a value type. Reading it from a list gives a copy, so Check_story_event has to write the
/// changed copy back to its slot.
/// </summary>
public struct Story_event_timer
{
    public string event_name;
    public int play_count;

    /// <summary>
    /// play_count is the number of Check_story_event calls (lobby loads) left before event_name is
    /// set to Active.
    /// </summary>
    public Story_event_timer(string e_name, int count)
    {
        event_name = e_name;
        play_count = count;
    }
}

public class Story_event_manager : MMPersistentSingleton<Story_event_manager>
{
    //컨버세이션에서 사용하는 이벤트들의 변수명 배열
    public string[] dodo_event_ids;
    /// <summary>
    /// Only dodo_event_ids is checked for null or empty before use. The adam, gm and miyaong arrays
    /// are read directly, so they are expected to be assigned.
    /// </summary>
    public string[] adam_event_ids;
    public string[] gm_event_ids;
    public string[] miyaong_event_ids;

    /// <summary>
    /// If these are left unassigned, Set_quest_mark fills them by looking up fixed child names
    /// under a scene object called Quest_marks.
    /// </summary>
    public GameObject dodo_quest_mark;
    public GameObject adam_quest_mark;
    public GameObject gm_quest_mark;
    public GameObject miyaong_quest_mark;

    /// <summary>
    /// Makes TalkToNPCPanel.SetIcons run once per lobby load. Check_story_event_load_scene resets
    /// it to false before each lobby check.
    /// </summary>
    protected bool isShowTalkList = false;

    /// <summary>
    /// Maps an event key to the key of the event that must be Success before this event's mark can
    /// show. The constructor replaces this dictionary.
    /// </summary>
    private Dictionary<string, string> pairStoryEvent = new Dictionary<string, string>();

    void OnEnable()
    {
        // Every scene load calls the handler, which only acts on Lobby_scene.
        SceneManager.sceneLoaded += Check_story_event_load_scene;
    }

    // Start is called before the first frame update
    void Start()
    {
        // Refresh_conversation_event_data already ends with a call to Set_quest_mark, so the marks
        // are evaluated twice at start.
        Refresh_conversation_event_data();
        Set_quest_mark(true);
    }

    /// <summary>
    /// 대화 잠금용 이벤트들을 저장된 상태에 맞는 값으로 변경합니다
    /// </summary>
    public void Refresh_conversation_event_data()
    {
        // An empty dodo list returns before the other three characters are copied into QuestLog
        // and before the marks are refreshed.
        if(dodo_event_ids == null || dodo_event_ids.Length == 0)
        {
            return;
        }

        for (int i = 0; i < dodo_event_ids.Length; i++)
        {
            // Keys that were never saved are skipped, so QuestLog keeps whatever state it already
            // had for them.
            if (ES3.KeyExists(dodo_event_ids[i]))
            {
                QuestState loadData = ES3.Load<QuestState>(dodo_event_ids[i]);
                QuestLog.SetQuestState(dodo_event_ids[i], loadData);
            }
        }

        for (int i = 0; i < adam_event_ids.Length; i++)
        {
            if (ES3.KeyExists(adam_event_ids[i]))
            {
                QuestLog.SetQuestState(adam_event_ids[i], ES3.Load<QuestState>(adam_event_ids[i]));
            }
        }
        for (int i = 0; i < gm_event_ids.Length; i++)
        {
            if (ES3.KeyExists(gm_event_ids[i]))
            {
                QuestLog.SetQuestState(gm_event_ids[i], ES3.Load<QuestState>(gm_event_ids[i]));
            }
        }
        for (int i = 0; i < miyaong_event_ids.Length; i++)
        {
            if (ES3.KeyExists(miyaong_event_ids[i]))
            {
                QuestLog.SetQuestState(miyaong_event_ids[i], ES3.Load<QuestState>(miyaong_event_ids[i]));
            }
        }

        // Marks are updated right after QuestLog, so both reflect the same saved data.
        Set_quest_mark(false);
    }

    /// <summary>
    /// Dialogue System의 대화 잠금 이벤트 상태를 저장 데이터에 반영합니다
    /// </summary>
    public void Reverse_refresh_event_data()
    {
        // Only keys that already exist in the save are updated. A QuestLog state for an event that
        // was never saved is not written.
        for (int i = 0; i < dodo_event_ids.Length; i++)
        {
            if (ES3.KeyExists(dodo_event_ids[i]))
            {
                ES3.Save<QuestState>(dodo_event_ids[i], QuestLog.GetQuestState(dodo_event_ids[i]));
            }
        }
        for (int i = 0; i < adam_event_ids.Length; i++)
        {
            if (ES3.KeyExists(adam_event_ids[i]))
            {
                ES3.Save<QuestState>(adam_event_ids[i], QuestLog.GetQuestState(adam_event_ids[i]));
            }
        }
        for (int i = 0; i < gm_event_ids.Length; i++)
        {
            if (ES3.KeyExists(gm_event_ids[i]))
            {
                ES3.Save<QuestState>(gm_event_ids[i], QuestLog.GetQuestState(gm_event_ids[i]));
            }
        }
        for (int i = 0; i < miyaong_event_ids.Length; i++)
        {
            if (ES3.KeyExists(miyaong_event_ids[i]))
            {
                ES3.Save<QuestState>(miyaong_event_ids[i], QuestLog.GetQuestState(miyaong_event_ids[i]));
            }
        }

    }

    /// <summary>
    /// 주어진 이벤트의 상태를 QuestState로 설정합니다
    /// </summary>
    /// <param name="event_name">이벤트의 ES3 키</param>
    /// <param name="state">변경할 상태(기본값: QuestState.Active)</param>
    public void Set_event_state(string event_name, QuestState state = QuestState.Active)
    {
        // Writes only to ES3. QuestLog and the marks pick up the new state on the next
        // Refresh_conversation_event_data.
        ES3.Save<QuestState>(event_name, state);
    }

    /// <summary>
    /// 각 캐릭터의 메인 이벤트가 시작할 수 있을 경우 아이콘을 표시합니다
    /// </summary>
    /// <param name="isSceneLoad">씬의 시작이면 true, 이벤트 변경은 false</param>
    public void Set_quest_mark(bool isSceneLoad = false)
    {
        // When no Quest_marks object exists, the method returns before touching any mark and
        // before calling the talk panel, so isShowTalkList is left unchanged.
        GameObject quest_marks = GameObject.Find("Quest_marks");
        List<string> iconNames = new List<string>();

        if (quest_marks == null)
		{
            return;
		}

        // Each lookup expects a child with exactly this name under Quest_marks.
        if (dodo_quest_mark == null)
        {
            dodo_quest_mark = quest_marks.transform.Find("Dodo_quest_mark").gameObject;
        }
        if (adam_quest_mark == null)
        {
            adam_quest_mark = quest_marks.transform.Find("Adam_quest_mark").gameObject;
        }
        if (gm_quest_mark == null)
        {
            gm_quest_mark = quest_marks.transform.Find("GM_quest_mark").gameObject;
        }
        if (miyaong_quest_mark == null)
        {
            miyaong_quest_mark = quest_marks.transform.Find("Miyaong_quest_mark").gameObject;
        }
        
        #region 도도 스토리 이벤트
        // The loop stops at the first event that qualifies. An earlier event that fails turns the
        // mark off, and a later one that passes turns it back on. In the end the mark is on if any
        // saved event qualifies, off if none of the saved events qualify, and untouched if none of
        // the keys are saved.
        for (int i = 0; i < dodo_event_ids.Length; i++)
        {
            if (ES3.KeyExists(dodo_event_ids[i]))
            {
                // A paired event needs both its own state Active and its predecessor Success. For
                // example, if Lormevan_episode_03 is Active and Lormevan_episode_02 is Success,
                // the mark turns on. If episode_02 is still Active, the mark turns off.
                if (pairStoryEvent.ContainsKey(dodo_event_ids[i]))
				{
                    QuestState pairState = ES3.Load<QuestState>(pairStoryEvent[dodo_event_ids[i]]);

                    if (ES3.Load<QuestState>(dodo_event_ids[i]) == QuestState.Active && pairState == QuestState.Success)
                    {
                        dodo_quest_mark.SetActive(true);
                        iconNames.Add("Dodo");
                        break;
                    }
                    else
                    {
                        dodo_quest_mark.SetActive(false);
                    }
                }
                else
				{
                    if (ES3.Load<QuestState>(dodo_event_ids[i]) == QuestState.Active)
                    {
                        dodo_quest_mark.SetActive(true);
                        iconNames.Add("Dodo");
                        break;
                    }
                    else
                    {
                        dodo_quest_mark.SetActive(false);
                    }
                }
            }
        }
        #endregion
        
        #region 아담 스토리 이벤트
        // Adam's events are never checked against pairStoryEvent. Any saved Active event turns the
        // mark on.
        for (int i = 0; i < adam_event_ids.Length; i++)
        {
            if (ES3.KeyExists(adam_event_ids[i]))
            {
                if (ES3.Load<QuestState>(adam_event_ids[i]) == QuestState.Active)
				{
                    adam_quest_mark.SetActive(true);
                    iconNames.Add("Adam");
                    break;
                }
				else
				{
                    adam_quest_mark.SetActive(false);

                    // The Open_soul_code Success state is copied into BattleStaticData here only
                    // if the loop reaches that key before breaking on an earlier Active event.
                    if (adam_event_ids[i].Equals("Open_soul_code") == true && ES3.Load<QuestState>(adam_event_ids[i]) == QuestState.Success)
                    {
                        BattleStaticData.open_soul_code = QuestState.Success;
                    }
                }
            }
        }
        #endregion
        
        #region 지엠 스토리 이벤트
        // Follows the same rules as the Dodo block: a paired event also needs its predecessor to
        // be Success.
        for(int i = 0; i < gm_event_ids.Length; i++)
        {
            if (ES3.KeyExists(gm_event_ids[i]))
            {
                if (pairStoryEvent.ContainsKey(gm_event_ids[i]))
                {
                    QuestState pairState = ES3.Load<QuestState>(pairStoryEvent[gm_event_ids[i]]);

                    if (ES3.Load<QuestState>(gm_event_ids[i]) == QuestState.Active && pairState == QuestState.Success)
                    {
                        gm_quest_mark.SetActive(true);
                        iconNames.Add("GM");
                        break;
                    }
                    else
                    {
                        gm_quest_mark.SetActive(false);
                    }
                }
                else
                {
                    if (ES3.Load<QuestState>(gm_event_ids[i]) == QuestState.Active)
                    {
                        gm_quest_mark.SetActive(true);
                        iconNames.Add("GM");
                        break;
                    }
                    else
                    {
                        gm_quest_mark.SetActive(false);
                    }
                }
            }
        }
        #endregion
        
        #region 미아옹 스토리 이벤트
        // Follows the same rules as the Dodo block, for Miyaong's events and mark.
        for(int i = 0; i < miyaong_event_ids.Length; i++)
        {
            if (ES3.KeyExists(miyaong_event_ids[i]))
            {
                if (pairStoryEvent.ContainsKey(miyaong_event_ids[i]))
                {
                    QuestState pairState = ES3.Load<QuestState>(pairStoryEvent[miyaong_event_ids[i]]);

                    if (ES3.Load<QuestState>(miyaong_event_ids[i]) == QuestState.Active && pairState == QuestState.Success)
                    {
                        miyaong_quest_mark.SetActive(true);
                        iconNames.Add("Miyaong");
                        break;
                    }
                    else
                    {
                        miyaong_quest_mark.SetActive(false);
                    }
                }
                else
                {
                    if (ES3.Load<QuestState>(miyaong_event_ids[i]) == QuestState.Active)
                    {
                        miyaong_quest_mark.SetActive(true);
                        iconNames.Add("Miyaong");
                        break;
                    }
                    else
                    {
                        miyaong_quest_mark.SetActive(false);
                    }
                }
            }
        }
        #endregion
        
        // iconNames lists the characters whose marks turned on, in the order Dodo, Adam, GM,
        // Miyaong. It is passed to the panel only once until the next lobby load resets the flag.
        if(isShowTalkList == false && TalkToNPCPanel.instance != null)
		{
            TalkToNPCPanel.instance.SetIcons(iconNames);
            isShowTalkList = true;
        }
    }

    /// <summary>
    /// 로비에 있는 퀘스트 마커를 모두 끕니다
    /// </summary>
    public void SetOffQuestMarks()
    {
        // Expects all four mark fields to be set already, either in the inspector or by an earlier
        // Set_quest_mark.
        dodo_quest_mark.SetActive(false);
        adam_quest_mark.SetActive(false);
        gm_quest_mark.SetActive(false);
        miyaong_quest_mark.SetActive(false);
    }

    /// <summary>
    /// 이벤트 시스템을 체크해서 한번 잠겼던 대화를 다시 해금합니다
    /// </summary>
    public void Check_story_event()
    {
        #region 시간이 지난 후 작동하는 스토리 이벤트가 있을 경우 재생 횟수를 차감하고 0이 되면 이벤트를 활성화합니다
        // Each call takes one off every timer. A timer that reaches zero sets its event to Active
        // and is removed, and i-- keeps the next timer from being skipped. Example: [A:1, B:3]
        // becomes [B:2], with A set to Active.
        List<Story_event_timer> timers = ES3.Load<List<Story_event_timer>>("Story_event_timers");
        for (int i = 0; i < timers.Count; i++)
        {
            Story_event_timer timer = timers[i];
            timer.play_count--;
            if (timer.play_count == 0)
            {
                ES3.Save<QuestState>(timer.event_name, QuestState.Active);
                timers.RemoveAt(i);
                i--;
            }
            else
            {
                // Writes the decremented struct copy back into the list, since changing timer
                // alone would not change the list.
                timers[i] = timer;
            }
        }
        #endregion
        
        #region 시크릿 잠금 여부를 체크해서 이벤트를 열어줍니다
        // These three levels are read once and reused by the checks below. The ending section
        // later reads the levels from ES3 again.
        var parasol_opened_security_level = ES3.Load<int>("Parasol_opened_security_level");
        var spark_opened_security_level = ES3.Load<int>("Spark_opened_security_level");
        var lormevan_opened_security_level = ES3.Load<int>("Lormevan_opened_security_level");

        // Re-saves Active on every call while the first clear is Active, until that talk is marked
        // Success.
        if(ES3.Load<QuestState>("First_clear_any_map") == QuestState.Active && ES3.Load<QuestState>("Talk_adam_at_first_map_clear") != QuestState.Success)
        {
            ES3.Save<QuestState>("Talk_adam_at_first_map_clear", QuestState.Active);
        }

        // Needs a combined Parasol and Spark level above 7. For example, 4 + 4 = 8 opens the soul
        // code, but 4 + 3 = 7 does not. It fires only while Open_soul_code is Unassigned, so it
        // happens once.
        if((parasol_opened_security_level + spark_opened_security_level) > 7 && ES3.Load<QuestState>("Open_soul_code") == QuestState.Unassigned)
        {
            ES3.Save<QuestState>("Open_soul_code", QuestState.Active);

            // The battle data flag and the lobby notice are each updated only when their manager
            // instance exists.
            if(Infinity_mode_data_manager.Instance != null)
            {
                BattleStaticData.open_soul_code = QuestState.Active;
            }

            if(Lobby_manager.instance != null)
            {
                Lobby_manager.instance.OpenSoulCodeNotice();
            }
        }

        // These flags are snapshots taken before the secret blocks. The blocks compare against
        // these values, not against what they save.
        var get_secret_parasol_flag = ES3.Load<QuestState>("Get_secret_parasol");
        var get_secret_spark_flag = ES3.Load<QuestState>("Get_secret_spark");
        var get_secret_lormevan_flag = ES3.Load<QuestState>("Get_secret_lormevan");
        // Runs when the map reaches level 7 or higher with the flag still Unassigned, or when the
        // flag is already Active. A Success flag skips the block.
        if ((get_secret_parasol_flag == QuestState.Unassigned && parasol_opened_security_level > 6) || get_secret_parasol_flag == QuestState.Active)
        {
            if(get_secret_parasol_flag != QuestState.Active)
			{
                ES3.Save<QuestState>("Get_secret_parasol", QuestState.Active);
			}
            // Only the first secret found on any of the three maps sets these two flags. Later
            // secrets find First_get_secret_any_map no longer Unassigned.
            if(ES3.Load<QuestState>("First_get_secret_any_map") == QuestState.Unassigned)
			{
                ES3.Save<QuestState>("First_get_secret_any_map", QuestState.Active);
                ES3.Save<QuestState>("Talk_adam_at_first_secret_get", QuestState.Active);
            }
        }
        // Same rules as the Parasol block, using the Spark level and flag.
        if ((get_secret_spark_flag == QuestState.Unassigned && spark_opened_security_level > 6) || get_secret_spark_flag == QuestState.Active)
        {
            if(get_secret_spark_flag != QuestState.Active)
			{
                ES3.Save<QuestState>("Get_secret_spark", QuestState.Active);
            }
            if (ES3.Load<QuestState>("First_get_secret_any_map") == QuestState.Unassigned)
            {
                ES3.Save<QuestState>("First_get_secret_any_map", QuestState.Active);
                ES3.Save<QuestState>("Talk_adam_at_first_secret_get", QuestState.Active);
            }
        }

        // Same rules as the Parasol block, using the Lormevan level and flag.
        if ((get_secret_lormevan_flag == QuestState.Unassigned && lormevan_opened_security_level > 6) || get_secret_lormevan_flag == QuestState.Active)
        {
            //이벤트 열림
            if (get_secret_lormevan_flag != QuestState.Active)
			{
                ES3.Save<QuestState>("Get_secret_lormevan", QuestState.Active);
            }
            if (ES3.Load<QuestState>("First_get_secret_any_map") == QuestState.Unassigned)
            {
                ES3.Save<QuestState>("First_get_secret_any_map", QuestState.Active);
                ES3.Save<QuestState>("Talk_adam_at_first_secret_get", QuestState.Active);
            }
        }

        // && binds tighter than ||, so this means that both secret flags are Success, or that both
        // Parasol and Spark levels are above 6. It uses the snapshots taken earlier.
        if (get_secret_parasol_flag == QuestState.Success
            && get_secret_spark_flag == QuestState.Success
            || (parasol_opened_security_level > 6 && spark_opened_security_level > 6)
            )
        {
            // Sets Two_map_clear to Active only once. It is left alone after it becomes Active or
            // Success.
            if (ES3.Load<QuestState>("Two_map_clear") != QuestState.Active
                && ES3.Load<QuestState>("Two_map_clear") != QuestState.Success)
            {
                ES3.Save<QuestState>("Two_map_clear", QuestState.Active);
            }
        }
        #endregion
        
        #region 타이머 상태 저장

        // The timers are saved after the unlock checks, so the decrements and removals from this
        // call are kept.
        ES3.Save("Story_event_timers", timers);

        #endregion
        
        #region 조건에 맞는 이벤트 몰아주기
        // Once Ending_fake is Success this section is skipped. Until then, it runs when the flag
        // is Active or when all three levels are above 6.
        QuestState ending = ES3.Load<QuestState>("Ending_fake");
        if (ending != QuestState.Success)
        {
            if (ending == QuestState.Active || (ES3.Load<int>("Lormevan_opened_security_level") > 6 &&
                ES3.Load<int>("Parasol_opened_security_level") > 6 &&
                ES3.Load<int>("Spark_opened_security_level") > 6))
            {
                if (ending != QuestState.Active)
                {
                    ES3.Save<QuestState>("Ending_fake", QuestState.Active);
                }

                // While the condition holds, every call sets Lormevan_episode_01 to Active and
                // calls FakeEndingOn again. This path calls Lobby_manager.instance directly.
                ES3.Save<QuestState>("Lormevan_episode_01", QuestState.Active);
                Lobby_manager.instance.FakeEndingOn();
            }
        }

        // 보안 레벨에 따른 에피소드 활성화
        if (ES3.Load<QuestState>("Lormevan_episode_02") == QuestState.Unassigned 
            && ES3.Load<int>("Lormevan_opened_security_level") > 7)
        {
            // The else-if chain unlocks at most one Lormevan episode per call. Episode n needs a
            // level above n + 5. Episodes that are not Unassigned are passed over. Example: at
            // level 10 with episodes 02 to 04 Unassigned, one lobby load activates 02, the next
            // activates 03, and the next activates 04.
            ES3.Save<QuestState>("Lormevan_episode_02", QuestState.Active);
        }
        else if (ES3.Load<QuestState>("Lormevan_episode_03") == QuestState.Unassigned
            && ES3.Load<int>("Lormevan_opened_security_level") > 8)
        {
            ES3.Save<QuestState>("Lormevan_episode_03", QuestState.Active);
        }
        else if (ES3.Load<QuestState>("Lormevan_episode_04") == QuestState.Unassigned
            && ES3.Load<int>("Lormevan_opened_security_level") > 9)
        {
            ES3.Save<QuestState>("Lormevan_episode_04", QuestState.Active);
        }
        else if (ES3.Load<QuestState>("Lormevan_episode_05") == QuestState.Unassigned
            && ES3.Load<int>("Lormevan_opened_security_level") > 10)
        {
            ES3.Save<QuestState>("Lormevan_episode_05", QuestState.Active);
        }
        else if (ES3.Load<QuestState>("Lormevan_episode_06") == QuestState.Unassigned
            && ES3.Load<int>("Lormevan_opened_security_level") > 11)
        {
            ES3.Save<QuestState>("Lormevan_episode_06", QuestState.Active);
        }
        else if (ES3.Load<QuestState>("Lormevan_episode_07") == QuestState.Unassigned
            && ES3.Load<int>("Lormevan_opened_security_level") > 12)
        {
            ES3.Save<QuestState>("Lormevan_episode_07", QuestState.Active);
        }
        else if (ES3.Load<QuestState>("Lormevan_episode_08") == QuestState.Unassigned
            && ES3.Load<int>("Lormevan_opened_security_level") > 13)
        {
            ES3.Save<QuestState>("Lormevan_episode_08", QuestState.Active);
        }
        else if (ES3.Load<QuestState>("Lormevan_episode_09") == QuestState.Unassigned
            && ES3.Load<int>("Lormevan_opened_security_level") > 14)
        {
            ES3.Save<QuestState>("Lormevan_episode_09", QuestState.Active);
        }
        #endregion

        #region 엔딩 이벤트
        // The first time FirstClearAdam is true while Ending_real is Unassigned, the real ending
        // is activated and the lobby is told. After that the flag is no longer Unassigned.
        if (ES3.Load<QuestState>("Ending_real") == QuestState.Unassigned && ES3.Load<bool>("FirstClearAdam"))
        {
            ES3.Save<QuestState>("Ending_real", QuestState.Active);
            Lobby_manager.instance.RealEndingOn();
        }
        #endregion

        #region 대화잠금 이벤트
        // Runs last, so QuestLog and the marks take in every state changed above.
        Refresh_conversation_event_data();
        #endregion
    }

    private void Check_story_event_load_scene(Scene scene, LoadSceneMode mode)
    {
        // Only the lobby triggers the check. Resetting isShowTalkList first lets the talk panel
        // get icons again for this visit.
        if(scene.name.Equals("Lobby_scene"))
        {
            isShowTalkList = false;
            Check_story_event();
        }
    }

    /// <summary>
    /// DialogueManager가 nullptr인 경우를 위한 코루틴
    /// </summary>
    IEnumerator Check_story_event_wait_co()
	{
        // Yields one frame at a time until DialogueManager.instance exists, then runs the full
        // check.
        while(DialogueManager.instance == null)
        {
            yield return null;
        }

        Check_story_event();
    }

    /// <summary>
    /// 이벤트와 그 선행 이벤트를 연결하는 딕셔너리를 초기화합니다.
    /// key=이벤트 , value=선행 이벤트
    /// </summary>
    public Story_event_manager()
    {
        // Chains Lormevan episodes 02 to 09, each to the one before it. Set_quest_mark consults
        // this dictionary only for the Dodo, GM and Miyaong arrays, so a pair takes effect when
        // its key appears in one of them.
        Dictionary<string, string> pair = new Dictionary<string, string>();
        #region 선행 이벤트 쌍
        pair.Add("Lormevan_episode_02", "Lormevan_episode_01");
        pair.Add("Lormevan_episode_03", "Lormevan_episode_02");
        pair.Add("Lormevan_episode_04", "Lormevan_episode_03");
        pair.Add("Lormevan_episode_05", "Lormevan_episode_04");
        pair.Add("Lormevan_episode_06", "Lormevan_episode_05");
        pair.Add("Lormevan_episode_07", "Lormevan_episode_06");
        pair.Add("Lormevan_episode_08", "Lormevan_episode_07");
        pair.Add("Lormevan_episode_09", "Lormevan_episode_08");
        #endregion
        pairStoryEvent = pair;
    }
}
