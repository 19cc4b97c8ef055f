/*
 * Switches a dual-sword weapon's aiming between mouse-and-keyboard and gamepad when an InputEvent
 * arrives, and runs a full auto-aim loop. Awake finds the player and detaches its pad reticle so
 * the reticle can be placed in world space, and OnEnable caches components from this object and
 * from the player. Game_pad_change starts Show_aim, which about once a frame puts that reticle
 * aim_dist away from the weapon; MK_change stops it and brings back the mouse-following UI
 * reticle. Auto_aiming_co stops Show_aim, then keeps choosing the nearest living Enemy or
 * Breakable_obstacle, sets auto_aim_dir and fires whenever the weapon is idle. When the loop ends
 * it restores mouse-style aiming and re-raises the current input event; OnDisable stops every
 * coroutine and reattaches the reticle to the player.
 */
using MoreMountains.TopDownEngine;
using MoreMountains.Tools;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.InputSystem;

public class Dual_sword_input_changer : Weapon_input_changer
{
    protected WeaponAim2D aim;
    protected GameObject player;
    /// <summary>
    /// World distance from the weapon to the pad reticle. A stick input of (1,1) normalizes to
    /// about (0.707,0.707), so the reticle sits about (2.47,2.47) from the weapon.
    /// </summary>
    public float aim_dist = 3.5f;
    protected Transform pad_reticle;
    /// <summary>
    /// Holds the last normalized direction written by Show_aim. It stays zero until that coroutine
    /// has run.
    /// </summary>
    public Vector3 shootDirOnAutoAndAim = Vector3.zero;

    private void Awake()
    {
        // Awake runs before OnEnable, so player is already set when OnEnable reads components from
        // it.
        player = GameObject.FindGameObjectWithTag("Player");
        pad_reticle = player.transform.Find("Pad_aim_reticle");

        if(pad_reticle != null )
        {
            // Once unparented, the reticle no longer follows the player's transform, and only
            // Show_aim and the auto-aim loop move it. OnDisable reparents it.
            pad_reticle.parent = null;
        }
    }

    protected Camera ui_cam;
    protected Coroutine pad_aim_co;

    protected RectTransform aim_rt;
    protected Weapon_whirlWind weapon;

    protected CharacterOrientation2D orientation;
    protected TopDownController2D controller;

    protected override void OnEnable()
    {
        base.OnEnable();

        aim = GetComponent<WeaponAim2D>();
        controller = player.GetComponent<TopDownController2D>();
        ui_cam = InputManager.Instance.GetComponent<Camera>();
        weapon = GetComponent<Weapon_whirlWind>();
        handle = player.GetComponent<CharacterHandleWeapon>();
        orientation = player.GetComponent<CharacterOrientation2D>();
    }

    /// <summary>
    /// Input types other than MK and GamePad are ignored.
    /// </summary>
    public override void OnMMEvent(InputEvent eventType)
    {
        switch (eventType.EventType)
        {
            case Input_type.MK:
                MK_change();
                break;
            case Input_type.GamePad:
                Game_pad_change();
                break;
        }
    }

    protected override void Game_pad_change()
    {
        // The right stick drives aiming, with the movement direction as the fallback.
        aim.AimControl = MoreMountains.TopDownEngine.WeaponAim.AimControls.SecondaryThenPrimaryMovement;
        orientation.FacingMode = CharacterOrientation2D.FacingModes.Both;

        // aim_rt is refreshed only while a reticle instance exists, so otherwise it keeps its
        // earlier value.
        if (aim.Reticle_instance != null)
        {
            aim_rt = aim.Reticle_instance.GetComponent<RectTransform>();
        }

        if (aim_rt != null)
        {
            // The mouse-following UI reticle is hidden and frozen because the world-space pad
            // reticle replaces it on gamepad.
            aim.DisplayReticle = false;
            aim_rt.GetComponent<MMUIFollowMouse>().enabled = false;

        }

        pad_reticle.gameObject.SetActive(true);

        // This guard stops repeated gamepad events from starting a second Show_aim.
        if (pad_aim_co == null)
        {
            pad_aim_co = StartCoroutine(Show_aim());
        }
    }

    protected override void MK_change()
    {
        aim.AimControl = WeaponAim.AimControls.Mouse;
        orientation.FacingMode = CharacterOrientation2D.FacingModes.Both;

        if (aim.Reticle_instance != null)
        {
            aim_rt = aim.Reticle_instance.GetComponent<RectTransform>();
        }

        if (aim_rt != null)
        {
            aim_rt.GetComponent<MMUIFollowMouse>().enabled = true;
            aim.DisplayReticle = true;

        }

        pad_reticle.gameObject.SetActive(false);

        if (pad_aim_co != null)
        {
            // Clearing the handle lets a later Game_pad_change start a fresh coroutine.
            StopCoroutine(pad_aim_co);
            pad_aim_co = null;
        }
    }

    IEnumerator Show_aim()
    {
        pad_reticle.gameObject.SetActive(true);

        // The first placement waits one frame after activation.
        yield return null;

        while (true)
        {
            // Brings the reticle back if something hid it while this coroutine was running.
            if(!pad_reticle.gameObject.activeSelf)
            {
                pad_reticle.gameObject.SetActive(true);
            }

            Vector3 dir = new Vector3(Input.GetAxis("Player1_SecondaryHorizontal"), Input.GetAxis("Player1_SecondaryVertical"), 0);

            // When the stick is released, the controller's current movement direction is used. If
            // that is also zero, Normalize leaves a zero vector and the reticle sits on the
            // weapon.
            if (dir.magnitude <= 0)
            {
                dir = controller.CurrentDirection;
            }

            dir.Normalize();

            shootDirOnAutoAndAim = dir;

            pad_reticle.transform.position = weapon.transform.position + dir * aim_dist;

            yield return new WaitForSeconds(Time.deltaTime);
        }
    }

    /// <summary>
    /// Switches aiming to script control: WeaponAim2D is disabled, the mouse reticle is hidden, the
    /// pad reticle is shown as a target marker, and FacingModes.None stops the orientation
    /// component from turning the character, which leaves flipX to the auto-aim loop.
    /// </summary>
    protected override void Auto_aim_setting()
    {
        if (aim.Reticle_instance != null)
        {
            aim_rt = aim.Reticle_instance.GetComponent<RectTransform>();
        }

        if (aim_rt != null)
        {
            aim_rt.GetComponent<MMUIFollowMouse>().enabled = false;
        }

        aim.AimControl = MoreMountains.TopDownEngine.WeaponAim.AimControls.Script;
        aim.DisplayReticle = false;
        aim.enabled = false;

        pad_reticle.gameObject.SetActive(true);

        orientation.FacingMode = CharacterOrientation2D.FacingModes.None;
    }

    protected override IEnumerator Auto_aiming_co()
    {
        if (pad_aim_co != null)
        {
            StopCoroutine(pad_aim_co);
            pad_aim_co = null;
        }

        // Mouse aiming stays in effect on MK; every other input switches to scripted aiming.
        if (Input_device_checker.instance.current_input != Input_type.MK)
        {
            Auto_aim_setting();
        }

        Transform target = null;

        // targeting_timer starts at 1, which is at least targeting_time, so the first pass scans
        // at once. After that a rescan happens once 0.01 s has built up, which is nearly every
        // pass.
        float targeting_time = 0.01f;
        float targeting_timer = 1f;

        // The loop also ends if the game manager is gone, if auto-aim is not Full, or if the game
        // is cleared or over.
        while (Infinity_mode_game_manager.instance != null && Infinity_mode_game_manager.instance.auto_aim_mode == Auto_aim_mode.Full && Infinity_mode_game_manager.instance.state != Combat_state.Game_clear && Infinity_mode_game_manager.instance.state != Combat_state.Game_over)
        {
            // With no active enemies, it waits a frame without firing.
            if(Infinity_mode_game_manager.instance.Active_enemies.Count == 0)
            {
                yield return null;
                continue;
            }

            if(Input_device_checker.instance.current_input == Input_type.GamePad)
            {
                if(Input_device_checker.instance.Is_joystick_aim)
                {
                    // aiming_at_automode records whether manual stick aiming is active, so each
                    // switch runs only once per transition.
                    if(!aiming_at_automode)
                    {
                        aim.IsUseAim = true;
                        character_model_sr.flipX = false;

                        Game_pad_change();
                        orientation.FacingMode = CharacterOrientation2D.FacingModes.Both;
                        aiming_at_automode = true;
                    }
                }
                else
                {
                    if(aiming_at_automode)
                    {
                        StopCoroutine(pad_aim_co);
                        pad_aim_co = null;

                        Auto_aim_setting();
                      
                        orientation.FacingMode = CharacterOrientation2D.FacingModes.None;
                        aiming_at_automode = false;
                    }

                    if(pad_aim_co != null)
                    {
                        StopCoroutine(pad_aim_co);
                        pad_aim_co = null;
                    }

                    // WeaponDirection replaces Both so that auto-aim, rather than the stick, sets
                    // the facing.
                    if(orientation.FacingMode == CharacterOrientation2D.FacingModes.Both)
                    {
                        orientation.FacingMode = CharacterOrientation2D.FacingModes.WeaponDirection;
                    }

                    if(aim.AimControl != WeaponAim.AimControls.Script)
                    {
                        aim.AimControl = WeaponAim.AimControls.Script;
                    }

                    aim.IsUseAim = false;

                    if (targeting_timer >= targeting_time)
                    {
                        var targets = new List<GameObject>();

                        GameObject[] temp = GameObject.FindGameObjectsWithTag("Enemy");
                        GameObject[] temp2 = GameObject.FindGameObjectsWithTag("Breakable_obstacle");

                        // Candidates 1000 units or farther away are never picked. target is
                        // declared outside the loop, so a scan that finds nothing closer keeps the
                        // previous target.
                        float nearest_dist = 1000;

                        for (int i = 0; i < temp.Length; i++)
                        {
                            Health health = temp[i].GetComponent<Health>();

                            if(health != null)
                            {
                                if(health.CurrentHealth > 0)
                                {
                                    targets.Add(temp[i]);
                                }
                            }
                        }

                        for (int i = 0; i < temp2.Length; i++)
                        {
                            Health health = temp2[i].GetComponent<Health>();

                            if (health != null)
                            {
                                if (health.CurrentHealth > 0)
                                {
                                    targets.Add(temp2[i]);
                                }
                            }
                        }

                        // For example, live targets at distances 4 and 2.5 leave target on the one
                        // at 2.5.
                        for (int i = 0; i < targets.Count; i++)
                        {
                            if (targets[i] != null)
                            {
                                float curr_dist = Vector3.Distance(player.transform.position, targets[i].transform.position);

                                if (curr_dist < nearest_dist)
                                {
                                    nearest_dist = curr_dist;
                                    target = targets[i].transform;
                                }
                            }
                        }

                        targeting_timer = 0;
                    }

                    targeting_timer += Time.deltaTime;

                    if (target != null)
                    {
                        pad_reticle.position = target.position;
                        Vector3 dir = target.position - player.transform.position;
                        dir.Normalize();

                        // After Normalize, the magnitude is zero only when the target sits exactly
                        // on the player. In that case the movement direction is used, or a random
                        // one if the player is not moving.
                        if (dir.magnitude <= 0)
                        {
                            if (InputManager.Instance.PrimaryMovement.magnitude > 0)
                            {
                                dir = InputManager.Instance.PrimaryMovement.normalized;
                            }
                            else
                            {
                                dir = Random.insideUnitCircle.normalized;
                            }
                        }

                        auto_aim_dir = dir;
                        // The sprite is flipped when the target lies to the left. For example,
                        // dir.x of -0.6 sets flipX to true.
                        bool temp = dir.x < 0;
                        character_model_sr.flipX = temp;
                        yield return null;
                    }
                    else
                    {
                        if(InputManager.Instance.PrimaryMovement.magnitude > 0)
                        {
                            // Without a target, the loop aims along the movement input, or in a
                            // random direction when the player is standing still.
                            auto_aim_dir = InputManager.Instance.PrimaryMovement.normalized;
                        }
                        else
                        {
                            auto_aim_dir = Random.insideUnitCircle.normalized;
                        }
                    }
                }
            }
            else if(Input_device_checker.instance.current_input == Input_type.MK)
            {
                character_model_sr.flipX = false;

                if (!aim.IsUseAim)
                {
                    aim.IsUseAim = true;
                }

                // Returning to MK from gamepad aiming clears the pad state once and reapplies the
                // mouse settings.
                if(pad_aim_co != null || aiming_at_automode)
                {
                    if(pad_aim_co != null)
                    {
                        StopCoroutine(pad_aim_co);
                        pad_aim_co = null;
                    }

                    if (aiming_at_automode)
                    {
                        aiming_at_automode = false;
                    }

                    MK_change();

                    // WeaponAim2D stays off for one frame and is switched back on after the mouse
                    // settings are applied.
                    aim.enabled = false;
                    yield return null;
                    aim.enabled = true;
                }
            }

            // Firing starts only from WeaponIdle, so an attack already in progress is not
            // restarted.
            if (handle.CurrentWeapon.WeaponState.CurrentState == Weapon.WeaponStates.WeaponIdle)
            {
                handle.ShootStart();
            }

            yield return new WaitForSeconds(Time.deltaTime);
        }

        // After auto-aim ends, free facing, the visible aim component and the mouse reticle are
        // restored.
        character_model_sr.flipX = false;
        aim.IsUseAim = true;
        pad_reticle.gameObject.SetActive(false);

        orientation.FacingMode = CharacterOrientation2D.FacingModes.Both;
        aim.enabled = true;
        // The mouse reticle is shown again one frame after aim is re-enabled.
        yield return null;
        aim.DisplayReticle = true;
        aim_rt.GetComponent<MMUIFollowMouse>().enabled = true;


        // Re-raising the current input event makes OnMMEvent apply the full settings for the
        // active device again.
        InputEvent.Trigger(Input_device_checker.instance.current_input);
    }

    protected override void OnDisable()
    {
        base.OnDisable();

        // Stopping every coroutine covers both Show_aim and the auto-aim loop, so pad_aim_co is
        // cleared as well.
        StopAllCoroutines();

        pad_aim_co = null;

        if (pad_reticle == null)
        {
            return;
        }

        if(player == null)
        {
            return;
        }

        // The reticle is reparented only while the player object is active.
        if (player.activeSelf)
        {
            pad_reticle.parent = player.transform;
        }

    }

}
