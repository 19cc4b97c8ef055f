/*
 * Switches the rocket weapon's aiming between mouse control and right-stick control, and runs an
 * auto-aim loop that picks targets and fires. InputEvent broadcasts reach OnMMEvent, which calls
 * MK_change or Game_pad_change. In gamepad mode, Joystick_aim_co moves the UI reticle every step.
 * Auto_aiming_co, started through the base Auto_aiming, takes over the reticle, facing and firing
 * while the manager's auto-aim mode is Full. When that loop ends, it re-broadcasts the current
 * input type so normal control is restored. aim_move, aiming_at_automode and the reticle reference
 * aim_rt are shared by all of these paths.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MoreMountains.TopDownEngine;
using UnityEngine.SceneManagement;

public class Rocket_input_changer : Weapon_input_changer
{
    protected WeaponAim2D aim = null;
    /// <summary>
    /// Holds the running Joystick_aim_co; null means it is not running, which is what
    /// Game_pad_change checks before starting another.
    /// </summary>
    protected Coroutine aim_move = null;

    protected RectTransform aim_rt = null;
    public Input_type type = Input_type.M_K;

    protected Camera ui_cam = null;

    protected Transform pad_reticle = null;
    protected GameObject player = null;

    protected CharacterOrientation2D orientation = null;
    protected Weapon_howitzer weapon = null;

    protected Canvas canvas = null;

    /// <summary>
    /// The number of screen pixels the reticle moves per step at full stick deflection.
    /// </summary>
    public float aim_speed = 3f;

    /// <summary>
    /// The normalized screen-space direction from the player to the stick reticle, updated on every
    /// stick-aim step.
    /// </summary>
    public Vector3 rocket_pad_aim;

    protected override void OnEnable()
    {
        base.OnEnable();
        aim = GetComponent<WeaponAim2D>();
        player = GameObject.FindGameObjectWithTag("Player");

        pad_reticle = player.transform.Find("Pad_aim_reticle");

        if (InputManager.Instance != null)
        {
            ui_cam = InputManager.Instance.GetComponent<Camera>();
        }

        pad_reticle.gameObject.SetActive(false);

        orientation = player.GetComponent<CharacterOrientation2D>();
        weapon = GetComponent<Weapon_howitzer>();

        handle = player.GetComponent<CharacterHandleWeapon>();

        // This lookup needs ui_cam, so InputManager.Instance must exist by the time the weapon is
        // enabled.
        canvas = ui_cam.transform.Find("Canvas").GetComponent<Canvas>();

        // Applies gamepad mode at once if that device is already active, because no InputEvent may
        // arrive until the device changes again.
        if (Input_device_checker.instance.current_input == Input_type.GamePad)
        {
            Game_pad_change();
        }
    }

    public override void OnMMEvent(InputEvent eventType)
    {
        // Input types other than M_K and GamePad are ignored.
        switch (eventType.EventType)
        {
            case Input_type.M_K:
                MK_change();
                break;

            case Input_type.GamePad:
                Game_pad_change();
                break;
        }
    }

    protected override void Game_pad_change()
    {
        aim.AimControl = WeaponAim.AimControls.Script;
        // Toggling enabled re-runs the aim component's OnDisable and OnEnable after the AimControl
        // change.
        aim.enabled = false;
        aim.enabled = true;

        type = Input_type.GamePad;

        if (aim_rt != null)
        {
            aim_rt.GetComponent<MoreMountains.Tools.MMUIFollowMouse>().enabled = false;
        }

        pad_reticle.gameObject.SetActive(false);
        // With automatic facing off, the character's facing is set only by the FaceDirection calls
        // in the stick and auto-aim loops.
        orientation.FacingMode = CharacterOrientation2D.FacingModes.None;

        // The null check keeps a second stick coroutine from being started on repeated gamepad
        // events.
        if (aim_move == null)
        {
            aim_move = StartCoroutine(Joystick_aim_co());
        }
    }

    protected override void MK_change()
    {
        aim.AimControl = WeaponAim.AimControls.Mouse;
        aim.enabled = false;
        aim.enabled = true;

        type = Input_type.M_K;

        pad_reticle.gameObject.SetActive(false);
        if (aim_rt != null) aim_rt.GetComponent<MoreMountains.Tools.MMUIFollowMouse>().enabled = true;

        orientation.FacingMode = CharacterOrientation2D.FacingModes.Both;

        if (aim_move != null)
        {
            // The handle is cleared so that a later Game_pad_change can start a fresh coroutine.
            StopCoroutine(aim_move);
            aim_move = null;
        }
    }

    protected override void Auto_aim_setting()
    {
        // In the lobby scene nothing is changed, so the reticle keeps its current control.
        if (SceneManager.GetActiveScene().name.Equals("Lobby_scene"))
            return;

        if (aim.Reticle_instance != null) aim_rt = aim.Reticle_instance.GetComponent<RectTransform>();
        if (aim_rt != null) aim_rt.GetComponent<MoreMountains.Tools.MMUIFollowMouse>().enabled = false;

        aim.AimControl = WeaponAim.AimControls.Script;
        // Script control with the component disabled lets Auto_aiming_co place the reticle itself.
        aim.enabled = false;

        orientation.FacingMode = CharacterOrientation2D.FacingModes.None;
    }

    private IEnumerator Joystick_aim_co()
    {
        // The reticle instance can appear after this coroutine starts, so it polls once per frame
        // until one exists.
        while (aim_rt == null)
        {
            if(aim_rt == null && aim.Reticle_instance != null)
            {
                aim_rt = aim.Reticle_instance.GetComponent<RectTransform>();
            }
            yield return null;
        }

        aim_rt.position = ui_cam.ScreenToWorldPoint(new Vector3(Screen.width * 0.5f, Screen.height * 0.5f));

        while (true)
        {
            // Follow-mouse is forced off on every step, in case another path has turned it back
            // on.
            if (aim_rt.GetComponent<MoreMountains.Tools.MMUIFollowMouse>().enabled)
            {
                aim_rt.GetComponent<MoreMountains.Tools.MMUIFollowMouse>().enabled = false;
            }

            Vector3 direction = new Vector3(Input.GetAxisRaw("Player1_SecondaryHorizontal"), Input.GetAxisRaw("Player1_SecondaryVertical"), 0f);

            Vector3 current_screen_position = ui_cam.WorldToScreenPoint(aim_rt.position);
            // The reticle moves in screen space and is clamped to the screen. For example, with
            // aim_speed 3 and the stick fully right, x goes from 500 to 503, while at x =
            // Screen.width it stays put.
            current_screen_position += direction * aim_speed;
            current_screen_position = new Vector3(Mathf.Clamp(current_screen_position.x, 0, Screen.width),
                Mathf.Clamp(current_screen_position.y, 0, Screen.height), current_screen_position.z);

            // The player is projected with Camera.main while the reticle uses ui_cam, so the aim
            // direction compares positions in screen pixels.
            Vector3 player_screen_position = Camera.main.WorldToScreenPoint(player.transform.position);

            Vector3 player_aim_direction = current_screen_position - player_screen_position;
            rocket_pad_aim = player_aim_direction.normalized;
            // An x of exactly 0 counts as facing left.
            int face_direction = player_aim_direction.normalized.x > 0 ? 1 : -1;

            current_screen_position = ui_cam.ScreenToWorldPoint(current_screen_position);
            // Setting z to the canvas plane distance puts the reticle back on the canvas plane
            // after the world conversion.
            current_screen_position.z = canvas.planeDistance;

            aim_rt.position = current_screen_position;

            orientation.FaceDirection(face_direction);

            // Waiting deltaTime seconds gives roughly one step per frame, so the movement is per
            // step rather than per second.
            yield return new WaitForSeconds(Time.deltaTime);
        }
    }

    /// <summary>
    /// Returns the reticle's screen position, fetching the camera and reticle lazily; it needs the
    /// aim component to already have a reticle instance.
    /// </summary>
    public Vector2 Return_reticle_point()
    {
        if (ui_cam == null)
        {
            ui_cam = InputManager.Instance.GetComponent<Camera>();
        }

        if (aim_rt == null)
        {
            aim = GetComponent<WeaponAim2D>();
            aim_rt = aim.Reticle_instance.GetComponent<RectTransform>();
        }

        // The z component is dropped when the result is converted to Vector2.
        return ui_cam.WorldToScreenPoint(aim_rt.transform.position);
    }

    protected override IEnumerator Auto_aiming_co()
    {
        // Auto-aim owns the reticle from here on, so stick movement is stopped first.
        if (aim_move != null)
        {
            StopCoroutine(aim_move);
            aim_move = null;
        }

        if (Input_device_checker.instance.current_input != Input_type.M_K)
        {
            Auto_aim_setting();
        }

        Transform target = null;


        // This local shadows the public targeting_time field. The timer starts at 1 so that the
        // first gamepad step scans for targets at once.
        float targeting_time = 0.01f;
        float targeting_timer = 1f;

        // The loop runs only while auto-aim is Full and the game is neither cleared nor over.
        // Leaving it falls through to the restore steps below.
        while (Infinity_mode_game_manager.instance.auto_aim_mode == Auto_aim_mode.Full
            && Infinity_mode_game_manager.instance != null && 
            Infinity_mode_game_manager.instance.state != Combat_state.Game_clear &&
            Infinity_mode_game_manager.instance.state != Combat_state.Game_over)
        {
            // With no active enemies, nothing is aimed or fired; the loop just waits a frame.
            if (Infinity_mode_game_manager.instance.Active_enemies.Count == 0)
            {
                yield return null;
                continue;
            }

            if (Input_device_checker.instance.current_input == Input_type.GamePad)
            {
                // When the player is steering with the stick, stick aiming is switched on once,
                // and the flag prevents it from being switched on again each step.
                if (Input_device_checker.instance.Is_joystick_aim)
                {
                    if (!aiming_at_automode)
                    {
                        Game_pad_change();
                        aim.enabled = false;
                        orientation.FacingMode = CharacterOrientation2D.FacingModes.Both;
                        
                        yield return null;//이코루틴이 먼저조작하기 때문에 한프레임을 쉬어주고 실행
                        
                        aim.enabled = true;
                        aiming_at_automode = true;
                    }
                }
                else
                {
                    // When stick aiming ends, the stick coroutine stops and script control comes
                    // back.
                    if (aiming_at_automode)
                    {
                        StopCoroutine(aim_move);
                        aim_move = null;

                        Auto_aim_setting();
                        orientation.FacingMode = CharacterOrientation2D.FacingModes.None;
                        aiming_at_automode = false;
                    }

                    if (orientation.FacingMode == CharacterOrientation2D.FacingModes.Both)
                    {
                        orientation.FacingMode = CharacterOrientation2D.FacingModes.None;
                    }

                    if (aim.AimControl != WeaponAim.AimControls.Script)
                    {
                        aim.AimControl = WeaponAim.AimControls.Script;
                    }

                    // Facing is reset to right on every step; the target code below may turn it
                    // left again.
                    if (!orientation.IsFacingRight) orientation.FaceDirection(1);

                    // With a 0.01 s interval and about a frame per step, the scan effectively runs
                    // every step.
                    if (targeting_timer >= targeting_time)
                    {
                        List<GameObject> active_targets = new List<GameObject>();

                        GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
                        GameObject[] breakable_root = GameObject.FindGameObjectsWithTag("Breakable_obstacle");

                        // Only targets closer than 1000 units count. target is not cleared when a
                        // scan finds nothing, so the previous target is kept.
                        float min_distance = 1000f;

                        for (int i = 0; i < enemies.Length; i++)
                        {
                            Health health = enemies[i].GetComponent<Health>();
                            if (health != null && health.CurrentHealth > 0)
                            {
                                active_targets.Add(enemies[i]);
                            }
                        }

                        for (int i = 0; i < breakable_root.Length; i++)
                        {
                            Health health = breakable_root[i].GetComponent<Health>();
                            if (health != null && health.CurrentHealth > 0)
                            {
                                active_targets.Add(breakable_root[i]);
                            }
                        }

                        for (int i = 0; i < active_targets.Count; i++)
                        {
                            // Destroyed objects compare equal to null in Unity, so they are
                            // skipped here.
                            if (active_targets[i] == null) 
                                continue;

                            float temp = Vector3.Distance(player.transform.position, active_targets[i].transform.position);

                            if (temp < min_distance)
                            {
                                min_distance = temp;
                                target = active_targets[i].transform;
                            }
                        }

                        targeting_timer = 0;
                    }

                    targeting_timer += Time.deltaTime;

                    if (target != null)
                    {
                        Vector3 dir = target.position - player.transform.position;
                        dir.Normalize();

                        float temp = Vector3.Distance(target.position, player.transform.position);
                        // The reticle sits 90% of the way to the target. For example, with the
                        // player at (0,0) and the target at (10,0), it is placed over (9,0).
                        Vector3 pos = Camera.main.WorldToScreenPoint(player.transform.position + dir.normalized * (temp * 0.9f));

                        pos = ui_cam.ScreenToWorldPoint(pos);
                        pos.z = canvas.planeDistance;

                        aim_rt.position = pos;

                        // A zero direction occurs only when the target is at the player's
                        // position. In that case the movement input is used, or a random direction
                        // if there is none.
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
                        int face_direction = dir.x > 0 ? 1 : -1;

                        orientation.FaceDirection(face_direction);
                    }
                    else
                    {
                        // With no target, the reticle is left in place, and auto_aim_dir comes
                        // from movement input or a random unit vector.
                        if (InputManager.Instance.PrimaryMovement.magnitude > 0)
                        {
                            auto_aim_dir = InputManager.Instance.PrimaryMovement.normalized;
                        }
                        else
                        {
                            auto_aim_dir = Random.insideUnitCircle.normalized;
                        }
                    }
                }
            }
            else if (Input_device_checker.instance.current_input == Input_type.M_K)
            {
                // When switching to mouse, any stick state is torn down once; later steps do
                // nothing here until the stick is used again.
                if (aim_move != null || aiming_at_automode)
                {
                    if(aim_move != null)
                    {
                        StopCoroutine(aim_move);
                        aim_move = null;
                    }

                    if(aiming_at_automode)
                    {
                        aiming_at_automode = false;
                    }

                    MK_change();
                    aim.enabled = false;

                    yield return null;//이코루틴이 먼저조작하기 때문에 한프레임을 쉬어주고 실행

                    aim.enabled = true;
                }
            }

            // Firing starts whenever the current weapon is idle, in both input branches, so shots
            // repeat while the loop runs.
            if (handle.CurrentWeapon.WeaponState.CurrentState == Weapon.WeaponStates.WeaponIdle)
            {
                handle.ShootStart();
            }

            yield return new WaitForSeconds(Time.deltaTime);
        }

        // Restores the manual state: the stick coroutine stops, facing becomes automatic and the
        // aim component is re-enabled.
        if (aim_move != null)
        {
            StopCoroutine(aim_move);
            aim_move = null;
        }

        pad_reticle.gameObject.SetActive(false);

        orientation.FacingMode = CharacterOrientation2D.FacingModes.Both;
        aim.enabled = true;

        yield return null;

        aim.DisplayReticle = true;
        // aim_rt must be set at this point; it is set by Auto_aim_setting or the stick coroutine.
        aim_rt.GetComponent<MoreMountains.Tools.MMUIFollowMouse>().enabled = true;

        // After firing stops, re-broadcasting the current input type makes OnMMEvent reapply mouse
        // or gamepad mode.
        handle.ShootStop();

        //다시 마우스로 돌려주고
        InputEvent.Trigger(Input_device_checker.instance.current_input);
    }

    protected override void OnDisable()
    {
        base.OnDisable();  
        // This also stops a running Auto_aiming_co, so its restore steps are skipped when the
        // weapon is disabled.
        StopAllCoroutines();
        aim_move = null;
    }
}
