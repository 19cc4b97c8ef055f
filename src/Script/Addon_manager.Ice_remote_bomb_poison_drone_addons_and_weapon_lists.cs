/*
 * Grants and levels up addon components and tracks which weapon upgrade ids the player can pick
 * next, as one part of the partial Addon_manager. The leveled addon getters do three things. On
 * level 1 they find the component under addon_collector, enable it and pass it to
 * Insert_and_activate_addon. On higher levels they call Level_up_and_set_value on the field cached
 * by that level-1 call. Every addon getter ends with Close_addon_connector_ui. Weapon upgrades
 * must be set up in order: Get_total_weapon_list sorts upgrade names into per-weapon total lists,
 * Init_weapon_available_list seeds the per-weapon available lists from them, and
 * Set_weapon_upgrade_lists then updates a weapon's lists each time an upgrade is chosen.
 */
using System.Collections.Generic;
using UnityEngine;
using MoreMountains.TopDownEngine;

/// <summary>
/// This declares what addon the player still have or lost.
/// </summary>
public partial class Addon_manager : MonoBehaviour
{
    /*
   * Ice Enhancement
  */
    #region Ice 
 
    //"Addon_Ice_Dash_1"
    public void Get_addon_ice_dash_1(int level)
    {
        // Level 1 is the first acquisition. Levels 2 and 3 upgrade the same component, so they
        // depend on an earlier level-1 call having cached it in addon_Ice_Dash_1. Any other value,
        // such as 0 or 4, matches no branch and only closes the connector UI below.
        if (level == 1)
        {
            // GetComponentInChildren returns the first Addon_ice_dash_1 found on addon_collector
            // or its children. If there is none it returns null, and the next line throws before
            // the UI is closed.
            addon_Ice_Dash_1 = addon_collector.GetComponentInChildren<Addon_ice_dash_1>();
            // Enabling happens before the insert call, so Insert_and_activate_addon always
            // receives a component that is already enabled.
            addon_Ice_Dash_1.enabled = true;
            Insert_and_activate_addon(addon_Ice_Dash_1);
        }
        else if (level == 2)
        {
            // The requested level is passed straight through. For example, a call with 2 becomes
            // Level_up_and_set_value(2) on the cached component, with no new lookup.
            addon_Ice_Dash_1.Level_up_and_set_value(2);
        }
        else if (level == 3)
        {
            addon_Ice_Dash_1.Level_up_and_set_value(3);
        }
        // Sits outside the if-chain, so the connector UI closes after every branch, including an
        // unmatched level.
        Close_addon_connector_ui();
    }

    //"Addon_Ice_Skill_2"
    public void Get_addon_ice_skill_2(int level)
    {
        // Same pattern as the dash getter: level 1 looks up, enables and inserts
        // Addon_ice_skill_2, and levels 2 and 3 upgrade the cached addon_Ice_Skill_2.
        if (level == 1)
        {
            addon_Ice_Skill_2 = addon_collector.GetComponentInChildren<Addon_ice_skill_2>();
            addon_Ice_Skill_2.enabled = true;
            Insert_and_activate_addon(addon_Ice_Skill_2);
        }
        else if (level == 2)
        {
            addon_Ice_Skill_2.Level_up_and_set_value(2);
        }
        else if (level == 3)
        {
            addon_Ice_Skill_2.Level_up_and_set_value(3);
        }
        Close_addon_connector_ui();
    }

    //"Addon_ice_support_1"
    public void Get_addon_ice_support_1(int level)
    {
        // Levels 2 and 3 use addon_ice_support_1 as left by the last level-1 call; there is no
        // lookup on those paths.
        if (level == 1)
        {
            addon_ice_support_1 = addon_collector.GetComponentInChildren<Addon_ice_support_1>();
            addon_ice_support_1.enabled = true;
            Insert_and_activate_addon(addon_ice_support_1);
        }
        else if (level == 2)
        {
            addon_ice_support_1.Level_up_and_set_value(2);
        }
        else if (level == 3)
        {
            addon_ice_support_1.Level_up_and_set_value(3);
        }
        Close_addon_connector_ui();
    }
    //"Addon_Ice_support_2"
    public void Get_addon_ice_support_2(int level)
    {
        // Handles levels 1 to 3 only, like the other ice getters; a level of 4 is ignored apart
        // from closing the UI.
        if (level == 1)
        {
            addon_Ice_support_2 = addon_collector.GetComponentInChildren<Addon_ice_support_2>();
            addon_Ice_support_2.enabled = true;
            Insert_and_activate_addon(addon_Ice_support_2);
        }
        else if (level == 2)
        {
            addon_Ice_support_2.Level_up_and_set_value(2);
        }
        else if (level == 3)
        {
            addon_Ice_support_2.Level_up_and_set_value(3);
        }
        Close_addon_connector_ui();
    }
    //"Ice_loop"
    public void Get_ice_loop()
    {
        // Takes no level. Unlike the leveled getters, it does not set enabled, so the loop
        // component reaches Insert_and_activate_addon in whatever enabled state it already has.
        addon_ice_loop = addon_collector.GetComponentInChildren<Addon_ice_loop>();
        Insert_and_activate_addon(addon_ice_loop);
        Close_addon_connector_ui();
    }

    #endregion

    /*
    * Remote Bomb Enhancement  
   */
    #region RemoteBomb
    //"Addon_RemoteBomb_Core_1_Sphere_Normal"
    public void Get_Addon_remote_bomb_core_1_sphere_normal(int level)
    {
        // Core addons accept a fourth level and also a level 0. Level 0 does not level up; it
        // calls Activate_level_4_button instead.
        if (level == 1)
        {
            addon_RemoteBomb_Core_1_Normal_sphere = addon_collector.GetComponentInChildren<Addon_remoteBomb_core_1_normal_sphere>();
            addon_RemoteBomb_Core_1_Normal_sphere.enabled = true;
            Insert_and_activate_addon(addon_RemoteBomb_Core_1_Normal_sphere);
        }
        else if (level == 2)
        {
            addon_RemoteBomb_Core_1_Normal_sphere.Level_up_and_set_value(2);
        }
        else if (level == 3)
        {
            addon_RemoteBomb_Core_1_Normal_sphere.Level_up_and_set_value(3);
        }
        else if (level == 4)
        {
            // Only the core getters have a level-4 branch; the dash, skill and support getters in
            // this file stop at 3.
            addon_RemoteBomb_Core_1_Normal_sphere.Level_up_and_set_value(4);
        }
        else if (level == 0)
        {
            // Level 0 looks the component up again rather than relying on the cached field, so it
            // does not need a prior level-1 call. It neither enables nor inserts the component.
            addon_RemoteBomb_Core_1_Normal_sphere = addon_collector.GetComponentInChildren<Addon_remoteBomb_core_1_normal_sphere>();
            addon_RemoteBomb_Core_1_Normal_sphere.Activate_level_4_button();
        }
        // Reached after any level, including values outside 0 to 4, which change nothing else.
        Close_addon_connector_ui();
    }
    //"Addon_RemoteBomb_Core_1_Support_Cube_Normal"
    public void Get_Addon_remote_bomb_core_1_support_cube_normal(int level)
    {
        // Mirrors the core-1 sphere getter but works on Addon_remoteBomb_core_1_normal_cube,
        // cached in addon_RemoteBomb_Core_1_Support_cube.
        if (level == 1)
        {
            addon_RemoteBomb_Core_1_Support_cube = addon_collector.GetComponentInChildren<Addon_remoteBomb_core_1_normal_cube>();
            addon_RemoteBomb_Core_1_Support_cube.enabled = true;
            Insert_and_activate_addon(addon_RemoteBomb_Core_1_Support_cube);
        }
        else if (level == 2)
        {
            addon_RemoteBomb_Core_1_Support_cube.Level_up_and_set_value(2);
        }
        else if (level == 3)
        {
            addon_RemoteBomb_Core_1_Support_cube.Level_up_and_set_value(3);
        }
        else if (level == 4)
        {
            addon_RemoteBomb_Core_1_Support_cube.Level_up_and_set_value(4);
        }
        else if (level == 0)
        {
            // As in the sphere getter, level 0 refreshes the cached field before calling
            // Activate_level_4_button.
            addon_RemoteBomb_Core_1_Support_cube = addon_collector.GetComponentInChildren<Addon_remoteBomb_core_1_normal_cube>();
            addon_RemoteBomb_Core_1_Support_cube.Activate_level_4_button();
        }
        Close_addon_connector_ui();
    }

    //"Addon_RemoteBomb_Core_1_Legend"
    public void Get_Addon_remote_bomb_core_1_legend()
    {
        // Legend addons have a single level. Every call repeats the lookup, enable and insert, so
        // a second call passes the same component to Insert_and_activate_addon again.
        addon_RemoteBomb_Core_1_Legend = addon_collector.GetComponentInChildren<Addon_remoteBomb_core_1_legend>();
        addon_RemoteBomb_Core_1_Legend.enabled = true;
        Insert_and_activate_addon(addon_RemoteBomb_Core_1_Legend);
        Close_addon_connector_ui();
    }

    //"Addon_RemoteBomb_Core_2_Sphere_Special"
    public void Get_Addon_remote_bomb_core_2_sphere_special(int level)
    {
        // Same five-way level handling (0 to 4) as the core-1 getters, here for
        // Addon_remoteBomb_core_2_special_sphere.
        if (level == 1)
        {
            addon_RemoteBomb_Core_2_Special_sphere = addon_collector.GetComponentInChildren<Addon_remoteBomb_core_2_special_sphere>();
            addon_RemoteBomb_Core_2_Special_sphere.enabled = true;
            Insert_and_activate_addon(addon_RemoteBomb_Core_2_Special_sphere);
        }
        else if (level == 2)
        {
            addon_RemoteBomb_Core_2_Special_sphere.Level_up_and_set_value(2);
        }
        else if (level == 3)
        {
            addon_RemoteBomb_Core_2_Special_sphere.Level_up_and_set_value(3);
        }
        else if (level == 4)
        {
            addon_RemoteBomb_Core_2_Special_sphere.Level_up_and_set_value(4);
        }
        else if (level == 0)
        {
            // Re-fetches so that level 0 works even when the special-sphere field was never set by
            // a level-1 call.
            addon_RemoteBomb_Core_2_Special_sphere = addon_collector.GetComponentInChildren<Addon_remoteBomb_core_2_special_sphere>();
            addon_RemoteBomb_Core_2_Special_sphere.Activate_level_4_button();
        }
        Close_addon_connector_ui();
    }

    //"Addon_RemoteBomb_Core_2_Support_Cube_Special"
    public void Get_Addon_remote_bomb_core_2_support_cube_special(int level)
    {
        // Core-2 support cube uses the same 0-to-4 scheme as the other core getters.
        if (level == 1)
        {
            addon_RemoteBomb_Core_2_Support_cube = addon_collector.GetComponentInChildren<Addon_remoteBomb_core_2_special_cube>();
            addon_RemoteBomb_Core_2_Support_cube.enabled = true;
            Insert_and_activate_addon(addon_RemoteBomb_Core_2_Support_cube);
        }
        else if (level == 2)
        {
            addon_RemoteBomb_Core_2_Support_cube.Level_up_and_set_value(2);
        }
        else if (level == 3)
        {
            addon_RemoteBomb_Core_2_Support_cube.Level_up_and_set_value(3);
        }
        else if (level == 4)
        {
            addon_RemoteBomb_Core_2_Support_cube.Level_up_and_set_value(4);
        }
        else if (level == 0)
        {
            addon_RemoteBomb_Core_2_Support_cube = addon_collector.GetComponentInChildren<Addon_remoteBomb_core_2_special_cube>();
            addon_RemoteBomb_Core_2_Support_cube.Activate_level_4_button();
        }
        Close_addon_connector_ui();
    }

    //"Addon_RemoteBomb_Core_2_Legend"
    public void Get_Addon_remote_bomb_core_2_legend()
    {
        // Like the core-1 legend, this takes no level and enables and inserts on every call.
        addon_RemoteBomb_Core_2_Legend = addon_collector.GetComponentInChildren<Addon_remoteBomb_core_2_legend>();
        addon_RemoteBomb_Core_2_Legend.enabled = true;
        Insert_and_activate_addon(addon_RemoteBomb_Core_2_Legend);
        Close_addon_connector_ui();
    }

    //"Addon_RemoteBomb_Dash_1"
    public void Get_addon_remote_bomb_dash_1(int level)
    {
        // Dash addons use levels 1 to 3. Levels 2 and 3 reuse addon_RemoteBomb_Dash_1 from the
        // level-1 call.
        if (level == 1)
        {
            addon_RemoteBomb_Dash_1 = addon_collector.GetComponentInChildren<Addon_remoteBomb_dash_1>();
            addon_RemoteBomb_Dash_1.enabled = true;
            Insert_and_activate_addon(addon_RemoteBomb_Dash_1);
        }
        else if (level == 2)
        {
            addon_RemoteBomb_Dash_1.Level_up_and_set_value(2);
        }
        else if (level == 3)
        {
            addon_RemoteBomb_Dash_1.Level_up_and_set_value(3);
        }
        Close_addon_connector_ui();
    }

    //"Addon_RemoteBomb_Skill_1"
    public void Get_addon_remote_bomb_Skill_1(int level)
    {
        // Skill addons follow the same 1-to-3 scheme, with no level-0 or level-4 path.
        if (level == 1)
        {
            addon_RemoteBomb_Skill_1 = addon_collector.GetComponentInChildren<Addon_remoteBomb_skill_1>();
            addon_RemoteBomb_Skill_1.enabled = true;
            Insert_and_activate_addon(addon_RemoteBomb_Skill_1);
        }
        else if (level == 2)
        {
            addon_RemoteBomb_Skill_1.Level_up_and_set_value(2);
        }
        else if (level == 3)
        {
            addon_RemoteBomb_Skill_1.Level_up_and_set_value(3);
        }
        Close_addon_connector_ui();
    }

    //Get_addon_remote_bomb_support_1
    public void Get_addon_remote_bomb_support_1(int level)
    {
        // Support addons follow the 1-to-3 scheme; levels 2 and 3 need addon_remoteBomb_support_1
        // to have been set by level 1.
        if (level == 1)
        {
            addon_remoteBomb_support_1 = addon_collector.GetComponentInChildren<Addon_remoteBomb_support_1>();
            addon_remoteBomb_support_1.enabled = true;
            Insert_and_activate_addon(addon_remoteBomb_support_1);
        }
        else if (level == 2)
        {
            addon_remoteBomb_support_1.Level_up_and_set_value(2);
        }
        else if (level == 3)
        {
            addon_remoteBomb_support_1.Level_up_and_set_value(3);
        }
        Close_addon_connector_ui();
    }

    //Get_addon_RemoteBomb_Support_2 
    public void Get_addon_remote_bomb_support_2(int level)
    {
        // Same as support 1, for Addon_remoteBomb_support_2.
        if (level == 1)
        {
            addon_remoteBomb_support_2 = addon_collector.GetComponentInChildren<Addon_remoteBomb_support_2>();
            addon_remoteBomb_support_2.enabled = true;
            Insert_and_activate_addon(addon_remoteBomb_support_2);
        }
        else if (level == 2)
        {
            addon_remoteBomb_support_2.Level_up_and_set_value(2);
        }
        else if (level == 3)
        {
            addon_remoteBomb_support_2.Level_up_and_set_value(3);
        }
        Close_addon_connector_ui();
    }
    
    /// <summary>
    /// Same shape as Get_ice_loop: no level argument, and no enabled assignment before the loop
    /// component is inserted.
    /// </summary>
    public void Get_bomb_loop()
    {
        addon_bomb_loop = addon_collector.GetComponentInChildren<Addon_remoteBomb_loop>();
        Insert_and_activate_addon(addon_bomb_loop);
        Close_addon_connector_ui();
    }
    #endregion

    /*
     * Poison Enhancement
    */
    #region Poison
    //"Get_Addon_Poison_core_1_Poison_Weapon"
    public void Get_Addon_poison_core_1_poison_weapon(int level)
    {
        // The poison core getters repeat the remote-bomb core scheme: 1 acquires, 2 to 4 level up,
        // and 0 re-fetches and calls Activate_level_4_button.
        if (level == 1)
        {
            addon_Poison_Core_1_PoisonWeapon = addon_collector.GetComponentInChildren<Addon_poison_core_1_poisonWeapon>();
            addon_Poison_Core_1_PoisonWeapon.enabled = true;
            Insert_and_activate_addon(addon_Poison_Core_1_PoisonWeapon);
        }
        else if (level == 2)
        {
            addon_Poison_Core_1_PoisonWeapon.Level_up_and_set_value(2);
        }
        else if (level == 3)
        {
            addon_Poison_Core_1_PoisonWeapon.Level_up_and_set_value(3);
        }
        else if (level == 4)
        {
            addon_Poison_Core_1_PoisonWeapon.Level_up_and_set_value(4);
        }
        else if (level == 0)
        {
            // The level-0 lookup replaces the cached field, so any later level-up calls act on
            // whatever component this lookup returned.
            addon_Poison_Core_1_PoisonWeapon = addon_collector.GetComponentInChildren<Addon_poison_core_1_poisonWeapon>();
            addon_Poison_Core_1_PoisonWeapon.Activate_level_4_button();
        }
        Close_addon_connector_ui();
    }

    //Get_Addon_Poison_Core_1_Support_Dart
    public void Get_Addon_poison_core_1_support_dart(int level)
    {
        // Support-dart core addon, with the same 0-to-4 handling as the poison weapon core.
        if (level == 1)
        {
            addon_Poison_Core_1_Support_Poison_Dart = addon_collector.GetComponentInChildren<Addon_poison_core_1_support_poison_dart>();
            addon_Poison_Core_1_Support_Poison_Dart.enabled = true;
            Insert_and_activate_addon(addon_Poison_Core_1_Support_Poison_Dart);
        }
        else if (level == 2)
        {
            addon_Poison_Core_1_Support_Poison_Dart.Level_up_and_set_value(2);
        }
        else if (level == 3)
        {
            addon_Poison_Core_1_Support_Poison_Dart.Level_up_and_set_value(3);
        }
        else if (level == 4)
        {
            addon_Poison_Core_1_Support_Poison_Dart.Level_up_and_set_value(4);
        }
        else if (level == 0)
        {
            addon_Poison_Core_1_Support_Poison_Dart = addon_collector.GetComponentInChildren<Addon_poison_core_1_support_poison_dart>();
            addon_Poison_Core_1_Support_Poison_Dart.Activate_level_4_button();
        }
        Close_addon_connector_ui();
    }

    //Get_Addon_Poison_Core_1_Legend
    public void Get_Addon_poison_core_1_legend()
    {
        // Single-level legend; repeated calls enable and insert again.
        addon_Poison_Core_1_Legend = addon_collector.GetComponentInChildren<Addon_poison_core_1_legend>();
        addon_Poison_Core_1_Legend.enabled = true;
        Insert_and_activate_addon(addon_Poison_Core_1_Legend);
        Close_addon_connector_ui();
    }

    //Get_Addon_Poison_core_2_Mushroom
    public void Get_Addon_poison_core_2_mushroom(int level)
    {
        // Core-2 mushroom uses the 0-to-4 scheme; levels 2 to 4 depend on
        // addon_Poison_Core_2_Mushroom being set first.
        if (level == 1)
        {
            addon_Poison_Core_2_Mushroom = addon_collector.GetComponentInChildren<Addon_poison_core_2_mushroom>();
            addon_Poison_Core_2_Mushroom.enabled = true;
            Insert_and_activate_addon(addon_Poison_Core_2_Mushroom);
        }
        else if (level == 2)
        {
            addon_Poison_Core_2_Mushroom.Level_up_and_set_value(2);
        }
        else if (level == 3)
        {
            addon_Poison_Core_2_Mushroom.Level_up_and_set_value(3);
        }
        else if (level == 4)
        {
            addon_Poison_Core_2_Mushroom.Level_up_and_set_value(4);
        }
        else if (level == 0)
        {
            addon_Poison_Core_2_Mushroom = addon_collector.GetComponentInChildren<Addon_poison_core_2_mushroom>();
            addon_Poison_Core_2_Mushroom.Activate_level_4_button();
        }
        Close_addon_connector_ui();
    }

    //Get_Addon_Poison_core_2_support_poison_floor
    public void Get_Addon_poison_core_2_support_poison_floor(int level)
    {
        // Poison-floor support core, handled like the mushroom core.
        if (level == 1)
        {
            addon_Poison_Core_2_Support_Poison_Floor = addon_collector.GetComponentInChildren<Addon_poison_core_2_support_poison_floor>();
            addon_Poison_Core_2_Support_Poison_Floor.enabled = true;
            Insert_and_activate_addon(addon_Poison_Core_2_Support_Poison_Floor);
        }
        else if (level == 2)
        {
            addon_Poison_Core_2_Support_Poison_Floor.Level_up_and_set_value(2);
        }
        else if (level == 3)
        {
            addon_Poison_Core_2_Support_Poison_Floor.Level_up_and_set_value(3);
        }
        else if (level == 4)
        {
            addon_Poison_Core_2_Support_Poison_Floor.Level_up_and_set_value(4);
        }
        else if (level == 0)
        {
            addon_Poison_Core_2_Support_Poison_Floor = addon_collector.GetComponentInChildren<Addon_poison_core_2_support_poison_floor>();
            addon_Poison_Core_2_Support_Poison_Floor.Activate_level_4_button();
        }
        Close_addon_connector_ui();
    }

    //Get_Addon_Poison_core_2_legend
    public void Get_Addon_poison_core_2_legend()
    {
        // Core-2 legend, with no level handling.
        addon_Poison_Core_2_Legend = addon_collector.GetComponentInChildren<Addon_poison_core_2_legend>();
        addon_Poison_Core_2_Legend.enabled = true;
        Insert_and_activate_addon(addon_Poison_Core_2_Legend);
        Close_addon_connector_ui();
    }

    //Get_Addon_poison_dash_1
    public void Get_addon_poison_dash_1(int level)
    {
        // Dash addon with levels 1 to 3.
        if (level == 1)
        {
            addon_Poison_Dash_1 = addon_collector.GetComponentInChildren<Addon_poison_dash_1>();
            addon_Poison_Dash_1.enabled = true;
            Insert_and_activate_addon(addon_Poison_Dash_1);
        }
        else if (level == 2)
        {
            addon_Poison_Dash_1.Level_up_and_set_value(2);
        }
        else if (level == 3)
        {
            addon_Poison_Dash_1.Level_up_and_set_value(3);
        }
        Close_addon_connector_ui();
    }

    //Get_addon_poison_skill_1
    public void Get_addon_poison_skill_1(int level)
    {
        // Skill addon with levels 1 to 3; a level of 0 or 4 only closes the UI.
        if (level == 1)
        {
            addon_poison_skill_1 = addon_collector.GetComponentInChildren<Addon_poison_skill_1>();
            addon_poison_skill_1.enabled = true;
            Insert_and_activate_addon(addon_poison_skill_1);
        }
        else if (level == 2)
        {
            addon_poison_skill_1.Level_up_and_set_value(2);
        }
        else if (level == 3)
        {
            addon_poison_skill_1.Level_up_and_set_value(3);
        }
        Close_addon_connector_ui();
    }

    //Get_addon_poison_support_1
    public void Get_addon_poison_support_1(int level)
    {
        // Support addon with levels 1 to 3.
        if (level == 1)
        {
            addon_poison_support_1 = addon_collector.GetComponentInChildren<Addon_poison_support_1>();
            addon_poison_support_1.enabled = true;
            Insert_and_activate_addon(addon_poison_support_1);
        }
        else if (level == 2)
        {
            addon_poison_support_1.Level_up_and_set_value(2);
        }
        else if (level == 3)
        {
            addon_poison_support_1.Level_up_and_set_value(3);
        }
        Close_addon_connector_ui();
    }

    //Get_addon_poison_support_2
    public void Get_addon_poison_support_2(int level)
    {
        // Second support addon; same handling as support 1.
        if (level == 1)
        {
            addon_poison_support_2 = addon_collector.GetComponentInChildren<Addon_poison_support_2>();
            addon_poison_support_2.enabled = true;
            Insert_and_activate_addon(addon_poison_support_2);
        }
        else if (level == 2)
        {
            addon_poison_support_2.Level_up_and_set_value(2);
        }
        else if (level == 3)
        {
            addon_poison_support_2.Level_up_and_set_value(3);
        }
        Close_addon_connector_ui();
    }
    
    /// <summary>
    /// Loop getter; like the other loops, it does not set enabled before inserting.
    /// </summary>
    public void Get_poison_loop()
    {
        addon_poison_loop = addon_collector.GetComponentInChildren<Addon_poison_loop>();
        Insert_and_activate_addon(addon_poison_loop);
        Close_addon_connector_ui();
    }
    #endregion

    /*
    * Drone Enhancement
 */
    #region Drone
    //"Get_Addon_Drone_core_1_CopyDrone"
    public void Get_Addon_Drone_core_1_copyDrone(int level)
    {
        // Drone core getters use the same 0-to-4 level scheme as the remote-bomb and poison cores.
        if (level == 1)
        {
            addon_Drone_Core_1_CopyDrone = addon_collector.GetComponentInChildren<Addon_drone_core_1_copyDrone>();
            addon_Drone_Core_1_CopyDrone.enabled = true;
            Insert_and_activate_addon(addon_Drone_Core_1_CopyDrone);
        }
        else if (level == 2)
        {
            addon_Drone_Core_1_CopyDrone.Level_up_and_set_value(2);
        }
        else if (level == 3)
        {
            addon_Drone_Core_1_CopyDrone.Level_up_and_set_value(3);
        }
        else if (level == 4)
        {
            addon_Drone_Core_1_CopyDrone.Level_up_and_set_value(4);
        }
        else if (level == 0)
        {
            // Level 0 looks up the component again before calling Activate_level_4_button, so it
            // does not depend on the cached field.
            addon_Drone_Core_1_CopyDrone = addon_collector.GetComponentInChildren<Addon_drone_core_1_copyDrone>();
            addon_Drone_Core_1_CopyDrone.Activate_level_4_button();
        }
        Close_addon_connector_ui();
    }

    //"Get_Addon_Drone_core_1_EliteDrone"
    public void Get_Addon_Drone_core_1_EliteDrone(int level)
    {
        // Elite-drone support core, cached in addon_Drone_Core_1_Support_EliteDrone, with 0-to-4
        // handling.
        if (level == 1)
        {
            addon_Drone_Core_1_Support_EliteDrone = addon_collector.GetComponentInChildren<Addon_drone_core_1_support_eliteDrone>();
            addon_Drone_Core_1_Support_EliteDrone.enabled = true;
            Insert_and_activate_addon(addon_Drone_Core_1_Support_EliteDrone);
        }
        else if (level == 2)
        {
            addon_Drone_Core_1_Support_EliteDrone.Level_up_and_set_value(2);
        }
        else if (level == 3)
        {
            addon_Drone_Core_1_Support_EliteDrone.Level_up_and_set_value(3);
        }
        else if (level == 4)
        {
            addon_Drone_Core_1_Support_EliteDrone.Level_up_and_set_value(4);
        }
        else if (level == 0)
        {
            addon_Drone_Core_1_Support_EliteDrone = addon_collector.GetComponentInChildren<Addon_drone_core_1_support_eliteDrone>();
            addon_Drone_Core_1_Support_EliteDrone.Activate_level_4_button();
        }
        Close_addon_connector_ui();
    }

    //"Get_Addon_Drone_core_1_legend"
    public void Get_Addon_Drone_core_1_legend()
    {
        // Single-level legend; each call enables and inserts the component.
        addon_drone_core_1_legend = addon_collector.GetComponentInChildren<Addon_drone_core_1_legend>();
        addon_drone_core_1_legend.enabled = true;
        Insert_and_activate_addon(addon_drone_core_1_legend);
        Close_addon_connector_ui();
    }

    //"Get_Addon_Drone_core_2_MotherShip"
    public void Get_Addon_Drone_core_2_motherShip(int level)
    {
        // Mothership core, same scheme as the copy-drone core.
        if (level == 1)
        {
            addon_Drone_Core_2_MotherShip = addon_collector.GetComponentInChildren<Addon_drone_core_2_motherShip>();
            addon_Drone_Core_2_MotherShip.enabled = true;
            Insert_and_activate_addon(addon_Drone_Core_2_MotherShip);
        }
        else if (level == 2)
        {
            addon_Drone_Core_2_MotherShip.Level_up_and_set_value(2);
        }
        else if (level == 3)
        {
            addon_Drone_Core_2_MotherShip.Level_up_and_set_value(3);
        }
        else if (level == 4)
        {
            addon_Drone_Core_2_MotherShip.Level_up_and_set_value(4);
        }
        else if (level == 0)
        {
            addon_Drone_Core_2_MotherShip = addon_collector.GetComponentInChildren<Addon_drone_core_2_motherShip>();
            addon_Drone_Core_2_MotherShip.Activate_level_4_button();
        }
        Close_addon_connector_ui();
    }

    //"Get_Addon_Drone_core_2_crushDrone"
    public void Get_Addon_Drone_core_2_crushDrone(int level)
    {
        // Crush-drone support core, same scheme as the other drone cores.
        if (level == 1)
        {
            addon_Drone_Core_2_Support_CrushDrone = addon_collector.GetComponentInChildren<Addon_drone_core_2_support_crushDrone>();
            addon_Drone_Core_2_Support_CrushDrone.enabled = true;
            Insert_and_activate_addon(addon_Drone_Core_2_Support_CrushDrone);
        }
        else if (level == 2)
        {
            addon_Drone_Core_2_Support_CrushDrone.Level_up_and_set_value(2);
        }
        else if (level == 3)
        {
            addon_Drone_Core_2_Support_CrushDrone.Level_up_and_set_value(3);
        }
        else if (level == 4)
        {
            addon_Drone_Core_2_Support_CrushDrone.Level_up_and_set_value(4);
        }
        else if (level == 0)
        {
            addon_Drone_Core_2_Support_CrushDrone = addon_collector.GetComponentInChildren<Addon_drone_core_2_support_crushDrone>();
            addon_Drone_Core_2_Support_CrushDrone.Activate_level_4_button();
        }
        Close_addon_connector_ui();
    }

    //"Get_Addon_Drone_core_2_legend"
    public void Get_Addon_Drone_core_2_legend()
    {
        // Core-2 legend, with no level handling.
        addon_Drone_Core_2_Legend = addon_collector.GetComponentInChildren<Addon_drone_core_2_legend>();
        addon_Drone_Core_2_Legend.enabled = true;
        Insert_and_activate_addon(addon_Drone_Core_2_Legend);
        Close_addon_connector_ui();
    }

    //"Get_Addon_Drone_dash_1"
    public void Get_Addon_Drone_dash_1(int level)
    {
        // Dash addon with levels 1 to 3.
        if (level == 1)
        {
            addon_Drone_Dash_1 = addon_collector.GetComponentInChildren<Addon_drone_dash_1>();
            addon_Drone_Dash_1.enabled = true;
            Insert_and_activate_addon(addon_Drone_Dash_1);
        }
        else if (level == 2)
        {
            addon_Drone_Dash_1.Level_up_and_set_value(2);
        }
        else if (level == 3)
        {
            addon_Drone_Dash_1.Level_up_and_set_value(3);
        }
        Close_addon_connector_ui();
    }

    //"Get_Addon_Drone_skill_1"
    public void Get_Addon_Drone_skill_1(int level)
    {
        // Skill addon with levels 1 to 3.
        if (level == 1)
        {
            addon_Drone_Skill_1 = addon_collector.GetComponentInChildren<Addon_drone_skill_1>();
            addon_Drone_Skill_1.enabled = true;
            Insert_and_activate_addon(addon_Drone_Skill_1);
        }
        else if (level == 2)
        {
            addon_Drone_Skill_1.Level_up_and_set_value(2);
        }
        else if (level == 3)
        {
            addon_Drone_Skill_1.Level_up_and_set_value(3);
        }
        Close_addon_connector_ui();
    }

    //"Get_Addon_Drone_support_1"
    public void Get_Addon_Drone_support_1(int level)
    {
        // Support addon with levels 1 to 3; levels 2 and 3 need the level-1 call first.
        if (level == 1)
        {
            addon_Drone_Support_1 = addon_collector.GetComponentInChildren<Addon_drone_Support_1>();
            addon_Drone_Support_1.enabled = true;
            Insert_and_activate_addon(addon_Drone_Support_1);
        }
        else if (level == 2)
        {
            addon_Drone_Support_1.Level_up_and_set_value(2);
        }
        else if (level == 3)
        {
            addon_Drone_Support_1.Level_up_and_set_value(3);
        }
        Close_addon_connector_ui();
    }

    //Get_Addon_Drone_support_2
    public void Get_Addon_Drone_support_2(int level)
    {
        // Second support addon, handled like the first.
        if (level == 1)
        {
            addon_Drone_Support_2 = addon_collector.GetComponentInChildren<Addon_drone_Support_2>();
            addon_Drone_Support_2.enabled = true;
            Insert_and_activate_addon(addon_Drone_Support_2);
        }
        else if (level == 2)
        {
            addon_Drone_Support_2.Level_up_and_set_value(2);
        }
        else if (level == 3)
        {
            addon_Drone_Support_2.Level_up_and_set_value(3);
        }
        Close_addon_connector_ui();
    }
    
    // Get_Drone_loop
    public void Get_Drone_loop()
    {
        // Loop getter, the last one in this file; it inserts without setting enabled.
        addon_drone_loop = addon_collector.GetComponentInChildren<Addon_drone_loop>();
        Insert_and_activate_addon(addon_drone_loop);
        Close_addon_connector_ui();
    }
    #endregion

    /*
     * Weapon Enhancement
     */
    public void Get_total_weapon_list()
    {
        // Every entity's F_name is appended, and nothing is cleared first, so calling this method
        // twice duplicates every name in the total lists.
        C_Weapon_upgradeName_DT.ForEachEntity(C_Weapon_upgradeName =>
        {
            // The first three characters choose the weapon bucket. A name shorter than three
            // characters is compared as a whole, and a null F_name stays null.
            string node_name = SubstringLeft(C_Weapon_upgradeName.F_name, 3);

            // A null prefix matches no case label, so it falls through to default.
            switch (node_name)
            {
                case "WGU":
                    Total_list_weapon_gun.Add(C_Weapon_upgradeName.F_name);
                    break;
                case "WWH":
                    Total_list_weapon_whirlwind.Add(C_Weapon_upgradeName.F_name);
                    break;
                // The WRO prefix fills the howitzer list.
                case "WRO":
                    Total_list_weapon_howitzer.Add(C_Weapon_upgradeName.F_name);
                    break;
                case "WLA":
                    Total_list_weapon_laser.Add(C_Weapon_upgradeName.F_name);
                    break;
                case "WSW":
                    Total_list_weapon_sword.Add(C_Weapon_upgradeName.F_name);
                    break;
                case "WHA":
                    Total_list_weapon_hammer.Add(C_Weapon_upgradeName.F_name);
                    break;
                case "WSC":
                    Total_list_weapon_scythe.Add(C_Weapon_upgradeName.F_name);
                    break;
                // Names with any other prefix are skipped and never reach an available list.
                default:
                    break;
            }


        });
    }

    /// <summary>
    /// Must run after Get_total_weapon_list, because it only reads the total lists that method
    /// fills. For each weapon it copies the ids ending in '1' or '8' into that weapon's available
    /// list, in total-list order. For example, a gun total list with ids ending 1, 2, 3, 4 and 8
    /// gives a gun available list with just the 1 and 8 ids. The available lists are not cleared,
    /// so a second call adds the same entries again.
    /// </summary>
    public void Init_weapon_available_list()
    {
        #region howitzer
        // EndsWith(char) checks only the last character, so ids ending in "11" or "18" also pass
        // this filter.
        for (int i = 0; i < Total_list_weapon_howitzer.Count; i++)
        {
            if (
                Total_list_weapon_howitzer[i].EndsWith('1') ||
                Total_list_weapon_howitzer[i].EndsWith('8')
                )
            {
                howitzer_available_upgrade_list.Add(Total_list_weapon_howitzer[i]);
            }
        }

        #endregion

        #region whirlwind

        // Same '1'-or-'8' filter as the howitzer loop, applied to the whirlwind list.
        for (int i = 0; i < Total_list_weapon_whirlwind.Count; i++)
        {
            if (
                Total_list_weapon_whirlwind[i].EndsWith('1') ||
                Total_list_weapon_whirlwind[i].EndsWith('8')
                )
            {
                whirlwind_available_upgrade_list.Add(Total_list_weapon_whirlwind[i]);
            }
        }


        #endregion

        #region gun

        // Gun ids are filtered the same way; anything ending in '2', '3' or '4' is offered only
        // once Set_weapon_upgrade_lists unlocks it.
        for (int i = 0; i < Total_list_weapon_gun.Count; i++)
        {
            if (
                Total_list_weapon_gun[i].EndsWith('1') ||
                Total_list_weapon_gun[i].EndsWith('8')
                )
            {
                gun_available_upgrade_list.Add(Total_list_weapon_gun[i]);
            }
        }


        #endregion

        #region laser

        // Same filter for laser ids.
        for (int i = 0; i < Total_list_weapon_laser.Count; i++)
        {
            if (
                Total_list_weapon_laser[i].EndsWith('1') ||
                Total_list_weapon_laser[i].EndsWith('8')
                )
            {
                laser_available_upgrade_list.Add(Total_list_weapon_laser[i]);
            }
        }


        #endregion

        #region sword

        // Same filter for sword ids.
        for (int i = 0; i < Total_list_weapon_sword.Count; i++)
        {
            if (
                Total_list_weapon_sword[i].EndsWith('1') ||
                Total_list_weapon_sword[i].EndsWith('8')
                )
            {
                sword_available_upgrade_list.Add(Total_list_weapon_sword[i]);
            }
        }


        #endregion

        #region hammer

        // Same filter for hammer ids.
        for (int i = 0; i < Total_list_weapon_hammer.Count; i++)
        {
            if (
                Total_list_weapon_hammer[i].EndsWith('1') ||
                Total_list_weapon_hammer[i].EndsWith('8')
                )
            {
                hammer_available_upgrade_list.Add(Total_list_weapon_hammer[i]);
            }
        }


        #endregion

        #region scythe

        // Same filter for scythe ids, the last weapon handled here.
        for (int i = 0; i < Total_list_weapon_scythe.Count; i++)
        {
            if (
                Total_list_weapon_scythe[i].EndsWith('1') ||
                Total_list_weapon_scythe[i].EndsWith('8')
                )
            {
                scythe_available_upgrade_list.Add(Total_list_weapon_scythe[i]);
            }
        }

        #endregion
    }

    /// <summary>
    /// Returns the first length characters of text, capped at the text's length. For example,
    /// SubstringLeft("ABCDE", 3) gives "ABC", SubstringLeft("AB", 3) gives "AB", and a null text
    /// gives null. A negative length is not capped and reaches Substring, which throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public string SubstringLeft(string text, int length)
    {
        if (text == null)
        {
            return null;
        }

        // Capping the length keeps Substring from throwing when the text is shorter than
        // requested.
        if (text.Length < length)
        {
            length = text.Length;
        }

        return text.Substring(0, length); ;
    }

    /// <summary>
    /// Records a chosen weapon upgrade and updates which ids of that weapon can be offered next.
    /// The caller must pass the total and available lists of the weapon that upgrade_id belongs to.
    /// Related ids are found by the id's first six characters and told apart by their last
    /// character, so all ids of one upgrade line need a shared six-character prefix. An id ending
    /// in '4', or in any digit other than '1', '2' or '3', only goes through the recording and
    /// removal steps.
    /// </summary>
    public void Set_weapon_upgrade_lists(List<string> total_list, List<string> available_list, string upgrade_id)
    {
        // The id goes into both recording lists before any check, so an id ending in '8' is
        // appended each time it is chosen. A null id would be added here and then throw at
        // EndsWith.
        current_activated_weapon_upgrade_list.Add(upgrade_id);
        total_active_nodes_id_list.Add(upgrade_id);

        // Ids ending in '8' stay on offer after being chosen, so they can be picked again; every
        // other id is taken off. List.Remove drops only the first matching entry and does nothing
        // if the id is absent.
        if (!upgrade_id.EndsWith('8'))
        {
            available_list.Remove(upgrade_id);
        }

        // Choosing a '1' opens its line. For a six-character prefix P, choosing P1 removes P1,
        // then adds each total-list id containing P except those ending in '4' or '1', so P2 and
        // P3 become available.
        if (upgrade_id.EndsWith('1'))
        {
            for (int i = 0; i < total_list.Count; i++)
            {
                // Contains is used rather than StartsWith, so P matches anywhere inside another
                // id. If the id is shorter than six characters, the whole id is used as the match.
                if (total_list[i].Contains(SubstringLeft(upgrade_id, 6))
                   && !total_list[i].EndsWith('4')
                    && !total_list[i].EndsWith('1')
                   )
                {
                    available_list.Add(total_list[i]);
                }
            }

        }
        else if (upgrade_id.EndsWith('2') || upgrade_id.EndsWith('3'))
        {
            // '2' and '3' are alternatives: choosing P2 removes P3 from the offers and adds P4,
            // and choosing P3 removes P2 and adds P4. So a '4' is offered only after one of the
            // two has been taken.
            if (upgrade_id.EndsWith('2'))
            {
                for (int i = 0; i < total_list.Count; i++)
                {
                    if (total_list[i].Contains(SubstringLeft(upgrade_id, 6)))
                    {
                        if (total_list[i].EndsWith('3'))
                        {
                            // Removing the other branch means the player cannot take both P2 and
                            // P3 through this flow.
                            available_list.Remove(total_list[i]);
                        }
                        else if (total_list[i].EndsWith('4'))
                        {
                            available_list.Add(total_list[i]);
                        }
                    }
                }
            }
            else
            {
                // Mirror of the '2' case: for a chosen '3', the matching '2' is withdrawn and the
                // '4' becomes available.
                for (int i = 0; i < total_list.Count; i++)
                {
                    if (total_list[i].Contains(SubstringLeft(upgrade_id, 6)))
                    {
                        if (total_list[i].EndsWith('2'))
                        {
                            available_list.Remove(total_list[i]);
                        }
                        else if (total_list[i].EndsWith('4'))
                        {
                            // This add does not check whether the '4' is already in the available
                            // list.
                            available_list.Add(total_list[i]);
                        }
                    }
                }
            }
        }
    }
}
