/*
 * UI button for one soul code on the upgrade screen. It shows whether the code is locked or
 * equipped and buys locked codes with coin. It equips or unequips unlocked codes in
 * Upgrade_soulcode_manager.instance.selected_soulcodes, a list with at most four entries that is
 * mirrored into BattleStaticData.equip_soulcodes, then asks the manager to refresh its views. It
 * also shows a synergy panel through SoulCodeManager for the clicked code. Buttons flagged
 * is_equiped_btn stand for slots and clear their own code and sprite when they held the last code.
 */
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using DarkTonic.MasterAudio;
using MoreMountains.Tools;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Soul_code_button : MMMonoBehaviour, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
{
    [MMInspectorGroup("기본", true, 10)]
    public string soul_code;
    public Image base_image;
    public GameObject lock_image;
    public GameObject selected_image;
    public Sprite empty_sprite;

    public bool is_unlock = false;

    public int set_box_idx;
    
    [MMInspectorGroup("장착된 버튼일때", true, 10)]
    public bool is_equiped_btn;
    public bool fix_color;
    public bool is_selected;
    public bool is_unpurchased;
    public GameObject selected_buy_slot_image;
    public GameObject normal_buy_slot_image;

    public Color lock_color = new Color(255, 255, 255, 30);
    public Color purchased_color = new Color(255, 255, 255, 255);

    public int price_equip_btn = 8000;

    private bool is_page_change = false;
    public float page_change_time = 0.3f;

 

    private void Awake() {
        // A child named Lock, when present, replaces whatever lock_image was set in the inspector.
        Transform lockTrans = transform.Find("Lock");
        if (lockTrans) {
            lock_image = lockTrans.gameObject;
        }
    }

    #region EventSystem Handler 
    public void OnPointerEnter(PointerEventData eventData) {
    }

    public void OnPointerExit(PointerEventData eventData) {
    }

    public void OnDeselect(BaseEventData eventData) {
        // Only clears the flag. The class does not implement IDeselectHandler, so this runs only
        // where it is wired in explicitly.
        is_selected = false;
    }

    /// <summary>
    /// Counts unscaled time, so the wait still finishes while the game is paused, then clears
    /// is_page_change.
    /// </summary>
    public IEnumerator Start_input_timer() {
        float timer = 0f;
        while (timer < page_change_time) {
            timer += Time.unscaledDeltaTime;
            yield return null;
        }
        is_page_change = false;
    }

    #endregion

    #region Monobehaviors
    private void Update() {

    }

    public void Check_lock_and_equip_soulcode(List<Content_lock_struct> list) {
        // Find returns the first entry whose content_name equals soul_code.
        if (list.Find(code => code.content_name.Equals(soul_code)).is_content_lock) {
            // The locked branch does not set is_unlock back to false.
            base_image.color = lock_color;
            if (lock_image) {
                lock_image.SetActive(true);
            }
        }
        else {
            is_unlock = true;
            base_image.color = purchased_color;
            if (lock_image) {
                lock_image.SetActive(false);
            }
            // The check mark mirrors whether the manager's equipped list holds this code.
            if (Upgrade_soulcode_manager.instance.selected_soulcodes.Contains(soul_code)) {
                selected_image.SetActive(true);
            }
            else {
                selected_image.SetActive(false);
            }
        }
        
    }

    public void Click_soul_code_button() {
        is_selected = true;
        // Resets the manager's page timer and records which box was clicked before asking it to
        // show this code's details.
        Upgrade_soulcode_manager.instance.page_timer = 0f;
        Upgrade_soulcode_manager.instance.current_selected_box_num = set_box_idx;
        Upgrade_soulcode_manager.instance.Show_soul_code_info(soul_code, this);
        SetSynergyGuide();
    }

    public void SetSynergyGuide() {
        // The returned code's prefix decides the panel: W hides it and stops, A shows it and goes
        // on to pick icons, and anything else hides it.
        string guide = SoulCodeManager.Instance.Find_pair_before_code(soul_code);

        if (guide.StartsWith("W")) {
            SoulCodeManager.Instance.synergyPanel.SetActive(false);
            return;
        }
        else {
            if (guide.StartsWith("A")) {
                SoulCodeManager.Instance.synergyPanel.SetActive(true);
            }
            else {
                SoulCodeManager.Instance.synergyPanel.SetActive(false);
                return;
            }
        }

        // Maps each code to one or two partner codes, which SetSynergyIcons turns into icons. A
        // code with an A prefix that has no case leaves the panel visible with the icons it had
        // before.
        switch (guide) {
            case "ACR_011":
                SetSynergyIcons(true, "ARE_051", "APO_011");
                break;
            case "ACR_021":
                SetSynergyIcons(false, "ABO_021");
                break;
            case "ACR_041":
                SetSynergyIcons(true, "ARE_021", "AIC_011");
                break;
            case "ACR_051":
                SetSynergyIcons(false, "ADR_021");
                break;
            case "ABO_011":
                SetSynergyIcons(true, "ARE_041", "APO_021");
                break;
            case "ABO_021":
                SetSynergyIcons(false, "ACR_021");
                break;
            case "ABO_041":
                SetSynergyIcons(true, "ADR_041", "APO_051");
                break;
            case "ABO_051":
                SetSynergyIcons(false, "AIC_047");
                break;
            case "AIC_011":
                SetSynergyIcons(true, "ACR_041", "ADR_011");
                break;
            case "AIC_021":
                SetSynergyIcons(false, "ARE_021");
                break;
            case "AIC_047":
                SetSynergyIcons(false, "ABO_051");
                break;
            case "AIC_051":
                SetSynergyIcons(true, "APO_041", "ADR_051");
                break;
            case "APO_011":
                SetSynergyIcons(true, "ACR_011", "ARE_051");
                break;
            case "APO_021":
                SetSynergyIcons(false, "ABO_011");
                break;
            case "APO_041":
                SetSynergyIcons(false, "AIC_051");
                break;
            case "APO_051":
                SetSynergyIcons(true, "ABO_041", "ADR_041");
                break;
            case "ARE_011":
                SetSynergyIcons(false, "ADR_021");
                break;
            case "ARE_021":
                SetSynergyIcons(true, "ACR_041", "AIC_021");
                break;
            case "ARE_041":
                SetSynergyIcons(false, "ABO_011");
                break;
            case "ARE_051":
                SetSynergyIcons(true, "ACR_011", "APO_011");
                break;
            case "ADR_011":
                SetSynergyIcons(false, "AIC_011");
                break;
            case "ADR_021":
                SetSynergyIcons(true, "ACR_051", "ARE_011");
                break;
            case "ADR_041":
                SetSynergyIcons(true, "ABO_041", "APO_051");
                break;
            case "ADR_051":
                SetSynergyIcons(false, "AIC_051");
                break;
        }
    }

    /// <summary>
    /// With two set, both partner icons are filled and the second slot is shown. Otherwise only
    /// code_1 is used and the second slot is hidden. Each code passes through Find_pair_after_code
    /// before its sprite is fetched from the atlas.
    /// </summary>
    private void SetSynergyIcons(bool two, string code_1, string code_2 = null) {
        if (two) {
            string s_1 = SoulCodeManager.Instance.Find_pair_after_code(code_1);
            string s_2 = SoulCodeManager.Instance.Find_pair_after_code(code_2);

            SoulCodeManager.Instance.synergy1_image.sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite(s_1);
            SoulCodeManager.Instance.synergy2_image.sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite(s_2);
            SoulCodeManager.Instance.synergy2.gameObject.SetActive(true);
        }
        else {
            SoulCodeManager.Instance.synergy1_image.sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite(SoulCodeManager.Instance.Find_pair_after_code(code_1));
            SoulCodeManager.Instance.synergy2.gameObject.SetActive(false);
        }
    }

    public void OnPointerUp(PointerEventData eventData) {
    }

    public void Equip_soul_code() {
        // No buying or equipping happens while the slot purchase panel is open.
        if (Upgrade_soulcode_manager.instance.buy_soulcode_slot_panel.activeInHierarchy) {
            return;
        }

        // Both variables hold the shared list objects, so any change made through them changes the
        // static data.
        List<Content_lock_struct> unequip_list = BattleStaticData.soul_code_list;
        List<bool> slot_list = BattleStaticData.soulcode_slots;

        Content_lock_struct content_Lock = unequip_list.Find(code => code.content_name.Equals(soul_code));

        // Purchase path. With enough coin, the button makes sure the manager is showing this code,
        // then calls Buy_soul_code and marks itself unlocked. Otherwise it plays a failure sound.
        if (content_Lock.is_content_lock) {
            C_SoulCode_price_DT entity = C_SoulCode_price_DT.GetEntity(soul_code);
            if (Infinity_mode_data_manager.Instance.current_coin >= entity.F_i_price) {
                CombatFomulas.Shake_scale_unscaled(this.gameObject, Vector3.one, 0.1f, 1.2f);
                MasterAudio.PlaySoundAndForget("Purchase");
                if (!Upgrade_soulcode_manager.instance.Check_is_selected_soul_code_button(this)) {
                    Upgrade_soulcode_manager.instance.Show_soul_code_info(soul_code, this);
                }
                Upgrade_soulcode_manager.instance.Buy_soul_code();
                base_image.color = purchased_color;
                is_unlock = true;
            }
            else {
                MasterAudio.PlaySoundAndForget("Button_fail");
                Upgrade_soulcode_manager.instance.Cant_buy_soul_code();
            }
        }
        else {
            // Snapshot of the equipped count, used below to step past slots that are already
            // filled.
            int equipedCount = Upgrade_soulcode_manager.instance.selected_soulcodes.Count;

            if (Upgrade_soulcode_manager.instance.selected_soulcodes.Contains(soul_code)) {
                Unequip();
                return;
            }
            else {
                // No more than four codes can be equipped; a fifth is ignored.
                if (equipedCount >= 4) {
                    return;
                }
            }
            // An empty content_name skips equipping entirely.
            if (!string.IsNullOrEmpty(content_Lock.content_name)) {
                // Walks the open slots, using one per equipped code beyond the first. When the
                // count reaches 1 at the last open slot, the newest equipped code is removed and
                // replaced. Example: open slots [T,T,F] with two equipped: i=0 reduces the count
                // to 1, and at i=1 no open slot follows, so the last code is swapped. With one
                // equipped, i=0 finds slot 1 open and simply adds. With more codes than open
                // slots, nothing is added.
                for (int i = 0; i < slot_list.Count; i++) {
                    if (slot_list[i]) {
                        if (equipedCount > 1) {
                            equipedCount--;
                            continue;
                        }
                        if (!Check_slot_exist(slot_list, i + 1)) {
                            if (equipedCount == 1) {
                                selected_image.SetActive(false);
                                Upgrade_soulcode_manager.instance.selected_soulcodes.RemoveAt(Upgrade_soulcode_manager.instance.selected_soulcodes.Count - 1);
                                equipedCount--;
                            }
                        }
                        MasterAudio.PlaySoundAndForget("Equip");
                        Upgrade_soulcode_manager.instance.selected_soulcodes.Add(soul_code);
                        selected_image.SetActive(true);
                        CombatFomulas.Shake_scale_unscaled(this.selected_image, Vector3.one, 0.1f, 1.2f);
                        // Assigns the same list object, not a copy, so the static data and the
                        // manager share it from now on.
                        BattleStaticData.equip_soulcodes = Upgrade_soulcode_manager.instance.selected_soulcodes;
                        Upgrade_soulcode_manager.instance.Refresh_equiped_soulcodes();
                        Upgrade_soulcode_manager.instance.Refresh_soulcodes();
                        Upgrade_soulcode_manager.instance.Show_soul_code_info(soul_code, this);
                        break;
                    }
                }
            }
        }

    }

    /// <summary>
    /// Returns true if any slot from idx to the end is open. An idx at or past Count gives false.
    /// Example: [T,T,F] with idx 2 gives false.
    /// </summary>
    protected bool Check_slot_exist(List<bool> slots, int idx) {
        bool result = false;
        for (int i = idx; i < slots.Count; i++) {
            result |= slots[i];
        }
        return result;
    }

    public void Unequip() {
        MasterAudio.PlaySoundAndForget("UnEquip");
        // Index and count are read before removal, to tell afterwards whether this code was the
        // last in the list.
        int idx = Upgrade_soulcode_manager.instance.selected_soulcodes.IndexOf(soul_code);
        int count = Upgrade_soulcode_manager.instance.selected_soulcodes.Count;

        selected_image.SetActive(false);
        // Remove drops only the first matching entry.
        Upgrade_soulcode_manager.instance.selected_soulcodes.Remove(soul_code);
        BattleStaticData.equip_soulcodes = Upgrade_soulcode_manager.instance.selected_soulcodes;

        Upgrade_soulcode_manager.instance.Refresh_equiped_soulcodes();
        Upgrade_soulcode_manager.instance.Refresh_soulcodes();

        if (is_equiped_btn) {
            // A slot button clears itself only when it held the last code. Example: with [A,B],
            // unequipping B clears the slot, while unequipping A does not.
            if (idx == count -1) {
                soul_code = "";
                base_image.sprite = empty_sprite;
            }
        }
        // For a cleared slot button this asks the manager to show an empty code.
        Upgrade_soulcode_manager.instance.Show_soul_code_info(soul_code, this);
    }

    public void Set_soulcode_button_info(string id) {
        soul_code = id;
        // A null or empty id shows the empty sprite.
        if (!string.IsNullOrEmpty(id)) {
            base_image.sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite(id);
        }
        else {
            base_image.sprite = empty_sprite;
        }
    }

    public void Click_to_equip_soul_code() {
        List<bool> slots = BattleStaticData.soulcode_slots;
        // Reads which mouse button is held at call time. The right button wins and toggles equip.
        // A slot button first reports itself to the manager, and the left button only shows info.
        if (Input.GetMouseButton(1)) {
            if (is_equiped_btn) {
                Upgrade_soulcode_manager.instance.Return_equiped_slot_idx(this);
            }
            Equip_soul_code();
        }
        else if (Input.GetMouseButton(0)) {
            Upgrade_soulcode_manager.instance.Show_soul_code_info(soul_code, this);
        }
    }

    public void Pointer_enter_image_change() {
        // Hover swap applies only to buttons marked as unpurchased slots.
        if (is_unpurchased) {
            selected_buy_slot_image.SetActive(true);
            normal_buy_slot_image.SetActive(false);
        }
    }

    public void Pointer_exit_image_change() {
        if (is_unpurchased) {
            selected_buy_slot_image.SetActive(false);
            normal_buy_slot_image.SetActive(true);
        }
    }

    #endregion
}
