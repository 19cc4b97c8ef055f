/*
 * Turns weapon-upgrade choices for the laser, hammer and scythe into calls on the shared
 * Addon_manager.instance singleton. A method that takes a Button only registers a click listener:
 * the upgrade is applied later, when that button is clicked. The parameterless hammer overloads
 * make the same calls at once. Every handler keeps one order: a Get_ call on the manager applies
 * the upgrade, then Set_weapon_upgrade_lists receives that weapon's total list, its available list
 * and the entry's code string. Hammer entries that pass level 4 then call
 * Check_weapon_legend_lists, and legend entries also store their code as true through ES3.Save.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class Functions_collector
{
    /// <summary>
    /// Laser loop entry. The Get_ call takes no level argument, so only the code "WLA_138" tells
    /// this pick apart when it reaches the list bookkeeping.
    /// </summary>
    public void Weapon_laser_138(Button button)
    {
        // AddListener appends to the button's onClick UnityEvent and keeps earlier listeners.
        // Wiring the same button twice therefore makes one click run this body twice, applying the
        // upgrade and the list update twice.
        button.onClick.AddListener(() =>
        {
           // Addon_manager.instance is read when the click fires, not when the listener is
           // registered. The manager has to exist by click time, and whichever instance is current
           // then is the one that gets upgraded.
           Addon_manager.instance.Get_laser_loop_2_damage();

            // Runs after the effect has been applied. It passes the laser's total and available
            // lists together with this entry's code, which is the same string as the method's
            // numeric suffix.
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_laser, Addon_manager.instance.laser_available_upgrade_list, "WLA_138");

            
        });
    }

    /// <summary>
    /// Same two-step shape as Weapon_laser_138, with a different no-argument Get_ call and the code
    /// "WLA_148".
    /// </summary>
    public void Weapon_laser_148(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_laser_loop_3_drain();

            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_laser, Addon_manager.instance.laser_available_upgrade_list, "WLA_148");

            
        });
    }

    /// <summary>
    /// Third laser loop entry. The body matches the other loop entries; only the Get_ call and the
    /// code "WLA_158" differ.
    /// </summary>
    public void Weapon_laser_158(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_laser_loop_4_buff();

            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_laser, Addon_manager.instance.laser_available_upgrade_list, "WLA_158");

           
        });
    }

    // hammer
    public void Weapon_hammer_011(Button button)
    {
        // Hammer core entries come in groups of four levels. Here the level is the argument passed
        // to Get_, and it is also the last digit of the code.
        button.onClick.AddListener(() =>
        {
            // Level 1 of Core_1. Across WHA_011 to WHA_014 the argument follows the code: for
            // example, Weapon_hammer_013 passes 3 together with "WHA_013".
            Addon_manager.instance.Get_hammer_Core_1(1);

            // Every hammer entry passes Total_list_weapon_hammer and
            // hammer_available_upgrade_list. Pairing a WHA_ code with another weapon's lists would
            // hand that code to the wrong weapon's bookkeeping call.
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_hammer, Addon_manager.instance.hammer_available_upgrade_list, "WHA_011");

            
        });
    }

    /// <summary>
    /// Overload without a Button that runs both calls immediately, so code that has no button can
    /// apply this pick directly. Only the level-1 core and support hammer entries have this form in
    /// this file.
    /// </summary>
    public void Weapon_hammer_011()
    {
        Addon_manager.instance.Get_hammer_Core_1(1);

        // Takes the same arguments as the button version, so both paths make identical calls.
        // Calling both for one pick applies level 1 twice.
        Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_hammer, Addon_manager.instance.hammer_available_upgrade_list, "WHA_011");
 
    }

    public void Weapon_hammer_012(Button button)
    {
        button.onClick.AddListener(() =>
        {
            // Level 2 of Core_1, paired with the code "WHA_012".
            Addon_manager.instance.Get_hammer_Core_1(2);

            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_hammer, Addon_manager.instance.hammer_available_upgrade_list, "WHA_012");
           
        });
    }

    public void Weapon_hammer_013(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_hammer_Core_1(3);

            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_hammer, Addon_manager.instance.hammer_available_upgrade_list, "WHA_013");

           
        });
    }

    /// <summary>
    /// Top level of Core_1 in this file. It is also the first entry whose body has a third step
    /// after the list update.
    /// </summary>
    public void Weapon_hammer_014(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_hammer_Core_1(4);

            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_hammer, Addon_manager.instance.hammer_available_upgrade_list, "WHA_014");

            // Ordered after Set_weapon_upgrade_lists, so the legend check runs only once this pick
            // has already been passed to the list update. Every hammer entry that passes level 4
            // ends with this call, using its own code.
            Addon_manager.instance.Check_weapon_legend_lists("WHA_014");
        });
    }

    /// <summary>
    /// Support track for Core_1. It uses the same four-level scheme with Get_hammer_Core_1_support
    /// and codes WHA_021 to WHA_024.
    /// </summary>
    public void Weapon_hammer_021(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_hammer_Core_1_support(1);

            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_hammer, Addon_manager.instance.hammer_available_upgrade_list, "WHA_021");

           
        });
    }

    /// <summary>
    /// Button-free counterpart of Weapon_hammer_021, with an identical call pair.
    /// </summary>
    public void Weapon_hammer_021()
    {
         Addon_manager.instance.Get_hammer_Core_1_support(1);

            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_hammer, Addon_manager.instance.hammer_available_upgrade_list, "WHA_021");
        
    }

    public void Weapon_hammer_022(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_hammer_Core_1_support(2);

            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_hammer, Addon_manager.instance.hammer_available_upgrade_list, "WHA_022");

           
        });
    }

    public void Weapon_hammer_023(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_hammer_Core_1_support(3);

            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_hammer, Addon_manager.instance.hammer_available_upgrade_list, "WHA_023");

           
        });
    }

    /// <summary>
    /// Level 4 of the Core_1 support track. As with WHA_014, the legend check follows the list
    /// update.
    /// </summary>
    public void Weapon_hammer_024(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_hammer_Core_1_support(4);

            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_hammer, Addon_manager.instance.hammer_available_upgrade_list, "WHA_024");

            // Passes "WHA_024", so the check is made for this pick's own code rather than for the
            // core track's code.
            Addon_manager.instance.Check_weapon_legend_lists("WHA_024");
           
        });
    }

    /// <summary>
    /// Legend entry. Its Get_ call takes no level, and after the list update the code is also saved
    /// as a persistent flag.
    /// </summary>
    public void Weapon_hammer_035(Button button)
    {
        button.onClick.AddListener(() =>
        {
            // No-argument call. Unlike the leveled entries, repeated clicks pass nothing that
            // would tell one application from another.
            Addon_manager.instance.Get_hammer_core_1_legend();

            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_hammer, Addon_manager.instance.hammer_available_upgrade_list, "WHA_035");

            // ES3.Save writes the key "WHA_035" with the value true to Easy Save storage, so the
            // flag outlasts the session. Because it comes last, an exception in either earlier
            // call leaves the flag unwritten.
            ES3.Save<bool>("WHA_035", true);

            
        });
    }

    /// <summary>
    /// Start of the Core_2 track: Get_hammer_Core_2 with levels 1 to 4 and codes WHA_041 to
    /// WHA_044.
    /// </summary>
    public void Weapon_hammer_041(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_hammer_Core_2(1);

            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_hammer, Addon_manager.instance.hammer_available_upgrade_list, "WHA_041");

            
        });
    }

    /// <summary>
    /// Immediate form of Weapon_hammer_041, with no click involved.
    /// </summary>
    public void Weapon_hammer_041()
    {
        Addon_manager.instance.Get_hammer_Core_2(1);

        Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_hammer, Addon_manager.instance.hammer_available_upgrade_list, "WHA_041");
        
    }

    public void Weapon_hammer_042(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_hammer_Core_2(2);

            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_hammer, Addon_manager.instance.hammer_available_upgrade_list, "WHA_042");

            
        });
    }

    public void Weapon_hammer_043(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_hammer_Core_2(3);

            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_hammer, Addon_manager.instance.hammer_available_upgrade_list, "WHA_043");

            
        });
    }

    /// <summary>
    /// Level 4 of Core_2, which ends with a legend check for "WHA_044".
    /// </summary>
    public void Weapon_hammer_044(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_hammer_Core_2(4);

            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_hammer, Addon_manager.instance.hammer_available_upgrade_list, "WHA_044");

            // Runs after the Core_2 list update, following the same order as in WHA_014.
            Addon_manager.instance.Check_weapon_legend_lists("WHA_044");
            
        });
    }

    /// <summary>
    /// Core_2 support track: Get_hammer_Core_2_support with levels 1 to 4 and codes WHA_051 to
    /// WHA_054.
    /// </summary>
    public void Weapon_hammer_051(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_hammer_Core_2_support(1);

            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_hammer, Addon_manager.instance.hammer_available_upgrade_list, "WHA_051");

           
        });
    }

    /// <summary>
    /// Immediate level-1 form of the Core_2 support entry.
    /// </summary>
    public void Weapon_hammer_051()
    {
        Addon_manager.instance.Get_hammer_Core_2_support(1);

        Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_hammer, Addon_manager.instance.hammer_available_upgrade_list, "WHA_051");
        
    }

    public void Weapon_hammer_052(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_hammer_Core_2_support(2);

            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_hammer, Addon_manager.instance.hammer_available_upgrade_list, "WHA_052");

            
        });
    }

    public void Weapon_hammer_053(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_hammer_Core_2_support(3);

            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_hammer, Addon_manager.instance.hammer_available_upgrade_list, "WHA_053");

           
        });
    }

    /// <summary>
    /// Level 4 of Core_2 support. It is the fourth hammer entry so far to end with a legend check.
    /// </summary>
    public void Weapon_hammer_054(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_hammer_Core_2_support(4);

            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_hammer, Addon_manager.instance.hammer_available_upgrade_list, "WHA_054");

            Addon_manager.instance.Check_weapon_legend_lists("WHA_054");
           
        });
    }

    /// <summary>
    /// Core_2 legend entry. It follows the same three steps as WHA_035: no-argument effect, list
    /// update, saved flag.
    /// </summary>
    public void Weapon_hammer_065(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_hammer_core_2_legend();

            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_hammer, Addon_manager.instance.hammer_available_upgrade_list, "WHA_065");

            // The saved key equals the code string, "WHA_065", so each legend entry writes its own
            // separate flag.
            ES3.Save<bool>("WHA_065", true);

            
        });
    }

    /// <summary>
    /// Core_3 track: Get_hammer_Core_3 with levels 1 to 4 and codes WHA_071 to WHA_074.
    /// </summary>
    public void Weapon_hammer_071(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_hammer_Core_3(1);

            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_hammer, Addon_manager.instance.hammer_available_upgrade_list, "WHA_071");

            
        });
    }

    /// <summary>
    /// Immediate level-1 form of the Core_3 entry.
    /// </summary>
    public void Weapon_hammer_071()
    {
        Addon_manager.instance.Get_hammer_Core_3(1);

        Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_hammer, Addon_manager.instance.hammer_available_upgrade_list, "WHA_071");
        
    }

    public void Weapon_hammer_072(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_hammer_Core_3(2);

            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_hammer, Addon_manager.instance.hammer_available_upgrade_list, "WHA_072");

            
        });
    }

    public void Weapon_hammer_073(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_hammer_Core_3(3);

            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_hammer, Addon_manager.instance.hammer_available_upgrade_list, "WHA_073");

           
        });
    }

    /// <summary>
    /// Level 4 of Core_3. It triggers the legend check for "WHA_074" after the list update.
    /// </summary>
    public void Weapon_hammer_074(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_hammer_Core_3(4);

            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_hammer, Addon_manager.instance.hammer_available_upgrade_list, "WHA_074");

            Addon_manager.instance.Check_weapon_legend_lists("WHA_074");
            
        });
    }

    /// <summary>
    /// Core_3 support track: Get_hammer_Core_3_support with levels 1 to 4 and codes WHA_081 to
    /// WHA_084.
    /// </summary>
    public void Weapon_hammer_081(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_hammer_Core_3_support(1);

            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_hammer, Addon_manager.instance.hammer_available_upgrade_list, "WHA_081");

           
        });
    }

    /// <summary>
    /// Last button-free overload in this file, mirroring Weapon_hammer_081.
    /// </summary>
    public void Weapon_hammer_081()
    {
        Addon_manager.instance.Get_hammer_Core_3_support(1);

        Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_hammer, Addon_manager.instance.hammer_available_upgrade_list, "WHA_081");

        
    }

    public void Weapon_hammer_082(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_hammer_Core_3_support(2);

            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_hammer, Addon_manager.instance.hammer_available_upgrade_list, "WHA_082");

            
        });
    }

    public void Weapon_hammer_083(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_hammer_Core_3_support(3);

            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_hammer, Addon_manager.instance.hammer_available_upgrade_list, "WHA_083");

           
        });
    }

    /// <summary>
    /// Level 4 of Core_3 support, and the last hammer entry with a legend check.
    /// </summary>
    public void Weapon_hammer_084(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_hammer_Core_3_support(4);

            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_hammer, Addon_manager.instance.hammer_available_upgrade_list, "WHA_084");

            Addon_manager.instance.Check_weapon_legend_lists("WHA_084");
           
        });
    }

    /// <summary>
    /// Core_3 legend entry, matching WHA_035 and WHA_065.
    /// </summary>
    public void Weapon_hammer_095(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_hammer_core_3_legend();

            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_hammer, Addon_manager.instance.hammer_available_upgrade_list, "WHA_095");

            // Stores "WHA_095" as true. The hammer flags saved in this file are WHA_035, WHA_065
            // and WHA_095.
            ES3.Save<bool>("WHA_095", true);

            
        });
    }

    /// <summary>
    /// Sub track 1 goes only from level 1 to 3 here. It has no fourth level, no legend check and no
    /// button-free overload.
    /// </summary>
    public void Weapon_hammer_101(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_hammer_sub_1(1);

            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_hammer, Addon_manager.instance.hammer_available_upgrade_list, "WHA_101");

            
        });
    }

    public void Weapon_hammer_102(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_hammer_sub_1(2);

            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_hammer, Addon_manager.instance.hammer_available_upgrade_list, "WHA_102");

            
        });
    }

    public void Weapon_hammer_103(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_hammer_sub_1(3);

            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_hammer, Addon_manager.instance.hammer_available_upgrade_list, "WHA_103");

            
        });
    }

    /// <summary>
    /// Sub track 2 has the same three-level shape, using Get_hammer_sub_2 and codes WHA_111 to
    /// WHA_113.
    /// </summary>
    public void Weapon_hammer_111(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_hammer_sub_2(1);

            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_hammer, Addon_manager.instance.hammer_available_upgrade_list, "WHA_111");

            
        });
    }

    public void Weapon_hammer_112(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_hammer_sub_2(2);

            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_hammer, Addon_manager.instance.hammer_available_upgrade_list, "WHA_112");

            
        });
    }

    public void Weapon_hammer_113(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_hammer_sub_2(3);

            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_hammer, Addon_manager.instance.hammer_available_upgrade_list, "WHA_113");

            
        });
    }

    /// <summary>
    /// First hammer loop entry. Like the laser loop entries, its Get_ call takes no argument.
    /// </summary>
    public void Weapon_hammer_128(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_hammer_loop_1_parts();

            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_hammer, Addon_manager.instance.hammer_available_upgrade_list, "WHA_128");

            
        });
    }

    /// <summary>
    /// Second hammer loop entry, with code "WHA_138". It shares the numeric suffix of
    /// Weapon_laser_138 but uses the hammer lists and a WHA_ prefix.
    /// </summary>
    public void Weapon_hammer_138(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_hammer_loop_2_lastShot();

            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_hammer, Addon_manager.instance.hammer_available_upgrade_list, "WHA_138");

            
        });
    }

    /// <summary>
    /// Third hammer loop entry, paired with "WHA_148".
    /// </summary>
    public void Weapon_hammer_148(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_hammer_loop_3_hammer_damage();

            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_hammer, Addon_manager.instance.hammer_available_upgrade_list, "WHA_148");

            
        });
    }

    /// <summary>
    /// Fourth hammer loop entry, paired with "WHA_158".
    /// </summary>
    public void Weapon_hammer_158(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_hammer_loop_4_range();

            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_hammer, Addon_manager.instance.hammer_available_upgrade_list, "WHA_158");

           
        });
    }
    
    //scythe
    public void Weapon_scythe_011(Button button)
    {
        // Scythe entries follow the hammer pattern. They call the Get_sycthe_ methods and pass
        // Total_list_weapon_scythe, scythe_available_upgrade_list and WSC_ codes.
        button.onClick.AddListener(() =>
        {
            // Level 1 of scythe Core_1. As with the hammer, the argument equals the code's last
            // digit.
            Addon_manager.instance.Get_sycthe_Core_1(1);

            // Scythe list pair. A WSC_ code reaches Set_weapon_upgrade_lists only together with
            // the scythe lists.
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_scythe, Addon_manager.instance.scythe_available_upgrade_list, "WSC_011");

            
        });
    }

    public void Weapon_scythe_012(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_sycthe_Core_1(2);

            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_scythe, Addon_manager.instance.scythe_available_upgrade_list, "WSC_012");

            
        });
    }

    public void Weapon_scythe_013(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_sycthe_Core_1(3);

            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_scythe, Addon_manager.instance.scythe_available_upgrade_list, "WSC_013");

            
        });
    }

    /// <summary>
    /// Level 4 of scythe Core_1. Unlike Weapon_hammer_014, nothing follows the list update.
    /// </summary>
    public void Weapon_scythe_014(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_sycthe_Core_1(4);

            // No Check_weapon_legend_lists call is made for "WSC_014". None of the scythe level-4
            // entries in this file make that call.
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_scythe, Addon_manager.instance.scythe_available_upgrade_list, "WSC_014");
        });
    }

    /// <summary>
    /// Scythe Core_1 support track: levels 1 to 4 with codes WSC_021 to WSC_024.
    /// </summary>
    public void Weapon_scythe_021(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_sycthe_Core_1_support(1);

            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_scythe, Addon_manager.instance.scythe_available_upgrade_list, "WSC_021");

            
        });
    }

    public void Weapon_scythe_022(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_sycthe_Core_1_support(2);

            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_scythe, Addon_manager.instance.scythe_available_upgrade_list, "WSC_022");

            
        });
    }

    public void Weapon_scythe_023(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_sycthe_Core_1_support(3);

            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_scythe, Addon_manager.instance.scythe_available_upgrade_list, "WSC_023");

            
        });
    }

    /// <summary>
    /// Level 4 of the scythe Core_1 support track. It ends after the list update, with no legend
    /// check.
    /// </summary>
    public void Weapon_scythe_024(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_sycthe_Core_1_support(4);

            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_scythe, Addon_manager.instance.scythe_available_upgrade_list, "WSC_024");

            
        });
    }

    /// <summary>
    /// Scythe Core_1 legend entry: no-argument effect, list update, then a saved flag.
    /// </summary>
    public void Weapon_scythe_035(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_sycthe_Core_1_legend();

            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_scythe, Addon_manager.instance.scythe_available_upgrade_list, "WSC_035");

            // Saves "WSC_035" as true. The flag is written only after both earlier calls have
            // returned.
            ES3.Save<bool>("WSC_035", true);

            
        });
    }

    /// <summary>
    /// Scythe Core_2 track: levels 1 to 4 with codes WSC_041 to WSC_044.
    /// </summary>
    public void Weapon_scythe_041(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_sycthe_Core_2(1);

           Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_scythe, Addon_manager.instance.scythe_available_upgrade_list, "WSC_041");

           
        });
    }

    public void Weapon_scythe_042(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_sycthe_Core_2(2);

            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_scythe, Addon_manager.instance.scythe_available_upgrade_list, "WSC_042");

            
        });
    }

    public void Weapon_scythe_043(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_sycthe_Core_2(3);

            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_scythe, Addon_manager.instance.scythe_available_upgrade_list, "WSC_043");

            
        });
    }

    /// <summary>
    /// Top level of scythe Core_2, with no legend check after the list update.
    /// </summary>
    public void Weapon_scythe_044(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_sycthe_Core_2(4);

            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_scythe, Addon_manager.instance.scythe_available_upgrade_list, "WSC_044");

            
        });
    }

    /// <summary>
    /// Scythe Core_2 support track: levels 1 to 4 with codes WSC_051 to WSC_054.
    /// </summary>
    public void Weapon_scythe_051(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_sycthe_Core_2_support(1);

            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_scythe, Addon_manager.instance.scythe_available_upgrade_list, "WSC_051");

            
        });
    }

    public void Weapon_scythe_052(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_sycthe_Core_2_support(2);

            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_scythe, Addon_manager.instance.scythe_available_upgrade_list, "WSC_052");

            
        });
    }

    public void Weapon_scythe_053(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_sycthe_Core_2_support(3);

            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_scythe, Addon_manager.instance.scythe_available_upgrade_list, "WSC_053");

            
        });
    }

    /// <summary>
    /// Level 4 of the scythe Core_2 support track. It uses the same two-call body as lower levels.
    /// </summary>
    public void Weapon_scythe_054(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_sycthe_Core_2_support(4);

            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_scythe, Addon_manager.instance.scythe_available_upgrade_list, "WSC_054");

            
        });
    }

    /// <summary>
    /// Scythe Core_2 legend entry. It shares its numeric suffix with WHA_065 but saves a separate
    /// WSC_ key.
    /// </summary>
    public void Weapon_scythe_065(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_sycthe_Core_2_legend();

            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_scythe, Addon_manager.instance.scythe_available_upgrade_list, "WSC_065");

            // Writes "WSC_065" as true through ES3, after the effect and the list update.
            ES3.Save<bool>("WSC_065", true);

            
        });
    }

    /// <summary>
    /// Scythe Core_3 track: this file holds levels 1 and 2 only, with codes WSC_071 and WSC_072.
    /// </summary>
    public void Weapon_scythe_071(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_sycthe_Core_3(1);

            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_scythe, Addon_manager.instance.scythe_available_upgrade_list, "WSC_071");

            
        });
    }

    /// <summary>
    /// Level 2 of scythe Core_3, the last entry in this file.
    /// </summary>
    public void Weapon_scythe_072(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_sycthe_Core_3(2);
            
            // Same order as every other entry: the effect is applied above, then the list update
            // runs with "WSC_072".
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_scythe, Addon_manager.instance.scythe_available_upgrade_list, "WSC_072");

            
        });
    }
}
