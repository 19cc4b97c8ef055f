/*
 * Runs the addon reward flow end to end through the AddonSupport helpers. Each test builds a fresh
 * world with World(), often steps two frames, then opens, offers, picks or draws addons. It then
 * checks the Addon_manager id lists, the connector UI and the pause state. Opening is expected to
 * pause the game and show the connector; taking an addon closes it, unpauses, applies its stat and
 * makes follow-up ids available. NoErrors() follows each action so a logged error fails at the
 * step that caused it.
 */
using System.Linq;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.TopDownEngine;
using UnityEngine;
using Xunit;

public class AddonOfferTests
{
    [Fact]
    public void Picked_critical_addon_is_offered_chosen_and_unlocks_its_line()
    {
        AddonSupport.World();
        UnityHost.Step(2);
        var am = AddonSupport.Addons;
        // Before anything is taken, ACR_011 is both known and available, while ACR_012 is held
        // back until ACR_011 is picked.
        Assert.Contains("ACR_011", am.addon_critical_total_id_list);
        Assert.Contains("ACR_011", am.addon_critical_available_id_list);
        Assert.DoesNotContain("ACR_012", am.addon_critical_available_id_list);

        AddonSupport.Open(Addon_type.Critical);
        AddonSupport.NoErrors();
        Assert.Equal("Critical", PixelCrushers.DialogueSystem.DialogueManager.lastConversationStarted);
        Assert.True(ES3.Load<bool>("Meet_Critical"));
        Assert.True(AddonSupport.Connector.gameObject.activeSelf);
        Assert.True(GameManager.Instance.Paused);
        var offered = AddonSupport.Offered();
        // Four distinct ids means the offer draws without repeats, and the prefix check below
        // keeps it to critical ids.
        Assert.Equal(4, offered.Distinct().Count());
        Assert.All(offered, id => Assert.StartsWith("ACR_", id));
        // The mouse rests on the second choice: its tooltip and its info show; leaving it hides the tooltip and shows the first's info again.
        var c = AddonSupport.Connector;
        TestWorld.Pointer(c.addon_ui_buttons[1].gameObject, true);
        AddonSupport.NoErrors();
        Assert.True(c.mouseOnTooltipBoxObject.activeSelf);
        // Substring(4) drops the four-character "ACR_" prefix, leaving the part the tooltip and
        // info texts are expected to show.
        Assert.Contains(offered[1].Substring(4), c.mouseOnTooltipBoxName_text.text);
        Assert.Contains(offered[1].Substring(4), c.name_text.text);
        // For example, an id such as ACR_018 expects "Loop", and any id not ending in 8 expects
        // "Normal tag".
        Assert.Equal(offered[1].EndsWith("8") ? "Loop" : "Normal tag", c.tag_text.text);   // its tag is read from its whole id
        Assert.DoesNotContain(UnityHost.Log, l => l.StartsWith("Exception"));
        TestWorld.Pointer(c.addon_ui_buttons[1].gameObject, false);
        Assert.False(c.mouseOnTooltipBoxObject.activeSelf);
        Assert.Contains(offered[0].Substring(4), c.name_text.text);
        // the pad moves the selection to the third choice: the highlight box moves with it
        c.addon_ui_buttons[2].Select();
        Assert.True(c.highlightManager.ListButtons[2].gameObject.activeSelf);
        Assert.False(c.highlightManager.ListButtons[0].gameObject.activeSelf);

        // The chance is read before taking the addon, so the +20 check below holds whatever the
        // base value is.
        float chance = TopDown_custom_myCharacter.character_status_base.critical_chance.Value;
        AddonSupport.Connector.gameObject.SetActive(false);
        AddonSupport.Take(Addon_type.Critical, "ACR_011");
        AddonSupport.NoErrors();
        Assert.False(AddonSupport.Connector.gameObject.activeSelf);
        Assert.False(GameManager.Instance.Paused);
        // ACR_011 adds exactly 20 to the critical chance: a base of 5, for example, must read 25.
        Assert.Equal(chance + 20f, TopDown_custom_myCharacter.character_status_base.critical_chance.Value);
        Assert.Contains("ACR_011", am.current_activate_addons_ids_list);
        Assert.DoesNotContain("ACR_011", am.addon_critical_available_id_list);
        // Taking ACR_011 removes it and frees both ACR_012 and ACR_013, so a taken addon is not
        // offered again.
        Assert.Contains("ACR_012", am.addon_critical_available_id_list);
        Assert.Contains("ACR_013", am.addon_critical_available_id_list);
    }

    [Fact]
    public void Skill_swap_warning_cancel_closes_it_and_leaves_the_addons_unchanged()
    {
        AddonSupport.World();
        UnityHost.Step(2);
        var c = AddonSupport.Connector;
        var taken = AddonSupport.Addons.current_activate_addons_ids_list.ToList();
        // ACR_087 is forced into the offer so the pick reaches the skill-swap warning instead of
        // applying the addon at once.
        AddonSupport.Offer(Addon_type.Critical, "ACR_087");
        AddonSupport.Pick("ACR_087");
        Assert.True(c.warningPanel.activeSelf);
        c.warningPanel.transform.Find("Cancel_button").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        AddonSupport.NoErrors();
        Assert.False(c.warningPanel.activeSelf);
        Assert.True(c.GetComponent<Controller_UI_pointer>().enabled);
        Assert.True(c.gameObject.activeSelf);   // the choice is still open
        // Comparing against the list copied before the offer shows cancel applied nothing and the
        // equipped skill stayed the basic spell.
        Assert.Equal(taken, AddonSupport.Addons.current_activate_addons_ids_list);
        Assert.Equal(AddonSupport.Player.basicSpellAbility, AddonSupport.Addons.current_equipped_skill_ability);
    }

    [Fact]
    public void Reroll_redraws_the_offer_only_while_rerolls_are_left()
    {
        AddonSupport.World();
        UnityHost.Step(2);
        // With one reroll, the first click spends it and every later click finds none left.
        AddonSupport.Run.reroll_count = 1;
        AddonSupport.Open(Addon_type.Critical);
        var reroll = AddonSupport.Connector.reroll_btn;
        Assert.True(reroll.interactable);
        Assert.Contains("1", reroll.GetComponentInChildren<TMPro.TextMeshProUGUI>().text);

        reroll.onClick.Invoke();
        AddonSupport.NoErrors();
        // One click spends the reroll (1 becomes 0), and the redrawn four ids still come only from
        // the available critical list.
        Assert.Equal(0, AddonSupport.Run.reroll_count);
        var offer = AddonSupport.Offered();
        Assert.Equal(4, offer.Distinct().Count());
        Assert.All(offer, id => Assert.Contains(id, AddonSupport.Addons.addon_critical_available_id_list));

        // Five clicks with zero rerolls must neither change the offer nor push the count below
        // zero.
        for (int i = 0; i < 5; i++) reroll.onClick.Invoke();
        Assert.Equal(offer, AddonSupport.Offered());
        Assert.Equal(0, AddonSupport.Run.reroll_count);
    }

    [Fact]
    public void Addon_reward_without_a_weapon_in_hand_opens_nothing()
    {
        AddonSupport.World();
        UnityHost.Step(2);
        // Clearing the held weapon is the only change from a normal opening, and the reward is
        // expected to open nothing and leave the game unpaused.
        AddonSupport.Player.character_handle_weapon_script.CurrentWeapon = null;
        AddonSupport.Open(Addon_type.Critical);
        AddonSupport.NoErrors();
        Assert.False(AddonSupport.Connector.gameObject.activeSelf);
        Assert.False(MoreMountains.TopDownEngine.GameManager.Instance.Paused);
    }

    // Reward_addon allows for no run manager: a legend offer picked then still opens the connector after the dialogue.
    [Fact]
    public void Legend_addon_reward_without_a_run_manager_still_opens_the_connector()
    {
        AddonSupport.World();
        var run = AddonSupport.Run;
        // The cast expects the run scene to put a Reward_addon first on its first reward button.
        var reward = (Reward_addon)run.reward_button[0].GetComponent<Reward_select_button>().rewards[0];
        reward.addon_item_type = Addon_type.Ice;
        // Marking Ice as legendary makes this reward a legend offer.
        AddonSupport.Addons.addons_legendOn[Addon_type.Ice] = true;
        // The run manager is missing only while Select_reward runs and is restored before any
        // frame steps, so only the selection call itself faces a null instance.
        Infinity_mode_game_manager.instance = null;
        reward.Select_reward(AddonSupport.Player.gameObject);
        Infinity_mode_game_manager.instance = run;
        UnityHost.Step(2);
        // Ending the conversation lets the flow continue past the dialogue to opening the
        // connector.
        PixelCrushers.DialogueSystem.DialogueManager.StopConversation();
        UnityHost.Step(2);
        AddonSupport.NoErrors();
        Assert.True(AddonSupport.Connector.gameObject.activeSelf);
    }

    [Fact]
    public void Element_draw_covers_six_elements_in_the_standard_game_and_five_in_early_access()
    {
        foreach (var version in new[] { Addon_manager.AddonNum.Standard_6, Addon_manager.AddonNum.Early_access_5 })
        {
            AddonSupport.World();
            AddonSupport.Addons.gameVersion = version;
            // The weights are rebuilt after the version changes so the draws below reflect the new
            // version.
            AddonSupport.Addons.SetAddonsWeight();
            AddonSupport.NoErrors();
            var drawn = new System.Collections.Generic.HashSet<Addon_type>();
            // 300 draws make it very likely that every element with weight appears at least once.
            for (int i = 0; i < 300; i++) drawn.Add(AddonSupport.Addons.Select_addon_type());
            Assert.Equal(version == Addon_manager.AddonNum.Standard_6 ? 6 : 5, drawn.Count);
            // Drone is drawn only in Standard_6, which accounts for the difference between six and
            // five elements.
            Assert.Equal(version == Addon_manager.AddonNum.Standard_6, drawn.Contains(Addon_type.Drone));
        }
    }

    [Fact]
    public void Element_with_fewer_than_four_ordinary_addons_left_is_no_longer_drawn()
    {
        AddonSupport.World();
        var ice = AddonSupport.Addons.addon_ice_available_id_list;
        // Ids ending in 5 or 6 are not counted as ordinary.
        var ordinary = ice.Where(id => !id.EndsWith("5") && !id.EndsWith("6")).ToList();
        // IndexOf gives -1 for non-ordinary ids, so they all stay; among the ordinary ones only
        // indices 0, 1 and 2 stay, so seven ordinary ids become three.
        ice.RemoveAll(id => ordinary.IndexOf(id) >= 3);   // three ordinary ice addons left
        var drawn = new System.Collections.Generic.HashSet<Addon_type>();
        for (int i = 0; i < 300; i++) drawn.Add(AddonSupport.Addons.Select_addon_type());
        AddonSupport.NoErrors();
        Assert.DoesNotContain(Addon_type.Ice, drawn);
        // Ice is no longer drawn, but five other elements still are.
        Assert.Equal(5, drawn.Count);
    }
}
