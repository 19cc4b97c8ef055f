/*
 * Binds upgrade-choice buttons to the effects of add-on nodes in three families: bolt, ice and
 * remote bomb. Each binder takes a Button and appends one click listener. On a click, the listener
 * asks the Addon_manager singleton to apply the node's effect, passing a tier number where the
 * node has one. It then hands that family's total and available id lists, together with the node's
 * code string, to Set_addon_upgrade_lists. Some nodes then also call Check_DuoAndLegend, save a
 * flag through ES3 or swap the skill icon, and a few have a parameterless overload that runs the
 * same steps at once without a button; this part of the class keeps no fields of its own.
 */
using System.Buffers;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public partial class Functions_collector
{
    //--------------ABO (Addon bolt)-------------------------------------------------------------------
    #region ABO (Addon bolt)

    //---------ABO-Core_1 (Addon bolt core 1)------------------
    #region ABO-Core_1 (Addon bolt core 1)

    //----------Core_1_bolt_normal-----------
    #region Core_1_bolt_normal

    //----<Addon_bolt_101>----
    public void Addon_bolt_101(Button button)
    {
        // AddListener appends rather than replaces, so binding the same button twice makes one
        // click apply the effect and the list update twice; bind each button once. The lambda
        // reads Addon_manager.instance when clicked, not when bound, so the manager only has to
        // exist by the first click.
        button.onClick.AddListener(() =>
        {
            // The tier argument follows the last digit of the node code in this bolt line: ABO_101
            // passes 1, ABO_102 passes 2, ABO_103 passes 3.
            Addon_manager.instance.Get_bolt_support_2_addon(1);
            // Bolt nodes always pass the bolt pair, total list first and available list second,
            // with the node code as a string literal, so renaming a node means editing the literal
            // here as well.
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_bolt_total_id_list, Addon_manager.instance.addon_bolt_available_id_list, "ABO_101");
        });
    }

    //----<Addon_bolt_102>----
    public void Addon_bolt_102(Button button)
    {
        // Same shape as ABO_101: one appended listener with the effect call first and the list
        // update second.
        button.onClick.AddListener(() =>
        {
            // Tier 2 of the same bolt support effect that ABO_101 and ABO_103 call with 1 and 3.
            Addon_manager.instance.Get_bolt_support_2_addon(2);
            // Uses the same bolt lists as every other ABO entry; only the code string differs.
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_bolt_total_id_list, Addon_manager.instance.addon_bolt_available_id_list, "ABO_102");
        });
    }

    //----<Addon_bolt_103>----
    public void Addon_bolt_103(Button button)
    {
        // Last tier of this bolt line in this file; unlike the fourth tiers of the ice and remote
        // bomb lines, it does not call Check_DuoAndLegend.
        button.onClick.AddListener(() =>
        {
            // Tier 3 is the highest value passed to Get_bolt_support_2_addon here.
            Addon_manager.instance.Get_bolt_support_2_addon(3);
            // The code ABO_103 pairs with tier 3, keeping the last-digit pattern of this line.
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_bolt_total_id_list, Addon_manager.instance.addon_bolt_available_id_list, "ABO_103");
        });
    }
    #endregion

    #endregion

    //------------------------------AOL-Loop------------------------------
    #region AOL Loop

    //----<Addon_bolt_128>----
    public void Addon_bolt_128(Button button)
    {
        // The loop node is bound like the tiered nodes, with one listener per call of this binder.
        button.onClick.AddListener(() =>
        {
            // Get_bolt_loop takes no tier argument, so this node is a single step rather than part
            // of a numbered ladder.
            Addon_manager.instance.Get_bolt_loop();
            // Although it sits under the loop region, the code keeps the ABO prefix and goes to
            // the bolt lists, like ABO_101 to ABO_103.
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_bolt_total_id_list, Addon_manager.instance.addon_bolt_available_id_list, "ABO_128");
        });
    }
    #endregion


    #endregion


    //--------------AIC (Addon Ice-Core)-------------------------------------------------------------------
    #region AIC (Addon Ice-Core)

    //----------Core_1_Ice_beam-----------
    #region Core_1_Ice_beam

    //----<Addon_ice_011>----
    public void Addon_ice_011(Button button)
    {
        // Ice nodes follow the bolt pattern, but every ice entry in this file, including the dash,
        // skill, support and loop regions, passes the ice lists and an AIC code.
        button.onClick.AddListener(() =>
        {
            // Tier 1 of the ice beam; the parameterless Addon_ice_011 below makes the same call
            // with the same argument.
            Addon_manager.instance.Get_Addon_ice_core_1_ice_beam(1);
            // The ice pair of lists, total first and available second, is passed with the literal
            // AIC_011.
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_ice_total_id_list, Addon_manager.instance.addon_ice_available_id_list, "AIC_011");
        });
    }

    /// <summary>
    /// Parameterless twin of the binder above. It runs the effect and the list update at once, with
    /// no button and no listener, so each call applies tier 1 again.
    /// </summary>
    public void Addon_ice_011()
    {
        // Same tier value as the listener body, so both entry points apply identical effects.
        Addon_manager.instance.Get_Addon_ice_core_1_ice_beam(1);
        // The arguments match the listener version exactly; change both together or the two paths
        // will diverge.
        Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_ice_total_id_list, Addon_manager.instance.addon_ice_available_id_list, "AIC_011");
    }

    //----<Addon_ice_012>----
    public void Addon_ice_012(Button button)
    {
        // Only tiers 1 of each line, plus AIC_022 and AIC_051, have a parameterless overload here;
        // this tier is reachable only through a button.
        button.onClick.AddListener(() =>
        {
            // Tier 2 of the ice beam, matching the last digit of AIC_012.
            Addon_manager.instance.Get_Addon_ice_core_1_ice_beam(2);
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_ice_total_id_list, Addon_manager.instance.addon_ice_available_id_list, "AIC_012");
        });
    }

    //----<Addon_ice_013>----
    public void Addon_ice_013(Button button)
    {
        // Registers the tier 3 ice beam handler; like every binder, it never removes earlier
        // listeners.
        button.onClick.AddListener(() =>
        {
            // Tier 3, as in AIC_013.
            Addon_manager.instance.Get_Addon_ice_core_1_ice_beam(3);
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_ice_total_id_list, Addon_manager.instance.addon_ice_available_id_list, "AIC_013");
        });
    }

    //----<Addon_ice_014>----
    public void Addon_ice_014(Button button)
    {
        // The fourth tier is the only ice beam handler with a third step.
        button.onClick.AddListener(() =>
        {
            // Tier 4 is the highest value passed to Get_Addon_ice_core_1_ice_beam in this file.
            Addon_manager.instance.Get_Addon_ice_core_1_ice_beam(4);
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_ice_total_id_list, Addon_manager.instance.addon_ice_available_id_list, "AIC_014");
            // Check_DuoAndLegend runs after the list update and gets the same code string,
            // AIC_014, that was just passed to Set_addon_upgrade_lists.
            Addon_manager.instance.Check_DuoAndLegend("AIC_014");
        });
    }
    #endregion

    //----------Core_1_Icicle-----------
    #region Core_1_Icicle

    //----<Addon_ice_021>----
    public void Addon_ice_021(Button button)
    {
        // Icicle support for ice core 1 uses the same four-tier ladder as the ice beam, with codes
        // AIC_021 to AIC_024.
        button.onClick.AddListener(() =>
        {
            // Tier 1 of the icicle support, matching AIC_021.
            Addon_manager.instance.Get_Addon_ice_core_1_support_icicle(1);
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_ice_total_id_list, Addon_manager.instance.addon_ice_available_id_list, "AIC_021");
        });
    }

    /// <summary>
    /// Runs tier 1 of the icicle support immediately, with no click; repeated calls repeat both
    /// steps.
    /// </summary>
    public void Addon_ice_021()
    {
        // Same argument as the listener version of AIC_021.
        Addon_manager.instance.Get_Addon_ice_core_1_support_icicle(1);
        Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_ice_total_id_list, Addon_manager.instance.addon_ice_available_id_list, "AIC_021");
    }

    //----<Addon_ice_022>----
    public void Addon_ice_022(Button button)
    {
        // Tier 2 of the icicle support, the one non-first tier that also has a parameterless
        // overload.
        button.onClick.AddListener(() =>
        {
            // Tier 2, following the last digit of AIC_022.
            Addon_manager.instance.Get_Addon_ice_core_1_support_icicle(2);
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_ice_total_id_list, Addon_manager.instance.addon_ice_available_id_list, "AIC_022");
        });
    }

    /// <summary>
    /// Parameterless twin of the AIC_022 binder; it applies tier 2 and updates the ice lists
    /// without a button.
    /// </summary>
    public void Addon_ice_022()
    {
        // Same tier and code as the listener above, so both paths apply the same effect.
        Addon_manager.instance.Get_Addon_ice_core_1_support_icicle(2);
        Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_ice_total_id_list, Addon_manager.instance.addon_ice_available_id_list, "AIC_022");
    }

    //----<Addon_ice_023>----
    public void Addon_ice_023(Button button)
    {
        // Binds tier 3 of the icicle support; there is no direct-call overload for it.
        button.onClick.AddListener(() =>
        {
            // Tier 3, as in AIC_023.
            Addon_manager.instance.Get_Addon_ice_core_1_support_icicle(3);
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_ice_total_id_list, Addon_manager.instance.addon_ice_available_id_list, "AIC_023");
        });
    }

    //----<Addon_ice_024>----
    public void Addon_ice_024(Button button)
    {
        // Fourth icicle tier; like AIC_014, it adds a third step after the list update.
        button.onClick.AddListener(() =>
        {
            // Tier 4 closes the icicle ladder.
            Addon_manager.instance.Get_Addon_ice_core_1_support_icicle(4);
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_ice_total_id_list, Addon_manager.instance.addon_ice_available_id_list, "AIC_024");
            // Called with AIC_024 after the list update, in the same order used for AIC_014.
            Addon_manager.instance.Check_DuoAndLegend("AIC_024");
        });
    }
    #endregion

    //------------------------------Core_1_Legend----------------------------
    #region Core_1_Legend

    //----<Addon_ice_035>----
    public void Addon_ice_035(Button button)
    {
        // Legend node for ice core 1: there is no tier argument, and a flag is saved after the
        // usual two steps.
        button.onClick.AddListener(() =>
        {
            // Get_addon_ice_core_1_legend takes no argument, unlike the tiered core 1 calls above.
            Addon_manager.instance.Get_addon_ice_core_1_legend();
            // The legend is passed to the same ice lists as the tiered nodes, with code AIC_035.
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_ice_total_id_list, Addon_manager.instance.addon_ice_available_id_list, "AIC_035");
            // ES3.Save stores true under the key AIC_035, the same string as the node code, and
            // only when the button is clicked, after the list update has run.
            ES3.Save("AIC_035", true);
        });
    }
    #endregion

    //------------------------------Core_2_Skill-----------------------------
    #region Core_2_Skill
    //----<Addon_ice_047>----
    public void Addon_ice_047(Button button)
    {
        // Core 2 skill node. Besides the effect and the list update, it replaces the skill icon.
        button.onClick.AddListener(() =>
        {
            // The tier passed is 1 although the code ends in 7; tiers 2 to 4 of this ladder are
            // AIC_042 to AIC_044, so here the last digit does not give the tier.
            Addon_manager.instance.Get_Addon_ice_core_2_skill(1);
            // The list update uses AIC_047, not a 041 code, matching the code used for the sprite
            // below.
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_ice_total_id_list, Addon_manager.instance.addon_ice_available_id_list, "AIC_047");
            // The sprite shown in Addon_manager.skill_image is looked up in the upgrade node atlas
            // by the node code. Only AIC_047 and AIC_087 change the icon in this file.
            Addon_manager.instance.skill_image.sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite("AIC_047");
        });
    }

    /// <summary>
    /// Direct-call form of AIC_047. It applies skill tier 1, updates the lists and swaps the icon
    /// without any button.
    /// </summary>
    public void Addon_ice_047()
    {
        // Same tier 1 value as the listener version, despite the 047 code.
        Addon_manager.instance.Get_Addon_ice_core_2_skill(1);
        Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_ice_total_id_list, Addon_manager.instance.addon_ice_available_id_list, "AIC_047");
        // AddressableDataManager.Instance and its atlas are read when this runs, so they must
        // already be set up.
        Addon_manager.instance.skill_image.sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite("AIC_047");
    }

    //----<Addon_ice_042>----
    public void Addon_ice_042(Button button)
    {
        // Tier 2 of the core 2 skill does not touch skill_image; only the entry node AIC_047 sets
        // the icon.
        button.onClick.AddListener(() =>
        {
            // Tier 2, matching the last digit of AIC_042.
            Addon_manager.instance.Get_Addon_ice_core_2_skill(2);
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_ice_total_id_list, Addon_manager.instance.addon_ice_available_id_list, "AIC_042");
        });
    }

    //----<Addon_ice_043>----
    public void Addon_ice_043(Button button)
    {
        // Binds tier 3 of the core 2 skill.
        button.onClick.AddListener(() =>
        {
            // Tier 3, as in AIC_043.
            Addon_manager.instance.Get_Addon_ice_core_2_skill(3);
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_ice_total_id_list, Addon_manager.instance.addon_ice_available_id_list, "AIC_043");
        });
    }

    //----<Addon_ice_044>----
    public void Addon_ice_044(Button button)
    {
        // The fourth skill tier adds Check_DuoAndLegend, as the other fourth tiers do.
        button.onClick.AddListener(() =>
        {
            // Tier 4 is the top of the core 2 skill ladder.
            Addon_manager.instance.Get_Addon_ice_core_2_skill(4);
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_ice_total_id_list, Addon_manager.instance.addon_ice_available_id_list, "AIC_044");
            // Checked with AIC_044 after the list update.
            Addon_manager.instance.Check_DuoAndLegend("AIC_044");
        });
    }
    #endregion

    //------------------------------Core_2_Passive_support-------------------
    #region Core_2_Passive_support

    //----<Addon_ice_051>----
    public void Addon_ice_051(Button button)
    {
        // Unlike the other ladders, every tier of this core 2 passive support calls
        // Check_DuoAndLegend, not just the fourth.
        button.onClick.AddListener(() =>
        {
            // Tier 1 of the core 2 icicle support, matching AIC_051.
            Addon_manager.instance.Get_addon_ice_core_2_skill_support_icicle(1);
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_ice_total_id_list, Addon_manager.instance.addon_ice_available_id_list, "AIC_051");
            // Runs on tier 1 too, and always after the list update for the same code.
            Addon_manager.instance.Check_DuoAndLegend("AIC_051");
        });
    }

    /// <summary>
    /// Parameterless twin of AIC_051. It keeps all three steps, including Check_DuoAndLegend, in
    /// the same order.
    /// </summary>
    public void Addon_ice_051()
    {
        // Same tier 1 call as the listener version.
        Addon_manager.instance.Get_addon_ice_core_2_skill_support_icicle(1);
        Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_ice_total_id_list, Addon_manager.instance.addon_ice_available_id_list, "AIC_051");
        // The duo and legend check also runs on this direct path, so calling it and clicking the
        // button give the same effects.
        Addon_manager.instance.Check_DuoAndLegend("AIC_051");
    }

    //----<Addon_ice_052>----
    public void Addon_ice_052(Button button)
    {
        // Binds tier 2 of the passive support, again with three steps.
        button.onClick.AddListener(() =>
        {
            // Tier 2, as in AIC_052.
            Addon_manager.instance.Get_addon_ice_core_2_skill_support_icicle(2);
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_ice_total_id_list, Addon_manager.instance.addon_ice_available_id_list, "AIC_052");
            // Called with AIC_052 after the list update.
            Addon_manager.instance.Check_DuoAndLegend("AIC_052");
        });
    }

    //----<Addon_ice_053>----
    public void Addon_ice_053(Button button)
    {
        // Binds tier 3; it follows the same three-step order as tiers 1, 2 and 4.
        button.onClick.AddListener(() =>
        {
            // Tier 3, matching AIC_053.
            Addon_manager.instance.Get_addon_ice_core_2_skill_support_icicle(3);
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_ice_total_id_list, Addon_manager.instance.addon_ice_available_id_list, "AIC_053");
            // Checked with AIC_053.
            Addon_manager.instance.Check_DuoAndLegend("AIC_053");
        });
    }

    //----<Addon_ice_054>----
    public void Addon_ice_054(Button button)
    {
        // Last tier of the passive support ladder.
        button.onClick.AddListener(() =>
        {
            // Tier 4, matching AIC_054.
            Addon_manager.instance.Get_addon_ice_core_2_skill_support_icicle(4);
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_ice_total_id_list, Addon_manager.instance.addon_ice_available_id_list, "AIC_054");
            // Same check as the other tiers of this ladder, with AIC_054.
            Addon_manager.instance.Check_DuoAndLegend("AIC_054");
        });
    }
    #endregion

    //------------------------------Core_2_Legend----------------------------
    #region Core_2_Legend

    //----<Addon_ice_065>----
    public void Addon_ice_065(Button button)
    {
        // Legend node for ice core 2, built like AIC_035.
        button.onClick.AddListener(() =>
        {
            // No tier argument, like the core 1 legend.
            Addon_manager.instance.Get_addon_ice_core_2_legend();
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_ice_total_id_list, Addon_manager.instance.addon_ice_available_id_list, "AIC_065");
            // Saves true under AIC_065, the same string passed to the list update just before.
            ES3.Save("AIC_065", true);
        });
    }
    #endregion

    #endregion

    //----------------------AID (Addon ICE-Dash)------------------------
    #region AID (Addon ICE-Dash)

    //--------------Dash_1---------------
    #region Dash_1

    //----<Addon_ice_071>----
    public void Addon_ice_071(Button button)
    {
        // Although the region is labelled as ice dash, the code keeps the AIC prefix and the ice
        // lists are used.
        button.onClick.AddListener(() =>
        {
            // Tier 1 of the ice dash; this ladder stops at tier 3 (AIC_073).
            Addon_manager.instance.Get_addon_ice_dash_1(1);
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_ice_total_id_list, Addon_manager.instance.addon_ice_available_id_list, "AIC_071");
        });
    }

    //----<Addon_ice_072>----
    public void Addon_ice_072(Button button)
    {
        // Binds tier 2 of the ice dash.
        button.onClick.AddListener(() =>
        {
            // Tier 2, matching AIC_072.
            Addon_manager.instance.Get_addon_ice_dash_1(2);
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_ice_total_id_list, Addon_manager.instance.addon_ice_available_id_list, "AIC_072");
        });
    }

    //----<Addon_ice_073>----
    public void Addon_ice_073(Button button)
    {
        // The last ice dash tier. With no fourth tier here, no Check_DuoAndLegend call is made in
        // this ladder.
        button.onClick.AddListener(() =>
        {
            // Tier 3, as in AIC_073.
            Addon_manager.instance.Get_addon_ice_dash_1(3);
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_ice_total_id_list, Addon_manager.instance.addon_ice_available_id_list, "AIC_073");
        });
    }
    #endregion

    #endregion

    //----------------------AIS (Addon ICE-Skill)------------------------
    #region AIS (Addon ice-Skill)

    //--------------------Skill_1--------------------
    #region Skill_1

    //----<Addon_ice_087>----
    public void Addon_ice_087(Button button)
    {
        // Entry node of the second ice skill. Like AIC_047, it sets the skill icon after the list
        // update.
        button.onClick.AddListener(() =>
        {
            // Passes tier 1 although the code ends in 7; tiers 2 and 3 are AIC_082 and AIC_083.
            Addon_manager.instance.Get_addon_ice_skill_2(1);
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_ice_total_id_list, Addon_manager.instance.addon_ice_available_id_list, "AIC_087");
            // The icon is looked up by the string AIC_087, the same code sent to
            // Set_addon_upgrade_lists.
            Addon_manager.instance.skill_image.sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite("AIC_087");
        });
    }

    //----<Addon_ice_082>----
    public void Addon_ice_082(Button button)
    {
        // Tier 2 of the second ice skill leaves skill_image unchanged.
        button.onClick.AddListener(() =>
        {
            // Tier 2, following the last digit of AIC_082.
            Addon_manager.instance.Get_addon_ice_skill_2(2);
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_ice_total_id_list, Addon_manager.instance.addon_ice_available_id_list, "AIC_082");
        });
    }

    //----<Addon_ice_083>----
    public void Addon_ice_083(Button button)
    {
        // Binds the third and last tier of the second ice skill.
        button.onClick.AddListener(() =>
        {
            // Tier 3, matching AIC_083.
            Addon_manager.instance.Get_addon_ice_skill_2(3);
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_ice_total_id_list, Addon_manager.instance.addon_ice_available_id_list, "AIC_083");
        });
    }
    #endregion

    #endregion

    //----------------------AIS (Addon ICE-Support)----------------------
    #region AIS (Addon ice-Support)

    //------------------------------Support_1------------------------------
    #region Support_1

    //----<Addon_ice_091>----
    public void Addon_ice_091(Button button)
    {
        // First ice support ladder, codes AIC_091 to AIC_093, two steps per click.
        button.onClick.AddListener(() =>
        {
            // Tier 1, as in AIC_091.
            Addon_manager.instance.Get_addon_ice_support_1(1);
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_ice_total_id_list, Addon_manager.instance.addon_ice_available_id_list, "AIC_091");
        });
    }

    //----<Addon_ice_092>----
    public void Addon_ice_092(Button button)
    {
        // Binds tier 2 of ice support 1.
        button.onClick.AddListener(() =>
        {
            // Tier 2, matching AIC_092.
            Addon_manager.instance.Get_addon_ice_support_1(2);
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_ice_total_id_list, Addon_manager.instance.addon_ice_available_id_list, "AIC_092");
        });
    }

    //----<Addon_ice_093>----
    public void Addon_ice_093(Button button)
    {
        // Binds the last tier of ice support 1.
        button.onClick.AddListener(() =>
        {
            // Tier 3, as in AIC_093.
            Addon_manager.instance.Get_addon_ice_support_1(3);
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_ice_total_id_list, Addon_manager.instance.addon_ice_available_id_list, "AIC_093");
        });
    }
    #endregion

    //------------------------------Support_2------------------------------
    #region Support_2

    //----<Addon_ice_101>----
    public void Addon_ice_101(Button button)
    {
        // Second ice support ladder. Its codes move to the 101 to 103 range but still use the AIC
        // prefix and the ice lists.
        button.onClick.AddListener(() =>
        {
            // Tier 1, matching the last digit of AIC_101.
            Addon_manager.instance.Get_addon_ice_support_2(1);
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_ice_total_id_list, Addon_manager.instance.addon_ice_available_id_list, "AIC_101");
        });
    }

    //----<Addon_ice_102>----
    public void Addon_ice_102(Button button)
    {
        // Binds tier 2 of ice support 2.
        button.onClick.AddListener(() =>
        {
            // Tier 2, as in AIC_102.
            Addon_manager.instance.Get_addon_ice_support_2(2);
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_ice_total_id_list, Addon_manager.instance.addon_ice_available_id_list, "AIC_102");
        });
    }

    //----<Addon_ice_103>----
    public void Addon_ice_103(Button button)
    {
        // Binds the last tier of ice support 2.
        button.onClick.AddListener(() =>
        {
            // Tier 3, matching AIC_103.
            Addon_manager.instance.Get_addon_ice_support_2(3);
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_ice_total_id_list, Addon_manager.instance.addon_ice_available_id_list, "AIC_103");
        });
    }
    #endregion

    #endregion

    //--------------AOL-Loop------------
    #region AOL Loop
    //----<Addon_ice_118>----
    public void Addon_ice_118(Button button)
    {
        // Ice counterpart of the bolt loop node ABO_128, with one step each for the effect and the
        // list update.
        button.onClick.AddListener(() =>
        {
            // Get_ice_loop takes no argument, so this node has no tiers.
            Addon_manager.instance.Get_ice_loop();
            // The code AIC_118 goes to the ice lists, even though this region shares the loop
            // label with the bolt one.
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_ice_total_id_list, Addon_manager.instance.addon_ice_available_id_list, "AIC_118");
        });
    }

    #endregion
    //-------------ARE (Addon remote bomb core)-------------------------------------------------------------------
    #region ARE (addon remote bomb core)

    //----------Core_1_sphere_normal-----------
    #region Core_1_sphere_normal

    //----<Addon_remote_bomb_011>----
    public void Addon_remote_bomb_011(Button button)
    {
        // Remote bomb nodes follow the ice layout but pass the remoteBomb list pair and ARE codes
        // throughout, including the dash region below.
        button.onClick.AddListener(() =>
        {
            // Tier 1 of sphere normal, matching ARE_011.
            Addon_manager.instance.Get_Addon_remote_bomb_core_1_sphere_normal(1);
            // The total remoteBomb list goes first and the available list second, the same order
            // used for the bolt and ice lists.
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_remoteBomb_total_id_list, Addon_manager.instance.addon_remoteBomb_available_id_list, "ARE_011");
        });
    }

    /// <summary>
    /// Parameterless twin of the ARE_011 binder. It applies tier 1 and updates the lists
    /// immediately, with no listener.
    /// </summary>
    public void Addon_remote_bomb_011()
    {
        // Same tier value as the listener version.
        Addon_manager.instance.Get_Addon_remote_bomb_core_1_sphere_normal(1);
        Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_remoteBomb_total_id_list, Addon_manager.instance.addon_remoteBomb_available_id_list, "ARE_011");
    }

    //----<Addon_remote_bomb_012>----
    public void Addon_remote_bomb_012(Button button)
    {
        // Binds tier 2 of sphere normal.
        button.onClick.AddListener(() =>
        {
            // Tier 2, as in ARE_012.
            Addon_manager.instance.Get_Addon_remote_bomb_core_1_sphere_normal(2);
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_remoteBomb_total_id_list, Addon_manager.instance.addon_remoteBomb_available_id_list, "ARE_012");
        });
    }

    //----<Addon_remote_bomb_013>----
    public void Addon_remote_bomb_013(Button button)
    {
        // Binds tier 3 of sphere normal.
        button.onClick.AddListener(() =>
        {
            // Tier 3, matching ARE_013.
            Addon_manager.instance.Get_Addon_remote_bomb_core_1_sphere_normal(3);
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_remoteBomb_total_id_list, Addon_manager.instance.addon_remoteBomb_available_id_list, "ARE_013");
        });
    }

    //----<Addon_remote_bomb_014>----
    public void Addon_remote_bomb_014(Button button)
    {
        // The fourth sphere tier adds the duo and legend check, as AIC_014 does for ice.
        button.onClick.AddListener(() =>
        {
            // Tier 4 is the top of the sphere normal ladder.
            Addon_manager.instance.Get_Addon_remote_bomb_core_1_sphere_normal(4);
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_remoteBomb_total_id_list, Addon_manager.instance.addon_remoteBomb_available_id_list, "ARE_014");
            // Called with ARE_014 after the list update.
            Addon_manager.instance.Check_DuoAndLegend("ARE_014");
        });
    }
    #endregion

    //----------Core_1_cube-----------
    #region Core_1_cube

    //----<Addon_remote_bomb_021>----
    public void Addon_remote_bomb_021(Button button)
    {
        // The cube normal ladder, ARE_021 to ARE_024, mirrors the ice icicle support ladder.
        button.onClick.AddListener(() =>
        {
            // Tier 1, matching ARE_021.
            Addon_manager.instance.Get_Addon_remote_bomb_core_1_support_cube_normal(1);
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_remoteBomb_total_id_list, Addon_manager.instance.addon_remoteBomb_available_id_list, "ARE_021");
        });
    }

    /// <summary>
    /// Direct-call form of ARE_021; each call applies tier 1 again.
    /// </summary>
    public void Addon_remote_bomb_021()
    {
        // Same argument as the listener version of ARE_021.
        Addon_manager.instance.Get_Addon_remote_bomb_core_1_support_cube_normal(1);
        Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_remoteBomb_total_id_list, Addon_manager.instance.addon_remoteBomb_available_id_list, "ARE_021");
    }

    //----<Addon_remote_bomb_022>----
    public void Addon_remote_bomb_022(Button button)
    {
        // Binds tier 2 of cube normal. Unlike AIC_022, it has no direct-call twin.
        button.onClick.AddListener(() =>
        {
            // Tier 2, as in ARE_022.
            Addon_manager.instance.Get_Addon_remote_bomb_core_1_support_cube_normal(2);
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_remoteBomb_total_id_list, Addon_manager.instance.addon_remoteBomb_available_id_list, "ARE_022");
        });
    }

    //----<Addon_remote_bomb_023>----
    public void Addon_remote_bomb_023(Button button)
    {
        // Binds tier 3 of cube normal.
        button.onClick.AddListener(() =>
        {
            // Tier 3, matching ARE_023.
            Addon_manager.instance.Get_Addon_remote_bomb_core_1_support_cube_normal(3);
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_remoteBomb_total_id_list, Addon_manager.instance.addon_remoteBomb_available_id_list, "ARE_023");
        });
    }

    //----<Addon_remote_bomb_024>----
    public void Addon_remote_bomb_024(Button button)
    {
        // The fourth cube tier adds the third step.
        button.onClick.AddListener(() =>
        {
            // Tier 4 ends the cube normal ladder.
            Addon_manager.instance.Get_Addon_remote_bomb_core_1_support_cube_normal(4);
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_remoteBomb_total_id_list, Addon_manager.instance.addon_remoteBomb_available_id_list, "ARE_024");
            // Checked with ARE_024 after the list update.
            Addon_manager.instance.Check_DuoAndLegend("ARE_024");
        });
    }
    #endregion

    //------------------------------Core_1_Legend----------------------------
    #region Core_1_Legend

    //----<Addon_remote_bomb_035>----
    public void Addon_remote_bomb_035(Button button)
    {
        // Legend node for remote bomb core 1, built like the ice legends.
        button.onClick.AddListener(() =>
        {
            // No tier argument for the legend.
            Addon_manager.instance.Get_Addon_remote_bomb_core_1_legend();
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_remoteBomb_total_id_list, Addon_manager.instance.addon_remoteBomb_available_id_list, "ARE_035");
            // Saves true under ARE_035, matching the code just passed to the list update.
            ES3.Save("ARE_035", true);
        });
    }
    #endregion

    //----------Core_2_sphere_special-----------
    #region Core_2_sphere_special

    //----<Addon_remote_bomb_041>----
    public void Addon_remote_bomb_041(Button button)
    {
        // The special sphere ladder for core 2, ARE_041 to ARE_044. Here the last digit gives the
        // tier, unlike AIC_047.
        button.onClick.AddListener(() =>
        {
            // Tier 1, matching ARE_041.
            Addon_manager.instance.Get_Addon_remote_bomb_core_2_sphere_special(1);
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_remoteBomb_total_id_list, Addon_manager.instance.addon_remoteBomb_available_id_list, "ARE_041");
        });
    }

    /// <summary>
    /// Parameterless twin of ARE_041. It applies tier 1 and updates the lists without a button.
    /// </summary>
    public void Addon_remote_bomb_041()
    {
        // Same call as the listener version.
        Addon_manager.instance.Get_Addon_remote_bomb_core_2_sphere_special(1);
        Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_remoteBomb_total_id_list, Addon_manager.instance.addon_remoteBomb_available_id_list, "ARE_041");
    }

    //----<Addon_remote_bomb_042>----
    public void Addon_remote_bomb_042(Button button)
    {
        // Binds tier 2 of the special sphere.
        button.onClick.AddListener(() =>
        {
            // Tier 2, as in ARE_042.
            Addon_manager.instance.Get_Addon_remote_bomb_core_2_sphere_special(2);
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_remoteBomb_total_id_list, Addon_manager.instance.addon_remoteBomb_available_id_list, "ARE_042");
        });
    }

    //----<Addon_remote_bomb_043>----
    public void Addon_remote_bomb_043(Button button)
    {
        // Binds tier 3 of the special sphere.
        button.onClick.AddListener(() =>
        {
            // Tier 3, matching ARE_043.
            Addon_manager.instance.Get_Addon_remote_bomb_core_2_sphere_special(3);
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_remoteBomb_total_id_list, Addon_manager.instance.addon_remoteBomb_available_id_list, "ARE_043");
        });
    }

    //----<Addon_remote_bomb_044>----
    public void Addon_remote_bomb_044(Button button)
    {
        // The fourth special sphere tier adds the duo and legend check.
        button.onClick.AddListener(() =>
        {
            // Tier 4 tops this ladder.
            Addon_manager.instance.Get_Addon_remote_bomb_core_2_sphere_special(4);
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_remoteBomb_total_id_list, Addon_manager.instance.addon_remoteBomb_available_id_list, "ARE_044");
            // Checked with ARE_044.
            Addon_manager.instance.Check_DuoAndLegend("ARE_044");
        });
    }
    #endregion

    //----------Core_2_cube_special-----------
    #region Core_2_cube_special

    //----<Addon_remote_bomb_051>----
    public void Addon_remote_bomb_051(Button button)
    {
        // Special cube ladder for core 2. Unlike the ice passive support AIC_051 to AIC_054, only
        // its fourth tier calls Check_DuoAndLegend.
        button.onClick.AddListener(() =>
        {
            // Tier 1, matching ARE_051.
            Addon_manager.instance.Get_Addon_remote_bomb_core_2_support_cube_special(1);
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_remoteBomb_total_id_list, Addon_manager.instance.addon_remoteBomb_available_id_list, "ARE_051");
        });
    }

    /// <summary>
    /// Direct-call form of ARE_051. It has two steps, with no duo and legend check.
    /// </summary>
    public void Addon_remote_bomb_051()
    {
        // Same tier 1 argument as the listener version.
        Addon_manager.instance.Get_Addon_remote_bomb_core_2_support_cube_special(1);
        Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_remoteBomb_total_id_list, Addon_manager.instance.addon_remoteBomb_available_id_list, "ARE_051");
    }

    //----<Addon_remote_bomb_052>----
    public void Addon_remote_bomb_052(Button button)
    {
        // Binds tier 2 of the special cube.
        button.onClick.AddListener(() =>
        {
            // Tier 2, as in ARE_052.
            Addon_manager.instance.Get_Addon_remote_bomb_core_2_support_cube_special(2);
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_remoteBomb_total_id_list, Addon_manager.instance.addon_remoteBomb_available_id_list, "ARE_052");
        });
    }

    //----<Addon_remote_bomb_053>----
    public void Addon_remote_bomb_053(Button button)
    {
        // Binds tier 3 of the special cube.
        button.onClick.AddListener(() =>
        {
            // Tier 3, matching ARE_053.
            Addon_manager.instance.Get_Addon_remote_bomb_core_2_support_cube_special(3);
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_remoteBomb_total_id_list, Addon_manager.instance.addon_remoteBomb_available_id_list, "ARE_053");
        });
    }

    //----<Addon_remote_bomb_054>----
    public void Addon_remote_bomb_054(Button button)
    {
        // The fourth special cube tier is the only one in its ladder with a third step.
        button.onClick.AddListener(() =>
        {
            // Tier 4 ends the special cube ladder.
            Addon_manager.instance.Get_Addon_remote_bomb_core_2_support_cube_special(4);
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_remoteBomb_total_id_list, Addon_manager.instance.addon_remoteBomb_available_id_list, "ARE_054");
            // Checked with ARE_054 after the list update.
            Addon_manager.instance.Check_DuoAndLegend("ARE_054");
        });
    }
    #endregion

    //------------------------------Core_2_Legend----------------------------
    #region Core_2_Legend

    //----<Addon_remote_bomb_065>----
    public void Addon_remote_bomb_065(Button button)
    {
        // Legend node for remote bomb core 2, the last legend in this file.
        button.onClick.AddListener(() =>
        {
            // No tier argument, like ARE_035.
            Addon_manager.instance.Get_Addon_remote_bomb_core_2_legend();
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_remoteBomb_total_id_list, Addon_manager.instance.addon_remoteBomb_available_id_list, "ARE_065");
            // Saves true under ARE_065, the node's own code, after the list update.
            ES3.Save("ARE_065", true);
        });
    }
    #endregion

    #endregion

    //----------------------ARD (Addon remote bomb-Dash)------------------------
    #region ARD (Addon remote bomb-Dash)

    //--------------Dash_1---------------
    #region Dash_1

    //----<Addon_remote_bomb_071>----
    public void Addon_remote_bomb_071(Button button)
    {
        // Remote bomb dash keeps the ARE prefix and the remoteBomb lists, even under the ARD
        // region label. It has only two tiers.
        button.onClick.AddListener(() =>
        {
            // Tier 1, matching ARE_071.
            Addon_manager.instance.Get_addon_remote_bomb_dash_1(1);
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_remoteBomb_total_id_list, Addon_manager.instance.addon_remoteBomb_available_id_list, "ARE_071");
        });
    }

    //----<Addon_remote_bomb_072>----
    public void Addon_remote_bomb_072(Button button)
    {
        // Binds the last remote bomb dash tier. With no third or fourth tier, this ladder makes no
        // Check_DuoAndLegend call.
        button.onClick.AddListener(() =>
        {
            // Tier 2, as in ARE_072; it is the highest value passed to
            // Get_addon_remote_bomb_dash_1 here.
            Addon_manager.instance.Get_addon_remote_bomb_dash_1(2);
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_remoteBomb_total_id_list, Addon_manager.instance.addon_remoteBomb_available_id_list, "ARE_072");
        });
    }
    #endregion

    #endregion
}
