/*
 * Moves UI selection along the selected Selectable's left, right, up and down navigation links,
 * driven by two named input axes. Moves happen at most once per input_interval seconds of real
 * time, and input is ignored while a dialogue conversation is active or nothing is selected.
 */
using PixelCrushers.DialogueSystem;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIInputManager : MonoBehaviour
{
    public string left_right_input;
    public string up_down_input;

    public float input_interval = 0.5f;

    /// <summary>
    /// Real time of the last successful move; Time.realtimeSinceStartup ignores timeScale, so the
    /// rate limit also works while paused.
    /// </summary>
    protected float button_pressed_time;

    private void Update() {
        if(DialogueManager.instance.isConversationActive) {
            return;
        }
        
        if (EventSystem.current.currentSelectedGameObject == null)
            return;

        if (Time.realtimeSinceStartup < button_pressed_time + input_interval)
        {
            return;
        }

        Selectable btn = EventSystem.current.currentSelectedGameObject.GetComponent<Selectable>();

        // Horizontal input wins: while it is nonzero the vertical axis is not read, even if the
        // horizontal neighbor is missing.
        if (Mathf.Abs(Input.GetAxis(left_right_input)) > 0.0f)
        {
            if (Input.GetAxis(left_right_input) > 0.0f)
            {

                if(btn.navigation.selectOnRight != null)
                {
                    btn.navigation.selectOnRight.Select();
                    // The timer restarts only when the selection moved; with input_interval 0.5,
                    // holding a direction steps about twice per second.
                    button_pressed_time = Time.realtimeSinceStartup;
                    return;
                }
            }
            else if (Input.GetAxis(left_right_input) < 0.0f)
            {

                if(btn.navigation.selectOnLeft != null)
                {
                    btn.navigation.selectOnLeft.Select();
                    button_pressed_time = Time.realtimeSinceStartup;
                    return;
                }
            }
        }
        else if (Mathf.Abs(Input.GetAxis(up_down_input)) > 0.0f)
        {
            if (Input.GetAxis(up_down_input) > 0.0f)
            {

                if(btn.navigation.selectOnUp != null)
                {
                    btn.navigation.selectOnUp.Select();
                    button_pressed_time = Time.realtimeSinceStartup;
                    return;
                }
            }
            else if (Input.GetAxis(up_down_input) < 0.0f)
            {

                if(btn.navigation.selectOnDown != null)
                {
                    btn.navigation.selectOnDown.Select();
                    button_pressed_time = Time.realtimeSinceStartup;
                }

                
            }
        }
    }
}
