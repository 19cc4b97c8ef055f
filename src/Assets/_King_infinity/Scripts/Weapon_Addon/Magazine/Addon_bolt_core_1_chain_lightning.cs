/*
 * Turns a count of the player's attack starts into chain lightning strikes. Every attack start
 * raises charging_count, and once it reaches a threshold a coroutine hits a first enemy and
 * bounces to enemies around it, drawing a bolt segment and a hit effect for each hop and damaging
 * each target. Activate picks one of two paths by SoulCodeManager.is_sae_bolt_on: an aimed path,
 * where Aim_sc_lightning_bolt keeps a bolt pointed along the aim direction and fires
 * SC_Chain_lightning, or a plain path, where Charging and Chain_lightning_ability fire
 * Chain_lightning at a random nearby target. Level-ups raise damage, change the bounce cap and, at
 * level 4, allow a second chain 0.1 seconds after the first. After the damage, each chain keeps
 * its bolts and hit effects on their targets for effect_duration seconds, then sets the player's
 * origin_hitted_target.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using Kryz.CharacterStats;
using MoreMountains.Feedbacks;
using MoreMountains.TopDownEngine;
using MoreMountains.Tools;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Addon_bolt_core_1_chain_lightning : Addon_base
{
    /// <summary>
    /// Attack starts needed before the plain path fires a chain; the aimed path compares against
    /// SoulCodeManager.scBoltStartCount instead.
    /// </summary>
    public int bolt_starting_count = 4;
    /// <summary>
    /// Cap on how many targets one chain collects, the first target included. Awake copies the
    /// inspector value into initial_bounce_num, and Setting_addon_values then overwrites this field
    /// from that base.
    /// </summary>
    public int bounce_max_num = 3;

    /// <summary>
    /// Attack starts counted toward the next strike. Both paths share it, and it is reduced by the
    /// threshold after each strike.
    /// </summary>
    int charging_count = 0;
    int bounce_count = 0;

    /// <summary>
    /// Radius searched around the first target for further hops.
    /// </summary>
    float range_radius = 10f;

    /// <summary>
    /// Seconds that a chain keeps re-pointing its bolts and hit effects at moving targets after the
    /// damage is dealt.
    /// </summary>
    float effect_duration = 0.53f;

    /// <summary>
    /// Cached 0.1 second wait, reused by both double-bolt coroutines between their two chains.
    /// </summary>
    WaitForSeconds double_bolt_tick = new WaitForSeconds(0.1f);
    //레벨로 추가되는 값
    // Level 2

    int initial_bounce_num;

    /// <summary>
    /// Base damage per hop, before elemental and boltDamageBonus scaling. It is written by
    /// Activate, by the level 2 bonus and by the legend evolution addon.
    /// </summary>
    public int bolt_damage = 0;

    public LayerMask boltTargetLayer;

    /// <summary>
    /// Ammo added by Recover_ammo, which clamps the result to the magazine size.
    /// </summary>
    public int bolt_level_3_recover_ammo_value = 3;
    /// <summary>
    /// Percent chance per chain, once is_level_3 is set, to call Recover_ammo.
    /// </summary>
    public int level_recover_chance = 20;

    public MMFeedbacks chain_lighting_feedback;

    /// <summary>
    /// Handle returned when Activate applies the level-1 normal-attack damage penalty.
    /// </summary>
    public StatModifier level_1_normal_damage_penalty_modifier;
    public int level_1_normal_damage_penalty_value;
    public int bolt_level_1_damage;

    public int bolt_level_2_added_damage;
    public int bolt_level_2_minus_target_value;

    /// <summary>
    /// Set at level 4. It lets each strike roll double_chance_percentage for a second chain, and it
    /// makes each finished chain pick a new origin_hitted_target instead of clearing it.
    /// </summary>
    public bool get_double_bolt_chance = false;
    public int double_chance_percentage;

    public StatModifier level_4_normal_damage_penalty_modifier;
    public int level_4_normal_damage_penalty_value;


    /// <summary>
    /// Applies the bonus for the level just reached. Level 2 adds damage and lowers
    /// initial_bounce_num, level 3 changes nothing here, and level 4 enables double bolts and adds
    /// a second normal-attack penalty. The method then calls Setting_addon_values, which is what
    /// turns the level-2 change to initial_bounce_num into a new bounce_max_num.
    /// </summary>
    public override void Level_up_and_set_value(int level)
    {
        base.Level_up_and_set_value(level);
        if(addon_level == 2)
        {
            bolt_damage += bolt_level_2_added_damage;
            initial_bounce_num -= bolt_level_2_minus_target_value;
        }
        else if(addon_level == 3)
        {

        }
        else if(addon_level == 4)
        {
            get_double_bolt_chance = true;

            level_4_normal_damage_penalty_modifier = TopDown_custom_myCharacter.instance.Add_normal_attack_damage_penalty(level_4_normal_damage_penalty_value);
        }
        Setting_addon_values();
    }
    /// <summary>
    /// Recomputes the bounce cap as the base cap plus the character's projectile_amounts_bonus,
    /// truncated to int. For example, initial_bounce_num 3 and a bonus of 2.0 give bounce_max_num
    /// 5. This relies on Awake having stored initial_bounce_num first.
    /// </summary>
    public override void Setting_addon_values()
    {
        base.Setting_addon_values();

        int a = initial_bounce_num + (int)TopDown_custom_myCharacter.character_status_base.projectile_amounts_bonus.Value;
        bounce_max_num = a;
    }
    /// <summary>
    /// Captures the inspector bounce cap before any Setting_addon_values call overwrites
    /// bounce_max_num.
    /// </summary>
    private void Awake()
    {
        initial_bounce_num = bounce_max_num;
    }


    /// <summary>
    /// Resets damage to the level-1 value, applies the level-1 normal-attack penalty and subscribes
    /// to the player's attack-start delegate for one of the two paths.
    /// </summary>
    public override void Activate(TopDown_custom_myCharacter player)
    {
        base.Activate(player);

        // Overwrites bolt_damage, so a damage bonus added before this call (level 2 or the legend
        // evolution addon) does not survive it.
        bolt_damage = bolt_level_1_damage;

        level_1_normal_damage_penalty_modifier = TopDown_custom_myCharacter.instance.Add_normal_attack_damage_penalty(level_1_normal_damage_penalty_value);

        // The path is chosen once, at activation; changing is_sae_bolt_on later does not move the
        // subscriptions.
        if (SoulCodeManager.Instance.is_sae_bolt_on)
        {
           
            player.Delegate_attack_start += Aim_sc_lightning_bolt;
        }
        else
        {
            // Charging is added before Chain_lightning_ability, so on each attack start the count
            // is raised before the threshold check reads it.
            player.Delegate_attack_start += Charging;
            player.Delegate_attack_start += Chain_lightning_ability;
        }

        
    }
    /// <summary>
    /// Unsubscribes all three handlers, whichever path was chosen. Removing a handler that was
    /// never added leaves a delegate unchanged.
    /// </summary>
    public override void Deactive(TopDown_custom_myCharacter player)
    {
        base.Deactive(player);
        player.Delegate_attack_start -= Charging;
        player.Delegate_attack_start -= Chain_lightning_ability;
        player.Delegate_attack_start -= Aim_sc_lightning_bolt;
    }
    public void Charging(TopDown_custom_myCharacter player)
    {
        charging_count += 1;
    }
    public bool aimOn;
    /// <summary>
    /// Runs on each attack start in the aimed path. It counts the attack and points the shared aim
    /// bolt from the weapon toward a point scBoltRange along the aim direction. If an enemy lies
    /// within 5 units of that point, it locks the bolt onto one of them at random and fires
    /// SC_Chain_lightning once the count reaches scBoltStartCount.
    /// </summary>
    public void Aim_sc_lightning_bolt(TopDown_custom_myCharacter player)
    {
       

        charging_count += 1;

        // Normalized so that aimPos sits exactly scBoltRange from the character, whatever the
        // length of the aim vector.
        Vector3 direction_normalize = TopDown_custom_myCharacter.instance.myCurrentCustomMainWeaponAimScript.CurrentAimAbsolute;
        direction_normalize.Normalize();

        Vector3 aimPos = TopDown_custom_myCharacter.instance.transform.position + direction_normalize * SoulCodeManager.Instance.scBoltRange;
        ParticleSystem aim_hit_effect = SoulCodeManager.Instance.scStartBoltHitParticle;

        LightningBolt2D aim_bolt = SoulCodeManager.Instance.scStartBolt;

        

        // While not locked on, shows the hit particle at the empty aim point as well as the bolt.
        if(aimOn == false)
        {
            aim_hit_effect = SoulCodeManager.Instance.scStartBoltHitParticle;
            aim_hit_effect.transform.position = aimPos;
            aim_hit_effect.gameObject.SetActive(true);
            aim_hit_effect.Play();


            aim_bolt.startPoint = player.character_handle_weapon_script.CurrentWeapon.transform.position;
            aim_bolt.endPoint = aimPos;
            
            aim_bolt.gameObject.SetActive(true);
        }
        

        List<GameObject> near_target_list = CombatFomulas.Get_nearest_enemies(5f, aimPos);

        // A lock hides the empty-point particle. Losing the lock (the else branch) clears aimOn,
        // so the particle is shown again on the next attack.
        if (near_target_list.Count > 0)
        {
           
            aimOn = true;

            
            aim_hit_effect.gameObject.SetActive(false);
            aim_bolt.gameObject.SetActive(true);
            
            aim_bolt.startPoint = player.character_handle_weapon_script.CurrentWeapon.transform.position;
            // Random pick among the enemies near the aim point; the same object is handed to the
            // chain as its first target.
            GameObject target = near_target_list[UnityEngine.Random.Range(0, near_target_list.Count)];
            aim_bolt.endPoint = target.transform.position;

            // These coroutines run on this addon component, while the plain path starts its
            // coroutines on the player.
            if (charging_count >= SoulCodeManager.Instance.scBoltStartCount)
            {
                if (get_double_bolt_chance)
                {
                    if (CombatFomulas.Get_bool_by_random_value(double_chance_percentage))
                    {
                        StartCoroutine(SC_Double_chain_lightning(TopDown_custom_myCharacter.instance, target, aim_bolt, aim_hit_effect.gameObject));
                    }
                    else
                    {
                        StartCoroutine(SC_Chain_lightning(TopDown_custom_myCharacter.instance, target, aim_bolt, aim_hit_effect.gameObject));
                    }
                }
                else
                {
                    StartCoroutine(SC_Chain_lightning(TopDown_custom_myCharacter.instance, target, aim_bolt, aim_hit_effect.gameObject));
                }


                // Keeps any surplus count. For example, with a threshold of 4, a count of 5 leaves
                // 1 and a count of 4 resets to 0.
                if (charging_count > SoulCodeManager.Instance.scBoltStartCount)
                {
                    charging_count -= SoulCodeManager.Instance.scBoltStartCount;
                }
                else
                {
                    charging_count = 0;
                }
            }
        }
        else
        {

            aimOn = false;
            aim_bolt.startPoint = player.character_handle_weapon_script.CurrentWeapon.transform.position;
            aim_bolt.endPoint = aimPos;
            aim_bolt.gameObject.SetActive(true);
        }
       
    }
    
    /// <summary>
    /// Adds bolt_level_3_recover_ammo_value to the loaded ammo and clamps it. For example, magazine
    /// 30, loaded 29 and value 3 give 32, which is clamped to 30.
    /// </summary>
    public void Recover_ammo()
    {
        TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon.CurrentAmmoLoaded += bolt_level_3_recover_ammo_value;

        if(TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon.CurrentAmmoLoaded > TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon.MagazineSize)
        {
            TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon.CurrentAmmoLoaded = TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon.MagazineSize;
        }
    }

    /// <summary>
    /// Plain-path threshold check, run after Charging on each attack start. At level 4, a
    /// successful double_chance_percentage roll fires two chains instead of one.
    /// </summary>
    public void Chain_lightning_ability(TopDown_custom_myCharacter player)
    {
        
        if (charging_count >= bolt_starting_count)
        {
            
            if(get_double_bolt_chance)
            {
                if(CombatFomulas.Get_bool_by_random_value(double_chance_percentage))
                {
                    player.StartCoroutine(Double_chain_lightning(player));
                }
                else
                {
                    player.StartCoroutine(Chain_lightning(player));
                }
            }
            else
            {
                player.StartCoroutine(Chain_lightning(player));
            }
            
           

            // Same surplus rule as the aimed path: the remainder above the threshold carries over
            // to the next strike.
            if(charging_count > bolt_starting_count)
            {
                charging_count -= bolt_starting_count;
            }
            else
            {
                charging_count = 0;

            }
        }
    }
    #region Double_chain_lightning
    /// <summary>
    /// Fires two independent chains 0.1 seconds apart; each one picks its own random first target.
    /// </summary>
    IEnumerator Double_chain_lightning(TopDown_custom_myCharacter player)
    {
        player.StartCoroutine(Chain_lightning(player));

        yield return double_bolt_tick;

        player.StartCoroutine(Chain_lightning(player));
    }
    /// <summary>
    /// Fires two chains 0.1 seconds apart that share the same first target, aim bolt and particle.
    /// </summary>
    IEnumerator SC_Double_chain_lightning(TopDown_custom_myCharacter player, GameObject firstCollider,LightningBolt2D firstLightning,GameObject firstHitParticle)
    {
        player.StartCoroutine(SC_Chain_lightning(player,firstCollider,firstLightning,firstHitParticle));

        yield return double_bolt_tick;

        player.StartCoroutine(SC_Chain_lightning(player, firstCollider, firstLightning, firstHitParticle));
    }
    #endregion
    #region Chain_Lightning
    /// <summary>
    /// Aimed-path chain. It works like Chain_lightning, except that the first target and first bolt
    /// come from the caller: the shared aim bolt is reused as the first segment, later segments
    /// come from SoulCodeManager's pooler, and only normal hit effects are used. Exits at once if
    /// the player is dead.
    /// </summary>
    IEnumerator SC_Chain_lightning(TopDown_custom_myCharacter player, GameObject firstCollider,LightningBolt2D firstLightning,GameObject firstHitParticle)
    {

        if (player._health.CurrentHealth <= 0)
        {
            yield break;
        }


        chain_lighting_feedback.PlayFeedbacks();

        // The ammo refund is rolled once per chain, before any target is processed.
        if (is_level_3 && CombatFomulas.Get_bool_by_random_value(level_recover_chance))
        {
            Recover_ammo();
        }

        List<Chain_lightning_target_data> target_datas = new List<Chain_lightning_target_data>();
        List<LightningBolt2D> bolt_effects = new List<LightningBolt2D>();
        List<GameObject> hit_effects = new List<GameObject>();


        Chain_lightning_target_data first_target_data = new Chain_lightning_target_data();

        GameObject target = null;

        GameObject target_obj_Collider = null;

        if (target == null)
        {
            target_obj_Collider = firstCollider.gameObject;
            if (target_obj_Collider == null)
            {
                yield break;
            }
        }
        target = target_obj_Collider;

        first_target_data.target = target;
        first_target_data.index = 0;
        // Distance 0 and index 0 keep the first target at the head of the list after the sort
        // below.
        first_target_data.distance = 0f;
        first_target_data.target_health = target.GetComponent<Health>();
        first_target_data.character_script = target.GetComponent<TopDown_custom_character>();

        first_target_data.pos = target.transform.position;

        bool is_critical = false;

        int calculate_damage = bolt_damage;

        calculate_damage = Mathf.RoundToInt(CombatFomulas.Calculate_Elemental_attack_instant_damage(TopDown_custom_myCharacter.character_status_base,
           calculate_damage, is_critical));


        if (player.character_handle_weapon_script.CurrentWeapon != null)
        {
            firstLightning.startPoint = player.character_handle_weapon_script.CurrentWeapon.transform.position;
        }

        // Falls back to the player's transform when the first target has no Health.
        Transform first_target_transform = TopDown_custom_myCharacter.instance.transform;

        target_datas.Add(first_target_data);

        if (first_target_data != null)
        {
            if (first_target_data.target_health)
            {
                if (first_target_data.target_health.Model)
                {
                    first_target_transform = first_target_data.target_health.Model.transform;
                }
                else
                {
                    first_target_transform = first_target_data.target_health.transform;
                }
            }
        }

        firstLightning.endPoint = first_target_transform.position;
        bolt_effects.Add(firstLightning);
        firstLightning.gameObject.SetActive(true);


        // Searches around the first target's position. Entries without an enabled Health are
        // skipped, and so is the first target itself.
        List<GameObject> near_target_list = CombatFomulas.Get_nearest_enemies(range_radius, (Vector3)firstLightning.endPoint);

        for (int i = 0; i < near_target_list.Count; i++)
        {
            Health target_heath = near_target_list[i].GetComponent<Health>();

            TopDown_custom_character character_script = null;

            if (target_heath == null || target_heath.enabled == false || near_target_list[i].gameObject == first_target_data.target)
            {
                continue;
            }

            character_script = near_target_list[i].gameObject.GetComponent<TopDown_custom_character>();


            Chain_lightning_target_data near_target_data = new Chain_lightning_target_data();
            near_target_data.target = near_target_list[i].gameObject;
            near_target_data.index = target_datas.Count;
            near_target_data.distance = Vector2.Distance(near_target_list[i].gameObject.transform.position, first_target_data.target.transform.position);
            near_target_data.target_health = target_heath;

            near_target_data.pos = near_target_list[i].transform.position;
            if (character_script != null)
            {
                near_target_data.character_script = character_script;
            }

            target_datas.Add(near_target_data);

            // The cap counts the first target, so with bounce_max_num 3 the loop stops after two
            // nearby enemies. With a cap of 1, this break still lets one nearby enemy in, giving
            // two targets. A cap of 0 or less never equals Count, so every valid nearby enemy is
            // taken.
            if (bounce_max_num == 1)
            {
                break;
            }

            if (target_datas.Count == bounce_max_num)
            {
                break;
            }
        }

        // Orders the kept targets by distance from the first target. Insertion index breaks ties,
        // so the order is deterministic even though List.Sort is not stable, and the first target
        // at distance 0 stays first. The cap was applied in the search's own order, so sorting
        // only reorders the targets already kept.
        target_datas.Sort((a, b) => a.distance.CompareTo(b.distance) == 0 ? a.index.CompareTo(b.index) : a.distance.CompareTo(b.distance));


        // Number of targets, the first included; a bolt segment is drawn between each consecutive
        // pair.
        int bounce_count = target_datas.Count;

        //데미지
        calculate_damage = Mathf.RoundToInt((float)calculate_damage * TopDown_custom_myCharacter.character_status_base.boltDamageBonus.Value);


        // Pass j draws the segment from target j to target j+1 (except on the last pass), places a
        // hit effect on target j and damages it. The one-frame yield per segment spreads the hits
        // over successive frames.
        for (int j = 0; j < bounce_count; j++)
        {
            Transform start_model_transform = first_target_transform;


            if (j != 0)
            {
                start_model_transform = target_datas[j].target_health.Model.transform;
            }


            if (j != bounce_count - 1)
            {
                GameObject next_bolt = SoulCodeManager.Instance.scLightningBoltPooler.GetPooledGameObject();

                LightningBolt2D next_bolt_lightning = next_bolt.GetComponent<LightningBolt2D>();

                Transform next_target = target_datas[j + 1].target_health.Model.transform;

                next_bolt_lightning.startPoint = start_model_transform.position;
                next_bolt_lightning.endPoint = next_target.position;

                // Keeps bolt_effects[k] as the segment that ends at target k, matching the
                // target_datas indices used by the follow loop below.
                bolt_effects.Add(next_bolt_lightning);


                yield return null;

                next_bolt.SetActive(true);



                GameObject next_hit_effect = Addon_manager.instance.bolt_normal_hit_effect_pooler.GetPooledGameObject();

                next_hit_effect.transform.position = start_model_transform.position;

                // hit_effects[j] sits on target j, matching target_datas by index.
                hit_effects.Add(next_hit_effect);

                next_hit_effect.SetActive(true);

            }
            else
            {
                GameObject last_hit_effect = Addon_manager.instance.bolt_normal_hit_effect_pooler.GetPooledGameObject();

                Transform last_target;

                if (target_datas[j].target_health != null)
                {

                    last_target = target_datas[j].target_health.Model.transform;
                }
                else
                {
                    // Fallback position for the last hit effect when the last target has no
                    // Health.
                    last_target = TopDown_custom_myCharacter.instance.transform;
                }

                last_hit_effect.transform.position = last_target.position;

                hit_effects.Add(last_hit_effect);

                last_hit_effect.SetActive(true);
            }

            if (target_datas[j].target_health != null)
            {
                target_datas[j].target_health.Damage(calculate_damage, player.Chain_lightning_attacker, 0f, 0f, Vector3.zero, is_critical);

            }
        }


        // For effect_duration seconds after the damage, each frame re-points every bolt at the
        // current model positions, or at the stored pos once a target is inactive, and moves the
        // hit effects with their targets.
        float timer = 0f;
        while (timer < effect_duration)
        {
            timer += Time.deltaTime;

            for (int i = 0; i < bolt_effects.Count; i++)
            {

                if (bolt_effects[i].gameObject.activeInHierarchy)
                {
                    // Segment 0 starts at the weapon, or at the player when no weapon is equipped.
                    if (i == 0)
                    {
                        if (player.character_handle_weapon_script.CurrentWeapon != null)
                        {
                            if (target_datas[i].target_health.gameObject.activeInHierarchy)
                            {
                                bolt_effects[i].startPoint = player.character_handle_weapon_script.CurrentWeapon.transform.position;
                                bolt_effects[i].endPoint = target_datas[i].target_health.Model.transform.position;
                            }
                            else
                            {
                                bolt_effects[i].startPoint = player.character_handle_weapon_script.CurrentWeapon.transform.position;
                                bolt_effects[i].endPoint = target_datas[i].pos;
                            }
                        }
                        else
                        {
                            if (target_datas[i].target_health.gameObject.activeInHierarchy)
                            {
                                bolt_effects[i].startPoint = player.transform.position;
                                bolt_effects[i].endPoint = target_datas[i].target_health.Model.transform.position;



                            }
                            else
                            {
                                bolt_effects[i].startPoint = player.transform.position;
                                bolt_effects[i].endPoint = target_datas[i].pos;
                            }
                        }
                    }
                    else
                    {
                        if (target_datas[i - 1].target_health.gameObject.activeInHierarchy)
                        {
                            bolt_effects[i].startPoint = target_datas[i - 1].target_health.Model.transform.position;
                        }
                        else
                        {
                            bolt_effects[i].startPoint = target_datas[i - 1].pos;
                        }

                        if (target_datas[i].target_health.gameObject.activeInHierarchy)
                        {
                            bolt_effects[i].endPoint = target_datas[i].target_health.Model.transform.position;


                        }
                        else
                        {
                            bolt_effects[i].endPoint = target_datas[i].pos;
                        }



                    }
                }
                else
                {
                    bolt_effects.Remove(bolt_effects[i]);
                }
            }

            for (int i = 0; i < hit_effects.Count; i++)
            {
                hit_effects[i].transform.position = target_datas[i].target_health.Model.transform.position;
            }


            yield return null;
        }

        // With double bolts enabled, the player's origin_hitted_target is refreshed to a random
        // nearby target rather than cleared.
        if (get_double_bolt_chance == false)
        {
            player.origin_hitted_target = null;
        }
        else
        {
            player.origin_hitted_target = player.Find_random_nearest_target();
        }
    }

    /// <summary>
    /// Plain-path chain. It picks a random nearby first target through the player, damages it and
    /// up to bounce_max_num - 1 further enemies around it, then animates the bolts for
    /// effect_duration. It does nothing if the player is dead or no target is found.
    /// </summary>
    IEnumerator Chain_lightning(TopDown_custom_myCharacter player)
    {

        if (player._health.CurrentHealth <= 0)
        {
            yield break;
        }

        GameObject target = null;

        GameObject target_obj_Collider = null;

        if (target == null)
        {
            target_obj_Collider = player.Random_nearest_target_new();



            if (target_obj_Collider == null)
            {
                yield break;
            }
        }

        target = target_obj_Collider;


        
        // The feedback and the ammo refund happen only after a target is confirmed; in the aimed
        // path they come before the target check.
        chain_lighting_feedback.PlayFeedbacks();

        if(is_level_3 && CombatFomulas.Get_bool_by_random_value(level_recover_chance))
        {
            Recover_ammo();
        }


        List<Chain_lightning_target_data> target_datas = new List<Chain_lightning_target_data>();
        List<LightningBolt2D> bolt_effects = new List<LightningBolt2D>();
        List<GameObject> hit_effects = new List<GameObject>();


        Chain_lightning_target_data first_target_data = new Chain_lightning_target_data();

        first_target_data.target = target;
        first_target_data.index = 0;
        first_target_data.distance = 0f;
        first_target_data.target_health = target.GetComponent<Health>();
        first_target_data.character_script = target.GetComponent<TopDown_custom_character>();

        first_target_data.pos = target.transform.position;

        bool is_critical = false ;

        int calculate_damage = bolt_damage;

        calculate_damage = Mathf.RoundToInt(CombatFomulas.Calculate_Elemental_attack_instant_damage(TopDown_custom_myCharacter.character_status_base,
           calculate_damage, is_critical));


        

        // The first segment is a pooled bolt, taken from the critical or the normal pool according
        // to is_critical.
        GameObject first_bolt;

        if (is_critical)
        {
            first_bolt = Addon_manager.instance.bolt_Critical_lightning_pooler.GetPooledGameObject();
        }
        else
        {
            first_bolt = Addon_manager.instance.bolt_lightning_pooler.GetPooledGameObject();
        }

        LightningBolt2D bolt_script = first_bolt.GetComponent<LightningBolt2D>();
        if (player.character_handle_weapon_script.CurrentWeapon != null)
        {   
            bolt_script.startPoint = player.character_handle_weapon_script.CurrentWeapon.transform.position;
        }

       
        Transform first_target_transform;

        target_datas.Add(first_target_data);

        // Aims at the Health's Model when it has one, otherwise at the Health's own transform.
        if (first_target_data.target_health.Model != null)
        {
            first_target_transform = first_target_data.target_health.Model.transform;
        }
        else
        {
            first_target_transform = first_target_data.target_health.transform;
        }

        bolt_script.endPoint = first_target_transform.position;
        bolt_effects.Add(bolt_script);

        // The bolt is activated one frame after its points are set, the same way each later
        // segment is.
        yield return null;

        first_bolt.SetActive(true);
        

        // Same search as the aimed path, except that objects tagged Fence are skipped as well.
        List<GameObject> near_target_list = CombatFomulas.Get_nearest_enemies(range_radius, (Vector3)bolt_script.endPoint);

        for (int i = 0; i < near_target_list.Count; i++)
        {
            if (near_target_list[i].CompareTag("Fence"))
            {
                continue;
            }

            Health target_heath = near_target_list[i].GetComponent<Health>();

            TopDown_custom_character character_script = null;

            if (target_heath == null || target_heath.enabled == false || near_target_list[i].gameObject == first_target_data.target)
            {
                continue;
            }

            character_script = near_target_list[i].gameObject.GetComponent<TopDown_custom_character>();


            Chain_lightning_target_data near_target_data = new Chain_lightning_target_data();
            near_target_data.target = near_target_list[i].gameObject;
            near_target_data.index = target_datas.Count;
            near_target_data.distance = Vector2.Distance(near_target_list[i].gameObject.transform.position, first_target_data.target.transform.position);
            near_target_data.target_health = target_heath;

            near_target_data.pos = near_target_list[i].transform.position;
            if (character_script != null)
            {
                near_target_data.character_script = character_script;
            }

            target_datas.Add(near_target_data);

            if(bounce_max_num == 1)
            {
                break;
            }

            if (target_datas.Count == bounce_max_num)
            {
                break;
            }
        }

        // Same distance-then-index order as the aimed path; the first target stays at index 0.
        target_datas.Sort((a, b) => a.distance.CompareTo(b.distance) == 0 ? a.index.CompareTo(b.index) : a.distance.CompareTo(b.distance));


        int bounce_count = target_datas.Count;

        //데미지
        calculate_damage = Mathf.RoundToInt((float)calculate_damage * TopDown_custom_myCharacter.character_status_base.boltDamageBonus.Value);


        // Same per-hop pass as the aimed path, choosing critical or normal bolts and hit effects
        // by is_critical.
        for (int j = 0; j < bounce_count; j++)
        {
            Transform start_model_transform = first_target_transform;


            if (j != 0)
            {
                start_model_transform = target_datas[j].target_health.Model.transform;
            }


            if (j != bounce_count - 1)
            {
                GameObject next_bolt;
                if (is_critical)
                {
                    next_bolt = Addon_manager.instance.bolt_Critical_lightning_pooler.GetPooledGameObject();
                }
                else
                {
                    next_bolt = Addon_manager.instance.bolt_lightning_pooler.GetPooledGameObject();
                }
                

                LightningBolt2D next_bolt_lightning = next_bolt.GetComponent<LightningBolt2D>();

                Transform next_target = target_datas[j + 1].target_health.Model.transform;

                next_bolt_lightning.startPoint = start_model_transform.position;
                next_bolt_lightning.endPoint = next_target.position;

                bolt_effects.Add(next_bolt_lightning);


                yield return null;

                next_bolt.SetActive(true);
                if (is_critical)
                {

                    GameObject next_hit_effect = Addon_manager.instance.bolt_critical_hit_effect_pooler.GetPooledGameObject();

                    next_hit_effect.transform.position = start_model_transform.position;

                    hit_effects.Add(next_hit_effect);

                    next_hit_effect.SetActive(true);
                }
                else
                {
                    GameObject next_hit_effect = Addon_manager.instance.bolt_normal_hit_effect_pooler.GetPooledGameObject();

                    next_hit_effect.transform.position = start_model_transform.position;

                    hit_effects.Add(next_hit_effect);

                    next_hit_effect.SetActive(true);
                }
                
            }
            else
            {
                if (is_critical)
                {
                    GameObject last_hit_effect = Addon_manager.instance.bolt_critical_hit_effect_pooler.GetPooledGameObject();

                    Transform last_target = target_datas[j].target_health.Model.transform;

                    last_hit_effect.transform.position = last_target.position;

                    hit_effects.Add(last_hit_effect);

                    last_hit_effect.SetActive(true);
                }
                else
                {
                    GameObject last_hit_effect = Addon_manager.instance.bolt_normal_hit_effect_pooler.GetPooledGameObject();

                    Transform last_target = target_datas[j].target_health.Model.transform;

                    last_hit_effect.transform.position = last_target.position;

                    hit_effects.Add(last_hit_effect);

                    last_hit_effect.SetActive(true);
                }
                
            }

            target_datas[j].target_health.Damage(calculate_damage, player.Chain_lightning_attacker, 0f, 0f, Vector3.zero, is_critical);
        }


        // Follows the targets for effect_duration seconds. bolt_effects, hit_effects and
        // target_datas are read by the same index.
        float timer = 0f;
        while (timer < effect_duration)
        {
            timer += Time.deltaTime;

            for (int i = 0; i < bolt_effects.Count; i++)
            {

                if (bolt_effects[i].gameObject.activeInHierarchy)
                {
                    // Segment 0 follows the weapon only; with no weapon equipped, it is left where
                    // it is.
                    if (i == 0)
                    {
                        if(player.character_handle_weapon_script.CurrentWeapon != null)
                        {
                            if (target_datas[i].target_health.gameObject.activeInHierarchy)
                            {
                                bolt_effects[i].startPoint = player.character_handle_weapon_script.CurrentWeapon.transform.position;
                                bolt_effects[i].endPoint = target_datas[i].target_health.Model.transform.position;
                            }
                            else
                            {
                                bolt_effects[i].startPoint = player.character_handle_weapon_script.CurrentWeapon.transform.position;
                                bolt_effects[i].endPoint = target_datas[i].pos;
                            }
                        }
                        
                    }
                    else
                    {
                        if (target_datas[i - 1].target_health.gameObject.activeInHierarchy)
                        {
                            bolt_effects[i].startPoint = target_datas[i - 1].target_health.Model.transform.position;
                        }
                        else
                        {
                            bolt_effects[i].startPoint = target_datas[i - 1].pos;
                        }

                        if (target_datas[i].target_health.gameObject.activeInHierarchy)
                        {
                            bolt_effects[i].endPoint = target_datas[i].target_health.Model.transform.position;


                        }
                        else
                        {
                            bolt_effects[i].endPoint = target_datas[i].pos;
                        }


                        
                    }
                }
                else
                {
                    bolt_effects.Remove(bolt_effects[i]);
                }
            }

            for (int i = 0; i < hit_effects.Count; i++)
            {
                hit_effects[i].transform.position = target_datas[i].target_health.Model.transform.position;
            }
          

            yield return null;
        }

        // Same hand-off as the aimed path: the target is cleared, or re-picked when double bolts
        // are enabled.
        if (get_double_bolt_chance == false)
        {
            player.origin_hitted_target = null;
        }
        else
        {
            player.origin_hitted_target = player.Find_random_nearest_target();
        }
    }

    #endregion
    /// <summary>
    /// Registers this instance in Addon_manager, where the legend evolution addon reads it.
    /// </summary>
    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();
        Addon_manager.instance.addon_bolt_core_1_chain_lightning = this;
    }
}
