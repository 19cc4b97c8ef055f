/*
 * Holds the infinity-mode difficulty state for three maps, Parasol, Spark and Lormevan, and pushes
 * stat bonuses into CombatFomulas as levels go up. Each *_level_up method increments its own
 * counter and then picks which inspector value to add from the new count, so the number and order
 * of calls decide the total bonus. The boss, secret-boss, elite and new-monster methods only
 * switch public booleans on; the monster methods also count their calls. A saved random penalty
 * index, loaded through ES3, turns on one flag and selects one localized row from
 * C_Security_system_text_DT. Text_event draws that row and the saved security level again whenever
 * the language setting changes, and once at start after a game manager instance exists.
 */
using MoreMountains.Tools;
using TMPro;
using UnityEngine;

/// <summary>
/// A MonoBehaviour that also listens for Setting_event through the MoreMountains event system; only
/// Language events cause any work.
/// </summary>
public class Security_level_manager : MMMonoBehaviour, MMEventListener<Setting_event>
{
    /// <summary>
    /// Set in Awake to the instance that woke most recently, so with several instances the last one
    /// wins; nothing in this class clears it when that instance is destroyed.
    /// </summary>
    public static Security_level_manager Instance;

    [Header("Common Security system")]
    [MMInspectorGroup("공통 보안 시스템", true, 1)]
    public TextMeshProUGUI random_penalty_text;
    /// <summary>
    /// Label for the saved security level; if it is left unassigned, Awake tries to fill it from a
    /// scene object named Security_level, and Show_Current_security_level skips writing while it is
    /// still null.
    /// </summary>
    public TextMeshProUGUI current_security_level;

    /// <summary>
    /// The eleven flags below are set by the Set_*_randomPenalty methods from the saved penalty
    /// index, and the number at the end of each name is the index that turns it on; nothing in this
    /// class sets any of them back to false.
    /// </summary>
    public bool is_penalty_immune_elementalDamage_0;
    public bool is_penalty_immune_summonDamage_1;
    public bool is_penalty_immune_physicalDamage_2;
    public bool is_penalty_relicSlot_3;

    public bool is_buff_criticalAddon_4;
    public bool is_buff_boltAddon_5;
    public bool is_buff_virusAddon_6;
    public bool is_buff_iceAddon_7;
    public bool is_buff_droneAddon_8;
    public bool is_buff_bombAddon_9;

    public bool is_penalty_randomLowMaxHP_10;

    /// <summary>
    /// Value passed to CombatFomulas.Add_security_boss_bonusHealth on every Boss_health_bonus_up
    /// call, so each repeated call passes 20 again with the default.
    /// </summary>
    [Header("Boss Health system")]
    public int boss_health_up_percentage = 20;

    /// <summary>
    /// Counter for Parasol_interval_level_up, read-only in the inspector. Its value before the
    /// first call decides which branch that call takes, so a nonzero serialized value skips the
    /// early steps.
    /// </summary>
    [MMReadOnly]
    [Header("Parasol Security system")]
    [MMInspectorGroup("파라솔 보안 시스템", true, 15)]

    public int parasol_interval_level;
    /// <summary>
    /// The *_interval_up_* values feed Add_security_spawn_interval_bonus and their
    /// *_last_interval_* partners feed Add_security_last_spawn_interval_bonus. They are used in the
    /// order level_1, sub, level_2, level_3, level_4, and the infinityMode pair is used for every
    /// call after the fifth.
    /// </summary>
    public float parasol_interval_up_level_1_value;
    public float parasol_last_interval_up_level_1_value;
    public float parasol_interval_up_level_sub_value;
    public float parasol_interval_up_level_2_value;
    public float parasol_interval_up_level_3_value;
    public float parasol_interval_up_level_4_value;
    public float parasol_interval_infinityMode_value;

    public float parasol_last_interval_up_level_sub_value;
    public float parasol_last_interval_up_level_2_value;
    public float parasol_last_interval_up_level_3_value;
    public float parasol_last_interval_up_level_4_value;
    public float parasol_last_interval_infinityMode_value;

    [Header("Parasol Damage Up")]
    public int parasol_damage_level;
    public float parasol_damage_level_1_value;
    public float parasol_damage_level_2_value;
    public float parasol_damage_level_3_value;
    public float parasol_damage_infiniftyMode_value;

    [Header("Parasol Health Up")]
    public int parasol_health_level;
    public float parasol_healthUp_level_1_value;
    public float parasol_healthUp_level_2_value;
    public float parasol_healthUp_level_3_value;
    public float parasol_healthUp_infiniftyMode_value;

    [Header("Parasol MoveSpeed Up")]
    public int parasol_moveSpeedUp_level;
    public float parasol_moveSpeedUp_level_1_value;
    public float parasol_moveSpeedUp_level_2_value;

    [Header("Parasol New Monster Spawn")]
    public int parasol_newMonster_level;
    public bool is_parasolNewMonster_sheepSpawn;
    public bool is_boomBoomFrogSpawn;
    public bool is_beaber;

    [Header("Parasol Secret Boss Spawn")]
    public bool is_parasol_secretBoss_spawn;

    [Header("Parasol Elite Upgrade")]
    public bool is_eliteUpgrade;
    /// <summary>
    /// Whole-number amount passed on every Parasol_elite_health_up call, so each call adds it
    /// again.
    /// </summary>
    public int parasol_elite_health_bonus_value;

    [Header("Parasol Boss Upgrade")]
    public bool is_parasol_first_middleBoss_upgrade;
    public bool is_parasol_second_middleBoss_upgrade;
    public bool is_parasol_finalBoss_upgrade;

    /// <summary>
    /// The Spark block follows the Parasol layout. Spark_interval_level is the read-only counter
    /// for Spark_interval_level_up and follows the same five-steps-then-repeat schedule.
    /// </summary>
    [MMInspectorGroup("스파크 보안 시스템", true, 10)]
    [Header("Spark Security system")]
    [MMReadOnly]
    public int Spark_interval_level;
    public float Spark_interval_up_level_1_value;
    public float Spark_interval_up_level_sub_value;
    public float Spark_interval_up_level_2_value;
    public float Spark_interval_up_level_3_value;
    public float Spark_interval_up_level_4_value;
    public float Spark_interval_infinityMode_value;

    public float Spark_last_interval_up_level_1_value;
    public float Spark_last_interval_up_level_sub_value;
    public float Spark_last_interval_up_level_2_value;
    public float Spark_last_interval_up_level_3_value;
    public float Spark_last_interval_up_level_4_value;
    public float Spark_last_interval_infinityMode_value;

    [Header("Spark Damage Up")]
    public int Spark_damage_level;
    public float Spark_damage_level_1_value;
    public float Spark_damage_level_2_value;
    public float Spark_damage_level_3_value;
    public float Spark_damage_infiniftyMode_value;

    [Header("Spark Health Up")]
    public int Spark_health_level;
    public float Spark_healthUp_level_1_value;
    public float Spark_healthUp_level_2_value;
    public float Spark_healthUp_level_3_value;
    public float Spark_healthUp_infiniftyMode_value;
    /// <summary>
    /// Whole-number value, like the Parasol elite bonus, passed in full on every
    /// Spark_elite_health_up call.
    /// </summary>
    public int spark_elite_healthUp_value;

    [Header("Spark MoveSpeed Up")]
    public int Spark_moveSpeedUp_level;
    public float Spark_moveSpeedUp_level_1_value;
    public float Spark_moveSpeedUp_level_2_value;

    [Header("Spark New Monster Spawn")]
    public int Spark_newMonster_level;
    public bool is_Spark_oni_samurai;
    public bool is_spark_soldier;
    public bool is_spark_catapult;

    [Header("Spark Secret Boss Spawn")]
    public bool is_spark_secretBoss_spawn;

    [Header("Spark Elite Upgrade")]
    public bool is_spark_eliteUpgrade;

    [Header("Spark Boss Upgrade")]
    public bool is_spark_first_middleBoss_upgrade;
    public bool is_spark_second_middleBoss_upgrade;
    public bool is_spark_finalBoss_upgrade;

    /// <summary>
    /// The Lormevan block uses the same schedules as Parasol and Spark but has no new-monster
    /// fields and no elite-upgrade flag; its elite health value is a float.
    /// </summary>
    [MMInspectorGroup("올라프 보안 시스템", true, 15)]
    [Header("Lormevan Security system")]
    [MMReadOnly]
    public int Lormevan_interval_level;

    [Header("Lormevan interval")]
    public float Lormevan_interval_up_level_1_value;
    public float Lormevan_last_interval_up_level_1_value;
    public float Lormevan_interval_up_level_sub_value;
    public float Lormevan_last_interval_up_level_sub_value;
    public float Lormevan_interval_up_level_2_value;
    public float Lormevan_last_interval_up_level_2_value;
    public float Lormevan_interval_up_level_3_value;
    public float Lormevan_last_interval_up_level_3_value;
    public float Lormevan_interval_up_level_4_value;
    public float Lormevan_last_interval_up_level_4_value;
    public float Lormevan_interval_infinityMode_value;
    public float Lormevan_last_interval_infinityMode_value;

    [Header("Lormevan boss")]
    public bool is_Lormevan_first_middleBoss_upgrade;
    public bool is_Lormevan_second_middleBoss_upgrade;
    public bool is_Lormevan_finalBoss_upgrade;
    public bool is_Lormevan_secretBoss_spawn;

    [Header("Lormevan damage")]
    public float Lormevan_damage_level_1_value;


    [Header("Lormevan Damage Up")]
    public int Lormevan_damage_level;
    public float Lormevan_damage_level_2_value;
    public float Lormevan_damage_level_3_value;
    public float Lormevan_damage_infiniftyMode_value;

    [Header("Lormevan Health Up")]
    public int Lormevan_health_level;
    public float Lormevan_healthUp_level_1_value;
    public float Lormevan_healthUp_level_2_value;
    public float Lormevan_healthUp_level_3_value;
    public float Lormevan_healthUp_infiniftyMode_value;
    public float Lormevan_elite_bonus_helathUp_value;

    [Header("Lormevan MoveSpeed Up")]
    public int Lormevan_moveSpeedUp_level;
    public float Lormevan_moveSpeedUp_level_1_value;
    public float Lormevan_moveSpeedUp_level_2_value;

    /// <summary>
    /// Map name recorded by the most recent Set_*_randomPenalty call; Text_event passes it back to
    /// localize_random_penalty_text, which handles Parasol, Spark and Lormevan by index.
    /// </summary>
    public string current_map;
    /// <summary>
    /// Saved penalty index. It is overwritten only when the save key exists; otherwise it keeps its
    /// earlier value while the flag selection in the same call sees the fallback 100.
    /// </summary>
    public int current_penalty_index;






    /// <summary>
    /// Registers the singleton and, if the label was not wired in the inspector, looks it up by
    /// name. GameObject.Find returns only active objects, so an inactive Security_level object
    /// leaves the label null.
    /// </summary>
    private void Awake()
    {
        Security_level_manager.Instance = this;

        if (this.current_security_level == null)
        {
            GameObject gameObject = GameObject.Find("Security_level");

            if (gameObject != null)
            {
                this.current_security_level = gameObject.GetComponent<TextMeshProUGUI>();
            }
        }
    }

    /// <summary>
    /// Only Language setting changes trigger a refresh; all other setting types are ignored.
    /// </summary>
    public void OnMMEvent(Setting_event eventType)
    {
        if (eventType.EventType == Setting_type.Language)
        {
            this.Text_event();
        }
    }

    /// <summary>
    /// Subscribing here and unsubscribing in OnDisable keeps a disabled component from receiving
    /// setting events.
    /// </summary>
    private void OnEnable()
    {
        this.MMEventStartListening<Setting_event>();
    }

    /// <summary>
    /// Runs the first refresh in a coroutine because Show_Current_security_level does nothing until
    /// Infinity_mode_game_manager.instance exists.
    /// </summary>
    private void Start()
    {
        this.StartCoroutine(this.Text_event_co());
    }

    private void OnDisable()
    {
        this.MMEventStopListening<Setting_event>();
    }

    /// <summary>
    /// Has no counter, so every call passes boss_health_up_percentage to CombatFomulas again.
    /// </summary>
    public void Boss_health_bonus_up()
    {
        CombatFomulas.Add_security_boss_bonusHealth(this.boss_health_up_percentage);
    }

    

    /// <summary>
    /// Reads the saved Parasol penalty index, turns on the matching flag, shows the matching
    /// localized row and records Parasol as the current map. For example, a saved 4 sets
    /// is_buff_criticalAddon_4 and shows the fifth Parasol candidate row whose level field is 5.
    /// </summary>
    public void Set_parasol_randomPenalty()
    {
        // 100 is the fallback when no save key exists. It matches no branch below and, unless more
        // than 100 candidate rows exist, the lookup returns null, so no flag is set and the text
        // is set to null.
        int random_index = 100;
        if (ES3.KeyExists("Security_parasol_random_penalty_value"))
        {
            random_index = ES3.Load<int>("Security_parasol_random_penalty_value");
            this.current_penalty_index = random_index;
        }

        // A call turns on at most one flag, but flags from earlier calls stay on, so calls with
        // different indices add up.
        if (random_index == 0)
        {
            this.is_penalty_immune_elementalDamage_0 = true;
        }
        else if (random_index == 1)
        {
            this.is_penalty_immune_summonDamage_1 = true;
        }
        else if (random_index == 2)
        {
            this.is_penalty_immune_physicalDamage_2 = true;
        }
        else if (random_index == 3)
        {
            this.is_penalty_relicSlot_3 = true;
        }
        else if (random_index == 4)
        {
            this.is_buff_criticalAddon_4 = true;
        }
        else if (random_index == 5)
        {
            this.is_buff_boltAddon_5 = true;
        }
        else if (random_index == 6)
        {
            this.is_buff_virusAddon_6 = true;
        }
        else if (random_index == 7)
        {
            this.is_buff_iceAddon_7 = true;
        }
        else if (random_index == 8)
        {
            this.is_buff_droneAddon_8 = true;
        }
        else if (random_index == 9)
        {
            this.is_buff_bombAddon_9 = true;
        }
        else if (random_index == 10)
        {
            this.is_penalty_randomLowMaxHP_10 = true;
        }

        // The same index picks the flag above and a position in the candidate list, so both depend
        // on the table's row order matching the flag numbers.
        string localize_row_str = this.localize_random_penalty_text("Parasol", random_index);
        this.random_penalty_text.text = localize_row_str;

        this.current_map = "Parasol";
    }

    /// <summary>
    /// Same steps as Set_parasol_randomPenalty, using the Spark save key and map name.
    /// </summary>
    public void Set_spark_randomPenalty()
    {
        int random_index = 100;
        if (ES3.KeyExists("Security_spark_random_penalty_value"))
        {
            random_index = ES3.Load<int>("Security_spark_random_penalty_value");
            this.current_penalty_index = random_index;
        }

        if (random_index == 0)
        {
            this.is_penalty_immune_elementalDamage_0 = true;
        }
        else if (random_index == 1)
        {
            this.is_penalty_immune_summonDamage_1 = true;
        }
        else if (random_index == 2)
        {
            this.is_penalty_immune_physicalDamage_2 = true;
        }
        else if (random_index == 3)
        {
            this.is_penalty_relicSlot_3 = true;
        }
        else if (random_index == 4)
        {
            this.is_buff_criticalAddon_4 = true;
        }
        else if (random_index == 5)
        {
            this.is_buff_boltAddon_5 = true;
        }
        else if (random_index == 6)
        {
            this.is_buff_virusAddon_6 = true;
        }
        else if (random_index == 7)
        {
            this.is_buff_iceAddon_7 = true;
        }
        else if (random_index == 8)
        {
            this.is_buff_droneAddon_8 = true;
        }
        else if (random_index == 9)
        {
            this.is_buff_bombAddon_9 = true;
        }
        else if (random_index == 10)
        {
            this.is_penalty_randomLowMaxHP_10 = true;
        }

        string localize_row_str = this.localize_random_penalty_text("Spark", random_index);
        this.random_penalty_text.text = localize_row_str;

        this.current_map = "Spark";
    }

    /// <summary>
    /// Same steps with the Lormevan key and name, except the chain stops at 9: a saved 10 sets no
    /// flag but still shows the row at position 10 if one exists.
    /// </summary>
    public void Set_lormevan_randomPenalty()
    {
        int random_index = 100;
        if (ES3.KeyExists("Security_lormevan_random_penalty_value"))
        {
            random_index = ES3.Load<int>("Security_lormevan_random_penalty_value");
            this.current_penalty_index = random_index;
        }

        if (random_index == 0)
        {
            this.is_penalty_immune_elementalDamage_0 = true;
        }
        else if (random_index == 1)
        {
            this.is_penalty_immune_summonDamage_1 = true;
        }
        else if (random_index == 2)
        {
            this.is_penalty_immune_physicalDamage_2 = true;
        }
        else if (random_index == 3)
        {
            this.is_penalty_relicSlot_3 = true;
        }
        else if (random_index == 4)
        {
            this.is_buff_criticalAddon_4 = true;
        }
        else if (random_index == 5)
        {
            this.is_buff_boltAddon_5 = true;
        }
        else if (random_index == 6)
        {
            this.is_buff_virusAddon_6 = true;
        }
        else if (random_index == 7)
        {
            this.is_buff_iceAddon_7 = true;
        }
        else if (random_index == 8)
        {
            this.is_buff_droneAddon_8 = true;
        }
        else if (random_index == 9)
        {
            this.is_buff_bombAddon_9 = true;
        }

        string localize_row_str = this.localize_random_penalty_text("Lormevan", random_index);
        this.random_penalty_text.text = localize_row_str;

        this.current_map = "Lormevan";
    }

    /// <summary>
    /// Returns the localized row for a map and index, or null when no row is found. For Parasol,
    /// Spark and Lormevan the index picks from the rows with that map and level field 5; for any
    /// other name the index is ignored and the entity FindEntity returns for that map and level 5
    /// is used.
    /// </summary>
    protected string localize_random_penalty_text(string selected_map, int random_index)
    {
        C_Security_system_text_DT entity = null;

        if (selected_map.Equals("Parasol"))
        {
            var infos = this.Find_security_penalty_candidates("Parasol", 5);
            // The bounds check turns a negative or too-large index, such as the fallback 100, into
            // null instead of an exception.
            entity = random_index >= 0 && random_index < infos.Count ? infos[random_index] : null;
        }
        else if (selected_map.Equals("Spark"))
        {
            var infos = this.Find_security_penalty_candidates("Spark", 5);
            entity = random_index >= 0 && random_index < infos.Count ? infos[random_index] : null;
        }
        else if (selected_map.Equals("Lormevan"))
        {
            var infos = this.Find_security_penalty_candidates("Lormevan", 5);
            entity = random_index >= 0 && random_index < infos.Count ? infos[random_index] : null;
        }
        else
        {
            entity = C_Security_system_text_DT.FindEntity(delegate (C_Security_system_text_DT text) {
                return text.F_e_map.ToString().Equals(selected_map) && text.F_i_level == 5;
            });
        }

        if (entity == null)
        {
            return null;
        }

        // The column is chosen from the current language setting, so the same entity gives
        // different text after a language change.
        string langId = Infinity_mode_data_manager.Get_langage_id(Settings_static_data.lang);
        string localize_row_str = entity.Get<string>(langId); ;
        return localize_row_str;
    }

    /// <summary>
    /// Collects every text row whose map enum, as a string, equals selected_map and whose level
    /// field equals idx; the list keeps whatever order FindEntities returns.
    /// </summary>
    private System.Collections.Generic.List<C_Security_system_text_DT> Find_security_penalty_candidates(string selected_map, int idx)
    {
        System.Collections.Generic.List<C_Security_system_text_DT> security_penalty_texts = C_Security_system_text_DT.FindEntities(delegate (C_Security_system_text_DT text)
        {
            return text.F_e_map.ToString().Equals(selected_map) && text.F_i_level == idx;
        });
        return security_penalty_texts;
    }


    #region Parasol level & interval
    /// <summary>
    /// Advances the Parasol interval counter and adds the pair of spawn interval bonuses chosen by
    /// the new level. For example, the third call reaches level 3 and adds
    /// parasol_interval_up_level_2_value with its last-interval partner. Every call after the fifth
    /// adds the infinityMode pair again, so there is no cap.
    /// </summary>
    public void Parasol_interval_level_up()
    {
        this.parasol_interval_level += 1;

        if (this.parasol_interval_level == 1)
        {
            CombatFomulas.Add_security_spawn_interval_bonus(this.parasol_interval_up_level_1_value);
            CombatFomulas.Add_security_last_spawn_interval_bonus(this.parasol_last_interval_up_level_1_value);
        }
        else if (this.parasol_interval_level == 2)
        {
            CombatFomulas.Add_security_spawn_interval_bonus(this.parasol_interval_up_level_sub_value);
            CombatFomulas.Add_security_last_spawn_interval_bonus(this.parasol_last_interval_up_level_sub_value);
        }
        else if (this.parasol_interval_level == 3)
        {
            CombatFomulas.Add_security_spawn_interval_bonus(this.parasol_interval_up_level_2_value);
            CombatFomulas.Add_security_last_spawn_interval_bonus(this.parasol_last_interval_up_level_2_value);
        }
        else if (this.parasol_interval_level == 4)
        {
            CombatFomulas.Add_security_spawn_interval_bonus(this.parasol_interval_up_level_3_value);
            CombatFomulas.Add_security_last_spawn_interval_bonus(this.parasol_last_interval_up_level_3_value);
        }
        else if (this.parasol_interval_level == 5)
        {
            CombatFomulas.Add_security_spawn_interval_bonus(this.parasol_interval_up_level_4_value);
            CombatFomulas.Add_security_last_spawn_interval_bonus(this.parasol_last_interval_up_level_4_value);
        }
        else
        {
            CombatFomulas.Add_security_spawn_interval_bonus(this.parasol_interval_infinityMode_value);
            CombatFomulas.Add_security_last_spawn_interval_bonus(this.parasol_last_interval_infinityMode_value);
        }
    }

    /// <summary>
    /// Same schedule as Parasol_interval_level_up, over the Spark counter and values.
    /// </summary>
    public void Spark_interval_level_up()
    {
        this.Spark_interval_level += 1;

        if (this.Spark_interval_level == 1)
        {
            CombatFomulas.Add_security_spawn_interval_bonus(this.Spark_interval_up_level_1_value);
            CombatFomulas.Add_security_last_spawn_interval_bonus(this.Spark_last_interval_up_level_1_value);
        }
        else if (this.Spark_interval_level == 2)
        {
            CombatFomulas.Add_security_spawn_interval_bonus(this.Spark_interval_up_level_sub_value);
            CombatFomulas.Add_security_last_spawn_interval_bonus(this.Spark_last_interval_up_level_sub_value);
        }
        else if (this.Spark_interval_level == 3)
        {
            CombatFomulas.Add_security_spawn_interval_bonus(this.Spark_interval_up_level_2_value);
            CombatFomulas.Add_security_last_spawn_interval_bonus(this.Spark_last_interval_up_level_2_value);
        }
        else if (this.Spark_interval_level == 4)
        {
            CombatFomulas.Add_security_spawn_interval_bonus(this.Spark_interval_up_level_3_value);
            CombatFomulas.Add_security_last_spawn_interval_bonus(this.Spark_last_interval_up_level_3_value);
        }
        else if (this.Spark_interval_level == 5)
        {
            CombatFomulas.Add_security_spawn_interval_bonus(this.Spark_interval_up_level_4_value);
            CombatFomulas.Add_security_last_spawn_interval_bonus(this.Spark_last_interval_up_level_4_value);
        }
        else
        {
            CombatFomulas.Add_security_spawn_interval_bonus(this.Spark_interval_infinityMode_value);
            CombatFomulas.Add_security_last_spawn_interval_bonus(this.Spark_last_interval_infinityMode_value);
        }
    }

    /// <summary>
    /// Same schedule as Parasol_interval_level_up, over the Lormevan counter and values.
    /// </summary>
    public void Lormevan_interval_level_up()
    {
        this.Lormevan_interval_level += 1;

        if (this.Lormevan_interval_level == 1)
        {
            CombatFomulas.Add_security_spawn_interval_bonus(this.Lormevan_interval_up_level_1_value);
            CombatFomulas.Add_security_last_spawn_interval_bonus(this.Lormevan_last_interval_up_level_1_value);
        }
        else if (this.Lormevan_interval_level == 2)
        {
            CombatFomulas.Add_security_spawn_interval_bonus(this.Lormevan_interval_up_level_sub_value);
            CombatFomulas.Add_security_last_spawn_interval_bonus(this.Lormevan_last_interval_up_level_sub_value);
        }
        else if (this.Lormevan_interval_level == 3)
        {
            CombatFomulas.Add_security_spawn_interval_bonus(this.Lormevan_interval_up_level_2_value);
            CombatFomulas.Add_security_last_spawn_interval_bonus(this.Lormevan_last_interval_up_level_2_value);
        }
        else if (this.Lormevan_interval_level == 4)
        {
            CombatFomulas.Add_security_spawn_interval_bonus(this.Lormevan_interval_up_level_3_value);
            CombatFomulas.Add_security_last_spawn_interval_bonus(this.Lormevan_last_interval_up_level_3_value);
        }
        else if (this.Lormevan_interval_level == 5)
        {
            CombatFomulas.Add_security_spawn_interval_bonus(this.Lormevan_interval_up_level_4_value);
            CombatFomulas.Add_security_last_spawn_interval_bonus(this.Lormevan_last_interval_up_level_4_value);
        }
        else
        {
            CombatFomulas.Add_security_spawn_interval_bonus(this.Lormevan_interval_infinityMode_value);
            CombatFomulas.Add_security_last_spawn_interval_bonus(this.Lormevan_last_interval_infinityMode_value);
        }
    }

    /// <summary>
    /// Filled by Set_exp_table with the current wave's experience values, in table order.
    /// </summary>
    public System.Collections.Generic.List<float> modified_exps = new System.Collections.Generic.List<float>();

    /// <summary>
    /// Rebuilds modified_exps from the C_EXP_DT row keyed by waveName, copying each value
    /// unchanged; clearing first keeps values from an earlier wave from piling up.
    /// </summary>
    public void Set_exp_table(string waveName)
    {
        this.modified_exps.Clear();

        C_EXP_DT entity = C_EXP_DT.GetEntity(waveName);

        for (int i = 0; i < entity.F_f_exp_list.Count; i++)
        {
            float level;

            level = entity.F_f_exp_list[i];

            this.modified_exps.Add(level);
        }
    }
    #endregion








    #region Parasol upgrade system

    #region 체력 강화
    /// <summary>
    /// Adds the value for the new level to boss, elite and normal enemy health together. The first
    /// three calls each add once; from the fourth call on, the counter still rises but nothing is
    /// added.
    /// </summary>
    public void Parasol_health_level_up()
    {
        this.parasol_health_level += 1;

        if (parasol_health_level == 1)
        {
            CombatFomulas.Add_security_boss_bonusHealth(parasol_healthUp_level_1_value);
            CombatFomulas.Add_security_elite_enemy_bonusHealth(parasol_healthUp_level_1_value);
            CombatFomulas.Add_security_normal_enemy_bonusHealth(parasol_healthUp_level_1_value);
        }
        else if (parasol_health_level == 2)
        {
            CombatFomulas.Add_security_boss_bonusHealth(parasol_healthUp_level_2_value);
            CombatFomulas.Add_security_elite_enemy_bonusHealth(parasol_healthUp_level_2_value);
            CombatFomulas.Add_security_normal_enemy_bonusHealth(parasol_healthUp_level_2_value);
        }
        else if (parasol_health_level == 3)
        {
            CombatFomulas.Add_security_boss_bonusHealth(parasol_healthUp_level_3_value);
            CombatFomulas.Add_security_elite_enemy_bonusHealth(parasol_healthUp_level_3_value);
            CombatFomulas.Add_security_normal_enemy_bonusHealth(parasol_healthUp_level_3_value);
        }
    }

    /// <summary>
    /// Same as Parasol_health_level_up, with the Spark counter and values.
    /// </summary>
    public void Spark_health_level_up()
    {
        this.Spark_health_level += 1;

        if (Spark_health_level == 1)
        {
            CombatFomulas.Add_security_boss_bonusHealth(Spark_healthUp_level_1_value);
            CombatFomulas.Add_security_elite_enemy_bonusHealth(Spark_healthUp_level_1_value);
            CombatFomulas.Add_security_normal_enemy_bonusHealth(Spark_healthUp_level_1_value);
        }
        else if (Spark_health_level == 2)
        {
            CombatFomulas.Add_security_boss_bonusHealth(Spark_healthUp_level_2_value);
            CombatFomulas.Add_security_elite_enemy_bonusHealth(Spark_healthUp_level_2_value);
            CombatFomulas.Add_security_normal_enemy_bonusHealth(Spark_healthUp_level_2_value);
        }
        else if (Spark_health_level == 3)
        {
            CombatFomulas.Add_security_boss_bonusHealth(Spark_healthUp_level_3_value);
            CombatFomulas.Add_security_elite_enemy_bonusHealth(Spark_healthUp_level_3_value);
            CombatFomulas.Add_security_normal_enemy_bonusHealth(Spark_healthUp_level_3_value);
        }
    }

    /// <summary>
    /// Same as Parasol_health_level_up, with the Lormevan counter and values.
    /// </summary>
    public void Lormevan_health_level_up()
    {
        this.Lormevan_health_level += 1;

        if (Lormevan_health_level == 1)
        {
            CombatFomulas.Add_security_boss_bonusHealth(Lormevan_healthUp_level_1_value);
            CombatFomulas.Add_security_elite_enemy_bonusHealth(Lormevan_healthUp_level_1_value);
            CombatFomulas.Add_security_normal_enemy_bonusHealth(Lormevan_healthUp_level_1_value);
        }
        else if (Lormevan_health_level == 2)
        {
            CombatFomulas.Add_security_boss_bonusHealth(Lormevan_healthUp_level_2_value);
            CombatFomulas.Add_security_elite_enemy_bonusHealth(Lormevan_healthUp_level_2_value);
            CombatFomulas.Add_security_normal_enemy_bonusHealth(Lormevan_healthUp_level_2_value);
        }
        else if (Lormevan_health_level == 3)
        {
            CombatFomulas.Add_security_boss_bonusHealth(Lormevan_healthUp_level_3_value);
            CombatFomulas.Add_security_elite_enemy_bonusHealth(Lormevan_healthUp_level_3_value);
            CombatFomulas.Add_security_normal_enemy_bonusHealth(Lormevan_healthUp_level_3_value);
        }
    }

    /// <summary>
    /// Adds the fixed elite bonus on every call with no counter, so two calls add it twice.
    /// </summary>
    public void Parasol_elite_health_up()
    {
        CombatFomulas.Add_security_elite_enemy_bonusHealth(this.parasol_elite_health_bonus_value);
    }

    public void Spark_elite_health_up()
    {
        CombatFomulas.Add_security_elite_enemy_bonusHealth(this.spark_elite_healthUp_value);
    }

    public void Lormevan_elite_health_up()
    {
        CombatFomulas.Add_security_elite_enemy_bonusHealth(this.Lormevan_elite_bonus_helathUp_value);
    }
    #endregion

    #region 공격력 강화
    /// <summary>
    /// Adds the value for the new level to normal, elite and boss damage, and only the first three
    /// calls add anything. For example, the second call sets the counter to 2 and passes
    /// parasol_damage_level_2_value to all three.
    /// </summary>
    public void Parasol_damage_level_up()
    {
        this.parasol_damage_level += 1;

        if (parasol_damage_level == 1)
        {
            CombatFomulas.Add_security_normal_damage(this.parasol_damage_level_1_value);
            CombatFomulas.Add_security_elite_damage(this.parasol_damage_level_1_value);
            CombatFomulas.Add_security_boss_damage(this.parasol_damage_level_1_value);
        }
        else if (parasol_damage_level == 2)
        {
            CombatFomulas.Add_security_normal_damage(this.parasol_damage_level_2_value);
            CombatFomulas.Add_security_elite_damage(this.parasol_damage_level_2_value);
            CombatFomulas.Add_security_boss_damage(this.parasol_damage_level_2_value);
        }
        else if (parasol_damage_level == 3)
        {
            CombatFomulas.Add_security_normal_damage(this.parasol_damage_level_3_value);
            CombatFomulas.Add_security_elite_damage(this.parasol_damage_level_3_value);
            CombatFomulas.Add_security_boss_damage(this.parasol_damage_level_3_value);
        }
    }

    /// <summary>
    /// Same as Parasol_damage_level_up, with the Spark counter and values.
    /// </summary>
    public void Spark_damage_level_up()
    {
        this.Spark_damage_level += 1;

        if (Spark_damage_level == 1)
        {
            CombatFomulas.Add_security_normal_damage(this.Spark_damage_level_1_value);
            CombatFomulas.Add_security_elite_damage(this.Spark_damage_level_1_value);
            CombatFomulas.Add_security_boss_damage(this.Spark_damage_level_1_value);
        }
        else if (Spark_damage_level == 2)
        {
            CombatFomulas.Add_security_normal_damage(this.Spark_damage_level_2_value);
            CombatFomulas.Add_security_elite_damage(this.Spark_damage_level_2_value);
            CombatFomulas.Add_security_boss_damage(this.Spark_damage_level_2_value);
        }
        else if (Spark_damage_level == 3)
        {
            CombatFomulas.Add_security_normal_damage(this.Spark_damage_level_3_value);
            CombatFomulas.Add_security_elite_damage(this.Spark_damage_level_3_value);
            CombatFomulas.Add_security_boss_damage(this.Spark_damage_level_3_value);
        }
    }

    /// <summary>
    /// Same as Parasol_damage_level_up, with the Lormevan counter and values; level 1 reads the
    /// value under the separate damage header.
    /// </summary>
    public void Lormevan_damage_level_up()
    {
        this.Lormevan_damage_level += 1;

        if (Lormevan_damage_level == 1)
        {
            CombatFomulas.Add_security_normal_damage(this.Lormevan_damage_level_1_value);
            CombatFomulas.Add_security_elite_damage(this.Lormevan_damage_level_1_value);
            CombatFomulas.Add_security_boss_damage(this.Lormevan_damage_level_1_value);
        }
        else if (Lormevan_damage_level == 2)
        {
            CombatFomulas.Add_security_normal_damage(this.Lormevan_damage_level_2_value);
            CombatFomulas.Add_security_elite_damage(this.Lormevan_damage_level_2_value);
            CombatFomulas.Add_security_boss_damage(this.Lormevan_damage_level_2_value);
        }
        else if (Lormevan_damage_level == 3)
        {
            CombatFomulas.Add_security_normal_damage(this.Lormevan_damage_level_3_value);
            CombatFomulas.Add_security_elite_damage(this.Lormevan_damage_level_3_value);
            CombatFomulas.Add_security_boss_damage(this.Lormevan_damage_level_3_value);
        }
    }
    #endregion

    #region 이동 속도 강화
    /// <summary>
    /// Only the first two calls add speed to normal, elite and boss enemies; later calls only raise
    /// the counter.
    /// </summary>
    public void Parasol_moveSpeed_level_up()
    {
        this.parasol_moveSpeedUp_level += 1;

        if (parasol_moveSpeedUp_level == 1)
        {
            CombatFomulas.Add_security_normal_moveSpeed(parasol_moveSpeedUp_level_1_value);
            CombatFomulas.Add_security_elite_moveSpeed(parasol_moveSpeedUp_level_1_value);
            CombatFomulas.Add_security_boss_moveSpeed(parasol_moveSpeedUp_level_1_value);
        }
        else if (parasol_moveSpeedUp_level == 2)
        {
            CombatFomulas.Add_security_normal_moveSpeed(parasol_moveSpeedUp_level_2_value);
            CombatFomulas.Add_security_elite_moveSpeed(parasol_moveSpeedUp_level_2_value);
            CombatFomulas.Add_security_boss_moveSpeed(parasol_moveSpeedUp_level_2_value);
        }
    }

    /// <summary>
    /// Same two-step schedule as Parasol_moveSpeed_level_up, for Spark.
    /// </summary>
    public void Spark_moveSpeed_level_up()
    {
        this.Spark_moveSpeedUp_level += 1;

        if (Spark_moveSpeedUp_level == 1)
        {
            CombatFomulas.Add_security_normal_moveSpeed(Spark_moveSpeedUp_level_1_value);
            CombatFomulas.Add_security_elite_moveSpeed(Spark_moveSpeedUp_level_1_value);
            CombatFomulas.Add_security_boss_moveSpeed(Spark_moveSpeedUp_level_1_value);
        }
        else if (Spark_moveSpeedUp_level == 2)
        {
            CombatFomulas.Add_security_normal_moveSpeed(Spark_moveSpeedUp_level_2_value);
            CombatFomulas.Add_security_elite_moveSpeed(Spark_moveSpeedUp_level_2_value);
            CombatFomulas.Add_security_boss_moveSpeed(Spark_moveSpeedUp_level_2_value);
        }
    }

    /// <summary>
    /// Same two-step schedule as Parasol_moveSpeed_level_up, for Lormevan.
    /// </summary>
    public void Lormevan_moveSpeed_level_up()
    {
        this.Lormevan_moveSpeedUp_level += 1;

        if (Lormevan_moveSpeedUp_level == 1)
        {
            CombatFomulas.Add_security_normal_moveSpeed(Lormevan_moveSpeedUp_level_1_value);
            CombatFomulas.Add_security_elite_moveSpeed(Lormevan_moveSpeedUp_level_1_value);
            CombatFomulas.Add_security_boss_moveSpeed(Lormevan_moveSpeedUp_level_1_value);
        }
        else if (Lormevan_moveSpeedUp_level == 2)
        {
            CombatFomulas.Add_security_normal_moveSpeed(Lormevan_moveSpeedUp_level_2_value);
            CombatFomulas.Add_security_elite_moveSpeed(Lormevan_moveSpeedUp_level_2_value);
            CombatFomulas.Add_security_boss_moveSpeed(Lormevan_moveSpeedUp_level_2_value);
        }
    }
    #endregion

    #region 보스 추가
    /// <summary>
    /// Only switches the flag on; a repeat call has no further effect.
    /// </summary>
    public void Parasol_first_middleBoss_addPartterns()
    {
        this.is_parasol_first_middleBoss_upgrade = true;
    }

    public void Spark_first_middleBoss_addPatterns()
    {
        this.is_spark_first_middleBoss_upgrade = true;
    }

    public void Lormevan_first_middleBoss_addPatterns()
    {
        this.is_Lormevan_first_middleBoss_upgrade = true;
    }

    public void Parasol_second_middleBoss_addPartterns()
    {
        this.is_parasol_second_middleBoss_upgrade = true;
    }

    public void Spark_second_middleBoss_addPatterns()
    {
        this.is_spark_second_middleBoss_upgrade = true;
    }

    public void Lormevan_second_middleBoss_addPatterns()
    {
        this.is_Lormevan_second_middleBoss_upgrade = true;
    }

    public void Parasol_finalBoss_AddPartterns()
    {
        this.is_parasol_finalBoss_upgrade = true;
    }

    public void Spark_finalBoss_AddPartterns()
    {
        this.is_spark_finalBoss_upgrade = true;
    }

    public void Lormevan_finalBoss_AddPartterns()
    {
        this.is_Lormevan_finalBoss_upgrade = true;
    }

    /// <summary>
    /// Waits the given number of seconds of scaled game time and then invokes action; a null action
    /// throws when the wait ends.
    /// </summary>
    protected System.Collections.IEnumerator Boss_add_pattern_co(float time, System.Action action)
    {
        yield return new WaitForSeconds(time);
        action.Invoke();
    }

    #endregion

    #region 양 생성, 똥개구리 생성
    /// <summary>
    /// Counts one more Parasol monster type and turns on sheep spawning; a repeat call raises the
    /// count again while the flag stays on.
    /// </summary>
    public void Parasol_add_sheep()
    {
        this.parasol_newMonster_level += 1;
        this.is_parasolNewMonster_sheepSpawn = true;
    }

    /// <summary>
    /// Same pattern as Parasol_add_sheep, for the is_beaber flag.
    /// </summary>
    public void Parasol_add_beaver()
    {
        this.parasol_newMonster_level += 1;
        this.is_beaber = true;
    }

    public void Parasol_add_boomBoomFrog()
    {
        this.parasol_newMonster_level += 1;
        this.is_boomBoomFrogSpawn = true;
    }

    /// <summary>
    /// Counts one more Spark monster type and turns on is_Spark_oni_samurai.
    /// </summary>
    public void Spark_add_mechOni()
    {
        this.Spark_newMonster_level += 1;
        this.is_Spark_oni_samurai = true;
    }

    public void Spark_add_soldier()
    {
        this.Spark_newMonster_level += 1;
        this.is_spark_soldier = true;
    }

    public void Spark_add_catapult()
    {
        this.Spark_newMonster_level += 1;
        this.is_spark_catapult = true;
    }
    #endregion
    #endregion

    #region 엘리트 강화
    /// <summary>
    /// Only switches the Parasol elite upgrade flag on.
    /// </summary>
    public void Parasol_elite_upgrade()
    {
        this.is_eliteUpgrade = true;
    }

    #endregion

    #region 비밀보스 소환
    /// <summary>
    /// Only switches the flag on; nothing in this class turns the secret-boss flags off.
    /// </summary>
    public void Parasol_secretBoss_spawn()
    {
        this.is_parasol_secretBoss_spawn = true;
    }

    public void Spark_secretBoss_spawn()
    {
        this.is_spark_secretBoss_spawn = true;
    }

    public void Lormevan_secretBoss_spawn()
    {
        this.is_Lormevan_secretBoss_spawn = true;
    }

    #endregion

    /// <summary>
    /// Checks once per frame until the game manager instance exists, then runs the first text
    /// refresh. If the instance never appears, the coroutine keeps waiting until the GameObject is
    /// deactivated or destroyed.
    /// </summary>
    private System.Collections.IEnumerator Text_event_co()
    {
        while (Infinity_mode_game_manager.instance == null)
        {
            yield return null;
        }

        this.Text_event();
    }

    /// <summary>
    /// Redraws both labels from current_map and current_penalty_index, so it shows whatever the
    /// most recent Set_*_randomPenalty call stored.
    /// </summary>
    public void Text_event()
    {
        string localize_row_str = this.localize_random_penalty_text(this.current_map, this.current_penalty_index);
        this.random_penalty_text.text = localize_row_str;

        this.Show_Current_security_level();
    }


    /// <summary>
    /// Writes the localized label, then " : ", then the saved level for the saved selected map. For
    /// example, if the saved map is Parasol with level 3, it reads the key Parasol_security_level
    /// and the text ends in " : 3".
    /// </summary>
    public void Show_Current_security_level()
    {
        // Unity's bool conversion also treats a destroyed manager as absent, so nothing is written
        // in that case.
        if (Infinity_mode_game_manager.instance)
        {
            string current_map = ES3.Load<string>("Selected_map");
            // This local int has the same name as the label field, which is why the label is
            // reached through this below.
            int current_security_level = ES3.Load<int>(current_map + "_" + "security_level");

            C_System_text_DT text = C_System_text_DT.GetEntity("clear_security_level");
            string langId = Infinity_mode_data_manager.Get_langage_id(Settings_static_data.lang);
            string localize_str = text.Get<string>(langId); ;
            
            if (this.current_security_level != null)
            {
                this.current_security_level.text = localize_str + " : " + current_security_level.ToString();
            }
        }
    }

    
}
