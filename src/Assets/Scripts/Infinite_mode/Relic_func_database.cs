/*
 * Maps relic codes to handlers that take the player object; the second group of codes is
 * registered only when the addon manager reports the Standard_6 game version. Most handlers first
 * call Set_relic_data, which saves ownership and a pick counter with ES3 and reports the count to
 * analytics. They then change a stat through CombatFomulas or the character singleton. Some
 * handlers subscribe to character delegates, so their effect keeps firing on later events, with
 * counters kept in fields of this instance.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using MoreMountains.Tools;
using Dorsatra.Roguelike.TopDown_Custom;
using Dorsatra.Roguelike; 

public class Relic_func_database
{
  
    
    #region 유물 1번 관련 변수 
    #endregion

    #region 유물 7번 관련 변수 
    /// <summary>
    /// Counts skill starts for the handler that Get_skillGemRelic subscribes; it goes back to 0 on
    /// the 100th start.
    /// </summary>
    public int skill_use_count;
    #endregion

    #region 유물 18번 관련 변수
    /// <summary>
    /// Drain events since the last damage step of relic 18; it resets when it reaches
    /// dracula_drain_max_stack.
    /// </summary>
    public int dracula_drain_hp_stack;
    /// <summary>
    /// Buff icon created by Drain_dracula and refreshed on every drain event.
    /// </summary>
    private BuffObject dracula_drain_buff;
    #endregion
    
    

    

    //유물 기능 함수들
    public Dictionary<string, System.Action<GameObject>> relic_functions = new Dictionary<string, System.Action<GameObject>>();
    /// <summary>
    /// Keyed the same way as relic_functions, but the constructor leaves it empty.
    /// </summary>
    public Dictionary<string, System.Action<GameObject>> relic_removes = new Dictionary<string, System.Action<GameObject>>();

    #region 유물 삭제 변수들 
    /// <summary>
    /// Candidate pool that Random_two_relics fills and then draws from.
    /// </summary>
    private List<string>  relics = new List<string>();
  
    #endregion
    #region 1번 유물 변수들 
    /// <summary>
    /// Attack-speed amount added per special-attack hit while Steam_pack is active.
    /// </summary>
    private float special_relic_1_speed_up_value = 1;
    #endregion
    /// <summary>
    /// Keeps each attack-speed modifier that Steam_pack adds, so a reload can remove exactly those
    /// modifiers.
    /// </summary>
    private List<Kryz.CharacterStats.StatModifier> special_relic_1_speed_modifier_list = new List<Kryz.CharacterStats.StatModifier>();
    public int steam_pack_normal_penalty = 60; // 1번유물 - 기본공격력 감소되는 퍼센트
   
    

    /// <summary>
    /// Number of drain events needed for one damage step.
    /// </summary>
    public int dracula_drain_max_stack =50;
    /// <summary>
    /// Completed damage steps, shown on the buff as a third value.
    /// </summary>
    private int dracula_drain_get_value;
    /// <summary>
    /// Percent added to total damage for each completed step.
    /// </summary>
    public int dracula_increase_damage_percentage = 3;

    #region 유물 21번 변수
    #endregion

    /// <summary>
    /// Dictionary.Add throws on a duplicate key, so each code may be registered only once.
    /// Addon_manager.instance must already exist when this runs.
    /// </summary>
    public Relic_func_database()
    {
        //씬1 유물 모음 
        relic_functions.Add("Super_sian", Super_sian); 
        relic_functions.Add("Praise_sun", Praise_sun); 
        relic_functions.Add("Steam_pack", Steam_pack); 
        relic_functions.Add("Infinite_bandana", Infinite_bandana); 
        relic_functions.Add("Doctor_eye", Doctor_eye); 
        relic_functions.Add("Dia_pick",Dia_pick); 
        relic_functions.Add("Green_hat_heart", Green_hat_heart); 

        
        relic_functions.Add("Relic_7", Summon_damage_up); //소환 공격력 증가
        relic_functions.Add("Relic_8", Relic_projectileAmountsBonus); //추가 투사체 
        relic_functions.Add("Relic_9", Relic_callAmountsBonus); //추가 소환 투사체
        relic_functions.Add("Relic_10", Relic_BeingTitan); //공격 범위 확장 
        relic_functions.Add("Relic_11", Compression); //탄창 수 감소
        relic_functions.Add("Relic_12", Speed_loader); //장전 속도 증가 
        if (Addon_manager.instance.gameVersion == Addon_manager.AddonNum.Standard_6)
        {
            //씬2 유물 모음 
            relic_functions.Add("Relic_13", Elemental_dot_damage_up); //원소 지속 피해 증가
            relic_functions.Add("Relic_14", Elemental_instant_damage_up); //원소 즉시 피해 증가 
            relic_functions.Add("Relic_15", Relic_Drop_weapon_uprade); //유물 사용시 랜덤 무기 강화 아이템 드랍
            relic_functions.Add("Relic_16", All_damage_up); //모든 피해 증가 
            relic_functions.Add("Relic_17", Sonic_dash); //대시 추가  
            relic_functions.Add("Relic_18", Drain_dracula); //최대 체력 감소 대신 피해 증가 
            relic_functions.Add("Relic_19", Random_two_relics); // 유물  선택 불가 대신 2개 획득 
            relic_functions.Add("Relic_20", HighSpeed_projectile); //미사일 속도 증가 
            relic_functions.Add("Relic_21", Gem_eater); // 스킬 사용시 체력, 에너지 획득 
            relic_functions.Add("Relic_22", Extra_life); // 목숨 추가 
            relic_functions.Add("Relic_23", Tank_dash); //대시 이벤트 횟수 증가 
            relic_functions.Add("Relic_24", BasicSpellUpgrade); //로키의 마법 강화 
            relic_functions.Add("Relic_25", ShootPunchMissile); // 펀치슈타인 발사체 발사 
        }

    }

    /// <summary>
    /// The ES3 load defaults to 0 when no count is saved yet. A stored 2 becomes 3, is saved back,
    /// and is sent as {code_pickCount: 3}.
    /// </summary>
    public void Set_relic_data(string relic_code)
    {
        ES3.Save<bool>(relic_code, true);

        int pickCount = ES3.Load<int>(relic_code + "_pickCount", 0);
        pickCount++;
        ES3.Save<int>(relic_code + "_pickCount", pickCount);
        MMPersistentSingleton<Analytics_manager>.Instance.Record_custom_event("Relic_pick_count",
        new Dictionary<string, object>()
        {
            {relic_code + "_pickCount", pickCount},
        });
    }

    #region 1~12번 유물 
    public void Super_sian(GameObject player)
    {
        Set_relic_data("Super_sian"); // 추가 20% 피해

        CombatFomulas.Physical_attack_bonus_modifier(20);
    }

  

    public void Infinite_bandana(GameObject player)
    {
        //탄약 +30

        Set_relic_data("Infinite_bandana");

        // Adds 30 to the current main weapon's battery size, then adds a 10 attack-speed bonus.
        TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon.IncreaseBatterySize(30);

        CombatFomulas.Add_atk_speed_bonus_up(10);
    }

    public void Compression(GameObject player)
    {
        Set_relic_data("Relic_11");
        // Scales the magazine by 0.7 and rounds. A magazine of 10 becomes 7, and a second pick
        // turns 7 into 5, because 4.9 rounds up.
        TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon.MagazineSize = Mathf.RoundToInt(TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon.MagazineSize * 0.7f);
    }

    public void Speed_loader(GameObject player)
    {
        Set_relic_data("Relic_12");
        

        // Reload-time reduction of 70 through CombatFomulas.
        CombatFomulas.Add_reload_time_down(70);
    }

   

    public void Elemental_dot_damage_up(GameObject player)
    {
        Set_relic_data("Relic_13");
        CombatFomulas.Elemental_attack_dot_bonus_modifier(25);
    }

    public void Elemental_instant_damage_up(GameObject player)
    {
        Set_relic_data("Relic_14");
        CombatFomulas.Elemental_attack_instant_bonus_modifier(25);
    }

    public void Summon_damage_up(GameObject player)
    {
        Set_relic_data("Relic_7");
        // Relic_7 raises the summon attack bonus by 25.
        CombatFomulas.Call_attack_bonus_modifier(25);
    }

  

    public void Praise_sun(GameObject player) 
    {
        Set_relic_data("Praise_sun");
       
        // Assigns the chance rather than adding to it, so picking this again leaves it at 33.
        TopDown_custom_myCharacter.instance.reloadEvent_double_chance = 33;
    }

    public void Steam_pack(GameObject player)
    {
        Set_relic_data("Steam_pack");

       
        // Steam_pack's effect comes entirely from the delegate subscriptions made in
        // GatlingShot_relic.
        GatlingShot_relic(player);
    }

    public void Doctor_eye(GameObject player)
    {
        Set_relic_data("Doctor_eye");
        CombatFomulas.Add_coolDown_up(20);
    }

 

    public void Dia_pick(GameObject player)
    {
        Set_relic_data("Dia_pick");
        // Each pick adds one to the skill gem bonus amount.
        CombatFomulas.Add_skillGemBonus_amounts(1);
    }

    public void Get_skillGemRelic(GameObject player)
    {
        // Every call adds another handler, and all handlers share skill_use_count. For example, on
        // the 100th skill start the count resets to 0 and the gem bonus rises by 1.
        TopDown_custom_myCharacter.instance.Delegate_skill_start += (TopDown_custom_myCharacter character) =>
        {
            skill_use_count++;
            if (skill_use_count == 100)
            {
                skill_use_count = 0;
                CombatFomulas.Add_skillGemBonus_amounts(1);
            }
        };
    }

    public void Green_hat_heart(GameObject player)
    {
        Set_relic_data("Green_hat_heart");

        CombatFomulas.Add_health_bonus_up(50);
        // After the max-health bonus changes, asks the character to reapply its stats.
        TopDown_custom_myCharacter.instance.ReApply_stats();
    }

    public void Grow_up_pack(GameObject player)
    {
        Set_relic_data("Grow_up_pack");
        // Raises the XP amount bonus by 30.
        CombatFomulas.Add_Xp_amount_bonus(30);
    }

    public void Reroll_dice_relic(GameObject player)
    {
    }

    public void Relic_projectileAmountsBonus(GameObject player)
    {
        Set_relic_data("Relic_8");
        // Relic_8 adds one projectile, and Relic_9 below adds one summoned object.
        CombatFomulas.Add_projectile_amounts_bonus(1);
    }

    public void Relic_callAmountsBonus(GameObject player)
    {
        Set_relic_data("Relic_9");
        CombatFomulas.Add_CallObject_amounts_bonus(1);
    }

    public void Relic_Drop_weapon_uprade(GameObject player)
    {
        Set_relic_data("Relic_15");
        // Takes a pooled upgrade item, places it at a random point within radius 5 of the player,
        // then activates it.
        GameObject weapon_upgrader_particle =  TopDown_custom_myCharacter.instance.weapon_upgrader_item_pooler.GetPooledGameObject();
        weapon_upgrader_particle.transform.position = CombatFomulas.Get_random_circle_point_position(5, player.transform.position);
        weapon_upgrader_particle.SetActive(true);
    }

    public void Relic_BeingTitan(GameObject player)
    {
        Set_relic_data("Relic_10");
        // Relic_10 raises attack range by 25.
        CombatFomulas.Add_atk_range_up(25);

    }

    public void All_damage_up(GameObject player)
    {
        Set_relic_data("Relic_16");
        // Relic_16 raises the physical, elemental and summon bonuses by 10 each.
        CombatFomulas.Physical_attack_bonus_modifier(10);
        CombatFomulas.Elemental_attack_bonus_modifier(10);
        CombatFomulas.Call_attack_bonus_modifier(10);
    }

    public void Sonic_dash(GameObject player)
    {
        Set_relic_data("Relic_17");
        CombatFomulas.Add_DashCount_bonus(3);     //  3회 
    }

    /// <summary>
    /// Lowers max health by 50 and enables global drain at 3 percent. Each drain event then adds
    /// one to the stack. With a max of 50, the 50th event resets the stack to 0, counts one step
    /// and adds 3 percent total damage, so 100 events give 2 steps and 6 percent.
    /// </summary>
    public void Drain_dracula(GameObject player)
    {
        Set_relic_data("Relic_18");
        CombatFomulas.Add_health_bonus_up(-50);   //최대 체력 50 감소 

        TopDown_custom_myCharacter.instance.is_global_drain = true;
        TopDown_custom_myCharacter.instance.global_drain_value = 0;
        TopDown_custom_myCharacter.instance.global_drain_percentage = 3;
        // Shown as a buff with no duration; the lambda below updates its stack, max and step
        // counts on every drain.
        dracula_drain_buff = BuffPanel.instance.DisplayNoDurationBuff("REL_018", true);
       
        TopDown_custom_myCharacter.instance.Delegate_drain_hp += () =>
        {
            dracula_drain_hp_stack++;
            if (dracula_drain_hp_stack >= dracula_drain_max_stack)
            {
                dracula_drain_get_value++;
                dracula_drain_hp_stack = 0;
                CombatFomulas.Total_damage_bonus_modifier(dracula_increase_damage_percentage);
            }
           
            // Runs on every drain, including the one that completed a step, so the buff then shows
            // 0.
            dracula_drain_buff.SetCheckCount(dracula_drain_hp_stack, dracula_drain_max_stack, dracula_drain_get_value);
        };
    }

    public void Tank_dash(GameObject player)
    {
        Set_relic_data("Relic_23");
        // Each pick raises the dash event count by one.
        TopDown_custom_myCharacter.instance.dashEvent_count++;
    }

    #endregion

    #region 13 ~ 25번 유물 
    /// <summary>
    /// Collects Boss relics that have capacity above 0, allow random picks, and are neither owned
    /// nor already dropped. It shuffles them by one random key per element, takes up to two, and
    /// fires each relic's handler, which records its own pick data.
    /// </summary>
    public void Random_two_relics(GameObject player)
    {
        Set_relic_data("Relic_19");

        C_Relic_DT.ForEachEntity(entity =>
        {
            if (entity.F_e_type == Relic_type.Boss &&
                entity.F_i_capacity > 0 && 
                entity.F_noRandom == false && 
                !Infinity_mode_game_manager.instance.current_have_relics.Contains(entity.F_name) && 
                !Infinity_mode_game_manager.instance.current_dropped_single_relics.Contains(entity.F_name))
            {
                relics.Add(entity.F_name);
            }
        });

        // A pool with fewer than two candidates yields that many relics, or none.
        List<string> randomThreeItems = relics.OrderBy(x => Random.value).Take(2).ToList();


        for (int i = 0; i < randomThreeItems.Count; i++)
        {
            // Indexing throws if a candidate name has no registered handler; this relic is added
            // to the owned list only after its handler runs.
            relic_functions[randomThreeItems[i]].Invoke(TopDown_custom_myCharacter.instance.gameObject);
            Infinity_mode_game_manager.instance.current_have_relics.Add(randomThreeItems[i]);
        }
    }

    public void HighSpeed_projectile(GameObject player)
    {
        Set_relic_data("Relic_20");
        CombatFomulas.Add_projectile_speed_up(60);
    }

    public void Gem_eater(GameObject player)
    {
        Set_relic_data("Relic_21");
        // Subscribes Eat_gem, so from now on every skill start runs it.
        TopDown_custom_myCharacter.instance.Delegate_skill_start += Eat_gem;
    }

    /// <summary>
    /// Each skill start adds 1 to the health bonus and 1 to the main weapon's battery size.
    /// </summary>
    public void Eat_gem(TopDown_custom_myCharacter player)
    {
        CombatFomulas.Add_health_bonus_up(1);
        TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon.IncreaseBatterySize(1);
    }

    /// <summary>
    /// Walks the six addon availability lists from the end, removing every id that ends in '7'.
    /// Going backward keeps the indices that are still unvisited valid after each removal.
    /// </summary>
    public void RemoveAllSkill()
    {
        for(int i = Addon_manager.instance.addon_critical_available_id_list.Count - 1; i >= 0; i-- )
        {
            if (Addon_manager.instance.addon_critical_available_id_list[i].EndsWith('7'))
                Addon_manager.instance.addon_critical_available_id_list.Remove(Addon_manager.instance.addon_critical_available_id_list[i]);
        }
        for (int i = Addon_manager.instance.addon_bolt_available_id_list.Count - 1; i >= 0; i--)
        {
            if (Addon_manager.instance.addon_bolt_available_id_list[i].EndsWith('7'))
                Addon_manager.instance.addon_bolt_available_id_list.Remove(Addon_manager.instance.addon_bolt_available_id_list[i]);
        }
        for (int i = Addon_manager.instance.addon_poison_available_id_list.Count - 1; i >= 0; i--)
        {
            if (Addon_manager.instance.addon_poison_available_id_list[i].EndsWith('7'))
                Addon_manager.instance.addon_poison_available_id_list.Remove(Addon_manager.instance.addon_poison_available_id_list[i]);
        }
        for (int i = Addon_manager.instance.addon_drone_available_id_list.Count - 1; i >= 0; i--)
        {
            if (Addon_manager.instance.addon_drone_available_id_list[i].EndsWith('7'))
                Addon_manager.instance.addon_drone_available_id_list.Remove(Addon_manager.instance.addon_drone_available_id_list[i]);
        }
        for (int i = Addon_manager.instance.addon_remoteBomb_available_id_list.Count - 1; i >= 0; i--)
        {
            if (Addon_manager.instance.addon_remoteBomb_available_id_list[i].EndsWith('7'))
                Addon_manager.instance.addon_remoteBomb_available_id_list.Remove(Addon_manager.instance.addon_remoteBomb_available_id_list[i]);
        }
        for (int i = Addon_manager.instance.addon_ice_available_id_list.Count - 1; i >= 0; i--)
        {
            if (Addon_manager.instance.addon_ice_available_id_list[i].EndsWith('7'))
                Addon_manager.instance.addon_ice_available_id_list.Remove(Addon_manager.instance.addon_ice_available_id_list[i]);
        }
    }

    public void Extra_life(GameObject player)
    {
        Set_relic_data("Relic_22");
        // Adds one life, then rebuilds the revive marks so they match the new count.
        TopDown_custom_myCharacter.instance.life += 1;
        ReviveMarkManager.Instance.InitializeReviveMarks();
    }

    public void Gold_relic(GameObject player)
    {
        // Runs on the character, so the drop depends on the character's MonoBehaviour staying
        // active.
        TopDown_custom_myCharacter.instance.StartCoroutine(Gold_drop());
    }

    IEnumerator Gold_drop()
    {

        // Drops 20 coins, one every 0.2 seconds, about 4 seconds in all. Random.Range with ints
        // excludes the upper bound, so each coin lands 6 or 7 units from the player.
        for (int i = 0; i < 20; i++)
        {
            Vector3 result = CombatFomulas.Get_random_circle_point_position(UnityEngine.Random.Range(6, 8), TopDown_custom_myCharacter.instance.transform.position);
            Drop_item_manager.instance.Drop_coin_jump(TopDown_custom_myCharacter.instance.transform.position, result);

            yield return new WaitForSeconds(0.2f);
        }
    }

    /// <summary>
    /// Waits 0.5 seconds, then plays both particle systems at the first two spawn points, so
    /// spawnpos needs at least two entries.
    /// </summary>
    public IEnumerator Loki_buff(ParticleSystem one, ParticleSystem two, Transform[] spawnpos)
    {
        yield return new WaitForSeconds(0.5f);
        
        one.Play();
        one.transform.position = spawnpos[0].position;

        two.Play();
        two.transform.position = spawnpos[1].position;

    }

    public void Random_two_damage_up(GameObject player)
    {
        Set_relic_data("Relic_24");
        // Integer Random.Range(0, 3) gives 0, 1 or 2. Each case gives two damage types +25 and the
        // third a 30 penalty, and plays the particles of the two boosted types.
        int result = Random.Range(0, 3);                 
        if (result == 0)
        {
           CombatFomulas.Physical_attack_bonus_modifier(25);
           CombatFomulas.Elemental_attack_bonus_modifier(25);
           CombatFomulas.Call_attack_penalty_modifier(30);

            
            TopDown_custom_myCharacter.instance.StartCoroutine(Loki_buff(TopDown_custom_myCharacter.instance.physical_bonus_particle, 
                                                                        TopDown_custom_myCharacter.instance.elemental_bonus_particle,
                                                                        TopDown_custom_myCharacter.instance.bonus_spawn_poses));
        }
        else if (result == 1)
        {
            
            CombatFomulas.Physical_attack_bonus_modifier(25);
            CombatFomulas.Call_attack_bonus_modifier(25);
            CombatFomulas.Elemental_attack_penalty_modifier(30);
            
            TopDown_custom_myCharacter.instance.StartCoroutine(Loki_buff(TopDown_custom_myCharacter.instance.physical_bonus_particle,
                                                                        TopDown_custom_myCharacter.instance.summon_bonus_particle,
                                                                        TopDown_custom_myCharacter.instance.bonus_spawn_poses));
        }
        else if (result == 2)
        {
            
            CombatFomulas.Elemental_attack_bonus_modifier(25);
            CombatFomulas.Call_attack_bonus_modifier(25);
            CombatFomulas.Physical_attack_penalty_modifier(30);
           
            TopDown_custom_myCharacter.instance.StartCoroutine(Loki_buff(TopDown_custom_myCharacter.instance.elemental_bonus_particle, 
                                                                        TopDown_custom_myCharacter.instance.summon_bonus_particle,
                                                                        TopDown_custom_myCharacter.instance.bonus_spawn_poses));
        }

    }

    public void BasicSpellUpgrade(GameObject player)
    {
        Set_relic_data("Relic_24");
        // Records pick data under Relic_24, then turns on Loki's magic in the addon manager.
        Addon_manager.instance.OnLokisMagic();
    }

    public void ShootPunchMissile(GameObject player)
    {
        Set_relic_data("Relic_25");
        // Fires the bouncy punch projectile once, at the moment the relic is picked.
        TopDown_custom_myCharacter.instance.ShootBouncyPunchProjectile();
    }

    #endregion

    #region 정규 함수 

    #endregion
    #region 유물 함수 

    #region 1번 유물 
    /// <summary>
    /// The two subscriptions work as a pair. Each special-attack hit adds a speed modifier, and
    /// each reload removes all of them. For example, 12 hits before a reload stack 12 modifiers of
    /// 1 each, and the reload removes all 12.
    /// </summary>
    public void GatlingShot_relic(GameObject player)
    {
        TopDown_custom_myCharacter.instance.Delegate_special_attack_hitted += Get_atk_speed_by_special_relic_1;
         TopDown_custom_myCharacter.instance.Delegate_reload_for_reset += Remove_special_relic_1_atk_speed;
    }

    public void Get_atk_speed_by_special_relic_1(TopDown_custom_myCharacter player)
    {
        Kryz.CharacterStats.StatModifier temp = CombatFomulas.Add_atk_speed_bonus_up(special_relic_1_speed_up_value);
        special_relic_1_speed_modifier_list.Add(temp);
    }

    public void Remove_special_relic_1_atk_speed(TopDown_custom_myCharacter player)
    {
        for (int i = 0; i < special_relic_1_speed_modifier_list.Count; i++)
        {
            CombatFomulas.Remove_atk_speed_bonus_up(special_relic_1_speed_modifier_list[i]);
        }
        // Clearing after removal keeps the next reload from removing modifiers a second time.
        special_relic_1_speed_modifier_list.Clear();
    }
    #endregion

   

    #endregion
}
