/*
 * Applies weapon upgrades by forwarding each public call to a matching method on a weapon
 * component found on the player's current weapon. Each entry point first fills a cached component
 * field (whirlwind_script, weapon_howtizer_script or weapon_new_howtizer_script) by calling
 * GetComponent for that weapon type on TopDown_custom_myCharacter.instance's current weapon, and
 * only does so while the field is null. If the lookup finds nothing, most entry points deactivate
 * weaponUpgrade_connector_ui and return. Otherwise the integer argument, where there is one, picks
 * a single method on the component, and Close_weapon_connector_ui runs afterwards. The three
 * cached fields are shared with the rest of this partial class and are independent, so each weapon
 * family is found by its own component type.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using Steamworks;
using UnityEngine;
using UnityEngine.SceneManagement;


public partial class Addon_manager : MonoBehaviour
{
    /// <summary>
    /// Forwards a reflect upgrade to the whirlwind weapon, chosen by level. The chain tests only 1
    /// and 2, so every other value falls to the level 3 method. That includes 0, negatives and
    /// anything above 3: level 5 calls WhirlWind_common_support_reflect_level_3_on_off.
    /// </summary>
    public void Get_whirlwind_reflect(int level)
    {
        // The lookup runs only while the cached field is null. After the first success, later
        // calls reuse the same component even if CurrentWeapon has changed. Unity's overloaded
        // null check treats a destroyed component as null, so a destroyed component is looked up
        // again.
        if (whirlwind_script == null)
        {
            // GetComponent returns null when the current weapon's GameObject has no
            // Weapon_whirlWind component; the next check handles that case.
            whirlwind_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_whirlWind>();
        }
        if (whirlwind_script == null)
        {
            // On a failed lookup the connector UI object is deactivated directly and
            // Close_weapon_connector_ui is skipped. No upgrade method runs, and the cache stays
            // null for the next attempt.
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }
        // Level 1 and level 2 are matched exactly; the final else makes level 3 the catch-all.
        if (level == 1)
        {
            whirlwind_script.WhirlWind_common_support_reflect_level_1_on_off();
        }
        else if (level == 2)
        {
            whirlwind_script.WhirlWind_common_support_reflect_level_2_on_off();
        }
        else
        {
            whirlwind_script.WhirlWind_common_support_reflect_level_3_on_off();
        }
        // Reached only after a successful lookup, whichever level branch was taken.
        Close_weapon_connector_ui();
    }
    /// <summary>
    /// Only level 1 has an effect here, calling Whirlwind_moveSpeed_support_2_on_off. Level 2 or
    /// any other value applies nothing but still reaches Close_weapon_connector_ui.
    /// </summary>
    public void Get_whirlwind_movement_speed_support(int level)
    {
        if (whirlwind_script == null)
        {
            whirlwind_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_whirlWind>();
        }
        if (whirlwind_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }
        // With level 3, for example, this test fails, no weapon method is called, and control goes
        // straight to closing the UI.
        if (level == 1)
        {
            whirlwind_script.Whirlwind_moveSpeed_support_2_on_off();
        }
        Close_weapon_connector_ui();
    }
    /// <summary>
    /// Resolves the cached whirlwind component the same way as the other entry points. When one is
    /// found, it calls Close_weapon_connector_ui.
    /// </summary>
    public void Get_whirlwind_support_time(int level)
    {
        if (whirlwind_script == null)
        {
            whirlwind_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_whirlWind>();
        }
        if (whirlwind_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }
        Close_weapon_connector_ui();
    }
    /// <summary>
    /// The whirlwind loop entry points take no argument and forward to the whirlwind method of the
    /// same name. The only branch is the lookup failure path.
    /// </summary>
    public void Get_whirlwind_loop_1()
    {
        if (whirlwind_script == null)
        {
            whirlwind_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_whirlWind>();
        }
        if (whirlwind_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }
        whirlwind_script.Get_whirlwind_loop_1();
        Close_weapon_connector_ui();
    }
    /// <summary>
    /// Same pattern as Get_whirlwind_loop_1, reaching Get_whirlwind_loop_4 on the cached component.
    /// </summary>
    public void Get_whirlwind_loop_4()
    {
        if (whirlwind_script == null)
        {
            whirlwind_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_whirlWind>();
        }
        if (whirlwind_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }
        whirlwind_script.Get_whirlwind_loop_4();
        Close_weapon_connector_ui();
    }
    /// <summary>
    /// Same pattern, reaching Get_whirlwind_loop_3.
    /// </summary>
    public void Get_whirlwind_loop_3()
    {
        if (whirlwind_script == null)
        {
            whirlwind_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_whirlWind>();
        }
        if (whirlwind_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }
        whirlwind_script.Get_whirlwind_loop_3();
        Close_weapon_connector_ui();
    }
    /// <summary>
    /// Same pattern, reaching Get_whirlwind_loop_2.
    /// </summary>
    public void Get_whirlwind_loop_2()
    {
        if (whirlwind_script == null)
        {
            whirlwind_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_whirlWind>();
        }
        if (whirlwind_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }
        whirlwind_script.Get_whirlwind_loop_2();
        Close_weapon_connector_ui();
    }
    #region howitzer addons
    /// <summary>
    /// The howitzer entry points share weapon_howtizer_script, resolved from Weapon_howitzer on the
    /// current weapon. Indexes 1 to 3 select the three Normal_rocket core methods and index 4
    /// selects Extra_bomb_core_1_4_on_off. Any other index, such as 0 or 5, calls none of them but
    /// still closes the connector UI.
    /// </summary>
    public void Get_howitzer_core_1_build(int index)
    {
        // This cache is separate from whirlwind_script. A stored whirlwind reference does not stop
        // a howitzer lookup, and the reverse also holds.
        if (weapon_howtizer_script == null)
        {
            weapon_howtizer_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_howitzer>();
        }
        if (weapon_howtizer_script == null)
        {
            // With no Weapon_howitzer on the current weapon, the UI object is hidden and the
            // method returns before any upgrade call.
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }
        // Indexes are compared exactly, one branch per value, so at most one weapon method runs
        // per call.
        if (index == 1)
        {
            weapon_howtizer_script.Normal_rocket_core_1_1_on_off();
        }
        else if (index == 2)
        {
            weapon_howtizer_script.Normal_rocket_core_1_2_on_off();
        }
        else if (index == 3)
        {
            weapon_howtizer_script.Normal_rocket_core_1_3_on_off();
        }
        else if (index == 4)
        {
            weapon_howtizer_script.Extra_bomb_core_1_4_on_off();
        }
        // Runs for in-range and out-of-range indexes alike, so an unmatched index still closes the
        // UI.
        Close_weapon_connector_ui();
    }

    /// <summary>
    /// Applies one of four core 1 support upgrades by index, with the same 1 to 4 mapping and the
    /// same out-of-range behaviour. Index 3 calls Normal_rocket_core_1_support_3_on_off; index 7
    /// calls nothing.
    /// </summary>
    public void Get_howitzer_core_1_sub_build(int index)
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
        if (index == 1)
        {
            weapon_howtizer_script.Normal_rocket_core_1_support_1_on_off();
        }
        else if (index == 2)
        {
            weapon_howtizer_script.Normal_rocket_core_1_support_2_on_off();
        }
        else if (index == 3)
        {
            weapon_howtizer_script.Normal_rocket_core_1_support_3_on_off();
        }
        else if (index == 4)
        {
            weapon_howtizer_script.Normal_rocket_core_1_support_4_on_off();
        }
        Close_weapon_connector_ui();
    }
    /// <summary>
    /// The parameter is called level but is matched like the other indexes. Values 1 to 4 each pick
    /// one Flame_rocket core 2 method, and any other value applies nothing before the UI closes.
    /// </summary>
    public void Get_howtizer_flame_rocket_core_2_build(int level)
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
        if (level == 1)
        {
            weapon_howtizer_script.Flame_rocket_core_2_1_on_off();
        }
        else if (level == 2)
        {
            weapon_howtizer_script.Flame_rocket_core_2_2_on_off();
        }
        else if (level == 3)
        {
            weapon_howtizer_script.Flame_rocket_core_2_3_on_off();
        }
        else if (level == 4)
        {
            weapon_howtizer_script.Flame_rocket_core_2_4_on_off();
        }
        Close_weapon_connector_ui();
    }

    /// <summary>
    /// Indexes 1 to 3 select flame rocket supports, while index 4 selects
    /// Random_shooting_system_Core_2_support_4_on_off. The fourth slot of this group therefore
    /// reaches a different family of weapon methods than the first three.
    /// </summary>
    public void Get_howitzer_core_2_sub_build(int index)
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
        if (index == 1)
        {
            weapon_howtizer_script.Flame_rocket_Core_2_support_1_on_off();
        }
        else if (index == 2)
        {
            weapon_howtizer_script.Flame_rocket_Core_2_support_2_on_off();
        }
        else if (index == 3)
        {
            weapon_howtizer_script.Flame_rocket_Core_2_support_3_on_off();
        }
        else if (index == 4)
        {
            weapon_howtizer_script.Random_shooting_system_Core_2_support_4_on_off();
        }
        Close_weapon_connector_ui();
    }

    /// <summary>
    /// Legend entry points take no argument. After a successful lookup they make one call on the
    /// howitzer component and then close the connector UI.
    /// </summary>
    public void Get_howitzer_flame_cyclone_core_2_legend()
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
        weapon_howtizer_script.Flame_cyclone_core_2_legend_on_off();

        Close_weapon_connector_ui();
    }
    /// <summary>
    /// Core 3 maps indexes 1 to 4 onto the four Shark_rocket_core_3 methods in order; for example,
    /// index 2 calls Shark_rocket_core_3_2_on_off.
    /// </summary>
    public void Get_howitzer_core_3_build(int index)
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
        if (index == 1)
        {
            weapon_howtizer_script.Shark_rocket_core_3_1_on_off();
        }
        else if (index == 2)
        {
            weapon_howtizer_script.Shark_rocket_core_3_2_on_off();
        }
        else if (index == 3)
        {
            weapon_howtizer_script.Shark_rocket_core_3_3_on_off();
        }
        else if (index == 4)
        {
            weapon_howtizer_script.Shark_rocket_core_3_4_on_off();
        }
        Close_weapon_connector_ui();
    }

    /// <summary>
    /// Core 3 supports follow the same pattern, one method per index from 1 to 4. Other indexes
    /// only close the UI.
    /// </summary>
    public void Get_howitzer_core_3_support_build(int index)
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
        if (index == 1)
        {
            weapon_howtizer_script.Shark_rocket_core_3_support_1_on_off();
        }
        else if (index == 2)
        {
            weapon_howtizer_script.Shark_rocket_core_3_support_2_on_off();
        }
        else if (index == 3)
        {
            weapon_howtizer_script.Shark_rocket_core_3_support_3_on_off();
        }
        else if (index == 4)
        {
            weapon_howtizer_script.Shark_rocket_core_3_support_4_on_off();
        }
        Close_weapon_connector_ui();
    }

    /// <summary>
    /// Single call to Shark_rocket_legend_on_off after the shared howitzer lookup.
    /// </summary>
    public void Get_howitzer_core_3_legend_shark()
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
        weapon_howtizer_script.Shark_rocket_legend_on_off();

        Close_weapon_connector_ui();
    }

    /// <summary>
    /// The weapon method reached here is Target_slow_debuff_core_1_legend_on_off, so trace that
    /// name when following this upgrade's effect on the howitzer.
    /// </summary>
    public void Get_howitzer_core_1_legend_rocket_scope()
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
        weapon_howtizer_script.Target_slow_debuff_core_1_legend_on_off();

        Close_weapon_connector_ui();
    }

    /// <summary>
    /// Only indexes 1 to 3 are handled here. Index 4 or higher, like 0, applies nothing but still
    /// closes the connector UI.
    /// </summary>
    public void Get_howitzer_sub_1_1(int index)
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
        if (index == 1)
        {
            weapon_howtizer_script.rocket_support_1_1_on_off();
        }
        else if (index == 2)
        {
            weapon_howtizer_script.rocket_support_1_2_on_off();
        }
        else if (index == 3)
        {
            weapon_howtizer_script.rocket_support_1_3_on_off();
        }
        
        Close_weapon_connector_ui();
    }
    /// <summary>
    /// Rocket speed support has three levels, indexes 1 to 3, each calling its own level method
    /// rather than passing the level as a value. Calling again with the same index invokes the same
    /// method again.
    /// </summary>
    public void Get_howitzer_sub_1_2(int index)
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
        if (index == 1)
        {
            weapon_howtizer_script.Rocket_speed_support_2_level_1_on_off();
        }
        else if (index == 2)
        {

            weapon_howtizer_script.Rocket_speed_support_2_level_2_on_off();
        }
        else if (index == 3)
        {

            weapon_howtizer_script.Rocket_speed_support_2_level_3_on_off();
        }
        Close_weapon_connector_ui();
    }
    /// <summary>
    /// The howitzer loop entry points forward without arguments to the howitzer's Get_howitzer_loop
    /// methods.
    /// </summary>
    public void Get_howitzer_loop_1_reload_speed()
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
        weapon_howtizer_script.Get_howitzer_loop_1();
        Close_weapon_connector_ui();
    }
    /// <summary>
    /// Reaches Get_howitzer_loop_2 on the cached Weapon_howitzer.
    /// </summary>
    public void Get_howitzer_loop_2_burning_gas()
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
        weapon_howtizer_script.Get_howitzer_loop_2();
        Close_weapon_connector_ui();
    }
    /// <summary>
    /// The weapon method reached here is Get_howitzer_loop_3, while
    /// Get_howitzer_loop_4_speed_rocket below reaches Get_howitzer_loop_4. Choose between these
    /// entry points by the weapon method they call.
    /// </summary>
    public void Get_howitzer_loop_4_light_weight()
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
        weapon_howtizer_script.Get_howitzer_loop_3();
        Close_weapon_connector_ui();
    }
    /// <summary>
    /// Reaches Get_howitzer_loop_4 after the shared lookup.
    /// </summary>
    public void Get_howitzer_loop_4_speed_rocket()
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
        weapon_howtizer_script.Get_howitzer_loop_4();
        Close_weapon_connector_ui();
    }
    #endregion
    #region new howitzer addons
    /// <summary>
    /// The new howitzer section mirrors the howitzer one but resolves Weapon_howitzer_new into its
    /// own cache, weapon_new_howtizer_script. A weapon that carries only Weapon_howitzer fails this
    /// lookup and hides the UI. Here index 4 calls Normal_rocket_core_1_4_on_off rather than an
    /// extra bomb method.
    /// </summary>
    public void Get_new_howitzer_core_1_build(int index)
    {
        // The same cache-once rule applies: once set, the field is reused until Unity reports the
        // component destroyed.
        if (weapon_new_howtizer_script == null)
        {
            weapon_new_howtizer_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_howitzer_new>();
        }
        if (weapon_new_howtizer_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }
        if (index == 1)
        {
            weapon_new_howtizer_script.Normal_rocket_core_1_1_on_off();
        }
        else if (index == 2)
        {
            weapon_new_howtizer_script.Normal_rocket_core_1_2_on_off();
        }
        else if (index == 3)
        {
            weapon_new_howtizer_script.Normal_rocket_core_1_3_on_off();
        }
        else if (index == 4)
        {
            weapon_new_howtizer_script.Normal_rocket_core_1_4_on_off();
        }
        Close_weapon_connector_ui();
    }

    /// <summary>
    /// Core 1 supports for the new howitzer, indexes 1 to 4 mapped in order to the four support
    /// methods.
    /// </summary>
    public void Get_new_howitzer_core_1_sub_build(int index)
    {
        if (weapon_new_howtizer_script == null)
        {
            weapon_new_howtizer_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_howitzer_new>();
        }
        if (weapon_new_howtizer_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }
        if (index == 1)
        {
            weapon_new_howtizer_script.Normal_rocket_core_1_support_1_on_off();
        }
        else if (index == 2)
        {
            weapon_new_howtizer_script.Normal_rocket_core_1_support_2_on_off();
        }
        else if (index == 3)
        {
            weapon_new_howtizer_script.Normal_rocket_core_1_support_3_on_off();
        }
        else if (index == 4)
        {
            weapon_new_howtizer_script.Normal_rocket_core_1_support_4_on_off();
        }
        Close_weapon_connector_ui();
    }
    /// <summary>
    /// Unlike the howitzer section, the new howitzer has a core 1 legend that calls
    /// Normal_rocket_core_1_legend_on_off.
    /// </summary>
    public void Get_new_howitzer_core_1_legend_big_shot()
    {
        if (weapon_new_howtizer_script == null)
        {
            weapon_new_howtizer_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_howitzer_new>();
        }
        if (weapon_new_howtizer_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }
        weapon_new_howtizer_script.Normal_rocket_core_1_legend_on_off();
        Close_weapon_connector_ui();
    }
    /// <summary>
    /// Values 1 to 4 pick the matching Flame_rocket core 2 method on Weapon_howitzer_new; for
    /// example, level 4 calls Flame_rocket_core_2_4_on_off, and level 0 calls nothing.
    /// </summary>
    public void Get_new_howtizer_flame_rocket_core_2_build(int level)
    {
        if (weapon_new_howtizer_script == null)
        {
            weapon_new_howtizer_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_howitzer_new>();
        }
        if (weapon_new_howtizer_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }
        if (level == 1)
        {
            weapon_new_howtizer_script.Flame_rocket_core_2_1_on_off();
        }
        else if (level == 2)
        {
            weapon_new_howtizer_script.Flame_rocket_core_2_2_on_off();
        }
        else if (level == 3)
        {
            weapon_new_howtizer_script.Flame_rocket_core_2_3_on_off();
        }
        else if (level == 4)
        {
            weapon_new_howtizer_script.Flame_rocket_core_2_4_on_off();
        }
        Close_weapon_connector_ui();
    }

    /// <summary>
    /// As in the howitzer section, index 4 calls Random_shooting_system_Core_2_support_4_on_off
    /// instead of a fourth flame support.
    /// </summary>
    public void Get_new_howitzer_core_2_sub_build(int index)
    {
        if (weapon_new_howtizer_script == null)
        {
            weapon_new_howtizer_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_howitzer_new>();
        }
        if (weapon_new_howtizer_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }
        if (index == 1)
        {
            weapon_new_howtizer_script.Flame_rocket_Core_2_support_1_on_off();
        }
        else if (index == 2)
        {
            weapon_new_howtizer_script.Flame_rocket_Core_2_support_2_on_off();
        }
        else if (index == 3)
        {
            weapon_new_howtizer_script.Flame_rocket_Core_2_support_3_on_off();
        }
        else if (index == 4)
        {
            weapon_new_howtizer_script.Random_shooting_system_Core_2_support_4_on_off();
        }
        Close_weapon_connector_ui();
    }

    /// <summary>
    /// Single call to the flame cyclone legend on the new howitzer component.
    /// </summary>
    public void Get_new_howitzer_flame_cyclone_core_2_legend()
    {
        if (weapon_new_howtizer_script == null)
        {
            weapon_new_howtizer_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_howitzer_new>();
        }
        if (weapon_new_howtizer_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }
        weapon_new_howtizer_script.Flame_cyclone_core_2_legend_on_off();

        Close_weapon_connector_ui();
    }
    /// <summary>
    /// Shark rocket core 3, indexes 1 to 4 in order, on Weapon_howitzer_new.
    /// </summary>
    public void Get_new_howitzer_core_3_build(int index)
    {
        if (weapon_new_howtizer_script == null)
        {
            weapon_new_howtizer_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_howitzer_new>();
        }
        if (weapon_new_howtizer_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }
        if (index == 1)
        {
            weapon_new_howtizer_script.Shark_rocket_core_3_1_on_off();
        }
        else if (index == 2)
        {
            weapon_new_howtizer_script.Shark_rocket_core_3_2_on_off();
        }
        else if (index == 3)
        {
            weapon_new_howtizer_script.Shark_rocket_core_3_3_on_off();
        }
        else if (index == 4)
        {
            weapon_new_howtizer_script.Shark_rocket_core_3_4_on_off();
        }
        Close_weapon_connector_ui();
    }

    /// <summary>
    /// Shark rocket core 3 supports, indexes 1 to 4 in order.
    /// </summary>
    public void Get_new_howitzer_core_3_support_build(int index)
    {
        if (weapon_new_howtizer_script == null)
        {
            weapon_new_howtizer_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_howitzer_new>();
        }
        if (weapon_new_howtizer_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }
        if (index == 1)
        {
            weapon_new_howtizer_script.Shark_rocket_core_3_support_1_on_off();
        }
        else if (index == 2)
        {
            weapon_new_howtizer_script.Shark_rocket_core_3_support_2_on_off();
        }
        else if (index == 3)
        {
            weapon_new_howtizer_script.Shark_rocket_core_3_support_3_on_off();
        }
        else if (index == 4)
        {
            weapon_new_howtizer_script.Shark_rocket_core_3_support_4_on_off();
        }
        Close_weapon_connector_ui();
    }

    /// <summary>
    /// Single call to Shark_rocket_legend_on_off on the new howitzer component.
    /// </summary>
    public void Get_new_howitzer_core_3_legend_shark()
    {
        if (weapon_new_howtizer_script == null)
        {
            weapon_new_howtizer_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_howitzer_new>();
        }
        if (weapon_new_howtizer_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }
        weapon_new_howtizer_script.Shark_rocket_legend_on_off();
        Close_weapon_connector_ui();
    }

    /// <summary>
    /// Indexes 1 to 3 only; any other index just closes the UI.
    /// </summary>
    public void Get_new_howitzer_sub_1_1(int index)
    {
        if (weapon_new_howtizer_script == null)
        {
            weapon_new_howtizer_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_howitzer_new>();
        }
        if (weapon_new_howtizer_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }
        if (index == 1)
        {
            weapon_new_howtizer_script.rocket_support_1_1_on_off();
        }
        else if (index == 2)
        {
            weapon_new_howtizer_script.rocket_support_1_2_on_off();
        }
        else if (index == 3)
        {
            weapon_new_howtizer_script.rocket_support_1_3_on_off();
        }

        Close_weapon_connector_ui();
    }
    /// <summary>
    /// Three rocket speed support levels selected by index 1 to 3, each with its own method.
    /// </summary>
    public void Get_new_howitzer_sub_1_2(int index)
    {
        if (weapon_new_howtizer_script == null)
        {
            weapon_new_howtizer_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_howitzer_new>();
        }
        if (weapon_new_howtizer_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }
        if (index == 1)
        {
            weapon_new_howtizer_script.Rocket_speed_support_2_level_1_on_off();
        }
        else if (index == 2)
        {

            weapon_new_howtizer_script.Rocket_speed_support_2_level_2_on_off();
        }
        else if (index == 3)
        {

            weapon_new_howtizer_script.Rocket_speed_support_2_level_3_on_off();
        }
        Close_weapon_connector_ui();
    }
    /// <summary>
    /// The loop entry points here map 1 reload speed to Get_howitzer_loop_1, 2 light to loop_2, 3
    /// burning gas to loop_3 and 4 speed rocket to loop_4. This order differs from the howitzer
    /// section above.
    /// </summary>
    public void Get_new_howitzer_loop_1_reload_speed()
    {
        if (weapon_new_howtizer_script == null)
        {
            weapon_new_howtizer_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_howitzer_new>();
        }
        if (weapon_new_howtizer_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }
        weapon_new_howtizer_script.Get_howitzer_loop_1();
        Close_weapon_connector_ui();
    }
    /// <summary>
    /// Reaches Get_howitzer_loop_2 on Weapon_howitzer_new.
    /// </summary>
    public void Get_new_howitzer_loop_2_light()
    {
        if (weapon_new_howtizer_script == null)
        {
            weapon_new_howtizer_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_howitzer_new>();
        }
        if (weapon_new_howtizer_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }
        weapon_new_howtizer_script.Get_howitzer_loop_2();
        Close_weapon_connector_ui();
    }
    /// <summary>
    /// Reaches Get_howitzer_loop_3 on Weapon_howitzer_new.
    /// </summary>
    public void Get_new_howitzer_loop_3_burning_gas()
    {
        if (weapon_new_howtizer_script == null)
        {
            weapon_new_howtizer_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_howitzer_new>();
        }
        if (weapon_new_howtizer_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }
        weapon_new_howtizer_script.Get_howitzer_loop_3();
        Close_weapon_connector_ui();
    }
    /// <summary>
    /// Reaches Get_howitzer_loop_4 on Weapon_howitzer_new.
    /// </summary>
    public void Get_new_howitzer_loop_4_speed_rocket()
    {
        if (weapon_new_howtizer_script == null)
        {
            weapon_new_howtizer_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_howitzer_new>();
        }
        if (weapon_new_howtizer_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }
        weapon_new_howtizer_script.Get_howitzer_loop_4();
        Close_weapon_connector_ui();
    }
    #endregion


    #region dev addons
    /// <summary>
    /// Uses the howitzer cache, weapon_howtizer_script, not the new howitzer one. Only level 1
    /// reaches Three_shot_power_up_bomb_level_1_on_off; other levels close the connector UI without
    /// an upgrade.
    /// </summary>
    public void Get_howitzer_Three_shot_power_up_rocket(int level)
    {
        if (weapon_howtizer_script == null)
        {
            weapon_howtizer_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon.GetComponent<Weapon_howitzer>();
        }
        if (weapon_howtizer_script == null)
        {
            return;
        }
        if(level == 1)
        {
            weapon_howtizer_script.Three_shot_power_up_bomb_level_1_on_off();
        }
        Close_weapon_connector_ui();
    }
    #endregion
}
