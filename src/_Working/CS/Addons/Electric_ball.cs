/*
 * Drives one pooled electric orb: OnEnable scales it by the character's attack range bonus, copies
 * radius, tick and bounce settings from the registered addons, and starts Attack_routine.
 * Attack_routine picks the soul-code explosion when scBall is set and either SoulCodeManager flag
 * is on, otherwise the normal explosion. Both explosion paths wait 1.3 s, fire one or two
 * explosion projectiles 0.22 s apart, play the attack animation and feedback, and then deactivate
 * the orb. OnDisable stops the coroutines and clears isDoubleShot, is_rod and is_orbit, so a
 * spawner must set these flags again before each SetActive(true). Chain_lightning picks a random
 * enemy in range, adds nearby bounce targets, damages them all and keeps bolt and hit effects
 * following them.
 */
using UnityEngine;
using MoreMountains.Tools;
using System.Collections.Generic;
using MoreMountains.Feedbacks;
using System.Collections;
using Dorsatra.Roguelike.TopDown_Custom;

public class Electric_ball : MonoBehaviour
{
    /// <summary>
    /// Base value that Chain_lightning passes through CombatFomulas.Calculate_Call_attack_damage;
    /// the explosion paths take their damage from the addon or SoulCodeManager instead.
    /// </summary>
    public int damage;
    public Animator orb_animator;
    public MMFeedbacks elecBallAttack_feedback;
    /// <summary>
    /// Written by Chain_lightning's search loop; Double_chain_lightning runs two chains on this one
    /// field, and each chain resets it to null when it starts.
    /// </summary>
    GameObject first_target;
    int skill_charge_value = 1;
    int bolt_energy_charge_value = 5;

    WaitForSeconds thunder_tick = new WaitForSeconds(0.9f);
    /// <summary>
    /// Delay before the first explosion in both explosion coroutines.
    /// </summary>
    WaitForSeconds waitingTerm = new WaitForSeconds(1.3f);
    /// <summary>
    /// Gap after each explosion shot and between the two chains of Double_chain_lightning.
    /// </summary>
    WaitForSeconds double_explosion_tick = new WaitForSeconds(0.22f);

    /// <summary>
    /// Only lets Attack_routine choose the soul-code path; each SoulCodeManager flag is still
    /// checked at that moment.
    /// </summary>
    public bool scBall;
    public bool is_rod;
    /// <summary>
    /// Set by the spawner before activation; OnEnable reads it to take the orbit addon's settings,
    /// and the explosion paths use it to choose a weapon and damage.
    /// </summary>
    public bool is_orbit;
    /// <summary>
    /// When true, the explosion loops fire twice instead of once.
    /// </summary>
    public bool isDoubleShot;
    public int thunder_damage;
    public float rod_radius;
    public float range_radius;
    /// <summary>
    /// Caps the chain target list, counting the first target.
    /// </summary>
    public int bounce_max_num;
    /// <summary>
    /// Holds the final number of chain targets after the bounce search.
    /// </summary>
    public int bounce_count;
    /// <summary>
    /// Seconds the chain effects keep following their targets; at 0 or below the follow loop does
    /// not run.
    /// </summary>
    public float effect_duration;
    /// <summary>
    /// Rebuilt in OnEnable only when a matching addon is registered; a null value here makes the
    /// yield wait one frame.
    /// </summary>
    private WaitForSeconds find_target_tick;
    private float find_target_tick_value;
    private WaitForSeconds attack_tick;
    private float attack_tick_value;
    /// <summary>
    /// Captured once in Awake so each OnEnable scales from the prefab size; with a bonus of 1.2 the
    /// scale is 1.2 on every reuse, not 1.44 on the second one.
    /// </summary>
    private Vector3 originScale;
    void Awake()
    {
        originScale = transform.localScale;
    }
    void OnEnable()
    {
        // Without a player instance the method returns before StartCoroutine, so the orb neither
        // attacks nor deactivates itself.
        if(TopDown_custom_myCharacter.instance == null)
        {
            return;
        }
        // Set_character is called when the static status is missing, because the next line reads
        // atk_range_bonus from it.
        if (TopDown_custom_myCharacter.character_status_base == null)
        {
            TopDown_custom_myCharacter.instance.Set_character();
        }
        
        transform.localScale = originScale * TopDown_custom_myCharacter.character_status_base.atk_range_bonus.Value;

        // Unity's bool conversion on the object checks that this addon is registered before its
        // settings are copied.
        if (Addon_manager.instance.addon_bolt_core_2_electric_ball)
        {
            var bolt_2_electric_ball = Addon_manager.instance.addon_bolt_core_2_electric_ball;
            rod_radius = bolt_2_electric_ball.rod_radius;
            range_radius = bolt_2_electric_ball.attack_radius;
            attack_tick_value = bolt_2_electric_ball.attack_tick;
            attack_tick = new WaitForSeconds(attack_tick_value);
            find_target_tick_value = bolt_2_electric_ball.find_target_tick;
            find_target_tick = new WaitForSeconds(find_target_tick_value);
            bounce_max_num = bolt_2_electric_ball.elecball_bounce_max_num;
        }

        // Runs after the electric-ball block, so for orbit balls these values replace the ones
        // copied above.
        if (is_orbit)
        {
            if (Addon_manager.instance.addon_bolt_core_2_support_orbit_ball)
            {
                var support_orbit_ball = Addon_manager.instance.addon_bolt_core_2_support_orbit_ball;
                rod_radius = support_orbit_ball.rod_radius;
                range_radius = support_orbit_ball.attack_radius;
                attack_tick_value = support_orbit_ball.attack_tick;
                attack_tick = new WaitForSeconds(attack_tick_value);
                find_target_tick_value = support_orbit_ball.find_target_tick;
                find_target_tick = new WaitForSeconds(find_target_tick_value);
                bounce_max_num = support_orbit_ball.elecball_bounce_max_num;
            }

        }

        StartCoroutine(Attack_routine());
    }

    void OnDisable()
    {
        StopAllCoroutines();

        isDoubleShot = false;

        is_rod = false;
        is_orbit = false;
    }

    IEnumerator Attack_routine()
    {
        // Guards against starting work on an orb that is already inactive.
        if (!gameObject.activeInHierarchy)
        {
            yield break;
        }

        if (scBall)
        {
            // Both soul-code flags lead to the same coroutine; is_orbit later chooses the skill or
            // normal soul-code weapon.
            if (SoulCodeManager.Instance.is_sas_elecBall_on || SoulCodeManager.Instance.is_sas_skillElecBall_on)
            {
                StartCoroutine(ScElectricBallExplosion());
                yield break;
            }
        }
        
        StartCoroutine(ElectricBallExplosion());
        

    }

    IEnumerator ElectricBallExplosion()
    {
        // Example timeline for a double shot: 1.3 s wait, shot, 0.22 s, shot, 0.22 s, then
        // deactivation at about 1.74 s.
        yield return waitingTerm;
        int shootTime = 1;
        if (isDoubleShot)
        {
            shootTime = 2;
        }
        for (int i = 0; i < shootTime; i++)
        {
            // Non-orbit balls use the electric-ball addon's damage, and orbit balls use the
            // support orbit addon's damage.
            if (!is_orbit)
            {
                Addon_manager.instance.electricBallExplosionWeapon.SpawnProjectile(Addon_manager.instance.addon_bolt_core_2_electric_ball.electric_ball_damage, this.transform.position);
            }
            else
            {
                Addon_manager.instance.electricBallExplosionWeapon.SpawnProjectile(Addon_manager.instance.addon_bolt_core_2_support_orbit_ball.orbit_electricBall_damage, this.transform.position);
            }
            orb_animator.SetTrigger("attack_1");
            elecBallAttack_feedback?.PlayFeedbacks();

            yield return double_explosion_tick;
        }

        // Deactivation runs OnDisable, which stops this coroutine and clears the spawn flags.
        gameObject.SetActive(false);
    }

    IEnumerator ScElectricBallExplosion()
    {
        yield return waitingTerm;
        int shootTime = 1;
        if (isDoubleShot)
        {
            shootTime = 2;
        }
        for (int i = 0; i < shootTime; i++)
        {
            // Orbit balls use the soul-code skill weapon and damage; other balls use the normal
            // soul-code weapon.
            if (is_orbit)
            {
                SoulCodeManager.Instance.scSkillElectricBallExplosionWeapon.SpawnProjectile(SoulCodeManager.Instance.scSkillElectricballDamage, this.transform.position);
            }
            else
            {
                SoulCodeManager.Instance.scNormalElectricBallExplosionWeapon.SpawnProjectile(SoulCodeManager.Instance.scNormalElectricballDamage, this.transform.position);            
            }
            orb_animator.SetTrigger("attack_1");
            elecBallAttack_feedback?.PlayFeedbacks();

            yield return double_explosion_tick;
        }

        gameObject.SetActive(false);
    }

    /// <summary>
    /// Starts two independent chains 0.22 s apart; each chain searches for its own target.
    /// </summary>
    IEnumerator Double_chain_lightning()
    {
        StartCoroutine(Chain_lightning());
        yield return double_explosion_tick;
        StartCoroutine(Chain_lightning());
    }

    /// <summary>
    /// Finds a first target, builds a distance-sorted list of bounce targets, damages each of them
    /// once, then keeps the bolt and hit effects attached to the targets for effect_duration.
    /// </summary>
    IEnumerator Chain_lightning()
    {
        first_target = null;
        MoreMountains.TopDownEngine.Health first_target_collider_health = null;
        // Polls until an enemy with Health is found; every pass, including the successful one,
        // waits find_target_tick before moving on.
        while (first_target == null)
        {

            var areaOfEffect = Physics2D.OverlapCircleAll(this.transform.position, range_radius);
            first_target_collider_health = null;
            if (areaOfEffect.Length != 0)
            {

                // Draws Length random indices with replacement, so one pass can test some
                // colliders twice and skip others.
                for (int i = 0; i < areaOfEffect.Length; i++)
                {
                    // The int overload excludes the upper bound, so the index falls between 0 and
                    // Length-1.
                    var value = Random.Range(0, areaOfEffect.Length);
                    if (areaOfEffect[value].gameObject.layer == LayerMask.NameToLayer("Enemies"))
                    {
                        first_target_collider_health = areaOfEffect[value].GetComponent<MoreMountains.TopDownEngine.Health>();

                        if (first_target_collider_health != null)
                        {
                            first_target = areaOfEffect[value].gameObject;
                            break;
                        }

                    }

                }

            }
            yield return find_target_tick;
        }

        if (first_target_collider_health == null)
        {
            yield break;
        }

        // The target may have died during the find_target_tick wait; a dead target ends the chain
        // before any effect or damage.
        if (first_target_collider_health.CurrentHealth <= 0)
        {
            yield break;
        }

        orb_animator.SetTrigger("attack_1");
        elecBallAttack_feedback?.PlayFeedbacks();

        List<Chain_lightning_target_data> target_datas = new List<Chain_lightning_target_data>();
        List<LightningBolt2D> bolt_effects = new List<LightningBolt2D>();
        List<GameObject> hit_effects = new List<GameObject>();

        Chain_lightning_target_data target_data_datas = new Chain_lightning_target_data();
        target_data_datas.target = first_target;
        target_data_datas.index = 0;
        target_data_datas.distance = 0;
        target_data_datas.target_health = first_target_collider_health;
        // critical is false here and is passed unchanged to the damage formula and to every Damage
        // call.
        bool critical = false;
        int outputDamage = damage;
        // Damage is computed once, so every target in the chain takes the same amount.
        outputDamage = (int)CombatFomulas.Calculate_Call_attack_damage(TopDown_custom_myCharacter.character_status_base, outputDamage, critical);

        // This first bolt runs from the orb to the first target and becomes bolt_effects[0].
        GameObject boltEffectPrefab = Addon_manager.instance.bolt_lightning_pooler.GetPooledGameObject();
        LightningBolt2D newBolt = boltEffectPrefab.GetComponent<LightningBolt2D>();

        newBolt.startPoint = transform.position;

        // The first target goes in at index 0 with distance 0, so after sorting it stays at the
        // head of the list.
        target_datas.Add(target_data_datas);

        var target_transform = target_data_datas.target_health.Model.transform;
        newBolt.endPoint = target_transform.position;
        bolt_effects.Add(newBolt);

        boltEffectPrefab.SetActive(true);

        // Bounce targets are searched only around the first target, so every bounce lies within
        // range_radius of it rather than of the previous hop.
        var bouncedColliders = Physics2D.OverlapCircleAll(newBolt.endPoint, range_radius);

        for (int i = 0; i < bouncedColliders.Length; i++)
        {
            if (bouncedColliders[i].gameObject.layer == LayerMask.NameToLayer("Enemies") || bouncedColliders[i].gameObject.layer == LayerMask.NameToLayer("Breakable_obstacles"))
            {
                var bounce_health = bouncedColliders[i].GetComponent<MoreMountains.TopDownEngine.Health>();
                if (bounce_health == null)
                {
                    continue;
                }
                // Skips the first target so it is not added twice.
                if (bouncedColliders[i].gameObject == target_data_datas.target)
                {
                    continue;
                }
                Chain_lightning_target_data bounce_target = new Chain_lightning_target_data();
                bounce_target.target = bouncedColliders[i].gameObject;
                // Insertion order; the sort uses it as a tiebreak when two distances are equal.
                bounce_target.index = target_datas.Count;
                // Distance from the first target, used as the sort key.
                bounce_target.distance = Vector2.Distance(bouncedColliders[i].gameObject.transform.position, target_data_datas.target.transform.position);
                bounce_target.target_health = bounce_health;
                target_datas.Add(bounce_target);
                // With a value of 1 the search stops after one bounce, leaving 2 entries; with 3
                // it stops at 3 entries. With 0 or a negative value neither test matches, so every
                // valid collider is added.
                if (bounce_max_num == 1)
                {
                    break;
                }
                else if (target_datas.Count == bounce_max_num)
                {
                    break;
                }
            }
        }

        // Sorts by ascending distance from the first target, then by index; the tiebreak keeps
        // equal distances in insertion order even though List.Sort is not stable.
        target_datas.Sort((a, b) =>
        {
            if (a.distance < b.distance)
                return -1;
            else if (a.distance > b.distance)
                return 1;
            else
            {
                if (a.index < b.index)
                    return -1;
                else if (a.index > b.index)
                    return 1;
                else
                    return 0;
            }

        });


        bounce_count = target_datas.Count;
        // Each target except the last gets a bolt to the next target, and every target gets a hit
        // effect. This leaves bolt_effects and hit_effects index-aligned with target_datas, which
        // the follow loop relies on.
        for (int i = 0; i < bounce_count; i++)
        {

            // Index 0 starts from the first target's model, which the sort keeps at
            // target_datas[0].
            Transform beginning_transform = target_transform;
            if (i != 0)
            {
                beginning_transform = target_datas[i].target_health.Model.transform;
            }

            if (i != bounce_count - 1)
            {
                Transform target_2_transform;
                GameObject boltEffectPrefab_2 = null;
                if (critical)
                {
                    boltEffectPrefab_2 = Addon_manager.instance.bolt_Critical_lightning_pooler.GetPooledGameObject();
                }
                else
                {
                    boltEffectPrefab_2 = Addon_manager.instance.bolt_lightning_pooler.GetPooledGameObject();
                }
                LightningBolt2D newBolt2 = boltEffectPrefab_2.GetComponent<LightningBolt2D>();
                // The bolt made at step i becomes bolt_effects[i + 1], because the
                // orb-to-first-target bolt already holds slot 0.
                target_2_transform = target_datas[i + 1].target_health.Model.transform;
                newBolt2.startPoint = beginning_transform.position;
                newBolt2.endPoint = target_2_transform.position;
                bolt_effects.Add(newBolt2);
                boltEffectPrefab_2.SetActive(true);

                if (critical)
                {
                    GameObject hitValue = Addon_manager.instance.bolt_critical_hit_effect_pooler.GetPooledGameObject();
                    hitValue.transform.position = beginning_transform.position;
                    hit_effects.Add(hitValue);
                    hitValue.SetActive(true);
                }
                else
                {
                    GameObject hitValue = Addon_manager.instance.bolt_normal_hit_effect_pooler.GetPooledGameObject();
                    hitValue.transform.position = beginning_transform.position;
                    hit_effects.Add(hitValue);
                    hitValue.SetActive(true);
                }
            }
            else
            {
                if (critical)
                {
                    GameObject hitValue = Addon_manager.instance.bolt_critical_hit_effect_pooler.GetPooledGameObject();
                    hitValue.transform.position = beginning_transform.position;
                    hit_effects.Add(hitValue);
                    hitValue.SetActive(true);
                }
                else
                {
                    GameObject hitValue = Addon_manager.instance.bolt_normal_hit_effect_pooler.GetPooledGameObject();
                    hitValue.transform.position = beginning_transform.position;
                    hit_effects.Add(hitValue);
                    hitValue.SetActive(true);
                }

            }

            // The orb is passed as the damage source; the zero arguments and Vector3.zero fill the
            // Damage call's remaining parameters.
            target_datas[i].target_health.Damage(outputDamage, gameObject, 0, 0, Vector3.zero, critical);

        }

        float timer = 0f;
        // Example with 3 targets: 3 bolts and 3 hit effects are moved every frame until timer
        // passes effect_duration.
        while (timer < effect_duration)
        {
            timer += Time.deltaTime;
            for (int i = 0; i < bolt_effects.Count; i++)
            {
                // Bolts that have been turned off are left alone and not moved.
                if (bolt_effects[i].gameObject.activeInHierarchy)
                {
                    if (i == 0) // 처음 라인은 구슬 위치에서 target[0]으로 잇는다. 다른 경우는 [target_datas - 1]에서
                    {
                        bolt_effects[i].startPoint = transform.position;
                        bolt_effects[i].endPoint = target_datas[i].target_health.Model.transform.position;
                    }
                    else // 그 다음부턴 [target-1]과 [target]을 연결
                    {
                        bolt_effects[i].startPoint = target_datas[i - 1].target_health.Model.transform.position;
                        bolt_effects[i].endPoint = target_datas[i].target_health.Model.transform.position;
                    }
                }
            }
            for (int i = 0; i < hit_effects.Count; i++)
            {
                // Each hit effect stays on the model of the target with the same index.
                hit_effects[i].transform.position = target_datas[i].target_health.Model.transform.position;
            }
            yield return null;
        }
    }

    /// <summary>
    /// Draws the search radius only while the object is selected and the editor is not playing.
    /// </summary>
    protected void OnDrawGizmosSelected()
    {
        if (!Application.isPlaying)
            DrawGizmos();
    }

    protected void DrawGizmos()
    {
        Gizmos.DrawWireSphere(transform.position, range_radius);
    }
}
