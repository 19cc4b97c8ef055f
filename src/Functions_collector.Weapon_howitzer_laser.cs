/*
 * Ties UI buttons to weapon upgrade choices for two weapon families, one using "WRO_" IDs and one
 * using "WLA_" IDs. Each method attaches a click listener that first applies an upgrade effect
 * through the shared Addon_manager.instance. It then passes the same ID to
 * Set_weapon_upgrade_lists together with that family's total list and available list. Numbered
 * chains pass a level from 1 to 4, and level 4 also calls Check_weapon_legend_lists. IDs ending in
 * 5 call an effect that takes no argument and then save their ID as true through ES3. Overloads
 * without a Button run the same steps at once, and all state they touch lives in Addon_manager and
 * the ES3 save data.
 */
using UnityEngine;
using UnityEngine.UI;


public partial class Functions_collector
{
    //제조: howitzer
    //051
    public void Weapon_howitzer_051(Button button)
    {
        // AddListener appends to the button's onClick event and does not replace what is already
        // there. Calling Weapon_howitzer_051 twice on one button therefore makes a single click
        // run this body twice, and nothing in this class removes listeners.
        button.onClick.AddListener(delegate ()
        {
            // The level argument follows the last digit of the ID: "WRO_051" passes 1, and 052,
            // 053 and 054 pass 2, 3 and 4. A new tier must keep the ID suffix and the level number
            // matched.
            Addon_manager.instance.Get_new_howitzer_core_2_sub_build(1);
            // Runs after the effect call. It takes the howitzer's full list, its available list
            // and the ID of this button. Every howitzer entry below uses this same three-argument
            // form, and only the ID string changes.
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_howitzer, Addon_manager.instance.howitzer_available_upgrade_list, "WRO_051");
        });
    }

    /// <summary>
    /// The overload without a button applies level 1 of this chain at once instead of waiting for a
    /// click. Its two calls match the button version above, so both paths leave Addon_manager in
    /// the same state only as long as they are edited together.
    /// </summary>
    public void Weapon_howitzer_051()
    {
        Addon_manager.instance.Get_new_howitzer_core_2_sub_build(1);
        // The ID passed here is the same string the click version uses, so a direct call and a
        // button click update the lists identically.
        Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_howitzer, Addon_manager.instance.howitzer_available_upgrade_list, "WRO_051");
    }

    //052
    public void Weapon_howitzer_052(Button button)
    {
        button.onClick.AddListener(delegate ()
        {
            // The level is a literal inside the delegate, not a captured variable. Every click on
            // this button applies level 2, however many other buttons are wired.
            Addon_manager.instance.Get_new_howitzer_core_2_sub_build(2);
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_howitzer, Addon_manager.instance.howitzer_available_upgrade_list, "WRO_052");
        });
    }

    //053
    public void Weapon_howitzer_053(Button button)
    {
        button.onClick.AddListener(delegate ()
        {
            Addon_manager.instance.Get_new_howitzer_core_2_sub_build(3);
            // Level 3 makes only the effect call and the list update. The extra legend check
            // starts at level 4.
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_howitzer, Addon_manager.instance.howitzer_available_upgrade_list, "WRO_053");
        });
    }

    //054
    public void Weapon_howitzer_054(Button button)
    {
        button.onClick.AddListener(delegate ()
        {
            Addon_manager.instance.Get_new_howitzer_core_2_sub_build(4);
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_howitzer, Addon_manager.instance.howitzer_available_upgrade_list, "WRO_054");
            // Only the fourth step of each four-level chain makes this call, after the list update
            // and with the same ID. Levels 1 to 3 stop at Set_weapon_upgrade_lists.
            Addon_manager.instance.Check_weapon_legend_lists("WRO_054");
        });
    }

    //065
    public void Weapon_howitzer_065(Button button)
    {
        button.onClick.AddListener(delegate ()
        {
            // Takes no level, so this entry is a single one-time step rather than part of a
            // numbered chain. It follows the 051–054 chain, whose last step runs the legend check.
            Addon_manager.instance.Get_new_howitzer_flame_cyclone_core_2_legend();
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_howitzer, Addon_manager.instance.howitzer_available_upgrade_list, "WRO_065");
            // ES3.Save stores true under the key "WRO_065" in Easy Save's default save data, so
            // the choice persists beyond the running session. The key equals the ID sent to
            // Set_weapon_upgrade_lists, and it is written last, so it is not saved if either
            // earlier call throws.
            ES3.Save("WRO_065", true);
        });
    }


    //071
    public void Weapon_howitzer_071(Button button)
    {
        button.onClick.AddListener(delegate ()
        {
            // This is the second howitzer chain, with IDs 071 to 074. Each ID again passes its
            // last digit as the level to Get_new_howitzer_core_3_build.
            Addon_manager.instance.Get_new_howitzer_core_3_build(1);
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_howitzer, Addon_manager.instance.howitzer_available_upgrade_list, "WRO_071");
        });
    }

    /// <summary>
    /// Applies level 1 of the 071 chain directly, with no button. Like the other parameterless
    /// overloads, it exists only for a chain's first level.
    /// </summary>
    public void Weapon_howitzer_071()
    {
        Addon_manager.instance.Get_new_howitzer_core_3_build(1);
        // Uses the same ID string as the click version, so callers of either overload leave the
        // same entry in the lists.
        Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_howitzer, Addon_manager.instance.howitzer_available_upgrade_list, "WRO_071");
    }

    //072
    public void Weapon_howitzer_072(Button button)
    {
        button.onClick.AddListener(delegate ()
        {
            Addon_manager.instance.Get_new_howitzer_core_3_build(2);
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_howitzer, Addon_manager.instance.howitzer_available_upgrade_list, "WRO_072");
        });
    }

    //073
    public void Weapon_howitzer_073(Button button)
    {
        button.onClick.AddListener(delegate ()
        {
            Addon_manager.instance.Get_new_howitzer_core_3_build(3);
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_howitzer, Addon_manager.instance.howitzer_available_upgrade_list, "WRO_073");
        });
    }

    //074
    public void Weapon_howitzer_074(Button button)
    {
        button.onClick.AddListener(delegate ()
        {
            Addon_manager.instance.Get_new_howitzer_core_3_build(4);
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_howitzer, Addon_manager.instance.howitzer_available_upgrade_list, "WRO_074");
            // This is the fourth step of the 071 chain. As in 054, the legend check runs after the
            // list update and receives the identical ID.
            Addon_manager.instance.Check_weapon_legend_lists("WRO_074");
        });
    }

    //081
    public void Weapon_howitzer_081(Button button)
    {
        button.onClick.AddListener(delegate ()
        {
            // This is the third howitzer chain, with IDs 081 to 084. It maps ID suffix to level
            // the same way, from 1 to 4.
            Addon_manager.instance.Get_new_howitzer_core_3_support_build(1);
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_howitzer, Addon_manager.instance.howitzer_available_upgrade_list, "WRO_081");
        });
    }

    /// <summary>
    /// The direct, buttonless form of level 1 in the 081 chain. It must stay in step with the click
    /// version above it.
    /// </summary>
    public void Weapon_howitzer_081()
    {
        Addon_manager.instance.Get_new_howitzer_core_3_support_build(1);
        Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_howitzer, Addon_manager.instance.howitzer_available_upgrade_list, "WRO_081");
    }
    //082
    public void Weapon_howitzer_082(Button button)
    {
        button.onClick.AddListener(delegate ()
        {
            Addon_manager.instance.Get_new_howitzer_core_3_support_build(2);
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_howitzer, Addon_manager.instance.howitzer_available_upgrade_list, "WRO_082");
        });
    }
    //083
    public void Weapon_howitzer_083(Button button)
    {
        button.onClick.AddListener(delegate ()
        {
            Addon_manager.instance.Get_new_howitzer_core_3_support_build(3);
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_howitzer, Addon_manager.instance.howitzer_available_upgrade_list, "WRO_083");
        });
    }
    //084
    public void Weapon_howitzer_084(Button button)
    {
        button.onClick.AddListener(delegate ()
        {
            Addon_manager.instance.Get_new_howitzer_core_3_support_build(4);
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_howitzer, Addon_manager.instance.howitzer_available_upgrade_list, "WRO_084");
            // Closes the 081 chain with the legend check, in the same position and order as the
            // other fourth levels.
            Addon_manager.instance.Check_weapon_legend_lists("WRO_084");
        });
    }
    //095
    public void Weapon_howitzer_095(Button button)
    {
        button.onClick.AddListener(delegate ()
        {
            // Another single step with no level. It follows the 081–084 chain, just as 065 follows
            // the 051–054 chain.
            Addon_manager.instance.Get_new_howitzer_core_3_legend_shark();
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_howitzer, Addon_manager.instance.howitzer_available_upgrade_list, "WRO_095");
            // Saves "WRO_095" as true with ES3 after both Addon_manager calls, the same pattern
            // used for 065. The saved key and the list ID must stay identical strings.
            ES3.Save("WRO_095", true);
        });
    }
    //101
    public void Weapon_howitzer_101(Button button)
    {
        button.onClick.AddListener(delegate ()
        {
            // The sub chains 101–103 and 111–113 have three levels only. They make no
            // Check_weapon_legend_lists call, unlike the four-level core chains.
            Addon_manager.instance.Get_new_howitzer_sub_1_1(1);
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_howitzer, Addon_manager.instance.howitzer_available_upgrade_list, "WRO_101");
        });
    }
    //102
    public void Weapon_howitzer_102(Button button)
    {
        button.onClick.AddListener(delegate ()
        {
            Addon_manager.instance.Get_new_howitzer_sub_1_1(2);
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_howitzer, Addon_manager.instance.howitzer_available_upgrade_list, "WRO_102");
        });
    }
    //103
    public void Weapon_howitzer_103(Button button)
    {
        button.onClick.AddListener(delegate ()
        {
            Addon_manager.instance.Get_new_howitzer_sub_1_1(3);
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_howitzer, Addon_manager.instance.howitzer_available_upgrade_list, "WRO_103");
        });
    }
    //111
    public void Weapon_howitzer_111(Button button)
    {
        button.onClick.AddListener(delegate ()
        {
            // This is the second sub chain. Its level again comes from the ID's last digit, so
            // "WRO_112" passes 2 and "WRO_113" passes 3.
            Addon_manager.instance.Get_new_howitzer_sub_1_2(1);
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_howitzer, Addon_manager.instance.howitzer_available_upgrade_list, "WRO_111");
        });
    }
    //112
    public void Weapon_howitzer_112(Button button)
    {
        button.onClick.AddListener(delegate ()
        {
            Addon_manager.instance.Get_new_howitzer_sub_1_2(2);
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_howitzer, Addon_manager.instance.howitzer_available_upgrade_list, "WRO_112");
        });
    }
    //113
    public void Weapon_howitzer_113(Button button)
    {
        button.onClick.AddListener(delegate ()
        {
            Addon_manager.instance.Get_new_howitzer_sub_1_2(3);
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_howitzer, Addon_manager.instance.howitzer_available_upgrade_list, "WRO_113");
        });
    }

    //128
    public void Weapon_howitzer_128(Button button)
    {
        button.onClick.AddListener(delegate ()
        {
            // The IDs ending in 8 (128, 138, 148 and 158) each make one effect call without
            // arguments, followed by the list update. They have no level, no legend check and no
            // ES3 save.
            Addon_manager.instance.Get_new_howitzer_loop_1_reload_speed();
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_howitzer, Addon_manager.instance.howitzer_available_upgrade_list, "WRO_128");
        });
    }
    //138
    public void Weapon_howitzer_138(Button button)
    {
        button.onClick.AddListener(delegate ()
        {
            Addon_manager.instance.Get_new_howitzer_loop_3_burning_gas();
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_howitzer, Addon_manager.instance.howitzer_available_upgrade_list, "WRO_138");
        });
    }
    //148
    public void Weapon_howitzer_148(Button button)
    {
        button.onClick.AddListener(delegate ()
        {
            // The method name is called exactly as written on Addon_manager. Renaming it there
            // requires the same change here, because this call is resolved at compile time.
            Addon_manager.instance.Get_howitzer_loop_4_light_weight();
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_howitzer, Addon_manager.instance.howitzer_available_upgrade_list, "WRO_148");
        });
    }
    //158
    public void Weapon_howitzer_158(Button button)
    {
        button.onClick.AddListener(delegate ()
        {
            // This is the last howitzer entry. Like the other IDs ending in 8, it leaves nothing
            // in the save data directly.
            Addon_manager.instance.Get_new_howitzer_loop_4_speed_rocket();
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_howitzer, Addon_manager.instance.howitzer_available_upgrade_list, "WRO_158");
        });
    }

    // 제조 LASER
    // 011

    public void Weapon_laser_011(Button button)
    {
        // The laser entries pass Total_list_weapon_laser and laser_available_upgrade_list together
        // with "WLA_" IDs. The howitzer lists never appear in this section, and the two families'
        // list pairs are not mixed in any call.
        button.onClick.AddListener(delegate ()
        {
            // Level 1 of the first laser chain, 011 to 014. As with the howitzer, the last digit
            // of the ID is the level passed here.
            Addon_manager.instance.Get_laser_core_1_main(1);
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_laser, Addon_manager.instance.laser_available_upgrade_list, "WLA_011");
        });
    }

    /// <summary>
    /// Applies "WLA_011" directly without a button. Its two calls repeat the click version, so
    /// editing one requires editing the other.
    /// </summary>
    public void Weapon_laser_011()
    {
        Addon_manager.instance.Get_laser_core_1_main(1);
        Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_laser, Addon_manager.instance.laser_available_upgrade_list, "WLA_011");
    }
    // 012

    public void Weapon_laser_012(Button button)
    {
        button.onClick.AddListener(delegate ()
        {
            Addon_manager.instance.Get_laser_core_1_main(2);
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_laser, Addon_manager.instance.laser_available_upgrade_list, "WLA_012");
        });
    }

    // 013
    public void Weapon_laser_013(Button button)
    {
        button.onClick.AddListener(delegate ()
        {
            Addon_manager.instance.Get_laser_core_1_main(3);
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_laser, Addon_manager.instance.laser_available_upgrade_list, "WLA_013");
        });
    }

    // 014
    public void Weapon_laser_014(Button button)
    {
        button.onClick.AddListener(delegate ()
        {
            Addon_manager.instance.Get_laser_core_1_main(4);
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_laser, Addon_manager.instance.laser_available_upgrade_list, "WLA_014");
            // The fourth laser level runs the legend check last, with the same ID, matching every
            // fourth step in the howitzer section.
            Addon_manager.instance.Check_weapon_legend_lists("WLA_014");
        });
    }
    // 021
    public void Weapon_laser_021(Button button)
    {
        button.onClick.AddListener(delegate ()
        {
            // This is the second laser chain, with IDs 021 to 024. It passes levels 1 to 4 to
            // Get_laser_core_1_support.
            Addon_manager.instance.Get_laser_core_1_support(1);
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_laser, Addon_manager.instance.laser_available_upgrade_list, "WLA_021");
        });
    }

    /// <summary>
    /// The immediate, buttonless version of "WLA_021". It exists for the first level only, as it
    /// does in every other chain.
    /// </summary>
    public void Weapon_laser_021()
    {
        Addon_manager.instance.Get_laser_core_1_support(1);
        Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_laser, Addon_manager.instance.laser_available_upgrade_list, "WLA_021");
    }

    // 022
    public void Weapon_laser_022(Button button)
    {
        button.onClick.AddListener(delegate ()
        {
            Addon_manager.instance.Get_laser_core_1_support(2);
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_laser, Addon_manager.instance.laser_available_upgrade_list, "WLA_022");
        });
    }

    // 023
    public void Weapon_laser_023(Button button)
    {
        button.onClick.AddListener(delegate ()
        {
            Addon_manager.instance.Get_laser_core_1_support(3);
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_laser, Addon_manager.instance.laser_available_upgrade_list, "WLA_023");
        });
    }

    // 024
    public void Weapon_laser_024(Button button)
    {
        button.onClick.AddListener(delegate ()
        {
            Addon_manager.instance.Get_laser_core_1_support(4);
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_laser, Addon_manager.instance.laser_available_upgrade_list, "WLA_024");
            // Completes the 021 chain. The legend check follows the list update, so
            // Set_weapon_upgrade_lists has already run with "WLA_024" when it is called.
            Addon_manager.instance.Check_weapon_legend_lists("WLA_024");
        });
    }
    
    // 035
    public void Weapon_laser_035(Button button)
    {
        button.onClick.AddListener(delegate ()
        {
            // A single step with no level, following the two laser chains 011–014 and 021–024.
            Addon_manager.instance.Get_laser_core_1_legend();
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_laser, Addon_manager.instance.laser_available_upgrade_list, "WLA_035");
            // Stores true under "WLA_035" through ES3 after the list update. It is written last,
            // so a throw in either Addon_manager call leaves it unsaved.
            ES3.Save("WLA_035", true);
        });
    }

    // 041
    public void Weapon_laser_041(Button button)
    {
        button.onClick.AddListener(delegate ()
        {
            // This is the third laser chain, with IDs 041 to 044. It passes levels 1 to 4 to
            // Get_laser_core_2_main.
            Addon_manager.instance.Get_laser_core_2_main(1);
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_laser, Addon_manager.instance.laser_available_upgrade_list, "WLA_041");
        });
    }
    /// <summary>
    /// Applies "WLA_041" at once, with no click. It matches the delegate body above it call for
    /// call.
    /// </summary>
    public void Weapon_laser_041()
    {
        Addon_manager.instance.Get_laser_core_2_main(1);
        Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_laser, Addon_manager.instance.laser_available_upgrade_list, "WLA_041");
    }
    // 042
    public void Weapon_laser_042(Button button)
    {
        button.onClick.AddListener(delegate ()
        {
            Addon_manager.instance.Get_laser_core_2_main(2);
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_laser, Addon_manager.instance.laser_available_upgrade_list, "WLA_042");
        });
    }

    // 043
    public void Weapon_laser_043(Button button)
    {
        button.onClick.AddListener(delegate ()
        {
            Addon_manager.instance.Get_laser_core_2_main(3);
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_laser, Addon_manager.instance.laser_available_upgrade_list, "WLA_043");
            
        });
    }

    // 044
    public void Weapon_laser_044(Button button)
    {
        button.onClick.AddListener(delegate ()
        {
            Addon_manager.instance.Get_laser_core_2_main(4);
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_laser, Addon_manager.instance.laser_available_upgrade_list, "WLA_044");
            // Fourth level of the 041 chain. It is the only level in that chain that also runs the
            // legend check.
            Addon_manager.instance.Check_weapon_legend_lists("WLA_044");
        });
    }
    // 051
    public void Weapon_laser_051(Button button)
    {
        button.onClick.AddListener(delegate ()
        {
            // This is the fourth laser chain, with IDs 051 to 054. Its levels again come from the
            // last digit of the ID.
            Addon_manager.instance.Get_laser_core_2_support(1);
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_laser, Addon_manager.instance.laser_available_upgrade_list, "WLA_051");
        });
    }

    /// <summary>
    /// The direct form of "WLA_051", with the same two calls in the same order as its click
    /// version.
    /// </summary>
    public void Weapon_laser_051()
    {
        Addon_manager.instance.Get_laser_core_2_support(1);
        Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_laser, Addon_manager.instance.laser_available_upgrade_list, "WLA_051");
    }

    // 052
    public void Weapon_laser_052(Button button)
    {
        button.onClick.AddListener(delegate ()
        {
            Addon_manager.instance.Get_laser_core_2_support(2);
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_laser, Addon_manager.instance.laser_available_upgrade_list, "WLA_052");
        });
    }

    // 053
    public void Weapon_laser_053(Button button)
    {
        button.onClick.AddListener(delegate ()
        {
            Addon_manager.instance.Get_laser_core_2_support(3);
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_laser, Addon_manager.instance.laser_available_upgrade_list, "WLA_053");

        });
    }

    // 054
    public void Weapon_laser_054(Button button)
    {
        button.onClick.AddListener(delegate ()
        {
            Addon_manager.instance.Get_laser_core_2_support(4);
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_laser, Addon_manager.instance.laser_available_upgrade_list, "WLA_054");
            // Closes the 051 laser chain with the legend check, using the same ID as the list
            // update just before it.
            Addon_manager.instance.Check_weapon_legend_lists("WLA_054");
        });
    }

    // 065
    public void Weapon_laser_065(Button button)
    {
        button.onClick.AddListener(delegate ()
        {
            // A single step following the 041–054 laser chains, again taking no level.
            Addon_manager.instance.Get_laser_core_2_legend();
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_laser, Addon_manager.instance.laser_available_upgrade_list, "WLA_065");
            // Saves "WLA_065" as true with ES3 once both Addon_manager calls have returned, as 035
            // and the howitzer 065 do.
            ES3.Save("WLA_065", true);
        });
    }


    // 071
    public void Weapon_laser_071(Button button)
    {
        button.onClick.AddListener(delegate ()
        {
            // This is the fifth laser chain, with IDs 071 to 074. It passes levels 1 to 4 to
            // Get_laser_core_3_main.
            Addon_manager.instance.Get_laser_core_3_main(1);
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_laser, Addon_manager.instance.laser_available_upgrade_list, "WLA_071");
        });
    }

    /// <summary>
    /// Buttonless, immediate level 1 for "WLA_071". Its body must stay identical to the listener
    /// version.
    /// </summary>
    public void Weapon_laser_071()
    {
        Addon_manager.instance.Get_laser_core_3_main(1);
        Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_laser, Addon_manager.instance.laser_available_upgrade_list, "WLA_071");
    }
    // 072
    public void Weapon_laser_072(Button button)
    {
        button.onClick.AddListener(delegate ()
        {
            Addon_manager.instance.Get_laser_core_3_main(2);
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_laser, Addon_manager.instance.laser_available_upgrade_list, "WLA_072");
        });
    }
    // 073
    public void Weapon_laser_073(Button button)
    {
        button.onClick.AddListener(delegate ()
        {
            Addon_manager.instance.Get_laser_core_3_main(3);
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_laser, Addon_manager.instance.laser_available_upgrade_list, "WLA_073");
        });
    }
    // 074
    public void Weapon_laser_074(Button button)
    {
        button.onClick.AddListener(delegate ()
        {
            Addon_manager.instance.Get_laser_core_3_main(4);
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_laser, Addon_manager.instance.laser_available_upgrade_list, "WLA_074");
            // Fourth level of the 071 laser chain, with the legend check placed last.
            Addon_manager.instance.Check_weapon_legend_lists("WLA_074");
        });
    }



    // 081
    public void Weapon_laser_081(Button button)
    {
        button.onClick.AddListener(delegate ()
        {
            // This is the sixth laser chain, with IDs 081 to 084. It passes levels 1 to 4 to
            // Get_laser_core_3_support.
            Addon_manager.instance.Get_laser_core_3_support(1);
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_laser, Addon_manager.instance.laser_available_upgrade_list, "WLA_081");
        });
    }

    /// <summary>
    /// The direct form of "WLA_081". Like every parameterless overload in this class, it covers a
    /// first level only.
    /// </summary>
    public void Weapon_laser_081()
    {
        Addon_manager.instance.Get_laser_core_3_support(1);
        Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_laser, Addon_manager.instance.laser_available_upgrade_list, "WLA_081");
    }

    // 082
    public void Weapon_laser_082(Button button)
    {
        button.onClick.AddListener(delegate ()
        {
            Addon_manager.instance.Get_laser_core_3_support(2);
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_laser, Addon_manager.instance.laser_available_upgrade_list, "WLA_082");
        });
    }

    // 083
    public void Weapon_laser_083(Button button)
    {
        button.onClick.AddListener(delegate ()
        {
            Addon_manager.instance.Get_laser_core_3_support(3);
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_laser, Addon_manager.instance.laser_available_upgrade_list, "WLA_083");
        });
    }

    // 084
    public void Weapon_laser_084(Button button)
    {
        button.onClick.AddListener(delegate ()
        {
            Addon_manager.instance.Get_laser_core_3_support(4);
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_laser, Addon_manager.instance.laser_available_upgrade_list, "WLA_084");
            // Ends the 081 laser chain with the legend check, using the same ID string as the
            // preceding list update.
            Addon_manager.instance.Check_weapon_legend_lists("WLA_084");
        });
    }

    // 095
    public void Weapon_laser_095(Button button)
    {
        button.onClick.AddListener(delegate ()
        {
            // A single step with no level, following the 071–084 laser chains, just as 095 does in
            // the howitzer section.
            Addon_manager.instance.Get_laser_core_3_legend();
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_laser, Addon_manager.instance.laser_available_upgrade_list, "WLA_095");
            // Persists "WLA_095" as true with ES3, written last so it is saved only after both
            // Addon_manager calls succeed.
            ES3.Save("WLA_095", true);
        });
    }


    // 101
    public void Weapon_laser_101(Button button)
    {
        button.onClick.AddListener(delegate ()
        {
            // The laser sub chains 101–103 and 111–113 stop at level 3 and have no legend check,
            // matching the howitzer sub chains.
            Addon_manager.instance.Get_laser_support_1(1);
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_laser, Addon_manager.instance.laser_available_upgrade_list, "WLA_101");
        });
    }
    // 102
    public void Weapon_laser_102(Button button)
    {
        button.onClick.AddListener(delegate ()
        {
            Addon_manager.instance.Get_laser_support_1(2);
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_laser, Addon_manager.instance.laser_available_upgrade_list, "WLA_102");
        });
    }
    // 103
    public void Weapon_laser_103(Button button)
    {
        button.onClick.AddListener(delegate ()
        {
            Addon_manager.instance.Get_laser_support_1(3);
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_laser, Addon_manager.instance.laser_available_upgrade_list, "WLA_103");
        });
    }
    // 111
    public void Weapon_laser_111(Button button)
    {
        button.onClick.AddListener(delegate ()
        {
            // This is the second laser sub chain. The last digit of the ID, from 1 to 3, is the
            // level passed to Get_laser_support_2.
            Addon_manager.instance.Get_laser_support_2(1);
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_laser, Addon_manager.instance.laser_available_upgrade_list, "WLA_111");
        });
    }
    // 112
    public void Weapon_laser_112(Button button)
    {
        button.onClick.AddListener(delegate ()
        {
            Addon_manager.instance.Get_laser_support_2(2);
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_laser, Addon_manager.instance.laser_available_upgrade_list, "WLA_112");
        });
    }
    // 113
    public void Weapon_laser_113(Button button)
    {
        button.onClick.AddListener(delegate ()
        {
            Addon_manager.instance.Get_laser_support_2(3);
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_laser, Addon_manager.instance.laser_available_upgrade_list, "WLA_113");
        });
    }

    // 128
    public void Weapon_laser_128(Button button)
    {
        button.onClick.AddListener(delegate ()
        {
            // The only laser entry ending in 8. Like the howitzer 128–158 entries, it is one call
            // without arguments plus the list update, with no level, legend check or save.
            Addon_manager.instance.Get_laser_loop_1_battery();
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_laser, Addon_manager.instance.laser_available_upgrade_list, "WLA_128");
        });
    }

}
