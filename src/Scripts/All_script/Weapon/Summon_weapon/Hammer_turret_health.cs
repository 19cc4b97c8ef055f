/*
 * Replaces the normal damage path of a hammer turret. A hit from an object carrying
 * Hammer_damage_on_touch never lowers health; instead it counts a turret hit, plays the hit
 * feedbacks and asks the current Weapon_hammer for its elemental wave, plus the physical spike
 * when that hammer's flag is set. All other damage goes through Health unchanged. Awake fills
 * unassigned references from this object or its children and records the spike's starting scale
 * and the collider's starting radius. Spike_on and Spike_off switch the spike object and its
 * damage collider together.
 */
using UnityEngine;
using MoreMountains.Feedbacks;
using MoreMountains.TopDownEngine;
using Dorsatra.Roguelike.TopDown_Custom;

/// <summary>
/// 해머 터렛의 체력 : 해머에 맞으면 데미지 대신 터렛 이벤트(가시, 원소 파동)를 일으킨다
/// </summary>
public class Hammer_turret_health : Health
{
    public Custom_turret custom_turret_script;
    public Flake_bomb_custom_weapon flake_bomb_custom_weapon;
    public TopDown_Custom_DamageOnTouch damage_script;
    public SpriteRenderer turret_sprite;
    public GameObject hit_me_guide;
    public MMFeedbacks turret_hitted_feedbacks;

    [Header("가시")]
    public GameObject spike;
    public CircleCollider2D damage_collider;
    public Vector3 spike_scale = Vector3.one;
    public float origin_radius;
    public float spike_timer;
    public int turret_hitted_count;

    protected override void Awake()
    {
        // Health's own setup runs first, before any references are looked up.
        base.Awake();

        if (custom_turret_script == null)
        {
            custom_turret_script = GetComponentInChildren<Custom_turret>();
        }
        if (flake_bomb_custom_weapon == null)
        {
            flake_bomb_custom_weapon = GetComponentInChildren<Flake_bomb_custom_weapon>();
        }
        if (damage_script == null)
        {
            damage_script = GetComponent<TopDown_Custom_DamageOnTouch>();
        }
        if (spike != null)
        {
            // Read once at Awake, so these keep the values the object starts with.
            spike_scale = spike.transform.localScale;
        }
        if (damage_collider != null)
        {
            origin_radius = damage_collider.radius;
        }
    }

    public override void Damage(int damage, GameObject instigator, float flickerDuration, float invincibilityDuration, Vector3 damageDirection, bool critical)
    {
        // Only the instigator object itself is checked, not its parents. A hammer hit returns
        // before base.Damage, so it causes no damage, flicker or invincibility.
        if (instigator != null && instigator.GetComponent<Hammer_damage_on_touch>() != null)
        {
            On_hitted_turret_event();
            return;
        }

        base.Damage(damage, instigator, flickerDuration, invincibilityDuration, damageDirection, critical);
    }

    /// <summary>
    /// 해머에 맞았을 때 : 맞은 횟수를 세고 해머의 터렛 강화를 발동
    /// </summary>
    public void On_hitted_turret_event()
    {
        // The hammer comes from the turret first, then from the player's main weapon if that is a
        // Weapon_hammer. With neither, the hit is dropped and not counted.
        Weapon_hammer hammer_script = custom_turret_script != null ? custom_turret_script.hammer_script : null;
        if (hammer_script == null && TopDown_custom_myCharacter.instance != null)
        {
            hammer_script = TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon as Weapon_hammer;
        }
        if (hammer_script == null)
        {
            return;
        }

        turret_hitted_count++;
        turret_hitted_feedbacks?.PlayFeedbacks();

        // The wave runs on every counted hit and the spike only when the flag is set; the spike
        // call comes first.
        if (hammer_script._isPhysical_turret_1_support_1)
        {
            hammer_script.On_turret_physical_spike(this);
        }
        hammer_script.On_turret_elemental_wave(this);
    }

    public void Spike_on()
    {
        if (spike != null)
        {
            spike.SetActive(true);
        }
        if (damage_collider != null)
        {
            damage_collider.enabled = true;
        }
    }

    public void Spike_off()
    {
        if (spike != null)
        {
            spike.SetActive(false);
        }
        if (damage_collider != null)
        {
            damage_collider.enabled = false;
        }
    }
}
