using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using PixelCrushers.DialogueSystem;
using TMPro;
using MoreMountains.Tools;
using ES3Types;
using UIWidgets;
using UIWidgets.Examples;

/// <summary>
/// This is the in-game dictionary window with four tabs: mail, target info, enemies and coworkers.
/// It pauses the dialogue system while open and is reached through the static instance set in
/// Awake.
/// </summary>
public class GM_dictionary_manager : MMMonoBehaviour
{
    [MMInspectorGroup("기본", true, 10)]

    public static GM_dictionary_manager instance;
    
    public GameObject gm_dictionary;

    /// <summary>
    /// menu_buttons, menu_panels, both sprite arrays, menu_btn_highlights and is_locked_datas are
    /// indexed by tab. They must all be at least as long as menu_buttons.
    /// </summary>
    public Button[] menu_buttons;
    public GameObject[] menu_panels;
    protected int current_tab_idx = 0;
    /// <summary>
    /// Selecting a tab whose entry is true starts the GM_dictionary_lock conversation after the
    /// panel is shown.
    /// </summary>
    public bool[] is_locked_datas = new bool[4] { false, false, true, true };

    public Controller_UI_pointer[] ui_pointers;

    protected Pause_during_conversation_custom pause;

    public Sprite[] non_selected_menu_btns;
    public Sprite[] selected_menu_btns;
    public GameObject[] menu_btn_highlights;
    public CanvasGroup[] set_off_group;

    /// <summary>
    /// This holds the language the mail list was last built in. A mismatch with
    /// Settings_static_data.lang forces a rebuild on tab 0.
    /// </summary>
    public string language = "Default";
    public bool isFullRelease;

    protected int parasolOpenedLV;
    protected int sparkOpenedLV;
    protected int lormevanOpenedLV;

    [MMInspectorGroup("메일", true, 11)]

    public ListViewButtons mail_list_view;
    protected Transform mail_list_parent;
    protected List<string> received_mail_list;   // D_gm_mail/Mail name DT에서 파싱해질 string 리스트
    public List<string> test_mail_list = new List<string>();
    public bool is_test_mail;
    protected int current_mail_idx = 0;

    public TextMeshProUGUI mail_title_txt;
    public TextMeshProUGUI mail_sender_txt;
    public TextMeshProUGUI mail_date_txt;
    public TextMeshProUGUI mail_content_txt;

    [MMInspectorGroup("타겟", true, 12)]

    public GameObject[] target_info_panels; // 0: 패러솔, 1: 스파크, 2: 알라프
    protected int current_target_info_idx = 0;

    public Accordion[] target_accordions;
    public Controller_UI_pointer[] target_info_ui_pointers;
    public Image[] percent_img;
    public TextMeshProUGUI[] percent_txts;
    public Scrollbar[] info_list_scroll_bars;   // 0: 패러솔, 1: 스파크, 2: 알라프

    [MMInspectorGroup("인물 - 적", true, 13)]

    public Button[] enemy_buttons;
    public TextMeshProUGUI enemy_name_txt;
    public TextMeshProUGUI enemy_sub_txt;
    public TextMeshProUGUI enemy_sub_2_txt;
    public TextMeshProUGUI enemy_description_txt;
    public Image enemy_portrait;
    protected int selected_enemy_idx = 0;
    public Controller_UI_pointer enemy_ui_pointer;
    public int enemy_page_per_count = 6;
    protected int enemy_current_page = 0;
    /// <summary>
    /// Update overwrites this with the enemy entry count every frame, so 4 applies only before the
    /// first Update.
    /// </summary>
    protected int showEnemyIndex = 4;
    public GameObject enemy_prev_page_btn;
    public GameObject enemy_next_page_btn;

    [MMInspectorGroup("인물 - 동료", true, 14)]

    public Button[] coworker_buttons;
    public TextMeshProUGUI coworker_name_txt;
    public TextMeshProUGUI coworker_sub_txt;
    public TextMeshProUGUI coworkery_description_txt;
    public Image coworker_portrait;
    protected int selected_coworker_idx = 0;
    public Controller_UI_pointer coworker_ui_pointer;
    public int coworker_page_per_count = 6;
    protected int coworker_current_page = 0;
    public GameObject coworker_prev_page_btn;
    public GameObject coworker_next_page_btn;

    private bool adamDataOpen;
    #region ETC
    private void Awake()
    {
        instance = this;
        // The mail list view must contain a ScrollRect/Viewport/List child path. The row
        // components are read from there.
        mail_list_parent = mail_list_view.transform.Find("ScrollRect").Find("Viewport").Find("List");
        pause = DialogueManager.instance.GetComponent<Pause_during_conversation_custom>();
        
        language = Settings_static_data.lang;

        // adamDataOpen stays false when the key is missing. It becomes true for any saved state
        // other than Active.
        if(ES3.KeyExists("Adam_first_meet"))
        {
            if(ES3.Load<QuestState>("Adam_first_meet") != QuestState.Active)
            {
                adamDataOpen = true;
            }
            else
            {
                adamDataOpen = false;
            }
        }
    }

    protected void Update()
    {
        if (gm_dictionary.activeSelf)
        {
            // The close input first backs out of an open target info panel to the tab-1 panel.
            // Only when none is open does it close the whole window. The return stops tab input
            // from running after the close.
            if (Input.GetButtonDown("Player1_Pause") || Input.GetButtonDown("Close_panel"))
                if (Is_opened_target_info())
                {
                    for(int i = 0; i < target_info_panels.Length; i++)
                    {
                        target_info_panels[i].SetActive(false);
                    }

                    menu_panels[1].SetActive(true);
                }
                else
                {
                    Close_gm_dictionary();
                    return;
                }

            if (Input.GetButtonDown("TabKey"))
            {
                int prev_tab_idx = current_tab_idx;
                // The sign of the TabKey axis picks the direction. It is clamped with no
                // wrap-around, so at the last tab, pressing right changes nothing and Select_tab
                // is skipped.
                if (Input.GetAxisRaw("TabKey") > 0)
                    current_tab_idx = Mathf.Clamp(current_tab_idx + 1, 0, menu_buttons.Length - 1);
                else
                    current_tab_idx = Mathf.Clamp(current_tab_idx - 1, 0, menu_buttons.Length - 1);

                if (current_tab_idx != prev_tab_idx)
                    Select_tab();
            }
        }
        
        // This runs even while the window is closed.
        showEnemyIndex = C_GM_enemy_name_DT.CountEntities;
    }
    #endregion

    #region 딕셔너리 공통 함수
    public void Open_gm_dictionary()
    {
        // These are read here because Check_add_mail, CheckUpdateLvClearData and the page setup
        // below all use the cached levels. ES3.Load without a default requires these keys to exist
        // in the save.
        parasolOpenedLV = ES3.Load<int>("Parasol_opened_security_level");
        sparkOpenedLV = ES3.Load<int>("Spark_opened_security_level");
        lormevanOpenedLV = ES3.Load<int>("Lormevan_opened_security_level");

        StartCoroutine(Open_gm_dic_coroutine()); 
    }
    protected IEnumerator Open_gm_dic_coroutine()
    {
        // Opening waits until any running conversation ends.
        while (DialogueManager.instance.IsConversationActive)
            yield return null;

        // This must run before Select_tab, because tab 0 reads received_mail_list, which this call
        // assigns.
        Check_add_mail();

        CheckUpdateLvClearData();

        Set_enemy_info_page(0);
        gm_dictionary.SetActive(true);

        if(pause == null)
        {
            pause = DialogueManager.instance.GetComponent<Pause_during_conversation_custom>();
        }

        // This pauses only when nothing else holds a pause. Close_gm_dictionary mirrors it by
        // unpausing only when the depth is above zero.
        if (pause.PauseDepth == 0)
            pause.Pause();

        Select_tab();
        // These groups are hidden while the window is open and restored to alpha 1 in
        // Close_gm_dictionary.
        for (int i = 0; i < set_off_group.Length; i++)
            set_off_group[i].alpha = 0f;

        if(Input_device_checker.instance.current_input == Input_type.KeyboardMouse)
        {
            if (Cursor.visible == false)
                Cursor.visible = true;
        }
    }
    public void Close_gm_dictionary()
    {
        gm_dictionary.SetActive(false);

        for (int i = 0; i < menu_buttons.Length; i++)
        {
            if (menu_panels[i].activeSelf)
                menu_panels[i].SetActive(false);
        }

        // The next opening starts on the mail tab.
        current_tab_idx = 0;
        current_target_info_idx = 0;
        
        for (int i = 0; i < set_off_group.Length; i++)
            set_off_group[i].alpha = 1f;

        if(pause == null)
        {
            pause = DialogueManager.instance.GetComponent<Pause_during_conversation_custom>();
        }

        if (pause.PauseDepth > 0)
            pause.Unpause();
    }

    // 딕셔너리 - 탭 선택
    public void Select_tab()
    {
        for (int i = 0; i < menu_buttons.Length; i++)
        {
            if (i == current_tab_idx)
            {
                menu_panels[i].SetActive(true);

                switch (current_tab_idx)
                {

                    case 0:
                        List<Content_lock_struct> seen_mail_list = ES3.Load<List<Content_lock_struct>>("GM_mail_seen_info");
                        string latest_mail_content = received_mail_list[received_mail_list.Count - 1];

                        var cur_language = Settings_static_data.lang;
                        // 메일 리스트에 가지고 있는 메일 개수가 다르거나 언어 설정이 다르면 업데이트
                        if (mail_list_view.DataSource.Count == 0 || mail_list_view.DataSource.Count != received_mail_list.Count || !language.Equals(cur_language))
                        {
                            if(!language.Equals(cur_language))
                                language = cur_language;

                            if (mail_list_view.DataSource != null && mail_list_view.DataSource.Count > 0)
                            {
                                int listCount = mail_list_view.DataSource.Count;
                                for (int j = 0; j < listCount; j++)
                                {
                                    mail_list_view.RemoveItemAt(0);
                                }
                            }

                            // Rows are added newest first, so the top row is the latest mail.
                            // Example: received [A, B, C] gives rows C, B, A.
                            for (int j = received_mail_list.Count - 1; j >= 0; j--)
                            {
                                ListViewButtonsItem newItem = new ListViewButtonsItem();

                                string idText = Infinity_mode_data_manager.Instance.Get_localized_text("GM_mail_name_DT", received_mail_list[j]);
                                newItem.Name = idText;
                                
                                mail_list_view.DataSource.Add(newItem);
                            }

                            mail_title_txt.text = Infinity_mode_data_manager.Instance.Get_localized_text("GM_mail_name_DT", latest_mail_content);
                            mail_sender_txt.text = C_GM_mail_name_DT.GetEntity(latest_mail_content).F_s_sender;
                            mail_date_txt.text = C_GM_mail_name_DT.GetEntity(latest_mail_content).F_s_date;
                            mail_content_txt.text = Infinity_mode_data_manager.Instance.Get_localized_text("GM_mail_content_DT", latest_mail_content);

                            List<Selectable> tempList = new List<Selectable>();
                            ListViewButtonsComponent[] mailList = mail_list_parent.GetComponentsInChildren<ListViewButtonsComponent>();
                            mailList[0].Select();
                            for (int j = mailList.Length - 1; j >= 0; j--)
                            {
                                Selectable tempSelect = mailList[j].GetComponent<Selectable>();

                                // Maps component j back to its mail. With 3 rows, j = 0 gives
                                // index 2 (the newest) and j = 2 gives index 0.
                                int potraitIdx = mailList.Length - 1 - j;
                                mailList[j].transform.Find("Profile").GetComponent<Image>().sprite = C_GM_mail_content_DT.GetEntity(received_mail_list[potraitIdx]).F_s_profile;

                                string temp_content_name = received_mail_list[potraitIdx];
                                int seen_idx = seen_mail_list.FindIndex(x => x.content_name.Equals(temp_content_name));

                                // 해금되지 않은 메일 처리 (최신 메일은 강제 정상으로 전환)
                                if (seen_idx >= 0 && seen_mail_list[seen_idx].content_name.Equals(latest_mail_content))
                                {
                                    // The latest mail is treated as read only in this loaded copy.
                                    // The list is not saved here, so this affects only the marks
                                    // drawn now. Mail_submit saves the real change.
                                    seen_mail_list[seen_idx] = new Content_lock_struct(latest_mail_content, false);
                                }

                                for (int k = 0; k < seen_mail_list.Count; k++)
                                {
                                    if (seen_mail_list[k].content_name.Equals(temp_content_name))
                                    {
                                        if (seen_mail_list[k].is_content_lock == true)
                                        {
                                            tempSelect.transform.Find("Not_read_mark").gameObject.SetActive(true);
                                        }
                                    }
                                }

                                if (!tempList.Contains(tempSelect))
                                    tempList.Add(tempSelect);

                                mailList[j].onSelect.AddListener((item) => { Mail_submit(item); });
                                mailList[j].onClickItem.AddListener(Mail_submit);
                            }

                            // tempList is filled from the highest component index down, so
                            // tempList[k] holds the row for received_mail_list[k]. Mail_submit
                            // relies on this to map a selectable index straight to a mail name.
                            // Count - 1 is the newest mail.
                            ui_pointers[0].current_select_idx = (received_mail_list.Count - 1);
                            ui_pointers[0].selectable_objects = tempList.ToArray();
                        }
                        else
                        {
                            // The last selectable is the newest mail.
                            ui_pointers[0].Select_object(ui_pointers[0].selectable_objects.Length - 1);
                        }

                        break;

                    case 1:
                        CheckUpdateLvClearData();

                        var not_read_mark = menu_buttons[1].transform.Find("Not_read_mark").gameObject;
                        if (not_read_mark.activeSelf)
                            not_read_mark.SetActive(false);

                        break;

                    case 2:
                        enemy_current_page = 0;
                        Set_enemy_info_page(0);
                        enemy_ui_pointer.Select_object(0);
                        // The coroutine ends on its own once panel 2 is no longer active.
                        StartCoroutine(Enemy_dic_input());
                        not_read_mark = menu_buttons[2].transform.Find("Not_read_mark").gameObject;
                        if (not_read_mark.activeSelf)
                            not_read_mark.SetActive(false);

                        break;

                    case 3:
                        coworker_current_page = 0;
                        Set_coworker_info_page(0);
                        coworker_ui_pointer.Select_object(0);
                        StartCoroutine(Coworker_dic_input());
                        break;
                }
                menu_buttons[i].GetComponent<Image>().sprite = selected_menu_btns[i];
                menu_btn_highlights[i].SetActive(true);
            }
            else
            {
                if (menu_panels[i].activeSelf)
                    menu_panels[i].SetActive(false);

                menu_buttons[i].GetComponent<Image>().sprite = non_selected_menu_btns[i];
                menu_btn_highlights[i].SetActive(false);
            }
        }

        for (int i = 0; i < target_info_panels.Length; i++)
        {
            if (target_info_panels[i].activeSelf)
                target_info_panels[i].SetActive(false);
        }

        if(is_locked_datas[current_tab_idx] == true)
            DialogueManager.Instance.StartConversation("GM_dictionary_lock");
    }

    // 타이틀에서 딕셔너리 창 열기용
    public void Select_tab(int tab_idx)
    {
        for (int i = 0; i < menu_buttons.Length; i++)
        {
            if (i == tab_idx)
            {
                menu_panels[i].SetActive(true);

                switch (tab_idx)
                {
                    case 0:
                        string latest_mail_content = received_mail_list[received_mail_list.Count - 1];
                        
                        var cur_language = Settings_static_data.lang;
                        List<Content_lock_struct> seen_mail_list = ES3.Load<List<Content_lock_struct>>("GM_mail_seen_info");
                        // 메일 리스트에 가지고 있는 메일 개수가 다르거나 언어 설정이 다르면 업데이트
                        if (mail_list_view.DataSource.Count == 0 || mail_list_view.DataSource.Count != received_mail_list.Count || !language.Equals(cur_language))
                        {
                            if(!language.Equals(cur_language))
                                language = cur_language;

                            if (mail_list_view.DataSource != null && mail_list_view.DataSource.Count > 0)
                            {
                                int listCount = mail_list_view.DataSource.Count;
                                for (int j = 0; j < listCount; j++)
                                {
                                    mail_list_view.RemoveItemAt(0);
                                }
                            }

                            for (int j = received_mail_list.Count - 1; j >= 0; j--)
                            {
                                ListViewButtonsItem newItem = new ListViewButtonsItem();

                                string idText = Infinity_mode_data_manager.Instance.Get_localized_text("GM_mail_name_DT", received_mail_list[j]);
                                newItem.Name = idText;

                                mail_list_view.DataSource.Add(newItem);
                            }

                            mail_title_txt.text = Infinity_mode_data_manager.Instance.Get_localized_text("GM_mail_name_DT", latest_mail_content);
                            mail_sender_txt.text = C_GM_mail_name_DT.GetEntity(latest_mail_content).F_s_sender;
                            mail_date_txt.text = C_GM_mail_name_DT.GetEntity(latest_mail_content).F_s_date;
                            mail_content_txt.text = Infinity_mode_data_manager.Instance.Get_localized_text("GM_mail_content_DT", latest_mail_content);

                            List<Selectable> tempList = new List<Selectable>();
                            ListViewButtonsComponent[] mailList = mail_list_parent.GetComponentsInChildren<ListViewButtonsComponent>();
                            mailList[0].Select();
                            for (int j = mailList.Length - 1; j >= 0; j--)
                            {
                                Selectable tempSelect = mailList[j].GetComponent<Selectable>();
                                int potraitIdx = mailList.Length - 1 - j;
                                mailList[j].transform.Find("Profile").GetComponent<Image>().sprite = C_GM_mail_content_DT.GetEntity(received_mail_list[potraitIdx]).F_s_profile;

                                string temp_content_name = received_mail_list[potraitIdx];
                                for(int k = 0; k < seen_mail_list.Count; k++)
                                {
                                    if(seen_mail_list[k].content_name.Equals(temp_content_name))
                                    {
                                        if (seen_mail_list[k].is_content_lock == true)
                                            tempSelect.transform.Find("Not_read_mark").gameObject.SetActive(true);
                                    }
                                }

                                int seen_idx = seen_mail_list.FindIndex(x => x.content_name.Equals(temp_content_name));

                                // 해금되지 않은 메일 처리 (최신 메일은 강제 정상으로 전환)
                                if (seen_idx >= 0 && seen_mail_list[seen_idx].content_name.Equals(latest_mail_content))
                                {
                                    seen_mail_list[seen_idx] = new Content_lock_struct(latest_mail_content, false);
                                }

                                // The mark is set both on and off from the saved entry, so a
                                // reused row does not keep a mark from an earlier build.
                                if (seen_idx >= 0 && seen_mail_list[seen_idx].is_content_lock)
                                {
                                    tempSelect.transform.Find("Not_read_mark").gameObject.SetActive(true);
                                }
                                else if (seen_idx >= 0 && !seen_mail_list[seen_idx].is_content_lock)
                                {
                                    tempSelect.transform.Find("Not_read_mark").gameObject.SetActive(false);
                                }

                                if (!tempList.Contains(tempSelect))
                                    tempList.Add(tempSelect);

                                mailList[j].onSelect.AddListener((item) => { Mail_submit(item); });
                                mailList[j].onClickItem.AddListener(Mail_submit);
                            }

                            ui_pointers[0].current_select_idx = (received_mail_list.Count - 1);
                            ui_pointers[0].selectable_objects = tempList.ToArray();
                        }
                        else
                        {
                            ui_pointers[0].Select_object(ui_pointers[0].selectable_objects.Length - 1);
                        }

                        break;

                    case 1:
                        CheckUpdateLvClearData();

                        var not_read_mark = menu_buttons[1].transform.Find("Not_read_mark").gameObject;
                        if (not_read_mark.activeSelf)
                            not_read_mark.SetActive(false);

                        break;

                    case 2:
                        enemy_current_page = 0;
                        Set_enemy_info_page(0);
                        enemy_ui_pointer.Select_object(0);
                        StartCoroutine(Enemy_dic_input());
                        not_read_mark = menu_buttons[2].transform.Find("Not_read_mark").gameObject;
                        if (not_read_mark.activeSelf)
                            not_read_mark.SetActive(false);

                        break;

                    case 3:
                        coworker_current_page = 0;
                        Set_coworker_info_page(0);
                        coworker_ui_pointer.Select_object(0);
                        StartCoroutine(Coworker_dic_input());
                        break;
                }

                menu_buttons[i].GetComponent<Image>().sprite = selected_menu_btns[i];
                menu_btn_highlights[i].SetActive(true);
            }
            else
            {
                if (menu_panels[i].activeSelf)
                    menu_panels[i].SetActive(false);

                menu_buttons[i].GetComponent<Image>().sprite = non_selected_menu_btns[i];
                menu_btn_highlights[i].SetActive(false);
            }
        }

        for (int i = 0; i < target_info_panels.Length; i++)
        {
            if (target_info_panels[i].activeSelf)
                target_info_panels[i].SetActive(false);
        }

        if (is_locked_datas[tab_idx] == true)
            DialogueManager.Instance.StartConversation("GM_dictionary_lock");
    }
    #endregion

    #region 메일 함수
    // 받은 메일 정보 갱신하는 함수
    protected void Mail_submit(ListViewItem item)
    {
        var seen_mail_list = ES3.Load<List<Content_lock_struct>>("GM_mail_seen_info");

        int temp_idx = 0;
        for (int i = 0; i < ui_pointers[0].selectable_objects.Length; i++)
        {
            if (item.gameObject == ui_pointers[0].selectable_objects[i].gameObject)
                temp_idx = i;
        }

        string temp_content_name = received_mail_list[temp_idx];

        var temp_title_text = Infinity_mode_data_manager.Instance.Get_localized_text("GM_mail_name_DT", temp_content_name);
        var temp_content_text = Infinity_mode_data_manager.Instance.Get_localized_text("GM_mail_content_DT", temp_content_name);

        for (int i = 0; i < seen_mail_list.Count; i++)
        {
            if (seen_mail_list[i].content_name.Equals(temp_content_name))
            {
                seen_mail_list[i] = new Content_lock_struct(temp_content_name, false);

                item.transform.Find("Not_read_mark").gameObject.SetActive(false);
                // This saves only when the mail has an entry in the seen list.
                ES3.Save("GM_mail_seen_info", seen_mail_list);

                break;
            }
        }

        mail_title_txt.text = temp_title_text;
        mail_sender_txt.text = C_GM_mail_name_DT.GetEntity(temp_content_name).F_s_sender;
        mail_date_txt.text = C_GM_mail_name_DT.GetEntity(temp_content_name).F_s_date;
        mail_content_txt.text = temp_content_text;
    }
    #endregion

    #region 타겟 정보 함수
    // 선택한 타겟 정보 인덱스
    public void Set_target_info_idx(int idx)
    {
        current_target_info_idx = idx;
    }

    // 이미 타겟 정보가 열렸는지 여부를 반환하는 함수
    protected bool Is_opened_target_info()
    {
        bool temp = false;

        for (int i = 0; i < target_info_panels.Length; i++)
        {
            // The panel counts as open if any target panel is active.
            temp |= target_info_panels[i].activeSelf;
        }

        return temp;
    }

    // 타겟 정보 화면으로 전환 시키고 UI 포인터 제어를 전환 시키는 함수
    public void Select_target_info()
    {
        menu_panels[1].SetActive(false);
        target_info_panels[current_target_info_idx].SetActive(true);

        int opened_level = 0;

        switch (current_target_info_idx)
        {
            case 0:
                opened_level = parasolOpenedLV;
                break;

            case 1:
                opened_level = sparkOpenedLV;
                break;

            case 2:
                opened_level = lormevanOpenedLV;
                break;
        }

        StartCoroutine(Lock_accordion_items(opened_level));
    }
    // 타겟 정보 아코디언 슬라이더 비활성화 용도
    IEnumerator Lock_accordion_items(int level)
    {
        // This waits one frame after the panel was activated before reading its items.
        yield return null;

        int locked_items = 0;
        List<bool> seenList = null;

        switch (current_target_info_idx)
        {
            case 0:
                seenList = BattleStaticData.parasol_lv_clear_data_seen_list;
                break;

            case 1:
                seenList = BattleStaticData.spark_lv_clear_data_seen_list;
                break;

            case 2:
                seenList = BattleStaticData.lormevan_lv_clear_data_seen_list;
                break;
        }

        for (int i = 0; i < target_accordions[current_target_info_idx].DataSource.Count; i++)
        {
            var temp_item = target_info_ui_pointers[current_target_info_idx].selectable_objects[i].GetComponent<AccordionItemComponent>();
            var temp_lock_img = temp_item.transform.Find("Lock_image").gameObject;
            var not_read = temp_item.transform.Find("Not_read_mark").gameObject;
            // Level L unlocks the first L - 1 items. Example: level 3 unlocks items 0 and 1; items
            // 2 and up get the lock image, are disabled and count as locked.
            if (i + 1 < level)
            {
                if (temp_lock_img.activeSelf)
                    temp_lock_img.SetActive(false);
                if (temp_item.enabled == false)
                    temp_item.enabled = true;

                // seenList stays null for an index other than 0 to 2. In that case no unread mark
                // is shown.
                if (seenList != null && !seenList[i])
                {
                    not_read.SetActive(true);
                }
                else if (not_read.activeSelf)
                {
                    not_read.SetActive(false);
                }
                // A per-iteration copy is needed. A lambda capturing the loop variable i would see
                // its final value on every click.
                var idx = i;
                switch (current_target_info_idx)
                {
                    case 0:
                        temp_item.OnClick.AddListener(() => StageLevelDataSeen(not_read, BattleStaticData.parasol_lv_clear_data_seen_list, idx));
                        break;

                    case 1:
                        temp_item.OnClick.AddListener(() => StageLevelDataSeen(not_read, BattleStaticData.spark_lv_clear_data_seen_list, idx));
                        break;

                    case 2:
                        temp_item.OnClick.AddListener(() => StageLevelDataSeen(not_read, BattleStaticData.lormevan_lv_clear_data_seen_list, idx));
                        break;
                }
            }
            else
            {
                if (!temp_lock_img.activeSelf)
                    temp_lock_img.SetActive(true);
                if(not_read.activeSelf)
                    not_read.SetActive(false);
                temp_item.enabled = false;
                locked_items += 1;
            }
        }

        // The fill is the unlocked share. Example: 10 items with 4 locked gives 0.6, shown as
        // "60%". The int cast truncates, so 2/3 shows "66%".
        percent_img[current_target_info_idx].fillAmount = ((float)(target_accordions[current_target_info_idx].DataSource.Count - locked_items)) / ((float)target_accordions[current_target_info_idx].DataSource.Count);
        int i_percent = (int)(percent_img[current_target_info_idx].fillAmount * 100f);
        percent_txts[current_target_info_idx].text = string.Format("{0}%", i_percent);
    }

    /// <summary>
    /// The list passed in is one of the static BattleStaticData lists, so marking it seen persists
    /// across openings of the panel.
    /// </summary>
    void StageLevelDataSeen(GameObject notRead, List<bool> seenList, int idx)
    {
        seenList[idx] = true;
        notRead.SetActive(false);
    }
    
    // 아코디언 리스트를 여닫는 함수
    public void On_off_accordion_item()
    {
        // Toggling here applies only to gamepad input.
        if (Input_device_checker.instance.current_input != Input_type.GamePad)
            return;

        int temp_idx = target_info_ui_pointers[current_target_info_idx].current_select_idx;

        switch (current_target_info_idx)
        {
            case 0:
                // This uses the same unlock rule as Lock_accordion_items: only indexes below
                // opened level - 1 can be toggled.
                if (temp_idx >= parasolOpenedLV - 1)
                    return;
                break;

            case 1:
                if (temp_idx >= sparkOpenedLV - 1)
                    return;
                break;

            case 2:
                if (temp_idx >= lormevanOpenedLV - 1)
                    return;
                break;
        }

        AccordionItem temp = target_accordions[current_target_info_idx].DataSource[temp_idx];
        target_accordions[current_target_info_idx].ToggleItem(temp);
    }
    #endregion

    #region 딕셔너리 잠금 기능
    public void Check_add_mail()
    {
        // The loop bound is the mail index of the last table entry.
        int mail_final_idx = C_GM_mail_name_DT.GetEntity(C_GM_mail_name_DT.CountEntities - 1).F_i_mail_idx;

        List<int> received_idx = ES3.Load<List<int>>("GM_received_mail_idxs");

        List<string> received_mail_list = ES3.Load<List<string>>("GM_received_mails");
        // Only idx 1 to 3 have cases; higher mail indices up to the last table entry are skipped.
        // received_idx is not saved here. Repeats are prevented by checking names in the saved
        // GM_received_mails list instead.
        for (int idx = 1; idx <= mail_final_idx; idx++)
        {
            if (!received_idx.Contains(idx))
            {
                int temp_parsol_level = parasolOpenedLV;
                int temp_spark_level = sparkOpenedLV;
                int temp_lormevan_level = lormevanOpenedLV;

                bool is_received_parasol_mail = received_mail_list.Contains("Parasol_clear_1") || received_mail_list.Contains("Parasol_clear_2");
                bool is_received_spark_mail = received_mail_list.Contains("Spark_clear_1") || received_mail_list.Contains("Spark_clear_2");
                bool is_received_lormevan_mail = received_mail_list.Contains("Lormevan_clear_14");

                bool is_parasol_clear = false;

                    // The flags are recomputed for each idx, so a mail added in case 1 is already
                    // seen by case 2 in the same call. Outcomes: parasol first gives
                    // Parasol_clear_2, then later Spark_clear_2. Spark first gives Spark_clear_1,
                    // then Parasol_clear_1. Both past 6 together gives Parasol_clear_2 and
                    // Spark_clear_2.
                    if (!is_received_parasol_mail && !is_received_spark_mail && temp_parsol_level > 6 && temp_spark_level > 6)
                        is_parasol_clear = true;

                switch (idx)
                {
                    // 패러솔 보스 클리어
                    case 1:
                        if (temp_parsol_level > 6 && temp_spark_level <= 6 && !is_received_parasol_mail)
                        {
                            received_mail_list.Add("Parasol_clear_2");
                            received_idx.Add(idx);
                        }
                        else if (temp_parsol_level > 6 && temp_spark_level > 6 && !is_received_parasol_mail)
                        {
                            if (is_parasol_clear)
                            {
                                received_mail_list.Add("Parasol_clear_2");
                                received_idx.Add(idx);
                            }
                            else
                            {
                                received_mail_list.Add("Parasol_clear_1");
                                received_idx.Add(idx);
                            }
                        }
                        break;

                    case 2:
                        if (temp_parsol_level <= 6 && temp_spark_level > 6 && !is_received_spark_mail)
                        {
                            received_mail_list.Add("Spark_clear_1");
                            received_idx.Add(idx);
                        }
                        // 스파크 보스 클리어
                        else if (temp_parsol_level > 6 && temp_spark_level > 6 && !is_received_spark_mail)
                        {
                            received_mail_list.Add("Spark_clear_2");
                            received_idx.Add(idx);
                        }
                        break;

                    // 알라프 보스 클리어
                    case 3:
                        if (temp_lormevan_level > 14 && !is_received_lormevan_mail)
                        {
                            received_mail_list.Add("Lormevan_clear_14");
                            received_idx.Add(idx);
                        }
                        break;
                }
            }
        }
        
        // The field is assigned so that tab 0 builds from the list that now includes new mails.
        ES3.Save<List<string>>("GM_received_mails", received_mail_list);
        this.received_mail_list = received_mail_list;
    }

    private void CheckUpdateLvClearData()
    {
        int parasol_level = parasolOpenedLV;
        int spark_level = sparkOpenedLV;
        int lormevan_level = lormevanOpenedLV;
        bool parasol_not_read = false;
        bool spark_not_read = false;
        bool lormevan_not_read = false;

        for (int i = 0; i < 6; i++)
        {
            // This applies the same unlock rule (index below level - 1) and checks at most the
            // first 6 entries. The seen list must hold that many items.
            if (i >= parasolOpenedLV - 1)
                break;

            if (i < parasol_level && !BattleStaticData.parasol_lv_clear_data_seen_list[i])
            {
                parasol_not_read = true;
                break;
            }
        }
        for (int i = 0; i < 6; i++)
        {
            if (i >= sparkOpenedLV - 1)
                break;

            if (i < spark_level && !BattleStaticData.spark_lv_clear_data_seen_list[i])
            {
                spark_not_read = true;
                break;
            }
        }
        for (int i = 0; i < 6; i++)
        {
            if (i >= lormevanOpenedLV - 1)
                break;

            if (i < lormevan_level && !BattleStaticData.lormevan_lv_clear_data_seen_list[i])
            {
                lormevan_not_read = true;
                break;
            }
        }

        GameObject parasol_not_read_mark = menu_panels[1].transform.Find("Parasol").Find("Not_read_mark").gameObject;
        GameObject spark_not_read_mark = menu_panels[1].transform.Find("Spark").Find("Not_read_mark").gameObject;
        GameObject lormevan_not_read_mark = menu_panels[1].transform.Find("Lormevan").Find("Not_read_mark").gameObject;
        if (parasol_not_read)
        {
            parasol_not_read_mark.SetActive(true);
        }
        else
        {
            parasol_not_read_mark.SetActive(false);
        }

        if (spark_not_read)
        {
            spark_not_read_mark.SetActive(true);
        }
        else
        {
            spark_not_read_mark.SetActive(false);
        }

        if (lormevan_not_read)
        {
            lormevan_not_read_mark.SetActive(true);
        }
        else
        {
            lormevan_not_read_mark.SetActive(false);
        }

        // The tab-1 mark is on when any of the three targets has unread level data.
        if (parasol_not_read || spark_not_read || lormevan_not_read)    // 확인되지 않은 게 있으면 마크 활성화
        {
            menu_buttons[1].transform.Find("Not_read_mark").gameObject.SetActive(true);
        }
        else
        {
            menu_buttons[1].transform.Find("Not_read_mark").gameObject.SetActive(false);
        }
    }
    #endregion

    #region Unity Event 관련
    public void Scroll_on_button()
    {
        // Unscaled time keeps the scroll speed independent of Time.timeScale.
        info_list_scroll_bars[current_target_info_idx].value += Input.GetAxis("Mouse_wheel") * Time.unscaledDeltaTime;
    }
    #endregion

    #region 인물 정보 갱신
    public void Set_enemy_info_page(int page, bool is_next_page = true)
    {
        // The page covers global indices start_idx..end_idx. Example: 6 per page, page 1 gives
        // 6..11 on buttons 0..5. enemy_buttons must have at least enemy_page_per_count entries.
        int start_idx = page * enemy_page_per_count;
        int end_idx = ((page + 1) * enemy_page_per_count) - 1;

        // Unread marks are refreshed for this page before the buttons are filled.
        SetNotReadMarkInEnemyDatas(page);
        
        if (is_next_page)
            selected_enemy_idx = start_idx;
        else
            selected_enemy_idx = end_idx;

        for (int i = start_idx; i <= end_idx; i++)
        {
            int local_idx = i % enemy_page_per_count;
            
            // Slots past the entry count are hidden instead of filled.
            if (i >= showEnemyIndex)
            {
                enemy_buttons[local_idx].gameObject.SetActive(false);
            }
            else
            {
                if (!enemy_buttons[local_idx].gameObject.activeSelf)
                {
                    enemy_buttons[local_idx].gameObject.SetActive(true);                    
                }
                
                Text_localizer text_loc_obj = enemy_buttons[local_idx].GetComponentInChildren<Text_localizer>(true);

                // Unrevealed entries get an empty text_id and a placeholder name, so no localized
                // text is looked up for them.
                if (IsCheckCanShowEnemyInfo(i))
                {
                    text_loc_obj.text_id = C_GM_enemy_name_DT.GetEntity(i).F_name;
                    text_loc_obj.GetComponent<TextMeshProUGUI>().text = Infinity_mode_data_manager.instance.Get_localized_texts("GM_enemy_name_DT", text_loc_obj.text_id)[0];
                }
                else
                {
                    text_loc_obj.text_id = "";
                    text_loc_obj.GetComponent<TextMeshProUGUI>().text = "?????";
                }
            }
        }

        if (page == 0)
        {
            enemy_prev_page_btn.SetActive(false);
            if (enemy_current_page < Return_max_page(showEnemyIndex, enemy_page_per_count))
                enemy_next_page_btn.SetActive(true);
            else
                enemy_next_page_btn.SetActive(false);
        } else
        {
            enemy_prev_page_btn.SetActive(true);
            if (enemy_current_page < Return_max_page(showEnemyIndex, enemy_page_per_count))
                enemy_next_page_btn.SetActive(true);
            else
                enemy_next_page_btn.SetActive(false);
        }

        // Moving backwards selects the last button so that navigation continues from the page
        // bottom.
        if(is_next_page)
            enemy_buttons[0].Select();
        else
            enemy_buttons[enemy_buttons.Length - 1].Select();
    }
    public void Go_to_prev_enemy_page()
    {
        if (enemy_current_page <= 0)
            return;

        enemy_current_page--;
        Set_enemy_info_page(enemy_current_page);
    }
    public void Go_to_next_enemy_page()
    {
        int max = Return_max_page(showEnemyIndex, enemy_page_per_count);
        if (enemy_current_page >= max)
            return;

        enemy_current_page++;
        Set_enemy_info_page(enemy_current_page);
    }
    
    public void Set_coworker_info_page(int page, bool is_next_page = true)
    {
        int start_idx = page * coworker_page_per_count;
        int end_idx = ((page + 1) * coworker_page_per_count) - 1;

        if (is_next_page)
            selected_coworker_idx = start_idx;
        else
            selected_coworker_idx = end_idx;

        for (int i = start_idx; i <= end_idx; i++)
        {
            int localIdx = i % coworker_page_per_count;

            if (i >= C_GM_coworker_name_DT.CountEntities)
            {
                coworker_buttons[localIdx].gameObject.SetActive(false);
            }
            else
            {
                if (!coworker_buttons[localIdx].gameObject.activeSelf)
                {
                    coworker_buttons[localIdx].gameObject.SetActive(true);                    
                }

                Text_localizer text_loc_obj = coworker_buttons[localIdx].GetComponentInChildren<Text_localizer>();
                text_loc_obj.text_id = C_GM_coworker_name_DT.GetEntity(i).F_name;

                // On page 1 the last slot shows its name only when adamDataOpen is set. With 6 per
                // page this is index 11.
                if (page == 1 && i == end_idx)
                {
                    text_loc_obj.GetComponent<TextMeshProUGUI>().text = adamDataOpen ? Infinity_mode_data_manager.instance.Get_localized_texts("GM_coworker_name_DT", text_loc_obj.text_id)[0] : "???";
                }
                else
                {
                    text_loc_obj.GetComponent<TextMeshProUGUI>().text = Infinity_mode_data_manager.instance.Get_localized_texts("GM_coworker_name_DT", text_loc_obj.text_id)[0];
                }                
            }
        }

        if (page == 0)
        {
            coworker_prev_page_btn.SetActive(false);
            if (coworker_current_page < Return_max_page(C_GM_coworker_name_DT.CountEntities, coworker_page_per_count))
                coworker_next_page_btn.SetActive(true);
            else
                coworker_next_page_btn.SetActive(false);
        }
        else
        {
            coworker_prev_page_btn.SetActive(true);
            if (coworker_current_page < Return_max_page(showEnemyIndex, coworker_page_per_count))
                coworker_next_page_btn.SetActive(true);
            else
                coworker_next_page_btn.SetActive(false);
        }
        if (is_next_page)
            coworker_buttons[0].Select();
        else
            coworker_buttons[coworker_buttons.Length - 1].Select();
    }
    public void Go_to_prev_coworker_page()
    {
        if (coworker_current_page <= 0)
            return;

        coworker_current_page--;
        Set_coworker_info_page(coworker_current_page);
    }
    public void Go_to_next_coworker_page()
    {
        int max = Return_max_page(C_GM_coworker_name_DT.CountEntities, coworker_page_per_count);
        if (coworker_current_page >= max)
            return;

        coworker_current_page++;
        Set_coworker_info_page(coworker_current_page);
    }

    // 발키리 - 적 Enemy 선택하여 설명 및 이미지 변경
    public void Show_enemy_info()
    {
        // This does nothing while the left mouse button is held.
        if (Input.GetMouseButton(0))
            return;

        bool isCanShow = IsCheckCanShowEnemyInfo(selected_enemy_idx);
        string idx = C_GM_enemy_name_DT.GetEntity(selected_enemy_idx).F_name;
        if (isCanShow)
        {            
            List<string> localized_name_list = Infinity_mode_data_manager.instance.Get_localized_texts("GM_enemy_name_DT", idx);            
            enemy_name_txt.text = localized_name_list[0];
            enemy_sub_txt.text = localized_name_list[1];
            enemy_sub_2_txt.text = localized_name_list[2];
            enemy_portrait.color = Color.white;            
            enemy_portrait.sprite = C_GM_enemy_name_DT.GetEntity(selected_enemy_idx).F_s_portrait;
            enemy_description_txt.text = Infinity_mode_data_manager.instance.Get_localized_text("GM_enemy_content_DT", idx);

            // The first viewing marks the entry seen in the static list, then refreshes the page
            // and tab marks.
            if (BattleStaticData.valkyries_data_seen_list[selected_enemy_idx] == false)
            {
                BattleStaticData.valkyries_data_seen_list[selected_enemy_idx] = true;
                SetNotReadMarkInEnemyDatas(enemy_current_page);
                // This converts the global index to the button on the current page. Example: index
                // 8 on page 1 with 6 per page is button 2.
                int maskIdx = selected_enemy_idx - (enemy_page_per_count * enemy_current_page);
                enemy_buttons[maskIdx].transform.Find("Not_read_mark").gameObject.SetActive(false);
            }
        }
        else
        {
            enemy_name_txt.text = "???";
            enemy_sub_txt.text = "???";
            enemy_sub_2_txt.text = "???";
            enemy_portrait.color = Color.black;            
            enemy_portrait.sprite = C_GM_enemy_name_DT.GetEntity(selected_enemy_idx).F_s_portrait;
            enemy_description_txt.text = "?????";
        }
    }
    public void Show_enemy_info(int idx)
    {
        // This turns a page-local button index into a global enemy index. Example: button 2 on
        // page 1 with 6 per page is enemy 8.
        selected_enemy_idx = idx + (enemy_current_page * enemy_page_per_count);
        enemy_buttons[idx].Select();
    }

    // 발키리 - 아군 Coworker 선택하여 설명 및 이미지 변경
    public void Show_coworker_info()
    {
        if (Input.GetMouseButton(0))
            return;

        string idx = C_GM_coworker_name_DT.GetEntity(selected_coworker_idx).F_name;
        List<string> localized_name_list = Infinity_mode_data_manager.instance.Get_localized_texts("GM_coworker_name_DT", idx);
        
        // The last coworker entry stays hidden with a black portrait until adamDataOpen is set.
        // Every other entry is always shown.
        if (C_GM_coworker_name_DT.CountEntities - 1 == selected_coworker_idx)
        {
            if (adamDataOpen)
            {
                coworker_name_txt.text = localized_name_list[0];
                coworker_sub_txt.text = localized_name_list[1];
                coworker_portrait.sprite = C_GM_coworker_name_DT.GetEntity(selected_coworker_idx).F_s_portrait;
                coworker_portrait.color = Color.white;
                coworkery_description_txt.text = Infinity_mode_data_manager.instance.Get_localized_text("GM_coworker_content_DT", idx);
            }
            else
            {
                coworker_name_txt.text = "???";
                coworker_sub_txt.text = "???";
                coworker_portrait.sprite = C_GM_coworker_name_DT.GetEntity(selected_coworker_idx).F_s_portrait;
                coworker_portrait.color = Color.black;
                coworkery_description_txt.text = "?????";
            }
        } else
        {
            coworker_name_txt.text = localized_name_list[0];
            coworker_sub_txt.text = localized_name_list[1];
            coworker_portrait.sprite = C_GM_coworker_name_DT.GetEntity(selected_coworker_idx).F_s_portrait;
            coworker_portrait.color = Color.white;
            coworkery_description_txt.text = Infinity_mode_data_manager.instance.Get_localized_text("GM_coworker_content_DT", idx);
        }
    }
    public void Show_coworker_info(int idx)
    {
        selected_coworker_idx = idx + (coworker_current_page * coworker_page_per_count);
        coworker_buttons[idx].Select();
    }
    #endregion

    #region 입력
    /// <summary>
    /// Up moves to the previous entry and down moves to the next, clamped to 0..showEnemyIndex - 1.
    /// Crossing a page edge loads the new page, keeping the selection at the matching end. Each
    /// move waits 0.25 s to limit repeat speed.
    /// </summary>
    IEnumerator Enemy_dic_input()
    {
        while (menu_panels[2].activeSelf)
        {
            if (Input.GetAxisRaw("Player1_Vertical") > 0)
            {
                selected_enemy_idx--;

                if (selected_enemy_idx < 0)
                {
                    selected_enemy_idx = 0;
                    yield return null;
                    continue;
                }

                int retrunPagePosNum = Return_item_in_page(selected_enemy_idx, enemy_page_per_count);
                if (enemy_current_page != retrunPagePosNum)
                {
                    enemy_current_page = retrunPagePosNum;
                    Set_enemy_info_page(retrunPagePosNum, false);
                }

                
                // Example: moving up from 6 to 5 with 6 per page loads page 0 and selects button
                // 5.
                int currentPosToIdx = selected_enemy_idx % enemy_page_per_count;
                enemy_buttons[currentPosToIdx].Select();
                yield return new WaitForSeconds(0.25f);              
            }
            else if (Input.GetAxisRaw("Player1_Vertical") < 0)
            {
                selected_enemy_idx++;

                if (selected_enemy_idx >= showEnemyIndex)
                {
                    selected_enemy_idx = showEnemyIndex-1;
                    yield return null;
                    continue;
                }

                int retrunPagePosNum = Return_item_in_page(selected_enemy_idx, enemy_page_per_count);
                if (enemy_current_page != retrunPagePosNum)
                {
                    enemy_current_page = retrunPagePosNum;
                    Set_enemy_info_page(retrunPagePosNum);
                }

                int p = selected_enemy_idx % enemy_page_per_count;
                enemy_buttons[p].Select();
                yield return new WaitForSeconds(0.25f);
            }

            yield return new WaitForSeconds(Time.deltaTime);
        }
    }
    
    /// <summary>
    /// This works like Enemy_dic_input, bounded by the coworker entry count and running while panel
    /// 3 is active.
    /// </summary>
    IEnumerator Coworker_dic_input()
    {
        while (menu_panels[3].activeSelf)
        {
            if (Input.GetAxisRaw("Player1_Vertical") > 0)
            {
                selected_coworker_idx--;

                if (selected_coworker_idx < 0)
                    selected_coworker_idx = 0;

                int retrunPagePosNum = Return_item_in_page(selected_coworker_idx, coworker_page_per_count);
                if (coworker_current_page != retrunPagePosNum)
                {
                    coworker_current_page = retrunPagePosNum;
                    Set_coworker_info_page(retrunPagePosNum, false);
                }

                int currentPosToIdx = selected_coworker_idx % coworker_page_per_count;
                coworker_buttons[currentPosToIdx].Select();
                yield return new WaitForSeconds(0.25f);
            }
            else if (Input.GetAxisRaw("Player1_Vertical") < 0)
            {
                selected_coworker_idx++;

                if (selected_coworker_idx >= C_GM_coworker_name_DT.CountEntities)
                    selected_coworker_idx = C_GM_coworker_name_DT.CountEntities - 1;

                int retrunPagePosNum = Return_item_in_page(selected_coworker_idx, coworker_page_per_count);
                if (coworker_current_page != retrunPagePosNum)
                {
                    coworker_current_page = retrunPagePosNum;
                    Set_coworker_info_page(retrunPagePosNum);
                }

                int currentPosToIdx = selected_coworker_idx % coworker_page_per_count;
                coworker_buttons[currentPosToIdx].Select();
                yield return new WaitForSeconds(0.25f);                
            }

            yield return new WaitForSeconds(Time.deltaTime);
        }
    }
    #endregion

    #region 추가 함수
    public int Return_item_in_page(int idx, int page_per_count)
    {
        return idx / page_per_count;
    }
    /// <summary>
    /// Integer division: 7 items at 6 per page gives 1, and 12 items gives 2. Callers compare the
    /// current page against this.
    /// </summary>
    public int Return_max_page(int item_count, int page_per_count)
    {
        return item_count / page_per_count;
    }
    public int Button_index_at_list(Button[] list, Button btn)
    {
        for (int i = 0; i < list.Length; i++)
        {
            if (list[i] == btn)
                return i;
        }
        return -1;
    }

    /// <summary>
    /// Each enemy entry is revealed once the matching opened level passes a threshold. Entries 4
    /// and 5 share one threshold. Any index above 6 is never shown.
    /// </summary>
    public bool IsCheckCanShowEnemyInfo(int idx)
    {
        switch (idx)
        {
            case 0:
                if (parasolOpenedLV <= 1)
                {
                    return false;
                }
                return true;

            case 1:
                if (parasolOpenedLV <= 2)
                {
                    return false;
                }
                return true;

            case 2:
                if (sparkOpenedLV <= 1)
                {
                    return false;
                }
                return true;

            case 3:
                if (sparkOpenedLV <= 2)
                    return false;
                return true;

            case 4:
            case 5:
                if (lormevanOpenedLV <= 1)
                    return false;
                return true;

            case 6:
                if (lormevanOpenedLV <= 2)
                    return false;
                return true;
            default:
                return false;
        }
    }

    public void SetNotReadMarkInEnemyDatas(int pageIndex)
    {
        bool IsPageNotReadMark = false;

        int startIndex = pageIndex * enemy_page_per_count;
        // The end is capped at the entry count, so marks on buttons for missing entries are left
        // untouched. constIndex is the page-local button index.
        int endIndex = ((pageIndex + 1) * enemy_page_per_count) > showEnemyIndex ? showEnemyIndex : ((pageIndex + 1) * enemy_page_per_count);
        int constIndex = 0;

        for (int i = startIndex; i < endIndex; i++)
        {
            var enemyNotReadMark = enemy_buttons[constIndex].transform.Find("Not_read_mark").gameObject;

            if (IsCheckCanShowEnemyInfo(i) && BattleStaticData.valkyries_data_seen_list[i] == false)
            {
                enemyNotReadMark.SetActive(true);
                IsPageNotReadMark = true;
            }
            else
                enemyNotReadMark.SetActive(false);

            constIndex++;
        }

        // The tab-2 mark reflects only the unread entries on the given page.
        var not_read_mark = menu_buttons[2].transform.Find("Not_read_mark").gameObject;

        if (IsPageNotReadMark)
        {
            not_read_mark.SetActive(true);
        }
        else
            not_read_mark.SetActive(false);
    }

    private bool IsCoworkerMaxPage(int currentPage)
    {
        int maxLength = 1;
        // Example: 8 entries at 6 per page gives 1 + 2 = 3.
        maxLength += C_GM_coworker_name_DT.CountEntities % coworker_page_per_count;

        return currentPage == maxLength;
    }

    #endregion
}
