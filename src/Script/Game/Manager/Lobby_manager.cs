/*
 * Runs the lobby scene. On Awake it resets DOTween, points the dialogue system at the lobby
 * database, loads lobby save data through Infinity_mode_data_manager and hooks the application
 * quit request so data can reach the Steam cloud first. Start restores time and pause state,
 * equips the saved weapon on the tagged player, and launches coroutines for the guide panel,
 * dialogue language, unlock notices and princess reveals. Game_start freezes the player, opens the
 * gate, records the session and hands off to a coroutine that saves progress and loads the chosen
 * map through a loading scene. The two ending coroutines share one sequence: hide the NPCs, play a
 * conversation, then fade out, restore the lobby and fade back in. Update holds debug keys that
 * only work on test devices.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using MoreMountains.Tools;
using DG.Tweening;
using UnityEngine.SceneManagement;
using PixelCrushers.DialogueSystem;
using TMPro;
using Steamworks;
using DarkTonic.MasterAudio;
using MoreMountains.Feedbacks;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.TopDownEngine;

/// <summary>
/// Static singleton reached through instance. Awake overwrites it, so the most recently woken lobby
/// owns it.
/// </summary>
public class Lobby_manager : MMMonoBehaviour
{
    [MMInspectorGroup("로비프로퍼티", true, 11)]
    protected GameObject player;
    public Combat_setting_manager combat_setting_manager;

    /// <summary>
    /// Assigned in Awake with no null or duplicate check.
    /// </summary>
    public static Lobby_manager instance;

    public GameObject guide_canvas;
    public DialogueDatabase lobby_dialogue;

    public GameObject game_start_trigger;

    public Animator gate_anim;
    public int dodo_setting_idx;
    public int before_dodo_setting_idx;
    public int adam_setting_idx;
    public int before_adam_setting_idx;

    public GameObject lobby_pause_splash;

    public TextMeshProUGUI notice_cheat_txt;

    public GameObject slime_princess;
    public GameObject spark_princess;
    public Animator spark_princess_home;

    public static bool is_first_game_on = true;

    /// <summary>
    /// Seconds of unscaled time before Close_guide_panel fades the guide canvas out. The default is
    /// 10.
    /// </summary>
    public float guide_close_time = 10f;

    //게임 완료 타이밍에 어플 닫는것 방지하기
    public bool is_cloud_saved_before_quit;

    /// <summary>
    /// Shown by Check_content_unlock when Avatar_condition_data holds newly unlocked avatar names.
    /// </summary>
    public GameObject avatar_unlock_panel;
    public GameObject lormevan_unlock_need_clear_warning_panel;
    public GameObject lormevan_pls_waiting_panel;
    public GameObject lormevan_unlock_celebrate_panel;
    public GameObject openSoulCodePanel;

    /// <summary>
    /// Objects that are swapped during the fake and real ending sequences. Both sequences use
    /// fakeEndingCut and fakeEndingBackground, and both restore normalBackground afterwards.
    /// </summary>
    [MMInspectorGroup("페이크 엔딩 컷신", true, 12)]
    public GameObject fakeEndingCut;
    public GameObject npcs;
    public GameObject[] roleMarks;

    public SpriteRenderer mapBackgroundRenderer;

    public Sprite normalBackground;
    public Sprite fakeEndingBackground;
    public Sprite realEndingBackground;
    public GameObject realEndingAddedObjects;

    /// <summary>
    /// Set by the ending coroutines so that Close_guide_panel hides the guide at once instead of
    /// waiting out guide_close_time. It is cleared again when it is consumed.
    /// </summary>
    protected bool isSkipGuide;


    /// <summary>
    /// The DOTween reset comes first so tweens left over from the previous scene cannot act on
    /// destroyed objects. The capacity is raised before any lobby tween is created.
    /// </summary>
    private void Awake()
    {
        DOTween.KillAll();
        DOTween.Clear();
        DOTween.ClearCachedTweens();
        DOTween.SetTweensCapacity(100000, 100000);

        instance = this;
        
        // The dialogue system may not exist yet in this scene. In that case the database swap is
        // skipped, and language is synced later by Diaolgue_system_set_language_co.
        if(DialogueManager.instance !=null)
        {
            DialogueManager.instance.databaseManager.defaultDatabase = lobby_dialogue;
            DialogueManager.instance.databaseManager.Reset(DatabaseResetOptions.KeepAllLoaded);
        }

        // Data is checked before it is loaded, and both steps must finish before Start calls
        // Game_setting and Equip_weapon, which read the loaded values.
        Infinity_mode_data_manager.Instance.Check_all_data(false);

        Infinity_mode_data_manager.Instance.All_load_lobby_data();

        // wantsToQuit is a static Application event that outlives this scene. Removing the handler
        // before adding it keeps one subscription even if Awake runs again, and OnDisable removes
        // it when the lobby goes away.
        Application.wantsToQuit -= Cloud_save_before_exit;
        Application.wantsToQuit += Cloud_save_before_exit;

        // Any saved state other than Unassigned for the real-ending quest switches the lobby to
        // its post-ending look for the whole visit.
        if(ES3.Load<QuestState>("Ending_real") != QuestState.Unassigned)
        {
            mapBackgroundRenderer.sprite = realEndingBackground;
            realEndingAddedObjects.SetActive(true);
        }
    }
    
    /// <summary>
    /// Handler for Application.wantsToQuit. Returning false cancels the quit. When online on the
    /// first call, it starts the close-game cloud save and cancels the quit. The save callback sets
    /// the flag and calls Application.Quit again, which re-enters here and now returns true. The
    /// callback quits regardless of the complete or hasError values it receives.
    /// </summary>
    public bool Cloud_save_before_exit()
    {
        Infinity_mode_data_manager.Instance.All_Save_lobby_data(); // 얘기나누는 중 종료시 대비 추가로 세이브 해놓기 밖에 옮겨놓음
        // The lobby save above runs on both passes, so data is written locally once more right
        // before the app actually closes.
        if(!is_cloud_saved_before_quit)
        {
            if(!MMPersistentSingleton<Steam_complete_manager>.Instance.Is_steam_logined()) //스팀 로그인 여부 별 처리 : 온라인에서만 서버 세이브하기
            {
                return true;
            }

            MMPersistentSingleton<Steam_complete_manager>.Instance.Close_game_save((complete,hasError)=>
            {
                is_cloud_saved_before_quit = true;

                Application.Quit();
            });
            return false;
        }
        return true;
    }
    /// <summary>
    /// Game_setting applies the settings loaded in Awake. The two checks below undo a pause or a
    /// zero timeScale carried over from a previous scene.
    /// </summary>
    private void Start()
    {
        Infinity_mode_data_manager.Instance.Game_setting();

        if(MMPersistentSingleton<GameManager>.Instance.Paused)
        {
            MMPersistentSingleton<GameManager>.Instance.UnPause();
        }

        // This only runs when the GameManager is not paused. A timeScale of 0 left behind by
        // another scene is then reset to normal speed.
        if(Time.timeScale <= 0f && !MMPersistentSingleton<GameManager>.Instance.Paused)
        {
            Time.timeScale = 1f;
        }

        MMPersistentSingleton<Story_event_manager>.Instance.Refresh_conversation_event_data();
        MasterAudio.StartPlaylist("Lobby_playlist");
        // Equip_weapon reads the player field, so the tag lookup must come before it.
        player = GameObject.FindGameObjectWithTag("Player");
        Equip_weapon();
        StartCoroutine(Close_guide_panel());

        // The princess reveal is skipped unless both princess objects are assigned, because
        // Check_princess_open uses both of them.
        if(slime_princess != null && spark_princess !=null)
        {
            Check_princess_open();
        }

        StartCoroutine(Diaolgue_system_set_language_co());

        StartCoroutine(Check_content_unlock());

        MMPersistentSingleton<AchievementManager>.Instance.CheckHiddenForBeta();
    }
    private void OnDisable()
    {
        Application.wantsToQuit -= Cloud_save_before_exit;
    }

    /// <summary>
    /// Waits one frame at a time until the dialogue manager exists, then applies the saved language
    /// code to it.
    /// </summary>
    IEnumerator Diaolgue_system_set_language_co()
    {
        while(PixelCrushers.DialogueSystem.DialogueManager.instance == null)
        {
            yield return null;
        }
        string lang_code = Infinity_mode_data_manager.Instance.Return_language_code(Settings_static_data.lang);
        PixelCrushers.DialogueSystem.DialogueManager.instance.SetLanguage(lang_code); //대화 씬에서 넘어왔을때는 대화 시스템과 동기화 해주기
    }

    /// <summary>
    /// The delays are in scaled time: the avatar notice appears at 0.5 s and the Lormevan check
    /// follows at 2 s. The celebration panel is shown at 1.08x punch scale for 3 s. Saving the flag
    /// afterwards means it appears only once per save.
    /// </summary>
    IEnumerator Check_content_unlock()
    {
        yield return new WaitForSeconds(0.5f);
        // Nothing is shown when the list is null or empty. Game_start_coroutine clears the list
        // when leaving for a map.
        if(Avatar_condition_data.unlocked_avatar_list != null)
        {
            if(Avatar_condition_data.unlocked_avatar_list.Count > 0)
            {
                avatar_unlock_panel.GetComponent<Avatar_unlock_panel>().unlock_avatar_names = Avatar_condition_data.unlocked_avatar_list;
                avatar_unlock_panel.SetActive(true);
            }
        }
        yield return new WaitForSeconds(1.5f);
        if(combat_setting_manager.is_open_lormevan && combat_setting_manager.is_cbt)
        {
            if(!ES3.Load<bool>("Lormevan_open_celebrate"))
            {
                StartCoroutine(UI_pop_up_act(lormevan_unlock_celebrate_panel, Vector3.one,1.08f,0.12f,3f));
                ES3.Save<bool>("Lormevan_open_celebrate",true);
            }
        }
    }

    /// <summary>
    /// For each princess, a quest state other than Unassigned makes her appear. The first time, the
    /// open key is missing: it is saved and the entrance animation plays. On later visits only the
    /// already-opened state is shown. The result of the third load is not used.
    /// </summary>
    protected void Check_princess_open()
    {
        QuestState parasol_quest_state = ES3.Load<QuestState>("Get_secret_parasol");
        QuestState spark_quest_state = ES3.Load<QuestState>("Get_secret_spark");
        ES3.Load<QuestState>("Get_secret_lormevan");

        if(parasol_quest_state != QuestState.Unassigned)
        {
            if (!ES3.KeyExists("Parasol_princess_open"))
            {
                ES3.Save("Parasol_princess_open", true);
                slime_princess.SetActive(true);
                slime_princess.GetComponent<Animator>().SetTrigger("Appear");
            }
            else
                slime_princess.SetActive(true);
        }
        
        if(spark_quest_state != QuestState.Unassigned)
        {
            if(!ES3.KeyExists("Spark_princess_open"))
            {
                ES3.Save("Spark_princess_open", true);
                spark_princess_home.SetTrigger("Open");
                spark_princess.SetActive(true);
            }
            else
            {
                spark_princess_home.SetTrigger("Already_opened");
                spark_princess.SetActive(true);
            }
        }
    }
 
   /// <summary>
   /// Setup runs before ChangeWeapon so the weapon handler is initialised even when the saved name
   /// matches no case. The cases map names to combat_setting_manager.weapons indices 0 to 4, so
   /// that array must keep this order. An unknown or empty name leaves the default weapon.
   /// </summary>
   protected void Equip_weapon()
   {
       string current_weapon = ES3.Load<string>("Equip_weapon");

       CharacterHandleWeapon character_weapon_component = player.GetComponent<CharacterHandleWeapon>();
       character_weapon_component.Setup();  //스토리와 관계없이 웨폰이 겁나게 뻑나서 로비 매니저로 일단 옮겨놓음

       switch (current_weapon)
       {
           case "Gauntlet":
               character_weapon_component.ChangeWeapon(combat_setting_manager.weapons[0],"Gauntlet");
               break;
           case "Dual Sword":
               character_weapon_component.ChangeWeapon(combat_setting_manager.weapons[1],"Dual Sword");
               break;
           case "Rocket":
               character_weapon_component.ChangeWeapon(combat_setting_manager.weapons[2],"Rocket");
               break;
           case "Laser":
               character_weapon_component.ChangeWeapon(combat_setting_manager.weapons[3],"Laser");
               break;
           case "Hammer":
               character_weapon_component.ChangeWeapon(combat_setting_manager.weapons[4],"Hammer");
               break;
       }
   }

   /// <summary>
   /// Scales target up to origin_scale * power and snaps it back to origin_scale when the tween
   /// completes, giving a short punch. For example, Vector3.one with power 1.08 grows to 1.08 on
   /// each axis over act_duration. The panel then stays active until pop_up_duration of unscaled
   /// time has passed, and is then hidden.
   /// </summary>
   public IEnumerator UI_pop_up_act(GameObject target, Vector3 origin_scale, float power, float act_duration = 0.15f, float pop_up_duration = 1.5f)
   {
        Vector3 target_scale = origin_scale * power;

        target.SetActive(true);
        // SetUpdate(true) runs the tween on unscaled time, so the punch still plays while the game
        // is paused.
        target.gameObject.transform.DOScale(target_scale, act_duration).SetUpdate(true)
        .OnComplete(()=> 
        { 
            target.gameObject.transform.localScale = origin_scale;
        });

        float timer = 0;
        while(timer <= pop_up_duration)
        {
            // Dismiss presses are ignored for the first 0.5 s. After that, Shoot or Interact
            // closes the panel early.
            if(timer > 0.5f)
            {
                if(Input.GetButtonDown("Player1_Shoot") || Input.GetButtonDown("Player1_Interact"))
                {
                    break;
                }
            }
            
            timer += Time.unscaledDeltaTime;
            yield return null;
        }
        target.SetActive(false);
   }



   /// <summary>
   /// When Lormevan is selected but not open, a notice is shown and nothing starts. is_cbt picks
   /// which notice. A notice that is already active is not reopened and plays no sound. Every path
   /// in this block returns.
   /// </summary>
   public void Game_start()
   {
        string selected_map = Infinity_mode_data_manager.Instance.selected_map;
        if(selected_map == "Lormevan" && !combat_setting_manager.is_open_lormevan)
        {
            if(!lormevan_unlock_need_clear_warning_panel.activeInHierarchy && combat_setting_manager.is_cbt)
            {
                lormevan_unlock_need_clear_warning_panel.SetActive(true);
                MasterAudio.PlaySoundAndForget("Button_fail"); //클릭불가 소리넣기
                return;
            }
            else if(!lormevan_pls_waiting_panel.activeInHierarchy && !combat_setting_manager.is_cbt)
            {
                lormevan_pls_waiting_panel.SetActive(true);
                MasterAudio.PlaySoundAndForget("Button_fail"); //클릭불가 소리넣기
                return;
            }
            return;
        }

        // The stored session count is incremented before the run starts. For example, a stored 4
        // becomes 5, and that 5 is both saved and sent to analytics.
        int current_session = ES3.Load<int>("Player_total_session_count");
        current_session += 1;
        ES3.Save<int>("Player_total_session_count", current_session);

        StartCoroutine(Pause_character_co());

        if(MMPersistentSingleton<Analytics_manager>.Instance != null)
        {
            string curr_weapon = ES3.Load<string>("Equip_weapon");
            MMPersistentSingleton<Analytics_manager>.Instance.Record_custom_event("Session_start_info",new Dictionary<string, object>
            {
                {"Player_total_session_count", current_session},
                {"User_pick_level", selected_map},
                {"User_pick_weapon", curr_weapon}
            }, false);
        }

        // Disabling the trigger prevents a second start while the gate animation and scene load
        // are in progress.
        game_start_trigger.SetActive(false);

        MasterAudio.PlaySoundAndForget("GateOpen");
        Gate_open();

        StartCoroutine(Game_start_coroutine(selected_map));
    }

    /// <summary>
    /// Freezes the player, disables the custom main weapon, and releases run, shoot and secondary
    /// shoot so no held button carries into the transition.
    /// </summary>
    IEnumerator Pause_character_co()
    {
        Character player_char = GameObject.FindGameObjectWithTag("Player").GetComponent<Character>();
        player_char.Freeze();
        (player_char as TopDown_custom_myCharacter).myCurrentCustomMainWeapon.enabled = false;
        InputManager.Instance.RunButtonUp();
        InputManager.Instance.ShootButtonUp();
        InputManager.Instance.SecondaryShootButtonUp();

        yield return null;
    }

   /// <summary>
   /// The map panel closes first. After one frame, topdown input and input detection are turned off
   /// and the player animator and weapon pose are reset. The 2.5 s wait gives the gate time to play
   /// before the 0.3 s fade and the scene load.
   /// </summary>
   protected IEnumerator Game_start_coroutine(string selected_map)
   {
        Combat_setting_manager.instance.Close_map_select_panel();

        yield return null;
        PixelCrushers.DialogueSystem.DialogueManager.instance.GetComponent<Pause_during_conversation_custom>().Set_topdown_Input(false);
        MMSingleton<InputManager>.Instance.ShootButtonUp();
        MMSingleton<InputManager>.Instance.InputDetectionActive = false;

        player.GetComponentInChildren<Animator>().speed = 1f;
        Dorsatra.Roguelike.TopDown_Custom.TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon.transform.localRotation = Quaternion.identity;

        yield return new WaitForSeconds(2.5f);

        MMFadeInEvent.Trigger(0.3f, new MMTweenType(MMTween.MMTweenCurve.LinearTween));

        yield return new WaitForSeconds(0.3f);

        ES3.Save<string>("Selected_map", selected_map);
        // On the first visit to a map, the last-opened key does not exist yet and is seeded with
        // 1. Later visits copy the opened level. For example, a map whose opened level is 7 gets a
        // last-opened level of 7.
        int currnet_map_level = ES3.Load<int>(selected_map + "_opened_security_level");
        if(!ES3.KeyExists(selected_map + "_last_opened_security_level"))
        {
            ES3.Save<int>(selected_map + "_last_opened_security_level",1);
        }
        else
        {
            ES3.Save<int>(selected_map + "_last_opened_security_level",currnet_map_level);
        }

        // Lobby data is saved right before the scene change, so progress made in the lobby
        // survives the load.
        Infinity_mode_data_manager.Instance.All_Save_lobby_data();

        // Starts loading the addressable label for the chosen map. A map name not listed here
        // loads nothing extra.
        switch(selected_map)
        {
            case "Parasol":
                AddressableDataManager.Instance.LoadObjects(AddressableDataManager.Instance.ParasolLoadLabel);
                break;
            case "Spark":
                AddressableDataManager.Instance.LoadObjects(AddressableDataManager.Instance.SparkLoadLabel);
                break;
            case "Lormevan":
                AddressableDataManager.Instance.LoadObjects(AddressableDataManager.Instance.LormevanLoadLabel);
                break;
        }
        
        // Loading goes through the scene named Loading_scene. The avatar-unlock list is cleared
        // afterwards so the notice is not repeated on the next lobby visit.
        MMSceneLoadingManager.LoadScene(selected_map, "Loading_scene");

        if(Avatar_condition_data.unlocked_avatar_list.Count > 0)
        {
            Avatar_condition_data.unlocked_avatar_list.Clear();
        }        
   }

   /// <summary>
   /// Time is counted with unscaled delta, so pausing does not hold the guide open. The skip flag
   /// is checked each frame after the yield. When set, it hides the guide instantly and clears the
   /// flag. Otherwise the guide fades over 0.5 s once guide_close_time is reached.
   /// </summary>
   protected IEnumerator Close_guide_panel()
   {
        float timer = 0;

        while(timer < guide_close_time)
        {
            yield return null;
            timer += Time.unscaledDeltaTime;

            if(isSkipGuide)
            {
                isSkipGuide = false;
                guide_canvas.GetComponent<CanvasGroup>().alpha = 0;
                yield break;
            }
        }

        guide_canvas.GetComponent<CanvasGroup>().DOFade(0,0.5f).SetUpdate(true);
   }

    /// <summary>
    /// When online, the backup write and cloud save happen first, and the lobby save and quit run
    /// in the cloud save callback. When offline, saving and quitting happen in sequence. In both
    /// cases Application.Quit still goes through Cloud_save_before_exit.
    /// </summary>
    public void Quit_game()
    {
        if(MMPersistentSingleton<Steam_complete_manager>.Instance.Is_steam_logined()) //스팀 로그인 여부 별 처리 : 온라인에서만 서버 세이브하기
        {
            ES3.SaveRaw(ES3.LoadRawString("Back_up.es3"),"Back_up.es3");

            MMPersistentSingleton<Steam_complete_manager>.Instance.Cloud_save((complete,hasError)=>
            {
                Infinity_mode_data_manager.Instance.All_Save_lobby_data();
                Application.Quit();
            });
        }
        else
        {
            Infinity_mode_data_manager.Instance.All_Save_lobby_data();
            ES3.SaveRaw(ES3.LoadRawString("Back_up.es3"),"Back_up.es3");
            Application.Quit();
        }
    }

    /// <summary>
    /// A missing gate animator is tolerated, and no animation plays in that case.
    /// </summary>
    public void Gate_open()
    {
        if(gate_anim != null)
        {
            gate_anim.SetTrigger("Gate_open");
        }

    }
    private void Update()
    {
        // The debug keys only respond when this machine's device name is in test_device_id. Each
        // key kills the running fade on the notice text, shows its message in opaque white, and
        // fades it to transparent over 2 s of unscaled time.
        if(Infinity_mode_data_manager.Instance.test_device_id.Contains(SystemInfo.deviceName)) //테스트 디바이스 이름 비교
        {
           if(Input.GetKeyDown(KeyCode.F1))
           {
                notice_cheat_txt.DOKill();
                notice_cheat_txt.color = Color.white;
                notice_cheat_txt.text = "코인 +50000";
                notice_cheat_txt.DOColor(new Color(1,1,1,0),2f).SetUpdate(true);

                Infinity_mode_data_manager.Instance.Set_current_coin(Infinity_mode_data_manager.Instance.current_coin + 50000);
           }
           else if(Input.GetKeyDown(KeyCode.F2))
           {
                notice_cheat_txt.DOKill();
                notice_cheat_txt.color = Color.white;
                notice_cheat_txt.text = "데이터 초기화";
                notice_cheat_txt.DOColor(new Color(1,1,1,0),2f).SetUpdate(true);

                // F2 resets all data, then immediately refreshes the coin text, reloads lobby
                // data, and re-applies weapon, avatar and character. The quest reset inside
                // Initialize_save_data waits for the cloud save callback.
                Initialize_save_data();

                FindObjectOfType<Coin_text>().Set_coin_text(Infinity_mode_data_manager.Instance.current_coin);

                Infinity_mode_data_manager.Instance.All_load_lobby_data();

                combat_setting_manager.ChangeWeapon();
                Upgrade_soulcode_manager.instance.Change_avatar(ES3.Load<string>("Selected_avatar"));
                TopDown_custom_myCharacter.instance.Set_character();
           }
           else if(Input.GetKeyDown(KeyCode.F3))
           {
                notice_cheat_txt.DOKill();
                notice_cheat_txt.color = Color.white;
                notice_cheat_txt.text = "파라솔 보안레벨 최대치";
                // 15 is the same ceiling that the +1 keys clamp to. The security UI is refreshed
                // only when the map select panel is open.
                Infinity_mode_data_manager.Instance.parasol_opened_level = 15;
                ES3.Save("Parasol_opened_security_level",15);
                if(combat_setting_manager.map_select_panel.activeSelf)
                {
                    Security_ui_manager.instance.Apply_security();
                }
                notice_cheat_txt.DOColor(new Color(1,1,1,0),2f).SetUpdate(true);
           }
            else if(Input.GetKeyDown(KeyCode.F4))
            {
                notice_cheat_txt.DOKill();
                notice_cheat_txt.color = Color.white;
                notice_cheat_txt.text = "스파크 보안레벨 최대치";
                Infinity_mode_data_manager.Instance.spark_opened_level = 15;
                ES3.Save("Spark_opened_security_level",15);
                if(combat_setting_manager.map_select_panel.activeSelf)
                {
                    Security_ui_manager.instance.Apply_security();
                }
                notice_cheat_txt.DOColor(new Color(1,1,1,0),2f).SetUpdate(true);
            }
            else if(Input.GetKeyDown(KeyCode.F5))
            {
                notice_cheat_txt.DOKill();
                notice_cheat_txt.color = Color.white;
                notice_cheat_txt.text = "소울코드 잠금해제";

                Condition_data_test_manager.instance.Set_quest_state("Open_soul_code",PixelCrushers.DialogueSystem.QuestState.Active);

                notice_cheat_txt.DOColor(new Color(1,1,1,0),2f).SetUpdate(true);
            }
            else if(Input.GetKeyDown(KeyCode.F6))
            {
                notice_cheat_txt.DOKill();
                notice_cheat_txt.color = Color.white;
                notice_cheat_txt.text = "파라솔 레벨 6까지만 해금";
                // F6 and F7 set both the opened level and the current security level to 6.
                Infinity_mode_data_manager.Instance.parasol_opened_level = 6;
                ES3.Save("Parasol_opened_security_level",6);
                ES3.Save("Parasol_security_level",6);
                if(combat_setting_manager.map_select_panel.activeSelf)
                {
                    Security_ui_manager.instance.Apply_security();
                }
                notice_cheat_txt.DOColor(new Color(1,1,1,0),2f).SetUpdate(true);
            }
             else if(Input.GetKeyDown(KeyCode.F7))
            {
                notice_cheat_txt.DOKill();
                notice_cheat_txt.color = Color.white;
                notice_cheat_txt.text = "스파크 레벨 6까지만 해금";
                Infinity_mode_data_manager.Instance.spark_opened_level = 6;
                ES3.Save("Spark_opened_security_level",6);
                ES3.Save("Spark_security_level",6);
                if(combat_setting_manager.map_select_panel.activeSelf)
                {
                    Security_ui_manager.instance.Apply_security();
                }
                notice_cheat_txt.DOColor(new Color(1,1,1,0),2f).SetUpdate(true);
            }
            else if(Input.GetKeyDown(KeyCode.F8))
            {
                notice_cheat_txt.DOKill();
                notice_cheat_txt.color = Color.white;
                notice_cheat_txt.text = "파라솔 레벨 +1";
                // The level is incremented and clamped at 15. For example, 15 becomes 16 and is
                // clamped back to 15, then both the opened and current security keys are saved.
                Infinity_mode_data_manager.Instance.parasol_opened_level += 1;
                if(Infinity_mode_data_manager.Instance.parasol_opened_level > 15)
                {
                    Infinity_mode_data_manager.Instance.parasol_opened_level = 15;
                }
                ES3.Save("Parasol_opened_security_level",Infinity_mode_data_manager.Instance.parasol_opened_level);
                ES3.Save("Parasol_security_level",Infinity_mode_data_manager.Instance.parasol_opened_level);
                
                if(combat_setting_manager.map_select_panel.activeSelf)
                {
                    Security_ui_manager.instance.Apply_security();
                }
                notice_cheat_txt.DOColor(new Color(1,1,1,0),2f).SetUpdate(true);
            }
             else if(Input.GetKeyDown(KeyCode.F9))
            {
                notice_cheat_txt.DOKill();
                notice_cheat_txt.color = Color.white;
                notice_cheat_txt.text = "스파크 레벨 +1";
                Infinity_mode_data_manager.Instance.spark_opened_level += 1;
                if(Infinity_mode_data_manager.Instance.spark_opened_level > 15)
                {
                    Infinity_mode_data_manager.Instance.spark_opened_level = 15;
                }
                ES3.Save("Spark_opened_security_level",Infinity_mode_data_manager.Instance.spark_opened_level);
                ES3.Save("Spark_security_level",Infinity_mode_data_manager.Instance.spark_opened_level);

                if(combat_setting_manager.map_select_panel.activeSelf)
                {
                    Security_ui_manager.instance.Apply_security();
                }
                notice_cheat_txt.DOColor(new Color(1,1,1,0),2f).SetUpdate(true);
            }
            else if(Input.GetKeyDown(KeyCode.F11))
            {
                notice_cheat_txt.DOKill();
                notice_cheat_txt.color = Color.white;
                notice_cheat_txt.text = "아바타 전부 해금";
                // Each avatar button's object name serves as its unlock key. It is saved as
                // unlocked and not locked, then Avatar_data_load refreshes the buttons from those
                // keys.
                for(int i = 0; i < Upgrade_soulcode_manager.instance.avatar_buttons.Length; i++)
                {
                    ES3.Save(Upgrade_soulcode_manager.instance.avatar_buttons[i].name, true);
                    ES3.Save(Upgrade_soulcode_manager.instance.avatar_buttons[i].name + "_locked", false);
                }

                Upgrade_soulcode_manager.instance.Avatar_data_load();
                notice_cheat_txt.DOColor(new Color(1,1,1,0),2f).SetUpdate(true);
            }
            else if(Input.GetKeyDown(KeyCode.RightShift))
            {
                // While Lormevan is closed, the first press opens it by filling map slot 2 with an
                // unlocked entry and enabling its button. Later presses raise its level by one,
                // clamped at 15, and show the new value.
                if(!combat_setting_manager.is_open_lormevan)
                {
                    notice_cheat_txt.DOKill();
                    notice_cheat_txt.color = Color.white;
                    notice_cheat_txt.text = "올라프 해금";
                    ES3.Save("Lormevan_open",true);
                    combat_setting_manager.lormevan_lock_image.SetActive(false);
                    combat_setting_manager.is_open_lormevan = true;
                    Content_lock temp_lock = new Content_lock();
                    temp_lock.content_name = "Lormevan";
                    temp_lock.is_content_lock = false;
                    combat_setting_manager.map_locks[2] = temp_lock;
                    combat_setting_manager.map_buttons[2].interactable = true;
                    notice_cheat_txt.DOColor(new Color(1,1,1,0),2f).SetUpdate(true);
                }
                else
                {
                    Infinity_mode_data_manager.Instance.lormevan_opened_level++;
                    if(Infinity_mode_data_manager.Instance.lormevan_opened_level > 15)
                    {
                        Infinity_mode_data_manager.Instance.lormevan_opened_level = 15;
                    }
                    ES3.Save("Lormevan_opened_security_level",Infinity_mode_data_manager.Instance.lormevan_opened_level);
                    ES3.Save("Lormevan_security_level",Infinity_mode_data_manager.Instance.lormevan_opened_level);
                    
                    if(combat_setting_manager.map_select_panel.activeSelf)
                    {
                        Security_ui_manager.instance.Apply_security();
                    }
                    notice_cheat_txt.DOKill();
                    notice_cheat_txt.color = Color.white;
                    notice_cheat_txt.text = $"올라프 level : {Infinity_mode_data_manager.Instance.lormevan_opened_level}";
                    notice_cheat_txt.DOColor(new Color(1,1,1,0),2f).SetUpdate(true);
                }
            }
        }

        // Close_panel only unpauses while the lobby pause splash is active and the game is paused.
        // A splash whose canvas was faded to 0 is made visible again.
        if(lobby_pause_splash.activeSelf && MMPersistentSingleton<GameManager>.Instance.Paused && Input.GetButtonDown("Close_panel"))
        {
            MMPersistentSingleton<GameManager>.Instance.UnPause();
            CanvasGroup target = lobby_pause_splash.GetComponent<CanvasGroup>();

            if(target.alpha == 0)
            {
                target.alpha = 1;
            }
        }
    }
    
    /// <summary>
    /// Game data is initialised first and then cloud-saved. Clearing quests to Unassigned, removing
    /// quest marks, reloading save data and re-firing the language and sound settings all happen
    /// inside the Cloud_save callback.
    /// </summary>
    public void Initialize_save_data()
    {
        Infinity_mode_data_manager.Instance.Init_all_data();
        MMPersistentSingleton<Steam_complete_manager>.Instance.Cloud_save((data,hasError)=>
        {
            foreach(string quest in QuestLog.GetAllQuests())
            {
                QuestLog.SetQuestState(quest, QuestState.Unassigned);
            }
            MMPersistentSingleton<Story_event_manager>.Instance.Set_quest_mark(false);
            Infinity_mode_data_manager.Instance.Load_save_datas();
            Setting_event.Trigger(Setting_type.Language, null);
            Setting_event.Trigger(Setting_type.Sound, null);
        });
    }

    /// <summary>
    /// Random.Range with int arguments excludes the maximum. For example, max 4 sets randomValue to
    /// 1, 2 or 3.
    /// </summary>
    public void Dialogue_lua_random_value_set(int max)
    {
        DialogueLua.SetVariable("randomValue", Random.Range(1, max));
    }

    public void FakeEndingOn()
    {
        StartCoroutine(FakeEndingOnCo());
    }

    /// <summary>
    /// isSkipGuide makes Close_guide_panel drop the guide on its next frame. Quest and role marks
    /// are turned off one frame after the cutscene object is enabled. The listed story quests are
    /// forced to Success, writing only those that are not already Success, before the GM
    /// conversation starts.
    /// </summary>
    IEnumerator FakeEndingOnCo()
    {
        isSkipGuide = true;
        mapBackgroundRenderer.sprite = fakeEndingBackground;
        MMSingleton<InputManager>.Instance.InputDetectionActive = false;
        npcs.SetActive(false);
        fakeEndingCut.SetActive(true);

        yield return null;

        MMPersistentSingleton<Story_event_manager>.Instance.SetOffQuestMarks();
        for(int i = 0; i < roleMarks.Length; i++) roleMarks[i].SetActive(false);

        yield return new WaitForSeconds(2f);

        if(ES3.Load<QuestState>("First_try_dodo_event") != QuestState.Success) ES3.Save<QuestState>("First_try_dodo_event", QuestState.Success);
        if(ES3.Load<QuestState>("First_try_adam_event") != QuestState.Success) ES3.Save<QuestState>("First_try_adam_event", QuestState.Success);
        if(ES3.Load<QuestState>("First_meet_gm_event") != QuestState.Success) ES3.Save<QuestState>("First_meet_gm_event", QuestState.Success);
        if(ES3.Load<QuestState>("First_meet_miyaong_event") != QuestState.Success) ES3.Save<QuestState>("First_meet_miyaong_event", QuestState.Success);
        if(ES3.Load<QuestState>("Get_secret_parasol") != QuestState.Success) ES3.Save<QuestState>("Get_secret_parasol", QuestState.Success);
        if(ES3.Load<QuestState>("Get_secret_spark") != QuestState.Success) ES3.Save<QuestState>("Get_secret_spark", QuestState.Success);
        if(ES3.Load<QuestState>("Get_secret_lormevan") != QuestState.Success) ES3.Save<QuestState>("Get_secret_lormevan", QuestState.Success);
        if(ES3.Load<QuestState>("First_clear_any_map") != QuestState.Success) ES3.Save<QuestState>("First_clear_any_map", QuestState.Success);
        if(ES3.Load<QuestState>("Talk_adam_at_first_map_clear") != QuestState.Success) ES3.Save<QuestState>("Talk_adam_at_first_map_clear", QuestState.Success);
        if(ES3.Load<QuestState>("Talk_adam_at_first_secret_get") != QuestState.Success) ES3.Save<QuestState>("Talk_adam_at_first_secret_get", QuestState.Success);
        if(ES3.Load<QuestState>("Two_map_clear") != QuestState.Success) ES3.Save<QuestState>("Two_map_clear", QuestState.Success);

        DialogueManager.instance.StartConversation("GM_conversation");
        // The frame wait lets the conversation register as active before the loop polls
        // IsConversationActive.
        yield return null;
        while (DialogueManager.instance.IsConversationActive) //대화 종료까지 대기
        {
            yield return null;
        }
        yield return null;
        // Input detection is turned off again after the conversation so it stays off until
        // FakeEndingOffCo re-enables it at the end of its fades.
        MMSingleton<InputManager>.Instance.InputDetectionActive = false;

        yield return new WaitForSeconds(1f);

        FakeEndingOff();
    }

    public void FakeEndingOff()
    {
        StartCoroutine(FakeEndingOffCo());
    }

    /// <summary>
    /// The screen fades in for 1 s, and NPCs, role marks and the normal background are restored
    /// while it is covered. Quest data and marks are then refreshed. After a 1 s fade out, input is
    /// re-enabled and the FakeEnding achievement fires.
    /// </summary>
    IEnumerator FakeEndingOffCo()
    {
        MMFadeInEvent.Trigger(1f, new MMTweenType(MMTween.MMTweenCurve.LinearTween));
        yield return new WaitForSeconds(1f);

        npcs.SetActive(true);
        for(int i = 0; i < roleMarks.Length; i++) roleMarks[i].SetActive(true);

        fakeEndingCut.SetActive(false);
        mapBackgroundRenderer.sprite = normalBackground;
        MMPersistentSingleton<Story_event_manager>.Instance.Refresh_conversation_event_data();
        MMPersistentSingleton<Story_event_manager>.Instance.Set_quest_mark(false);
        yield return new WaitForSeconds(1f);

        MMFadeOutEvent.Trigger(1f, new MMTweenType(MMTween.MMTweenCurve.LinearTween));
        yield return new WaitForSeconds(1f);

        MMSingleton<InputManager>.Instance.InputDetectionActive = true;
        MMPersistentSingleton<Steam_complete_manager>.Instance.TriggerAchievements("FakeEnding");
    }

    public void RealEndingOn()
    {
        StartCoroutine(RealEndingOnCo());
    }

    /// <summary>
    /// Follows the same sequence as FakeEndingOnCo, but marks the nine Lormevan episode quests as
    /// Success and plays DodoConversation.
    /// </summary>
    IEnumerator RealEndingOnCo()
    {
        isSkipGuide = true;
        mapBackgroundRenderer.sprite = fakeEndingBackground;
        MMSingleton<InputManager>.Instance.InputDetectionActive = false;
        npcs.SetActive(false);
        fakeEndingCut.SetActive(true);

        yield return null;

        MMPersistentSingleton<Story_event_manager>.Instance.SetOffQuestMarks();
        for(int i = 0; i < roleMarks.Length; i++) roleMarks[i].SetActive(false);

        yield return new WaitForSeconds(2f);

        if(ES3.Load<QuestState>("Lormevan_episode_01") != QuestState.Success) ES3.Save<QuestState>("Lormevan_episode_01", QuestState.Success);
        if(ES3.Load<QuestState>("Lormevan_episode_02") != QuestState.Success) ES3.Save<QuestState>("Lormevan_episode_02", QuestState.Success);
        if(ES3.Load<QuestState>("Lormevan_episode_03") != QuestState.Success) ES3.Save<QuestState>("Lormevan_episode_03", QuestState.Success);
        if(ES3.Load<QuestState>("Lormevan_episode_04") != QuestState.Success) ES3.Save<QuestState>("Lormevan_episode_04", QuestState.Success);
        if(ES3.Load<QuestState>("Lormevan_episode_05") != QuestState.Success) ES3.Save<QuestState>("Lormevan_episode_05", QuestState.Success);
        if(ES3.Load<QuestState>("Lormevan_episode_06") != QuestState.Success) ES3.Save<QuestState>("Lormevan_episode_06", QuestState.Success);
        if(ES3.Load<QuestState>("Lormevan_episode_07") != QuestState.Success) ES3.Save<QuestState>("Lormevan_episode_07", QuestState.Success);
        if(ES3.Load<QuestState>("Lormevan_episode_08") != QuestState.Success) ES3.Save<QuestState>("Lormevan_episode_08", QuestState.Success);
        if(ES3.Load<QuestState>("Lormevan_episode_09") != QuestState.Success) ES3.Save<QuestState>("Lormevan_episode_09", QuestState.Success);

        DialogueManager.instance.StartConversation("DodoConversation");
        yield return null;
        while (DialogueManager.instance.IsConversationActive) //대화 종료까지 대기
        {
            yield return null;
        }
        yield return null;
        MMSingleton<InputManager>.Instance.InputDetectionActive = false;

        yield return new WaitForSeconds(1f);

        RealEndingOff();
    }

    public void RealEndingOff()
    {
        StartCoroutine(RealEndingOffCo());
    }

    /// <summary>
    /// Restores the lobby exactly as FakeEndingOffCo does, including the normal background, and
    /// fires the RealEnding achievement.
    /// </summary>
    IEnumerator RealEndingOffCo()
    {
        MMFadeInEvent.Trigger(1f, new MMTweenType(MMTween.MMTweenCurve.LinearTween));
        yield return new WaitForSeconds(1f);

        npcs.SetActive(true);
        for(int i = 0; i < roleMarks.Length; i++) roleMarks[i].SetActive(true);

        fakeEndingCut.SetActive(false);
        mapBackgroundRenderer.sprite = normalBackground;
        MMPersistentSingleton<Story_event_manager>.Instance.Refresh_conversation_event_data();
        MMPersistentSingleton<Story_event_manager>.Instance.Set_quest_mark(false);
        yield return new WaitForSeconds(1f);

        MMFadeOutEvent.Trigger(1f, new MMTweenType(MMTween.MMTweenCurve.LinearTween));
        yield return new WaitForSeconds(1f);

        MMSingleton<InputManager>.Instance.InputDetectionActive = true;
        MMPersistentSingleton<Steam_complete_manager>.Instance.TriggerAchievements("RealEnding");
    }

    public void OpenSoulCodeNotice()
    {
        Debug.Log("Open Soul Code Notice");
        StartCoroutine(OpenSoulCodeNotice_Co());
    }

    /// <summary>
    /// After 1 s, waits until TalkToNPCPanel is no longer on, then pops the soul code panel from
    /// zero to full scale over 0.3 s. A second tween with a 2 s delay shrinks it back to zero. The
    /// panel object stays active at zero scale.
    /// </summary>
    protected IEnumerator OpenSoulCodeNotice_Co()
    {
        yield return new WaitForSeconds(1f);

        while (TalkToNPCPanel.instance.isOn)
        {
            yield return null;
        }

        RectTransform target = openSoulCodePanel.GetComponent<RectTransform>();
        target.localScale = Vector3.zero;
        openSoulCodePanel.SetActive(true);

        target.DOScale(Vector3.one, 0.3f).SetUpdate(true);
        target.DOScale(Vector3.zero, 0.3f).SetUpdate(true).SetDelay(2f);
    }
}
