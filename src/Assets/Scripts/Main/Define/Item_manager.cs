/*
 * Spawns pickups from a shared object pool and gives each one a callback that runs when it is
 * collected. Awake builds a weighted picker from item_names, registers a callback for each item
 * name and loads the saved coin total. Drop_random_item draws from a copy of that picker and
 * redraws while the drawn name is at its on-field cap. The callbacks add coins, heal the player or
 * a "Core"-tagged object, pull dropped experience toward the player, or add stat modifiers that
 * are removed after buff_duration. item_names and drop_item_sprites are read by the same index, so
 * their order must match.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using Dorsatra.Roguelike.TopDown_Custom;
using Kryz.CharacterStats;
using Dorsatra.Util;
using MoreMountains.Tools;

public class Drop_item_manager : MMMonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so the most recently woken instance wins.
    /// </summary>
    public static Drop_item_manager instance;
    #region 기본정보
    [MMInspectorGroup("기본정보", true, 12)]
    public bool is_spark;
    #endregion
    #region //확률 관련
    /// <summary>
    /// Built once in Awake; Drop_random_item never draws from it directly, so removals during a
    /// draw leave it intact.
    /// </summary>
    protected WeightedRandomPicker<string> picker = new WeightedRandomPicker<string>();
    public LayerMask target_layer;
    #endregion
    #region //기본 관련
    public List<string> item_names = new List<string>();
    /// <summary>
    /// Caps how many Drop_item objects with a given name may exist at once; -1 means no cap. Any
    /// name the picker can return must be a key here, or the indexer in Check_max_count throws.
    /// </summary>
    public Dictionary<string, int> items_max_count = new Dictionary<string, int>() { { "Elixir", 1 }, { "Ethereum", -1 }, { "Herricane_rune", 2 }, { "GauntletCandy", 1 } };
    public List<Sprite> drop_item_sprites = new List<Sprite>();
    public MMSimpleObjectPooler drop_item_pool;
    public float normal_magnet_distance = 5;
    public float normal_magnet_speed = 1;

    [MMVector("Min", "Max")]
    public Vector2 respawn_offset_range = new Vector2(1, 5);
    /// <summary>
    /// Maps an item name to the callback handed to Init_drop_item.
    /// </summary>
    protected Dictionary<string, System.Action<GameObject>> item_func_dictionary = new Dictionary<string, System.Action<GameObject>>();
    public float buff_duration = 10;
    public float respawn_time = 40;
    #endregion

    #region 이더리움 주웠을 때
    [MMInspectorGroup("이더리움", true, 13)]
    [MMVector("Min", "Max")]
    public Vector2 ethereum_range = new Vector2(100, 251);
    public int gold_amount = 40;
    #endregion

    #region 그로스 배터리
    [MMInspectorGroup("GauntletCandy", true, 13)]
    public int gauntlet_recover_value = 100;
    public TopDown_custom_health handCore;
    public Defense_core defense_core_script;
    #endregion

    #region 엘릭서
    [MMInspectorGroup("엘릭서", true, 14)]
    int recovery_amount = 30;
    int recovery_amount_hard = 40;
    int recovery_amount_ultraHard = 50;

    #endregion

    #region//묘지 관련개체
    public int maximum_count = 1;
    #endregion

    #region//엘리시스 유니크 아이템
    [MMInspectorGroup("경험치 흡수", true, 15)]
    public int magnet_range = 30;
    public float magnet_interval = 0.02f;

    #endregion

    #region//각성 버프
    [MMInspectorGroup("공격속도 버프", true, 16)]
    public float atk_speed_bonus = 10;
    [MMInspectorGroup("일반공격 버프", true, 17)]
    public float normal_atk_bonus = 10;
    [MMInspectorGroup("특수공격 버프", true, 18)]
    public float special_atk_bonus = 10;
    [MMInspectorGroup("호출공격 버프", true, 19)]
    public float call_atk_bonus = 10;
    [MMInspectorGroup("이동속도 버프", true, 20)]
    public float move_speed_bonus = 10;
    [MMInspectorGroup("쿨다운 버프", true, 20)]
    public float cool_down_bonus = 10;
    #endregion

    #region//스파크 매니저 예외처리
    /// <summary>
    /// Running coin total; Awake replaces the inspector value with the saved one, and each coin
    /// pickup adds gold_amount.
    /// </summary>
    public int start_coin = 0;
    [MMInspectorGroup("스파크 맵 예외처리", true, 20)]
    public Defense_map_game_manager spark_manager;
    #endregion

    protected Coin_text coin_text;
    /// <summary>
    /// Read in order by Call_exp_coroutine when a Herricane_rune is collected.
    /// </summary>
    public List<Exp_currency> dropped_exp_currencies = new List<Exp_currency>();

    private void Awake()
    {
        instance = this;

        picker.Clear();
        for (int i = 0; i < item_names.Count; i++)
        {
            // Weight defaults to 1. For Elixir it is scaled by 1 + reduction × 0.01, so a
            // reduction value of 20 gives a weight of 1.2.
            float tingo = 1;
            if (item_names[i].Equals("Elixir"))
            {
                if (Infinity_mode_data_manager.Instance != null)
                {
                    tingo *= (1 + Infinity_mode_data_manager.Instance.security_variables.food_drop_reduction.Value * 0.01f);
                }
            }
            // Outside spark maps, GauntletCandy never enters the picker, so it cannot drop at
            // random.
            if (is_spark == false)
            {
                if (item_names[i].Equals("GauntletCandy"))
                {
                    continue;
                }
            }
           
            picker.Add(item_names[i], tingo);
        }

        Set_item_fuc_dictionary();
        // Loads the saved "Ethereum" int, which overwrites any start_coin set in the inspector.
        start_coin = ES3.Load<int>("Ethereum");
    }

    protected void Set_item_fuc_dictionary()
    {
        // Keys must match the strings in item_names exactly. Dictionary.Add throws on a duplicate
        // key, so this setup can run only once per instance.
        item_func_dictionary.Add("Ethereum", instance.Get_ethereum);
        item_func_dictionary.Add("Elixir", instance.Drink_elixir);

        item_func_dictionary.Add("Herricane_rune", instance.Use_herricane_rune);
        item_func_dictionary.Add("GauntletCandy", Get_gauntlet_battery);

    }

    public void Drop_random_item(Vector3 pos, GameObject go)
    {
        GameObject drop_item = drop_item_pool.GetPooledGameObject();
        // Scatters the drop within one unit of the requested position.
        drop_item.transform.position = pos + (Vector3)Random.insideUnitCircle;

        // Works on a copy so that names removed for being capped stay out of this draw only.
        var clone_picker = new WeightedRandomPicker<string>();
        Copy_picker(clone_picker, picker);
        string name = clone_picker.GetRandomPick();

        // Example: with one Elixir already on the field and a cap of 1, Elixir is removed from the
        // copy and a new name is drawn. Ethereum's cap of -1 is never reached, so the loop ends as
        // long as Ethereum is in the picker.
        while (Check_max_count(name))
        {
            clone_picker.Remove(name);
            name = clone_picker.GetRandomPick();
        }

        Drop_item drop_item_script = drop_item.GetComponent<Drop_item>();
        if(spark_manager != null)
        {
            // Unity compares Vector3 values approximately, so only drops at the fourth box spawn
            // position are registered with the spark manager and added to its renderer list.
            if (pos == spark_manager.box_spawn_poses[3].position)
            {
                drop_item_script.spark_manager = spark_manager;
                spark_manager.up_box_item_renderers.Add(drop_item_script.gameObject.GetComponent<SpriteRenderer>());
            }
            
        }
        // The sprite is looked up by the name's index in item_names.
        drop_item_script.Init_drop_item(name, drop_item_sprites[item_names.IndexOf(name)], item_func_dictionary[name]);
        drop_item_script.Set_magnet_option(normal_magnet_distance, normal_magnet_speed);
        drop_item.SetActive(true);
    }

    /// <summary>
    /// No random scatter is applied, and the callback is Get_ethereum_small rather than the
    /// dictionary entry.
    /// </summary>
    public void Drop_coin(Vector3 pos)
    {
        GameObject drop_item = drop_item_pool.GetPooledGameObject();
        drop_item.transform.position = pos;
        Drop_item drop_item_script = drop_item.GetComponent<Drop_item>();
        drop_item_script.Init_drop_item("Ethereum", drop_item_sprites[item_names.IndexOf("Ethereum")], Get_ethereum_small);
        drop_item_script.Set_magnet_option(normal_magnet_distance, normal_magnet_speed);
        drop_item.SetActive(true);
    }

    public void Drop_coin_jump(Vector3 spawn_pos, Vector3 jump_pos)
    {
        GameObject drop_item = drop_item_pool.GetPooledGameObject();
        drop_item.transform.position = spawn_pos;
        Drop_item item_script = drop_item.GetComponent<Drop_item>();
        CircleCollider2D collider = item_script.GetComponent<CircleCollider2D>();
        // The collider and the Drop_item component stay off while the coin jumps, so it cannot be
        // collected or magnetised mid-air. The tween's OnComplete turns them back on.
        collider.enabled = false;
        item_script.Init_drop_item("Ethereum", drop_item_sprites[item_names.IndexOf("Ethereum")], Get_ethereum_small);
        item_script.Set_magnet_option(normal_magnet_distance, normal_magnet_speed);
        item_script.enabled = false;
        drop_item.SetActive(true);
        item_script.lightObject.SetActive(false);

        // Jumps to jump_pos with a jump power of 1, one bounce, over 0.3 seconds.
        Tween jump = drop_item.transform.DOJump(jump_pos, 1, 1, 0.3f).OnComplete(() =>
        {
            item_script.lightObject.SetActive(true);
            collider.enabled = true;
            item_script.enabled = true;
        });
    }

    /// <summary>
    /// Always drops an Elixir and skips Check_max_count, so it can exceed the Elixir cap.
    /// </summary>
    public void Drop_HP_portion(Vector3 dropPos)
    {
        GameObject drop_item = drop_item_pool.GetPooledGameObject();
        drop_item.transform.position = dropPos;
        Drop_item drop_item_script = drop_item.GetComponent<Drop_item>();
        drop_item_script.Init_drop_item("Elixir", drop_item_sprites[item_names.IndexOf("Elixir")], item_func_dictionary["Elixir"]);
        drop_item_script.Set_magnet_option(normal_magnet_distance, normal_magnet_speed);
        drop_item.SetActive(true);
    }

    #region Buff function
    public void Use_herricane_rune(GameObject player)
    {
        StartCoroutine(Call_exp_coroutine(player));
    }
    /// <summary>
    /// Pulls each dropped currency in list order and waits magnet_interval between pulls. With 0.02
    /// seconds and 50 currencies, the sweep takes about one second. Count is read again on every
    /// pass, so entries added during the sweep are also pulled.
    /// </summary>
    protected IEnumerator Call_exp_coroutine(GameObject player)
    {
        if (dropped_exp_currencies.Count > 0)
        {
            for (int i = 0; i < dropped_exp_currencies.Count; i++)
            {
                dropped_exp_currencies[i].Pulled(player.transform);
                yield return new WaitForSeconds(magnet_interval);
            }
        }
    }

    /// <summary>
    /// Adds gold_amount to the total. The Coin_text is found on first use and then cached for later
    /// updates.
    /// </summary>
    public void Get_ethereum(GameObject player)
    {
        start_coin += gold_amount;
        if (coin_text == null)
        {
            coin_text = FindObjectOfType<Coin_text>();
        }
        coin_text.Set_coin_text(start_coin);
    }

    public void Get_ethereum_small(GameObject player)
    {
        start_coin += gold_amount;
        if (coin_text == null)
        {
            coin_text = FindObjectOfType<Coin_text>();
        }
        coin_text.Set_coin_text(start_coin);
    }

    /// <summary>
    /// Searches for the "Core" tag on every call. handCore is reassigned whenever the tag is found,
    /// while defense_core_script is set only once. If no Core is found, the previously cached
    /// references are used.
    /// </summary>
    public void Get_gauntlet_battery(GameObject player)
    {
        var findCore = GameObject.FindGameObjectWithTag("Core");
        if (findCore != null)
        {
            handCore = findCore.GetComponent<TopDown_custom_health>();
            if (defense_core_script == null)
            {
                defense_core_script = findCore.GetComponent<Defense_core>();
            }
        }
        if (handCore != null)
        {
            handCore.Heal_health(gauntlet_recover_value);
        }
        if(defense_core_script != null)
        {
            defense_core_script.Shoot_explosion();
        }
    }

    /// <summary>
    /// Security levels 6–10 give 40 healing, levels above 10 give 50, and all other cases give 30.
    /// For example, level 7 heals 40. Without an Infinity_mode_data_manager instance, 30 is used.
    /// </summary>
    public void Drink_elixir(GameObject player)
    {
        TopDown_custom_health player_origin = player.GetComponent<TopDown_custom_health>();

        int shield_value = recovery_amount;
        if (Infinity_mode_data_manager.instance != null && Infinity_mode_data_manager.instance.current_security_level > 5)
        {
            if (Infinity_mode_data_manager.instance.current_security_level <= 10)
            {
                shield_value = recovery_amount_hard;
            }
            else
            {
                shield_value = recovery_amount_ultraHard;
            }
        }
        if (player_origin != null)
        {
            player_origin.Heal_health(shield_value);
        }
    }

    public void Atk_speed_bonus(GameObject player)
    {
        StartCoroutine(Atk_speed_bonus_coroutine(player));
    }
    /// <summary>
    /// The modifier object returned here is the handle used to remove exactly this buff after
    /// buff_duration.
    /// </summary>
    protected IEnumerator Atk_speed_bonus_coroutine(GameObject player)
    {
        var modifier = CombatFomulas.Add_atk_speed_bonus_up(atk_speed_bonus);
        yield return new WaitForSeconds(buff_duration);
        CombatFomulas.Remove_atk_speed_bonus_up(modifier);
    }

    public void Normal_atk_bonus(GameObject player)
    {
        StartCoroutine(Normal_atk_bonus_coroutine(player));
    }
    protected IEnumerator Normal_atk_bonus_coroutine(GameObject player)
    {
        // The bonus is treated as a percentage, so 10 becomes a 0.1 PercentAdd modifier, with this
        // manager as its source.
        var modifier = new StatModifier(normal_atk_bonus * 0.01f, StatModType.PercentAdd, this);
        TopDown_custom_myCharacter.character_status_base.physical_damage_bonus.AddModifier(modifier);
        yield return new WaitForSeconds(buff_duration);
        TopDown_custom_myCharacter.character_status_base.physical_damage_bonus.RemoveModifier(modifier);
    }

    public void Special_atk_bonus(GameObject player)
    {
        StartCoroutine(Special_atk_bonus_coroutine(player));
    }
    protected IEnumerator Special_atk_bonus_coroutine(GameObject player)
    {
        var modifier = new StatModifier(special_atk_bonus * 0.01f, StatModType.PercentAdd, this);

        TopDown_custom_myCharacter.character_status_base.elemental_damage_bonus.AddModifier(modifier);
        yield return new WaitForSeconds(buff_duration);
        TopDown_custom_myCharacter.character_status_base.elemental_damage_bonus.RemoveModifier(modifier);
    }

    public void Call_atk_bonus(GameObject player)
    {
        StartCoroutine(Call_atk_bonus_coroutine(player));
    }
    protected IEnumerator Call_atk_bonus_coroutine(GameObject player)
    {
        var modifier = new StatModifier(call_atk_bonus * 0.01f, StatModType.PercentAdd, this);
        TopDown_custom_myCharacter.character_status_base.call_damage_bonus.AddModifier(modifier);
        yield return new WaitForSeconds(buff_duration);
        TopDown_custom_myCharacter.character_status_base.call_damage_bonus.RemoveModifier(modifier);
    }

    public void Cool_down_bonus(GameObject player)
    {
        StartCoroutine(Cool_down_bonus_coroutine(player));
    }
    protected IEnumerator Cool_down_bonus_coroutine(GameObject player)
    {
        var modifier = new StatModifier(cool_down_bonus * 0.01f, StatModType.PercentAdd, this);
        TopDown_custom_myCharacter.character_status_base.coolDown_bonus.AddModifier(modifier);
        yield return new WaitForSeconds(buff_duration);
        TopDown_custom_myCharacter.character_status_base.coolDown_bonus.RemoveModifier(modifier);
    }

    /// <summary>
    /// Takes no player argument, unlike the other buffs.
    /// </summary>
    public void Movespeed_bonus()
    {
        StartCoroutine(Move_speed_bonus_coroutine());
    }
    protected IEnumerator Move_speed_bonus_coroutine()
    {
        var modifier = CombatFomulas.Add_moveSpeed_bonus_up(move_speed_bonus);
        // Stats are reapplied after both adding and removing the modifier, so the movement change
        // takes effect and then reverts.
        TopDown_custom_myCharacter.instance.ReApply_stats();
        yield return new WaitForSeconds(buff_duration);
        CombatFomulas.Remove_moveSpeed_bonus_up(modifier);
        TopDown_custom_myCharacter.instance.ReApply_stats();
    }
    #endregion

    /// <summary>
    /// Moves the object by a random direction scaled by a distance in respawn_offset_range, then
    /// reactivates it after respawn_time seconds.
    /// </summary>
    protected IEnumerator Respawn_coroutine(GameObject go)
    {
        go.transform.position = go.transform.position + ((Vector3)Random.insideUnitCircle * Random.Range(respawn_offset_range.x, respawn_offset_range.y));
        yield return new WaitForSeconds(respawn_time);
        go.SetActive(true);
    }

    /// <summary>
    /// Scans the scene for Drop_item components on every call and counts those matching the name.
    /// It returns true once that count reaches the cap; an uncapped name (-1) returns false.
    /// </summary>
    protected bool Check_max_count(string name)
    {
        Drop_item[] objs = FindObjectsOfType<Drop_item>();
        int count = 0;
        for (int i = 0; i < objs.Length; i++)
        {
            if (objs[i].Check_item_name(name))
                count++;
        }

        if (items_max_count[name] == -1)
        {
            return false;
        }
        if (count >= items_max_count[name])
            return true;
        return false;
    }

    /// <summary>
    /// Copies each key and its weight from target_picker into copy_picker. The loop bound is
    /// target_picker.Count, which must equal the number of keys.
    /// </summary>
    protected void Copy_picker(WeightedRandomPicker<string> copy_picker, WeightedRandomPicker<string> target_picker)
    {
        string[] keys = new string[target_picker.GetItemDictReadonly().Keys.Count];
        target_picker.GetItemDictReadonly().Keys.CopyTo(keys, 0);

        for (int i = 0; i < target_picker.Count; i++)
        {
            copy_picker.Add(keys[i], target_picker.GetItemDictReadonly()[keys[i]]);
        }
    }

}
