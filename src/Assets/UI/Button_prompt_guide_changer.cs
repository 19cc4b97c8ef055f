/*
 * Sets an interaction prompt letter to match the current input device: E for keyboard, and A or B
 * for gamepads depending on the connected controller's name. The letter goes either to a
 * ButtonActivated component's ButtonPromptText or to a TextMeshPro label, as chosen by
 * is_use_button_activated. OnEnable applies the letter for the device reported by the
 * Input_device_checker singleton and registers for InputEvent. After that, OnMMEvent reapplies the
 * letter on every device-change event until OnDisable unregisters. Both target components are
 * fetched lazily from the same GameObject.
 */
using UnityEngine;
using MoreMountains.TopDownEngine;
using MoreMountains.Tools;
using TMPro;

public class Button_prompt_guide_changer : MonoBehaviour, MMEventListener<InputEvent>
{
    public bool is_use_button_activated = true;
    protected ButtonActivated button_activated;
    public TextMeshProUGUI guide_text;

    private void OnEnable()
    {
        // Registering comes before the singleton check, so device changes are still received even
        // when no checker exists at enable time.
        this.MMEventStartListening<InputEvent>();

        // Without a checker, no initial letter is set and the label keeps its previous text until
        // an InputEvent arrives.
        if (Input_device_checker.instance != null)
        {
            if (is_use_button_activated && button_activated == null)
            {
                button_activated = GetComponent<ButtonActivated>();
            }
            if (!is_use_button_activated && guide_text == null)
            {
                guide_text = GetComponent<TextMeshProUGUI>();
            }
            Input_type input_Type = Input_device_checker.instance.current_input;
            if (input_Type == Input_type.Keyboard)
            {
                if (is_use_button_activated)
                    button_activated.ButtonPromptText = "E";
                else
                    guide_text.text = "E";
            }
            else if (input_Type == Input_type.GamePad)
            {
                // Controllers whose reported name contains this marker get B instead of A.
                if (Input_device_checker.instance.controllerName.Contains("8BitDo"))
                {
                    if (is_use_button_activated)
                        button_activated.ButtonPromptText = "B";
                    else
                        guide_text.text = "B";
                }
                else
                {
                    if (is_use_button_activated)
                        button_activated.ButtonPromptText = "A";
                    else
                        guide_text.text = "A";
                }
            }
        }
    }

    private void OnDisable()
    {
        this.MMEventStopListening<InputEvent>();
    }

    /// <summary>
    /// The components are looked up again here because, when the checker was missing on enable,
    /// OnEnable never fetched them.
    /// </summary>
    public void OnMMEvent(InputEvent eventType)
    {
        if (is_use_button_activated && button_activated == null)
        {
            button_activated = GetComponent<ButtonActivated>();
        }
        if (!is_use_button_activated && guide_text == null)
        {
            guide_text = GetComponent<TextMeshProUGUI>();
        }

        // The device type comes from the event, but the controller name is still read from the
        // checker singleton.
        Input_type input_Type = eventType.EventType;
        if (input_Type == Input_type.Keyboard)
        {
            if (is_use_button_activated)
                button_activated.ButtonPromptText = "E";
            else
                guide_text.text = "E";
        }
        else if (input_Type == Input_type.GamePad)
        {
            if (Input_device_checker.instance.controllerName.Contains("8BitDo"))
            {
                if (is_use_button_activated)
                    button_activated.ButtonPromptText = "B";
                else
                    guide_text.text = "B";
            }
            else
            {
                if (is_use_button_activated)
                    button_activated.ButtonPromptText = "A";
                else
                    guide_text.text = "A";
            }
        }
    }
}
