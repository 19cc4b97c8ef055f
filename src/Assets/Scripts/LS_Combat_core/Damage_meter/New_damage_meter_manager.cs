/*
 * Tracks combat statistics for a run and turns them into end-of-run coin rewards and damage-meter
 * panels. It listens for damage events, where each hit is added to running totals, DPS figures,
 * per-attacker damage and player-hit counters, and for roguelike character events, which it
 * forwards to handler lists filled in Start for boss kills, monster kills, field pickups and game
 * end. Timers driven by Update and a coroutine keep the play clock, the DPS window and the
 * per-second coin value current. When the run ends, the coin sources are shown one after another
 * on both the success and the fail result panels, added to the saved Ethereum total, and the
 * attacker slots are sorted by damage and filled.
 */
using BansheeGz.BGDatabase;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Dorsatra.Roguelike;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using UnityEngine.SceneManagement;
using TMPro;
using PixelCrushers.DialogueSystem;

/// <summary>
/// Receives both event types through the two OnMMEvent overloads; the subscriptions are made in
/// OnEnable and removed in OnDisable.
/// </summary>
public class Damage_meter_manager : MMMonoBehaviour,
    MMEventListener<MMDamageTakenEvent>, MMEventListener<Roguelike_character_event>
{
    /// <summary>
    /// Set in Start and lazily resolved by the instance property, so the property returns the scene
    /// object even before Start has run.
    /// </summary>
    private static Damage_meter_manager _instance;

    public List<Damage_meter_slot> attacker_damage_meter_slots = new List<Damage_meter_slot>(); // 대미지 하나마다 리스트에 추가
    [MMInspectorGroup("NEW 데미지 미터", true, 3)]
    public GameObject fail_panel;
    public GameObject success_panel;
    public List<string> attacker_names = new List<string>();
    /// <summary>
    /// Running damage per attacker key, where the key is the first seven characters of the
    /// instigator's string form. Instigators whose strings share those characters are merged into
    /// one entry.
    /// </summary>
    public Dictionary<string, int> attackers_damage_dic = new Dictionary<string, int>();
    /// <summary>
    /// Colour class per attacker key (0 normal, 1 special, 2 other), fixed when the key is first
    /// seen and never updated afterwards.
    /// </summary>
    public Dictionary<string, int> attackers_type_color_dic = new Dictionary<string, int>();

    /// <summary>
    /// Not read or written by any method in this class.
    /// </summary>
    public Dictionary<int, int> level_dps_dic = new Dictionary<int, int>();
    /// <summary>
    /// Sum of every rounded hit, including hits taken by the player, since it is incremented before
    /// the player check in OnMMEvent.
    /// </summary>
    public float total_damage;
    public float total_timer; // 전체 타이머
    public Enemy_info kill_monster;
    public string kill_enemy_id;
    public Sprite extra_sprite;

    public GameObject newDamageMeter_panel;
    public GameObject new_damage_meter_panel_button;
    [MMInspectorGroup("NEW 데미지 미터 (test)", true, 3)]
    public List<Damage_meter_slot> attacker_damage_meter_test_slots = new List<Damage_meter_slot>(); // 대미지 하나마다 리스트에 추가
    /// <summary>
    /// Per attacker, a list of how many enemies each attack hit; only averaged and cleared here, so
    /// it must be filled from outside.
    /// </summary>
    public Dictionary<string, List<int>> attacker_hitted_count_dic = new Dictionary<string, List<int>>();
    public TextMeshProUGUI test_dps_text;
    public TextMeshProUGUI kill_count_text;
    public int kill_count;

    /// <summary>
    /// Reused cache for Set_test_damage_slot; Set_damage_slots declares locals with the same names
    /// instead.
    /// </summary>
    Dictionary<string, int> sort_dic = new Dictionary<string, int>();
    List<string> sort_name_list = new List<string>();

    [MMInspectorGroup("데미지 미터", true, 3)]
    public Addon_manager build_manager;
    /// <summary>
    /// Length of the current DPS window; reset to zero by Reset_dps_meter_ui after five seconds
    /// without damage.
    /// </summary>
    public float best_dps_timer;
    public float base_timer;
    public bool battle_end;
    public TextMeshProUGUI main_play_time_text;
    float main_time_sec;
    int main_time_min;
    public TextMeshProUGUI play_time_text;
    public TextMeshProUGUI total_damage_text;
    public Slider total_damage_slider;
    protected GameObject player;
    public TextMeshProUGUI best_dps_text;
    public Slider best_dps_slider;

    /// <summary>
    /// Damage accumulated inside the current DPS window; divided by best_dps_timer to get
    /// current_dps.
    /// </summary>
    public float best_dps_damage;//베스트add on 별 대미지 량도
    public float current_dps;
    public float best_dps;

    public TextMeshProUGUI killed_monsters_count_text;
    public int killed_count;
    public GameObject death_cause;
    public float now_time;

    /// <summary>
    /// Seconds since the last damage event; OnMMEvent sets it back to zero and Battle_timer closes
    /// the DPS window once it reaches 5.
    /// </summary>
    public float reset_timer;
    public float dps; // 현재 dps

    public float playerHitted_damage;
    public int playerHitted_num;

    public string path;

    public int current_level_killed_count;

    [MMInspectorGroup("결과창", true, 3)]
    public TextMeshProUGUI success_target_text;
    public TextMeshProUGUI fail_target_text;
    public TextMeshProUGUI suc_security_level_text;
    public TextMeshProUGUI fail_security_level_text;
    public TextMeshProUGUI suc_hacking_time_text;
    public TextMeshProUGUI fail_hacking_time_text;
    public TextMeshProUGUI suc_level_text;
    public TextMeshProUGUI fail_level_text;
    public TextMeshProUGUI suc_dps_text;
    public TextMeshProUGUI fail_dps_text;
    // 코인 갯수
    [MMInspectorGroup("코인", true, 3)]
    public TextMeshProTypewriterEffect fail_per_coin_typewriter;
    public TextMeshProTypewriterEffect success_per_coin_typewriter;
    public TextMeshProUGUI fail_sec_per_coin_text;
    public TextMeshProUGUI success_sec_per_coin_text;
    /// <summary>
    /// Coins earned from elapsed time, recomputed each frame by Coin_timer once a full second has
    /// passed.
    /// </summary>
    public int total_coin_per_second_value;
    public float auto_coin_timer;
    public int coin_per_second_amount = 1;

    // 드랍 코인
    public TextMeshProTypewriterEffect fail_drop_coin_typewriter;
    public TextMeshProTypewriterEffect success_drop_coin_typewriter;
    public TextMeshProUGUI fail_drop_coin_text;
    public TextMeshProUGUI success_drop_coin_text;
    /// <summary>
    /// Count of Ethereum items picked up; drop_coins_value is always this count times 40.
    /// </summary>
    public int drop_coin_get_amount;
    public int drop_coins_value;
    //드랍 코인 계산 변수 
    public float drop_coin_chance = 1.0f;
    /// <summary>
    /// Snapshot of drop_coin_chance taken when Drop_coin_Event registers its handler.
    /// </summary>
    public float initial_drop_coin_chance = 1.0f;

    // 보안등급 최초 클리어
    public TextMeshProTypewriterEffect fail_security_first_typewriter;
    public TextMeshProTypewriterEffect success_security_first_typewriter;
    public TextMeshProUGUI fail_security_first_clear_coin_text;
    public TextMeshProUGUI success_security_first_clear_coin_text;
    /// <summary>
    /// First-clear reward per security level, indexed by level minus one: level 1 pays 1000 and
    /// level 15 pays 8000. A starting level outside 1 to 15 would index past the array.
    /// </summary>
    public int[] security_revenue_values = new int[15] { 1000, 1500, 2000, 2500, 3000, 3500, 4000, 4500, 5000, 5500, 6000, 6500, 7000, 7500, 8000 };
    public int security_first_clear_coin_value;

    // 최초 보스 사냥 
    public TextMeshProTypewriterEffect fail_boss_kill_typewriter;
    public TextMeshProTypewriterEffect success_boss_kill_typewriter;
    public TextMeshProUGUI fail_boss_kill_coin_text;
    public TextMeshProUGUI success_boss_kill_coin_text;
    /// <summary>
    /// Boss-kill rewards chosen by the hard and hidden flags; for example, a hard hidden boss adds
    /// 6000 and a plain boss adds 1000.
    /// </summary>
    public int normal_boss_revenue = 1000;
    public int upgrade_boss_revenue = 2000;
    public int hidden_boss_revenue = 3000;
    public int upgrade_hidden_boss_revenue = 6000;
    public int boss_kill_coin_value;

    public TextMeshProUGUI fail_Total_gold_text;
    public TextMeshProUGUI success_Total_gold_text;

    /// <summary>
    /// Multicast handler lists filled by the registration methods; OnMMEvent invokes the matching
    /// one with the event target.
    /// </summary>
    System.Action<GameObject> kill_monster_event;
    System.Action<GameObject> kill_boss_event;
    System.Action<GameObject> damaged_event;
    System.Action<GameObject> get_field_item_event;
    System.Action<GameObject> game_end_event;

    /// <summary>
    /// Raised for a single frame by Game_end_panel_co.
    /// </summary>
    public bool is_game_end_panel_act = false;

    public static Damage_meter_manager instance
    {
        get
        {
            // Lookup order is the cached field, then any component found in the scene, then a new
            // empty GameObject carrying a fresh manager.
            if (_instance == null)
            {
                _instance = FindObjectOfType<Damage_meter_manager>();
                if (_instance == null)
                {
                    _instance = new GameObject().AddComponent<Damage_meter_manager>();
                }
            }
            return _instance;
        }
    }

    public void OnMMEvent(Roguelike_character_event eventType)
    {
        // Caches the player object on the first event that arrives once the character singleton
        // exists.
        if (player == null && TopDown_custom_myCharacter.instance != null)
        {
            player = TopDown_custom_myCharacter.instance.gameObject;
        }
        // Event types without a case here are ignored, and a null handler list is skipped, so
        // events arriving before registration do nothing.
        switch (eventType.EventType)
        {
            case Roguelike_character_event_type.Kill_boss:
                if (kill_boss_event != null)
                {
                    kill_boss_event(eventType.target);
                }
                break;
            case Roguelike_character_event_type.Kill_monster:
                if (kill_monster_event != null)
                {
                    kill_monster_event(eventType.target);
                }
                break;
            case Roguelike_character_event_type.Game_end:
                if (game_end_event != null)
                {
                    game_end_event(eventType.target);
                }
                break;
            case Roguelike_character_event_type.Get_field_item:
                if (get_field_item_event != null)
                {
                    get_field_item_event(eventType.target);
                }
                break;
        }
    }

    /// <summary>
    /// Each call adds another handler, so calling it twice pays the boss reward twice per kill. The
    /// target must carry an Enemy_info component, because the handler reads it without a null
    /// check.
    /// </summary>
    public void Check_boss_monster_kill_event()
    {
        kill_boss_event += (target) => {
            Enemy_info enemy = target.GetComponent<Enemy_info>();
            // Only targets typed as Boss pay a reward, even if a Kill_boss event arrives for
            // another type.
            if (enemy.type.Equals(Enemy_tag.Boss))
            {
                string enemy_id = enemy.enemy_id;
                if (enemy.is_hard_boss)
                {
                    if (enemy.is_hidden_boss)
                    {
                        boss_kill_coin_value += upgrade_hidden_boss_revenue;
                    }
                    else
                    {
                        boss_kill_coin_value += upgrade_boss_revenue;
                    }

                }
                else
                {
                    if (enemy.is_hidden_boss)
                    {
                        boss_kill_coin_value += hidden_boss_revenue;
                    }
                    else
                    {
                        boss_kill_coin_value += normal_boss_revenue;
                    }
                }

                // First-kill flags and avatar unlocks are handled only for hard bosses, and only
                // for the listed ids. The coin reward above applies to every boss.
                if (enemy.is_hard_boss)
                {
                    if (enemy_id == "Bunny_canon")
                    {
                        // 최초 보스 클리어 
                        if (ES3.KeyExists("First_boss_kill_Bunny_canon_hard"))
                        {
                            ES3.Save("First_boss_kill_Bunny_canon_hard", true);

                            // Unlocking needs three things together: the avatar's open condition
                            // passes, the saved locked flag is still true, and the avatar is not
                            // yet in the in-memory unlocked list. It then clears the flag, shows
                            // the notice and adds the name to the list so that a repeat kill in
                            // the same session skips it.
                            if (Avatar_condition_data.avatar_open_conditions["Bunny"]())
                            {
                                if (ES3.Load<bool>("Bunny_locked"))
                                {
                                    if (!Avatar_condition_data.unlocked_avatar_list.Contains("Bunny"))
                                    {
                                        // 버니 해제
                                        ES3.Save("Bunny_locked", false);
                                        Infinity_mode_game_manager.instance.Open_avatar_unlock_notice("Bunny");

                                        Avatar_condition_data.unlocked_avatar_list.Add("Bunny");

                                    }
                                }
                            }
                        }
                    }
                    else if (enemy_id == "Sword_queen")
                    {
                        // 최초 보스 클리어 
                        if (ES3.KeyExists("First_boss_kill_Sword_queen_hard"))
                        {
                            ES3.Save("First_boss_kill_Sword_queen_hard", true);

                        }
                    }
                    else if (enemy_id == "Parasolime")
                    {
                        // 최초 보스 클리어 
                        if (ES3.KeyExists("First_boss_kill_Parasolime_hard"))
                        {
                            ES3.Save("First_boss_kill_Parasolime_hard", true);

                        }
                    }
                    else if (enemy_id == "Bomb_lover")
                    {
                        // 최초 보스 클리어 
                        if (ES3.KeyExists("First_boss_kill_Bomb_lover_hard"))
                        {
                            ES3.Save("First_boss_kill_Bomb_lover_hard", true);

                        }
                    }
                    else if (enemy_id == "Ranger")
                    {
                        // 최초 보스 클리어 
                        if (ES3.KeyExists("First_boss_kill_Ranger_hard"))
                        {
                            ES3.Save("First_boss_kill_Ranger_hard", true);

                            if (Avatar_condition_data.avatar_open_conditions["Nerd"]())
                            {
                                if (ES3.Load<bool>("Nerd_locked"))
                                {
                                    if (!Avatar_condition_data.unlocked_avatar_list.Contains("Nerd"))
                                    {
                                        // 넬드 해제
                                        ES3.Save("Nerd_locked", false);
                                        Infinity_mode_game_manager.instance.Open_avatar_unlock_notice("Nerd");
                                        Avatar_condition_data.unlocked_avatar_list.Add("Nerd");
                                    }
                                }
                            }
                        }
                    }
                    else if (enemy_id == "BF_arm")
                    {
                        // 최초 보스 클리어 
                        if (ES3.KeyExists("First_boss_kill_BF_arm_hard"))
                        {
                            ES3.Save("First_boss_kill_BF_arm_hard", true);

                            if (Avatar_condition_data.avatar_open_conditions["Skul"]())
                            {
                                if (ES3.Load<bool>("Skul_locked"))
                                {
                                    if (!Avatar_condition_data.unlocked_avatar_list.Contains("Skul"))
                                    {
                                        // 해골 해제
                                        ES3.Save("Skul_locked", false);
                                        Infinity_mode_game_manager.instance.Open_avatar_unlock_notice("Skul");
                                        Avatar_condition_data.unlocked_avatar_list.Add("Skul");

                                    }
                                }
                            }
                        }
                    }

                }

            }
        };
    }

    /// <summary>
    /// 랜덤으로 에테리움 드랍 코인 획득
    /// </summary>
    public void Check_coin_Event()
    {
        // Counts only picked-up items whose item-name check matches Ethereum. Each pickup adds 40
        // to the drop-coin total, so three pickups give 120.
        get_field_item_event += (item) =>
        {

            var drop_item = item.GetComponent<Drop_item>();

            if (drop_item.Check_item_name("Ethereum"))
            {
                drop_coin_get_amount++;
                drop_coins_value = drop_coin_get_amount * 40;
            }

        };
    }

    /// <summary>
    /// Registers a kill handler that rolls once per monster kill against drop_coin_chance and
    /// spawns a coin near the corpse on success.
    /// </summary>
    public void Drop_coin_Event()
    {
        initial_drop_coin_chance = drop_coin_chance;
        kill_monster_event += (target) =>
        {


            // 드랍코인
            float coin_drop_chance = UnityEngine.Random.value;

            // A random direction of length one in the XY plane, so the coin appears one unit from
            // the target's position.
            Vector3 drop_place = UnityEngine.Random.insideUnitCircle.normalized;
            if (coin_drop_chance < (drop_coin_chance * 0.01f))
            {
                Drop_item_manager.instance.Drop_coin(target.transform.position + drop_place); // 코인 생성
            }

        };
    }

    /// <summary>
    /// 보안 등급 최초 클리어 보상방식
    /// </summary>
    public void Set_security_level_clear_coin_event()
    {
        // The reward is decided when the game ends: it is nonzero only on Game_clear and only when
        // the saved first-clear flag for this map and starting security level is true.
        game_end_event += (target) =>
        {
            int reward_gold = 0;
            if (Infinity_mode_game_manager.instance.state == Combat_state.Game_clear)
            {
                string map = ES3.Load<string>("Selected_map");
                // The flag is read and then immediately saved as false, so a later clear of the
                // same map and level pays nothing.
                bool first_clear = ES3.Load<bool>($"{map}_security_level_{Infinity_mode_game_manager.instance.security_level_at_start}_first_clear");
                ES3.Save($"{map}_security_level_{Infinity_mode_game_manager.instance.security_level_at_start}_first_clear", false);
                if (first_clear)
                {
                    reward_gold = security_revenue_values[Infinity_mode_game_manager.instance.security_level_at_start - 1];
                }
            }
            // Written on every game end, so a failed run resets the value to 0.
            security_first_clear_coin_value = reward_gold;
        };
    }

    /// <summary>
    /// 게임 종료시 획득 골드 최종계산 
    /// </summary>
    public void Calculate_end_game_whole_gold_event()
    {
        // Registers, as a game-end handler, the same steps that CalculateWholeGameGold performs
        // directly: it starts the coin count-up and fills both result panels with the map,
        // security level, play time, level and best DPS.
        game_end_event += (target) =>
        {
            StartCoroutine(Total_caculate_coin_effect_co());
            fail_target_text.text = Infinity_mode_game_manager.instance.selected_map;
            success_target_text.text = Infinity_mode_game_manager.instance.selected_map;
            fail_security_level_text.text = Infinity_mode_data_manager.Instance.current_security_level.ToString();
            suc_security_level_text.text = Infinity_mode_data_manager.Instance.current_security_level.ToString();
            fail_hacking_time_text.text = main_play_time_text.text;
            suc_hacking_time_text.text = main_play_time_text.text;
            fail_level_text.text = Infinity_mode_game_manager.instance.current_level.ToString();
            suc_level_text.text = Infinity_mode_game_manager.instance.current_level.ToString();
            // Best DPS is truncated to an integer for display, so 152.9 shows as 152.
            fail_dps_text.text = ((int)best_dps).ToString();
            suc_dps_text.text = ((int)best_dps).ToString();
        };
    }

    /// <summary>
    /// Runs the result-panel fill and the coin count-up immediately instead of waiting for a
    /// game-end event. Calling it more than once in a run credits the coins again.
    /// </summary>
    public void CalculateWholeGameGold()
    {
        StartCoroutine(Total_caculate_coin_effect_co());
        fail_target_text.text = Infinity_mode_game_manager.instance.selected_map;
        success_target_text.text = Infinity_mode_game_manager.instance.selected_map;
        fail_security_level_text.text = Infinity_mode_data_manager.Instance.current_security_level.ToString();
        suc_security_level_text.text = Infinity_mode_data_manager.Instance.current_security_level.ToString();
        fail_hacking_time_text.text = main_play_time_text.text;
        suc_hacking_time_text.text = main_play_time_text.text;
        fail_level_text.text = Infinity_mode_game_manager.instance.current_level.ToString();
        suc_level_text.text = Infinity_mode_game_manager.instance.current_level.ToString();
        fail_dps_text.text = ((int)best_dps).ToString();
        suc_dps_text.text = ((int)best_dps).ToString();
    }


    /// <summary>
    /// 최종 획득 코인 이펙트 후 증가 
    /// </summary>
    /// <returns></returns>
    protected IEnumerator Total_caculate_coin_effect_co()
    {
        // 획득코인 이펙트시 증가할 코인 
        int current_coin = ES3.Load<int>("Ethereum");
        // Sum of the four reward sources in their display order: per-second coins, drop coins,
        // boss coins, then first-clear coins.
        int added_coin = 0; 

        // 초당  코인 

        Typewriter_on(fail_per_coin_typewriter, 0.3f);
        Typewriter_on(success_per_coin_typewriter, 0.3f);

        // Real-time waits let the sequence play even while the game's time scale is zero on the
        // result screen; each 0.3-second wait matches the typewriter duration set just above it.
        yield return new WaitForSecondsRealtime(0.3f);

        added_coin += total_coin_per_second_value;
        StartCoroutine(Coin_get_text_co(fail_sec_per_coin_text, total_coin_per_second_value, 1.0f));
        StartCoroutine(Coin_get_text_co(success_sec_per_coin_text, total_coin_per_second_value, 1.0f));

        // 드랍 코인
        Typewriter_on(fail_drop_coin_typewriter, 0.3f);
        Typewriter_on(success_drop_coin_typewriter, 0.3f);


        yield return new WaitForSecondsRealtime(0.3f);

        added_coin += drop_coins_value;
        StartCoroutine(Coin_get_text_co(fail_drop_coin_text, drop_coins_value, 1.0f));
        StartCoroutine(Coin_get_text_co(success_drop_coin_text, drop_coins_value, 1.0f));

        // 보스 보상 
        Typewriter_on(fail_boss_kill_typewriter, 0.3f);
        Typewriter_on(success_boss_kill_typewriter, 0.3f);

        yield return new WaitForSecondsRealtime(0.3f);

        added_coin += boss_kill_coin_value;
        StartCoroutine(Coin_get_text_co(fail_boss_kill_coin_text, boss_kill_coin_value, 1.0f));
        StartCoroutine(Coin_get_text_co(success_boss_kill_coin_text, boss_kill_coin_value, 1.0f));

        // 최초 보안 등급

        Typewriter_on(fail_security_first_typewriter, 0.3f);
        Typewriter_on(success_security_first_typewriter, 0.3f);

        yield return new WaitForSecondsRealtime(0.3f);

        added_coin += security_first_clear_coin_value;
        StartCoroutine(Coin_get_text_co(fail_security_first_clear_coin_text, security_first_clear_coin_value, 1.0f));
        StartCoroutine(Coin_get_text_co(success_security_first_clear_coin_text, security_first_clear_coin_value, 1.0f));


        // The total counter starts together with the last stage's counter, after all four sources
        // have been added.
        StartCoroutine(Coin_get_text_co(fail_Total_gold_text, added_coin, 1.0f));
        StartCoroutine(Coin_get_text_co(success_Total_gold_text, added_coin, 1.0f));


        // 코인 저장
        current_coin += added_coin;

        Infinity_mode_data_manager.Instance.current_coin = current_coin;
        ES3.Save<int>("Ethereum", current_coin);


        int total_get_coin = ES3.Load<int>("Total_get_coin");
        // Lifetime coin total; the same summed value is also sent as a Session_end_info analytics
        // event.
        ES3.Save("Total_get_coin", total_get_coin + added_coin);

        // 우주 코인 로그 기록
        Analytics_manager.Instance.Record_custom_event("Session_end_info", new Dictionary<string, object>()
        {
             { "Total_get_coin", total_get_coin + added_coin },

        }, false);
    }

    /// <summary>
    /// Sets the typing speed so that the label's current text finishes in about the given time; for
    /// example, 12 characters over 0.3 seconds gives 40 characters per second. The effect object is
    /// then activated, which starts the typing.
    /// </summary>
    protected void Typewriter_on(TextMeshProTypewriterEffect effect, float time)
    {
        int ch_per_second = (int)(effect.GetComponent<TextMeshProUGUI>().text.Length / time);
        effect.charactersPerSecond = ch_per_second;
        effect.gameObject.SetActive(true);
    }
    /// <summary>
    /// Counts the label up from 0 to the value over the given number of unscaled seconds, then
    /// writes the exact value so the last frame is never short of it.
    /// </summary>
    protected IEnumerator Coin_get_text_co(TextMeshProUGUI text, int value, float time)
    {
        float timer = 0;
        while (timer < time)
        {
            text.text = ((int)Mathf.Lerp(0, value, timer / time)).ToString();
            timer += Time.unscaledDeltaTime;
            yield return null;
        }
        text.text = value.ToString();
    }


    /// <summary>
    ///  스토리 - 프롤로그 끝난 후 처음으로 골드 얻기 
    /// </summary>
    public void Prologue_end_get_gold()
    {

        // 획득코인 이펙트시 증가할 코인 
        int current_coin = ES3.Load<int>("Ethereum");
        int added_coin = 0;

        added_coin += total_coin_per_second_value;

        added_coin += boss_kill_coin_value;


        // 코인 저장
        current_coin += added_coin;

        Infinity_mode_data_manager.Instance.current_coin = current_coin;
        ES3.Save<int>("Ethereum", current_coin);


    }


    /// <summary>
    /// Keeps is_game_end_panel_act true for exactly one frame.
    /// </summary>
    protected IEnumerator Game_end_panel_co()
    {
        is_game_end_panel_act = true;
        yield return null;

        is_game_end_panel_act = false;
    }


    private void Update()
    {
        Main_timer();
        Coin_timer();


        // Pressing J toggles the test damage-meter panel and refreshes its slots.
        if (Input.GetKeyDown(KeyCode.J)){
            On_damage_meter_tester();
        }
    }

    /// <summary>
    /// 코인 타이머
    /// </summary>
    private void Coin_timer()
    {
        // Uses scaled time, so the per-second coin count stops while the game is paused.
        auto_coin_timer += Time.deltaTime;

        if(auto_coin_timer > 1)
        {
            // The value is rounded to whole seconds and replaces the previous one instead of
            // adding to it; for example, after 90.4 seconds with one coin per second the reward is
            // 90. Before the first second passes, the earlier value is kept.
            int timer = Mathf.RoundToInt(auto_coin_timer);
            total_coin_per_second_value = timer * coin_per_second_amount;
        }
    }

    /// <summary>
    /// 스테이지 전체 타이머 
    /// </summary>
    private void Main_timer()
    {
        if (main_play_time_text != null)
        {
            main_time_sec += Time.deltaTime;

            // The game manager's scaled play time is preferred for the label; the minute and
            // second counters below are used only when no manager exists, but they keep ticking
            // either way.
            if (Infinity_mode_game_manager.instance != null)
            {
                float timer = Infinity_mode_game_manager.instance.TimeOnTimeScale;
                main_play_time_text.text = MMTime.FloatToTimeString(timer);
            }
            else
            {
                main_play_time_text.text = string.Format("{0:D2} : {1:D2}", main_time_min, (int)main_time_sec);
            }




            // The seconds roll over into a new minute once their integer part passes 59.
            if ((int)main_time_sec > 59)
            {
                main_time_sec = 0;
                main_time_min++;
            }
        }



    }

    /// <summary>
    /// Clears the timing, damage and DPS values but not the per-attacker dictionaries, kill counts
    /// or coin values.
    /// </summary>
    public void ResetAll()
    {
        best_dps_timer = 0;
        base_timer = 0;
        total_damage = 0;
        best_dps_damage = 0;
        current_dps = 0;
        best_dps = 0;
    }

    public void Switch_panel()
    {
    }
    private void Start()
    {
        // Claims the singleton even if the property had already created or found another instance.
        _instance = this;

        StartCoroutine(Battle_timer());
        StartCoroutine(Set_damageMeter_func());

        // The handler registrations must happen here before any kill, pickup or game-end event
        // arrives; events raised earlier reach empty handler lists and are lost.
        Drop_coin_Event();
        Check_coin_Event();


        // 이벤트
        Check_boss_monster_kill_event();
        Set_security_level_clear_coin_event();



        // All result slots start hidden; Set_damage_slots activates only as many as there are
        // attackers to show.
        for (int i = 0; i < attacker_damage_meter_slots.Count; i++)
        {
            attacker_damage_meter_slots[i].gameObject.SetActive(false);

        }
    }

    /// <summary>
    /// 도구로 측정
    /// </summary>
    public void SaveWholeData()
    {
    }
    IEnumerator Set_damageMeter_func()
    {

        // Waits frame by frame until the player character exists, then subscribes to its level-up
        // and kill callbacks.
        while (TopDown_custom_myCharacter.instance == null)
        {
            yield return null;
        }

        TopDown_custom_myCharacter.instance.Delegate_level_up += Reset_level_dps_ui;
        TopDown_custom_myCharacter.instance.Delegate_kill_monster += Set_kill_counter;

    }
    /// <summary>
    /// 적의 공격에 몇마리에 맞았는지 평균을 구하는 함수 
    /// </summary>
    /// <param name="attacker"></param>
    /// <returns></returns>
    public float Calaculate_average_hitted_enemies(string attacker)
    {
        // Returns the mean number of enemies hit per recorded attack; for example, a list of 3, 1
        // and 2 gives 2. An attacker with no entry returns 0, and an entry with an empty list
        // returns NaN because the float division is 0 by 0.
        float total_count = 0;
        float hitted_damage = 0;

        if (attacker_hitted_count_dic.ContainsKey(attacker))
        {

            for (int i = 0; i < attacker_hitted_count_dic[attacker].Count; i++)
            {
                total_count += attacker_hitted_count_dic[attacker][i];
            }
            hitted_damage = total_count / (attacker_hitted_count_dic[attacker].Count);
        }


        return hitted_damage;
    }
    public void Open_and_close()
    {
    }
    /// <summary>
    /// Returns at most the first length characters and never throws for short input; for example,
    /// "SW1234_x" with length 6 gives "SW1234". A null input returns null.
    /// </summary>
    public string SubstringLeft(string text, int length)
    {
        if (text == null) return null;
        if (text.Length < length) length = text.Length;
        return text.Substring(0, length);
    }
    /// <summary>
    /// On each player level-up, the level-scoped data is cleared. The total damage is kept, and its
    /// label is refreshed with it.
    /// </summary>
    public void Reset_level_dps_ui()
    {
        Upload_level_dps_ui();
        Reset_current_data();
    }

    private void Reset_current_data()
    {
        attacker_hitted_count_dic.Clear();
        // Only the per-level kill count is reset; kill_count and killed_count keep running for the
        // whole session.
        current_level_killed_count = 0;
        best_dps_damage = 0;
        if (total_damage_text)
        {
            total_damage_text.text = $"{total_damage}";
        }

        current_dps = 0;
    }

    public void Upload_level_dps_ui()
    {
    }

    /// <summary>
    /// Each kill increments three counters: the test-panel count, the session count and the
    /// per-level count.
    /// </summary>
    public void Set_kill_counter(TopDown_custom_myCharacter player)
    {
        kill_count += 1;
        if (kill_count_text != null)
        {
            kill_count_text.text = $"Kill : {kill_count}";
        }
        killed_count += 1;
        current_level_killed_count += 1;

        if (killed_monsters_count_text)
        {
            killed_monsters_count_text.text = $"{killed_count}";
        }
    }

    public void OnMMEvent(MoreMountains.TopDownEngine.MMDamageTakenEvent damageEvent)
    {
        // Damage in the lobby scene is never recorded.
        string current_scene_name = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
        if (current_scene_name == "Lobby_scene")
        {
            return;
        }

        if (damageEvent.AffectedCharacter == null)
        {
            return;
        }



        GameObject attacker_obj = null;
        int damage_amount = 0;

        // 적의 체력보다 큰 대미지를 입혔을 때, 실측 대미지 보기 처리
        if (damageEvent.AffectedCharacter._health.CurrentHealth < 0)
        {
            damage_amount = Mathf.RoundToInt(
            damageEvent.AffectedCharacter._health.CurrentHealth + damageEvent.DamageCaused);
        }
        else
        {
            damage_amount = Mathf.RoundToInt(damageEvent.DamageCaused);
        }


        // Any hit, whether dealt or taken, restarts the five-second inactivity window in
        // Battle_timer.
        reset_timer = 0;
        total_damage += damage_amount;
        best_dps_damage += damage_amount;


        if (total_damage_text)
        {
            total_damage_text.text = $"{total_damage}";
        }

        // Until Battle_timer has ticked at least once, no DPS is computed. The divisor is clamped
        // to one second, so 300 damage in the first 0.5 seconds gives 300 instead of 600.
        if (best_dps_timer != 0)
        {
            current_dps = best_dps_damage / Mathf.Max(best_dps_timer, 1f);

            // best_dps only ever rises; it is cleared only by ResetAll.
            if (current_dps > best_dps)
            {
                best_dps = current_dps;
                if (best_dps_text)
                {
                    best_dps_text.text = $"{best_dps}";
                }
            }
        }


        // 적의 캐릭터 타입이 플레이어라면 피격 대미지로 카운팅 

        if (damageEvent.AffectedCharacter.CharacterType == Character.CharacterTypes.Player)
        {
            // 플레이어 체력 갱신
            playerHitted_damage += damage_amount;
            playerHitted_num += 1;
            // 플레이어 사망 여부 체크하고 사인이 되는 적 찾기
            if (TopDown_custom_myCharacter.instance.player_health.CurrentHealth <= 0)
            {
                var enemy_info = damageEvent.Instigator.gameObject.GetComponent<Enemy_info>();

                if (enemy_info != null)
                {
                    kill_monster = enemy_info;
                    kill_enemy_id = enemy_info.enemy_id;

                }
                else
                {

                    kill_enemy_id = damageEvent.Instigator.gameObject.name;
                }

                Analytics_manager.Instance.Record_custom_event("Session_end_info", new Dictionary<string, object>()
                {
                     { "Kill_monster_id", kill_enemy_id },

                }, false);
            }

            return;
        }
        else
        {
            // 캐릭터 opppose :  PlayerBomb
            if (damageEvent.Instigator.gameObject.CompareTag("Enemy") || damageEvent.Instigator.CompareTag("EnemyBomb"))
            {
                return;
            }

            attacker_obj = damageEvent.Instigator; // 가해자 
            // Attacker entries are grouped by the first seven characters of the instigator's
            // string form, so all projectiles whose names share that prefix count as one attacker.
            string attacker_name = SubstringLeft(attacker_obj.ToString(), 7); // 프리팹 컵자 7개 키 값으로 삼기 

            int type_color = 0;

            // 공격 타입에 따른 칼라 
            if (damageEvent.Instigator.gameObject.CompareTag("Normal_attacker"))
            {
                type_color = 0;
            }
            else if (damageEvent.Instigator.gameObject.CompareTag("Special_attacker") ||
                   damageEvent.Instigator.gameObject.CompareTag("Special_dot_attacker"))
            {
                type_color = 1;
            }
            else
            {
                type_color = 2;
            }

            // A new name adds entries to all three collections together; the key check in the else
            // branch guards the damage dictionary if they ever diverge.
            if (!attacker_names.Contains(attacker_name))
            {

                attacker_names.Add(attacker_name);
                attackers_damage_dic.Add(attacker_name, damage_amount);
                attackers_type_color_dic.Add(attacker_name, type_color);
            }
            else
            {
                if (attackers_damage_dic.ContainsKey(attacker_name))
                {
                    int value = attackers_damage_dic[attacker_name];
                    value += damage_amount;
                    attackers_damage_dic[attacker_name] = value;
                }
            }
        }

    }




    public void Set_damage_meter_checker(GameObject obj)
    {
        StartCoroutine(Open_damage_slots());
    }

    /// <summary>
    /// Waits until either the clear panel or the death screen is active, moves the slots under the
    /// matching result panel, then fills them. If both are active, the fail panel is applied last
    /// and wins.
    /// </summary>
    public IEnumerator Open_damage_slots()
    {
        while (Infinity_mode_game_manager.instance.clear_panel.activeInHierarchy == false && GUIManager.Instance.DeathScreen.activeInHierarchy == false)
        {
            yield return null;
        }

        if(Infinity_mode_game_manager.instance.clear_panel.activeInHierarchy == true)
        {
            for (int i = 0; i < attacker_damage_meter_slots.Count; i++)
            {
                attacker_damage_meter_slots[i].transform.parent = success_panel.transform;
            }
        }        

        if (GUIManager.Instance.DeathScreen.activeInHierarchy == true)
        {
            for (int i = 0; i < attacker_damage_meter_slots.Count; i++)
            {
                attacker_damage_meter_slots[i].transform.parent = fail_panel.transform;
            }
        }

        Set_damage_slots();
    }




    /// <summary>
    /// Same fill as Set_damage_slots but for the test slots, and it also updates the DPS text. It
    /// is called from the J-key toggle.
    /// </summary>
    public void Set_test_damage_slot()
    {

        // The new dictionary is built from the attackers in descending damage order, and its keys
        // become the display order, so slot 0 shows the top attacker.
        sort_dic = attackers_damage_dic.OrderByDescending(item => item.Value)
                                                .ToDictionary(x => x.Key, x => x.Value);
        sort_name_list = sort_dic.Keys.ToList();



        int slot_count = 0;
        // Shows the smaller of the slot count and the attacker count; attackers beyond the
        // available slots are not shown.
        if (attacker_damage_meter_test_slots.Count >= sort_dic.Count)
        {
            slot_count = sort_dic.Count;
        }
        else
        {
            slot_count = attacker_damage_meter_test_slots.Count;
        }



        for (int i = 0; i < slot_count; i++)
        {
            int damage_value = sort_dic[sort_name_list[i]];
            // The percentage is truncated to a whole number; for example, 250 of 1000 total gives
            // 25, a slider value of 0.25 and the text "25% : 250". The share is taken of
            // total_damage, which also includes damage the player took.
            float percentage_value = (int)((float)sort_dic[sort_name_list[i]] / total_damage * 100);
            Color slider_fill_color;


            // 공격 타입에 따른 칼라 
            if (attackers_type_color_dic[sort_name_list[i]] == 0)
            {
                slider_fill_color = Color.gray;
            }
            else if (attackers_type_color_dic[sort_name_list[i]] == 1)
            {
                slider_fill_color = Color.cyan;
            }
            else
            {
                slider_fill_color = Color.yellow;
            }

            attacker_damage_meter_test_slots[i].gameObject.SetActive(true);
            attacker_damage_meter_test_slots[i].slot_icon_image.sprite = Get_attacker_icon(sort_name_list[i]);
            attacker_damage_meter_test_slots[i].slot_name_text.text = Get_localized_attacker_name(sort_name_list[i]);
            attacker_damage_meter_test_slots[i].damage_slider.value = 1.0f * percentage_value * 0.01f;
            attacker_damage_meter_test_slots[i].slider_fiill_image.color = slider_fill_color;
            attacker_damage_meter_test_slots[i].slider_damage_text.text = $"{percentage_value}% : {damage_value}";


            if (test_dps_text)
            {
                test_dps_text.text = $"DPS : {current_dps}" + $"/BEST DPS : {best_dps}";
            }
        }


    }
    /// <summary>
    /// Fills the result-screen slots in descending damage order, using the same sizing, percentage
    /// and colour rules as the test slots.
    /// </summary>
    public void Set_damage_slots()
    {
        Dictionary<string, int> sort_dic = new Dictionary<string, int>();
        List<string> sort_name_list = new List<string>();

        sort_dic = attackers_damage_dic.OrderByDescending(item => item.Value).ToDictionary(x => x.Key, x => x.Value);
        sort_name_list = sort_dic.Keys.ToList();

        int slot_count = 0;
        if (attacker_damage_meter_slots.Count >= sort_dic.Count)
        {
            slot_count = sort_dic.Count;
        }
        else
        {
            slot_count = attacker_damage_meter_slots.Count;
        }
        for (int i = 0; i < slot_count; i++)
        {
            int damage_value = sort_dic[sort_name_list[i]];
            float percentage_value = (int)((float)sort_dic[sort_name_list[i]] / total_damage * 100);
            Color slider_fill_color;



            // 공격 타입에 따른 칼라 
            if (attackers_type_color_dic[sort_name_list[i]] == 0)
            {
                slider_fill_color = Color.gray;
            }
            else if (attackers_type_color_dic[sort_name_list[i]] == 1)
            {
                slider_fill_color = Color.cyan;
            }
            else
            {
                slider_fill_color = Color.yellow;
            }




            attacker_damage_meter_slots[i].gameObject.SetActive(true);
            attacker_damage_meter_slots[i].slot_icon_image.sprite = Get_attacker_icon(sort_name_list[i]);
            attacker_damage_meter_slots[i].slot_name_text.text = Get_localized_attacker_name(sort_name_list[i]);
            attacker_damage_meter_slots[i].damage_slider.value = 1.0f * percentage_value * 0.01f;
            attacker_damage_meter_slots[i].slider_fiill_image.color = slider_fill_color;
            attacker_damage_meter_slots[i].slider_damage_text.text = $"{percentage_value}% : {damage_value}";


        }
    }

    public Sprite Get_attacker_icon(string icon_code)
    {
        C_Addon_name_DT addon_dt = null;
        C_Weapon_upgradeName_DT weapon_dt = null;
        Sprite return_sprite = null;

        if (icon_code.StartsWith("W") || icon_code.StartsWith("SW") || icon_code.StartsWith("I"))
        {
            if (icon_code.StartsWith("SW"))
            {
                weapon_dt = C_Weapon_upgradeName_DT.GetEntity(SubstringLeft(icon_code, 6));
            }
            else
            {
                weapon_dt = C_Weapon_upgradeName_DT.GetEntity(icon_code);
            }

            if (weapon_dt != null)
            {
                return_sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite(weapon_dt.Name);
                // When the name has no sprite in the atlas, the manager's duplicate-name mapping
                // is tried as a second lookup; if that also fails, the result is null.
                if (null == return_sprite)
                {
                    return_sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite(AddressableDataManager.Instance.GetDuplicateAddonName(weapon_dt.Name));
                }
            }
            else
            {
                return_sprite = extra_sprite;
            }



            return return_sprite;
        }
        else if (icon_code.StartsWith("A") || icon_code.StartsWith("SA"))
        {
            if (icon_code.StartsWith("SA"))
            {
                addon_dt = C_Addon_name_DT.GetEntity(SubstringLeft(icon_code, 6));
            }
            else
            {
                addon_dt = C_Addon_name_DT.GetEntity(icon_code);
            }

            if (addon_dt != null)
            {
                return_sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite(addon_dt.Name);
                if (null == return_sprite)
                {
                    return_sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite(AddressableDataManager.Instance.GetDuplicateAddonName(addon_dt.Name));
                }
            }
            else
            {
                return_sprite = extra_sprite;
            }
            return return_sprite;
        }

        weapon_dt = C_Weapon_upgradeName_DT.GetEntity("IGU_000");
        if (weapon_dt != null)
        {
            return_sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite("IGU_000");
            if (null == return_sprite)
            {
                return_sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite(AddressableDataManager.Instance.GetDuplicateAddonName("IGU_000"));
            }
        }

        return return_sprite;

    }

    /// <summary>
    /// Uses the same prefix rules as Get_attacker_icon but returns the name column for the current
    /// language. A failed table lookup returns "Extra", and an unrecognised prefix returns the key
    /// itself.
    /// </summary>
    public string Get_localized_attacker_name(string icon_code)
    {
        C_Addon_name_DT addon_dt = null;
        C_Weapon_upgradeName_DT weapon_dt = null;

        string lang_id = Infinity_mode_data_manager.Get_langage_id(Settings_static_data.lang);
        string ret_str = "Extra";

        if (icon_code.StartsWith("W") || icon_code.StartsWith("SW") || icon_code.StartsWith("I"))
        {
            if (icon_code.StartsWith("SW"))
            {
                weapon_dt = C_Weapon_upgradeName_DT.GetEntity(SubstringLeft(icon_code, 6));
            }
            else
            {
                weapon_dt = C_Weapon_upgradeName_DT.GetEntity(icon_code);
            }

            if (weapon_dt != null)
            {
                ret_str = weapon_dt.Get<string>(lang_id);
            }
        }
        else if (icon_code.StartsWith("A") || icon_code.StartsWith("SA"))
        {
            if (icon_code.StartsWith("SA"))
            {
                addon_dt = C_Addon_name_DT.GetEntity(SubstringLeft(icon_code, 6));
            }
            else
            {
                addon_dt = C_Addon_name_DT.GetEntity(icon_code);
            }

            if (addon_dt != null)
            {
                ret_str = addon_dt.Get<string>(lang_id);
            }
        }
        else
        {
            ret_str = icon_code;
        }


        return ret_str;
    }

    /// <summary>
    /// Runs only if the play-time label is assigned; otherwise none of the DPS or total timers
    /// advance and battle data is never saved.
    /// </summary>
    IEnumerator Battle_timer()
    {
        if (play_time_text == null)
        {
            yield break;
        }
        while (!battle_end)
        {
            // 총 시간
            base_timer += Time.deltaTime;

            // From one minute on, the label shows fractional minutes (90 seconds shows as 1.5),
            // not minutes and seconds.
            if (base_timer >= 60)
            {
                play_time_text.text = $"Time : {base_timer / 60}";
            }
            else
            {
                play_time_text.text = $"Time : {base_timer}";
            }

            best_dps_timer += Time.deltaTime;
            reset_timer += Time.deltaTime;
            total_timer += Time.deltaTime;

            // Runs every frame while no damage arrives, so after five quiet seconds the DPS window
            // stays at zero until the next hit resets reset_timer.
            if (reset_timer >= 5)
            {
                Reset_dps_meter_ui();
            }

            yield return null;
        }

        // Reached only after battle_end becomes true.
        Save_battle_data_es3();
    }

    /// <summary>
    /// Clears the DPS window but leaves current_dps and best_dps unchanged.
    /// </summary>
    public void Reset_dps_meter_ui()
    {
        best_dps_timer = 0;
        best_dps_damage = 0;
    }

    public void Reset_hit_damage_ui()
    {
        playerHitted_damage = 0;
    }

    /// <summary>
    /// Builds a recorder from the current time, total damage, DPS and kill count, has it store its
    /// data, then writes the repository to path.
    /// </summary>
    public void SaveDataOnCombatCollector()
    {
        Final_damage_meter_recorder Logs = new Final_damage_meter_recorder(now_time, total_damage, dps, killed_count);

        Logs.Set_data();
        Save_tool();
    }


    #region BGTool
    //BGTool
    public void Save_tool()
    {
        // Writes the whole BGDatabase repository to path as bytes.
        BGRuntimeUtility.Try(() =>
        {
            File.WriteAllBytes(path, BGRepo.I.Save());
        });
    }

    public void Load_tool()
    {
        // The load is skipped, with only a log message, when path is empty or the file is missing.
        if (string.IsNullOrEmpty(path))
        {
            Debug.Log("Path is not set");
            return;
        }

        if (!File.Exists(path))
        {
            Debug.Log("File does not exist");
            return;
        }

        BGRuntimeUtility.Try(() =>
        {
            BGRepo.I.Load(File.ReadAllBytes(path));
        });
    }
    public void On_damage_meter_tester()
    {
        // Flips the test panel's visibility, then refreshes the test slots either way, including
        // when the panel has just been hidden.
        if (newDamageMeter_panel)
        {
            if (newDamageMeter_panel.activeInHierarchy == false)
            {
                newDamageMeter_panel.SetActive(true);
            }
            else
            {
                newDamageMeter_panel.SetActive(false);
            }
        }

        Set_test_damage_slot();
    }
    #endregion
    public void Save_battle_data_es3()
    {
        // Adds this session's player-hit count to the saved total only when the key already
        // exists.
        if (ES3.KeyExists("PlayerHitted_num"))
        {
            ES3.Save("PlayerHitted_num", ES3.Load<int>("PlayerHitted_num") + playerHitted_num);
        }
    }

    private void OnEnable()
    {
        // Both subscriptions follow the component's enabled state, so while it is disabled no
        // damage or character events are counted.
        this.MMEventStartListening<MMDamageTakenEvent>();

        this.MMEventStartListening<Roguelike_character_event>();

    }

    private void OnDisable()
    {
        this.MMEventStopListening<MMDamageTakenEvent>();

        this.MMEventStopListening<Roguelike_character_event>();

    }
}
