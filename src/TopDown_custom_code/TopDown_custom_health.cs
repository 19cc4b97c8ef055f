/*
 * Extends the engine's Health component with the game's own damage, shield, dodge and death rules,
 * used on both the player and enemies. A hit enters through Damage or Damage_Except_Floating_Text.
 * Each one runs early rejections (non-positive damage, dodge, shield charges), then stacks
 * percentage bonuses, then subtracts health, retargets AI and finally handles death or a player
 * revive. Shield charges are state shared by both paths: Shield_charge_co adds and expires them,
 * and the damage methods use up one per hit. Kill, SuperKill and Event_kill are separate death
 * paths. Initialization must run first, because it resolves the corpse pooler and the custom
 * character that the kill paths read. Update hides non-boss objects that stay dead too long.
 */
using MoreMountains.Feedbacks;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Dorsatra.Roguelike;

public class TopDown_custom_health : Health
{
    /// <summary>
    /// When true, Damage returns at once for any instigator tagged "EnemyBomb". Other instigators,
    /// and Damage_Except_Floating_Text, are not affected by this flag.
    /// </summary>
    [Header("에너미 공격 면역")]
    public bool isImmuneToEnemyAttack;
    /// <summary>
    /// Read by Kill and SuperKill. The reward feedback plays only when the ES3 key named by
    /// avatar_code exists and loads as false. A missing key plays nothing.
    /// </summary>
    public bool is_avatar_reward_monster;
    public MMFeedbacks avatar_reward_feedback;
    public string avatar_code;
    /// <summary>
    /// Resolved once in Initialization from deathRemainPoolerName. It stays null when no pooler of
    /// that name is found, and both corpse-spawning kill paths then skip the corpse.
    /// </summary>
    private MMSimpleObjectPooler deathRemainObjectPooler;
    //죽었을때 남는 시체 풀러 네임
    public string deathRemainPoolerName;
    //내 캐릭터 커스텀 스크립트 ( TopDown_custom_character )
    TopDown_custom_character custom_character_script;
    /// <summary>
    /// Played by Event_kill in place of the base DeathMMFeedbacks, so scripted deaths can look
    /// different from combat deaths.
    /// </summary>
    public MMFeedbacks event_death_feedbacks;
    /// <summary>
    /// Played by Damage on critical hits against Player, Enemy, MapObject or Enemy_object tagged
    /// targets.
    /// </summary>
    public MMFeedbacks critical_feedbacks;
    /// <summary>
    /// Played when a security-level penalty cuts a physical or critical hit to a fraction of its
    /// value.
    /// </summary>
    public MMFeedbacks block_feedbacks;
    /// <summary>
    /// Played on every OnEnable, so a pooled enemy replays it each time it is reused.
    /// </summary>
    public MMFeedbacks spawn_feedbacks;

    //에너미 방패 메카닉
    public GameObject shield_mech;
    /// <summary>
    /// shield_mech and this object are both deactivated, with no null check, when shield_count
    /// reaches zero in either damage method. Any object that can receive shield charges therefore
    /// needs both assigned.
    /// </summary>
    public GameObject shield_ice;

    /// <summary>
    /// Seconds that Shield_charge_co waits after a charge before it clears every remaining charge.
    /// </summary>
    public float shield_duration_time = 3f;
    public float initial_shield_duration_time = 3f;
    //에너미 정보 스크립트
    Dorsatra.Roguelike.Enemy_info enemy_info_script;

    public ParticleSystem spark_monster_shield;

    /// <summary>
    /// Each entry is played when is_shield_on blocks a hit in Damage. An empty array just skips the
    /// effects.
    /// </summary>
    public ParticleSystem[] shield_effects;

    /// <summary>
    /// A full block, separate from shield_count. While true, Damage discards every hit except those
    /// whose instigator is tagged "Special_dot_attacker". Damage_Except_Floating_Text does not
    /// check it.
    /// </summary>
    public bool is_shield_on;
    /// <summary>
    /// Feedback played together with shield_effects and the localized "Block" text when
    /// is_shield_on stops a hit.
    /// </summary>
    public MMFeedbacks ShieldBlockFeedbacks;
    //보스 체력인지
    public bool is_boss_health;
    //에너미 박스 컬라이머
    public BoxCollider2D box_collider;

    //보호막 충전 횟수
    public int shield_count;
    //보호막 온
    public bool shieldOn;

    /// <summary>
    /// Seconds the infection lines have been shown in VirusInfection; the display ends once this
    /// reaches infectEndTime.
    /// </summary>
    float infectCurrentTimer;
    /// <summary>
    /// Set when VirusInfection starts and cleared only in OnEnable. Because both damage methods
    /// check it, one activation of this object starts at most one infection.
    /// </summary>
    bool is_infection_start;
    float infectEndTime = 0.4f;
    /// <summary>
    /// Update adds frame time to this while a non-boss object sits at zero health. OnEnable and
    /// OnDisable reset it so a reused object starts from zero.
    /// </summary>
    float jombie_timer;
    float jombie_check_time = 2f;
    /// <summary>
    /// With a nonzero whirlwind_mace_value, non-player targets take that many percent extra: 100
    /// damage with a value of 25 becomes RoundToInt(100 + 25) = 125.
    /// </summary>
    public bool whirlwind_mace;
    public float whirlwind_mace_value;
    /// <summary>
    /// Extra damage percent while is_pointed is set: 100 becomes 100 + RoundToInt(100 * 0.2) = 120.
    /// Both Kill and SuperKill clear is_pointed.
    /// </summary>
    public float pointed_added_damage_percentage = 20f;
    public bool is_pointed;
    /// <summary>
    /// Radius used by Damage_Except_Floating_Text to pass its new target to nearby health
    /// components. Damage uses SoulCodeManager's infectRadius instead.
    /// </summary>
    public float caution_range = 5f;
    /// <summary>
    /// Runs the base Awake, then caches Enemy_info. The cached value is null on objects without
    /// that component, such as the player, and later code checks for that before using it.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        enemy_info_script = GetComponent<Dorsatra.Roguelike.Enemy_info>();
    }
    /// <summary>
    /// Resets per-life state so that pooled objects start clean: the dead timer, the infection
    /// flag, the main Collider2D and nav movement.
    /// </summary>
    protected override void OnEnable()
    {
        base.OnEnable();
        jombie_timer = 0f;
        is_infection_start = false;
        // GetComponent<Collider2D> is used directly, so the object is expected to carry one. It is
        // re-enabled here because the kill paths can disable colliders.
        var collider = GetComponent<Collider2D>();
        if (!collider.enabled)
        {
            collider.enabled = true;
        }
        PolyNavAgent_with_TopDownEngine polyNav = GetComponent<PolyNavAgent_with_TopDownEngine>();
        if (polyNav != null)
        {
            // Movement is restored only when the agent could move originally and the enemy is not
            // still spawning. Kill and SuperKill set isCanMove to false.
            if (polyNav.Origin_can_move && enemy_info_script != null && !enemy_info_script.isSpawning)
            {
                polyNav.isCanMove = true;
            }
        }
        spawn_feedbacks?.PlayFeedbacks();
    }
    protected override void OnDisable()
    {
        base.OnDisable();
        jombie_timer = 0f;
    }
    /// <summary>
    /// Runs base setup, then resolves the corpse pooler and the custom character. Both kill paths
    /// depend on these two references.
    /// </summary>
    public override void Initialization()
    {
        base.Initialization();
        if (deathRemainObjectPooler == null && deathRemainPoolerName != null)
        {
            // The lookup reads .transform directly, so an object named "Global_pools" must exist
            // in the scene. The pooler is then searched for among its direct children by name.
            Transform globalPool = GameObject.Find("Global_pools").transform;
            var pooler = globalPool.Find(deathRemainPoolerName);
            if (pooler != null)
            {
                deathRemainObjectPooler = pooler.GetComponent<MMSimpleObjectPooler>();
            }
        }
        // The cast gives null when the owning character is not a TopDown_custom_character. The
        // kill paths check for null, but the lethal-hit poisoning branches of both damage methods
        // read this field on Enemy-tagged objects without a check.
        custom_character_script = _character as TopDown_custom_character;
    }

    /// <summary>
    /// Coroutine started when a poisoned enemy takes a lethal hit. It spawns a virus host effect
    /// here and picks targets among the nearest enemies within infectRadius. It poisons the picked
    /// targets and draws a line to each for infectEndTime seconds. num caps how many nearest
    /// entries are examined; infectableNum caps how many are infected.
    /// </summary>
    public IEnumerator VirusInfection(int num)
    {
        // Set before anything else, so repeated lethal hits during the same activation do not
        // start a second infection.
        is_infection_start = true;
        infectCurrentTimer = 0f;
        GameObject pooledGO = SoulCodeManager.Instance.virusHostPooler.GetPooledGameObject();
        pooledGO.transform.position = transform.gameObject.transform.position;
        pooledGO.SetActive(true);

        List<InfectTargetInfo> infectTargets = new List<InfectTargetInfo>();
        var nearEnemies = CombatFomulas.Get_nearest_enemies(SoulCodeManager.Instance.infectRadius, transform.gameObject.transform.position);

        // Mathf.RoundToInt rounds halves to even. A poison stack of 1 gives 1.5, which rounds to
        // 2; a stack of 3 gives 4.5, which rounds to 4. A stack of 0 allows no targets, so only
        // the host effect appears.
        int infectableNum = Mathf.RoundToInt(custom_character_script.poison_current_stack * 1.5f);
        int totalInfectNum = 0;
        if (nearEnemies.Count > 0)
        {
            int toInfectNum = 0;
            // toInfectNum is the smaller of num and the number found. Only that many leading
            // entries are examined. For example, with num = 5, eight enemies found and
            // infectableNum = 3, entries 0 to 4 are scanned and at most 3 are kept. Entries
            // rejected because they are this character, dead or missing the component are not
            // replaced by later ones.
            if (nearEnemies.Count >= num)
            {
                toInfectNum = num;
            }
            else
            {
                toInfectNum = nearEnemies.Count;
            }
            for (int i = 0; i < toInfectNum; i++)
            {
                var target = nearEnemies[i].GetComponent<TopDown_custom_character>();
                if (target != null)
                {
                    if (target != custom_character_script)
                    {
                        if (target._health.CurrentHealth > 0)
                        {
                            if (totalInfectNum < infectableNum)
                            {
                                LineRenderer line = null;
                                GameObject pooledGO2 = SoulCodeManager.Instance.virusInfectionPooler.GetPooledGameObject();
                                pooledGO2.SetActive(true);
                                line = pooledGO2.GetComponent<LineRenderer>();

                                InfectTargetInfo info = new InfectTargetInfo();
                                info.infectTarget = target;
                                info.line = line;
                                infectTargets.Add(info);
                                totalInfectNum++;
                            }
                        }
                    }
                }
            }
        }
        if (infectTargets.Count > 0)
        {
            for (int i = 0; i < infectTargets.Count; i++)
            {
                // Targets that are already poisoned still get a line but are not poisoned a second
                // time.
                if (!infectTargets[i].infectTarget.im_poisoning)
                {
                    infectTargets[i].infectTarget.Get_Poison();
                }
            }
            // The lines are repositioned every frame so that they follow this model and the
            // targets as they move. Time.deltaTime builds up until infectEndTime, 0.4 seconds by
            // default.
            while (infectCurrentTimer < infectEndTime)
            {
                for (int i = 0; i < infectTargets.Count; i++)
                {
                    infectTargets[i].line.SetPosition(0, custom_character_script._health.Model.transform.position);
                    infectTargets[i].line.SetPosition(1, infectTargets[i].infectTarget._health.Model.transform.position);
                }
                infectCurrentTimer += Time.deltaTime;
                yield return null;
            }
            // Each line object is deactivated so that its pooler can hand it out again.
            for (int i = 0; i < infectTargets.Count; i++)
            {
                infectTargets[i].line.gameObject.SetActive(false);
            }
            infectTargets.Clear();
        }
    }
    /// <summary>
    /// Runs the game-specific death side effects, then hands the normal death sequence to
    /// base.Kill. Damage calls it when health reaches zero without a MasterHealth. The order below
    /// matters: the frozen check happens before status effects are cleared, and navigation stops
    /// before the corpse is placed.
    /// </summary>
    public override void Kill()
    {
        if (is_avatar_reward_monster)
        {
            if (ES3.KeyExists(avatar_code))
            {
                if (!ES3.Load<bool>(avatar_code))
                {
                    avatar_reward_feedback?.PlayFeedbacks();
                }
            }
        }
        // Disabled before any other step, so this box collider stops taking contacts while the
        // base death sequence and any destruction delay run.
        if (box_collider != null) box_collider.enabled = false;
        if (custom_character_script != null)
        {
            // The frozen state is read before Deactive_status_effects is called, so the ice break
            // feedback can still fire for a frozen target.
            if (custom_character_script.im_freezed)
            {
                custom_character_script.iceBreakFeedback?.PlayFeedbacks();
            }
        }
        if (custom_character_script != null)
        {
            custom_character_script.Deactive_status_effects();
            // AI deaths may fire the spread-bullet addon from this position and then raise a
            // monster death event. Any other character type raises a character death event
            // instead.
            if (_character.CharacterType == Character.CharacterTypes.AI)
            {
                if (Addon_manager.instance.spread_bullet_on)
                {
                    Addon_manager.instance.spread_bullet_weapon.SpawnProjectile(this.transform.position, 1, 1, true);
                }
                Roguelike_monster_event.Trigger(Roguelike_Monster_event_type.Death);
            }
            else
            {
                Roguelike_character_event.Trigger(Roguelike_character_event_type.Death);
            }
        }
        PolyNavAgent_with_TopDownEngine polyNav = GetComponent<PolyNavAgent_with_TopDownEngine>();
        if (polyNav != null)
        {
            polyNav.isCanMove = false;
        }
        is_pointed = false;
        // A corpse is placed only when the death position is valid on the current PolyNav2D map.
        // SuperKill places one without this check.
        if (deathRemainObjectPooler != null && PolyNav.PolyNav2D.current.PointIsValid(transform.position))
        {
            GameObject remainObj = deathRemainObjectPooler.GetPooledGameObject();
            remainObj.transform.position = this.transform.position;
            remainObj.gameObject.SetActive(true);
        }
        base.Kill();
    }
    /// <summary>
    /// Deactivates a non-boss object once its health has stayed at or below zero for
    /// jombie_check_time seconds (2 by default) while active. Bosses are left for other code to
    /// remove.
    /// </summary>
    private void Update()
    {
        if (CurrentHealth <= 0 && !is_boss_health && gameObject.activeInHierarchy)
        {
            jombie_timer += Time.deltaTime;
            if (jombie_timer >= jombie_check_time)
            {
                gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Death path that repeats Kill's side effects, except that it places the corpse without the
    /// nav-validity check. It then runs a full death sequence inline instead of calling base.Kill:
    /// it marks the character Dead, zeroes health, plays feedbacks, adds points, disables colliders
    /// and controllers, changes layers, invokes OnDeath and destroys the object.
    /// </summary>
    public void SuperKill()
    {
        if (is_avatar_reward_monster)
        {
            if (ES3.KeyExists(avatar_code))
            {
                if (!ES3.Load<bool>(avatar_code))
                {
                    avatar_reward_feedback?.PlayFeedbacks();
                }
            }
        }
        if (box_collider != null) box_collider.enabled = false;
        if (custom_character_script != null)
        {
            if (custom_character_script.im_freezed)
            {
                custom_character_script.iceBreakFeedback?.PlayFeedbacks();
            }
        }
        if (custom_character_script != null)
        {
            custom_character_script.Deactive_status_effects();
            if (_character.CharacterType == Character.CharacterTypes.AI)
            {
                if (Addon_manager.instance.spread_bullet_on)
                {
                    Addon_manager.instance.spread_bullet_weapon.SpawnProjectile(this.transform.position, 1, 1, true);
                }
                Roguelike_monster_event.Trigger(Roguelike_Monster_event_type.Death);
            }
            else
            {
                Roguelike_character_event.Trigger(Roguelike_character_event_type.Death);
            }
        }
        PolyNavAgent_with_TopDownEngine polyNav = GetComponent<PolyNavAgent_with_TopDownEngine>();
        if (polyNav != null)
        {
            polyNav.isCanMove = false;
        }
        is_pointed = false;
        if (deathRemainObjectPooler != null)
        {
            GameObject remainObj = deathRemainObjectPooler.GetPooledGameObject();
            remainObj.transform.position = this.transform.position;
            remainObj.gameObject.SetActive(true);
        }
        // The character is switched to the Dead condition and reset before health is zeroed. A
        // Player-tagged character type also raises PlayerDeath.
        if (_character != null)
        {
            _character.ConditionState.ChangeState(CharacterStates.CharacterConditions.Dead);
            _character.Reset();
            if (_character.CharacterType == Character.CharacterTypes.Player)
            {
                TopDownEngineEvent.Trigger(TopDownEngineEventTypes.PlayerDeath, _character);
            }
        }
        // Health goes to zero and damage is turned off right away, so hits during any destruction
        // delay are ignored.
        SetHealth(0);
        DamageDisabled();

        DeathMMFeedbacks?.PlayFeedbacks(this.transform.position);

        // adds points if needed.
        if (PointsWhenDestroyed != 0)
        {
            // Points are added only when PointsWhenDestroyed is nonzero; a negative value passes
            // through unchanged.
            TopDownEnginePointEvent.Trigger(PointsMethods.Add, PointsWhenDestroyed);
        }

        if (_animator != null)
        {
            _animator.SetTrigger("Death");
        }
        // disable the collider if needed
        if (DisableCollisionsOnDeath)
        {
            // The object's own 2D and 3D colliders, and the controller's collisions, are switched
            // off only when DisableCollisionsOnDeath is set.
            if (_collider2D != null) { _collider2D.enabled = false; }
            if (_collider3D != null) { _collider3D.enabled = false; }
            if (_controller != null)
            {
                _controller.CollisionsOff();
            }

            // Child colliders are disabled only when DisableChildCollisionsOnDeath is also set, so
            // that flag has no effect on its own.
            if (DisableChildCollisionsOnDeath)
            {
                Collider2D[] childrenCollider2D = this.gameObject.GetComponentsInChildren<Collider2D>();
                foreach (Collider2D childCollider2D in childrenCollider2D)
                {
                    childCollider2D.enabled = false;
                }
                Collider[] childrenCollider3D = this.gameObject.GetComponentsInChildren<Collider>();
                foreach (Collider childCollider3D in childrenCollider3D)
                {
                    childCollider3D.enabled = false;
                }
            }
        }

        // With ChangeLayersRecursivelyOnDeath set, every child also moves to LayerOnDeath;
        // otherwise only this object changes layer.
        if (ChangeLayerOnDeath)
        {
            this.gameObject.layer = LayerOnDeath.LayerIndex;
            if (ChangeLayersRecursivelyOnDeath)
            {
                this.transform.ChangeLayersRecursively(LayerOnDeath.LayerIndex);
            }
        }

        if (OnDeath != null) OnDeath();
        if (DisableControllerOnDeath && (_controller != null)) { _controller.enabled = false; }
        if (DisableControllerOnDeath && (_characterController != null)) { _characterController.enabled = false; }
        if (DisableModelOnDeath && (Model != null)) { Model.SetActive(false); }

        // Invoke finds DestroyObject by its string name, so renaming that method would silently
        // stop delayed destruction. A delay of zero or less destroys at once.
        if (DelayBeforeDestruction > 0f)
        {
            Invoke("DestroyObject", DelayBeforeDestruction);
        }
        else
        {
            DestroyObject();
        }
    }
    /// <summary>
    /// Scripted death that sets the Dead condition, zeroes health and runs the collider, layer,
    /// controller, model and destruction steps. It skips the reward, status effects, death events,
    /// corpse, nav stop and OnDeath, and plays event_death_feedbacks instead of DeathMMFeedbacks.
    /// </summary>
    public virtual void Event_kill()
    {
        if (_character != null)
        {
            _character.ConditionState.ChangeState(CharacterStates.CharacterConditions.Dead);
            _character.Reset();
            if (_character.CharacterType == Character.CharacterTypes.Player)
            {
                TopDownEngineEvent.Trigger(TopDownEngineEventTypes.PlayerDeath, _character);
            }
        }
        // Health is zeroed and damage disabled before the feedback plays. After this, Update will
        // hide a non-boss object within jombie_check_time if the destruction steps leave it
        // active.
        SetHealth(0);
        DamageDisabled();

        event_death_feedbacks?.PlayFeedbacks();

        // adds points if needed.
        if (PointsWhenDestroyed != 0)
        {
            TopDownEnginePointEvent.Trigger(PointsMethods.Add, PointsWhenDestroyed);
        }

        if (_animator != null)
        {
            _animator.SetTrigger("Death");
        }
        // disable the collider if needed
        if (DisableCollisionsOnDeath)
        {
            if (_collider2D != null) { _collider2D.enabled = false; }
            if (_collider3D != null) { _collider3D.enabled = false; }
            if (_controller != null)
            {
                _controller.CollisionsOff();
            }

            if (DisableChildCollisionsOnDeath)
            {
                Collider2D[] childrenCollider2D = this.gameObject.GetComponentsInChildren<Collider2D>();
                foreach (Collider2D childCollider2D in childrenCollider2D)
                {
                    childCollider2D.enabled = false;
                }
                Collider[] childrenCollider3D = this.gameObject.GetComponentsInChildren<Collider>();
                foreach (Collider childCollider3D in childrenCollider3D)
                {
                    childCollider3D.enabled = false;
                }
            }
        }

        if (ChangeLayerOnDeath)
        {
            this.gameObject.layer = LayerOnDeath.LayerIndex;
            if (ChangeLayersRecursivelyOnDeath)
            {
                this.transform.ChangeLayersRecursively(LayerOnDeath.LayerIndex);
            }
        }

        if (DisableControllerOnDeath && (_controller != null)) { _controller.enabled = false; }
        if (DisableControllerOnDeath && (_characterController != null)) { _characterController.enabled = false; }
        if (DisableModelOnDeath && (Model != null)) { Model.SetActive(false); }

        if (DelayBeforeDestruction > 0f)
        {
            Invoke("DestroyObject", DelayBeforeDestruction);
        }
        else
        {
            DestroyObject();
        }
    }

    /// <summary>
    /// -1 means the saved dodge total has not been loaded yet. The first successful dodge loads
    /// "Dodge_count" from ES3, or creates it at 0. current_dodge_count counts dodges since this
    /// component was created and is not reset on enable.
    /// </summary>
    int total_dodge_count = -1;
    int current_dodge_count = 0;
    /// <summary>
    /// Writes total_dodge_count plus current_dodge_count back to ES3 under "Dodge_count". The dodge
    /// branches only read that key, so new dodges are saved only when this method is called.
    /// </summary>
    public void Dodge_count()
    {
        int value = 0;
        value += total_dodge_count;
        value += current_dodge_count;
        ES3.Save<int>("Dodge_count", value);
    }

    /// <summary>
    /// Caches the ES3 "Shinobi_locked" flag as "true" or "false"; an empty string means it has not
    /// been read yet. It is set to "false" after unlocking so the unlock cannot repeat.
    /// </summary>
    string isShinobiLock = "";
    /// <summary>
    /// A second damage entry that shows no damage numbers. Compared with Damage, it has no bomb
    /// immunity, full-shield block, boss scaling, security penalties, overkill bomb or kill-type
    /// events. Its lethal poison branch rolls a chance where Damage does not, and it alerts
    /// neighbours within caution_range. Everything else follows the same order: dodge, bonuses,
    /// shield, rejection checks, subtraction, retargeting and death.
    /// </summary>
    public void Damage_Except_Floating_Text(int damage, GameObject instigator, float flickerDuration, float invincibilityDuration, Vector3 damageDirection, bool critical)
    {
        if (damage <= 0) return;
        // Only Player-tagged objects with a positive dodge chance can dodge. A dodge grants
        // invincibility and returns before shields, bonuses and health are touched.
        if (gameObject.CompareTag("Player") && Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.dodgeChanceValue > 0)
        {
            if (CombatFomulas.Get_bool_by_random_value(Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.dodgeChanceValue))
            {
                if (total_dodge_count == -1)
                {
                    if (ES3.KeyExists("Dodge_count"))
                    {
                        total_dodge_count = ES3.Load<int>("Dodge_count");
                    }
                    else
                    {
                        ES3.Save<int>("Dodge_count", 0);
                        total_dodge_count = 0;
                    }
                }
                current_dodge_count++;
                Debug.Log(total_dodge_count + current_dodge_count);
                // The unlock check runs once the saved total plus this session's dodges reaches
                // 30. For example, a saved 27 plus 3 dodges this session gives 30.
                if(total_dodge_count + current_dodge_count >= 30)
                {
                    Debug.Log("aaaaa");
                    if (string.IsNullOrEmpty(isShinobiLock))
                    {
                        if (ES3.Load<bool>("Shinobi_locked"))
                        {
                            isShinobiLock = "true";
                        }
                        else
                        {
                            isShinobiLock = "false";
                        }
                        Debug.Log(isShinobiLock);
                    }
                    Debug.Log((!Avatar_condition_data.unlocked_avatar_list.Contains("Shinobi")).ToString());
                    // The unlock needs both the saved flag saying locked and "Shinobi" missing
                    // from the in-memory unlocked list. It then clears the saved flag, shows the
                    // notice and adds the name to the list.
                    if (isShinobiLock.Equals("true"))
                    {
                        if (!Avatar_condition_data.unlocked_avatar_list.Contains("Shinobi"))
                        {
                            Debug.Log("Open");
                            ES3.Save<bool>("Shinobi_locked", false);
                            isShinobiLock = "false";
                            Infinity_mode_game_manager.instance.Open_avatar_unlock_notice("Shinobi");
                            Avatar_condition_data.unlocked_avatar_list.Add("Shinobi");
                        }
                    }
                }
                // The dodge label is the localized "Dodge" text with "!!" appended, spawned 3
                // units above the object.
                string text = string.Format("{0}!!", Infinity_mode_data_manager.Instance.Get_localized_text("System_text_DT", "Dodge"));
                Damage_ui_manager.instance.player_discript_number.Spawn(new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 3f, gameObject.transform.position.z), text);

                DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("Dodge");
                DamageDisabled();
                StartCoroutine(DamageEnabled(invincibilityDuration));
                return;
            }
        }
        // The pointed bonus is applied before the shield check, so a shield charge absorbs the hit
        // whatever its size.
        if (is_pointed)
        {
            damage += (Mathf.RoundToInt(damage * (pointed_added_damage_percentage * 0.01f)));
        }
        // Each hit removes exactly one charge regardless of damage, then returns with
        // invincibility for invincibilityDuration. The shield visuals are hidden when the last
        // charge goes.
        if (shield_count > 0)
        {
            shield_count--;
            DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("Shield_damaged");

            Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.camera_shake_feedbacks?.PlayFeedbacks();

            // When the ice shield ability is enabled, an ice break effect spawns here on every
            // absorbed hit, not only on the last one.
            if (Addon_manager.instance.ice_shield_skill_ability.enabled)
            {
                GameObject pooledGO = Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.iceShieldBreakOra_pooler.GetPooledGameObject();
                pooledGO.transform.position = transform.position;
                pooledGO.SetActive(true);
            }

            if (shield_count == 0)
            {
                shieldOn = false;
                DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("Shield_break");

                shield_mech.SetActive(false);
                shield_ice.SetActive(false);
            }
            DamageDisabled();
            StartCoroutine(DamageEnabled(invincibilityDuration));
            return;
        }
        // whirlwind_mace_value is divided as a float, so fractional percents work. 40 damage at
        // 12.5 gives RoundToInt(45) = 45.
        if (!gameObject.CompareTag("Player"))
        {
            if (whirlwind_mace_value != 0)
            {
                if (whirlwind_mace)
                {
                    damage = Mathf.RoundToInt(damage + (damage * (whirlwind_mace_value / 100)));
                }
            }
        }
        // The instigator's tag picks the bonus: Normal_attacker uses the howitzer debuff percent
        // and Call_attacker uses the wolf-target percent. Special_attacker and Mixed_attacker get
        // no bonus here.
        if (instigator.gameObject.CompareTag("Normal_attacker"))
        {
            if (custom_character_script != null)
            {
                if (custom_character_script.howitzer_target_taken_damage_up_debuff_value.Value > 0)
                {
                    damage += (Mathf.RoundToInt(damage * (custom_character_script.howitzer_target_taken_damage_up_debuff_value.Value * 0.01f)));
                }
            }
        }
        else if (instigator.gameObject.CompareTag("Call_attacker"))
        {
            if (custom_character_script != null)
            {
                if (custom_character_script.im_wolf_target)
                {
                    damage += (Mathf.RoundToInt(damage * Status_effect_manager.instance.wolf_target_added_damage_percentage * 0.01f));
                }
            }
        }
        else if (instigator.gameObject.CompareTag("Special_attacker"))
        {
        }
        else if (instigator.gameObject.CompareTag("Mixed_attacker"))
        {
        }
        // Ice beam level 4 adds its percent to Normal_attacker hits on frozen targets. The shatter
        // feedback checks lethality before the freeze bonus below is added, and before the
        // invulnerability check, so it can play on a hit that is later rejected.
        if (Addon_manager.instance.addon_ice_core_1_beam)
        {
            if (Addon_manager.instance.addon_ice_core_1_beam.addon_level == 4)
            {
                if (custom_character_script != null)
                {
                    if (custom_character_script.im_freezed)
                    {
                        if (instigator.gameObject.CompareTag("Normal_attacker"))
                        {
                            damage += (Mathf.RoundToInt(damage * (Addon_manager.instance.addon_ice_core_1_beam.ice_beam_level_4_add_damage_percentage * 0.01f)));
                            if (damage >= CurrentHealth)
                            {
                                custom_character_script.iceShatterFeedback?.PlayFeedbacks();
                            }
                        }
                    }
                }
            }
        }
        // Each bonus multiplies the value left by the previous ones, so they compound. For
        // example, 100 becomes 120 after pointed, 130 after howitzer 10 percent, and
        // RoundToInt(130 * 0.2) = 26 more, 156, from freezing.
        if (Addon_manager.instance.ice_freeze_damage_on)
        {
            if (custom_character_script != null)
            {
                if (custom_character_script.im_freezed)
                {
                    damage += (Mathf.RoundToInt(damage * (Addon_manager.instance.ice_freeze_added_final_percentage * 0.01f)));
                }
            }
        }
        // Invulnerability and the enabled flag are checked only after dodge and shield handling,
        // so those paths can still run on an invulnerable or disabled component.
        if (Invulnerable || ImmuneToDamage) { return; }
        if (!this.enabled) { return; }
        if (gameObject.CompareTag("Player"))
        {
            DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("Player_damaged");
            Roguelike_character_event.Trigger(Roguelike_character_event_type.Damaged);

        }
        // For a critical hit on a non-player target with both the crit-shot flag and addon active,
        // a pooled projectile spawns at the model. It carries critShotDamage and is rotated to
        // point away from the player. A target directly right of the player gives 0 degrees;
        // directly above gives 90.
        if (!gameObject.CompareTag("Player"))
        {
            if (SoulCodeManager.Instance.is_sap_criticalShot_on)
            {
                if (critical)
                {
                    if (Addon_manager.instance.addon_critical_core_2_criticalAttack)
                    {
                        //투사체 플레이 위치
                        Vector3 dir = Model.transform.position - Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.transform.position;
                        Vector3 normalized = dir.normalized;
                        GameObject pooledGO = SoulCodeManager.Instance.critShotPooler.GetPooledGameObject();
                        pooledGO.GetComponent<Dorsatra.Roguelike.TopDown_Custom.TopDown_Custom_DamageOnTouch>().DamageCaused = SoulCodeManager.Instance.critShotDamage;
                        pooledGO.transform.position = Model.transform.position;
                        pooledGO.SetActive(true);
                        SoulCodeManager.Instance.critShotFeedback?.PlayFeedbacks();
                        Quaternion rotation = Quaternion.Euler(Mathf.Clamp(Mathf.Atan2(normalized.y, normalized.x) * Mathf.Rad2Deg, -180, 180) * Vector3.forward);
                        pooledGO.transform.rotation = rotation;
                    }
                }
            }
        }
        // A lethal hit on a poisoned enemy may start an infection. The target count is infect_nums
        // from SoulCodeManager, plus the support addon's infect number when both the addon and the
        // virus weapon are active. The support addon alone uses its own number after a percent
        // roll.
        if (damage >= CurrentHealth)
        {
            if (gameObject.CompareTag("Enemy"))
            {
                if (custom_character_script.im_poisoning)
                {
                    if (Addon_manager.instance.addon_poison_support_1)
                    {
                        if (Addon_manager.instance.addon_Poison_Core_1_PoisonWeapon)
                        {
                            if (SoulCodeManager.Instance.is_sae_virusWeapon_on)
                            {
                                if (!is_infection_start)
                                {
                                    StartCoroutine(VirusInfection(SoulCodeManager.Instance.infect_nums + Addon_manager.instance.addon_poison_support_1.level_1_infect_num));
                                }
                            }
                            else
                            {
                                if (CombatFomulas.Get_bool_by_random_value(Addon_manager.instance.addon_poison_support_1.level_1_infect_chance_percentage))
                                {
                                    if (!is_infection_start)
                                    {
                                        StartCoroutine(VirusInfection(Addon_manager.instance.addon_poison_support_1.level_1_infect_num));
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (CombatFomulas.Get_bool_by_random_value(Addon_manager.instance.addon_poison_support_1.level_1_infect_chance_percentage))
                            {
                                if (!is_infection_start)
                                {
                                    StartCoroutine(VirusInfection(Addon_manager.instance.addon_poison_support_1.level_1_infect_num));
                                }
                            }
                        }
                    }
                    else
                    {
                        if (Addon_manager.instance.addon_Poison_Core_1_PoisonWeapon)
                        {
                            if (SoulCodeManager.Instance.is_sae_virusWeapon_on)
                            {
                                if (!is_infection_start)
                                {
                                    StartCoroutine(VirusInfection(SoulCodeManager.Instance.infect_nums));
                                }
                            }
                        }
                    }
                }
            }
        }

        // A hit on an object that is already dead stops here, after the feedbacks and effects
        // above have run. An InitialHealth of 0 lets hits continue even at zero health.
        if ((CurrentHealth <= 0) && (InitialHealth != 0))
        {
            return;
        }
        // newHealth captures health before this hit (the master's when present) and is passed as
        // the last argument of MMDamageTakenEvent.
        float newHealth = CurrentHealth;
        // With a MasterHealth, the damage goes to the master's pool and this object's
        // CurrentHealth is left as it is.
        if (MasterHealth != null)
        {
            newHealth = MasterHealth.CurrentHealth;
            MasterHealth.SetHealth(MasterHealth.CurrentHealth - damage);
        }
        else
        {
            SetHealth(CurrentHealth - damage);
        }

        LastDamage = damage;
        LastDamageDirection = damageDirection;

        if (OnHit != null)
        {
            OnHit();
        }

        // Invincibility is granted only for a positive duration; zero lets the next hit land
        // immediately.
        if (invincibilityDuration > 0)
        {
            DamageDisabled();
            StartCoroutine(DamageEnabled(invincibilityDuration));
        }

        MMDamageTakenEvent.Trigger(_character, instigator, CurrentHealth, damage, newHealth);

        if (_animator != null)
        {
            _animator.SetTrigger("Damage");
        }

        if (damage > 0)
        {
            if (FeedbackIsProportionalToDamage)
            {
                DamageMMFeedbacks?.PlayFeedbacks(this.transform.position, damage);
            }
            else
            {
                DamageMMFeedbacks?.PlayFeedbacks(this.transform.position);
            }
        }

        UpdateHealthBar(true);

        // Retargeting runs only for AI objects that have no target yet. A projectile's
        // DamageOnTouch owner replaces the instigator. A source that is not on the Player layer
        // returns here, which also skips the death handling further down.
        AIBrain brain = GetComponent<AIBrain>();
        if (brain != null)
        {
            if (brain.Target == null)
            {
                GameObject navPoint = instigator;
                DamageOnTouch damageOnTouch = instigator.GetComponent<DamageOnTouch>();
                if ((instigator.gameObject != Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance) && (damageOnTouch != null))
                {
                    navPoint = damageOnTouch.Owner;
                }
                if (navPoint != null)
                {
                    if (navPoint.layer != LayerMask.NameToLayer("Player"))
                    {
                        return;
                    }
                    else
                    {
                        brain.Target = navPoint.transform;
                        // Every health component of this type within caution_range, this one
                        // included, gets the same target through Set_Target.
                        var multiple = CombatFomulas.Get_nearest_enemies(caution_range, gameObject.transform.position);
                        for (int i = 0; i < multiple.Count; i++)
                        {
                            var m_health = multiple[i].GetComponent<TopDown_custom_health>();
                            if (m_health != null)
                            {
                                m_health.Set_Target(navPoint.transform);
                            }
                        }
                    }
                }
            }
        }

        // When the master pool empties, this raises Kill_monster regardless of tag, records the
        // instigator as the damage meter's death cause and kills the master. This object's own
        // Kill is not called here.
        if (MasterHealth != null)
        {
            if(MasterHealth.CurrentHealth <= 0)
            {
                Roguelike_character_event.Trigger(Roguelike_character_event_type.Kill_monster, gameObject);
                MasterHealth.CurrentHealth = 0;
                if (Damage_meter_manager.instance != null)
                {
                    Damage_meter_manager.instance.death_cause = instigator;
                }
                MasterHealth.Kill();
                return;
            }
        }
        else
        {
            // Without a master, zero health raises Kill_monster for Enemy-tagged objects and
            // Kill_boss for bosses. It then either revives the player or kills the object.
            if (CurrentHealth <= 0)
            {
                if (gameObject.CompareTag("Enemy"))
                {
                    Roguelike_character_event.Trigger(Roguelike_character_event_type.Kill_monster, gameObject);
                }
                if(enemy_info_script != null)
                {
                    if(enemy_info_script.type == Dorsatra.Roguelike.Enemy_tag.Boss)
                    {
                        Roguelike_character_event.Trigger(Roguelike_character_event_type.Kill_boss, gameObject);
                    }
                }
                if (gameObject.CompareTag("Player"))
                {
                    // One life is spent per death. With 2 lives the count drops to 1 and the
                    // player revives; with 1 life it drops to 0 and Kill runs. In skul mode a
                    // revive sets both maximum and current health to 1.
                    Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.life--;
                    if (Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.life > 0)
                    {
                        Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.Revive();
                        if (Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.is_skul)
                        {
                            Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.player_health.MaximumHealth = 1;
                            Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.player_health.CurrentHealth = 1;
                            Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.player_health.UpdateHealthBar(true);
                        }
                        ReviveMarkManager.Instance.DisappearInsideMark();
                        return;
                    }
                }
                // Negative overshoot is clamped to zero before Kill runs.
                CurrentHealth = 0;
                Kill();
            }
        }
    }
    /// <summary>
    /// Main damage entry, overriding the base Damage. It runs bomb immunity, the full shield block,
    /// boss scaling, dodge, compounding bonuses, shield charges, floating numbers with security
    /// penalties, the overkill bomb, kill-type events, then health subtraction, AI alerting and
    /// death or revive.
    /// </summary>
    public override void Damage(int damage, GameObject instigator, float flickerDuration, float invincibilityDuration, Vector3 damageDirection, bool critical)
    {
        if (damage <= 0) return;
        if (isImmuneToEnemyAttack)
        {
            if (instigator.CompareTag("EnemyBomb"))
            {
                return;
            }
        }
        // Instigators tagged "Special_dot_attacker" bypass the is_shield_on block; every other hit
        // is absorbed completely while it is on.
        if (!instigator.gameObject.CompareTag("Special_dot_attacker"))
        {
            if (is_shield_on)
            {
                //도트데미지는 방패 무시
                if (shield_effects.Length > 0)
                {
                    for (int i = 0; i < shield_effects.Length; i++)
                    {
                        shield_effects[i].Play();
                    }
                }
                ShieldBlockFeedbacks?.PlayFeedbacks();
                string text = $"{Infinity_mode_data_manager.Instance.Get_localized_text("System_text_DT", "Block")}!!";
                Damage_ui_manager.instance.player_discript_number.Spawn(new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 3f, gameObject.transform.position.z), text);
                return;
            }
        }
        // For bosses, damage is replaced by Calculate_boss_attack_damage from the character's base
        // status. The HP percentage text uses health before this hit: 4500 of 10000 shows
        // "45.00%".
        if (enemy_info_script)
        {
            if (enemy_info_script.type == Dorsatra.Roguelike.Enemy_tag.Boss)
            {
                damage = (int)CombatFomulas.Calculate_boss_attack_damage(Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.character_status_base, damage);
                // enemy_id decides which label is updated: "Valkyrie_Melee" and "Valkyrie_Ranger"
                // have their own labels, and any other boss uses the generic boss label. Each
                // label is written only when it is assigned.
                if (enemy_info_script.enemy_id.Contains("Valkyrie_Melee"))
                {
                    if (Infinity_mode_game_manager.instance.tween_melee_percentage_text)
                    {
                        float melee_percentage = ((float)CurrentHealth / (float)MaximumHealth) * 100;
                        Infinity_mode_game_manager.instance.tween_melee_percentage_text.text = melee_percentage.ToString("N2") + "%";
                    }
                }
                else if (enemy_info_script.enemy_id.Contains("Valkyrie_Ranger"))
                {
                    if (Infinity_mode_game_manager.instance.tween_ranger_percentage_text)
                    {
                        float ranger_percentage = ((float)CurrentHealth / (float)MaximumHealth) * 100;
                        Infinity_mode_game_manager.instance.tween_ranger_percentage_text.text = ranger_percentage.ToString("N2") + "%";
                    }
                }
                else
                {
                    if (Infinity_mode_game_manager.instance.boss_hp_percentage_text)
                    {
                        float hp_percentage = ((float)CurrentHealth / (float)MaximumHealth) * 100;
                        Infinity_mode_game_manager.instance.boss_hp_percentage_text.text = hp_percentage.ToString("N2") + "%";
                    }
                }
                // When the gold mining soul code is active, each boss hit rolls its percent chance
                // to drop a coin. The coin jumps from this position to a point from
                // Get_random_circle_point_position with 5 and this position.
                if (SoulCodeManager.Instance)
                {
                    if (SoulCodeManager.Instance.is_support_3_sc_gold_mining_machine)
                    {
                        if (CombatFomulas.Get_bool_by_random_value(SoulCodeManager.Instance.support_3_sc_gold_mine_boss_percentage))
                        {
                            Drop_item_manager.instance.Drop_coin_jump(base.transform.position, CombatFomulas.Get_random_circle_point_position(5, base.transform.position));
                        }
                    }
                }
            }
        }
        // Same dodge handling as Damage_Except_Floating_Text. Only Player-tagged objects can
        // dodge, and a dodge returns with invincibility before shields and bonuses.
        if (gameObject.CompareTag("Player"))
        {
            if (Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.dodgeChanceValue > 0)
            {
                if (CombatFomulas.Get_bool_by_random_value(Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.dodgeChanceValue))
                {
                    if (total_dodge_count == -1)
                    {
                        if (ES3.KeyExists("Dodge_count"))
                        {
                            total_dodge_count = ES3.Load<int>("Dodge_count");
                        }
                        else
                        {
                            ES3.Save<int>("Dodge_count", 0);
                            total_dodge_count = 0;
                        }
                    }
                    current_dodge_count++;
                    // Reaching 30 combined dodges triggers the one-time unlock check.
                    // isShinobiLock caches the ES3 flag so it is read once per component.
                    if (total_dodge_count + current_dodge_count >= 30)
                    {
                        if (string.IsNullOrEmpty(isShinobiLock))
                        {
                            if (ES3.Load<bool>("Shinobi_locked"))
                            {
                                isShinobiLock = "true";
                            }
                            else
                            {
                                isShinobiLock = "false";
                            }
                        }
                        if (isShinobiLock.Equals("true"))
                        {
                            if (!Avatar_condition_data.unlocked_avatar_list.Contains("Shinobi"))
                            {
                                ES3.Save<bool>("Shinobi_locked", false);
                                isShinobiLock = "false";
                                Infinity_mode_game_manager.instance.Open_avatar_unlock_notice("Shinobi");
                                Avatar_condition_data.unlocked_avatar_list.Add("Shinobi");
                            }
                        }
                    }
                    string text = $"{Infinity_mode_data_manager.Instance.Get_localized_text("System_text_DT", "Dodge")}!!";
                    Damage_ui_manager.instance.player_discript_number.Spawn(new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 3f, gameObject.transform.position.z), text);

                    DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("Dodge");
                    DamageDisabled();
                    StartCoroutine(DamageEnabled(invincibilityDuration));
                    return;
                }
            }
        }
        // The pointed bonus comes before the shield check, as in the other damage path.
        if (is_pointed)
        {
            damage += (Mathf.RoundToInt(damage * (pointed_added_damage_percentage * 0.01f)));
        }
        // One shield charge absorbs one hit of any size and grants invincibility; the visuals turn
        // off with the last charge.
        if (shield_count > 0)
        {
            shield_count--;
            DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("Shield_damaged");
            Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.camera_shake_feedbacks?.PlayFeedbacks();
            if (Addon_manager.instance.ice_shield_skill_ability.enabled)
            {
                var pooledGO = Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.iceShieldBreakOra_pooler.GetPooledGameObject();
                pooledGO.transform.position = transform.position;
                pooledGO.SetActive(true);
            }

            if (shield_count == 0)
            {
                shieldOn = false;
                DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("Shield_break");

                shield_mech.SetActive(false);
                shield_ice.SetActive(false);
            }
            DamageDisabled();
            StartCoroutine(DamageEnabled(invincibilityDuration));
            return;
        }
        if (!gameObject.CompareTag("Player"))
        {
            if (whirlwind_mace_value != 0)
            {
                if (whirlwind_mace)
                {
                    damage = Mathf.RoundToInt(damage + (damage * (whirlwind_mace_value / 100)));
                }
            }
        }
        // The tag-based bonuses, the ice beam bonus and the freeze bonus compound in this order,
        // each applied to the already-raised value.
        if (instigator.gameObject.CompareTag("Normal_attacker"))
        {
            if (custom_character_script != null)
            {
                if (custom_character_script.howitzer_target_taken_damage_up_debuff_value.Value > 0)
                {
                    damage += (Mathf.RoundToInt(damage * (custom_character_script.howitzer_target_taken_damage_up_debuff_value.Value * 0.01f)));
                }
            }
        }
        else if (instigator.gameObject.CompareTag("Call_attacker"))
        {
            if (custom_character_script != null)
            {
                if (custom_character_script.im_wolf_target)
                {
                    damage += (Mathf.RoundToInt(damage * Status_effect_manager.instance.wolf_target_added_damage_percentage * 0.01f));
                }
            }
        }
        else if (instigator.gameObject.CompareTag("Special_attacker"))
        {
        }
        else if (instigator.gameObject.CompareTag("Mixed_attacker"))
        {
        }
        if (Addon_manager.instance.addon_ice_core_1_beam)
        {
            if (Addon_manager.instance.addon_ice_core_1_beam.addon_level == 4)
            {
                if (custom_character_script != null)
                {
                    if (custom_character_script.im_freezed)
                    {
                        if (instigator.gameObject.CompareTag("Normal_attacker"))
                        {
                            damage += (Mathf.RoundToInt(damage * (Addon_manager.instance.addon_ice_core_1_beam.ice_beam_level_4_add_damage_percentage * 0.01f)));
                            if (damage >= CurrentHealth)
                            {
                                custom_character_script.iceShatterFeedback?.PlayFeedbacks();
                            }
                        }
                    }
                }
            }
        }
        if (Addon_manager.instance.ice_freeze_damage_on)
        {
            if (custom_character_script != null)
            {
                if (custom_character_script.im_freezed)
                {
                    damage += (Mathf.RoundToInt(damage * (Addon_manager.instance.ice_freeze_added_final_percentage * 0.01f)));
                }
            }
        }
        // Rejection checks come after dodge and shield handling, as in the other damage path.
        if (Invulnerable || ImmuneToDamage) { return; }
        if (!this.enabled) { return; }

        if (gameObject.CompareTag("Player"))
        {
            DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("Player_damaged");
            Roguelike_character_event.Trigger(Roguelike_character_event_type.Damaged);

        }
        // Floating numbers are shown only for Player, Enemy, MapObject and Enemy_object tags.
        // Security penalties applied here change the damage actually subtracted. When
        // Security_level_manager.Instance is null, Call, Special and dot hits show no number at
        // all.
        if (damage > 0)
        {
            if (gameObject.CompareTag("Player") || gameObject.CompareTag("Enemy") || gameObject.CompareTag("MapObject") || gameObject.CompareTag("Enemy_object"))
            {
                if (critical)
                {
                    critical_feedbacks?.PlayFeedbacks();
                    // The physical damage penalty cuts critical hits to 30 percent: 100 becomes
                    // 30.
                    if(Security_level_manager.Instance != null)
                    {
                        if(Security_level_manager.Instance.is_penalty_immune_physicalDamage_2)
                        {
                            damage = Mathf.RoundToInt(damage * 0.3f);
                            block_feedbacks?.PlayFeedbacks();
                        }
                    }
                    // A negative critical multiple selects the reverse-critical number style; the
                    // amount shown is the same.
                    if (Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.character_status_base.critical_multiple.Value < 0)
                    {
                        Damage_ui_manager.instance.player_reverseCritical_attack_damage.Spawn(new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 2f, gameObject.transform.position.z), damage);
                    }
                    else
                    {
                        Damage_ui_manager.instance.player_critical_attack_damage.Spawn(new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 2f, gameObject.transform.position.z), damage);
                    }
                }
                else
                {
                    // Non-critical Normal_attacker hits are halved under the physical penalty: 75
                    // becomes RoundToInt(37.5) = 38.
                    if (instigator.gameObject.CompareTag("Normal_attacker"))
                    {
                        if (Security_level_manager.Instance != null)
                        {
                            if (Security_level_manager.Instance.is_penalty_immune_physicalDamage_2)
                            {
                                damage = Mathf.RoundToInt(damage * 0.5f);
                                block_feedbacks?.PlayFeedbacks();
                            }
                        }
                        Damage_ui_manager.instance.physical_attack_damage.Spawn(new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 2f, gameObject.transform.position.z), damage);
                    }
                    else if (instigator.gameObject.CompareTag("Call_attacker"))
                    {
                        // Under summon immunity, Call_attacker damage becomes 0, or 1 against
                        // MapObject targets, and the immune text replaces the number.
                        if (Security_level_manager.Instance != null)
                        {
                            if (Security_level_manager.Instance.is_penalty_immune_summonDamage_1)
                            {
                                Damage_ui_manager.instance.summon_damage_immune_text.Spawn(new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 2f, gameObject.transform.position.z));
                                damage = 0;
                                if (gameObject.CompareTag("MapObject"))
                                {
                                    damage = 1;
                                }
                            }
                            else
                            {
                                Damage_ui_manager.instance.summon_attack_damage.Spawn(new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 2f, gameObject.transform.position.z), damage);
                            }
                        }
                    }
                    else if (instigator.gameObject.CompareTag("Special_attacker"))
                    {
                        // Under elemental immunity, Special_attacker hits drop to 0, or 1 against
                        // MapObject targets. Special_dot_attacker below follows the same rule.
                        if (Security_level_manager.Instance != null)
                        {
                            if (Security_level_manager.Instance.is_penalty_immune_elementalDamage_0)
                            {
                                damage = 0;
                                if (gameObject.CompareTag("MapObject"))
                                {
                                    damage = 1;
                                }
                                Damage_ui_manager.instance.elemental_damage_immune_text.Spawn(new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 2f, gameObject.transform.position.z));
                            }
                            else
                            {
                                Damage_ui_manager.instance.elemental_attack_damage.Spawn(new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 2f, gameObject.transform.position.z), damage);
                            }
                        }
                    }
                    else if (instigator.gameObject.CompareTag("Special_dot_attacker"))
                    {
                        if (Security_level_manager.Instance != null)
                        {
                            if (Security_level_manager.Instance.is_penalty_immune_elementalDamage_0)
                            {
                                damage = 0;
                                if (gameObject.CompareTag("MapObject"))
                                {
                                    damage = 1;
                                }
                                Damage_ui_manager.instance.elemental_damage_immune_text.Spawn(new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 2f, gameObject.transform.position.z));
                            }
                            else
                            {
                                Damage_ui_manager.instance.elemental_attack_damage.Spawn(new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 2f, gameObject.transform.position.z), damage);
                            }
                        }
                    }
                    else
                    {
                        // Any other instigator tag shows a physical damage number without
                        // penalties.
                        Damage_ui_manager.instance.physical_attack_damage.Spawn(new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 2f, gameObject.transform.position.z), damage);
                    }
                }
            }
            // A critical overkill hands the excess to the legend addon's body bomb. For example,
            // 150 damage against 40 health passes 110. The excess uses damage after any penalties.
            if (damage > CurrentHealth)
            {
                if (critical)
                {
                    if(Addon_manager.instance.addon_critical_core_2_legend != null)
                    {
                        if (Addon_manager.instance.addon_critical_core_2_legend.core_2_legend_on)
                        {
                            int overkillNum = damage - CurrentHealth;
                            Addon_manager.instance.addon_critical_core_2_legend.Shoot_body_bomb_projetile(overkillNum, transform);
                        }
                    }
                }
            }
        }
        if (!gameObject.CompareTag("Player"))
        {
            if (SoulCodeManager.Instance.is_sap_criticalShot_on)
            {
                if (critical)
                {
                    if (Addon_manager.instance.addon_critical_core_2_criticalAttack)
                    {
                        //투사체 플레이 위치
                        Vector3 dir = Model.transform.position - Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.transform.position;
                        Vector3 normalized = dir.normalized;
                        GameObject pooledGO = SoulCodeManager.Instance.critShotPooler.GetPooledGameObject();
                        pooledGO.GetComponent<Dorsatra.Roguelike.TopDown_Custom.TopDown_Custom_DamageOnTouch>().DamageCaused = SoulCodeManager.Instance.critShotDamage;
                        pooledGO.transform.position = Model.transform.position;
                        pooledGO.SetActive(true);
                        SoulCodeManager.Instance.critShotFeedback?.PlayFeedbacks();
                        Quaternion rotation = Quaternion.Euler(Mathf.Clamp(Mathf.Atan2(normalized.y, normalized.x) * Mathf.Rad2Deg, -180, 180) * Vector3.forward);
                        pooledGO.transform.rotation = rotation;
                    }
                }
            }
        }
        // Kill-type events fire before health is subtracted: Dot_kill, Summon_kill or
        // BasicSpellKill, depending on the instigator's tag.
        if (damage >= CurrentHealth)
        {
            if (gameObject.CompareTag("Enemy"))
            {
                if (instigator.CompareTag("Special_dot_attacker"))
                {
                    Roguelike_character_event.Trigger(Roguelike_character_event_type.Dot_kill);
                }
                else if (instigator.CompareTag("Call_attacker"))
                {
                    Roguelike_character_event.Trigger(Roguelike_character_event_type.Summon_kill);
                }
                else if (instigator.CompareTag("BasicSpell"))
                {
                    Roguelike_character_event.Trigger(Roguelike_character_event_type.BasicSpellKill);
                }

                // Unlike the other damage path, a lethal hit on a poisoned enemy here starts the
                // infection without a chance roll whenever the support addon is present.
                if (custom_character_script.im_poisoning)
                {
                    if (Addon_manager.instance.addon_poison_support_1)
                    {
                        if (Addon_manager.instance.addon_Poison_Core_1_PoisonWeapon)
                        {
                            if (SoulCodeManager.Instance.is_sae_virusWeapon_on)
                            {
                                if (!is_infection_start)
                                {
                                    StartCoroutine(VirusInfection(SoulCodeManager.Instance.infect_nums + Addon_manager.instance.addon_poison_support_1.level_1_infect_num));
                                }
                            }
                            else
                            {
                                if (!is_infection_start)
                                {
                                    StartCoroutine(VirusInfection(Addon_manager.instance.addon_poison_support_1.level_1_infect_num));
                                }
                            }
                        }
                        else
                        {
                            if (!is_infection_start)
                            {
                                StartCoroutine(VirusInfection(Addon_manager.instance.addon_poison_support_1.level_1_infect_num));
                            }
                        }
                    }
                    else
                    {
                        if (Addon_manager.instance.addon_Poison_Core_1_PoisonWeapon)
                        {
                            if (SoulCodeManager.Instance.is_sae_virusWeapon_on)
                            {
                                if (!is_infection_start)
                                {
                                    StartCoroutine(VirusInfection(SoulCodeManager.Instance.infect_nums));
                                }
                            }
                        }
                    }
                }
            }
            // Spell_kill fires for instigators whose name code from SubstringLeft(name, 7) ends in
            // '7' or equals "ABA_011". This check applies to any lethal hit, not only on enemies.
            var name = instigator.gameObject.name;
            var name_code = Addon_manager.instance.SubstringLeft(name, 7);
            if (name_code.EndsWith('7') || name_code == "ABA_011")
            {
                Roguelike_character_event.Trigger(Roguelike_character_event_type.Spell_kill);
            }
        }
        // Stops hits on an already dead object; the events and effects above have already fired.
        if ((CurrentHealth <= 0) && (InitialHealth != 0))
        {
            return;
        }
        float newHealth = CurrentHealth;
        if (MasterHealth != null)
        {
            newHealth = MasterHealth.CurrentHealth;
            MasterHealth.SetHealth(MasterHealth.CurrentHealth - damage);
        }
        else
        {
            SetHealth(CurrentHealth - damage);
        }

        LastDamage = damage;
        LastDamageDirection = damageDirection;

        if (OnHit != null)
        {
            OnHit();
        }

        // Positive invincibility durations block damage until DamageEnabled runs after that many
        // seconds.
        if (invincibilityDuration > 0)
        {
            DamageDisabled();
            StartCoroutine(DamageEnabled(invincibilityDuration));
        }

        MMDamageTakenEvent.Trigger(_character, instigator, CurrentHealth, damage, newHealth);

        if (_animator != null)
        {
            _animator.SetTrigger("Damage");
        }

        if (damage > 0)
        {
            if (FeedbackIsProportionalToDamage)
            {
                DamageMMFeedbacks?.PlayFeedbacks(this.transform.position, damage);
            }
            else
            {
                DamageMMFeedbacks?.PlayFeedbacks(this.transform.position);
            }
        }

        UpdateHealthBar(true);

        // Same retargeting as the other damage path, but it alerts Enemy-tagged objects within
        // SoulCodeManager's infectRadius, not caution_range. A non-Player-layer source returns
        // here and skips the death handling below.
        AIBrain brain = GetComponent<AIBrain>();
        if (brain != null)
        {
            if (brain.Target == null)
            {
                GameObject navPoint = instigator;
                DamageOnTouch damageOnTouch = instigator.GetComponent<DamageOnTouch>();
                if ((instigator.gameObject != Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance) && (damageOnTouch != null))
                {
                    navPoint = damageOnTouch.Owner;
                }
                if (navPoint != null)
                {
                    if (navPoint.layer != LayerMask.NameToLayer("Player"))
                    {
                        return;
                    }
                    else
                    {
                        brain.Target = navPoint.transform;
                        var multiple = CombatFomulas.Get_nearest_enemies(SoulCodeManager.Instance.infectRadius, gameObject.transform.position);
                        for (int i = 0; i < multiple.Count; i++)
                        {
                            if (multiple[i].gameObject.CompareTag("Enemy"))
                            {
                                multiple[i].GetComponent<TopDown_custom_health>().Set_Target(navPoint.transform);
                            }
                        }
                    }
                }
            }
        }
        // A master pool at zero is killed through the master, with the instigator recorded as the
        // damage meter's death cause.
        if (MasterHealth != null)
        {
            if (MasterHealth.CurrentHealth <= 0)
            {
                Roguelike_character_event.Trigger(Roguelike_character_event_type.Kill_monster, gameObject);
                MasterHealth.CurrentHealth = 0;
                if (Damage_meter_manager.instance != null)
                {
                    Damage_meter_manager.instance.death_cause = instigator;
                }
                MasterHealth.Kill();
                return;
            }
        }
        else
        {
            if (CurrentHealth <= 0)
            {
                if (gameObject.CompareTag("Enemy"))
                {
                    Roguelike_character_event.Trigger(Roguelike_character_event_type.Kill_monster, gameObject);
                }
                if (enemy_info_script != null)
                {
                    if (enemy_info_script.type == Dorsatra.Roguelike.Enemy_tag.Boss)
                    {
                        Roguelike_character_event.Trigger(Roguelike_character_event_type.Kill_boss, gameObject);
                    }
                }
                if (gameObject.CompareTag("Player"))
                {
                    // A death spends one life; while lives remain the player revives and the
                    // method returns before Kill. Here the revive mark is cleared before skul mode
                    // sets health to 1.
                    Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.life--;
                    if (Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.life > 0)
                    {
                        Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.Revive();
                        ReviveMarkManager.Instance.DisappearInsideMark();
                        if (Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.is_skul)
                        {
                            Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.player_health.MaximumHealth = 1;
                            Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.player_health.CurrentHealth = 1;
                            Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.player_health.UpdateHealthBar(true);
                        }
                        return;
                    }
                }
                // Clamped to zero so the health bar and Kill see 0, not a negative overshoot.
                CurrentHealth = 0;
                Kill();
            }
        }
    }
    /// <summary>
    /// Heals through the base class, then shows the requested value as a heal number 3 units above
    /// the object.
    /// </summary>
    public override void Heal_health(int value)
    {
        base.Heal_health(value);
        Damage_ui_manager.instance.player_heal_number.Spawn(new Vector3(base.transform.position.x, base.transform.position.y + 3f, base.transform.position.z), value);
    }
    /// <summary>
    /// Each call starts its own coroutine, so overlapping charges run independent timers against
    /// the same shield_count.
    /// </summary>
    public void Shield_charge(GameObject shield_pf, int shield = 1)
    {
        StartCoroutine(Shield_charge_co(shield_pf, shield));
    }
    public void Shield_off()
    {

    }
    /// <summary>
    /// Adds the given number of charges, shows the shield prefab, waits shield_duration_time
    /// seconds, then clears all remaining charges. Because it zeroes the shared count, charges
    /// added by a later call are cleared too: charging at 0 s and again at 2 s with a 3 s duration
    /// leaves none after 3 s.
    /// </summary>
    protected IEnumerator Shield_charge_co(GameObject shield_pf, int shield = 1)
    {
        shieldOn = true;
        DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("Shield_on");
        shield_count += shield;

        shield_pf.SetActive(true);

        float shield_timer = 0;
        while (shield_timer <= shield_duration_time)
        {
            shield_timer += Time.deltaTime;
            yield return null;
        }
        // When hits have already used up every charge, nothing changes here. The damage methods
        // turn off shield_mech and shield_ice in that case.
        if (shield_count > 0)
        {
            shield_count = 0;
            if (shield_count == 0)
            {
                shieldOn = false;
                shield_pf.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Points this object's AIBrain at the given target. Both damage methods call it on nearby
    /// enemies after this object has been hit by the player.
    /// </summary>
    public virtual void Set_Target(Transform target)
    {
        AIBrain brain = GetComponent<AIBrain>();
        brain.Target = target;
    }
    /// <summary>
    /// Pairs each character picked by VirusInfection with the pooled line drawn to it, so the lines
    /// can be moved each frame and hidden at the end.
    /// </summary>
    public class InfectTargetInfo
    {
        public TopDown_custom_character infectTarget;
        public LineRenderer line;
    }
}
