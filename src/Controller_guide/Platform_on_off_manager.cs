/*
 * Shows one group of objects and hides the other to match the input device: pc_platform on and
 * console_platform off for PC, and the reverse for GamePad. OnEnable applies the current state
 * from Input_device_checker.instance, which must exist. Later InputEvent messages reapply the
 * state while the component stays enabled.
 */
using MoreMountains.Tools;
using UnityEngine;

public class Platform_on_off_manager : MonoBehaviour
    ,MMEventListener<InputEvent>
{
    public GameObject[] pc_platform;

    public GameObject[] console_platform;

    public void OnMMEvent(InputEvent eventType)
    {
        switch (eventType.EventType)
        {
            case Input_type.PC:

                // Every array entry must be non-null, and an empty array is simply skipped.
                for (int i = 0; i< pc_platform.Length; i++)
                {
                    pc_platform[i].SetActive(true);
                }

                for (int i = 0; i < console_platform.Length; i++)
                {
                    console_platform[i].SetActive(false);
                }
                break;
            case Input_type.GamePad:

                for (int i = 0; i < pc_platform.Length; i++)
                {
                    pc_platform[i].SetActive(false);
                }

                for (int i = 0; i < console_platform.Length; i++)
                {
                    console_platform[i].SetActive(true);
                }
                break;
             
        }
    }
    private void OnEnable()
    {
        this.MMEventStartListening<InputEvent>();



        // An input value other than PC or GamePad changes neither group.
        switch (Input_device_checker.instance.current_input)
        {
            case Input_type.PC:

                for (int i = 0; i < pc_platform.Length; i++)
                {
                    pc_platform[i].SetActive(true);
                }

                for (int i = 0; i < console_platform.Length; i++)
                {
                    console_platform[i].SetActive(false);
                }
                break;
            case Input_type.GamePad:

                for (int i = 0; i < pc_platform.Length; i++)
                {
                    pc_platform[i].SetActive(false);
                }

                for (int i = 0; i < console_platform.Length; i++)
                {
                    console_platform[i].SetActive(true);
                }
                break;

        }
    }

    private void OnDisable()
    {
        this.MMEventStopListening<InputEvent>();
    }

}
