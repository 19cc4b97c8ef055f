/*
 * Runs the options and settings UI. It opens panels and loads saved audio, screen mode,
 * resolution, language and frame-rate values from ES3 into the controls. As the controls change,
 * it writes the values back to ES3 and applies them to the audio and screen. Each Open_ method
 * pushes its panel onto opened_panels, and the pause button in Update closes the most recent one.
 * When that list empties, Update unpauses the game outside the title scene, or re-enables the
 * title menu pointer inside it, and makes the lobby pause menu visible again. While the settings
 * panel is active, a coroutine reads the selected UI object and the horizontal axis so a
 * controller can step the sliders and languages.
 */
using DarkTonic.MasterAudio;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Game_option_manager : MonoBehaviour
{
    public static Game_option_manager instance;
    /// <summary>
    /// Returns the static field and falls back to a scene search only when it is null. Awake
    /// overwrites the field, so the most recently awakened instance wins.
    /// </summary>
    public static Game_option_manager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = GameObject.FindObjectOfType<Game_option_manager>();
            }
            return instance;
        }
    }
    //옵션패널
    public GameObject option_panel;

    public GameObject setting_panel;//셋팅패널
    public GameObject language_panel;//언어 선택

    /// <summary>
    /// Seconds the controller coroutine waits after each stepped input. It is measured with
    /// WaitForSecondsRealtime, so Time.timeScale does not stretch it.
    /// </summary>
    public float input_interval = 0.2f;
    /// <summary>
    /// Slider step in percent points. It is multiplied by 0.01 because the sliders are treated as
    /// 0..1, so the default of 1 moves one point out of 100.
    /// </summary>
    public float slide_value_per_input = 1f;

    //셋팅
    public Toggle screen_toggle;//스크린모드
    public Slider bgm_slider;//BGM
    public TextMeshProUGUI bgm_value_text;
    public Slider sfx_slider;//SFX
    public TextMeshProUGUI sfx_value_text;

    public GameObject full_screen_text;
    public GameObject guide_5120;

    //언어
    public TextMeshProUGUI current_lang_text;
    public GameObject language_right_button;
    public GameObject language_left_button;
    public Image language_right_image;
    public Image language_left_image;
    public Sprite arrow_selected_sprite;
    public Sprite arrow_unselected_sprite;
    public Sprite arrow_default_sprite;
    public Button[] language_change_btns;

    /// <summary>
    /// Index into Settings_static_data.support_languages. Open_setting_panel synchronises it, and
    /// the arrow handlers wrap it in both directions.
    /// </summary>
    protected int current_language_idx = 0;

    public Button language_setting_button = null;

    /// <summary>
    /// Panels in opening order; the pause button always closes the last entry first.
    /// </summary>
    protected List<GameObject> opened_panels = new List<GameObject>();


    public GameObject resolution_setting_button;
    public GameObject fullscreen_button;
    public GameObject bgm_button;
    public GameObject sfx_button;

    /// <summary>
    /// Stepped through in order by Set_screen_resolution, wrapping from 2560x1440 back to
    /// 1920x1080.
    /// </summary>
    protected Vector2[] support_resolutions = new Vector2[5] {
        new Vector2(1920, 1080),
        new Vector2(800, 600),
        new Vector2(1200, 800),
        new Vector2(1440, 900),
        new Vector2(2560, 1440)
    };

    protected int current_resolution_idx = 0;
    /// <summary>
    /// Reference 1920x1080 size used to size and letterbox the camera in full-screen mode.
    /// </summary>
    private int setWidth = 1920;
    private int setHeight = 1080;

    public TextMeshProUGUI fpsText;
    private string[] fps = { "60", "100", "300" };


    private void Awake()
    {
        instance = this;

    }

    private void Update()
    {
        if (Input.GetButtonDown("Player1_Pause"))
        {
            // Pops the top panel. The restore steps run only once the last one is gone, so closing
            // a nested panel returns to its parent.
            if (opened_panels.Count > 0)
            {

                opened_panels[opened_panels.Count - 1].SetActive(false);
                opened_panels.RemoveAt(opened_panels.Count - 1);
                if (opened_panels.Count == 0)
                {
                    // Gameplay scenes are unpaused here. The title scene has no pause, so its menu
                    // pointer is re-enabled instead, undoing Open_setting_panel.
                    if (!SceneManager.GetActiveScene().name.Equals("Title_scene"))
                    {
                        if (GameManager.Instance.Paused)
                        {
                            GameManager.Instance.UnPause();
                        }
                    }
                    else
                    {
                        Infinite_title_manager itm = FindObjectOfType<Infinite_title_manager>();
                        if (itm != null)
                        {
                            Controller_UI_pointer cup = itm.menu.GetComponent<Controller_UI_pointer>();
                            if (cup != null)
                                cup.enabled = true;
                        }
                    }

                    // In infinity mode, the pause screen's pointer was disabled while settings
                    // were open and is turned back on.
                    if (Infinity_mode_game_manager.instance != null)
                    {
                        MMSingleton<GUIManager>.Instance.PauseScreen.GetComponent<Controller_UI_pointer>().enabled = true;
                    }

                    GameObject go = GameObject.Find("ETC_canvas");
                    if (go != null)
                    {
                        Transform tr = go.transform.Find("Lobby_pause_Menu");
                        if (tr != null)
                        {
                            // Makes the lobby pause menu visible again through its CanvasGroup
                            // alpha.
                            tr.GetComponent<CanvasGroup>().alpha = 1.0f;
                        }
                    }
                }
            }
        }
    }
    //옵션버턴 눌렀을때
    public void Open_option_panel()
    {
        option_panel.SetActive(true);
        opened_panels.Add(option_panel);
    }
    //셋팅패널 열때
    public void Open_setting_panel()
    {

        // The ES3.Load calls below pass no default value, so Check_all_data is asked to create the
        // saved settings first when the volume key is absent.
        if (!ES3.KeyExists("BGM_volume"))
        {
            Infinity_mode_data_manager.Instance.Check_all_data();
        }

        GameObject go = GameObject.Find("ETC_canvas");
        if (go != null)
        {
            // Hides the lobby pause menu while settings are open.
            go.transform.Find("Lobby_pause_Menu").gameObject.SetActive(false);
        }

        Infinite_title_manager itm = FindObjectOfType<Infinite_title_manager>();
        if (itm != null)
        {
            // The title menu and pause screen pointers are disabled so they do not drive
            // navigation underneath the settings panel; the close paths re-enable them.
            itm.menu.GetComponent<Controller_UI_pointer>().enabled = false;
        }

        if (Infinity_mode_game_manager.instance != null)
        {
            MMSingleton<GUIManager>.Instance.PauseScreen.GetComponent<Controller_UI_pointer>().enabled = false;
        }

        float bgm_volume = ES3.Load<float>("BGM_volume");
        float sfx_volume = ES3.Load<float>("SFX_volume");
        // Volumes are stored as 0..100 but the sliders use 0..1. For example, a saved 75 sets the
        // slider to 0.75 and the label to "75".
        bgm_slider.value = bgm_volume * 0.01f;
        sfx_slider.value = sfx_volume * 0.01f;

        bgm_value_text.text = ((int)bgm_volume).ToString();
        sfx_value_text.text = ((int)sfx_volume).ToString();

        // The toggle is on only for FullScreenWindow; any other saved mode shows as windowed.
        screen_toggle.isOn = ES3.Load<FullScreenMode>("Full_screen_mode") == FullScreenMode.FullScreenWindow;

        // The resolution button is shown only in windowed mode, because full screen sizes itself
        // in SetResolution_fullScreen.
        resolution_setting_button.SetActive(!screen_toggle.isOn);

        //셋팅화면
        full_screen_text.SetActive(true);
        screen_toggle.gameObject.SetActive(true);


        //언어
        current_lang_text.text = Infinity_mode_data_manager.Instance.Get_localized_text("System_text_DT", "Lang_text");

        string current_locale = Settings_static_data.lang;

        // If the saved language is not in the list, the index keeps its earlier value.
        for (int i = 0; i < Settings_static_data.support_languages.Length; i++)
        {
            if (Settings_static_data.support_languages[i].Equals(current_locale))
            {
                current_language_idx = i;
                break;
            }
        }

        Vector2 current_resolution = ES3.Load<Vector2>("Screen_resolution");

        for (int i = 0; i < support_resolutions.Length; i++)
        {
            // Compared as integers so float noise in the saved Vector2 cannot prevent a match. An
            // unlisted resolution leaves current_resolution_idx unchanged, while the label below
            // still shows the saved size.
            if ((int)support_resolutions[i].x == (int)current_resolution.x && (int)support_resolutions[i].y == (int)current_resolution.y)
            {
                current_resolution_idx = i;
                break;
            }
        }


        resolution_setting_button.GetComponentInChildren<TextMeshProUGUI>(true).text = string.Format("{0} x {1}", ((int)current_resolution.x).ToString(), ((int)current_resolution.y).ToString());

        setting_panel.SetActive(true);
        opened_panels.Add(setting_panel);

        fpsText.text = ES3.Load<string>("FPS");

        // Started on every open. The loop stops on its own once setting_panel is deactivated.
        StartCoroutine(Setting_panel_controller_input_co());
    }
    //옵션버턴 눌렀을때
    public void Close_option_panel()
    {
        option_panel.SetActive(false);
    }

    //셋팅패널 닫을대
    public void Close_setting_panel()
    {
        // Removes setting_panel by value rather than popping the top, then runs the same restore
        // steps as the pause-button path in Update.
        setting_panel.SetActive(false);
        if (opened_panels.Contains(setting_panel))
        {
            opened_panels.Remove(setting_panel);
        }

        if (Infinity_mode_game_manager.instance != null)
        {
            MMSingleton<GUIManager>.Instance.PauseScreen.GetComponent<Controller_UI_pointer>().enabled = true;
        }

        if (!SceneManager.GetActiveScene().name.Equals("Title_scene"))
        {
            if (GameManager.Instance.Paused)
            {
                GameManager.Instance.UnPause();
            }
        }
        else
        {
            Infinite_title_manager itm = FindObjectOfType<Infinite_title_manager>();
            if (itm != null)
            {
                itm.menu.GetComponent<Controller_UI_pointer>().enabled = true;
            }
        }


        GameObject go = GameObject.Find("ETC_canvas");
        if (go != null)
        {
            Transform tr = go.transform.Find("Lobby_pause_Menu");
            if (tr != null)
            {
                tr.GetComponent<CanvasGroup>().alpha = 1.0f;
            }
        }
    }


    //언어패널 닫을때
    public void Close_language_panel()
    {
        language_panel.SetActive(false);
        if (opened_panels.Contains(language_panel))
        {
            opened_panels.Remove(language_panel);
        }

    }

    //세팅창 닫으때
    protected void Save_all_close_setting_window()
    {
        // Converts the 0..1 slider values back to the 0..100 scale the save keys use.
        ES3.Save<float>("BGM_volume", bgm_slider.value * 100);
        ES3.Save<float>("SFX_volume", sfx_slider.value * 100);
    }

    //BGM
    public void Change_bgm_volume()
    {
        // Saved on every change rather than on close. The playlist master volume takes the 0..1
        // slider value directly.
        ES3.Save<float>("BGM_volume", bgm_slider.value * 100);
        DarkTonic.MasterAudio.MasterAudio.PlaylistMasterVolume = bgm_slider.value;

        // Truncates for display. For example, 0.756 gives (int)75.6 = 75.
        float val = (int)(bgm_slider.value * 100);
        bgm_value_text.text = val.ToString();

        // Resets both language arrows to the default sprite, since focus has moved to a volume
        // row.
        language_right_image.sprite = arrow_default_sprite;
        language_left_image.sprite = arrow_default_sprite;
    }

    //SFX
    public void Change_sfx_volume()
    {

        ES3.Save<float>("SFX_volume", sfx_slider.value * 100);
        // One slider value drives the SFX, UI and EXP buses together.
        DarkTonic.MasterAudio.MasterAudio.SetBusVolumeByName("SFX", sfx_slider.value);
        DarkTonic.MasterAudio.MasterAudio.SetBusVolumeByName("UI", sfx_slider.value);
        DarkTonic.MasterAudio.MasterAudio.SetBusVolumeByName("EXP", sfx_slider.value);

        float val = (int)(sfx_slider.value * 100);
        sfx_value_text.text = val.ToString();

        if (Infinity_mode_game_manager.instance)
        {
            // Receives the 0..100 display value, not the 0..1 slider value.
            Infinity_mode_game_manager.instance.expMaxVolume = val;
        }

        // Plays a short sound so the new effects volume can be heard at once.
        MasterAudio.PlaySoundAndForget("Coin");

        language_right_image.sprite = arrow_default_sprite;
        language_left_image.sprite = arrow_default_sprite;

        //플레이 중일때
        if (SceneManager.GetActiveScene().name != "Title_scene")
        {
            // These buses are set only outside the title scene.
            DarkTonic.MasterAudio.MasterAudio.SetBusVolumeByName("Laser", sfx_slider.value);
            DarkTonic.MasterAudio.MasterAudio.SetBusVolumeByName("Boss", sfx_slider.value);
            DarkTonic.MasterAudio.MasterAudio.SetBusVolumeByName("Tween_melee_loop", sfx_slider.value);
        }
    }

    public void Screen_toggle()
    {
        // Only flips the toggle state; the mode itself is applied in Set_screen_mode.
        screen_toggle.isOn = !screen_toggle.isOn;
    }

    public void Set_screen_resolution()
    {

        // Steps forward one entry and wraps. For example, from index 4 (2560x1440) it returns to
        // index 0 (1920x1080).
        current_resolution_idx++;
        if (current_resolution_idx > support_resolutions.Length - 1)
        {
            current_resolution_idx = 0;
        }

        Vector2 res = support_resolutions[current_resolution_idx];
        ES3.Save<Vector2>("Screen_resolution", res);

        // The false argument keeps the window mode, since this button is shown only in windowed
        // mode.
        Screen.SetResolution((int)res.x, (int)res.y, false);

        resolution_setting_button.GetComponentInChildren<TextMeshProUGUI>(true).text = string.Format("{0} x {1}", ((int)res.x).ToString(), ((int)res.y).ToString());


        // Re-chooses width or height matching for the new aspect. For example, 800x600 (1.33)
        // gives width matching.
        if (CanvasScalerManager.Instance != null)
            CanvasScalerManager.Instance.SetCanvasSacale(res);
    }

    //풀스크린 모드로 변경
    public void Set_screen_mode()
    {
        // The resolution row exists only in windowed mode, so vertical navigation is rebuilt to
        // match. Explicit navigation replaces the whole struct, which leaves left and right unset.
        resolution_setting_button.SetActive(!screen_toggle.isOn);

        if (!screen_toggle.isOn)
        {
            // Windowed mode inserts the resolution button between the full-screen and BGM rows.
            Navigation navigationUp_to_down_custom = new Navigation();
            navigationUp_to_down_custom.mode = Navigation.Mode.Explicit;
            navigationUp_to_down_custom.selectOnUp = language_setting_button;
            navigationUp_to_down_custom.selectOnDown = resolution_setting_button.GetComponent<Selectable>();

            Navigation navigationDown_to_up_custom = new Navigation();
            navigationDown_to_up_custom.mode = Navigation.Mode.Explicit;
            navigationDown_to_up_custom.selectOnUp = resolution_setting_button.GetComponent<Selectable>();
            navigationDown_to_up_custom.selectOnDown = sfx_button.GetComponent<Selectable>();




            //버튼 네비게이션을 커스텀 방식으로 변경.
            fullscreen_button.GetComponent<Button>().navigation = navigationUp_to_down_custom;
            bgm_button.GetComponent<Button>().navigation = navigationDown_to_up_custom;

        }
        else
        {
            // Full-screen mode links the full-screen and BGM rows directly, skipping the hidden
            // resolution button.
            Navigation navigationUp_to_down_custom = new Navigation();
            navigationUp_to_down_custom.mode = Navigation.Mode.Explicit;
            navigationUp_to_down_custom.selectOnUp = language_setting_button;
            navigationUp_to_down_custom.selectOnDown = bgm_button.GetComponent<Selectable>();

            Navigation navigationDown_to_up_custom = new Navigation();
            navigationDown_to_up_custom.mode = Navigation.Mode.Explicit;
            navigationDown_to_up_custom.selectOnUp = fullscreen_button.GetComponent<Selectable>();
            navigationDown_to_up_custom.selectOnDown = sfx_button.GetComponent<Selectable>();

            fullscreen_button.GetComponent<Button>().navigation = navigationUp_to_down_custom;
            bgm_button.GetComponent<Button>().navigation = navigationDown_to_up_custom;
        }

        if (screen_toggle.isOn)
        {
            ES3.Save<FullScreenMode>("Full_screen_mode", FullScreenMode.FullScreenWindow);
        }
        else
        {
            ES3.Save<FullScreenMode>("Full_screen_mode", FullScreenMode.Windowed);
        }

        // The mode is read back from ES3 after saving, and the switch applies that stored value.
        FullScreenMode c_fullScreenMode = ES3.Load<FullScreenMode>("Full_screen_mode");
        switch (c_fullScreenMode)
        {
            case FullScreenMode.FullScreenWindow:

                Screen.fullScreenMode = FullScreenMode.FullScreenWindow;
                // Full-screen window also resizes the render and the camera rectangle to keep a
                // 1920x1080 aspect.
                SetResolution_fullScreen();
                break;
            case FullScreenMode.Windowed:
                Screen.fullScreenMode = FullScreenMode.Windowed;
                break;
        }


    }

    public void SetResolution_fullScreen()
    {
        int deviceWidth = Screen.mainWindowDisplayInfo.width;
        int deviceHeight = Screen.mainWindowDisplayInfo.height;

        // Width is fixed at 1920 and height follows the display's aspect. For example, a 2560x1080
        // display gives 1080/2560*1920 = 810.
        Screen.SetResolution(setWidth, (int)(((float)deviceHeight / deviceWidth) * setWidth), true);

        // A display as wide as or wider than 16:9 gets bars at the sides. For 2560x1080, newWidth
        // = 1.778/2.370 = 0.75, so the camera rect starts at x = 0.125. A 1920x1080 display gives
        // 1 and no bars.
        if ((float)setWidth / setHeight <= (float)deviceWidth / deviceHeight)
        {
            float newWidth = ((float)setWidth / setHeight) / ((float)deviceWidth / deviceHeight);
            Camera.main.rect = new Rect((1f - newWidth) / 2f, 0f, newWidth, 1f);

            if (CanvasScalerManager.Instance != null)
                CanvasScalerManager.Instance.SetCanvasScale(true);
        }
        else
        {
            // A narrower display gets bars at the top and bottom. For example, 1920x1200 (1.6)
            // gives newHeight = 1.6/1.778 = 0.9 and y = 0.05. The UI then matches width instead of
            // height.
            float newHeight = ((float)deviceWidth / deviceHeight) / ((float)setWidth / setHeight);
            Camera.main.rect = new Rect(0f, (1f - newHeight) / 2f, 1f, newHeight);

            if (CanvasScalerManager.Instance != null)
                CanvasScalerManager.Instance.SetCanvasScale(false);
        }
    }

    //언어패널 열때
    public void Open_language_panel()
    {

        //초기셋팅 실패시 강제로 셋팅
        if (!ES3.KeyExists("Language"))
        {
            Infinity_mode_data_manager.Instance.Check_all_data();
        }

        Button[] btns = language_panel.GetComponentsInChildren<Button>();

        string lang = Settings_static_data.lang;
        // "System" is resolved to the operating-system language enum name, so it can match a
        // button named after that language.
        if (lang.Equals("System"))
        {
            lang = Application.systemLanguage.ToString();
        }

        for (int i = 0; i < btns.Length; i++)
        {
            // Button GameObject names must equal language strings for the current one to be
            // preselected; if none matches, nothing is selected.
            if (btns[i].gameObject.name.Equals(lang))
            {
                btns[i].Select();
            }
        }

        language_panel.SetActive(true);
        opened_panels.Add(language_panel);
    }

    /// <summary>
    /// Passes the chosen string through to the data manager, and does nothing if that manager is
    /// absent.
    /// </summary>
    public void Select_language(string lang)
    {
        if (Infinity_mode_data_manager.Instance != null)
        {
            Infinity_mode_data_manager.Instance.Set_Language(lang);
        }
    }

    public void Language_right_btn()
    {
        CombatFomulas.Shake_scale_unscaled(current_lang_text.gameObject, Vector3.one, 0.1f, 1.1f);
        CombatFomulas.Shake_scale_unscaled(language_right_button.gameObject, Vector3.one, 0.1f, 1.25f);
        CombatFomulas.Shake_scale(current_lang_text.gameObject, Vector3.one, 0.1f, 1.1f);
        CombatFomulas.Shake_scale(language_right_button.gameObject, Vector3.one, 0.1f, 1.25f);
        // Moves forward and wraps from the last supported language to the first.
        current_language_idx++;
        if (current_language_idx > Settings_static_data.support_languages.Length - 1)
        {
            current_language_idx = 0;
        }

        Select_language(Settings_static_data.support_languages[current_language_idx]);
        // Re-reads the label after switching, so it appears in the newly chosen language.
        current_lang_text.text = Infinity_mode_data_manager.Instance.Get_localized_text("System_text_DT", "Lang_text");

    }

    public void Language_left_btn()
    {
        CombatFomulas.Shake_scale_unscaled(current_lang_text.gameObject, Vector3.one, 0.1f, 1.1f);
        CombatFomulas.Shake_scale_unscaled(language_left_button.gameObject, Vector3.one, 0.1f, 1.25f);

        // Moves backward and wraps. For example, from index 0 it goes to the last supported
        // language.
        current_language_idx--;
        if (current_language_idx < 0)
        {
            current_language_idx = Settings_static_data.support_languages.Length - 1;
        }

        Select_language(Settings_static_data.support_languages[current_language_idx]);
        current_lang_text.text = Infinity_mode_data_manager.Instance.Get_localized_text("System_text_DT", "Lang_text");
    }

    protected IEnumerator Setting_panel_controller_input_co()
    {

        while (setting_panel.activeSelf)
        {
            var current_selected_game_object = EventSystem.current.currentSelectedGameObject;

            // With nothing selected it only waits a frame, so the Close_panel check below is
            // skipped until something is selected.
            if (current_selected_game_object == null)
            {
                yield return null;
            }
            else
            {
                // The cases match the selected GameObject's name, so the scene's Screen_mode, BGM,
                // SFX and Language objects must keep these names.
                switch (current_selected_game_object.name)
                {
                    case "Screen_mode":
                        language_right_image.sprite = arrow_default_sprite;
                        language_left_image.sprite = arrow_default_sprite;
                        break;

                    case "BGM":
                        // Holding the axis steps once per input_interval. With the defaults (0.2
                        // s, 1 point), that is 5 points per second, clamped to the slider's 0..1
                        // range.
                        if (Input.GetAxisRaw("Player1_Horizontal") > 0) //우로
                        {
                            float temp_bgm_value = bgm_slider.value + slide_value_per_input * 0.01f;
                            if (temp_bgm_value > 1)
                            {
                                temp_bgm_value = 1f;
                            }

                            bgm_slider.value = temp_bgm_value;
                            yield return new WaitForSecondsRealtime(input_interval);
                        }
                        else if (Input.GetAxisRaw("Player1_Horizontal") < 0) //좌로
                        {
                            float temp_bgm_value = bgm_slider.value - slide_value_per_input * 0.01f;
                            if (temp_bgm_value < 0)
                            {
                                temp_bgm_value = 0f;
                            }
                            bgm_slider.value = temp_bgm_value;
                            yield return new WaitForSecondsRealtime(input_interval);
                        }

                        language_right_image.sprite = arrow_default_sprite;
                        language_left_image.sprite = arrow_default_sprite;
                        break;
                    case "SFX":
                        if (Input.GetAxisRaw("Player1_Horizontal") > 0) //우로
                        {
                            float temp_bgm_value = sfx_slider.value + slide_value_per_input * 0.01f;
                            if (temp_bgm_value > 1)
                            {
                                temp_bgm_value = 1f;
                            }


                            sfx_slider.value = temp_bgm_value;
                            yield return new WaitForSecondsRealtime(input_interval);
                        }
                        else if (Input.GetAxisRaw("Player1_Horizontal") < 0) //좌로
                        {
                            float temp_bgm_value = sfx_slider.value - slide_value_per_input * 0.01f;
                            if (temp_bgm_value < 0)
                            {
                                temp_bgm_value = 0f;
                            }

                            sfx_slider.value = temp_bgm_value;
                            yield return new WaitForSecondsRealtime(input_interval);
                        }

                        language_right_image.sprite = arrow_default_sprite;
                        language_left_image.sprite = arrow_default_sprite;

                        break;
                    case "Language":
                        if (Input.GetAxisRaw("Player1_Horizontal") > 0)//우로
                        {
                            // The arrow shows as selected during the wait, then reverts to
                            // unselected.
                            language_right_image.sprite = arrow_selected_sprite;
                            current_language_idx++;
                            if (current_language_idx > Settings_static_data.support_languages.Length - 1)
                            {
                                current_language_idx = 0;
                            }

                            Select_language(Settings_static_data.support_languages[current_language_idx]);
                            current_lang_text.text = Infinity_mode_data_manager.Instance.Get_localized_text("System_text_DT", "Lang_text");
                            yield return new WaitForSecondsRealtime(input_interval);
                            language_right_image.sprite = arrow_unselected_sprite;
                        }
                        else if (Input.GetAxisRaw("Player1_Horizontal") < 0)//좌로
                        {
                            language_left_image.sprite = arrow_selected_sprite;
                            current_language_idx--;
                            if (current_language_idx < 0)
                            {
                                current_language_idx = Settings_static_data.support_languages.Length - 1;
                            }

                            Select_language(Settings_static_data.support_languages[current_language_idx]);
                            current_lang_text.text = Infinity_mode_data_manager.Instance.Get_localized_text("System_text_DT", "Lang_text");
                            yield return new WaitForSecondsRealtime(input_interval);
                            language_left_image.sprite = arrow_unselected_sprite;
                        }
                        else
                        {
                            // With no horizontal input, both language arrows show unselected.
                            language_right_image.sprite = arrow_unselected_sprite;
                            language_left_image.sprite = arrow_unselected_sprite;
                        }
                        break;
                }

                // Closing deactivates setting_panel, so the while check ends the coroutine after
                // the next frame.
                if (Input.GetButtonDown("Close_panel"))
                {
                    Close_setting_panel();
                }
                yield return null;
            }
        }
    }



    public void FPSSetting()
    {
        // Cycles 60 → 100 → 300 → 60. Each step updates the save, the static setting, the label
        // and Application.targetFrameRate. A stored value outside these three matches no case and
        // changes nothing.
        string resoultion = ES3.Load<string>("FPS");

        switch (resoultion)
        {
            case "60":
                ES3.Save<string>("FPS", "100");
                Settings_static_data.fps = "100";
                fpsText.text = "100";
                Application.targetFrameRate = 100;
                Debug.Log("100");
                break;
            case "100":
                ES3.Save<string>("FPS", "300");
                Settings_static_data.fps = "300";
                fpsText.text = "300";
                Application.targetFrameRate = 300;
                Debug.Log("300");
                break;
            case "300":
                ES3.Save<string>("FPS", "60");
                Settings_static_data.fps = "60";
                fpsText.text = "60";
                Application.targetFrameRate = 60;
                Debug.Log("60");
                break;
        }
    }

}
