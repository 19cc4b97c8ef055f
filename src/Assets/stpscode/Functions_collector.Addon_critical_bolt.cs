/*
 * Connects upgrade choices for two addon families to UI buttons, or applies some of them directly:
 * the critical family uses ids starting ACR_ and the bolt family uses ids starting ABO_. Each
 * button overload registers a click listener. On a click, the listener calls one
 * Addon_manager.instance effect method with a level from 1 to 4, or with no level for legend
 * entries, then passes that family's total and available id lists and the entry's id to
 * Set_addon_upgrade_lists. Level-4 entries then call Check_DuoAndLegend, and legend entries store
 * a true flag under their id with ES3.Save. The parameterless overloads make the same calls at
 * once for some level-1 entries, and all state they touch is on the Addon_manager singleton.
 */
using UnityEngine;
using Newtonsoft.Json;
using Input = UnityEngine.Input;
using KeyCode = UnityEngine.KeyCode;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using UnityEngine.VFX;
using MoreMountains.FeedbacksForThirdParty;
using MoreMountains.Feedbacks;
using DamageNumbersPro;
using DG.Tweening;
using MoreMountains.Tools.Feedbacks;

public partial class Functions_collector
{
    /// <summary>
    /// Only wires the button, so nothing changes until it is clicked. AddListener keeps any
    /// listeners already on the button, so calling this twice on the same button makes one click
    /// run the body twice.
    /// </summary>
    public void Addon_critical_011(Button button)
    {
        // The lambda reads Addon_manager.instance when the click happens, not when it is
        // registered, so the singleton must exist at click time.
        button.onClick.AddListener(() =>
        {
            // Level 1 of the axe effect. The 012, 013 and 014 entries below pass 2, 3 and 4 to the
            // same method, so the level always equals the last digit of the id.
            Addon_manager.instance.Core_1_critical_coc_axe_addon(1);
            // Passes the critical family's total list, its available list and this entry's id.
            // Each critical entry passes these same two lists, and only the id string changes from
            // entry to entry.
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_critical_total_id_list,Addon_manager.instance.addon_critical_available_id_list, "ACR_011");
        }
        );
    }
    /// <summary>
    /// Applies level 1 at once, with no button, making the same two calls in the same order as the
    /// listener above.
    /// </summary>
    public void Addon_critical_011()
    {
        Addon_manager.instance.Core_1_critical_coc_axe_addon(1);
        Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_critical_total_id_list, Addon_manager.instance.addon_critical_available_id_list, "ACR_011");
    }
    /// <summary>
    /// Level 2 of the axe effect. It is only reachable through a button, because no parameterless
    /// overload exists for levels above 1.
    /// </summary>
    public void Addon_critical_012(Button button)
    {

        button.onClick.AddListener(() =>
        {
            // The level argument is the only difference from the level-1 listener; the list
            // arguments are the same.
            Addon_manager.instance.Core_1_critical_coc_axe_addon(2);
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_critical_total_id_list, Addon_manager.instance.addon_critical_available_id_list, "ACR_012");
        }
        );
    }

    /// <summary>
    /// Level 3 of the axe effect, registered in the same way as levels 1 and 2.
    /// </summary>
    public void Addon_critical_013(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Core_1_critical_coc_axe_addon(3);
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_critical_total_id_list, Addon_manager.instance.addon_critical_available_id_list, "ACR_013");
        }
        );
    }
    /// <summary>
    /// Top level of the axe line, and the only one in the line that also calls Check_DuoAndLegend.
    /// </summary>
    public void Addon_critical_014(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Core_1_critical_coc_axe_addon(4);
            Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_critical_total_id_list, Addon_manager.instance.addon_critical_available_id_list, "ACR_014");
            // Runs after Set_addon_upgrade_lists, so any change that call made for ACR_014 is
            // already in place when this check reads it.
            Addon_manager.instance.Check_DuoAndLegend("ACR_014");
        }
        );
    }

    /// <summary>
    /// Slash support line, built like the axe line: 021 through 024 pass levels 1 through 4 to
    /// Core_1_support_crtical_coc_Slash_addon.
    /// </summary>
    public void Addon_critical_021(Button button)
    {
        button.onClick.AddListener(() =>
            {
                // The effect call comes before the list update here as well; every listener in
                // this file keeps that order.
                Addon_manager.instance.Core_1_support_crtical_coc_Slash_addon(1);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_critical_total_id_list, Addon_manager.instance.addon_critical_available_id_list, "ACR_021");
            }
        );
    }
    /// <summary>
    /// Parameterless twin of Addon_critical_021, applying level 1 of the slash support effect
    /// without a click.
    /// </summary>
    public void Addon_critical_021()
    {
        Addon_manager.instance.Core_1_support_crtical_coc_Slash_addon(1);
        Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_critical_total_id_list, Addon_manager.instance.addon_critical_available_id_list, "ACR_021");
    }
    /// <summary>
    /// Level 2 of the slash support effect.
    /// </summary>
    public void Addon_critical_022(Button button)
    {
        button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Core_1_support_crtical_coc_Slash_addon(2);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_critical_total_id_list, Addon_manager.instance.addon_critical_available_id_list, "ACR_022");
            }
        );
    }

    /// <summary>
    /// Level 3 of the slash support effect.
    /// </summary>
    public void Addon_critical_023(Button button)
    {
        button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Core_1_support_crtical_coc_Slash_addon(3);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_critical_total_id_list, Addon_manager.instance.addon_critical_available_id_list, "ACR_023");
            }
        );
    }
    /// <summary>
    /// Level 4 of the slash support effect, followed by the duo and legend check on ACR_024.
    /// </summary>
    public void Addon_critical_024(Button button)
    {
        button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Core_1_support_crtical_coc_Slash_addon(4);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_critical_total_id_list, Addon_manager.instance.addon_critical_available_id_list, "ACR_024");
                // The id passed to the check is the same one just passed to the list update.
                Addon_manager.instance.Check_DuoAndLegend("ACR_024");
            }
        );
    }

    /// <summary>
    /// Legend entry for the first critical core. The effect method takes no level, and the choice
    /// is also written to persistent storage.
    /// </summary>
    public void Addon_critical_035(Button button)
    {
        button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Core_1_critical_legend_addon();
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_critical_total_id_list, Addon_manager.instance.addon_critical_available_id_list, "ACR_035");
                // Easy Save writes true under the key "ACR_035" in its default save file, so this
                // flag lasts beyond the current session. The key is the same string given to the
                // lists. This entry does not call Check_DuoAndLegend.
                ES3.Save("ACR_035", true);
            }
        );
    }
    /// <summary>
    /// Second critical core, damage line: 041 through 044 pass levels 1 through 4 to
    /// Core_2_critical_damage_addon.
    /// </summary>
    public void Addon_critical_041(Button button)
    {
        button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Core_2_critical_damage_addon(1);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_critical_total_id_list, Addon_manager.instance.addon_critical_available_id_list, "ACR_041");
            }
        );
    }
    /// <summary>
    /// Applies level 1 of the damage line immediately, with no button.
    /// </summary>
    public void Addon_critical_041()
    {
        Addon_manager.instance.Core_2_critical_damage_addon(1);
        Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_critical_total_id_list, Addon_manager.instance.addon_critical_available_id_list, "ACR_041");
    }

    /// <summary>
    /// Level 2 of the damage line.
    /// </summary>
    public void Addon_critical_042(Button button)
    {
        button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Core_2_critical_damage_addon(2);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_critical_total_id_list, Addon_manager.instance.addon_critical_available_id_list, "ACR_042");
            }
        );
    }

    /// <summary>
    /// Level 3 of the damage line.
    /// </summary>
    public void Addon_critical_043(Button button)
    {

        button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Core_2_critical_damage_addon(3);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_critical_total_id_list, Addon_manager.instance.addon_critical_available_id_list, "ACR_043");
            }
        );
    }
    /// <summary>
    /// Level 4 of the damage line, which also runs the duo and legend check on ACR_044.
    /// </summary>
    public void Addon_critical_044(Button button)
    {
        button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Core_2_critical_damage_addon(4);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_critical_total_id_list, Addon_manager.instance.addon_critical_available_id_list, "ACR_044");
                Addon_manager.instance.Check_DuoAndLegend("ACR_044");
            }
        );
    }

    /// <summary>
    /// Chain line of the second critical core: 051 through 054 map to levels 1 through 4 of
    /// Core_2_critical_chain_addon.
    /// </summary>
    public void Addon_critical_051(Button button)
    {
        button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Core_2_critical_chain_addon(1);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_critical_total_id_list, Addon_manager.instance.addon_critical_available_id_list, "ACR_051");
            }
        );
    }
    /// <summary>
    /// Parameterless level-1 chain entry, making the same two calls as Addon_critical_051(Button)
    /// but at once.
    /// </summary>
    public void Addon_critical_051()
    {
        Addon_manager.instance.Core_2_critical_chain_addon(1);
        Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_critical_total_id_list, Addon_manager.instance.addon_critical_available_id_list, "ACR_051");
    }
    /// <summary>
    /// Level 2 of the chain line.
    /// </summary>
    public void Addon_critical_052(Button button)
    {
        button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Core_2_critical_chain_addon(2);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_critical_total_id_list, Addon_manager.instance.addon_critical_available_id_list, "ACR_052");
            }
        );
    }

    /// <summary>
    /// Level 3 of the chain line.
    /// </summary>
    public void Addon_critical_053(Button button)
    {
        button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Core_2_critical_chain_addon(3);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_critical_total_id_list, Addon_manager.instance.addon_critical_available_id_list, "ACR_053");
            }
        );
    }
    /// <summary>
    /// Level 4 of the chain line, with the duo and legend check after the list update.
    /// </summary>
    public void Addon_critical_054(Button button)
    {
        button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Core_2_critical_chain_addon(4);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_critical_total_id_list, Addon_manager.instance.addon_critical_available_id_list, "ACR_054");
                Addon_manager.instance.Check_DuoAndLegend("ACR_054");
            }
        );
    }
    /// <summary>
    /// Legend entry for the second critical core. Unlike ACR_035, it also calls Check_DuoAndLegend
    /// before saving its flag.
    /// </summary>
    public void Addon_critical_065(Button button)
    {
        button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Core_2_legend_addon();
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_critical_total_id_list, Addon_manager.instance.addon_critical_available_id_list, "ACR_065");
                // The check runs before ES3.Save, so the "ACR_065" key is not yet written at the
                // moment of the check.
                Addon_manager.instance.Check_DuoAndLegend("ACR_065");
                // Persists true under "ACR_065", keyed the same way as the other legend entries.
                ES3.Save("ACR_065", true);
            }
        );
    }

    /// <summary>
    /// Dash sub line with three levels, 071 to 073. None of them calls Check_DuoAndLegend.
    /// </summary>
    public void Addon_critical_071(Button button)
    {
        button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Sub_dash_1_critical_dash_addon(1);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_critical_total_id_list, Addon_manager.instance.addon_critical_available_id_list, "ACR_071");
            }
        );
    }

    /// <summary>
    /// Parameterless level-1 dash entry, applied immediately.
    /// </summary>
    public void Addon_critical_071()
    {
        Addon_manager.instance.Sub_dash_1_critical_dash_addon(1);
        Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_critical_total_id_list, Addon_manager.instance.addon_critical_available_id_list, "ACR_071");
    }
    /// <summary>
    /// Level 2 of the dash line.
    /// </summary>
    public void Addon_critical_072(Button button)
    {
        button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Sub_dash_1_critical_dash_addon(2);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_critical_total_id_list, Addon_manager.instance.addon_critical_available_id_list, "ACR_072");
            }
        );
    }
    /// <summary>
    /// Level 3, the last dash level defined here.
    /// </summary>
    public void Addon_critical_073(Button button)
    {
        button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Sub_dash_1_critical_dash_addon(3);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_critical_total_id_list, Addon_manager.instance.addon_critical_available_id_list, "ACR_073");
            }
        );

    }

    /// <summary>
    /// Fury skill line. The ids end in 7, 2 and 3 for levels 1, 2 and 3, so ACR_087 is the first
    /// level.
    /// </summary>
    public void Addon_critical_087(Button button)
    {
        button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Sub_skill_1_fury_addon(1);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_critical_total_id_list, Addon_manager.instance.addon_critical_available_id_list, "ACR_087");
                // Sets skill_image to the sprite named "ACR_087" in UpgradeNodeAtlas. This runs
                // after the two addon calls, and the 082 and 083 entries do not touch skill_image.
                Addon_manager.instance.skill_image.sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite("ACR_087");
            }
        );
    }
    /// <summary>
    /// Level 2 of the fury skill. It changes no sprite.
    /// </summary>
    public void Addon_critical_082(Button button)
    {
        button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Sub_skill_1_fury_addon(2);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_critical_total_id_list, Addon_manager.instance.addon_critical_available_id_list, "ACR_082");
            }
        );
    }
    /// <summary>
    /// Level 3 of the fury skill.
    /// </summary>
    public void Addon_critical_083(Button button)
    {
        button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Sub_skill_1_fury_addon(3);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_critical_total_id_list, Addon_manager.instance.addon_critical_available_id_list, "ACR_083");
            }
        );
    }

    /// <summary>
    /// First critical support line with three levels, 091 to 093, through
    /// Get_Addon_critical_support_1.
    /// </summary>
    public void Addon_critical_091(Button button)
    {
        button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_Addon_critical_support_1(1);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_critical_total_id_list, Addon_manager.instance.addon_critical_available_id_list, "ACR_091");
            }
        );
    }

    /// <summary>
    /// Level 2 of the first support line.
    /// </summary>
    public void Addon_critical_092(Button button)
    {
        button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_Addon_critical_support_1(2);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_critical_total_id_list, Addon_manager.instance.addon_critical_available_id_list, "ACR_092");
            }
        );
    }

    /// <summary>
    /// Level 3 of the first support line.
    /// </summary>
    public void Addon_critical_093(Button button)
    {
        button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_Addon_critical_support_1(3);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_critical_total_id_list, Addon_manager.instance.addon_critical_available_id_list, "ACR_093");
            }
        );
    }

    /// <summary>
    /// Second critical support line with three levels, 101 to 103, through
    /// Get_Addon_critical_support_2.
    /// </summary>
    public void Addon_critical_101(Button button)
    {
        button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_Addon_critical_support_2(1);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_critical_total_id_list, Addon_manager.instance.addon_critical_available_id_list, "ACR_101");
            }
        );

    }
    /// <summary>
    /// Level 2 of the second support line.
    /// </summary>
    public void Addon_critical_102(Button button)
    {
        button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_Addon_critical_support_2(2);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_critical_total_id_list, Addon_manager.instance.addon_critical_available_id_list, "ACR_102");
            }
        );

    }
    /// <summary>
    /// Level 3 of the second support line.
    /// </summary>
    public void Addon_critical_103(Button button)
    {
        button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_Addon_critical_support_2(3);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_critical_total_id_list, Addon_manager.instance.addon_critical_available_id_list, "ACR_103");
            }
        );
    }
    /// <summary>
    /// Single-step entry: Get_critical_loop takes no level, and nothing is saved or checked
    /// afterward.
    /// </summary>
    public void Addon_critical_118(Button button)
    {
        button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_critical_loop();
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_critical_total_id_list, Addon_manager.instance.addon_critical_available_id_list, "ACR_118");
            }
        );
    }

    //Shock HighLight
    public void Addon_bolt_011(Button button)
    {
        // The bolt family begins here with the same pattern, but each call passes
        // addon_bolt_total_id_list and addon_bolt_available_id_list with an ABO_ id instead of the
        // critical lists.
        button.onClick.AddListener(() =>
            {
                // Level 1 of chain lightning. Entries 012 to 014 pass 2 to 4.
                Addon_manager.instance.Get_bolt_core_1_chain_lightning(1);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_bolt_total_id_list, Addon_manager.instance.addon_bolt_available_id_list, "ABO_011");
            }
        );
    }
    /// <summary>
    /// Parameterless level-1 chain lightning entry, applied at once with the bolt lists.
    /// </summary>
    public void Addon_bolt_011()
    {
        Addon_manager.instance.Get_bolt_core_1_chain_lightning(1);
        Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_bolt_total_id_list, Addon_manager.instance.addon_bolt_available_id_list, "ABO_011");
    }

    /// <summary>
    /// Level 2 of chain lightning.
    /// </summary>
    public void Addon_bolt_012(Button button)
    {
        button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_bolt_core_1_chain_lightning(2);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_bolt_total_id_list, Addon_manager.instance.addon_bolt_available_id_list, "ABO_012");
            }
        );
    }

    /// <summary>
    /// Level 3 of chain lightning.
    /// </summary>
    public void Addon_bolt_013(Button button)
    {
        button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_bolt_core_1_chain_lightning(3);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_bolt_total_id_list, Addon_manager.instance.addon_bolt_available_id_list, "ABO_013");
            }
        );
    }
    /// <summary>
    /// Level 4 of chain lightning, which also checks ABO_014 for duo and legend combinations.
    /// </summary>
    public void Addon_bolt_014(Button button)
    {
        button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_bolt_core_1_chain_lightning(4);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_bolt_total_id_list, Addon_manager.instance.addon_bolt_available_id_list, "ABO_014");
                Addon_manager.instance.Check_DuoAndLegend("ABO_014");
            }
        );
    }

    /// <summary>
    /// Thunder support line of the first bolt core: 021 to 024 map to levels 1 to 4.
    /// </summary>
    public void Addon_bolt_021(Button button)
    {
        button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_bolt_core_1_support_thunder(1);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_bolt_total_id_list, Addon_manager.instance.addon_bolt_available_id_list, "ABO_021");
            }
        );
    }

    /// <summary>
    /// Parameterless level-1 thunder support entry.
    /// </summary>
    public void Addon_bolt_021()
    {
        Addon_manager.instance.Get_bolt_core_1_support_thunder(1);
        Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_bolt_total_id_list, Addon_manager.instance.addon_bolt_available_id_list, "ABO_021");
    }
    /// <summary>
    /// Level 2 of thunder support.
    /// </summary>
    public void Addon_bolt_022(Button button)
    {
        button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_bolt_core_1_support_thunder(2);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_bolt_total_id_list, Addon_manager.instance.addon_bolt_available_id_list, "ABO_022");
            }
        );
    }
    /// <summary>
    /// Level 3 of thunder support.
    /// </summary>
    public void Addon_bolt_023(Button button)
    {
        button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_bolt_core_1_support_thunder(3);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_bolt_total_id_list, Addon_manager.instance.addon_bolt_available_id_list, "ABO_023");
            }
        );
    }
    /// <summary>
    /// Level 4 of thunder support, followed by the duo and legend check on ABO_024.
    /// </summary>
    public void Addon_bolt_024(Button button)
    {
        button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_bolt_core_1_support_thunder(4);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_bolt_total_id_list, Addon_manager.instance.addon_bolt_available_id_list, "ABO_024");
                Addon_manager.instance.Check_DuoAndLegend("ABO_024");
            }
        );
    }
    /// <summary>
    /// Legend entry for the first bolt core. Like ACR_035, it saves a flag but makes no duo and
    /// legend check.
    /// </summary>
    public void Addon_bolt_035(Button button)
    {
        button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_bolt_core_1_legend_thunder_stone();
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_bolt_total_id_list, Addon_manager.instance.addon_bolt_available_id_list, "ABO_035");
                // Writes true under "ABO_035" with Easy Save. The key is the same id given to the
                // bolt lists.
                ES3.Save("ABO_035", true);
            }
        );
    }

    /// <summary>
    /// Electric ball line of the second bolt core: 041 to 044 map to levels 1 to 4.
    /// </summary>
    public void Addon_bolt_041(Button button)
    {
        button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_bolt_core_2_electric_ball(1);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_bolt_total_id_list, Addon_manager.instance.addon_bolt_available_id_list, "ABO_041");
            }
        );
    }
    /// <summary>
    /// Parameterless level-1 electric ball entry.
    /// </summary>
    public void Addon_bolt_041()
    {
        Addon_manager.instance.Get_bolt_core_2_electric_ball(1);
        Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_bolt_total_id_list, Addon_manager.instance.addon_bolt_available_id_list, "ABO_041");
    }
    /// <summary>
    /// Level 2 of the electric ball line.
    /// </summary>
    public void Addon_bolt_042(Button button)
    {
        button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_bolt_core_2_electric_ball(2);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_bolt_total_id_list, Addon_manager.instance.addon_bolt_available_id_list, "ABO_042");
            }
        );
    }
    /// <summary>
    /// Level 3 of the electric ball line.
    /// </summary>
    public void Addon_bolt_043(Button button)
    {
        button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_bolt_core_2_electric_ball(3);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_bolt_total_id_list, Addon_manager.instance.addon_bolt_available_id_list, "ABO_043");
            }
        );
    }
    /// <summary>
    /// Level 4 of the electric ball line, with the duo and legend check on ABO_044.
    /// </summary>
    public void Addon_bolt_044(Button button)
    {
        button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_bolt_core_2_electric_ball(4);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_bolt_total_id_list, Addon_manager.instance.addon_bolt_available_id_list, "ABO_044");
                Addon_manager.instance.Check_DuoAndLegend("ABO_044");
            }
        );
    }

    /// <summary>
    /// Orbiting electric ball line: 051 to 054 map to levels 1 to 4 of
    /// Get_bolt_core_2_orbit_electricBall_addon.
    /// </summary>
    public void Addon_bolt_051(Button button)
    {
        button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_bolt_core_2_orbit_electricBall_addon(1);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_bolt_total_id_list, Addon_manager.instance.addon_bolt_available_id_list, "ABO_051");
            }
        );
    }

    /// <summary>
    /// Parameterless level-1 orbit entry, applied immediately.
    /// </summary>
    public void Addon_bolt_051()
    {
        Addon_manager.instance.Get_bolt_core_2_orbit_electricBall_addon(1);
        Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_bolt_total_id_list, Addon_manager.instance.addon_bolt_available_id_list, "ABO_051");
    }

    /// <summary>
    /// Level 2 of the orbit line.
    /// </summary>
    public void Addon_bolt_052(Button button)
    {
        button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_bolt_core_2_orbit_electricBall_addon(2);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_bolt_total_id_list, Addon_manager.instance.addon_bolt_available_id_list, "ABO_052");
            }
        );
    }

    /// <summary>
    /// Level 3 of the orbit line.
    /// </summary>
    public void Addon_bolt_053(Button button)
    {
        button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_bolt_core_2_orbit_electricBall_addon(3);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_bolt_total_id_list, Addon_manager.instance.addon_bolt_available_id_list, "ABO_053");
            }
        );
    }
    /// <summary>
    /// Level 4 of the orbit line, which also checks ABO_054.
    /// </summary>
    public void Addon_bolt_054(Button button)
    {
        button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_bolt_core_2_orbit_electricBall_addon(4);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_bolt_total_id_list, Addon_manager.instance.addon_bolt_available_id_list, "ABO_054");
                Addon_manager.instance.Check_DuoAndLegend("ABO_054");
            }
        );
    }

    /// <summary>
    /// Legend entry for the second bolt core. It saves its flag and makes no duo and legend check.
    /// </summary>
    public void Addon_bolt_065(Button button)
    {
        button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_bolt_core_2_legend_rod_addon();
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_bolt_total_id_list, Addon_manager.instance.addon_bolt_available_id_list, "ABO_065");
                // Persists true under "ABO_065".
                ES3.Save("ABO_065", true);
            }
        );
    }

    //Sub Shock HighLight
    public void Addon_bolt_111(Button button)
    {
        // Dash sub line of the bolt family with levels 1 to 3.
        button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_bolt_sub_addon_dash_1(1);
                // The id given here is "ABO_131", while the method is named 111. The lists only
                // receive the string, so 111, 112 and 113 record ABO_131, ABO_132 and ABO_133.
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_bolt_total_id_list, Addon_manager.instance.addon_bolt_available_id_list, "ABO_131");
            }
        );
    }

    /// <summary>
    /// Level 2 of the bolt dash line; it records ABO_132.
    /// </summary>
    public void Addon_bolt_112(Button button)
    {
        button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_bolt_sub_addon_dash_1(2);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_bolt_total_id_list, Addon_manager.instance.addon_bolt_available_id_list, "ABO_132");
            }
        );
    }

    /// <summary>
    /// Level 3 of the bolt dash line; it records ABO_133.
    /// </summary>
    public void Addon_bolt_113(Button button)
    {
        button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_bolt_sub_addon_dash_1(3);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_bolt_total_id_list, Addon_manager.instance.addon_bolt_available_id_list, "ABO_133");
            }
        );
    }
    //Skill Shock HighLight

    public void Addon_bolt_087(Button button)
    {
        // Bolt skill line: as in the fury line, ABO_087 is level 1 and ABO_082 and ABO_083 are
        // levels 2 and 3.
        button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_bolt_skill_1_addon(1);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_bolt_total_id_list, Addon_manager.instance.addon_bolt_available_id_list, "ABO_087");
                // Sets skill_image to the atlas sprite named "ABO_087". Only this first skill
                // level does so.
                Addon_manager.instance.skill_image.sprite = AddressableDataManager.Instance.UpgradeNodeAtlas.GetSprite("ABO_087");
            }
        );
    }
    /// <summary>
    /// Level 2 of the bolt skill. It changes no sprite.
    /// </summary>
    public void Addon_bolt_082(Button button)
    {
        button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_bolt_skill_1_addon(2);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_bolt_total_id_list, Addon_manager.instance.addon_bolt_available_id_list, "ABO_082");
            }
        );
    }
    /// <summary>
    /// Level 3 of the bolt skill.
    /// </summary>
    public void Addon_bolt_083(Button button)
    {
        button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_bolt_skill_1_addon(3);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_bolt_total_id_list, Addon_manager.instance.addon_bolt_available_id_list, "ABO_083");
            }
        );
    }

    /// <summary>
    /// Bolt support line with three levels, 091 to 093, through Get_bolt_support_1_addon.
    /// </summary>
    public void Addon_bolt_091(Button button)
    {
        button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_bolt_support_1_addon(1);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_bolt_total_id_list, Addon_manager.instance.addon_bolt_available_id_list, "ABO_091");
            }
        );
    }
    /// <summary>
    /// Level 2 of the bolt support line.
    /// </summary>
    public void Addon_bolt_092(Button button)
    {
        button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_bolt_support_1_addon(2);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_bolt_total_id_list, Addon_manager.instance.addon_bolt_available_id_list, "ABO_092");
            }
        );
    }
    /// <summary>
    /// Level 3 of the bolt support line, the last entry here. Like the other support levels, it has
    /// no parameterless twin and makes no check.
    /// </summary>
    public void Addon_bolt_093(Button button)
    {
        button.onClick.AddListener(() =>
            {
                Addon_manager.instance.Get_bolt_support_1_addon(3);
                Addon_manager.instance.Set_addon_upgrade_lists(Addon_manager.instance.addon_bolt_total_id_list, Addon_manager.instance.addon_bolt_available_id_list, "ABO_093");
            }
        );
    }
}
