/*
 * Homing missile that chases for normal_chase_time seconds, then flashes red, deals circular
 * damage and deactivates itself. Update advances the timer and turns the model. Boom starts the
 * flash tween, whose completion callback hides the model, stops movement, applies damage and
 * starts a one-second deactivate timer. OnDisable resets every piece of this state so the pool can
 * reuse the missile.
 */
using DG.Tweening;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using WalldoffStudios.Indicators;
using Dorsatra.Roguelike;

public class BF_follow_missile : MonoBehaviour
{
    private AIBrain brain;
    private TopDownController2D controller;
    private PolyNavAgent_with_TopDownEngine agent;
    public Transform model;

    public float normal_chase_time = 5;
    public float boom_time = 3;
    private float chase_timer = 0;
    private bool is_boom_start = false;
    private Color original_color;
    public float boom_radius = 3;
    public int boom_damage = 20;

    public IndicatorController indicator;
    public GameObject boom_vfx;
    public LayerMask target_layer;

    private void Awake()
    {
        brain = GetComponent<AIBrain>();
        controller = GetComponent<TopDownController2D>();
        indicator.SetWorldSpace(true);
        original_color = model.GetComponent<SpriteRenderer>().color;

        agent = GetComponent<PolyNavAgent_with_TopDownEngine>();
    }

    /// <summary>
    /// Reset so a reused missile starts from a zero timer with its model visible, its colour
    /// restored and its aim indicator off.
    /// </summary>
    private void OnDisable()
    {
        chase_timer = 0;
        is_boom_start = false;
        SpriteRenderer sprite = model.GetComponent<SpriteRenderer>();
        sprite.DOKill();
        sprite.color = original_color;
        indicator.ToggleAim(false);
        boom_vfx.SetActive(false);
        model.gameObject.SetActive(true);
        agent.isCanMove = true;
    }

    private void Update()
    {
        // Once the timer passes chase plus boom time, updates stop; until then the model keeps
        // turning during the flash as well.
        if (chase_timer > normal_chase_time + boom_time)
        {
            return;
        }
        else
        {
            // The model's up axis points opposite to the controller's movement direction.
            model.up = -controller.CurrentDirection;
            chase_timer += Time.deltaTime;

            if (chase_timer > normal_chase_time && !is_boom_start)
            {
                is_boom_start = true;
                Boom();
            }
        }
    }

    void Boom()
    {
        indicator.ToggleAim(true);
        indicator.ShotIndicator();
        // Ten linear 0.3 s colour loops make a 3 s flash; movement stops and damage lands only
        // when they complete.
        model.GetComponent<SpriteRenderer>().DOColor(Color.red, 0.3f).SetEase(Ease.Linear).SetLoops(10).onComplete += () =>
        {
            model.gameObject.SetActive(false);
            boom_vfx.SetActive(true);
            agent.isCanMove = false;
            CombatFomulas.Damage_to_target_circle(transform.position, gameObject, boom_radius, target_layer, boom_damage);
            StartCoroutine(Set_active_false_timer());
        };
    }

    IEnumerator Set_active_false_timer()
    {
        yield return new WaitForSeconds(1);
        gameObject.SetActive(false);

        yield break;

    }
}
