/*
 * Tests for Adam's soul-code tab in the lobby. Adam opens the lobby with a given number of coins
 * and the soul codes already opened, then brings up the tab through Adam's talk zone. Code finds
 * the tab's button for a code id. The tests buy and equip codes by click and by right-click, buy
 * slots with the mouse and with the pad, and check coins, the lock and equip lists in
 * BattleStaticData, sounds, achievements and the slot's hover images.
 */
using UnityEngine;
using System.Collections.Generic;
using Xunit;

public class MetaSoulLobbyTests
{
    // Adam's soul-code tab, on a save where Adam has opened the soul codes.
    static Upgrade_soulcode_manager Adam(int coins)
    {
        // The save edits run after the title has loaded the data file and before Start, so the
        // lobby starts from them.
        LobbyWorld.Open(() => { ES3.Save<int>("Ethereum", coins); ES3.Save("Open_soul_code", PixelCrushers.DialogueSystem.QuestState.Success); });
        return LobbyWorld.Adam(1);
    }

    /// <summary>
    /// Array.Find returns null when no button carries the code.
    /// </summary>
    static Soul_code_button Code(Upgrade_soulcode_manager m, string code) { return System.Array.Find(m.soul_code_buttons, b => b.soul_code == code); }

    [Fact]
    public void Soul_codes_are_bought_equipped_and_saved_for_the_run()
    {
        var m = Adam(1500);
        var sap01 = Code(m, "SAP_01");

        LobbyWorld.Click(sap01);   // its name and the addon it pairs with, from the data; locked: the buy button
        Assert.Equal("Critical shot", m.soulcode_name_text.text);
        Assert.Equal("Critical add-on 041", m.soulcode_couple_name_text.text);
        Assert.True(m.buy_soul_code_button.gameObject.activeSelf);
        m.buy_soul_code_button.onClick.Invoke();
        // 1500 coins minus the price gives 500, so SAP_01 costs 1000.
        Assert.Equal(500, Infinity_mode_data_manager.Instance.current_coin);
        Assert.False(BattleStaticData.soul_code_list.Find(c => c.content_name == "SAP_01").is_content_lock);
        // Buying alone does not select or equip the code.
        Assert.Empty(m.selected_soulcodes);

        // The code just bought is still the selected one, so this equips it into the first open
        // slot, index 0.
        m.equip_soul_button.onClick.Invoke();   // bought: equips it in the free slot
        Assert.Equal(new List<string> { "SAP_01" }, BattleStaticData.equip_soulcodes);
        Assert.True(sap01.selected_image.activeSelf);
        Assert.Equal("SAP_01", m.equiped_soulcode_btns[0].soul_code);
        Assert.True(m.equip_off_button.gameObject.activeSelf);

        Infinity_mode_data_manager.Instance.All_Save_lobby_data();
        // All_Save_lobby_data writes the equip list under Equiped_soul_codes, the key a run reads.
        Assert.Equal(new List<string> { "SAP_01" }, ES3.Load<List<string>>("Equiped_soul_codes"));
        Assert.True(UnityHost.Exceptions.Count == 0, LobbyWorld.Errors());
    }

    [Fact]
    public void Too_few_coins_refuse_a_soul_code_or_a_slot_and_all_slots_unlock_an_achievement()
    {
        var m = Adam(900);
        LobbyWorld.Click(Code(m, "SAP_02"));
        m.buy_soul_code_button.onClick.Invoke();
        // With 900 coins the purchase is refused: the coins and the lock stay as they were and the
        // fail sound plays.
        Assert.Equal(900, Infinity_mode_data_manager.Instance.current_coin);
        Assert.True(BattleStaticData.soul_code_list.Find(c => c.content_name == "SAP_02").is_content_lock);
        Assert.Contains(DarkTonic.MasterAudio.MasterAudio.PlayedSounds, r => r.soundGroupName == "Button_fail");

        // Clicking slot 2 offers slot 1, the first one still locked, rather than the slot clicked.
        LobbyWorld.Click(m.equiped_soulcode_btns[2]);   // a locked slot: the first one still locked is offered
        Assert.True(m.buy_soul_code_slot_btn.gameObject.activeSelf);
        m.buy_soul_code_slot_btn.onClick.Invoke();
        // 900 coins are not enough for the slot either.
        Assert.False(BattleStaticData.soulcode_slots[1]);

        Infinity_mode_data_manager.Instance.Set_current_coin(8500);
        m.buy_soul_code_slot_btn.onClick.Invoke();
        Assert.True(BattleStaticData.soulcode_slots[1]);
        // 8500 minus 8000 leaves 500, so slot 1 costs 8000.
        Assert.Equal(500, Infinity_mode_data_manager.Instance.current_coin);
        Assert.False(m.equiped_soulcode_btns[1].is_unpurchased);
        // Only one slot is bought per purchase; slot 2 stays locked.
        Assert.True(m.equiped_soulcode_btns[2].is_unpurchased);

        Infinity_mode_data_manager.Instance.Set_current_coin(20000);   // the pad's keys buy the next slots: all bought, an achievement
        // Each round is a Buy_soulcode_slot tap followed by Submit; two rounds buy slots 2 and 3
        // with the 20000 coins, and having every slot unlocks No_place.
        for (int i = 0; i < 2; i++) { LobbyWorld.Tap("Buy_soulcode_slot"); LobbyWorld.Tap("Submit"); }
        Assert.True(BattleStaticData.soulcode_slots[3]);
        Assert.True(Steam_complete_manager.Instance.Is_get_achievement("No_place"));
        Assert.True(UnityHost.Exceptions.Count == 0, LobbyWorld.Errors());
    }

    [Fact]
    public void A_right_click_buys_a_soul_code_then_equips_it()
    {
        var m = Adam(1500);
        var sap01 = Code(m, "SAP_01");
        // The right button, index 1, is held through both presses.
        UnityHost.SetMouseButton(1, true);
        // With the button held, the first press on a locked code buys it and the second equips it.
        LobbyWorld.PointerDown(sap01);   // locked: bought
        Assert.Equal(500, Infinity_mode_data_manager.Instance.current_coin);
        Assert.False(BattleStaticData.soul_code_list.Find(c => c.content_name == "SAP_01").is_content_lock);
        Assert.Empty(BattleStaticData.equip_soulcodes);
        LobbyWorld.PointerDown(sap01);   // bought: equipped
        UnityHost.SetMouseButton(1, false);
        Assert.Equal(new List<string> { "SAP_01" }, BattleStaticData.equip_soulcodes);
        Assert.Equal("SAP_01", m.equiped_soulcode_btns[0].soul_code);
        Assert.True(sap01.selected_image.activeSelf);
        Assert.True(UnityHost.Exceptions.Count == 0, LobbyWorld.Errors());
    }

    [Fact]
    public void A_slot_to_buy_lights_up_under_the_pointer()
    {
        var m = Adam(0);
        var slot = m.equiped_soulcode_btns[1];
        Assert.True(slot.is_unpurchased);
        // Entering the pointer swaps the normal slot image for the highlighted one; leaving it
        // swaps them back.
        TestWorld.Pointer(slot.gameObject, true);
        Assert.True(slot.selected_buy_slot_image.activeSelf);
        Assert.False(slot.normal_buy_slot_image.activeSelf);
        TestWorld.Pointer(slot.gameObject, false);
        Assert.False(slot.selected_buy_slot_image.activeSelf);
        Assert.True(slot.normal_buy_slot_image.activeSelf);
        Assert.True(UnityHost.Exceptions.Count == 0, LobbyWorld.Errors());
    }
}
