/*
 * Picks which child affixes a monster gets each time it is enabled. Setting_Affixes turns affix
 * objects on according to setting_option and records them in list_active_affixeses.
 * Await_Target_Appear then waits for the Player-tagged object, calls Init on each active affix and
 * starts its cooldown loop. Random picks move from list_will_rand_set_affixeses into
 * back_up_rand_affixes. OnDisable puts them back, resets the counts and switches every affix off,
 * so the next enable starts from the inspector setup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MoreMountains.Tools;
using Dorsatra.Roguelike;

public class Affixes_Manager : MMMonoBehaviour
{
    /// <summary>
    /// Option_Only_In_List turns on the listed affixes and Option_Only_Random draws from the random
    /// pool. Option_In_List_And_Random does both, and Default_Random_Half switches each affix on or
    /// off with a coin flip.
    /// </summary>
    public enum AffixesSettingOptions
    {
        Option_Only_In_List,
        Option_Only_Random,
        Option_In_List_And_Random,
        Default_Random_Half
    }



    [MMInspectorGroup("Affixes Setting Mode", true, 5)]
    public AffixesSettingOptions setting_option;

    [MMInspectorGroup("Affixes Only Checking Setting SettingOptions", true, 10)]
    public List<Monster_Affixes.MonsterAffixes> list_will_set_affixeses;

    [MMInspectorGroup("Affixes Random Count", true, 15)]
    public int will_set_rand_affixes_count;

    [MMInspectorGroup("Affixes Only Checking And Rand SettingOptions", true, 20)]
    public List<Monster_Affixes.MonsterAffixes> list_will_rand_set_affixeses;

    /// <summary>
    /// This list is indexed by the MonsterAffixes value, so its entries must follow the enum order.
    /// </summary>
    [MMInspectorGroup("Affixes Objects", true, 25)]
    public List<Monster_Affixes> list_monster_affixes;


    Transform target_transform;
    List<Monster_Affixes> list_active_affixeses;
    /// <summary>
    /// Counts affixes turned on by the list and random steps; the random step stops once this
    /// reaches final_will_rand_setting_count.
    /// </summary>
    int count_active_on_affixes;
    List<Monster_Affixes.MonsterAffixes> back_up_rand_affixes;
    int final_will_rand_setting_count;
    public List<Custom_lineChain_weapon> list_custom_line;

    public Enemy_info info;

    #region Property

    public Transform TargetTransform { get => target_transform; }

    #endregion

    #region Init

    void Awake()
    {
        back_up_rand_affixes = new List<Monster_Affixes.MonsterAffixes>();
        list_active_affixeses = new List<Monster_Affixes>();
        list_custom_line = new List<Custom_lineChain_weapon>();
        info = GetComponent<Enemy_info>();
        // Awake runs before the first OnEnable, so the random target is ready for the first
        // Setting_Affixes.
        final_will_rand_setting_count = will_set_rand_affixes_count;
    }

    public void Checking_Disconnect_Line()
    {
        foreach(Custom_lineChain_weapon line in list_custom_line)
        {
            line.Remove_Will_Chain_Objects(gameObject.transform);
        }
    }

    void OnEnable()
    {
        Setting_Affixes();

        // When nothing was chosen there is nothing to initialize, so the target search is skipped.
        if (list_active_affixeses.Count == 0)
        {
            return;
        }

        StartCoroutine(Await_Target_Appear());
    }

    void OnDisable()
    {
        // The random picks go back to the candidate pool, so the next enable draws from the full
        // pool again.
        if (back_up_rand_affixes.Count != 0)
        {
            list_will_rand_set_affixeses.AddRange(back_up_rand_affixes);
            back_up_rand_affixes.Clear();
        }

        list_active_affixeses.Clear();
        All_Affixes_Off();
        final_will_rand_setting_count = will_set_rand_affixes_count;
        count_active_on_affixes = 0;
    }

    //어픽스를 끄고 확성화 되어있는 어픽스의 코루틴을 전부 꺼줍니다
    public void All_Affixes_Off()
    {
        foreach (Monster_Affixes ma in list_monster_affixes)
        {
            if (ma.gameObject.activeSelf)
            {
                ma.Stop_Affixes_Coroutine();
                ma.gameObject.SetActive(false);
            }
        }
        Checking_Disconnect_Line();
    }

    #endregion

    public bool Has_Chain_Affixes()
    {
        // This relies on list_monster_affixes following enum order; the active flag of the
        // Chaining entry is the answer.
        if (list_monster_affixes[(int)Monster_Affixes.MonsterAffixes.Chaining].gameObject.activeSelf)
        {
            return true;
        }
        return false;
    }

    #region Setting

    void Setting_Affixes_Only_Check()
    {
        foreach (Monster_Affixes.MonsterAffixes should in list_will_set_affixeses)
        {
            count_active_on_affixes++;
            list_monster_affixes[(int)should].gameObject.SetActive(true);
            list_active_affixeses.Add(list_monster_affixes[(int)should]);
        }
    }

    /// <summary>
    /// 설정된 값에 따라 Affix 세팅
    /// </summary>
    void Setting_Affixes()
    {
        int rand_num = 0;

        switch(setting_option)
        {
            case AffixesSettingOptions.Option_Only_In_List:
                Setting_Affixes_Only_Check();
                break;
            case AffixesSettingOptions.Option_Only_Random:
                Affixes_Random_Setting();
                break;
            case AffixesSettingOptions.Option_In_List_And_Random:
                Setting_Affixes_Only_Check();
                // The listed count is added so the random step draws will_set_rand_affixes_count
                // more on top. With 2 listed and a random count of 3, the target becomes 5 and the
                // loop stops once 5 are on.
                final_will_rand_setting_count += count_active_on_affixes;
                Affixes_Random_Setting();
                break;
            case AffixesSettingOptions.Default_Random_Half:
                // Every affix is recorded even when switched off; the later Init and start loops
                // skip the inactive ones.
                foreach(Monster_Affixes affix in list_monster_affixes)
                {
                    rand_num = Random.Range(0, 2);
                    if (rand_num == 0)
                    {
                        affix.gameObject.SetActive(true);
                    }
                    else
                    {
                        affix.gameObject.SetActive(false);
                    }
                    list_active_affixeses.Add(affix);
                }
                break;
        }
    }

    void Affixes_Random_Setting()
    {
        int rand_int = 0;
        int rand_enum = 0;
        // The loop ends when the target is reached or the candidates run out. A drawn candidate
        // whose affix is already on is still removed but not counted, so the pool can empty before
        // the target.
        while(final_will_rand_setting_count > count_active_on_affixes && list_will_rand_set_affixeses.Count > 0)
        {
            rand_int = Random.Range(0, list_will_rand_set_affixeses.Count);
            rand_enum = (int)list_will_rand_set_affixeses[rand_int];
            
            if(!list_monster_affixes[rand_enum].gameObject.activeSelf)
            {
                list_monster_affixes[rand_enum].gameObject.SetActive(true);
                list_active_affixeses.Add(list_monster_affixes[rand_enum]);
                count_active_on_affixes++;
            }
            // Each drawn candidate moves to the backup list, so it is not drawn twice in one
            // enable and OnDisable can restore it.
            back_up_rand_affixes.Add((Monster_Affixes.MonsterAffixes)rand_enum);
            list_will_rand_set_affixeses.Remove((Monster_Affixes.MonsterAffixes)rand_enum);
        }
    }

    #endregion

    #region  Init Affixes

    IEnumerator Await_Target_Appear()
    {
        // Polls once per frame until a Player-tagged object exists; the yield comes first, so the
        // search starts on the frame after enable.
        while (target_transform == null)
        {
            yield return null;
            GameObject player = GameObject.FindGameObjectWithTag("Player");
            if (player != null)
            {
                target_transform = player.transform;
            }
        }
        // Init runs on every active affix before any loop starts, because each loop calls
        // Affixes_Active at once on its first pass.
        Init_All_Affixes();
        Active_Affixes_WeaponSelf();
    }

    void Init_All_Affixes()
    {
        foreach (Monster_Affixes ma in list_active_affixeses)
        {
            if(ma.gameObject.activeSelf)
            {
                ma.Init();
            }
        }
    }

    void Active_Affixes_WeaponSelf()
    {
        foreach(Monster_Affixes ma in list_active_affixeses)
        {
            if(ma.gameObject.activeSelf)
            {
                ma.Affixes_Active_Self_Coroutine();
            }
        }
    }

    #endregion

}
