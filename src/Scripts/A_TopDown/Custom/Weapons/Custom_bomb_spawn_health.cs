/*
 * Health for a summoned unit that works with the player's hammer weapon. When a
 * Hammer_damage_on_touch hits it, it speeds up, flashes red faster and faster, drops a pooled bomb
 * and kills itself. Unity runs OnEnable before Start, so hammer_script is found in OnEnable before
 * Start reads it to choose the bomb pool. OnEnable and OnDisable reset scale, speed, immunity and
 * flags so a pooled instance starts fresh. Kill applies the hammer's upgrade effects: a buff when
 * the unit dies near the player, and a chance of a coin drop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using MoreMountains.Feedbacks;
using Dorsatra.Roguelike.TopDown_Custom;
using DG.Tweening;
using WalldoffStudios.Indicators;
using DamageNumbersPro;

public class Custom_bomb_spawn_health : TopDown_custom_health
{
    public string normal_bomb_pool_name;
    public string legend_bomb_pool_name;
    public int bomb_damage;
    /// <summary>
    /// Set in Start: a named scene pool for normal units, or the hammer's own pooler for the legend
    /// variant.
    /// </summary>
    MMSimpleObjectPooler bomb_pooler;
    public CharacterMovement movement_script;
    /// <summary>
    /// Zero means the speed has not been captured yet. Once captured, it is the base that OnDisable
    /// restores and that the upgrade bonus is added to.
    /// </summary>
    public float origin_movement_speed;
    public SpriteRenderer model_sprite;
    public TopDownController2D controller;
    /// <summary>
    /// The player's current main weapon cast to Weapon_hammer. It is looked up once and then
    /// cached.
    /// </summary>
    Weapon_hammer hammer_script;
    public MMFeedbacks twinkleFeedback;
    Material model_mat;
    public bool is_hitted;
    public GameObject angry_vfx;
    public bool is_legend_monkey;
    public bool is_flicker_on;
    int twinkle_count = 8;
    public Warning_outline outline_script;
    public MMFeedbacks hammer_hitted_feedbacks;

    void Start()
    {
        // Renderer.material returns a per-renderer instance, so the hit-colour changes below
        // affect only this unit.
        model_mat = model_sprite.material;

        if (!is_legend_monkey)
            bomb_pooler = GameObject.Find("Global_pools").transform.Find(normal_bomb_pool_name).GetComponent<MMSimpleObjectPooler>();
        else
            bomb_pooler = hammer_script.legend_monkey_explosion_pooler;

        if (origin_movement_speed == 0)
            origin_movement_speed = movement_script.MovementSpeed;
    }



    /// <summary>
    /// Create_pause yields one frame at a time until the scaled deltaTime it has added up exceeds
    /// pause_time.
    /// </summary>
    public float pause_time;

    // 지정된 시간 멈추기
    IEnumerator Create_pause()
    {
        float timer = 0;

        while(timer <= pause_time)
        {
            timer += Time.deltaTime;

            yield return null;
        }
    }

    /// <summary>
    /// Clears the flicker state and immunities, and undoes the 3.5x flicker speed-up by restoring
    /// the base speed. With the upgrade, the base is raised by a percentage: base 4 with 25 percent
    /// gives 4 + 4 * 25 * 0.01 = 5.
    /// </summary>
    protected override void OnDisable()
    {
        is_flicker_on = false;
        angry_vfx.SetActive(false);
        base.OnDisable();
        is_hitted = false;
        ImmuneToDamage = false;
        ImmuneToKnockback = false;
        if (origin_movement_speed != 0)
            movement_script.MovementSpeed = origin_movement_speed;


        if (hammer_script._isSummon_turret_3_2)
        {
            movement_script.MovementSpeed = origin_movement_speed + ((origin_movement_speed * hammer_script.summon_3_2_movement_up_percentage) * 0.01f);


        }
    }

    protected override void OnEnable()
    {
        if (hammer_script == null)
        {
            if (TopDown_custom_myCharacter.instance && TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon)
            {
                hammer_script = TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon as Weapon_hammer;
            }
        }

        // Scale follows the player's attack-range bonus. With the summon-size soul code active, it
        // is multiplied again by that size value.
        transform.localScale = Vector3.one * TopDown_custom_myCharacter.character_status_base.atk_range_bonus.Value;

        if (origin_movement_speed == 0)
            origin_movement_speed = movement_script.MovementSpeed;

        if (SoulCodeManager.Instance)
        {
            if (SoulCodeManager.Instance.is_summon_hammer)
            {
                transform.localScale = Vector3.one * TopDown_custom_myCharacter.character_status_base.atk_range_bonus.Value * SoulCodeManager.Instance.summon_hammer_size_up_value;
            }
        }
        // Applies the same percentage speed bonus as OnDisable, so the unit is boosted whenever it
        // is enabled.
        if (hammer_script._isSummon_turret_3_2)
        {
            movement_script.MovementSpeed = origin_movement_speed + ((origin_movement_speed * hammer_script.summon_3_2_movement_up_percentage) * 0.01f);
        }
        outline_script.Reset_outline();
        controller.enabled = true;
        base.OnEnable();
    }

    public override void Damage(int damage, GameObject instigator, float flickerDuration, float invincibilityDuration, Vector3 damageDirection, bool critical)
    {
        if (instigator.GetComponent<Hammer_damage_on_touch>() != null)
        {
            // StartCoroutine runs Flicker_monkey up to its first yield straight away. Its
            // dead-or-already-flickering check therefore sees CurrentHealth from before this hit
            // is applied.
            StartCoroutine(Flicker_monkey());
        }

        base.Damage(damage, instigator, flickerDuration, invincibilityDuration, damageDirection, critical);
    }

    protected override void Awake()
    {
        base.Awake();
    }

    /// <summary>
    /// The feedback plays on every hammer hit, but the sequence starts only once per life. Flash
    /// lengths halve each round, 0.5, 0.25, 0.125 and so on, for about 1 second in total over 8
    /// flashes. Each flash is red for 30 percent of its length and plain for 70 percent.
    /// </summary>
    public IEnumerator Flicker_monkey()
    {
        hammer_hitted_feedbacks?.PlayFeedbacks();

        if (is_flicker_on || CurrentHealth <= 0)
            yield break;

        movement_script.MovementSpeed *= 3.5f;

        is_flicker_on = true;
        angry_vfx.SetActive(true);
        is_hitted = true;
        ImmuneToKnockback = true;
        float twinkle_time = 0.5f;
        for (int count = 0; count < twinkle_count; count++)
        {
            if(CurrentHealth <= 0)
            {
                break;
            }

            // With this upgrade, an extra bomb drops on the fourth flash, where count is 3.
            if (hammer_script._isSummon_turret_3_support_4 && count == 3)
            {
                Spawn_bomb();
            }
            twinkleFeedback?.PlayFeedbacks();
            model_mat.SetColor("_HitEffectColor", Color.red);
            model_mat.SetFloat("_HitEffectBlend", .8f);
            yield return new WaitForSeconds(twinkle_time * 0.3f);
            model_mat.SetFloat("_HitEffectBlend", 0);
            yield return new WaitForSeconds(twinkle_time * 0.7f);
            twinkle_time *= 0.5f;
        }



        // is_hitted is cleared before Kill, so Kill does not drop a second bomb on top of the one
        // dropped here.
        is_flicker_on = false;
        Spawn_bomb();
        is_hitted = false;
        Kill();
    }

    public void Spawn_bomb()
    {
        GameObject nextGameObject = bomb_pooler.GetPooledGameObject();
        // Every bomb taken from the pool has its damage set to this unit's bomb_damage before it
        // is placed and activated.
        nextGameObject.GetComponent<TopDown_Custom_DamageOnTouch>().DamageCaused = bomb_damage;
        nextGameObject.transform.position = this.transform.position;
        nextGameObject.SetActive(true);
    }

    public override void Kill()
    {
        // is_hitted is still true only when the unit dies partway through the flicker, so a bomb
        // is dropped anyway.
        if (is_hitted)
        {
            Spawn_bomb();
        }

        angry_vfx.SetActive(false);

        if (hammer_script._isSummon_turret_3_3)
        {
            if(Vector3.Distance(transform.position, TopDown_custom_myCharacter.instance.transform.position) <= 10f)
                hammer_script.StartCoroutine(hammer_script.Get_3_3_buff());
        }

        if(hammer_script._isSummon_turret_3_support_2)
        {
            // Each death rolls the upgrade's chance once, dropping a coin at the unit's position
            // when the roll succeeds.
            if(CombatFomulas.Get_bool_by_random_value(hammer_script.turret_3_support_2_gold_drop_chance))
            {
                Drop_item_manager.instance.Drop_coin(transform.position);
            }
        }

        base.Kill();
    }
}
