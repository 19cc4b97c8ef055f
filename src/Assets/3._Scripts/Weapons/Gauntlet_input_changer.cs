/*
 * Switches a gauntlet weapon's aiming between mouse control, right-stick gamepad control and an
 * automatic targeting mode. Input-type events reach OnMMEvent, which calls MK_change or
 * Game_pad_change. Both reconfigure the shared WeaponAim2D, the facing mode and which reticle is
 * visible. In gamepad mode the Show_aim coroutine places a world-space reticle each frame.
 * Auto_aiming_co takes over while the game manager's auto-aim mode is Full: it locks onto the
 * nearest living enemy or breakable obstacle, turns and flips the weapon, and fires whenever the
 * weapon is idle. Awake must run before OnEnable, because OnEnable reads components from the
 * player that Awake finds.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
public class Gauntlet_input_changer : Weapon_input_changer
{
    protected WeaponAim2D aim;
    protected GameObject player;
    /// <summary>
    /// World-space gamepad reticle, found as the player's child "Pad_aim_reticle". Awake detaches
    /// it from the player and OnDisable reattaches it.
    /// </summary>
    protected Transform pad_reticle;
    protected Camera ui_cam;
    /// <summary>
    /// Handle of the running Show_aim coroutine. Null means it is not running, and every start or
    /// stop checks and resets it.
    /// </summary>
    protected Coroutine pad_aim_co;
    /// <summary>
    /// Cached RectTransform of the aim component's UI reticle. It keeps its last value when
    /// Reticle_instance is later null.
    /// </summary>
    protected RectTransform aim_rt;
    protected TopDown_Custom_ProjectileWeapon weapon;
    protected CharacterOrientation2D orientation;
    protected TopDownController2D controller;
    /// <summary>
    /// Distance in world units from the weapon's spawn position. With the stick fully right, the
    /// reticle sits 3.5 units right of SpawnPosition.
    /// </summary>
    public float aim_dist = 3.5f; //건틀렛 타게팅시 거리조절

    private void Awake()
    {
        // If no object carries the Player tag, player is null and the next line throws.
        player = GameObject.FindGameObjectWithTag("Player");
        pad_reticle = player.transform.Find("Pad_aim_reticle");
        if (pad_reticle != null)
        {
            // Moving the reticle to the scene root stops player movement from shifting the world
            // position that Show_aim writes.
            pad_reticle.parent = null;
        }
    }
    protected override void OnEnable()
    {
        base.OnEnable();
        aim = GetComponent<WeaponAim2D>();
        controller = player.GetComponent<TopDownController2D>();
        ui_cam = MMSingleton<InputManager>.Instance.GetComponent<Camera>();
        weapon = GetComponent<TopDown_Custom_ProjectileWeapon>();
        handle = player.GetComponent<CharacterHandleWeapon>();
        orientation = player.GetComponent<CharacterOrientation2D>();

        // The Model/Weapon/Square path must exist under this object. The local position recorded
        // here is the baseline that the flipping code later restores or negates.
        weapon_sr = transform.Find("Model").Find("Weapon").Find("Square").GetComponent<SpriteRenderer>();
        weapon_tr = weapon_sr.transform.parent;
        weapon_sprite_origin_local_pos = weapon_tr.localPosition;
    }
    public override void OnMMEvent(InputEvent eventType)
    {
        // Input types other than these two leave the aim untouched.
        switch (eventType.EventType)
        {
            case Input_type.Keyboard_Mouse:
                MK_change();
                break;
            case Input_type.GamePad:
                Game_pad_change();
                break;

        }
    }

    protected override void Game_pad_change()
    {

        // The aim component is disabled and re-enabled right after the mode change, so its disable
        // and enable callbacks run again with the new AimControl.
        aim.AimControl = WeaponAim.AimControls.NoMouse_AllDirections;
        orientation.FacingMode = CharacterOrientation2D.FacingModes.LeftRight;
        aim.enabled = false;
        aim.enabled = true;
        if (aim.Reticle_instance != null)
        {
            aim_rt = aim.Reticle_instance.GetComponent<RectTransform>();
        }
        if (aim_rt != null)
        {
            // The mouse UI reticle is hidden and stops following the cursor, because the gamepad
            // uses pad_reticle instead.
            aim.DisplayReticle = false;
            aim_rt.GetComponent<MMUIFollowMouse>().enabled = false;
        }
        if (pad_reticle != null)
        {
            pad_reticle.gameObject.SetActive(true);
        }
        // This guard stops repeated gamepad events from starting a second Show_aim.
        if (pad_aim_co == null)
        {
            pad_aim_co = StartCoroutine(Show_aim());
        }
    }

    /// <summary>
    /// Mirrors Game_pad_change for the mouse: it shows and re-attaches the UI reticle, hides
    /// pad_reticle and stops Show_aim.
    /// </summary>
    protected override void MK_change()
    {
        aim.AimControl = WeaponAim.AimControls.Mouse;
        aim.enabled = false;
        aim.enabled = true;
        orientation.FacingMode = CharacterOrientation2D.FacingModes.LeftRight;

        if (aim.Reticle_instance != null)
        {
            aim_rt = aim.Reticle_instance.GetComponent<RectTransform>();
        }
        if (aim_rt != null)
        {
            aim.DisplayReticle = true;
            aim_rt.GetComponent<MMUIFollowMouse>().enabled = true;
        }
        if (pad_reticle != null)
        {
            pad_reticle.gameObject.SetActive(false);
        }
        if (pad_aim_co != null)
        {
            StopCoroutine(pad_aim_co);
            pad_aim_co = null;
        }
    }

    /// <summary>
    /// Prepares the aim for auto-targeting: SecondaryMovement control, no UI reticle, pad_reticle
    /// visible and Default facing. It leaves the aim component disabled; Auto_aiming_co re-enables
    /// it later.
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
        aim.AimControl = WeaponAim.AimControls.SecondaryMovement;
        aim.enabled = false;
        if (pad_reticle != null)
        {
            pad_reticle.gameObject.SetActive(true);
        }
        orientation.FacingMode = CharacterOrientation2D.FacingModes.Default;
    }
    /// <summary>
    /// A cached zero-second wait, so each loop pass yields without allocating a new wait object.
    /// </summary>
    private WaitForSeconds showReticleTerm = new WaitForSeconds(0f);
    /// <summary>
    /// Runs until the current input is no longer the gamepad. At that point it hides pad_reticle
    /// and ends.
    /// </summary>
    private IEnumerator Show_aim()
    {
        if (pad_reticle != null)
        {
            pad_reticle.gameObject.SetActive(true);
        }
        // Waits one frame before the first placement.
        yield return null;
        while (true)
        {
            if (Input_device_checker.instance.current_input == Input_type.GamePad)
            {
                if (!pad_reticle.gameObject.activeSelf)
                {
                    pad_reticle.gameObject.SetActive(true);
                }

                Vector3 pos = new Vector3(
                 Input.GetAxis("Player1_SecondaryHorizontal"),
                 Input.GetAxis("Player1_SecondaryVertical"),
                 0
                 );
                // With the stick centred, it falls back to the controller's movement direction. If
                // that is also zero, Normalize leaves a zero vector and the reticle sits on the
                // spawn position. Example: stick (0.3, 0.4) normalizes to (0.6, 0.8), and times
                // 3.5 gives an offset of (2.1, 2.8).
                if (pos.magnitude <= 0)
                {
                    pos = controller.CurrentDirection;
                }
                pos.Normalize();

                // Recomputes the spawn point for this frame before it is used as the reticle's
                // origin.
                weapon.DetermineSpawnPosition();
                //오른쪽보기
                pad_reticle.transform.position = weapon.SpawnPosition + pos * aim_dist;

                yield return showReticleTerm;
            }
            else
            {
                if (pad_reticle != null)
                {
                    pad_reticle.gameObject.SetActive(false);
                }
                yield break;
            }
        }
    }

    /// <summary>
    /// Each pass of the loop does one of these: waits when there are no active enemies; switches to
    /// manual stick aim while Is_joystick_aim holds; auto-targets with the gamepad; or restores
    /// mouse aim. It then fires if the weapon is idle. After the loop it restores manual aiming and
    /// re-raises the current input event.
    /// </summary>
    protected override IEnumerator Auto_aiming_co()
    {
        if(pad_aim_co != null)
        {
            StopCoroutine(pad_aim_co);
            pad_aim_co = null;
        }

        // Keyboard-mouse keeps its mouse setup here; any other input gets the auto-aim setup.
        if(Input_device_checker.instance.current_input != Input_type.Keyboard_Mouse)
        {
        Auto_aim_setting();
        }
        //타겟
        Transform target = null;
        // Starts at 1, so a target search runs on the first pass whenever targeting_time is 1 or
        // less.
        float targeting_timer = 1f;
        while (Infinity_mode_game_manager.instance.auto_aim_mode == Auto_aim_mode.Full
            && Infinity_mode_game_manager.instance != null
            && Infinity_mode_game_manager.instance.state != Combat_state.Game_clear
            && Infinity_mode_game_manager.instance.state != Combat_state.Game_over)
        {
            if (Infinity_mode_game_manager.instance.Active_enemies.Count == 0)
            {
                yield return null;
            }
            else
            {
                if (Input_device_checker.instance.current_input == Input_type.GamePad)
                {
                    //타겟팅가능고려
                    if (Input_device_checker.instance.Is_joystick_aim)
                    {
                        //고정모드에서 보통모드로 일시 조준 전환
                        if (!aiming_at_automode)
                        {
                            // Runs once per stick engagement, with aiming_at_automode as the
                            // latch. It undoes the auto-aim sprite flips, switches to gamepad aim
                            // and cycles the aim component across one frame.
                            aim.IsUseAim = true;
                            weapon_sr.flipY = false;
                            weapon_tr.localPosition = weapon_sprite_origin_local_pos;
                            character_model_sr.flipX = false;
                            Game_pad_change();
                            aim.enabled = false;
                            orientation.FacingMode = CharacterOrientation2D.FacingModes.LeftRight;
                            yield return null;
                            aim.enabled = true;
                            aiming_at_automode = true;
                        }
                    }
                    else
                    {
                        // When the stick is released after manual aiming, it stops the stick
                        // reticle coroutine and returns to the auto setup once.
                        if (aiming_at_automode)
                        {
                            StopCoroutine(pad_aim_co);
                            pad_aim_co = null;
                            Auto_aim_setting();
                            orientation.FacingMode = CharacterOrientation2D.FacingModes.Default;
                            aiming_at_automode = false;
                        }

                        //조준체 양쪽 반전
                        if (orientation.FacingMode == CharacterOrientation2D.FacingModes.LeftRight)
                        {
                            orientation.FacingMode = CharacterOrientation2D.FacingModes.Default;


                        }

                        if (!orientation.IsFacingRight)
                        {
                            orientation.FaceDirection(1);
                        }
                        if (aim.AimControl != WeaponAim.AimControls.SecondaryMovement)
                        {
                            aim.AimControl = WeaponAim.AimControls.SecondaryMovement;
                        }

                        if (!aim.enabled)
                        {
                            aim.enabled = true;
                        }
                        aim.IsUseAim = false;

                        if (pad_aim_co != null)
                        {
                            StopCoroutine(pad_aim_co);
                            pad_aim_co = null;
                        }
                        // Searches every targeting_time seconds. Objects tagged Enemy or
                        // Breakable_obstacle qualify only if they have a Health with CurrentHealth
                        // above 0. The nearest one to the player under 1000 units wins; for
                        // example, candidates at 4 and 2.5 units pick the one at 2.5. If none
                        // qualify, target keeps its previous value.
                        if (targeting_timer >= targeting_time)
                        {
                            List<GameObject> enemy = new List<GameObject>(); ;
                            GameObject[] temp_enemy = GameObject.FindGameObjectsWithTag("Enemy");
                            GameObject[] temp_obstacle = GameObject.FindGameObjectsWithTag("Breakable_obstacle");
                            float max_dist = 1000;
                            for (int i = 0; i < temp_enemy.Length; i++)
                            {
                                Health health = temp_enemy[i].GetComponent<Health>();
                                if (health != null)
                                {
                                    if (health.CurrentHealth > 0)
                                    {
                                        enemy.Add(temp_enemy[i]);
                                    }
                                }
                            }
                            for (int i = 0; i < temp_obstacle.Length; i++)
                            {
                                Health health = temp_obstacle[i].GetComponent<Health>();
                                if (health != null)
                                {
                                    if (health.CurrentHealth > 0)
                                    {
                                        enemy.Add(temp_obstacle[i]);
                                    }
                                }
                            }
                            for (int i = 0; i < enemy.Count; i++)
                            {
                                if (enemy[i] == null)
                                {
                                    continue;
                                }
                                float dist = Vector3.Distance(player.transform.position, enemy[i].transform.position);

                                if (dist < max_dist)
                                {
                                    max_dist = dist;
                                    target = enemy[i].transform;
                                }
                            }
                            targeting_timer = 0;
                        }

                        // The timer only advances while this auto-targeting branch runs.
                        targeting_timer += Time.deltaTime;
                        if (target != null)
                        {
                            pad_reticle.position = target.position;
                            Vector3 pos = target.position - player.transform.position;
                            pos.Normalize();

                            // A zero direction happens only when the target is exactly on the
                            // player. It then uses movement input, or a random unit direction when
                            // there is none.
                            if (pos.magnitude <= 0)
                            {
                                //보는 방향 확인
                                if (MMSingleton<InputManager>.Instance.PrimaryMovement.magnitude > 0)
                                {
                                    pos = MMSingleton<InputManager>.Instance.PrimaryMovement.normalized;
                                }
                                else
                                {
                                    pos = Random.insideUnitCircle.normalized;
                                }
                            }
                            auto_aim_dir = pos;
                            // When aiming left, the model is mirrored, and the weapon sprite is
                            // flipped vertically with its local offset negated, so it is not drawn
                            // upside down. For example, pos (-0.6, 0.8) gives flipx true.
                            bool flipx = pos.x < 0;
                            character_model_sr.flipX = flipx;
                            //6시 조준 대비
                            if (flipx)
                            {
                                weapon_sr.flipY = true;
                                weapon_tr.localPosition = -weapon_sprite_origin_local_pos;
                            }
                            else
                            {
                                weapon_sr.flipY = false;
                                weapon_tr.localPosition = weapon_sprite_origin_local_pos;
                            }

                            // Rotates this object so its x axis points at the target.
                            transform.right = pos;

                            yield return null;
                        }
                        else
                        {
                            //방향 초기화
                            if (MMSingleton<InputManager>.Instance.PrimaryMovement.magnitude > 0)
                            {
                                auto_aim_dir = MMSingleton<InputManager>.Instance.PrimaryMovement.normalized;
                            }
                            else
                            {
                                auto_aim_dir = Random.insideUnitCircle.normalized;
                            }
                        }
                    }
                }
                else if (Input_device_checker.instance.current_input == Input_type.Keyboard_Mouse)
                {
                    // The mouse path restores unflipped sprites every pass. It calls MK_change and
                    // cycles the aim component only when leaving a gamepad state.
                    if (!aim.IsUseAim)
                    {
                        aim.IsUseAim = true;
                    }
                    weapon_sr.flipY = false;
                    character_model_sr.flipX = false;
                    weapon_tr.localPosition = weapon_sprite_origin_local_pos;
                    
                    if (pad_aim_co != null || aiming_at_automode)
                    {   if (pad_aim_co != null)
                        {
                            StopCoroutine(pad_aim_co);
                            pad_aim_co = null;
                        }
                        if (aiming_at_automode)
                            aiming_at_automode = false;
                        MK_change();
                        aim.enabled = false;
                        yield return null;
                        aim.enabled = true;
                    }
                }

                // Fires only from the idle state, so a shot already in progress is not restarted.
                if (handle.CurrentWeapon.WeaponState.CurrentState == Weapon.WeaponStates.WeaponIdle)
                {
                    handle.ShootStart();
                }
                // Waits roughly one frame's duration, and allocates a new wait object each pass.
                yield return new WaitForSeconds(Time.deltaTime);
            }
        }

        // The loop has ended: manual aim, unflipped sprites, a hidden pad reticle and LeftRight
        // facing are restored.
        aim.IsUseAim = true;

        character_model_sr.flipX = false;
        weapon_sr.flipY = false;
        weapon_tr.localPosition = weapon_sprite_origin_local_pos;
        pad_reticle.gameObject.SetActive(false);
        orientation.FacingMode = CharacterOrientation2D.FacingModes.LeftRight;
        aim.enabled = true;
        yield return null;

        // Applied one frame after re-enabling the aim. Re-raising the current input event makes
        // OnMMEvent reapply the matching mode.
        aim.DisplayReticle = true;
        aim_rt.GetComponent<MMUIFollowMouse>().enabled = true;
        InputEvent.Trigger(Input_device_checker.instance.current_input);
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        // Stops both Show_aim and Auto_aiming_co. pad_aim_co is cleared so a later gamepad change
        // can start Show_aim again.
        StopAllCoroutines();
        pad_aim_co = null;

        // The reticle goes back under the player only while the player exists and is active.
        if (player != null && player.activeSelf)
        {
            pad_reticle.parent = player.transform;
        }
    }
}
