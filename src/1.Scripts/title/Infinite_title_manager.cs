/*
 * Runs the title screen. On Start it keeps the UI hidden behind an opaque blind, hooks a quit
 * handler, checks save data and applies game settings. StartTitle, which the photosensitivity
 * warning flow calls, fades the blind and starts the title playlist. Menu buttons open and close
 * panels, pick a language, start the game, reset all or stage-3 save data, and quit. When logged
 * into Steam, a quit is held back until a cloud save finishes.
 */
using Dorsatra.Roguelike;
using BansheeGz.BGDatabase;
using DarkTonic.MasterAudio;
using DG.Tweening;
using MoreMountains.Tools;
using System;
using System.Collections;
using System.Collections.Generic;
using Steamworks;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class Infinite_title_manager : MMMonoBehaviour
{
    public static bool is_initialize = false;
    [MMInspectorGroup("기본세팅", true, 9)]
    public GameObject game_start_panel;
    public TextMeshProUGUI[] button_texts;
    public GameObject language_panel;
    public Button start_btn;
    public bool is_intro_on;
    public GameObject menu;
    public GameObject reset_panel;
    public Button cancle_button;
    public GameObject complete_panel;
    public TextMeshProUGUI reset_ask_text;
    public TextMeshProUGUI reset_complete_text;
    public GameObject dataInitBtn;
    public GameObject stage3DataInitBtn;
    public GameObject stage3ResetPanel;
    public Button stage3CancleButton;

    public GameObject[] hide_buttons;
    public GameObject credit_panel;

    public GameObject titleScreen;

    GameObject test;

    public CanvasGroup blind;

    /// <summary>
    /// Set inside the cloud-save callback, so the quit request that follows is allowed through
    /// instead of starting another save.
    /// </summary>
    bool is_cloud_saved_before_quit;
    public GameObject mainCanvas;

    void Start()
    {
        // The blind stays opaque and both canvases stay hidden until StartTitle runs.
        blind.alpha = 1f;
        mainCanvas.SetActive(false);
        titleScreen.SetActive(false);
        

        // Removing before adding keeps this instance subscribed to the static event at most once.
        Application.wantsToQuit -= Cloud_save_before_exit;
        Application.wantsToQuit += Cloud_save_before_exit;

        Infinity_mode_data_manager.Instance.Check_all_data(false);
        start_btn.Select();

        Infinity_mode_data_manager.Instance.Game_setting();
    }

    private void OnDisable()
    {
        Application.wantsToQuit -= Cloud_save_before_exit;
    }

    public void StartTitle()
    {
        // The blind is deactivated only after its 0.3 second fade finishes.
        blind.DOFade(0f, 0.3f).onComplete += () =>
        {
            blind.gameObject.SetActive(false);
        };
        titleScreen.SetActive(true);
        mainCanvas.SetActive(true);
        // Needs a PlaylistController in the scene, because the result is used without a null
        // check.
        FindObjectOfType<PlaylistController>().ChangePlaylist("Title_playlist", true, null);
    }

    /// <summary>
    /// Returning false cancels the quit. On the first request with Steam logged in, this starts the
    /// closing save and cancels. The callback then sets the flag and calls Application.Quit again,
    /// which comes back here and returns true. Without Steam, or after that save, the quit goes
    /// ahead.
    /// </summary>
    public bool Cloud_save_before_exit()
    {
        if (!is_cloud_saved_before_quit)
        {
            if (MMPersistentSingleton<Steam_complete_manager>.Instance.Is_steam_logined())
            {
                MMPersistentSingleton<Steam_complete_manager>.Instance.Close_game_save((RemoteStorageFileWriteAsyncComplete_t complete, bool hasError) =>
                {
                    is_cloud_saved_before_quit = true;
                    Application.Quit();
                });
                return false;
            }
            else
            {
                return true;
            }
        }
        else
        {
            return true;
        }
    }

    void Update()
    {
        if (Infinity_mode_data_manager.Instance != null)
        {
            // The F1 full reset works only on devices whose name is listed in test_device_id.
            if (Infinity_mode_data_manager.Instance.test_device_id.Contains(SystemInfo.deviceName))
            {
                if (Input.GetKeyDown(KeyCode.F1))
                {
                    Initialize_save_data();
                }
            }
        }

        // The "Close_panel" input backs out of the reset panel and restores the menu and the reset
        // button.
        if (reset_panel != null && reset_panel.activeSelf && Input.GetButtonDown("Close_panel"))
        {
            reset_panel.SetActive(false);
            menu.SetActive(true);
            dataInitBtn.SetActive(true);
        }
    }

    /// <summary> 시작버튼 클릭 시 나 오는 패널 열기. </summary>
    public void Open_game_start_panel()
    {
        game_start_panel.SetActive(true);
    }
    /// <summary> 시작버튼 클릭 시 나 오는 패널 닫기. </summary>
    public void Close_game_start_panel()
    {
        game_start_panel.SetActive(false);
        start_btn.Select();
    }

    /// <summary> 게임 시작 버튼. </summary>
    public void Game_start()
    {
        // Makes sure the local save exists before the session count is loaded. For example, a
        // stored count of 4 is saved back as 5.
        if (!ES3.KeyExists("Player_total_session_count"))
        {
            /// 로컬 세이브 파일 생성.
            Infinity_mode_data_manager.Instance.Check_all_data(false);
        }
        var session_count = ES3.Load<int>("Player_total_session_count");
        session_count++;
        ES3.Save("Player_total_session_count", session_count);

        // A missing tutorial flag is stored as false, so a first launch goes to the "Parasol"
        // scene and later ones go to "Lobby_scene".
        if (!ES3.KeyExists("Is_seen_tutorial"))
        {
            ES3.Save("Is_seen_tutorial", false);
        }
        if (ES3.Load<bool>("Is_seen_tutorial"))
        {
            StartCoroutine(Game_start_coroutine("Lobby_scene"));
        }
        else
        {
            Infinity_mode_data_manager.Instance.Check_all_data(false);
            StartCoroutine(Game_start_coroutine("Parasol"));
        }
    }

    protected IEnumerator Game_start_coroutine(string sceneName)
    {
        // Fades the screen out over 0.3 seconds and waits the same time, so the scene load starts
        // only after the fade has finished.
        MMFadeInEvent.Trigger(0.3f, new MMTweenType(MMTween.MMTweenCurve.LinearTween), 0, true);
        yield return new WaitForSeconds(0.3f);
        MMSceneLoadingManager.LoadScene(sceneName, "Loading_scene");
    }

    public void Go_to_next_idx_scene()
    {
        StartCoroutine(Go_to_next_idx_scene_co());
    }

    protected IEnumerator Go_to_next_idx_scene_co()
    {
        MMFadeInEvent.Trigger(0.3f, new MMTweenType(MMTween.MMTweenCurve.LinearTween), 0, true);
        yield return new WaitForSeconds(0.3f);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }

    /// <summary> 게임 종료 버튼. </summary>
    public void Quit_game()
    {
        // When logged into Steam, this method does not quit; it only calls Close_game_save with no
        // callback. Otherwise it quits directly. In both cases an existing "Back_up.es3" is read
        // and written back as-is first.
        if (MMPersistentSingleton<Steam_complete_manager>.Instance.Is_steam_logined())
        {
            if (ES3.FileExists("Back_up.es3"))
            {
                ES3.SaveRaw(ES3.LoadRawString("Back_up.es3"), "Back_up.es3");
            }
            MMPersistentSingleton<Steam_complete_manager>.Instance.Close_game_save(null);
        }
        else
        {
            if (ES3.FileExists("Back_up.es3"))
            {
                ES3.SaveRaw(ES3.LoadRawString("Back_up.es3"), "Back_up.es3");
            }
            Application.Quit();
        }
    }

    protected string Get_localized_texts(string data_table, string selected_id)
    {
        // Looks up the row by id in the named table and returns the column whose name comes from
        // the current language's id.
        var row = BGRepo.I[data_table].GetEntity(selected_id);
        var id = Infinity_mode_data_manager.Get_langage_id(Settings_static_data.lang);
        return row.Get<string>(id);
    }

    public void Open_language_panel()
    {
        // Creates the default save data if no language has been stored yet.
        if (!ES3.KeyExists("Language"))
        {
            Infinity_mode_data_manager.Instance.Check_all_data(false);
        }

        var btns = language_panel.GetComponentsInChildren<Button>();
        var lang = Settings_static_data.lang;
        // "System" is mapped to the system language's enum name, for example "English", so it can
        // be compared with the button names.
        if (lang.Equals("System"))
        {
            lang = Application.systemLanguage.ToString();
        }
        for (int i = 0; i < btns.Length; i++)
        {
            // The button whose GameObject name equals the language gets selected, so focus starts
            // on the current choice.
            if (btns[i].gameObject.name.Equals(lang))
            {
                btns[i].Select();
            }
        }

        language_panel.SetActive(true);
    }

    public void Select_language(string lang)
    {
        // Without the data manager, only the "Language" key is saved.
        if (Infinity_mode_data_manager.Instance != null)
        {
            Infinity_mode_data_manager.Instance.Set_Language(lang);
        }
        else
        {
            ES3.Save("Language", lang);
        }

        language_panel.SetActive(false);
    }

    public void Initialize_save_data()
    {
        StartCoroutine(Initialize_save_data_co());
    }

    public void Initialize_stage3_save_date()
    {
        StartCoroutine(Initialize_3stage_save_data_co());
    }

    /// <summary>
    /// Deletes the local save file, rebuilds the data and pushes it to the cloud. It then reapplies
    /// full-screen resolution and raises language and sound events. Last, it closes the panel and
    /// shows the completion panel.
    /// </summary>
    protected IEnumerator Initialize_save_data_co()
    {
        ES3.DeleteFile("SaveFile.es3");
        Infinity_mode_data_manager.Instance.Init_all_data();
        MMPersistentSingleton<Steam_complete_manager>.Instance.Cloud_save(null);

        Game_option_manager.Instance.SetResolution_fullScreen();
        Setting_event.Trigger(Setting_type.Language, null);
        Setting_event.Trigger(Setting_type.Sound, null);

        reset_ask_text.gameObject.SetActive(false);
        Close_reset_save_panel();
        StartCoroutine(Open_and_close_complete_panel());
        yield return null;
    }

    protected IEnumerator Initialize_3stage_save_data_co()
    {
        // Resets only the data handled by LormevanDataReset, then pushes the result to the cloud.
        Infinity_mode_data_manager.instance.LormevanDataReset();
        MMPersistentSingleton<Steam_complete_manager>.Instance.Cloud_save(null);

        Close_3Stage_reset_save_panel();
        StartCoroutine(Open_and_close_complete_panel());
        yield return null;
    }
    public void Show_credits()
    {
        credit_panel.SetActive(true);
    }

    public void Open_reset_save_panel()
    {
        // Hides the menu and both reset buttons while the panel is open, and selects the cancel
        // button so focus starts on the safe choice.
        reset_panel.SetActive(true);
        menu.SetActive(false);
        dataInitBtn.gameObject.SetActive(false);
        stage3DataInitBtn.gameObject.SetActive(false);
        reset_ask_text.gameObject.SetActive(true);
        reset_complete_text.gameObject.SetActive(false);
        cancle_button.Select();
    }
    public void Open3StageDataResetPanel()
    {
        stage3ResetPanel.SetActive(true);
        menu.SetActive(false);
        dataInitBtn.gameObject.SetActive(false);
        stage3DataInitBtn.gameObject.SetActive(false);
        stage3CancleButton.Select();
    }
    public void Close_reset()
    {
        start_btn.Select();
    }

    public void Close_reset_save_panel()
    {
        dataInitBtn.gameObject.SetActive(true);
        stage3DataInitBtn.SetActive(true);
        reset_panel.SetActive(false);
        menu.SetActive(true);
    }

    public void Close_3Stage_reset_save_panel()
    {
        dataInitBtn.gameObject.SetActive(true);
        stage3DataInitBtn.SetActive(true);
        stage3ResetPanel.SetActive(false);
        menu.SetActive(true);
    }
    /// <summary>
    /// Shows the completion panel for two seconds. If no panel is assigned, it does nothing.
    /// </summary>
    private IEnumerator Open_and_close_complete_panel()
    {
        if (complete_panel != null)
        {
            complete_panel.SetActive(true);
            yield return new WaitForSeconds(2f);
            complete_panel.SetActive(false);
        }
    }

    public void Open_save_init_ask_panel()
    {

    }
}
