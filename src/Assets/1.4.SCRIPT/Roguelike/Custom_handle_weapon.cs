//This is custom script for specific topdown_engine functioning
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using System.Collections;
using UnityEngine;
using static MoreMountains.TopDownEngine.Weapon;
using DG.Tweening;

/// <summary>
/// Extends the engine's weapon handler with three additions: a charging-shot path for Weapon_gun, a
/// timed ice beam, and firing that depends on the auto-aim mode. It listens for Setting_event only
/// while enabled.
/// </summary>
public class Custom_handle_weapon : CharacterHandleWeapon, MMEventListener<Setting_event>
{
    /// <summary>
    /// When true, a shoot press prepares the charging gun instead of calling ShootStart, and
    /// releasing the button fires the stacked wolves instead of calling ShootStop.
    /// </summary>
    public bool get_gun_charging_shot = false;
    public bool set_charging = false;

    private float charging_tick = 0.1f;
    private WaitForSeconds charging_tick_waitForSec;
    public Weapon_gun gun_script;
    public Transform particle_transform;

    /// <summary>
    /// Counts the seconds the ice beam has run. Ice_beam_controller resets it to zero, so calls
    /// that come often enough keep the beam alive past ice_beam_minshoot_time.
    /// </summary>
    private float ice_timer = 0;
    private bool ice_beam_end = false;
    private float ice_beam_minshoot_time = 0.5f;
    Vector3 beam_origin_scale;

    private Auto_aim_mode aim_mode;

    protected override void Start()
    {
        base.Start();
        charging_tick_waitForSec = new WaitForSeconds(charging_tick);

        // The scale is recorded only when the add-on manager has an ice beam weapon; otherwise
        // beam_origin_scale stays zero.
        if (Addon_manager.instance.ice_beam_weapon)
        {
            beam_origin_scale = Addon_manager.instance.ice_beam_weapon.transform.localScale;
        }
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        // Reads the saved auto-aim mode from ES3 on every enable, and OnMMEvent refreshes it when
        // that setting changes.
        aim_mode = ES3.Load<Auto_aim_mode>("Auto_aim_mode");
        this.MMEventStartListening<Setting_event>();
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        this.MMEventStopListening<Setting_event>();
    }

    public void Set_charging_shot()
    {
        // set_charging latches true only when the player's current weapon is a Weapon_gun, so a
        // call while holding any other weapon is retried on the next call.
        if (!set_charging)
        {
            gun_script = Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon as Weapon_gun;
            if (gun_script != null)
            {
                particle_transform = gun_script.particle_transform;
                set_charging = true;
            }
        }
    }

    public void Ice_beam_controller()
    {
        // A new beam coroutine starts only while the beam object is inactive; other calls just
        // reset the timer. For example, calls every 0.2 s keep ice_timer below 0.5, so the beam
        // stays on until calls stop for 0.5 s.
        if (!Addon_manager.instance.ice_beam_weapon.gameObject.activeInHierarchy)
        {
            StartCoroutine(Shoot_ice_beam());
        }
        ice_timer = 0;
    }

    private IEnumerator Shoot_ice_beam()
    {

        Ice_beam_Active(true);
        while (ice_timer < ice_beam_minshoot_time)
        {
            ice_timer += Time.deltaTime;
            yield return null;
        }
        Ice_beam_Active(false);
        ice_timer = 0;
        
    }

    private float size = 1f;

    public void Ice_beam_Active(bool active)
    {
        if (active)
        {

            Addon_manager.instance.ice_beam_weapon.gameObject.SetActive(true);
            // Grows the beam back to its recorded original scale over 0.4 s.
            Addon_manager.instance.ice_beam_weapon.transform.DOScale(beam_origin_scale, 0.4f);
            
            
        }
        else
        {
            // Shrinks the beam to a fifth of its original scale over 0.6 s, and deactivates the
            // object only once that tween completes.
            Addon_manager.instance.ice_beam_weapon.transform.DOScale(beam_origin_scale * 0.2f, 0.6f).onComplete += () => {
                Addon_manager.instance.ice_beam_weapon.gameObject.SetActive(false);
            };
            
           
        }
    }

    protected override void HandleInput()
    {

        
        // All input is ignored while the ability is unauthorized or the character is not in the
        // Normal condition.
        if (!AbilityAuthorized
            || (_condition.CurrentState != CharacterStates.CharacterConditions.Normal))
        {
            return;
        }
        if (!get_gun_charging_shot)
        {
            if ((_inputManager.ShootButton.State.CurrentState == MMInput.ButtonStates.ButtonDown)
            || _inputManager.ShootAxis == MMInput.ButtonStates.ButtonDown)
            {
                ShootStart();
            }
        }
        else
        {
            // With a charging gun, every input frame tries to resolve the gun reference instead of
            // firing on button down.
            Set_charging_shot();

        }

        if (CurrentWeapon != null)
        {
            bool isButtonHeld = (_inputManager.ShootButton.State.CurrentState == MMInput.ButtonStates.ButtonPressed)
                || _inputManager.ShootAxis == MMInput.ButtonStates.ButtonPressed;

            // Continuous fire while the button is held applies only to Auto trigger weapons with
            // ContinuousPress enabled.
            if ((ContinuousPress && (CurrentWeapon.TriggerMode == Weapon.TriggerModes.Auto))
                && isButtonHeld)
            {
                if (get_gun_charging_shot)
                {
                    if (CurrentWeapon.CurrentAmmoLoaded != 0)
                    {
                        ShootStart();
                    }
                    else
                    {
                        ShootStart();
                    }

                }
                else
                {
                    ShootStart();
                }
            }
            else
            {
                // With no held button, a weapon with loaded ammo still fires every frame when the
                // infinity mode manager exists and its auto-aim mode is Full.
                if (CurrentWeapon.CurrentAmmoLoaded != 0 && Infinity_mode_game_manager.instance != null)
                {
                    if (Infinity_mode_game_manager.instance.auto_aim_mode == Auto_aim_mode.Full)
                    {
                        ShootStart();
                    }
                }
            }
        }

        if (_inputManager.ReloadButton.State.CurrentState == MMInput.ButtonStates.ButtonDown)
        {
            Reload();
        }

        // shoot stop
        if ((_inputManager.ShootButton.State.CurrentState == MMInput.ButtonStates.ButtonUp)
            || _inputManager.ShootAxis == MMInput.ButtonStates.ButtonUp)
        {
            if (!get_gun_charging_shot)
            {
                ShootStop();
            }
            else
            {
                // Releasing the button with a charging gun fires Shoot_wolves once if any charge
                // is stacked, then clears the stack. The charge count and the gun sprite colour
                // are reset even when nothing was stacked.
                if (gun_script.charging_current_stack != 0)
                {
                    gun_script.Shoot_wolves();
                    gun_script.charging_current_stack = 0;
                    
                }

                gun_script.chargingCount = 0;
                gun_script.gunSpriteRenderer.color = gun_script.originGunColor;

            }
        }

        // we handle the general case
        if ((CurrentWeapon != null)
            && (CurrentWeapon.WeaponState.CurrentState == Weapon.WeaponStates.WeaponUse)
            && (_inputManager.ShootAxis == MMInput.ButtonStates.Off)
            && (_inputManager.ShootButton.State.CurrentState == MMInput.ButtonStates.Off)
            )
        {
            // With no shoot input, weapon use is stopped only when there is no infinity mode
            // manager or its auto-aim is Off, so the other auto-aim modes leave the weapon in use.
            if(Infinity_mode_game_manager.instance == null || Infinity_mode_game_manager.instance.auto_aim_mode == Auto_aim_mode.Off)
            {
                CurrentWeapon.WeaponInputStop();
            }
        }

        if (UseSecondaryAxisThresholdToShoot)
        {
            // Pushing the secondary stick past the input threshold also starts shooting.
            if (_inputManager.SecondaryMovement.magnitude > _inputManager.Threshold.magnitude)
            {
                ShootStart();
            }
        }
    }

    public override void ShootStop()
    {
        base.ShootStop();
    }

    public void OnMMEvent(Setting_event eventType)
    {
        // Only the auto-aim setting causes the saved mode to be reloaded.
        if(eventType.EventType == Setting_type.Auto_aim)
        {
            aim_mode = ES3.Load<Auto_aim_mode>("Auto_aim_mode");
        }
    }
}
