/*
 * Runs the character's dash as a stack of charges held in Cooldown, with counts and timings taken
 * from the character's stat block. Each dash either moves along the engine's dash path while
 * certain collision layers are ignored, or, when is_swift_strike is set, tweens the player toward
 * the mouse while the sword slashes and the player is invulnerable. Every dash also starts timed
 * Dash_start and Dash_end event bursts. The dash icon refills while no charge is ready. DashStop
 * undoes the swift strike state after a grace period.
 */
using System.Collections;
using System.Collections.Generic;
using Dorsatra.Roguelike.TopDown_Custom;
using DG.Tweening;
using MoreMountains.TopDownEngine;
using UnityEngine;
using UnityEngine.UI;

public class TopDown_custom_dash : CharacterDash2D
{
    public Collider2D player_collider;

    /// <summary>
    /// Read from the stat block in Set_dash_status.
    /// </summary>
    public float invurnerable_duration;
    /// <summary>
    /// Set for the whole window of Dash_invurnerable_ability; DashStart checks it so only one such
    /// coroutine runs at a time.
    /// </summary>
    public bool invurnerable;
    /// <summary>
    /// Extra seconds the ignored collisions last after the dash timer reaches DashDuration.
    /// </summary>
    public float dash_invurnerable_duration_offset = .3f;
    public Image dash_icon;
    /// <summary>
    /// Gap in seconds between repeated Dash_start or Dash_end events.
    /// </summary>
    public float dash_event_term = .25f;
    WaitForSeconds dashEventWfs;
    WaitForSeconds dash_end_event_wfs;

    [Header("Sword Swift Strike")]
    public Weapon_sword sword_weapon;
    public float swift_strike_invulnerable_time;

    public bool is_swift_strike = false;
    /// <summary>
    /// True from a swift strike's start until DashStop; Swift_strike_invulnerable_off reads it to
    /// tell whether a newer strike has begun.
    /// </summary>
    public bool swift_striking = false;
    public Vector3 DashOrigin { get { return _dashOrigin; } }

    protected override void Initialization()
    {
        // Stats are applied before current_count is set, so the character starts with a full set
        // of charges at max_Count.
        player_collider = GetComponent<Collider2D>();
        base.Initialization();
        Set_dash_status(TopDown_custom_myCharacter.instance);
        Cooldown.current_count = Cooldown.max_Count;
        // Built after Set_dash_status has set DashDuration, so Dash_end events start once the dash
        // time has passed.
        dash_end_event_wfs = new WaitForSeconds(DashDuration);
    }

    protected override void Start()
    {
        base.Start();
        dashEventWfs = new WaitForSeconds(dash_event_term);
        Set_dash_status(TopDown_custom_myCharacter.instance);
        dash_icon = Addon_manager.instance.dash_image;
    }

    public void Set_dash_status(TopDown_custom_myCharacter player)
    {
        // The float stats are cast to int, which drops fractions: base 2.0 plus bonus 1.7 gives
        // max_Count 3.
        int character_stat_dash_bonus = (int)TopDown_custom_myCharacter.character_status_base.dash_count_bonus.Value;
        Cooldown.max_Count = (int)TopDown_custom_myCharacter.character_status_base.base_dash_count.Value + character_stat_dash_bonus;
        invurnerable_duration = TopDown_custom_myCharacter.character_status_base.invulnerable_at_dash_time.Value;
        // The dash_speed stat sets the dash's duration, not a distance.
        DashDuration = TopDown_custom_myCharacter.character_status_base.dash_speed.Value;
    }

    public override void DashStart()
    {
        if (!Cooldown.Ready())
            return;
        Cooldown.Start();
        _movement.ChangeState(CharacterStates.MovementStates.Dashing);
        _dashing = true;
        _dashTimer = 0f;

        // Once the last charge is used, the icon starts its refill display.
        if(Cooldown.current_count == 0)
            StartCoroutine(Start_counter());

        if (!invurnerable)
            StartCoroutine(Dash_invurnerable_ability());

        // Stored so DashOrigin can report where this dash started.
        _dashOrigin = transform.position;
        _controller.FreeMovement = false;

        if (!is_swift_strike)
        {
            DashFeedback?.PlayFeedbacks(this.transform.position);
            PlayAbilityStartFeedbacks();
        }

        StartCoroutine(Dash_start_event());
        StartCoroutine(Dash_end_event());



        // A normal dash aims by DashMode, and each case is scaled to DashDistance from the current
        // position.
        if (!is_swift_strike)
        {
            switch (DashMode)
            {
                case DashModes.MainMovement:
                    _dashDestination = this.transform.position + _controller.CurrentDirection.normalized * DashDistance;
                    break;
                case DashModes.Fixed:
                    _dashDestination = this.transform.position + (Vector3)DashDirection.normalized * DashDistance;
                    break;
                case DashModes.SecondaryMovement:
                    _dashDestination = this.transform.position + (Vector3)_character.LinkedInputManager.SecondaryMovement.normalized * DashDistance;
                    break;
                case DashModes.MousePosition:
                    _inputPosition = _mainCamera.ScreenToWorldPoint(Input.mousePosition);
                    _inputPosition.z = this.transform.position.z;
                    _dashDestination = this.transform.position + (_inputPosition - this.transform.position).normalized * DashDistance;
                    break;
            }
        }
        else
        {
            // The swift strike ignores DashMode and always aims at the mouse.
            sword_weapon.Animators[0].SetTrigger("Slash");

            Vector2 pos1 = Input.mousePosition;
            Vector2 target_pos = _mainCamera.ScreenToWorldPoint(pos1);
            Vector2 player_pos = TopDown_custom_myCharacter.instance.transform.position;
            // DOTween moves the player DashDistance toward the mouse over DashDuration, fast at
            // first and then slowing (OutQuint).
            TopDown_custom_myCharacter.instance.transform.DOMove(player_pos + (target_pos - player_pos).normalized * DashDistance, DashDuration).SetEase(Ease.OutQuint);
            sword_weapon.trail.enabled = true;
            sword_weapon.DetermineSpawnPosition();
            sword_weapon.Spawn_swift_strike(sword_weapon.SpawnPosition, 1, 1, true);
            Roguelike_character_event.Trigger(Roguelike_character_event_type.Attack_start);
            sword_weapon.TriggerWeaponUsedFeedback();

            // Protection lasts past the dash and is removed by Swift_strike_invulnerable_off after
            // DashStop.
            TopDown_custom_myCharacter.instance._health.Invulnerable = true;
            Physics2D.IgnoreLayerCollision(LayerMask.NameToLayer("Player"), LayerMask.NameToLayer("Obstacles"), true);
            Physics2D.IgnoreLayerCollision(LayerMask.NameToLayer("Player"), LayerMask.NameToLayer("Enemies"), true);
            Physics2D.IgnoreLayerCollision(LayerMask.NameToLayer("Player"), LayerMask.NameToLayer("Projectile"), true);
            Physics2D.IgnoreLayerCollision(LayerMask.NameToLayer("Player"), LayerMask.NameToLayer("Core"), true);
            swift_striking = true;
        }
    }

    IEnumerator Dash_start_event()
    {
        int count = 0;
        // The first event fires at once: with dashEvent_count 3 and a term of 0.25 s, events fire
        // at 0, 0.25 and 0.5 s.
        while (count < TopDown_custom_myCharacter.instance.dashEvent_count)
        {
            Roguelike_character_event.Trigger(Roguelike_character_event_type.Dash_start);
            yield return dashEventWfs;
            count++;
        }
    }

    IEnumerator Dash_end_event()
    {
        yield return dash_end_event_wfs;
        // Fires dashEvent_count times, dash_event_term apart, after the dash duration has passed.
        for (int i = 0; i < TopDown_custom_myCharacter.instance.dashEvent_count; i++)
        {
            Roguelike_character_event.Trigger(Roguelike_character_event_type.Dash_end);
            yield return dashEventWfs;
        }
    }

    public override void DashStop()
    {
        base.DashStop();
        if (is_swift_strike)
        {
            sword_weapon.trail.enabled = false;
            Roguelike_character_event.Trigger(Roguelike_character_event_type.Attack_end);
            swift_striking = false;
            // Keeps the invulnerability for swift_strike_invulnerable_time more seconds after the
            // strike ends.
            StartCoroutine(Swift_strike_invulnerable_off());
        }
    }
    public IEnumerator Swift_strike_invulnerable_off()
    {
        float timer = 0;
        while (timer < swift_strike_invulnerable_time)
        {
            timer += Time.deltaTime;
            yield return null;
        }
        // If a new swift strike began during the wait, its protection is left on for that strike's
        // own DashStop to end.
        if (!swift_striking)
        {
            TopDown_custom_myCharacter.instance._health.Invulnerable = false;
            Physics2D.IgnoreLayerCollision(LayerMask.NameToLayer("Player"), LayerMask.NameToLayer("Obstacles"), false);
            Physics2D.IgnoreLayerCollision(LayerMask.NameToLayer("Player"), LayerMask.NameToLayer("Enemies"), false);
            Physics2D.IgnoreLayerCollision(LayerMask.NameToLayer("Player"), LayerMask.NameToLayer("Projectile"), false);
            Physics2D.IgnoreLayerCollision(LayerMask.NameToLayer("Player"), LayerMask.NameToLayer("Core"), false);
        }
    }

    protected override void HandleInput()
    {
        // There is no dash without a ready charge, or when the ability is not authorized, or when
        // the character is not in the Normal condition.
        if (!AbilityAuthorized || !Cooldown.Ready() || (_condition.CurrentState != CharacterStates.CharacterConditions.Normal))
            return;

        // ButtonDown holds only on the frame of the press, so holding the button does not repeat
        // the dash.
        if ((_inputManager.DashButton.State.CurrentState == MoreMountains.Tools.MMInput.ButtonStates.ButtonDown)
               && (!GameManager.Instance.Paused))
        {
            DashStart();
        }
    }

    private IEnumerator Dash_invurnerable_ability()
    {
        // The layers are ignored while _dashTimer stays below DashDuration. Obstacles is not in
        // this set, so walls still block a normal dash.
        while (_dashTimer < DashDuration)
        {
            if (!invurnerable)
            {
                invurnerable = true;
                Physics2D.IgnoreLayerCollision(LayerMask.NameToLayer("Breakable_obstacles"), LayerMask.NameToLayer("Player"), true);
                Physics2D.IgnoreLayerCollision(LayerMask.NameToLayer("Water"), LayerMask.NameToLayer("Player"), true);
                Physics2D.IgnoreLayerCollision(LayerMask.NameToLayer("Enemies"), LayerMask.NameToLayer("Player"), true);
                Physics2D.IgnoreLayerCollision(LayerMask.NameToLayer("Projectile"), LayerMask.NameToLayer("Player"), true);
                Physics2D.IgnoreLayerCollision(LayerMask.NameToLayer("Core"), LayerMask.NameToLayer("Player"), true);

            }
            yield return null;
        }

        float offset_timer = 0f;
        // With the default 0.3 s, collisions come back 0.3 s after the dash time ends.
        while (offset_timer < dash_invurnerable_duration_offset)
        {
            offset_timer += Time.deltaTime;
            yield return null;
        }
        Physics2D.IgnoreLayerCollision(LayerMask.NameToLayer("Breakable_obstacles"), LayerMask.NameToLayer("Player"), false);
        Physics2D.IgnoreLayerCollision(LayerMask.NameToLayer("Water"), LayerMask.NameToLayer("Player"), false);
        Physics2D.IgnoreLayerCollision(LayerMask.NameToLayer("Core"), LayerMask.NameToLayer("Player"), false);
        Physics2D.IgnoreLayerCollision(LayerMask.NameToLayer("Projectile"), LayerMask.NameToLayer("Player"), false);
        Physics2D.IgnoreLayerCollision(LayerMask.NameToLayer("Enemies"), LayerMask.NameToLayer("Player"), false);

        // Cleared last so a new dash can start a fresh window.
        invurnerable = false;
    }

    public IEnumerator Start_counter()
    {
        if (dash_icon == null)
            yield break;
        dash_icon.fillAmount = 0;
        // The icon is dimmed to 30% alpha while it refills.
        dash_icon.color = new Color(1, 1, 1, 0.3f);

        while (!Cooldown.Ready())
        {
            // The fill grows by deltaTime / RefillDuration each frame, so it reaches 1 after
            // RefillDuration seconds: with 2 s it gains 0.5 each second.
            dash_icon.fillAmount += 1 / Cooldown.RefillDuration * Time.deltaTime;
            yield return null;
        }

        if (Addon_manager.instance.dash_icon_box)
        {
            CombatFomulas.Shake_scale(Addon_manager.instance.dash_icon_box, Vector3.one, .1f, 1.3f);
        }
        dash_icon.color = new Color(1, 1, 1, 1);
    }

    public void Recover_dash_count(int value = 1)
    {
        // Charges are capped at max_Count: with max 3 and current 2, recovering 2 gives 3.
        Cooldown.current_count += value;
        if (Cooldown.current_count >= Cooldown.max_Count)
            Cooldown.current_count = Cooldown.max_Count;
    }
}
