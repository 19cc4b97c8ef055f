/*
 * Runs the lobby meta-upgrade screen. It loads each upgrade's saved level and reads prices and
 * per-level values from the upgrade tables, keyed by each slot GameObject's name. The player buys
 * or refunds levels with the coin count held by Infinity_mode_data_manager. Levels live in
 * BattleStaticData.upgrade_elements_lv, and the value for the current level lives in
 * upgrade_elements_value under the name plus "_value". Update_upgrade_info recomputes those values
 * and redraws the grid, the detail panel and the buttons after each change. Apply_upgrade pushes
 * stat effects into CombatFomulas through Reset_lobby_modifier at Start and on panel close, so a
 * purchase reaches the character stats only at those points.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using MoreMountains.Feedbacks;
using TMPro;
using UnityEngine.UI;
using DG.Tweening;
using DarkTonic.MasterAudio;
using Dorsatra.Roguelike.TopDown_Custom;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using PixelCrushers.DialogueSystem;
using Kryz.CharacterStats;

public class Infinite_upgrade_manager : MMMonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it points at whichever instance woke last.
    /// </summary>
    public static Infinite_upgrade_manager instance;

    /// <summary>
    /// Upgrade slots in display order. Each GameObject's name is the key for the price and
    /// description tables, the save key and the BattleStaticData entries, and each slot needs
    /// Image, Level_checker and Lock_chain children and a Selectable. Names must be unique because
    /// they are added to dictionaries with Add.
    /// </summary>
    [MMInspectorGroupAttribute("기본 정보", true, 9)]

    public GameObject[] upgrade_elements;

    public Sprite[] no_checked_image;

    public Sprite[] checked_image;

    /// <summary>
    /// Index of the slot whose details the panel shows; it indexes both upgrade_elements and
    /// upgrade_locks, and only Set_upgrade_node changes it.
    /// </summary>
    protected int current_idx;

    public TextMeshProUGUI ethereum_text;

    public GameObject upgrade_panel;

    public TextMeshProUGUI upgrade_name_txt;

    public TextMeshProUGUI upgrade_description_txt;

    public Image selected_upgrade_img;

    public Image select_mark;

    public Button upgrade_button;

    public Button refund_button;

    public Button close_button;

    public TextMeshProUGUI upgrade_price;

    public GameObject ask_panel;

    public Color normal_color;

    public Color selected_color;

    /// <summary>
    /// Parallel to upgrade_elements by index; a slot whose is_content_lock is set shows a chain and
    /// can't be bought.
    /// </summary>
    public Content_lock[] upgrade_locks;

    public GameObject refund_all_btn;

    /// <summary>
    /// Maps each slot name to the last index of its price list; filled in Start and read by the
    /// achievement check.
    /// </summary>
    protected Dictionary<string, int> upgrade_max_levels = new Dictionary<string, int>();

    public bool is_set_upgrade = false;

    /// <summary>
    /// Mirrors current_idx as set by Set_upgrade_node.
    /// </summary>
    public int current_selected_upgrade_name;

    /// <summary>
    /// True while the refusal shake tween runs, so repeated failed purchases don't start
    /// overlapping shakes; the tween's onComplete clears it.
    /// </summary>
    private bool is_shake_btn = false;

    /// <summary>
    /// Each of these five fields holds the modifier Apply_upgrade added for its stat, so
    /// Reset_lobby_modifier can remove exactly that one; null means nothing is applied for that
    /// stat.
    /// </summary>
    private StatModifier Upgrade_move_speed_modifier = null;

    private StatModifier Upgrade_attack_speed_modifier = null;

    private StatModifier Upgrade_totalDamage_modifier = null;

    private StatModifier Upgrade_closedEnemy_extraDamage_modifier = null;

    private StatModifier Upgrade_coolDownHaste_modifier = null;

    private void Awake(){
        instance = this;
    }

    void Start(){

        // Order matters: levels must be loaded before the max-level map and Update_upgrade_info
        // look them up by name, and Update_upgrade_info fills the value entries that
        // Reset_lobby_modifier then applies.
        Load_upgrade_datas();

        for(int i=0; i < upgrade_elements.Length; i++) {
            C_Meta_upgrade_price_DT upgrade_info = C_Meta_upgrade_price_DT.GetEntity(upgrade_elements[i].name);
            // Max level is the last index of the price list, since index 0 is the unbought level;
            // a list of 4 prices gives max level 3.
            upgrade_max_levels.Add(upgrade_elements[i].name, upgrade_info.F_i_price_per_level.Count-1);
        }

        Update_upgrade_info();

        TopDown_custom_myCharacter.instance.Set_character();

        // Applies the loaded upgrades to the character stats once on entering the lobby.
        Reset_lobby_modifier();
    }

    public void On_open_upgrade_panel() {
        StartCoroutine(Open_upgrade_panel_co());
    }
    
    /// <summary>
    /// Waits one frame before selecting the first slot, so the selection happens after the panel
    /// activation in the current frame, then refreshes the display.
    /// </summary>
    IEnumerator Open_upgrade_panel_co() {
        yield return null;
        upgrade_elements[0].GetComponent<Selectable>().Select();
        Update_upgrade_info();
    }

    /// <summary>
    /// Shows the details of the slot under node without changing current_idx, so a purchase still
    /// targets the slot last set by Set_upgrade_node; if node is not in upgrade_elements, the first
    /// slot is shown.
    /// </summary>
    public void Highlight_upgrade(GameObject node){

        int idx= 0;

        for(int i=0; i<upgrade_elements.Length; i++) {
            if(node == upgrade_elements[i]) {
                idx = i;
            }
        }

        string element_name = upgrade_elements[idx].name;

        int upgrade_level;
        int upgrade_max_level;
        int[] upgrade_prices;
        float[] upgrade_increases;
        float[] upgrade_second_increases;

        
        Return_upgrade_info(element_name, out upgrade_level, out upgrade_max_level, out upgrade_prices,
                        out upgrade_increases, out upgrade_second_increases);

        Show_upgrade_info(idx, upgrade_level, upgrade_max_level, upgrade_prices,
                upgrade_increases, upgrade_second_increases);

        //현재 업그레이드 항목 Highlight
        Select_marking();
    }


    /// <summary>
    /// Makes idx the current slot for purchases, refunds and the ask panel, and shows its details.
    /// </summary>
    public void Set_upgrade_node(int idx) {

        current_selected_upgrade_name = idx; //data 컨트롤러용 인덱스

        current_idx = idx; //업그레이드 한 번에 디스플레이 하기 위한 것

        string element_name = upgrade_elements[idx].name;

        int upgrade_level=0;
        int upgrade_max_level =0;
        int[] upgrade_prices = null;
        float[] upgrade_increases = null;
        float[] upgrade_second_increases = null;

        Return_upgrade_info(element_name, out upgrade_level, out upgrade_max_level, out upgrade_prices,
                        out upgrade_increases, out upgrade_second_increases);

        Show_upgrade_info(idx, upgrade_level, upgrade_max_level, upgrade_prices,
                upgrade_increases, upgrade_second_increases);

        Select_marking();

    }


    /// <summary>
    /// Redraws only the detail panel for current_idx, without touching the grid or the stored
    /// values.
    /// </summary>
    public void Show_current_upgrade_info() {

        string element_name = upgrade_elements[current_idx].name;

        int upgrade_level=0;
        int upgrade_max_level=0;
        int[] upgrade_prices = null;
        float[] upgrade_increases = null;
        float[] upgrade_second_increases = null;

        Return_upgrade_info(element_name, out upgrade_level, out upgrade_max_level, out upgrade_prices,
                        out upgrade_increases, out upgrade_second_increases);

        Show_upgrade_info(current_idx, upgrade_level, upgrade_max_level, upgrade_prices,
                upgrade_increases, upgrade_second_increases);
    }

    /// <summary>
    /// 업그레이드 UI에 에테리움양, 데이터 업데이트.
    /// </summary>
    public void Update_upgrade_info() {

        ethereum_text.text = Infinity_mode_data_manager.Instance.current_coin.ToString();

        int current_level = 0;
        int current_max_level = 0;
        int[] current_prices = null;
        float[] current_increases = null;
        float[] current_second_increases = null;

        refund_all_btn.SetActive(false);

        // For every slot this refreshes its stored value, its level pips and the refund-all
        // button; the current slot's data is kept for the detail panel drawn after the loop.
        for(int i=0; i<upgrade_elements.Length; i++) {
            Meta_upgrade_level_checker[] checkers = 
                upgrade_elements[i].transform.Find("Level_checker").GetComponentsInChildren<Meta_upgrade_level_checker>();

            int upgrade_level;
            int upgrade_max_level;
            int coin = Infinity_mode_data_manager.Instance.current_coin;
            int[] upgrade_prices;
            float[] upgrade_increases;
            float[] upgrade_second_increases;
        

            Return_upgrade_info(upgrade_elements[i].name, out upgrade_level, out upgrade_max_level, out upgrade_prices,
                            out upgrade_increases, out upgrade_second_increases);

            // The stored value is the table value at the current level, so level 2 with values {0,
            // 5, 10} stores 10; Apply_upgrade reads it later.
            BattleStaticData.upgrade_elements_value[string.Format("{0}_value", upgrade_elements[i].name)] 
                            = upgrade_increases[upgrade_level];

            // The refund-all button stays visible if any slot has at least one level bought.
            if(upgrade_level > 0) {
                if(refund_all_btn.activeSelf == false) {
                    refund_all_btn.SetActive(true);
                }
                
            }

            // Pip j is lit when the level is at least j+1, so level 2 lights the first two pips.
            for(int j=0; j< checkers.Length; j++) {
                if(upgrade_level < j + 1) {
                    checkers[j].Check_level(false);
                }else {
                    checkers[j].Check_level(true);
                }
            }

            //현재 어떤 업그레이드 창을 선택하려는가
            if(current_idx == i) {

                current_level = upgrade_level;
                current_max_level = upgrade_max_level;
                current_prices = upgrade_prices;
                current_increases = upgrade_increases;
                current_second_increases = upgrade_second_increases;

                

            }

        }
        

        Show_upgrade_info(current_idx, current_level, current_max_level, current_prices,
                                    current_increases, current_second_increases);

        //현재 구현된 업그레이드 중 최대 레벨에 도달한 게 몇 개인지 체크.
        Check_all_upgrade_achievement();
    }

    //업그레이드 정보 반환


    protected void Return_upgrade_info(string id, out int level, out int max_level, out int[] prices, 
                                            out float[] increases, out float[] second_increases) {

        // The level comes from BattleStaticData; when the table has no entry for id, every output
        // is reset to zero or null.
        level = BattleStaticData.upgrade_elements_lv[id];


        C_Meta_upgrade_price_DT upgrade_info = C_Meta_upgrade_price_DT.GetEntity(id);

        if(upgrade_info == null) {
            level = 0;
            max_level = 0;
            prices = null;
            increases = null;
            second_increases = null;

            return;
        }

        // Max level here is the last index of the value list, while Start and the purchase checks
        // use the price list, so both lists need the same length.
        max_level = upgrade_info.F_f_value_per_level.Count-1;

        prices = upgrade_info.F_i_price_per_level.ToArray();

        increases = upgrade_info.F_f_value_per_level.ToArray();

        // Second values are optional; null means the description uses only one placeholder.
        if(upgrade_info.F_f_second_value_per_level != null) {
            second_increases = upgrade_info.F_f_second_value_per_level.ToArray();
        }else {
            second_increases = null;
        }

    }

    //업그레이드 정보 보여주기
    protected void Show_upgrade_info(int idx, int level, int max_level, int[] prices, 
                    float[] increases, float[] second_increases) {

        // Refreshes the lock visuals on every slot first, since every redraw of the panel goes
        // through here.
        Lock_upgrades();

        // A locked slot shows a placeholder name and a localized notice, hides the buy button and
        // makes the preview image fully transparent instead of changing its sprite.
        if(upgrade_locks[idx].is_content_lock) {
            upgrade_name_txt.text = "???";

            upgrade_description_txt.text = Infinity_mode_data_manager.Instance.Get_localized_text("System_text_DT", 
                                "Released_official");

            upgrade_button.gameObject.SetActive(false);

            selected_upgrade_img.color = new Color(selected_upgrade_img.color.r, selected_upgrade_img.color.g,
                    selected_upgrade_img.color.b, 0.0f);

            return;

        }

        selected_upgrade_img.sprite = upgrade_elements[idx].transform.Find("Image").GetComponent<Image>().sprite;

        selected_upgrade_img.color = new Color(selected_upgrade_img.color.r, selected_upgrade_img.color.g,
                    selected_upgrade_img.color.b, 1.0f);
        
        upgrade_name_txt.text = Infinity_mode_data_manager.Instance.Get_localized_text("Meta_upgrade_name_DT",
            upgrade_elements[idx].name);

        // The localized description is a format string: {0} takes the main value and {1} takes the
        // second value when one exists.
        string description = Infinity_mode_data_manager.Instance.Get_localized_text("Meta_upgrade_description_DT",
            upgrade_elements[idx].name);

        C_Meta_upgrade_description_DT upgrade_description = C_Meta_upgrade_description_DT.GetEntity(upgrade_elements[idx].name);

        string increases_text = increases[level].ToString();

        string second_increases_text =null;

        if(second_increases != null) {
            second_increases_text = second_increases[level].ToString();
        }

        // When the table marks the upgrade as a percent, a % is appended to each shown number.
        if(upgrade_description.F_b_is_percent) {
            increases_text = string.Format("{0}%", increases_text);

            if(second_increases != null) {
                second_increases_text = string.Format("{0}%", second_increases_text);
            }
            
        }

        bool second_increase_percent = false;

        // Below max level the text shows the current value in gray and, if the next level raises
        // it, an arrow to the next value in green. With percent values {0, 5, 10} at level 1 this
        // gives "+5%" in gray, then "+10%" in green; at level 0 the current value gets no plus
        // sign.
        if(level < max_level) {
            // The rise is checked separately for each list, so a level where a value doesn't rise
            // shows only the gray current value.
            bool increase_percent = increases[level + 1] > increases[level] ? true : false;

            if(second_increases != null) {
                second_increase_percent = second_increases[level + 1] > second_increases[level] ? true : false;
            }

            string increases_percent_text = increases[level + 1].ToString();

            string second_increases_percent_text = null;

            if(second_increases != null) {
                second_increases_percent_text = second_increases[level + 1].ToString();
            }

            if(upgrade_description.F_b_is_percent) {
                increases_percent_text = string.Format("{0}%", increases_percent_text);

                if(second_increases != null) {
                    second_increases_percent_text = string.Format("{0}%", second_increases_percent_text);
                }
                
            }

            if(level > 0) {
                increases_text = string.Format("+{0}", increases_text);

                if(second_increases != null) {
                    second_increases_text = string.Format("+{0}", second_increases_text);
                }
                
            }

            if(increase_percent) {
                increases_text = string.Format("<color=#969696>{0}</color>" + " → "
                                     + "<color=green>+{1}</color>", increases_text, increases_percent_text);
            }else {
                increases_text = string.Format("<color=#969696>{0}</color>", increases_text);
            }

            if(second_increases != null) {
                if(second_increase_percent) {
                    second_increases_text = string.Format("<color=#969696>{0}</color>" + " → "
                                    + "<color=green>+{1}</color>", second_increases_text, second_increases_percent_text);
                }else {
                    second_increases_text = string.Format("<color=#969696>{0}</color>", second_increases_text);
                }
            }
            
        }else {
            // At max level only the current value is shown, in green with a plus sign.
            increases_text = string.Format("<color=green>+{0}</color>", increases_text);

            if(second_increases != null) {
                second_increases_text = string.Format("<color=green>+{0}</color>", second_increases_text);
            }
            
        }

        string combined_description = null; 

        if(second_increases != null) {
            combined_description = string.Format(description, increases_text, second_increases_text);
        }else {
            combined_description = string.Format(description, increases_text);
        }
        
        upgrade_description_txt.text = combined_description;

        // The price label is the button's first TextMeshProUGUI child, looked up even when
        // inactive.
        TextMeshProUGUI txt = upgrade_button.GetComponentInChildren<TextMeshProUGUI>(true);

        upgrade_button.gameObject.SetActive(true);

        // At max level the buy button is hidden and refund is offered; the MAX text goes to the
        // hidden button's label.
        if(level == max_level) {
            upgrade_button.gameObject.SetActive(false);
            txt.text = "MAX";
            refund_button.gameObject.SetActive(true);

            return;
        }

        // Re-enables the button, which Update_ask_panel disables at max level.
        upgrade_button.interactable = true;

        upgrade_button.gameObject.SetActive(true);

        string str = prices[level+1].ToString();

        // The next level's price turns red when coins fall short, for example a price of 300 with
        // 250 coins.
        if(prices[level+1] > Infinity_mode_data_manager.Instance.current_coin) {
            str = string.Format("<color=red>{0}</color>", str);
        }

        txt.text = str;
        
            
        // Refund is offered only once at least one level is bought.
        if(level > 0) {
            refund_button.gameObject.SetActive(true);
        }else {
            refund_button.gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// Refunds every slot to level 0 and then redraws once more; each Refund also redraws on its
    /// own.
    /// </summary>
    public void Initial_upgrades() {
        for(int i=0; i<upgrade_elements.Length; i++) {
            Refund(upgrade_elements[i].name);
        }
        Update_upgrade_info();
    }

    //특정 타입 업그레이드 환급
    protected void Refund(string element_name) {

        // Nothing happens at level 0 or when the table has no entry for the name.
        int upgrade_level = BattleStaticData.upgrade_elements_lv[element_name];

        if(upgrade_level == 0) {
            return;
        }

        C_Meta_upgrade_price_DT upgrade_info = C_Meta_upgrade_price_DT.GetEntity(element_name);

        if(upgrade_info == null) {
            return;
        }

        int price = 0;

        // Sums the prices of levels 1 through the current level, skipping index 0: with prices {0,
        // 100, 200, 300} at level 2 it returns 200 + 100 = 300 coins.
        for(int i=upgrade_level; i>0; i--) {
            price += upgrade_info.F_i_price_per_level[i];
        }

        int coin = Infinity_mode_data_manager.Instance.current_coin;

        coin += price;

        Infinity_mode_data_manager.Instance.Set_current_coin(coin);

        // Both the level and its stored value are cleared; stat modifiers already applied stay
        // until Reset_lobby_modifier runs.
        BattleStaticData.upgrade_elements_lv[element_name] = 0;

        BattleStaticData.upgrade_elements_value[string.Format("{0}_value", element_name)] = 0.0f;

        Update_upgrade_info();

        // Also refreshes the ask panel's price and navigation, whether or not that panel is open.
        Update_ask_panel();

    }

    //현재 업그레이드창에 띄워진 업그레이드 환급.
    public void Refund_current_upgrade() {

        string element_name = "";

        for(int i=0; i<upgrade_elements.Length; i++) {
            if(current_idx == i) {
                element_name = upgrade_elements[i].name;
            }
        }

        Refund(element_name);
    }

    //특정 타입 업그레이드
    public void Upgrade(string element_name) {

        // The lock checked is the current slot's, not that of element_name's own slot.
        if(upgrade_locks[current_idx].is_content_lock) {
            return;
        }

        int upgrade_level = BattleStaticData.upgrade_elements_lv[element_name];

        C_Meta_upgrade_price_DT upgrade_info = C_Meta_upgrade_price_DT.GetEntity(element_name);

        if(upgrade_info == null) {
            return;
        }

        int coin = Infinity_mode_data_manager.Instance.current_coin;

        // Refuses when the next index is past the price list (already at max) or coins are below
        // the next level's price; the short-circuit keeps the price lookup from running at max
        // level.
        if((upgrade_level +1 >= upgrade_info.F_i_price_per_level.Count) || (coin < upgrade_info.F_i_price_per_level[upgrade_level+1])) {

            if(!is_shake_btn) {
                is_shake_btn = true;
                // SetUpdate(true) makes the shake run independent of Time.timeScale, so it also
                // plays while the game is paused.
                upgrade_button.transform.DOShakePosition(0.5f, 10.0f, 10, 90.0f, false, true).SetUpdate(true).
                    onComplete += () => {
                        is_shake_btn = false;
                    };
            }

            return;
        }

        MasterAudio.PlaySoundAndForget("Buy");

        // The level is raised first, so the charge is the new level's price: from level 1 with
        // prices {0, 100, 200} the cost is 200.
        upgrade_level += 1;

        coin -= upgrade_info.F_i_price_per_level[upgrade_level];

        Infinity_mode_data_manager.Instance.Set_current_coin(coin);

        //현재 선택꺼에서 선제적으로 처리됨. 인자 있을 필요가 없다.
        BattleStaticData.upgrade_elements_lv[element_name] = upgrade_level;

        // Update_upgrade_info writes the new level's value into upgrade_elements_value; the
        // character stats change only when Reset_lobby_modifier runs.
        Update_upgrade_info();

        Update_ask_panel();
    }

    /// <summary>
    /// Uses the same purchase rules as Upgrade(string) for the slot at current_idx, with a
    /// different sound and no ask-panel refresh; afterwards the slot is reselected on the next
    /// frame so keyboard or gamepad focus stays on it.
    /// </summary>
    public void Upgrade() {

        if(upgrade_locks[current_idx].is_content_lock) {
            return;
        }

        int coin = Infinity_mode_data_manager.Instance.current_coin;

        string element_name = upgrade_elements[current_idx].name;
        int upgrade_level = BattleStaticData.upgrade_elements_lv[element_name];

        C_Meta_upgrade_price_DT upgrade_info = C_Meta_upgrade_price_DT.GetEntity(element_name);

        if(upgrade_info == null) {
            return;
        }

        if((upgrade_level +1 >= upgrade_info.F_i_price_per_level.Count) || (coin < upgrade_info.F_i_price_per_level[upgrade_level+1])) {

            if(!is_shake_btn) {
                is_shake_btn = true;
                upgrade_button.transform.DOShakePosition(0.5f, 10.0f, 10, 90.0f, false, true).SetUpdate(true).
                    onComplete += () => {
                        is_shake_btn = false;
                    };
            }

            return;
        }

        MasterAudio.PlaySoundAndForget("Purchase");

        upgrade_level += 1;

        coin -= upgrade_info.F_i_price_per_level[upgrade_level];

        Infinity_mode_data_manager.Instance.Set_current_coin(coin);

        //현재 선택꺼에서 선제적으로 처리됨. 인자 있을 필요가 없다.
        BattleStaticData.upgrade_elements_lv[element_name] = upgrade_level;

        Update_upgrade_info();

        StartCoroutine(Reselect_button(upgrade_elements[current_idx].GetComponent<Selectable>()));
    }

    IEnumerator Reselect_button(Selectable btn) {
        yield return null;
        btn.Select();
    }

    public void Open_upgrade_panel() {
        upgrade_panel.SetActive(true);

        
    }

    /// <summary>
    /// Closing is where bought levels reach the character: the character is set again, and every
    /// tracked modifier is removed and reapplied from the stored values.
    /// </summary>
    public void Close_upgrade_panel() {
        upgrade_panel.SetActive(false);
        
        TopDown_custom_myCharacter.instance.Set_character();

        Reset_lobby_modifier();
    }

    public void Select_current_element() {
        upgrade_elements[current_idx].GetComponent<Selectable>().Select();
    }

    /// <summary>
    /// Shows ask_panel and fills it for the slot at current_idx.
    /// </summary>
    public void Open_ask_panel() {
        ask_panel.SetActive(true);

        Update_ask_panel();
    }


    /// <summary>
    /// Fills the price label and wires button navigation for the current slot; it shares
    /// upgrade_button and refund_button with the detail panel.
    /// </summary>
    public void Update_ask_panel() {

        int upgrade_level;
        int upgrade_max_level;
        int[] upgrade_prices;
        float[] upgrade_increases;
        float[] upgrade_second_increases;

        
        Return_upgrade_info(Return_current_element_name(current_idx), out upgrade_level, 
                out upgrade_max_level, out upgrade_prices, out upgrade_increases, out upgrade_second_increases);

        // At or above max level the price reads MAX and the buy button can't be pressed.
        if(upgrade_level >= upgrade_max_level) {
            upgrade_price.text = "MAX";

            upgrade_button.interactable = false;
        }else {

            string txt = upgrade_prices[upgrade_level+1].ToString();

            if(Infinity_mode_data_manager.Instance.current_coin < upgrade_prices[upgrade_level+1]) {
                txt = string.Format("<color=red>{0}</color>", txt);
            }
            
            upgrade_price.text = txt.ToString();
        }

        // At level 0 the refund label text is wrapped in a red color tag.
        if(upgrade_level == 0) {
            var txt = refund_button.GetComponentInChildren<TextMeshProUGUI>(true);

            txt.text = string.Format("<color=red>{0}</color>", txt.text);
        }

        upgrade_button.Select();

        // Navigation is a struct, so it is copied, edited and assigned back at the end.
        var upgrade_nav = upgrade_button.navigation;

        var close_nav = close_button.navigation;

        // With nothing to refund, the refund button is hidden and buy and close point at each
        // other; otherwise refund sits between them.
        if(upgrade_level == 0) {
            refund_button.gameObject.SetActive(false);
            upgrade_nav.selectOnRight = close_button;
            upgrade_nav.selectOnLeft = null;

            close_nav.selectOnLeft = upgrade_button;
            close_nav.selectOnRight = null;
        }else {
            refund_button.gameObject.SetActive(true);
            upgrade_nav.selectOnRight = refund_button;
            upgrade_nav.selectOnLeft = null;

            close_nav.selectOnLeft = refund_button;
            close_nav.selectOnRight = null;
        }

        upgrade_button.navigation = upgrade_nav;
        close_button.navigation = close_nav;
    }

    /// <summary>
    /// Returns an empty string when idx is outside the slot range.
    /// </summary>
    public string Return_current_element_name(int idx) {

        for(int i=0; i< upgrade_elements.Length; i++) {
            if(i == idx) {
                return upgrade_elements[i].name;
            }
        }

        return "";
    }

    /// <summary>
    /// Removes each tracked modifier and clears its field, so the null checks in Apply_upgrade add
    /// a fresh one from the current stored values and a changed level doesn't stack on the old
    /// modifier.
    /// </summary>
    public void Reset_lobby_modifier() {
        if(Upgrade_move_speed_modifier != null) {
            CombatFomulas.Remove_moveSpeed_bonus_up(Upgrade_move_speed_modifier);
            Upgrade_move_speed_modifier = null;
        }

        if(Upgrade_attack_speed_modifier != null) {
            CombatFomulas.Remove_atk_speed_bonus_up(Upgrade_attack_speed_modifier);
            Upgrade_attack_speed_modifier = null;
        }

        if(Upgrade_totalDamage_modifier != null) {
            CombatFomulas.Remove_Total_damage_bonus_modifier(Upgrade_totalDamage_modifier);
            Upgrade_totalDamage_modifier = null;
        }

        if(Upgrade_closedEnemy_extraDamage_modifier != null) {
            // The close-enemy flag is cleared together with its modifier; Apply_upgrade sets it
            // again if the value is still positive.
            TopDown_custom_myCharacter.instance.isClosedExtraDamageOn = false;
            CombatFomulas.Remove_closedEnemy_damageBonus_modifier(Upgrade_closedEnemy_extraDamage_modifier);
            Upgrade_closedEnemy_extraDamage_modifier = null;
        }

        if(Upgrade_coolDownHaste_modifier != null) {

            CombatFomulas.Remove_coolDown_up(Upgrade_coolDownHaste_modifier);
            Upgrade_coolDownHaste_modifier = null;
        }

        Apply_upgrade();
        
        
    }

    /// <summary>
    /// Reads each stored value by a fixed key, so each of these names must be a slot name plus
    /// "_value", or the dictionary lookup throws. Returns early when the data manager doesn't
    /// exist.
    /// </summary>
    public virtual void Apply_upgrade() {

        if(Infinity_mode_data_manager.Instance == null) {
            return;
        }

        GameObject player = GameObject.FindGameObjectWithTag("Player");

        // Zero means not bought; only positive values are applied.
        if(BattleStaticData.upgrade_elements_value["Upgrade_max_health_value"] > 0) {

            CombatFomulas.Add_health_bonus_up(BattleStaticData.upgrade_elements_value["Upgrade_max_health_value"]);
        }

        if(BattleStaticData.upgrade_elements_value["Upgrade_move_speed_value"] > 0) {
            // The field check adds at most one live modifier per tracked stat between resets.
            if(Upgrade_move_speed_modifier == null) {
                Upgrade_move_speed_modifier = CombatFomulas.Add_moveSpeed_bonus_up(BattleStaticData.upgrade_elements_value["Upgrade_move_speed_value"]);
            }
            
        }

        if(BattleStaticData.upgrade_elements_value["Upgrade_attack_speed_value"] > 0) {
            if(Upgrade_attack_speed_modifier == null) {
                Upgrade_attack_speed_modifier = CombatFomulas.Add_atk_speed_bonus_up(BattleStaticData.upgrade_elements_value["Upgrade_attack_speed_value"]);
            }
            
        }

        if(BattleStaticData.upgrade_elements_value["Upgrade_revive_value"] > 0) {
            // The revive value is truncated to an int and added to the character's life count; 2.0
            // adds 2 lives.
            int revive_num = (int)BattleStaticData.upgrade_elements_value["Upgrade_revive_value"];

            TopDown_custom_myCharacter.instance.life += revive_num;
        }

        
        if(BattleStaticData.upgrade_elements_value["Upgrade_exp_drop_value"] > 0) {
            CombatFomulas.Add_Xp_amount_bonus(BattleStaticData.upgrade_elements_value["Upgrade_exp_drop_value"]);
        }

        if(BattleStaticData.upgrade_elements_value["Upgrade_ethereum_drop_value"] > 0) {
            CombatFomulas.Add_Gold_drop_chance_bonus(BattleStaticData.upgrade_elements_value["Upgrade_ethereum_drop_value"]);
        }

        if(BattleStaticData.upgrade_elements_value["Upgrade_magnet_range_value"] > 0) {

            CombatFomulas.Add_Xp_range_bonus(BattleStaticData.upgrade_elements_value["Upgrade_magnet_range_value"]);
            
        }

        if(BattleStaticData.upgrade_elements_value["Upgrade_totalDamage_value"] > 0) {
            if(Upgrade_totalDamage_modifier == null) {
                float x = BattleStaticData.upgrade_elements_value["Upgrade_totalDamage_value"];
                Upgrade_totalDamage_modifier = CombatFomulas.Total_damage_bonus_modifier(x);
            }
            
        }

        if(BattleStaticData.upgrade_elements_value["Upgrade_coolDownHaste_value"] > 0) {
            if(Upgrade_coolDownHaste_modifier == null) {
                float cooldownHaste = BattleStaticData.upgrade_elements_value["Upgrade_coolDownHaste_value"];
                Upgrade_coolDownHaste_modifier = CombatFomulas.Add_coolDown_up(cooldownHaste);
            }
            
        }

        // The close-enemy bonus is switched on by the rounded value but applied with the raw one,
        // so 0.4 rounds to 0 and leaves it off, while 1.2 enables it with 1.2.
        int enemy_extraDamageOn =  Mathf.RoundToInt(BattleStaticData.upgrade_elements_value["Upgrade_closedEnemy_extraDamage_value"]);
        if(enemy_extraDamageOn > 0) {
            
            if(Upgrade_closedEnemy_extraDamage_modifier == null) {
                TopDown_custom_myCharacter.instance.isClosedExtraDamageOn = true;
                float extra = BattleStaticData.upgrade_elements_value["Upgrade_closedEnemy_extraDamage_value"];

                Upgrade_closedEnemy_extraDamage_modifier = CombatFomulas.Add_closedEnemy_damageBonus_modifier(extra);
            }
            

        }
        if(enemy_extraDamageOn <= 0) {
            TopDown_custom_myCharacter.instance.isClosedExtraDamageOn = false;
        }

        if(BattleStaticData.upgrade_elements_value["Upgrade_penaltyWhenStart_damageBonus_value"] > 0) {
            // Applied only outside the scene named Lobby_scene, so the lobby never sets the start
            // penalty flag.
            if (SceneManager.GetActiveScene().name != "Lobby_scene")
            {
                TopDown_custom_myCharacter.instance.isStartPenaltyOn = true;
                CombatFomulas.Boss_damage_bonus_modifier(BattleStaticData.upgrade_elements_value["Upgrade_penaltyWhenStart_damageBonus_value"]);
            }
            
        }

        if(BattleStaticData.upgrade_elements_value["Upgrade_dodge_chance_value"] > 0) {

            CombatFomulas.Add_dodge_percentage_modifier(BattleStaticData.upgrade_elements_value["Upgrade_dodge_chance_value"]);
            
        }

        if(BattleStaticData.upgrade_elements_value["Upgrade_legendAddon_spawnChance_value"] > 0) {

            CombatFomulas.Add_LegendUpgrade_popUpWeight(BattleStaticData.upgrade_elements_value["Upgrade_legendAddon_spawnChance_value"]);
            
        }

        if(BattleStaticData.upgrade_elements_value["Upgrade_recoverHealth_whenBossStart_value"] > 0) {
            float recoverHealth = BattleStaticData.upgrade_elements_value["Upgrade_recoverHealth_whenBossStart_value"];

            // The heal runs when the character raises Delegate_boss_start, with the value rounded
            // to whole health.
            TopDown_custom_myCharacter.instance.Delegate_boss_start += () => {
                TopDown_custom_myCharacter.instance._health.Heal_health(Mathf.RoundToInt(recoverHealth));
            };
            
            
        }

        // Set only when the method runs to the end, not on the early return.
        is_set_upgrade = true;
    }

    /// <summary>
    /// Rebuilds both dictionaries: levels come from the save under each slot name, and values start
    /// at 0 until Update_upgrade_info fills them from the tables. Clearing first lets this run
    /// again without Add failing on existing keys.
    /// </summary>
    public void Load_upgrade_datas() {
        BattleStaticData.upgrade_elements_lv.Clear();
        BattleStaticData.upgrade_elements_value.Clear();

        for(int i=0; i < upgrade_elements.Length; i++) {
            //현재 에셋의 이름이 DB 이름임. 꼭 맞출 것.
            string upgrade_name = upgrade_elements[i].name;

            BattleStaticData.upgrade_elements_lv.Add(upgrade_name, 
                ES3.Load<int>(upgrade_name));

            string full_name = string.Format("{0}_value", upgrade_elements[i].name);

            BattleStaticData.upgrade_elements_value.Add(full_name, 0.0f);
        }
        
    }

    /// <summary>
    /// Saves each level under its slot name and each value under the name plus "_value";
    /// Load_upgrade_datas reads back only the levels.
    /// </summary>
    public void Save_upgrade_datas() {

        string[] keys = new string[BattleStaticData.upgrade_elements_lv.Count];
        BattleStaticData.upgrade_elements_lv.Keys.CopyTo(keys, 0);

        for(int i=0; i < keys.Length; i++) {

            //lv에 저장되어 있는 키는 원본 데어터 Name과 더불어 value key 값과 같아야 한다. 절대 놓치지 말 것.
            string element = keys[i];

            ES3.Save<int>(element, BattleStaticData.upgrade_elements_lv[element]);

            string full_name = string.Format("{0}_value", keys[i]);

            ES3.Save<float>(full_name, BattleStaticData.upgrade_elements_value[full_name]);
        }


    }

    /// <summary>
    /// Has no body, so the calls in Highlight_upgrade and Set_upgrade_node have no effect.
    /// </summary>
    protected void Select_marking() {
    }

    /// <summary>
    /// Legacy. Meta_up에 업그레이드 값 쓸 필요 없음.
    /// </summary>
    public void Reset_upgrade() {
    }

    /// <summary>
    /// Every slot is first reset to its unlocked look, then locked ones swap the image and pips for
    /// the chain; upgrade_locks must not be longer than upgrade_elements.
    /// </summary>
    public void Lock_upgrades() {
        for(int i=0; i<upgrade_locks.Length; i++) {
            upgrade_elements[i].transform.Find("Image").gameObject.SetActive(true);
            upgrade_elements[i].transform.Find("Level_checker").gameObject.SetActive(true);
            upgrade_elements[i].transform.Find("Lock_chain").gameObject.SetActive(false);

            if(upgrade_locks[i].is_content_lock) {
                upgrade_elements[i].transform.Find("Image").gameObject.SetActive(false);
                upgrade_elements[i].transform.Find("Level_checker").gameObject.SetActive(false);
                upgrade_elements[i].transform.Find("Lock_chain").gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// 현재 한계 레벨 까지 도달한 업그레이드 수 조사. 업적달성 알람 호출
    /// </summary>
    public void Check_all_upgrade_achievement() {
        //Steam 연결 안 되어 있으면 중단
        if(!Steam_complete_manager.Instance.Is_steam_logined()) {
            return;
        }

        if(upgrade_max_levels == null || upgrade_max_levels.Count==0) {
            return;
        }

        // One slot below its price-list max keeps the achievement from firing; while all slots are
        // maxed, the trigger call is made on every refresh.
        bool is_all_max_level = true;
        string[] keys = new string[upgrade_max_levels.Count];
        upgrade_max_levels.Keys.CopyTo(keys, 0);

        //모든 업글이 최대 레벨에 도달 했는가?
        for(int i=0; i < keys.Length; i ++) {
            is_all_max_level &= (BattleStaticData.upgrade_elements_lv[keys[i]] == upgrade_max_levels[keys[i]]);
        }

        if(is_all_max_level) {
            //업적 달성 아이콘 띄우기.
            Steam_complete_manager.Instance.TriggerAchievements("You're_all_grown_up");
        }
    }

}
