/*
 * Extends the Dialogue System's conversation pause for TopDownEngine with a nesting counter: only
 * the first Pause and the matching last Unpause change the engine pause state, navigation events,
 * input and player abilities, while nested calls just move the count. Unpause keeps the game
 * paused while the infinity-mode manager is in its reward-selection state. The other public
 * methods let code toggle the player's movement, weapons, pause components and jumps directly,
 * either keeping characters in the Normal condition or freezing them.
 */
using MoreMountains.TopDownEngine;
using PixelCrushers.DialogueSystem;
using PixelCrushers.DialogueSystem.TopDownEngineSupport;
using UnityEngine;
using UnityEngine.EventSystems;

public class Pause_during_conversation_custom : PauseTopDownDuringConversations
{
    /// <summary>
    /// Exposes the nesting count, so callers can tell that a conversation pause is active when it
    /// is above zero.
    /// </summary>
    public int PauseDepth { get { return pauseDepth; } }

    #region old

    public override void Pause()
    {
        // Only the outermost pause does the work; for example, two overlapping conversations call
        // Pause twice, and the second call only raises pauseDepth to 2.
        if (pauseDepth == 0)
        {
            // The navigation flag is saved before being forced on, so the last Unpause can restore
            // it.
            prevSendNavEvents = EventSystem.current.sendNavigationEvents;
            if (pauseDuringConversations)
            {
                TopDownEngineEvent.Trigger(TopDownEngineEventTypes.Pause, null);
                if (MoreMountains.Tools.MMSingleton<GUIManager>.Instance != null && MoreMountains.Tools.MMSingleton<GUIManager>.Instance.PauseScreen != null)
                {
                    // Keeps the GUI manager's pause screen hidden while the game is paused for the
                    // conversation.
                    MoreMountains.Tools.MMSingleton<GUIManager>.Instance.PauseScreen.SetActive(false);

                }
            }
            if (disableInputDuringConversations)
            {
                SetTopDownInput(false);
                SetAllPlayersComponents(false);
            }
            // Navigation events are forced on, so dialogue menus can still be driven by keyboard
            // or gamepad while game input is off.
            EventSystem.current.sendNavigationEvents = true;
        }
        // The cursor is unlocked on every call, not just the outermost one, so the pointer can
        // reach the dialogue UI.
        if (Cursor.lockState == CursorLockMode.Locked) Cursor.lockState = CursorLockMode.None;
        pauseDepth++;
    }

    public override void Unpause()
    {
        // The count drops before the check, so Pause and Unpause must be paired; state is restored
        // only when the count returns to exactly zero.
        pauseDepth--;
        if (pauseDepth == 0)
        {
            EventSystem.current.sendNavigationEvents = prevSendNavEvents;
            if (pauseDuringConversations)
            {
                // The UnPause event is skipped while the game manager is in Select_reward, so a
                // conversation that ends during reward selection leaves the game paused; with no
                // game manager, the event is always sent.
                if (Infinity_mode_game_manager.instance != null && Infinity_mode_game_manager.instance.state != Combat_state.Select_reward)
                    TopDownEngineEvent.Trigger(TopDownEngineEventTypes.UnPause, null);
                else if (Infinity_mode_game_manager.instance == null)
                    TopDownEngineEvent.Trigger(TopDownEngineEventTypes.UnPause, null);

                if (MoreMountains.Tools.MMSingleton<GUIManager>.Instance != null && MoreMountains.Tools.MMSingleton<GUIManager>.Instance.PauseScreen != null)
                {
                    MoreMountains.Tools.MMSingleton<GUIManager>.Instance.PauseScreen.SetActive(false);

                }
            }
            if (disableInputDuringConversations)
            {
                SetTopDownInput(true);
                SetAllPlayersComponents(true);
            }
        }

        // The cursor is unlocked rather than restored to its earlier lock state, so it stays free
        // after the conversation.
        if (Cursor.lockState == CursorLockMode.Locked)
            Cursor.lockState = CursorLockMode.None;
    }

    /// <summary>
    /// Toggles only the player components and abilities, not the input manager that Pause switches
    /// through SetTopDownInput.
    /// </summary>
    public void Set_topdown_Input(bool active)
    {
        SetAllPlayersComponents(active);
    }
    #endregion

    //There are two ways to control character's movement and shooting
    //One is permitting ability and another is controlling movement directly.
    //I will use "PermittAbility()" when character's state is changed
    public void Forbidden_move_and_shot(bool value)
    {
        // Acts only on the first object tagged Player and expects one to exist; unlike the methods
        // below, it leaves condition state, CharacterPause and jumps untouched.
        GameObject player = GameObject.FindGameObjectWithTag("Player");

        CharacterMovement movement = player.GetComponent<CharacterMovement>();

        if (movement != null)
        {
            movement.PermitAbility(value);
            movement.MovementForbidden = !value;
        }

        // A character can carry several weapon handlers; each one stops shooting before its
        // ability flag changes, and aiming is toggled only when a weapon is equipped.
        CharacterHandleWeapon[] weapons = player.GetComponents<CharacterHandleWeapon>();

        foreach (CharacterHandleWeapon weapon in weapons)
        {
            weapon.ShootStop();
            weapon.PermitAbility(value);
            if (weapon.CurrentWeapon != null && weapon.WeaponAimComponent != null)
                weapon.WeaponAimComponent.enabled = value;
        }
    }

    /// <summary>
    /// Does the same toggling as Reset_character_abilities, but always sets the condition to Normal
    /// instead of Frozen, and disabling also starts StopAnimators.
    /// </summary>
    protected virtual void SetAllPlayersComponents_not_freezen(bool value)
    {
        //Anim_stop
        if (!value)
        {
            StartCoroutine(StopAnimators());
        }

        foreach (Character player in MoreMountains.Tools.MMSingleton<LevelManager>.Instance.Players)
        {
            // Condition and movement state are reset on both enable and disable, so each character
            // leaves any action state as Idle.
            player.ConditionState.ChangeState(CharacterStates.CharacterConditions.Normal);
            player.MovementState.ChangeState(CharacterStates.MovementStates.Idle);

            // input
            CharacterPause characterPause = player.GetComponent<CharacterPause>();
            if (characterPause != null)
            {
                if (value)
                {
                    characterPause.UnPauseCharacter();
                }
                else
                {
                    characterPause.PauseCharacter();
                }
            }

            CharacterMovement movement = player.GetComponent<CharacterMovement>();

            if (movement != null)
            {
                movement.PermitAbility(value);
                movement.MovementForbidden = !value;
            }

            CharacterHandleWeapon[] weapons = player.GetComponents<CharacterHandleWeapon>();

            foreach (CharacterHandleWeapon weapon in weapons)
            {
                weapon.ShootStop();
                weapon.PermitAbility(value);
                if (weapon.CurrentWeapon != null && weapon.WeaponAimComponent != null)
                    weapon.WeaponAimComponent.enabled = value;
            }

            PermitAbility<CharacterJump2D>(player, value); //jump에 문제가 있음
            PermitAbility<CharacterJump3D>(player, value);
        }
    }

    /// <summary>
    /// Applies to every player in the level manager: false freezes each character (Frozen
    /// condition, paused, no movement, weapons or jumps), and true returns it to Normal with all of
    /// these permitted again.
    /// </summary>
    public void Reset_character_abilities(bool value)
    {
        foreach (Character player in MoreMountains.Tools.MMSingleton<LevelManager>.Instance.Players)
        {
            player.ConditionState.ChangeState(value ? CharacterStates.CharacterConditions.Normal : CharacterStates.CharacterConditions.Frozen);
            player.MovementState.ChangeState(CharacterStates.MovementStates.Idle);

            // input
            CharacterPause characterPause = player.GetComponent<CharacterPause>();
            if (characterPause != null)
            {
                if (value)
                {
                    characterPause.UnPauseCharacter();
                }
                else
                {
                    characterPause.PauseCharacter();
                }
            }

            CharacterMovement movement = player.GetComponent<CharacterMovement>();

            if (movement != null)
            {
                movement.PermitAbility(value);
                movement.MovementForbidden = !value;
            }

            CharacterHandleWeapon[] weapons = player.GetComponents<CharacterHandleWeapon>();

            foreach (CharacterHandleWeapon weapon in weapons)
            {
                weapon.ShootStop();
                weapon.PermitAbility(value);
                if (weapon.CurrentWeapon != null && weapon.WeaponAimComponent != null)
                    weapon.WeaponAimComponent.enabled = value;
            }

            PermitAbility<CharacterJump2D>(player, value); //jump에 문제가 있음
            PermitAbility<CharacterJump3D>(player, value);
        }
    }
}
