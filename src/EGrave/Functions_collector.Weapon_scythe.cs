/*
 * Wires the scythe's upgrade-choice buttons. Each public method takes a UI Button and only
 * attaches a click listener, so calling a method twice on the same button adds a second listener.
 * When the button is clicked, the listener first applies an effect through the Addon_manager
 * singleton, passing a tier number where the method accepts one. It then passes the scythe's total
 * and available upgrade lists, along with that method's own "WSC_" code, to
 * Set_weapon_upgrade_lists. The only state these methods share is that singleton.
 */
using BansheeGz.BGDatabase;
using UnityEngine;
using UnityEngine.UI;



#region Weapon

public partial class Functions_collector
{

    #region Scythe weapon


    /// <summary>
    /// The digits in the method name match the code string sent on click. This one passes tier 3 to
    /// Get_sycthe_Core_3, and 074 passes 4 to the same call.
    /// </summary>
    public void Weapon_scythe_073(Button button)
    {
        button.onClick.AddListener(() =>
        {

            // The effect is applied before the upgrade lists are updated, and both happen in the
            // same click.
            Addon_manager.instance.Get_sycthe_Core_3(3);
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_scythe, Addon_manager.instance.scythe_available_upgrade_list, "WSC_073");

        });
    }
    public void Weapon_scythe_074(Button button)
    {
        button.onClick.AddListener(() =>
        {

            Addon_manager.instance.Get_sycthe_Core_3(4);
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_scythe, Addon_manager.instance.scythe_available_upgrade_list, "WSC_074");
        });
    }

    /// <summary>
    /// Methods 081 to 084 call the support variant with arguments 1 to 4, each paired with its own
    /// code.
    /// </summary>
    public void Weapon_scythe_081(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_sycthe_Core_3_support(1);
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_scythe, Addon_manager.instance.scythe_available_upgrade_list, "WSC_081");
        });
    }
    public void Weapon_scythe_082(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_sycthe_Core_3_support(2);
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_scythe, Addon_manager.instance.scythe_available_upgrade_list, "WSC_082");
        });
    }

    public void Weapon_scythe_083(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_sycthe_Core_3_support(3);
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_scythe, Addon_manager.instance.scythe_available_upgrade_list, "WSC_083");
        });
    }
    public void Weapon_scythe_084(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_sycthe_Core_3_support(4);
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_scythe, Addon_manager.instance.scythe_available_upgrade_list, "WSC_084");
        });
    }

    /// <summary>
    /// This is the only method in this group that also writes to the save system.
    /// </summary>
    public void Weapon_scythe_095(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_sycthe_Core_3_legend();
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_scythe, Addon_manager.instance.scythe_available_upgrade_list, "WSC_095");
            // Easy Save stores true under the key "WSC_095", so the flag outlasts the session. The
            // write happens only after the lists have been updated.
            ES3.Save("WSC_095", true);
        });
    }
    /// <summary>
    /// Methods 101 to 103 pass 1 to 3 to Get_sycthe_sub_1, and methods 111 to 113 do the same for
    /// Get_sycthe_sub_2.
    /// </summary>
    public void Weapon_scythe_101(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_sycthe_sub_1(1);
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_scythe, Addon_manager.instance.scythe_available_upgrade_list, "WSC_101");
        });
    }
    public void Weapon_scythe_102(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_sycthe_sub_1(2);
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_scythe, Addon_manager.instance.scythe_available_upgrade_list, "WSC_102");
        });
    }
    public void Weapon_scythe_103(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_sycthe_sub_1(3);
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_scythe, Addon_manager.instance.scythe_available_upgrade_list, "WSC_103");
        });
    }

    public void Weapon_scythe_111(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_sycthe_sub_2(1);
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_scythe, Addon_manager.instance.scythe_available_upgrade_list, "WSC_111");
        });
    }
    public void Weapon_scythe_112(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_sycthe_sub_2(2);
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_scythe, Addon_manager.instance.scythe_available_upgrade_list, "WSC_112");
        });
    }
    public void Weapon_scythe_113(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_sycthe_sub_2(3);
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_scythe, Addon_manager.instance.scythe_available_upgrade_list, "WSC_113");
        });
    }

    /// <summary>
    /// The loop upgrade takes no tier argument, unlike the core, support and sub groups.
    /// </summary>
    public void Weapon_scythe_128(Button button)
    {
        button.onClick.AddListener(() =>
        {
            Addon_manager.instance.Get_sycthe_loop_1();
            Addon_manager.instance.Set_weapon_upgrade_lists(Addon_manager.instance.Total_list_weapon_scythe, Addon_manager.instance.scythe_available_upgrade_list, "WSC_128");
        });
    }

    #endregion

}

#endregion
