/*
 * Routes weapon-upgrade picks for the howitzer, laser, hammer and scythe to the matching upgrade
 * method on the component attached to the player's current weapon. Every method follows one path:
 * fill a cached per-weapon component field on first use by looking it up on CurrentWeapon, hide
 * the connector UI and stop if the lookup finds nothing, otherwise dispatch on the index or level
 * argument and then call Close_weapon_connector_ui. The four cached fields are shared by all
 * methods for the same weapon, so whichever method runs first fills the cache for the others. An
 * argument that matches no branch applies nothing but still closes the UI.
 */
using Dorsatra;
using Dorsatra.Roguelike.TopDown_Custom;
using UnityEngine;

public partial class Addon_manager : MonoBehaviour
{
    //Howitzer//

    public void Get_howitzer_boommaster(int level)
    {
        // The howitzer component is only looked up while the cached field is null; once filled,
        // both howitzer methods reuse it without reading CurrentWeapon again.
        if (weapon_howtizer_script == null)
        {
            // The lookup walks from the character singleton to its weapon handler and then to the
            // weapon currently held. GetComponent gives null when that weapon has no
            // Weapon_howitzer, which the next check handles, but a null earlier in the chain
            // throws before that check is reached.
            weapon_howtizer_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_howitzer>();
        }
        // Reached when the held weapon carries no howitzer component. The method hides the
        // connector UI directly and returns early, so no upgrade is applied and
        // Close_weapon_connector_ui is not called on this path.
        if (weapon_howtizer_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }

        // Only level 1 has an effect. For example, level 2 passes the guard, calls nothing on the
        // howitzer, and still falls through to the close call.
        if (level == 1)
        {
            weapon_howtizer_script.Damage_buff_bomb_level_1_on_off();
        }

        // The close call comes after the upgrade call, so the pick reaches the weapon before the
        // UI is dismissed; it also runs for levels that applied nothing.
        Close_weapon_connector_ui();
    }
    /// <summary>
    /// Shares weapon_howtizer_script with Get_howitzer_boommaster, so if that method already found
    /// the component, this one skips the lookup entirely.
    /// </summary>
    public void Get_howitzer_random_shooting_system(int level)
    {
        if (weapon_howtizer_script == null)
        {
            weapon_howtizer_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_howitzer>();
        }
        if (weapon_howtizer_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }

        // Levels other than 1 leave the howitzer unchanged, but the close call below still runs.
        if (level == 1)
        {
            weapon_howtizer_script.Random_shooting_system_Core_2_support_4_on_off();
        }

        Close_weapon_connector_ui();
    }

    //Howitzer//

    //Laser//

    public void Get_laser_core_1_main(int index)
    {
        // weapon_laser_script is the cache that every laser method below reads and fills, using
        // the same lazy lookup as the howitzer field.
        if (weapon_laser_script == null)
        {
            weapon_laser_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_laser>();
        }
        // The failure path leaves the cache null, so the next laser pick repeats the lookup
        // against whatever weapon is held at that time.
        if (weapon_laser_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }


        // The index maps one-to-one onto the four core 1 main upgrades; index 3, for example,
        // calls Point_Laser_core_1_3_on_off. Values outside 1–4, including 0 or negatives, match
        // no branch.
        if (index == 1)
        {
            weapon_laser_script.Point_Laser_core_1_1_on_off();
        }
        else if (index == 2)
        {
            weapon_laser_script.Point_Laser_core_1_2_on_off();
        }
        else if (index == 3)
        {
            weapon_laser_script.Point_Laser_core_1_3_on_off();
        }
        else if (index == 4)
        {
            weapon_laser_script.Point_Laser_core_1_4_on_off();
        }

        // Runs for any index that got past the guard, whether or not a branch matched.
        Close_weapon_connector_ui();

    }
    /// <summary>
    /// Same guard and dispatch shape as Get_laser_core_1_main, but the index selects from the
    /// Heavy_LaserCannon core 1 support set.
    /// </summary>
    public void Get_laser_core_1_support(int index)
    {
        if (weapon_laser_script == null)
        {
            weapon_laser_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_laser>();

        }

        if (weapon_laser_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }


        // Index 1–4 selects support slot 1–4. For instance, index 2 ends in
        // Heavy_LaserCannon_core_1_support_2_on_off followed by the close call.
        if (index == 1)
        {
            weapon_laser_script.Heavy_LaserCannon_core_1_support_1_on_off();
        }
        else if (index == 2)
        {
            weapon_laser_script.Heavy_LaserCannon_core_1_support_2_on_off();
        }
        else if (index == 3)
        {
            weapon_laser_script.Heavy_LaserCannon_core_1_support_3_on_off();
        }
        else if (index == 4)
        {
            weapon_laser_script.Heavy_LaserCannon_core_1_support_4_on_off();
        }
        Close_weapon_connector_ui();

    }
    /// <summary>
    /// Legend picks take no argument, so once the laser component is found, exactly one weapon call
    /// is made before the UI closes.
    /// </summary>
    public void Get_laser_core_1_legend()
    {
        if (weapon_laser_script == null)
        {
            weapon_laser_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_laser>();
        }

        if (weapon_laser_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }
        // Forwarded to the laser component's method of the same name; this class does no checks of
        // its own on whether the legend is allowed.
        weapon_laser_script.Get_laser_core_1_legend();

        Close_weapon_connector_ui();
    }

    /// <summary>
    /// Core 2 main choices go to the Elemental_Laser set, with the same 1–4 mapping as core 1.
    /// </summary>
    public void Get_laser_core_2_main(int index)
    {
        if (weapon_laser_script == null)
        {
            weapon_laser_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_laser>();
        }
        if (weapon_laser_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }

        // Example: index 4 fails the first three comparisons and calls
        // Elemental_Laser_core_2_4_on_off.
        if (index == 1)
        {
            weapon_laser_script.Elemental_Laser_core_2_1_on_off();
        }
        else if (index == 2)
        {
            weapon_laser_script.Elemental_Laser_core_2_2_on_off();
        }
        else if (index == 3)
        {
            weapon_laser_script.Elemental_Laser_core_2_3_on_off();
        }
        else if (index == 4)
        {
            weapon_laser_script.Elemental_Laser_core_2_4_on_off();
        }
        Close_weapon_connector_ui();

    }
    /// <summary>
    /// Core 2 support choices go to the Light_LaserCannon set, again reusing the shared laser
    /// cache.
    /// </summary>
    public void Get_laser_core_2_support(int index)
    {
        if (weapon_laser_script == null)
        {
            weapon_laser_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_laser>();

        }
        if (weapon_laser_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }

        // An index of 5 matches none of these branches, so no light cannon support is applied, yet
        // the UI still closes.
        if (index == 1)
        {
            weapon_laser_script.Light_LaserCannon_core_2_support_1_on_off();
        }
        else if (index == 2)
        {
            weapon_laser_script.Light_LaserCannon_core_2_support_2_on_off();
        }
        else if (index == 3)
        {
            weapon_laser_script.Light_LaserCannon_core_2_support_3_on_off();
        }
        else if (index == 4)
        {
            weapon_laser_script.Light_LaserCannon_core_2_support_4_on_off();
        }
        Close_weapon_connector_ui();

    }
    /// <summary>
    /// Mirrors the core 1 and core 3 legend picks and differs only in the laser method it forwards
    /// to.
    /// </summary>
    public void Get_laser_core_2_legend()
    {
        if (weapon_laser_script == null)
        {
            weapon_laser_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_laser>();
        }

        if (weapon_laser_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }
        weapon_laser_script.Get_laser_core_2_legend();

        Close_weapon_connector_ui();
    }

    /// <summary>
    /// Core 3 main upgrades use the same 1–4 dispatch, here onto the Laser_core_3 methods.
    /// </summary>
    public void Get_laser_core_3_main(int index)
    {
        if (weapon_laser_script == null)
        {
            weapon_laser_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_laser>();
        }
        if (weapon_laser_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }


        // Index 1 gives Laser_core_3_1_on_off, and so on up to 4; any other value skips to the
        // close call.
        if (index == 1)
        {
            weapon_laser_script.Laser_core_3_1_on_off();
        }
        else if (index == 2)
        {
            weapon_laser_script.Laser_core_3_2_on_off();
        }
        else if (index == 3)
        {
            weapon_laser_script.Laser_core_3_3_on_off();
        }
        else if (index == 4)
        {
            weapon_laser_script.Laser_core_3_4_on_off();
        }
        Close_weapon_connector_ui();
    }
    /// <summary>
    /// Core 3 support picks follow the same layout and map index 1–4 onto Laser_core_3_support_1 to
    /// 4.
    /// </summary>
    public void Get_laser_core_3_support(int index)
    {
        if (weapon_laser_script == null)
        {
            weapon_laser_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_laser>();
        }

        if (weapon_laser_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }


        // Only the first matching comparison runs, so a single pick applies at most one support
        // upgrade.
        if (index == 1)
        {
            weapon_laser_script.Laser_core_3_support_1_on_off();
        }
        else if (index == 2)
        {
            weapon_laser_script.Laser_core_3_support_2_on_off();
        }
        else if (index == 3)
        {
            weapon_laser_script.Laser_core_3_support_3_on_off();
        }
        else if (index == 4)
        {
            weapon_laser_script.Laser_core_3_support_4_on_off();
        }
        Close_weapon_connector_ui();

    }
    /// <summary>
    /// The legend for core 3 forwards to Get_laser_core_3_legend once the shared cache is filled.
    /// </summary>
    public void Get_laser_core_3_legend()
    {
        if (weapon_laser_script == null)
        {
            weapon_laser_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_laser>();
        }

        if (weapon_laser_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }
        weapon_laser_script.Get_laser_core_3_legend();

        Close_weapon_connector_ui();

    }

    /// <summary>
    /// Support groups 1 and 2 offer only three options. An index of 4 here applies nothing and only
    /// closes the UI, unlike the four-option core methods.
    /// </summary>
    public void Get_laser_support_1(int index)
    {
        if (weapon_laser_script == null)
        {
            weapon_laser_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_laser>();
        }
        if (weapon_laser_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }

        // Index 1–3 maps onto Laser_Support_1_1 to 1_3; for example, index 2 calls
        // Laser_Support_1_2_on_off.
        if (index == 1)
        {
            weapon_laser_script.Laser_Support_1_1_on_off();
        }
        else if (index == 2)
        {
            weapon_laser_script.Laser_Support_1_2_on_off();
        }
        else if (index == 3)
        {
            weapon_laser_script.Laser_Support_1_3_on_off();
        }

        Close_weapon_connector_ui();
    }
    /// <summary>
    /// Same three-option layout as Get_laser_support_1, routed to the Laser_Support_2 methods.
    /// </summary>
    public void Get_laser_support_2(int index)
    {
        if (weapon_laser_script == null)
        {
            weapon_laser_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_laser>();
        }
        if (weapon_laser_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }

        // Indices 4 and above, 0 and negatives match no branch and just close the UI.
        if (index == 1)
        {
            weapon_laser_script.Laser_Support_2_1_on_off();
        }
        else if (index == 2)
        {
            weapon_laser_script.Laser_Support_2_2_on_off();
        }
        else if (index == 3)
        {
            weapon_laser_script.Laser_Support_2_3_on_off();
        }

        Close_weapon_connector_ui();
    }

    /// <summary>
    /// Each of the four loop picks calls one fixed laser method chosen by its loop number; here
    /// loop 1 goes to Get_laser_loop_1.
    /// </summary>
    public void Get_laser_loop_1_battery()
    {
        if (weapon_laser_script == null)
        {
            weapon_laser_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_laser>();
        }

        // The same guard as elsewhere: with no laser on the held weapon, the UI is hidden and the
        // loop upgrade is not applied.
        if (weapon_laser_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }

        weapon_laser_script.Get_laser_loop_1();

        Close_weapon_connector_ui();
    }
    /// <summary>
    /// Loop 2 forwards to Get_laser_loop_2 and takes no argument, so there is no out-of-range case.
    /// </summary>
    public void Get_laser_loop_2_damage()
    {
        if (weapon_laser_script == null)
        {
            weapon_laser_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_laser>();

        }

        if (weapon_laser_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }
        weapon_laser_script.Get_laser_loop_2();

        Close_weapon_connector_ui();
    }
    /// <summary>
    /// Loop 3 forwards to Get_laser_loop_3 using the cached laser component.
    /// </summary>
    public void Get_laser_loop_3_drain()
    {
        if (weapon_laser_script == null)
        {
            weapon_laser_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_laser>();
        }

        if (weapon_laser_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }
        weapon_laser_script.Get_laser_loop_3();

        Close_weapon_connector_ui();
    }
    /// <summary>
    /// Last laser pick; loop 4 forwards to Get_laser_loop_4 and then closes the UI like the others.
    /// </summary>
    public void Get_laser_loop_4_buff()
    {
        if (weapon_laser_script == null)
        {
            weapon_laser_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_laser>();
        }

        if (weapon_laser_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }
        weapon_laser_script.Get_laser_loop_4();

        Close_weapon_connector_ui();
    }

    //Laser//

    //Hammer//

    public void Get_hammer_Core_1(int index)
    {
        // hammer_script caches the Weapon_hammer component for every hammer method below, with the
        // same lookup and early-return fallback as the laser section.
        if (hammer_script == null)
        {
            hammer_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_hammer>();
        }

        if (hammer_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }
        // Core 1 indices map onto the four Physical_turret_1 upgrades; index 1, for instance,
        // calls Physical_turret_1_1_on_off.
        if (index == 1)
        {
            hammer_script.Physical_turret_1_1_on_off();
        }
        else if (index == 2)
        {
            hammer_script.Physical_turret_1_2_on_off();
        }
        else if (index == 3)
        {
            hammer_script.Physical_turret_1_3_on_off();
        }
        else if (index == 4)
        {
            hammer_script.Physical_turret_1_4_on_off();
        }

        Close_weapon_connector_ui();

    }
    /// <summary>
    /// Core 1 support picks use the Physical_turret_1_support methods with the same 1–4 mapping.
    /// </summary>
    public void Get_hammer_Core_1_support(int index)
    {
        if (hammer_script == null)
        {
            hammer_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_hammer>();

        }

        if (hammer_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }

        // Index 3 calls Physical_turret_1_support_3_on_off; anything outside 1–4 applies nothing
        // before the close.
        if (index == 1)
        {
            hammer_script.Physical_turret_1_support_1_on_off();
        }
        else if (index == 2)
        {
            hammer_script.Physical_turret_1_support_2_on_off();
        }
        else if (index == 3)
        {
            hammer_script.Physical_turret_1_support_3_on_off();
        }
        else if (index == 4)
        {
            hammer_script.Physical_turret_1_support_4_on_off();
        }
        Close_weapon_connector_ui();

    }
    /// <summary>
    /// The core 1 legend forwards to Physical_turret_legend_on_off without an index.
    /// </summary>
    public void Get_hammer_core_1_legend()
    {
        if (hammer_script == null)
        {
            hammer_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_hammer>();
        }

        if (hammer_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }
        hammer_script.Physical_turret_legend_on_off();

        Close_weapon_connector_ui();

    }

    /// <summary>
    /// Core 2 main picks route to the Elemental_turret_2 set.
    /// </summary>
    public void Get_hammer_Core_2(int index)
    {
        if (hammer_script == null)
        {
            hammer_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_hammer>();
        }

        if (hammer_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }
        // Example: index 2 fails the first check and calls Elemental_turret_2_2_on_off, then the
        // method closes the UI.
        if (index == 1)
        {
            hammer_script.Elemental_turret_2_1_on_off();
        }
        else if (index == 2)
        {
            hammer_script.Elemental_turret_2_2_on_off();
        }
        else if (index == 3)
        {
            hammer_script.Elemental_turret_2_3_on_off();
        }
        else if (index == 4)
        {
            hammer_script.Elemental_turret_2_4_on_off();
        }
        Close_weapon_connector_ui();

    }
    /// <summary>
    /// Core 2 support picks route to the Elemental_turret_2_support methods, indices 1–4.
    /// </summary>
    public void Get_hammer_Core_2_support(int index)
    {
        if (hammer_script == null)
        {
            hammer_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_hammer>();

        }

        if (hammer_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }

        // An index that matches no branch still closes the UI, the same as in every other indexed
        // method here.
        if (index == 1)
        {
            hammer_script.Elemental_turret_2_support_1_on_off();
        }
        else if (index == 2)
        {
            hammer_script.Elemental_turret_2_support_2_on_off();
        }
        else if (index == 3)
        {
            hammer_script.Elemental_turret_2_support_3_on_off();
        }
        else if (index == 4)
        {
            hammer_script.Elemental_turret_2_support_4_on_off();
        }
        Close_weapon_connector_ui();

    }
    /// <summary>
    /// The core 2 legend forwards to Elemental_turret_legend_on_off.
    /// </summary>
    public void Get_hammer_core_2_legend()
    {
        if (hammer_script == null)
        {
            hammer_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_hammer>();
        }

        if (hammer_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }
        hammer_script.Elemental_turret_legend_on_off();

        Close_weapon_connector_ui();

    }

    /// <summary>
    /// Core 3 main picks route to the Summon_turret_3 set.
    /// </summary>
    public void Get_hammer_Core_3(int index)
    {
        if (hammer_script == null)
        {
            hammer_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_hammer>();
        }

        if (hammer_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }
        // Index 4 reaches Summon_turret_3_4_on_off only after the three earlier comparisons fail.
        if (index == 1)
        {
            hammer_script.Summon_turret_3_1_on_off();
        }
        else if (index == 2)
        {
            hammer_script.Summon_turret_3_2_on_off();
        }
        else if (index == 3)
        {
            hammer_script.Summon_turret_3_3_on_off();
        }
        else if (index == 4)
        {
            hammer_script.Summon_turret_3_4_on_off();
        }
        Close_weapon_connector_ui();

    }
    /// <summary>
    /// Core 3 support picks route to the Summon_turret_3_support methods, indices 1–4.
    /// </summary>
    public void Get_hammer_Core_3_support(int index)
    {
        if (hammer_script == null)
        {
            hammer_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_hammer>();

        }

        if (hammer_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }

        // Only one branch runs per call, so each pick applies at most one summon support upgrade.
        if (index == 1)
        {
            hammer_script.Summon_turret_3_support_1_on_off();
        }
        else if (index == 2)
        {
            hammer_script.Summon_turret_3_support_2_on_off();
        }
        else if (index == 3)
        {
            hammer_script.Summon_turret_3_support_3_on_off();
        }
        else if (index == 4)
        {
            hammer_script.Summon_turret_3_support_4_on_off();
        }
        Close_weapon_connector_ui();

    }
    /// <summary>
    /// The core 3 legend forwards to Summon_turret_legend_on_off once the hammer cache is filled.
    /// </summary>
    public void Get_hammer_core_3_legend()
    {
        if (hammer_script == null)
        {
            hammer_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_hammer>();
        }

        if (hammer_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }

        hammer_script.Summon_turret_legend_on_off();

        Close_weapon_connector_ui();
    }

    /// <summary>
    /// Hammer sub groups accept indices 1–3 only, like the laser support groups; index 4 falls
    /// through to the close call.
    /// </summary>
    public void Get_hammer_sub_1(int index)
    {
        if (hammer_script == null)
        {
            hammer_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_hammer>();
        }
        if (hammer_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }

        // Index 1–3 maps onto Turret_support_1_1 to 1_3.
        if (index == 1)
        {
            hammer_script.Turret_support_1_1_on_off();
        }
        else if (index == 2)
        {
            hammer_script.Turret_support_1_2_on_off();
        }
        else if (index == 3)
        {
            hammer_script.Turret_support_1_3_on_off();
        }

        Close_weapon_connector_ui();

    }
    /// <summary>
    /// The second sub group mirrors the first and maps onto the Turret_support_2 methods.
    /// </summary>
    public void Get_hammer_sub_2(int index)
    {
        if (hammer_script == null)
        {
            hammer_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_hammer>();
        }
        if (hammer_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }

        if (index == 1)
        {
            hammer_script.Turret_support_2_1_on_off();
        }
        else if (index == 2)
        {
            hammer_script.Turret_support_2_2_on_off();
        }
        else if (index == 3)
        {
            hammer_script.Turret_support_2_3_on_off();
        }


        // Reached for indices 1–3 after their upgrade, and directly for any other index.
        Close_weapon_connector_ui();

    }

    /// <summary>
    /// Each hammer loop pick calls Get_turret_loop_N by its loop number; the rest of the method
    /// name is not passed to the weapon.
    /// </summary>
    public void Get_hammer_loop_1_parts()
    {
        if (hammer_script == null)
        {
            hammer_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_hammer>();
        }
        if (hammer_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }

        // Loop 1 goes to Get_turret_loop_1 on the cached hammer component.
        hammer_script.Get_turret_loop_1();

        Close_weapon_connector_ui();
    }
    /// <summary>
    /// Loop 2 forwards to Get_turret_loop_2 with the same guard and close sequence.
    /// </summary>
    public void Get_hammer_loop_2_lastShot()
    {
        if (hammer_script == null)
        {
            hammer_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_hammer>();

        }

        if (hammer_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }
        hammer_script.Get_turret_loop_2();

        Close_weapon_connector_ui();
    }
    /// <summary>
    /// Loop 3 forwards to Get_turret_loop_3.
    /// </summary>
    public void Get_hammer_loop_3_hammer_damage()
    {
        if (hammer_script == null)
        {
            hammer_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_hammer>();
        }
        if (hammer_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }
        hammer_script.Get_turret_loop_3();

        Close_weapon_connector_ui();
    }
    /// <summary>
    /// Loop 4 forwards to Get_turret_loop_4, which ends the hammer section.
    /// </summary>
    public void Get_hammer_loop_4_range()
    {
        if (hammer_script == null)
        {
            hammer_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_hammer>();

        }
        if (hammer_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }
        hammer_script.Get_turret_loop_4();

        Close_weapon_connector_ui();
    }

    //Hammer//

    //Scythe//
    public void Get_sycthe_Core_1(int index)
    {
        // scythe_script caches the Weapon_scythe component for every scythe pick below. If it is
        // still null after the lookup, the connector is hidden without the close call.
        if (scythe_script == null)
        {
            scythe_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_scythe>();


        }
        if (scythe_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }

        // Index 1–4 maps onto Get_scythe_1_1 through Get_scythe_1_4; for example, index 3 calls
        // Get_scythe_1_3.
        if (index == 1)
        {
            scythe_script.Get_scythe_1_1();

        }
        else if (index == 2)
        {
            scythe_script.Get_scythe_1_2();

        }
        else if (index == 3)
        {
            scythe_script.Get_scythe_1_3();

        }
        else if (index == 4)
        {
            scythe_script.Get_scythe_1_4();

        }

        Close_weapon_connector_ui();

    }
    /// <summary>
    /// Core 1 support picks map index 1–4 onto Get_scythe_1_support_1 to 4.
    /// </summary>
    public void Get_sycthe_Core_1_support(int index)
    {
        if (scythe_script == null)
        {
            scythe_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_scythe>();


        }
        if (scythe_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }

        // An unmatched index leaves the scythe unchanged and just closes the UI.
        if (index == 1)
        {
            scythe_script.Get_scythe_1_support_1();

        }
        else if (index == 2)
        {
            scythe_script.Get_scythe_1_support_2();

        }
        else if (index == 3)
        {
            scythe_script.Get_scythe_1_support_3();

        }
        else if (index == 4)
        {
            scythe_script.Get_scythe_1_support_4();

        }
        Close_weapon_connector_ui();

    }
    /// <summary>
    /// The core 1 legend forwards to Get_scythe_1_legend with no index.
    /// </summary>
    public void Get_sycthe_Core_1_legend()
    {
        if (scythe_script == null)
        {
            scythe_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_scythe>();
        }
        if (scythe_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }

        scythe_script.Get_scythe_1_legend();

        Close_weapon_connector_ui();
    }

    /// <summary>
    /// Core 2 main picks map index 1–4 onto Get_scythe_2_1 to 2_4.
    /// </summary>
    public void Get_sycthe_Core_2(int index)
    {
        if (scythe_script == null)
        {
            scythe_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_scythe>();
        }

        if (scythe_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }

        // Index 1 calls Get_scythe_2_1; later indices are tried in order until one matches.
        if (index == 1)
        {

            scythe_script.Get_scythe_2_1();
        }
        else if (index == 2)
        {

            scythe_script.Get_scythe_2_2();
        }
        else if (index == 3)
        {

            scythe_script.Get_scythe_2_3();
        }
        else if (index == 4)
        {

            scythe_script.Get_scythe_2_4();
        }
        Close_weapon_connector_ui();
    }
    /// <summary>
    /// Core 2 support picks route to Get_scythe_2_support_1 to 4.
    /// </summary>
    public void Get_sycthe_Core_2_support(int index)
    {
        if (scythe_script == null)
        {
            scythe_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_scythe>();

        }

        if (scythe_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }

        // For example, index 4 calls Get_scythe_2_support_4, and 5 calls nothing before the close.
        if (index == 1)
        {
            scythe_script.Get_scythe_2_support_1();


        }
        else if (index == 2)
        {
            scythe_script.Get_scythe_2_support_2();

        }
        else if (index == 3)
        {
            scythe_script.Get_scythe_2_support_3();

        }
        else if (index == 4)
        {
            scythe_script.Get_scythe_2_support_4();

        }
        Close_weapon_connector_ui();

    }
    /// <summary>
    /// The core 2 legend forwards to Get_scythe_2_legend.
    /// </summary>
    public void Get_sycthe_Core_2_legend()
    {
        if (scythe_script == null)
        {
            scythe_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_scythe>();
        }

        if (scythe_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }

        scythe_script.Get_scythe_2_legend();

        Close_weapon_connector_ui();
    }

    /// <summary>
    /// Core 3 main picks map index 1–4 onto Get_scythe_3_1 to 3_4.
    /// </summary>
    public void Get_sycthe_Core_3(int index)
    {
        if (scythe_script == null)
        {
            scythe_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_scythe>();
        }

        if (scythe_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }
        // Only the first matching branch runs, so one pick grants one core 3 upgrade at most.
        if (index == 1)
        {

            scythe_script.Get_scythe_3_1();
        }
        else if (index == 2)
        {

            scythe_script.Get_scythe_3_2();
        }
        else if (index == 3)
        {

            scythe_script.Get_scythe_3_3();
        }
        else if (index == 4)
        {

            scythe_script.Get_scythe_3_4();
        }
        Close_weapon_connector_ui();
    }
    /// <summary>
    /// Core 3 support picks map index 1–4 onto Get_scythe_3_support_1 to 4.
    /// </summary>
    public void Get_sycthe_Core_3_support(int index)
    {
        if (scythe_script == null)
        {
            scythe_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_scythe>();
        }

        if (scythe_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }

        // Index 2, for instance, calls Get_scythe_3_support_2; values outside 1–4 apply nothing.
        if (index == 1)
        {
            scythe_script.Get_scythe_3_support_1();


        }
        else if (index == 2)
        {
            scythe_script.Get_scythe_3_support_2();

        }
        else if (index == 3)
        {
            scythe_script.Get_scythe_3_support_3();

        }
        else if (index == 4)
        {
            scythe_script.Get_scythe_3_support_4();

        }
        // As in every other method here, the UI closes after the dispatch whether or not the index
        // matched a branch.
        Close_weapon_connector_ui();
    }
    //Scythe//

}
