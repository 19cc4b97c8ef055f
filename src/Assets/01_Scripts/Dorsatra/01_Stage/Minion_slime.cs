/*
 * Holds the behaviour shared by the minion slimes. Awake caches the character, health, navigation
 * and collision components. OnEnable hooks Death_event to the health's death and re-enables the
 * controller and pathing, while OnDisable turns the colliders back on and unhooks it. Exploding
 * goes through Boom, which deals circle damage unless the character is frozen. Twinkle flashes the
 * material red until is_twinkle is cleared.
 */
using DarkTonic.MasterAudio;
using MoreMountains.TopDownEngine;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using Dorsatra.Roguelike;
using MoreMountains.Feedbacks;



public class Minion_slime : MonoBehaviour
{
    public enum SlimeType
    {
        Normal,
        Boom,
        Heal,
        Jr
    }
    public SlimeType type;
    protected PolyNavAgent_with_TopDownEngine nav_agent;
    protected Health health;
    public MMFeedbacks boom_feedback;
    public Vector2 boom_range_offset;
    public float boom_range;
    public LayerMask target_layer;
    public int boom_damage;
    public SpriteRenderer model;
    protected Material model_mat;
    /// <summary>
    /// Loop flag for Twinkle, cleared by Boom, by a freeze, or by a subclass loop.
    /// </summary>
    protected bool is_twinkle;
    public Parabola_shadow shadow;
    protected float origin_move_speed;
    protected Character character;
    protected Collider2D col;
    public Collider2D knockback_col;
    protected CharacterMovement movement;
    protected TopDownController2D controller;
    protected virtual void Awake()
    {
        controller = GetComponent<TopDownController2D>();
        nav_agent = GetComponent<PolyNavAgent_with_TopDownEngine>();
        health = GetComponent<Health>();
        model_mat = model.material;
        character = GetComponent<Character>();
        col = GetComponent<Collider2D>();
        movement = GetComponent<CharacterMovement>();
    }

    public void Slime_feed()
    {
        health.Kill();
    }

    /// <summary>
    /// Calls Kill after Boom as well, so a frozen slime, for which Boom returns early, still dies
    /// without dealing damage.
    /// </summary>
    public virtual void Slime_boom()
    {
        MasterAudio.PlaySoundAndForget("SlimeBoombExplosion");
        Boom();
        health.Kill();
    }
    protected virtual void OnEnable()
    {
        health.OnDeath += Death_event;
        if (!controller.enabled)
        {
            controller.enabled = true;
        }
        if (!nav_agent.isCanMove)
        {
            nav_agent.isCanMove = true;
        }
        if (!nav_agent.isUpdatePath)
        {
            nav_agent.isUpdatePath = true;
        }
    }
    protected virtual void OnDisable()
    {

        if (nav_agent == null) return;
        if (knockback_col != null)
        {
            knockback_col.enabled = true;
        }
        col.enabled = true;
        health.OnDeath -= Death_event;
    }
    /// <summary>
    /// Does nothing while frozen. Otherwise it lets the agent move and starts flashing, which goes
    /// on until Boom clears is_twinkle.
    /// </summary>
    public void Boom_ready(float twinkle_interval)
    {
        if(character.ConditionState.CurrentState == CharacterStates.CharacterConditions.Frozen)
        {
            return;
        }
        if (nav_agent != null)
        {
            nav_agent.isCanMove = true;
        }
        StartCoroutine(Twinkle(twinkle_interval));
    }
    /// <summary>
    /// Clears the flash flag and stops pathing first, so both hold even when a freeze cancels the
    /// blast. The blast is centred on the position shifted by boom_range_offset, with radius
    /// boom_range.
    /// </summary>
    public virtual void Boom()
    {
        is_twinkle = false;
        nav_agent.isCanMove = false;
        nav_agent.isUpdatePath = false;
        if (character.ConditionState.CurrentState == CharacterStates.CharacterConditions.Frozen)
        {
            return;
        }
        health.Kill();
        boom_feedback?.PlayFeedbacks();
        CombatFomulas.Damage_to_target_circle(transform.position + (Vector3)boom_range_offset, gameObject, boom_range, target_layer, boom_damage,false);
    }
    /// <summary>
    /// Each pass shows the red hit effect at blend 0.8 for 30% of twinkle_interval and none for the
    /// other 70%. With an interval of 0.5, that is 0.15 s on and 0.35 s off.
    /// </summary>
    protected virtual IEnumerator Twinkle(float twinkle_interval)
    {
        is_twinkle = true;
        while (is_twinkle)
        {
            if (character.ConditionState.CurrentState == CharacterStates.CharacterConditions.Frozen)
            {
                model_mat.SetFloat("_HitEffectBlend", 0);
                is_twinkle = false;
                break;
            }
            model_mat.SetColor("_HitEffectColor", Color.red);
            model_mat.SetFloat("_HitEffectBlend", 0.8f);
            yield return new WaitForSeconds(twinkle_interval * 0.3f);
            model_mat.SetFloat("_HitEffectBlend", 0);
            yield return new WaitForSeconds(twinkle_interval * 0.7f);
          
        }
        yield return null;
    }
    private void OnDrawGizmos()
    {
        Gizmos.color = Color.magenta;
        Gizmos.DrawWireSphere(transform.position, boom_range);
    }
    /// <summary>
    /// Stops movement and turns off both colliders on death. OnDisable turns them back on.
    /// </summary>
    protected virtual void Death_event()
    {
        nav_agent.isCanMove = false;
        col.enabled = false;

        if (knockback_col != null)
        {
            knockback_col.enabled = false;
        }
    }
}
