/*
 * Decides each frame whether the player is on gamepad or on mouse and keyboard. On a switch it
 * broadcasts an InputEvent through MMEventManager, locks or frees the cursor, and hides or shows
 * the current weapon's reticle. OnEnable sets the starting mode from the platform and the first
 * joystick name. Update lazily finds InputManager and the character's main weapon aim, then runs
 * Input_device_check_process. current_input holds the mode between frames, and the reticle
 * handling casts current_aim to WeaponAim2D.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Dorsatra.Roguelike;
using System;
using DarkTonic.MasterAudio;
using MoreMountains.TopDownEngine;
using MoreMountains.Tools;
using Dorsatra.Roguelike.TopDown_Custom;

/// <summary>
/// Event payload carrying the newly chosen input type; Trigger reuses one static instance, setting
/// its type before broadcasting it to InputEvent listeners.
/// </summary>
public struct InputEvent
{
    public Input_type EventType;
    static InputEvent e;
    public InputEvent(Input_type eventType)
    {
        EventType = eventType;
    }
    public static void Trigger(Input_type eventType)
    {
        e.EventType = eventType;
        MMEventManager.TriggerEvent(e); // 이벤트 트리거 이벤트 타입이 있는 정보(e)를 전달
    }
}
public class Input_device_checker : MonoBehaviour
{
    public static Input_device_checker _instance;
    MoreMountains.TopDownEngine.InputManager inputManager;
    public Input_type current_input;
    public MoreMountains.TopDownEngine.WeaponAim current_aim;

    public bool is_title;
    protected bool is_joystick_aim = false;
    public string controllerName = "";
    /// <summary>
    /// Returns the instance set in Awake, or searches the scene if none has awoken yet; with
    /// several checkers, the last one to wake wins.
    /// </summary>
    public static Input_device_checker instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<Input_device_checker>();
            }
            return _instance;
        }
    }
    /// <summary>
    /// True on frames where the secondary (aim) stick reads nonzero; refreshed by each
    /// Input_device_check_process call.
    /// </summary>
    public bool Is_joystick_aim
    {
        get 
        {
            return is_joystick_aim;
        }
    }
    private void Awake()
    {
        _instance = this;
    }
    private void OnEnable()
    {
        //처음에 패드있니 없니부터.
        if (UnityEngine.Application.platform == RuntimePlatform.Switch || UnityEngine.Application.platform == RuntimePlatform.LinuxPlayer || UnityEngine.Application.platform == RuntimePlatform.PS4 || UnityEngine.Application.platform == RuntimePlatform.PS5)
        {
            // Switch, Linux, PS4 and PS5 builds always start in GamePad mode, without checking
            // joysticks.
            current_input = Input_type.GamePad;
            InputEvent.Trigger(Input_type.GamePad);
        }
        else
        {
            // An empty first joystick name counts as no pad; any other name starts GamePad mode
            // and is remembered.
            if (Input.GetJoystickNames().Length != 0 && !string.IsNullOrEmpty(Input.GetJoystickNames()[0]))
            {
                controllerName = Input.GetJoystickNames()[0];
                current_input = Input_type.GamePad;
                InputEvent.Trigger(Input_type.GamePad);
            }
            else
            {
                current_input = Input_type.M_K;
                InputEvent.Trigger(Input_type.M_K);
            }
        }
        // Looked up here and retried in Update, in case it doesn't exist yet when this enables.
        inputManager = FindObjectOfType<InputManager>();
    }
    private void Update()
    {
        // Title screens skip both lookups and run the check without any weapon aim.
        if (!is_title && inputManager == null)
        {
            inputManager = FindObjectOfType<InputManager>();
        }
        if (!is_title && current_aim == null)
        {
            // In gameplay no device check runs until the character singleton exists, since the aim
            // comes from its main weapon.
            if(TopDown_custom_myCharacter.instance == null)
            {
                return;
            }
            current_aim = TopDown_custom_myCharacter.instance.myCurrentCustomMainWeaponAimScript;
        }
        Input_device_check_process();
    }
    public void Input_device_check_process()
    {
        bool move = true;

        // Casting to int truncates, so only full deflection counts: a stick at 0.7 gives 0 and
        // leaves move false, while keys give ±1.
        if (0 == (int)Input.GetAxisRaw("Player1_Horizontal") && 0 == (int)Input.GetAxisRaw("Player1_Vertical"))
        {
            move = false;
        }

        // Unlike movement, any nonzero aim-stick value counts here.
        is_joystick_aim = Input.GetAxisRaw("Player1_SecondaryHorizontal") != 0 || Input.GetAxisRaw("Player1_SecondaryVertical") != 0;
        // Nothing changes on frames without a key press, full movement or aim-stick input.
        if ( ( Input.anyKeyDown || is_joystick_aim || move ) )
        {
            bool is_nopad = Input.GetJoystickNames().Length==0 || (Input.GetJoystickNames().Length != 0 && string.IsNullOrEmpty(Input.GetJoystickNames()[0]));
            // Arrow keys count as keyboard only when no pad is connected; with a pad present, full
            // arrow-key movement falls through to pad input below.
            bool isArrowKey =(Input.GetKey(KeyCode.UpArrow) | Input.GetKey(KeyCode.DownArrow) | Input.GetKey(KeyCode.RightArrow) | Input.GetKey(KeyCode.LeftArrow)) && is_nopad;
            bool isWASD = (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.D));
            bool mouseKey = Input.GetMouseButton(0) || Input.GetMouseButton(1);
            bool is_WASD_arrowKey = (isWASD | isArrowKey);
            // Pad input means movement not from WASD or counted arrows, aim-stick input, or a
            // press of joystick buttons 0 to 10 this frame.
            bool is_relative_move_pad = ((move && !is_WASD_arrowKey) || ( is_joystick_aim || Input.GetKeyDown("joystick button 0") || Input.GetKeyDown("joystick button 1") || Input.GetKeyDown("joystick button 2") || Input.GetKeyDown("joystick button 3") || Input.GetKeyDown("joystick button 4") || Input.GetKeyDown("joystick button 5") || Input.GetKeyDown("joystick button 6") || Input.GetKeyDown("joystick button 7") || Input.GetKeyDown("joystick button 8") || Input.GetKeyDown("joystick button 9") || Input.GetKeyDown("joystick button 10") ));
            // With no pad, or while either mouse button is held, input is never treated as pad
            // input, so the mouse always wins.
            if(is_nopad)
            {
                is_relative_move_pad = false;
            }
            if(mouseKey)
            {
                is_relative_move_pad = false;
            }

            // Already in GamePad mode with the reticle still shown on a non-Howitzer weapon: hide
            // it, stop it following the mouse, rebroadcast GamePad and skip the rest. Once
            // DisplayReticle is false, this branch stops matching.
            if (current_input == Input_type.GamePad &&  (is_relative_move_pad) && current_aim != null && current_aim.DisplayReticle && !current_aim.gameObject.name.Contains("Howitzer_weapon"))
            {
                GameObject reticle = (current_aim as WeaponAim2D).Reticle_instance;
                if (reticle != null)
                {
                    if (!current_aim.gameObject.name.Contains("Howitzer_weapon"))
                    {
                        current_aim.DisplayReticle = false;
                    }
                    reticle.GetComponent<MMUIFollowMouse>().enabled = false;
                }
                InputEvent.Trigger(Input_type.GamePad);
                current_input = Input_type.GamePad;
                return;
            }
            else if (is_relative_move_pad)
            {
                // First pad input after mouse and keyboard: switch modes, remember the pad name
                // and lock the cursor. If the reticle is still shown, the branch above hides it on
                // the next frame with pad input, since the mode is then GamePad.
                if (current_input != Input_type.GamePad)
                {
                    controllerName = Input.GetJoystickNames()[0];
                    InputEvent.Trigger(Input_type.GamePad);
                    current_input = Input_type.GamePad;
                    Cursor.lockState = CursorLockMode.Locked;
                }
            }
            else if (current_input != Input_type.M_K)
            {
                // Any other input while not already in M_K mode: show the reticle again (Howitzer
                // weapons keep their DisplayReticle), let it follow the mouse, unlock the cursor
                // and broadcast M_K once per switch.
                if (current_aim != null)
                {
                    GameObject reticle = (current_aim as WeaponAim2D).Reticle_instance;
                    if (reticle != null)
                    {
                        if (!current_aim.gameObject.name.Contains("Howitzer_weapon"))
                        {
                            current_aim.DisplayReticle = true;
                        }
                        reticle.GetComponent<MMUIFollowMouse>().enabled = true;
                    }
                }
                Cursor.lockState = CursorLockMode.None;
                InputEvent.Trigger(Input_type.M_K);
                current_input = Input_type.M_K;
            }
        }
    }
    /// <summary>
    /// Polling loop with the same switching rules as Input_device_check_process, running once per
    /// frame while the object is active; differences are noted below.
    /// </summary>
    protected IEnumerator Input_check_coroutine()
    {
        while (gameObject.activeSelf)
        {
            if (!is_title && inputManager == null)
            {
                inputManager = FindObjectOfType<InputManager>();
            }
            if (!is_title && current_aim == null)
            {
                // Takes the first WeaponAim under the Player-tagged object; in GamePad mode with
                // none found, it waits a frame and tries again.
                WeaponAim[] arr = GameObject.FindGameObjectWithTag("Player").GetComponentsInChildren<WeaponAim>();
                //무기를 없엘 수 없으니까 현재 주무기 알아내기. => 처음 현재 조준을 할당할 때 현재 주무기 조준을 할당하는거.  
                if (current_input == Input_type.GamePad && arr.Length == 0)
                {
                    yield return null;
                    continue;
                }
                if (arr.Length != 0)
                {
                    current_aim = GameObject.FindGameObjectWithTag("Player").GetComponentsInChildren<WeaponAim>()[0];
                }
            }
            bool move = true;
            // Movement starts from InputManager's primary movement, but the truncated axis test
            // below still forces it false unless an axis is fully deflected.
            if (inputManager != null)
            {
                move = inputManager.PrimaryMovement.magnitude > 0;
            }
            if (0 == (int)Input.GetAxisRaw("Player1_Horizontal") && 0 == (int)Input.GetAxisRaw("Player1_Vertical"))
            {
                move = false;
            }

            // Here the aim stick is truncated too, so it also needs full deflection to count.
            bool joystick_moving = (int)Input.GetAxisRaw("Player1_SecondaryHorizontal") != 0 || (int)Input.GetAxisRaw("Player1_SecondaryVertical") != 0;
            if ((Input.anyKeyDown || joystick_moving || move))
            {
                // Reticle hiding and the GamePad rebroadcast happen only if the reticle exists;
                // either way, the rest of the frame is skipped.
                if (current_input == Input_type.GamePad && current_aim != null && current_aim.DisplayReticle && !current_aim.gameObject.name.Contains("Howitzer_weapon"))
                {
                    GameObject reticle = (current_aim as WeaponAim2D).Reticle_instance;
                    if (reticle != null)
                    {
                        if (!current_aim.gameObject.name.Contains("Howitzer_weapon"))
                        {
                            current_aim.DisplayReticle = false;
                        }
                        reticle.GetComponent<MMUIFollowMouse>().enabled = false;
                        InputEvent.Trigger(Input_type.GamePad);
                        current_input = Input_type.GamePad;
                    }
                    yield return null;
                    continue;
                }
                bool is_nopad = Input.GetJoystickNames().Length == 0 || (Input.GetJoystickNames().Length != 0 && string.IsNullOrEmpty(Input.GetJoystickNames()[0]));
                bool isArrowKey = (Input.GetKey(KeyCode.UpArrow) | Input.GetKey(KeyCode.DownArrow) | Input.GetKey(KeyCode.RightArrow) | Input.GetKey(KeyCode.LeftArrow)) && is_nopad;
                bool is_WASD_arrowKey = (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.D)) | isArrowKey;
                bool mouseKey = Input.GetMouseButton(0) || Input.GetMouseButton(1);
                bool isRelativeMove = ((move && !is_WASD_arrowKey) | joystick_moving || Input.GetKeyDown("joystick button 0") || Input.GetKeyDown("joystick button 1") || Input.GetKeyDown("joystick button 2") || Input.GetKeyDown("joystick button 3") || Input.GetKeyDown("joystick button 4") || Input.GetKeyDown("joystick button 5") || Input.GetKeyDown("joystick button 6") || Input.GetKeyDown("joystick button 7") || Input.GetKeyDown("joystick button 8") || Input.GetKeyDown("joystick button 9") || Input.GetKeyDown("joystick button 10"));
                if (is_nopad)
                {
                    isRelativeMove = false;
                }
                if (mouseKey)
                {
                    isRelativeMove = false;
                }
                // Unlike the per-frame method, this switches and broadcasts on every qualifying
                // frame, not only when the mode changes.
                if (isRelativeMove)
                {
                    controllerName = Input.GetJoystickNames()[0];
                    Cursor.lockState = CursorLockMode.Locked;
                    InputEvent.Trigger(Input_type.GamePad);
                    current_input = Input_type.GamePad;
                }
                else
                {
                    if (current_aim != null)
                    {
                        GameObject reticle = (current_aim as WeaponAim2D).Reticle_instance;
                        if (reticle != null)
                        {
                            if (!current_aim.gameObject.name.Contains("Howitzer_weapon"))
                            {
                                current_aim.DisplayReticle = true;
                            }
                            reticle.GetComponent<MMUIFollowMouse>().enabled = true;
                        }
                    }
                    Cursor.lockState = CursorLockMode.None;
                    InputEvent.Trigger(Input_type.M_K);
                    current_input = Input_type.M_K;
                }
            }

            yield return null;
        }
    }
}
