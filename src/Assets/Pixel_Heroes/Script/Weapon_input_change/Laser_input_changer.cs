/*
 * Switches a laser weapon's aiming between mouse, gamepad stick and automatic targeting as
 * input-device events arrive. OnMMEvent sends each event to MK_change or Game_pad_change, which
 * set WeaponAim2D's control mode, the character's facing mode and which reticle is visible. In pad
 * mode, Show_aim moves a detached world reticle along the stick every frame. Auto_aiming_co runs
 * while full auto-aim is on. With a gamepad and no stick aiming, it picks the nearest living
 * tagged object, starts Laser_aim_move_co to turn the weapon toward it, and fires when the weapon
 * is idle. The handles pad_aim_co and move_coroutine are shared and stopped before each restart.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MoreMountains.TopDownEngine;
using MoreMountains.Tools;

public class Laser_input_changer : Weapon_input_changer
{
    protected WeaponAim2D aim;
    protected GameObject player; 
    protected Transform pad_reticle;
    protected Camera ui_cam;
    /// <summary>
    /// Handle of the running Show_aim coroutine; null means none is running. Game_pad_change checks
    /// this, so it never starts a second copy.
    /// </summary>
    protected Coroutine pad_aim_co;
    protected RectTransform aim_rt;
    protected Weapon_laser weapon;
    protected CharacterOrientation2D orientation;
    protected TopDownController2D controller;
    protected Weapon_laser laser_script;
    protected Vector3 weapon_origin_scale;
    /// <summary>
    /// Handle of the Laser_aim_move_co tracking the current target; it is stopped before each
    /// retarget.
    /// </summary>
    protected Coroutine move_coroutine;

    /// <summary>
    /// World distance from the weapon spawn point to the pad reticle; a stick pushed fully right
    /// puts the reticle 3.5 units right of the spawn position.
    /// </summary>
    public float aim_dist = 3.5f;
    /// <summary>
    /// Multiplies deltaTime in the Lerp of Laser_aim_move_co; at 60 fps, 0.0167 × 3 ≈ 0.05, so the
    /// weapon turns about 5% of the remaining angle each frame.
    /// </summary>
    public float auto_aim_speed = 3f;
    /// <summary>
    /// Seconds between retargets while the current target is still alive.
    /// </summary>
    public float targeting_cycle = 1f;
    /// <summary>
    /// Zero-second wait cached once and reused, so Show_aim resumes on a later frame without
    /// allocating a new wait each pass.
    /// </summary>
    WaitForSeconds showReticleTerm = new WaitForSeconds(0f);
    

    /// <summary>
    /// Runs before OnEnable on the same object, so player is set by the time OnEnable reads it.
    /// </summary>
    private void Awake()
    {
        player = GameObject.FindGameObjectWithTag("Player");

        pad_reticle = player.transform.Find("Pad_aim_reticle");

        if(pad_reticle != null)
        {
            // Unparenting stops the reticle inheriting the player's movement, so the positions set
            // in Show_aim and Laser_aim_move_co are plain world positions.
            pad_reticle.parent = null;
        }
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        aim = GetComponent<WeaponAim2D>();
        controller = player.GetComponent<TopDownController2D>();
        // The UI camera is taken from the Camera on the InputManager singleton's object.
        ui_cam = MMSingleton<InputManager>.Instance.GetComponent<Camera>();
        weapon = GetComponent<Weapon_laser>();
        handle = player.GetComponent<CharacterHandleWeapon>();
        orientation = player.GetComponent<CharacterOrientation2D>();
        laser_script = GetComponent<Weapon_laser>();

        // Transform.Find returns null for a missing child, so the weapon hierarchy must contain
        // Model/Weapon/Square or this line throws.
        weapon_sr = transform.Find("Model").Find("Weapon").Find("Square").GetComponent<SpriteRenderer>();
        weapon_tr = weapon_sr.transform.parent;

        weapon_origin_scale = weapon.transform.localScale;
    }
    public override void OnMMEvent(InputEvent eventType)
    {
        // Input types other than these two fall through, and the current setup is left as it is.
        switch (eventType.EventType)
        {
            case Input_type.Keyboard_and_Mouse:
                MK_change();
                break;

            case Input_type.GamePad:
                Game_pad_change();
                break;
        }
    }

    protected override void Game_pad_change()
    {
        // Secondary movement is the right stick, so the stick rather than the mouse drives the
        // aim.
        aim.AimControl = WeaponAim.AimControls.Secondary_Movement;
        orientation.FacingMode = CharacterOrientation2D.FacingModes.Always;

        // Turning the component off and on runs its OnDisable and OnEnable callbacks after
        // AimControl has changed.
        aim.enabled = false;
        aim.enabled = true;

        // aim_rt keeps its earlier value when no reticle instance exists yet.
        if(aim.Reticle_instance != null)
        {
            aim_rt = aim.Reticle_instance.GetComponent<RectTransform>();
        }

        if(aim_rt != null)
        {
            // Hides the mouse-following UI reticle; the world pad reticle replaces it.
            aim.DisplayReticle = false;
            aim_rt.GetComponent<MMUIFollowMouse>().enabled = false;
        }

        if(pad_reticle != null)
        {
            pad_reticle.gameObject.SetActive(true);
        }

        if(pad_aim_co == null)
        {
            pad_aim_co = StartCoroutine(Show_aim());
        }
    }

    protected override void MK_change()
    {
        aim.AimControl = WeaponAim.AimControls.Mouse;
        aim.enabled = false;
        aim.enabled = true;
        orientation.FacingMode = CharacterOrientation2D.FacingModes.Always;

        if (aim.Reticle_instance != null)
        {
            aim_rt = aim.Reticle_instance.GetComponent<RectTransform>();
        }

        if(aim_rt != null)
        {
            aim.DisplayReticle = true;
            aim_rt.GetComponent<MMUIFollowMouse>().enabled = true;
        }
        
        pad_reticle.gameObject.SetActive(false);

        if(pad_aim_co != null)
        {
            StopCoroutine(pad_aim_co);
            pad_aim_co = null;
        }
    }

    /// <summary>
    /// Hands aiming to Auto and shows the pad reticle in place of the UI one. aim is left disabled
    /// here, and the auto loop turns it back on.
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
        aim.DisplayReticle = false;


        aim.AimControl = WeaponAim.AimControls.Auto;
        aim.enabled = false;
        if (pad_reticle != null)
        {
            pad_reticle.gameObject.SetActive(true);
        }

        orientation.FacingMode = CharacterOrientation2D.FacingModes.Default;
    }

    IEnumerator Show_aim()
    {
        while (true)
        {

            // The reticle is re-shown every pass, so something else hiding it is undone on the
            // next frame.
            if (!pad_reticle.gameObject.activeSelf)
            {
                pad_reticle.gameObject.SetActive(true);
            }

            Vector3 dir = new Vector3(Input.GetAxis("Player1_SecondaryHorizontal"), Input.GetAxis("Player1_SecondaryVertical"), 0);

            // With no stick input the reticle follows the movement direction. If that is zero too,
            // Normalize leaves a zero vector and the reticle sits on the spawn point.
            if (dir.magnitude <= 0)
            {
                dir = controller.CurrentDirection;
            }

            dir.Normalize();

            weapon.DetermineSpawnPosition();

            if (pad_reticle != null)
            {
                // Example: dir (0.6, 0.8) with aim_dist 3.5 puts the reticle at SpawnPosition +
                // (2.1, 2.8).
                pad_reticle.transform.position = weapon.SpawnPosition + dir * aim_dist;
            }

            yield return showReticleTerm;
        }
    }

    protected override IEnumerator Auto_aiming_co()
    {

        // A running stick reticle would fight the auto positioning, so it is stopped first.
        if (pad_aim_co != null)
        {
            StopCoroutine(pad_aim_co);
            pad_aim_co = null;
        }

        if (Input_device_checker.instance.current_input != Input_type.Keyboard_and_Mouse)
        {
            Auto_aim_setting();
        }

        Transform target = null;
        Transform before_target = null;

        // The timer starts equal to the cycle, so the first pass with live enemies picks a target
        // at once.
        float targeting_time = targeting_cycle;
        float targeting_timer = targeting_cycle;

        Health enemy_hp = null;

        // The loop ends when full auto-aim is turned off or the game reaches clear or over; the
        // cleanup after it then restores manual aiming.
        while (Infinity_mode_game_manager.instance.auto_aim_mode == Auto_aim_mode.Full && Infinity_mode_game_manager.instance != null && Infinity_mode_game_manager.instance.state != Combat_state.Game_clear && Infinity_mode_game_manager.instance.state != Combat_state.Game_over)
        {
            // With no active enemies, nothing is targeted or fired, and the loop only waits a
            // frame.
            if(Infinity_mode_game_manager.instance.Active_enemies.Count == 0)
            {
                yield return null;
                continue;
            }

            if (Input_device_checker.instance.current_input == Input_type.GamePad)
            {
                if (Input_device_checker.instance.Is_joystick_aim)
                {
                    // aiming_at_automode makes this switch to manual stick aim run once rather
                    // than every frame.
                    if (!aiming_at_automode)
                    {
                        aim.IsUseAim = true;
                        weapon_sr.flipY = false;

                        Game_pad_change();
                        aim.enabled = false;
                        orientation.FacingMode = CharacterOrientation2D.FacingModes.Always;
                        // aim stays disabled for one frame before re-enabling, so its enable
                        // callback sees the new control and facing settings.
                        yield return null;
                        aim.enabled = true;
                        
                        aiming_at_automode = true;

                        if (move_coroutine != null)
                        {
                            StopCoroutine(move_coroutine);
                            move_coroutine = null;
                        }


                        // Clears the left-facing flip that Laser_aim_move_co may have set.
                        character_model_sr.flipX = false;

                    }
                }
                else
                {
                    // Leaving stick aim goes back to auto settings once, again guarded by
                    // aiming_at_automode.
                    if(aiming_at_automode)
                    {
                        if (pad_aim_co != null)
                        {
                            StopCoroutine(pad_aim_co);
                        }

                        pad_aim_co = null;

                        

                        Auto_aim_setting();
                        orientation.FacingMode = CharacterOrientation2D.FacingModes.Default;
                        

                        aiming_at_automode = false;
                    }


                    if (pad_aim_co != null)
                    {
                        StopCoroutine(pad_aim_co);
                        pad_aim_co = null;
                    }

                    if (orientation.FacingMode != CharacterOrientation2D.FacingModes.Default)
                    {
                        orientation.FacingMode = CharacterOrientation2D.FacingModes.Default;
                    }



                    if (aim.AimControl != WeaponAim.AimControls.Auto)
                    {
                        aim.AimControl = WeaponAim.AimControls.Auto;
                    }

                    // The character is kept facing right; left-side targets are shown by flipping
                    // sprites in Laser_aim_move_co instead.
                    if (!orientation.IsFacingRight)
                    {
                        orientation.FaceDirection(1);
                    }

                    if (!aim.enabled)
                    {
                        aim.enabled = true;
                    }

                    if (aim.IsUseAim)
                    {
                        aim.IsUseAim = false;
                    }

                    // During a weapon swap the timer is zeroed and firing is skipped until the
                    // swap delay ends.
                    if (handle.CurrentWeapon.WeaponState.CurrentState == Weapon.WeaponStates.WeaponChangeDelay)
                    {
                        targeting_timer = 0;
                        yield return null;
                        continue;
                    }

                    if (target != null)
                    {
                        enemy_hp = target.GetComponent<Health>();
                    }

                    // Retargets when there is no target, the target has no Health or is dead, or
                    // the cycle has elapsed.
                    if(target == null || enemy_hp == null || enemy_hp.CurrentHealth <= 0 || targeting_timer >= targeting_time)
                    {

                        if(target != null)
                        {
                            before_target = target;
                        }

                        // Candidates are every object tagged Enemy or Breakable_obstacle, gathered
                        // fresh on each retarget.
                        List<GameObject> list = new List<GameObject>();

                        GameObject[] enemy_obj_array = GameObject.FindGameObjectsWithTag("Enemy");
                        GameObject[] breakable_obj_array = GameObject.FindGameObjectsWithTag("Breakable_obstacle");

                        for (int i = 0; i < enemy_obj_array.Length; i++)
                        {
                            list.Add(enemy_obj_array[i]);
                        }

                        for (int i = 0; i < breakable_obj_array.Length; i++)
                        {
                            list.Add(breakable_obj_array[i]);
                        }

                        // Acts as the search limit: objects 1000 or more units away are never
                        // chosen. Example: live candidates at 4 and 2.5 units give the 2.5 one.
                        // With no live candidate, target keeps its previous value.
                        float dist = 1000;

                        for (int i = 0; i < list.Count; i++)
                        {
                            if (list[i] == null)
                            {
                                continue;
                            }

                            Health list_hp = list[i].GetComponent<Health>();

                            float enemy_dist = Vector3.Distance(player.transform.position, list[i].transform.position);

                            if (enemy_dist < dist && list_hp.CurrentHealth > 0)
                            {
                                dist = enemy_dist;
                                target = list[i].transform;
                                enemy_hp = list_hp;
                            }
                        }

                        if (move_coroutine != null)
                        {
                            StopCoroutine(move_coroutine);
                            move_coroutine = null;
                        }

                        // A new tracker is started even when the chosen target is unchanged, so
                        // tracking restarts from the current rotation.
                        move_coroutine = StartCoroutine(Laser_aim_move_co(target));
                    }



                    // Counts time toward the next forced retarget.
                    targeting_timer += Time.deltaTime;

                    yield return null;
                }
            }
            else if (Input_device_checker.instance.current_input == Input_type.Keyboard_and_Mouse)
            {
                if (!aim.IsUseAim)
                {
                    aim.IsUseAim = true;
                }

                    weapon_sr.flipY = false;
                    character_model_sr.flipX = false;
                // pad_aim_co still running means the switch back to mouse aim has not been applied
                // yet, so MK_change runs once here.
                if (pad_aim_co != null)
                {
                    if (pad_aim_co != null)
                    {
                        StopCoroutine(pad_aim_co);
                        pad_aim_co = null;
                    }

                    if (aiming_at_automode)
                    {
                        aiming_at_automode = false;
                    }

                    MK_change();
                    aim.enabled = false;
                    yield return null;
                    aim.enabled = true;
                }


            }

            // Both input branches reach this step, so auto-fire happens whenever the weapon is
            // idle.
            if (handle.CurrentWeapon.WeaponState.CurrentState == Weapon.WeaponStates.WeaponIdle)
            {
                handle.ShootStart();
            }

            // Waits about one frame's duration before the next pass.
            yield return new WaitForSeconds(Time.deltaTime);
        }


        // Once auto-aim ends, manual aim is restored: flips are cleared, the pad reticle is hidden
        // and facing follows the aim again.
        aim.IsUseAim = true;

        character_model_sr.flipX = false;
        weapon_sr.flipY = false;

        if (pad_reticle != null)
        {
            pad_reticle.gameObject.SetActive(false);
        }

        orientation.FacingMode = CharacterOrientation2D.FacingModes.Always;

        aim.enabled = true;

        // The mouse reticle is shown one frame after aim is re-enabled.
        yield return null;

        aim.DisplayReticle = true;
        aim_rt.GetComponent<MMUIFollowMouse>().enabled = true;
                
        // Re-raising the current device type lets OnMMEvent listeners reapply the settings for
        // that device.
        InputEvent.Trigger(Input_device_checker.instance.current_input);
    }

    /// <summary>
    /// Turns the weapon toward one target until auto-aim is turned off, the target's health reaches
    /// zero, or mouse input takes over. Each pass yields first, so the first update happens one
    /// frame after the start.
    /// </summary>
    IEnumerator Laser_aim_move_co(Transform target)
    {
        Health enemy_hp = target.GetComponent<Health>();

        while (Infinity_mode_game_manager.instance.auto_aim_mode == Auto_aim_mode.Full && !(enemy_hp != null && enemy_hp.CurrentHealth <= 0) && Input_device_checker.instance.current_input != Input_type.Keyboard_and_Mouse)
        {
            yield return null;

            if (target != null)
            {
                // The pad reticle snaps onto the target rather than following the stick.
                pad_reticle.position = target.position;

                Vector3 aim_right_dir = target.position - player.transform.position;
                aim_right_dir.Normalize();

                // The direction is zero only when the target sits exactly on the player. In that
                // case movement input, or else a random direction, is used.
                if(aim_right_dir.magnitude <= 0)
                {
                    if (MMSingleton<InputManager>.Instance.PrimaryMovement.magnitude > 0)
                    {
                        aim_right_dir = MMSingleton<InputManager>.Instance.PrimaryMovement.normalized;
                    }
                    else
                    {
                        aim_right_dir = (Vector3)Random.insideUnitCircle.normalized;
                    }
                }

                auto_aim_dir = aim_right_dir;

                // Example: a target at offset (-2, 1) gives x < 0, so the character and weapon
                // sprites are flipped to face left.
                bool is_left = aim_right_dir.x < 0;
                character_model_sr.flipX = is_left;
                weapon_sr.flipY = is_left;
                
                // Lerp moves the weapon's right axis part of the way each frame, for a smooth turn
                // instead of a snap.
                transform.right = Vector3.Lerp(transform.right, aim_right_dir, Time.deltaTime * auto_aim_speed);
            }
            else
            {
                // A destroyed target compares equal to null, so only auto_aim_dir is updated, from
                // movement or at random, and the weapon is not rotated.
                if (MMSingleton<InputManager>.Instance.PrimaryMovement.magnitude > 0)
                {
                    auto_aim_dir = MMSingleton<InputManager>.Instance.PrimaryMovement.normalized;
                }
                else
                {
                    auto_aim_dir = (Vector3)Random.insideUnitCircle.normalized;
                }
            }
        }

    }

    protected override void OnDisable()
    {
        base.OnDisable();
        // Stops Show_aim, the auto loop and the tracker together; pad_aim_co is cleared so the
        // next Game_pad_change starts Show_aim again.
        StopAllCoroutines();
        pad_aim_co = null;
    }
    
}
