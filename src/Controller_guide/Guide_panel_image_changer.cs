/*
 * Toggles four button-guide objects (m_k_set, xbox_set, ps_set, switch_set) to match the current
 * input device. OnEnable makes the first choice from the joystick names and
 * Input_device_checker.instance.current_input, and starts listening for InputEvent so that later
 * device changes go through OnMMEvent. OnDisable hides all four objects and stops listening. For a
 * gamepad, Switch and PS4/PS5 builds use their own set. Other platforms use the Switch set when
 * the controller name contains "8BitDo" and the Xbox set otherwise. Each guide object is optional
 * and is skipped when null.
 */
using MoreMountains.Tools;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Guide_panel_image_changer : MonoBehaviour
    ,MMEventListener<InputEvent>
{
    public GameObject m_k_set;
    public GameObject xbox_set;
    public GameObject ps_set;
    public GameObject switch_set;

    /// <summary>
    /// Besides the guide objects, PC input makes the cursor visible and sets page_time to 0.08, and
    /// GamePad input sets page_time to 0.205. Upgrade_soulcode_manager is only touched when its
    /// instance exists.
    /// </summary>
    public void OnMMEvent(InputEvent eventType)
    {
        switch (eventType.EventType)
        {
            case Input_type.PC:
                if(Upgrade_soulcode_manager.instance)
                {
                    Upgrade_soulcode_manager.instance.page_time = 0.08f;
                }

                Cursor.visible = true;
                

                if (xbox_set != null)
                {
                    xbox_set.SetActive(false);
                }

                if (switch_set != null)
                {
                    switch_set.SetActive(false);
                }

                if(ps_set!=null)
                {
                    ps_set.SetActive(false);
                }

                if (m_k_set != null)
                {
                    m_k_set.SetActive(true);
                }

                break;
            case Input_type.GamePad:
                if (Upgrade_soulcode_manager.instance)
                {
                    Upgrade_soulcode_manager.instance.page_time = 0.205f;
                }

                if (m_k_set != null)
                {
                    m_k_set.SetActive(false);
                }

                // The platform decides the gamepad set. Outside Switch, PS4 and PS5, the
                // controller name decides between the Switch set and the Xbox set.
                switch(Application.platform)
                {
                    case RuntimePlatform.Switch:
                        if(switch_set!=null)
                        {
                            switch_set.SetActive(true);
                        }
                        break;
                    case RuntimePlatform.PS4:
                    case RuntimePlatform.PS5:
                        if (ps_set != null)
                        {
                            ps_set.SetActive(true);
                        }
                        break;
                    default:
                        // Input_device_checker.instance must exist when a GamePad event arrives,
                        // because controllerName is read here without a null check.
                        if(Input_device_checker.instance.controllerName.Contains("8BitDo"))
                        {
                            if(switch_set!=null)
                            {
                                switch_set.SetActive(true);
                            }
                        }else
                        {
                            if(xbox_set!=null)
                            {
                                xbox_set.SetActive(true);
                            }
                        }
                        break;
                }





                break;
        }
    }

    private void OnEnable()
    {
        this.MMEventStartListening<InputEvent>();

        // The gamepad path needs a connected joystick with a non-empty first name and a checker
        // whose current input is not PC. Anything else, including a missing checker, falls back to
        // the keyboard/mouse set. For example, a controller plugged in while current_input is
        // still PC shows the keyboard set.
        if (Input.GetJoystickNames().Length > 0 && !string.IsNullOrEmpty(Input.GetJoystickNames()[0])
            && Input_device_checker.instance!=null && Input_device_checker.instance.current_input != Input_type.PC)
        {
            switch (Application.platform)
            {
                case RuntimePlatform.PS4:
                case RuntimePlatform.PS5:
                    if (ps_set != null)
                    {
                        ps_set.SetActive(true);
                    }

                    // In Lobby_scene with the soulcode panel open, the panel's first addon button
                    // gets selection, which gives gamepad navigation a starting point.
                    // Upgrade_soulcode_manager.instance must exist in that scene.
                    if(SceneManager.GetActiveScene().name=="Lobby_scene" && Upgrade_soulcode_manager.instance.soulcode_panel.activeInHierarchy)
                    {
                        Upgrade_soulcode_manager.instance.addon_set_first_button.Select();
                    }
                    break;
                case RuntimePlatform.Switch:
                    if (switch_set != null)
                    {
                        switch_set.SetActive(true);
                      
                        
                    }

                    if (SceneManager.GetActiveScene().name == "Lobby_scene" && Upgrade_soulcode_manager.instance.soulcode_panel.activeInHierarchy)
                    {
                        Upgrade_soulcode_manager.instance.addon_set_first_button.Select();
                    }
                    break;
                default:
                    // Same "8BitDo" name test as in OnMMEvent.
                    if (Input_device_checker.instance.controllerName.Contains("8BitDo"))
                    {
                        if (switch_set != null)
                        {
                            switch_set.SetActive(true);
                        }
                    }
                    else
                    {
                        if (xbox_set != null)
                        {
                            xbox_set.SetActive(true);
                        }
                    }

                    if (SceneManager.GetActiveScene().name == "Lobby_scene" && Upgrade_soulcode_manager.instance.soulcode_panel.activeInHierarchy)
                    {
                        Upgrade_soulcode_manager.instance.addon_set_first_button.Select();
                    }

                    break;
            }

            // The keyboard set is hidden whichever gamepad set was shown.
            if (m_k_set != null)
            {
                m_k_set.SetActive(false);
            }
        }
        else
        {
            // Keyboard path: show m_k_set and hide every gamepad set.
            if (m_k_set != null)
            {
                m_k_set.SetActive(true);
               

            }

            if (ps_set != null)
            {
                ps_set.SetActive(false);
            }
           

            if (switch_set != null)
            {
                switch_set.SetActive(false);
            }

            if (xbox_set != null)
            {
                xbox_set.SetActive(false);
            }
        }
    }

    private void OnDisable()
    {
        // Hiding all four sets here lets the next OnEnable start from nothing shown and turn on
        // only what it picks.
        if(m_k_set!=null)
        {
            m_k_set.SetActive(false);
        }

        if(xbox_set!=null)
        {
            xbox_set.SetActive(false);
        }

        if(ps_set!=null)
        {
            ps_set.SetActive(false);
        }

        if(switch_set!=null)
        {
            switch_set.SetActive(false);
        }

        this.MMEventStopListening<InputEvent>();
    }


   


}
