/*
 * Handles reward-time addon bookkeeping for Addon_manager: equipping howitzer weapons, shifting
 * the gold and platinum rarity weights, closing the addon choice panel and granting bolt,
 * critical, ice and duo addons. Nearly every grant method looks up its addon component under
 * addon_collector, enables it and passes it to Insert_and_activate_addon on the first grant, and
 * on later grants calls Level_up_and_set_value on the field cached by that first grant. Each grant
 * method ends in Close_addon_connector_ui. That method clears the per-choice duo and legend flags,
 * recalculates addon weights, hides the panel and raises the Get_reward event. Because levels
 * above 1 reuse the cached field, a level 1 grant has to come before any level-up of the same
 * addon.
 */
using System.Collections.Generic;
using MoreMountains.Feedbacks;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using UnityEngine;
using Kryz.CharacterStats;
using System;
using MoreMountains.InventoryEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using Dorsatra.Roguelike.TopDown_Custom;

public partial class Addon_manager : MonoBehaviour
{
    /// <summary>
    /// Equips the howitzer in weapon_new_howitzer under the "Howitzer" ID and tags the character as
    /// a RocketLauncher user. It updates the howitzer button's interactable state and marks the
    /// weapon as on. It then resets the damage meter, so totals gathered with the previous weapon
    /// do not carry over.
    /// </summary>
    public void Equip_new_howiter_weapon()
    {
        TopDown_custom_myCharacter.instance.character_handle_weapon_script.ChangeWeapon(weapon_new_howitzer, "Howitzer");
        TopDown_custom_myCharacter.instance.player_weapon_type = Dorsatra.Roguelike.TopDown_Custom.Player_weapon_type.RocketLauncher;
        // Button
        Button_interactable_controller(howitzer_button);
        TopDown_custom_myCharacter.instance.weapon_on = true;
        Damage_meter_manager.instance.ResetAll();
    }

    /// <summary>
    /// Same sequence as Equip_new_howiter_weapon but passes weapon_lobby_howitzer. The two methods
    /// differ only in which weapon asset is handed to ChangeWeapon.
    /// </summary>
    public void Equip_lobby_howitzer_weapon()
    {
        TopDown_custom_myCharacter.instance.character_handle_weapon_script.ChangeWeapon(weapon_lobby_howitzer, "Howitzer");
        TopDown_custom_myCharacter.instance.player_weapon_type = Dorsatra.Roguelike.TopDown_Custom.Player_weapon_type.RocketLauncher;
        // Button
        Button_interactable_controller(howitzer_button);
        TopDown_custom_myCharacter.instance.weapon_on = true;
        Damage_meter_manager.instance.ResetAll();
    }


    //Chance modifiy function
    public void Change_addon_chance_modifiy(float multiple)
    {
        // Turns a percentage into a fraction, e.g. 20 becomes 20 * 1 / 100f = 0.2. In
        // Kryz.CharacterStats, PercentAdd modifiers are summed and scale the stat by (1 + sum). A
        // chance with base 5 therefore reads 6 after one call with 20, and 7 after a second call,
        // since the sum becomes 0.4.
        multiple = multiple * 1 / 100f;
        // Gold and platinum each get their own modifier object, both tagged with this manager as
        // source, so Remove_addon_chance_modifiy can later strip them by source. Every call adds
        // another pair, so repeated calls stack rather than replace.
        StatModifier modifier_gold = new StatModifier(multiple, StatModType.PercentAdd, this);
        StatModifier modifier_plat = new StatModifier(multiple, StatModType.PercentAdd, this);

        gold_addon_chance.AddModifier(modifier_gold);
        platinum_addon_chance.AddModifier(modifier_plat);

        // Pushes the recomputed stat values into the random picker under the "Gold" and "Platinum"
        // keys. The picker's odds change only through these ModifyWeight calls, so this has to
        // follow AddModifier.
        Addon_random_picker.ModifyWeight("Gold", gold_addon_chance.Value);
        Addon_random_picker.ModifyWeight("Platinum", platinum_addon_chance.Value);
        // Prints every entry's normalized probability, which shows the effect of the new weights
        // on the whole pool.
        foreach (KeyValuePair<string, double> entry in Addon_random_picker.GetNormalizedItemDictReadonly())
        {
            print(entry.Key + ":" + entry.Value.ToString());
        }
    }

    /// <summary>
    /// Removes every modifier whose source is this manager from both chance stats at once. This
    /// undoes all stacked Change_addon_chance_modifiy calls together, not just the last one. The
    /// picker is then re-synced with the restored values.
    /// </summary>
    public void Remove_addon_chance_modifiy()
    {
        gold_addon_chance.RemoveAllModifiersFromSource(this);
        platinum_addon_chance.RemoveAllModifiersFromSource(this);
        Addon_random_picker.ModifyWeight("Gold", gold_addon_chance.Value);
        Addon_random_picker.ModifyWeight("Platinum", platinum_addon_chance.Value);
        foreach (KeyValuePair<string, double> entry in Addon_random_picker.GetNormalizedItemDictReadonly())
        {
            print(entry.Key + ":" + entry.Value.ToString());
        }
    }



    public void Close_addon_connector_ui()
    {
        // Runs before any of the flags and duo sets below are reset.
        Check_legend_addon_count();
        // Clears DOTween's cached tweens each time the reward panel closes.
        DOTween.ClearCachedTweens();
        // Infinity_mode combat_state setting
        if (Infinity_mode_game_manager.instance != null)
        {
            // Only the Select_reward state is moved back to Ordinary; any other combat state is
            // left untouched. The null check above lets scenes without an infinity mode manager
            // skip this block.
            if (Infinity_mode_game_manager.instance.state == Combat_state.Select_reward)
            {
                Infinity_mode_game_manager.instance.state = Combat_state.Ordinary;
            }
        }

        //Addon_TestUi
        if (Addon_testManager.instance.addonTestPanel.activeInHierarchy)
        {
            // While the addon test panel is open, the button that is currently selected in the
            // EventSystem is disabled, so the same test grant cannot be clicked again.
            // CheckersActive is then called on the test manager.
            Button button = EventSystem.current.currentSelectedGameObject.GetComponent<Button>();
            if (button)
            {
                button.interactable = false;
            }
            Addon_testManager.instance.CheckersActive();
        }


        // Clears the round-level duo and legend switches so the next reward choice starts without
        // them.
        duoOn = false;
        legendOn = false;


        // Walks the enum by casting 0, 1, 2 and so on to Addon_type and sets both per-type flags
        // to false. This reaches every member only if the enum values run from 0 to Length - 1
        // without gaps.
        for (int i = 0; i < Enum.GetValues(typeof(Addon_type)).Length; i++)
        {
            addons_legendOn[(Addon_type)i] = false;
            addons_duoOn[(Addon_type)i] = false;
        }

        // Drops the duo pairings gathered for this choice so they are not reused by the next one.
        duo_sets.Clear();

        // Weights are recalculated after the flags are cleared, then the panel is hidden.
        // Get_reward is raised last, so listeners see the reset state and the closed panel.
        Calculate_addonWeight();
        addon_connector_ui.gameObject.SetActive(false);
        Roguelike_character_event.Trigger(Roguelike_character_event_type.Get_reward);
    }

    /// <summary>
    /// Performs the same flag and duo_sets reset as the end of Close_addon_connector_ui. It does
    /// not recalculate weights, hide the panel or raise Get_reward.
    /// </summary>
    public void Reset_legend_duo_condition()
    {
        duoOn = false;
        legendOn = false;


        for (int i = 0; i < Enum.GetValues(typeof(Addon_type)).Length; i++)
        {
            addons_legendOn[(Addon_type)i] = false;
            addons_duoOn[(Addon_type)i] = false;
        }

        duo_sets.Clear();
    }



    // My_Hero
    /// <summary>
    /// Bolt ___ Addon
    /// </summary> 
    //-----------------------------------------------------------------
    // Duo
    public void Get_duo_BloodThunder()
    {
        // Every duo grant follows the same order: set the owned flag, fetch the duo component
        // under addon_collector, insert and activate it, then call Setting_duo_addon. That call
        // receives the available id lists of the two lines being joined and the duo's id, here
        // critical and bolt with "ADU_016". Close_addon_connector_ui comes last.
        duo_addon_BloodThunder = true;
        addon_Duo_Elemental_BloodThunder = addon_collector.GetComponentInChildren<Addon_Duo_Elemental_BloodThunder>();
        Insert_and_activate_addon(addon_Duo_Elemental_BloodThunder);
        Setting_duo_addon(addon_critical_available_id_list, addon_bolt_available_id_list, "ADU_016");
        Close_addon_connector_ui();
    }

    public void Get_Duo_LivingBomb()
    {
        duo_LivingBomb = true;
        // The field receives the Addon_Duo_Elemental_BombBall component. Setting_duo_addon joins
        // the remoteBomb and bolt lists under "ADU_026".
        addon_duo_elemental_LivingBomb = addon_collector.GetComponentInChildren<Addon_Duo_Elemental_BombBall>();
        Insert_and_activate_addon(addon_duo_elemental_LivingBomb);
        Setting_duo_addon(addon_remoteBomb_available_id_list, addon_bolt_available_id_list, "ADU_026");
        Close_addon_connector_ui();
    }

    public void Get_duo_AxeBomb()
    {
        duo_AxeBomb = true;
        // Joins the critical and remoteBomb lists under "ADU_036".
        addon_duo_elemental_axeBomb = addon_collector.GetComponentInChildren<Addon_Duo_Elemental_AxeBomb>();
        Insert_and_activate_addon(addon_duo_elemental_axeBomb);
        Setting_duo_addon(addon_critical_available_id_list, addon_remoteBomb_available_id_list, "ADU_036");
        Close_addon_connector_ui();
    }

    public void Get_Duo_Elemental_ElectricDart()
    {
        duo_ElectricDart = true;
        // Joins the poison and bolt lists under "ADU_046". Get_Duo_BzzzBubbleBubble passes the
        // same two lists with a different id.
        addon_Duo_Elemental_ElectricPosionDart = addon_collector.GetComponentInChildren<Addon_Duo_Elemental_ElectricPosionDart>();
        Insert_and_activate_addon(addon_Duo_Elemental_ElectricPosionDart);
        Setting_duo_addon(addon_poison_available_id_list, addon_bolt_available_id_list, "ADU_046");
        Close_addon_connector_ui();
    }

    public void Get_Duo_Elemental_FatalWound()
    {
        duo_FatalWound = true;
        // Joins the critical and poison lists under "ADU_056".
        addon_duo_fatalWound = addon_collector.GetComponentInChildren<Addon_Duo_Elemental_FatalWound>();
        Insert_and_activate_addon(addon_duo_fatalWound);
        Setting_duo_addon(addon_critical_available_id_list, addon_poison_available_id_list, "ADU_056");
        Close_addon_connector_ui();
    }

    public void Get_Duo_poisonOfRuin()
    {
        duo_poisonOfRuin = true;
        // Joins the remoteBomb and poison lists under "ADU_066". The this. qualifier refers to the
        // field of the same name as the component type.
        this.Addon_Duo_Elemental_PoisonOfRuin = addon_collector.GetComponentInChildren<Addon_Duo_Elemental_PoisonOfRuin>();
        Insert_and_activate_addon(this.Addon_Duo_Elemental_PoisonOfRuin);
        Setting_duo_addon(addon_remoteBomb_available_id_list, addon_poison_available_id_list, "ADU_066");
        Close_addon_connector_ui();
    }

    public void Get_Duo_Frozen()
    {
        duo_Frozen = true;
        // Joins the remoteBomb and ice lists under "ADU_076".
        addon_Duo_Physical_Frozen = addon_collector.GetComponentInChildren<Addon_Duo_physical_Frozen>();
        Insert_and_activate_addon(addon_Duo_Physical_Frozen);
        Setting_duo_addon(addon_remoteBomb_available_id_list, addon_ice_available_id_list, "ADU_076");
        Close_addon_connector_ui();
    }

    public void Get_Duo_FireFlighter()
    {
        duo_FireFlighter = true;
        // Fetches the Addon_Duo_Physical_FrostDrone component and joins the ice and drone lists
        // under "ADU_086". Get_Duo_FrozenHeart pairs the same two lists under another id.
        addon_Duo_Physical_FrostDrone = addon_collector.GetComponentInChildren<Addon_Duo_Physical_FrostDrone>();
        Insert_and_activate_addon(addon_Duo_Physical_FrostDrone);
        Setting_duo_addon(addon_ice_available_id_list, addon_drone_available_id_list, "ADU_086");
        Close_addon_connector_ui();
    }

    public void Get_Duo_Barrage()
    {
        duo_Barrage = true;
        // Joins the remoteBomb and drone lists under "ADU_096".
        addon_Duo_Physical_BarrageOfHero = addon_collector.GetComponentInChildren<Addon_Duo_physical_BarrageOfHero>();
        Insert_and_activate_addon(addon_Duo_Physical_BarrageOfHero);
        Setting_duo_addon(addon_remoteBomb_available_id_list, addon_drone_available_id_list, "ADU_096");
        Close_addon_connector_ui();
    }

    public void Get_Duo_Shatter()
    {
        duo_Shatter = true;
        // Joins the critical and ice lists under "ADU_106".
        addon_Duo_Physical_Shatter = addon_collector.GetComponentInChildren<Addon_Duo_physical_Shatter>();
        Insert_and_activate_addon(addon_Duo_Physical_Shatter);
        Setting_duo_addon(addon_critical_available_id_list, addon_ice_available_id_list, "ADU_106");
        Close_addon_connector_ui();
    }

    public void Get_Duo_physical_Whipping()
    {
        duo_Whipping = true;
        // Passes the drone list first and the critical list second, with "ADU_116".
        this.Addon_Duo_Physical_Whipping = addon_collector.GetComponentInChildren<Addon_Duo_Physical_Whipping>();
        Insert_and_activate_addon(this.Addon_Duo_Physical_Whipping);
        Setting_duo_addon(addon_drone_available_id_list, addon_critical_available_id_list, "ADU_116");
        Close_addon_connector_ui();
    }

    public void Get_Duo_Elemental_AntiGodBomb()
    {
        duo_AntiGodBomb = true;
        // Passes the remoteBomb list first and the critical list second, with "ADU_126".
        addon_Duo_Physical_AntiGodBomb = addon_collector.GetComponentInChildren<Addon_Duo_Physical_AntiGodBomb>();
        Insert_and_activate_addon(addon_Duo_Physical_AntiGodBomb);
        Setting_duo_addon(addon_remoteBomb_available_id_list, addon_critical_available_id_list, "ADU_126");
        Close_addon_connector_ui();
    }

    public void Get_Duo_BzzzBubbleBubble()
    {
        duo_BzzzBubbleBubble = true;
        // Joins the poison and bolt lists under "ADU_136", the same list pair used by
        // Get_Duo_Elemental_ElectricDart.
        this.Addon_Duo_Call_BzzzBubbleBubble = addon_collector.GetComponentInChildren<Addon_Duo_Call_BzzzBubbleBubble>();
        Insert_and_activate_addon(this.Addon_Duo_Call_BzzzBubbleBubble);
        Setting_duo_addon(addon_poison_available_id_list, addon_bolt_available_id_list, "ADU_136");
        Close_addon_connector_ui();
    }

    public void Get_Duo_ThunderBlizzard()
    {
        duo_ThunderBlizzard = true;
        // Joins the ice and bolt lists under "ADU_146".
        this.Addon_Duo_Call_ThunderBlizzard = addon_collector.GetComponentInChildren<Addon_Duo_Call_ThunderBlizzard>();
        Insert_and_activate_addon(this.Addon_Duo_Call_ThunderBlizzard);
        Setting_duo_addon(addon_ice_available_id_list, addon_bolt_available_id_list, "ADU_146");
        Close_addon_connector_ui();
    }

    public void Get_Duo_FrozenMushroom()
    {
        duo_FrozenMushroom = true;
        // Joins the ice and poison lists under "ADU_156".
        this.Addon_Duo_Call_FrozenMushroom = addon_collector.GetComponentInChildren<Addon_Duo_Call_FrozenMushroom>();
        Insert_and_activate_addon(this.Addon_Duo_Call_FrozenMushroom);
        Setting_duo_addon(addon_ice_available_id_list, addon_poison_available_id_list, "ADU_156");
        Close_addon_connector_ui();
    }

    public void Get_Duo_Maverick()
    {
        duo_Maverick = true;
        // Joins the drone and bolt lists under "ADU_166".
        this.Addon_Duo_Call_Maverick = addon_collector.GetComponentInChildren<Addon_Duo_Call_Maverick>();
        Insert_and_activate_addon(this.Addon_Duo_Call_Maverick);
        Setting_duo_addon(addon_drone_available_id_list, addon_bolt_available_id_list, "ADU_166");
        Close_addon_connector_ui();
    }

    public void Get_Duo_FrozenHeart()
    {
        duo_FrozenHeart = true;
        // Joins the ice and drone lists under "ADU_176".
        addon_Duo_Call_FrozenHeart = addon_collector.GetComponentInChildren<Addon_Duo_Call_FrozenHeart>();
        Insert_and_activate_addon(addon_Duo_Call_FrozenHeart);
        Setting_duo_addon(addon_ice_available_id_list, addon_drone_available_id_list, "ADU_176");
        Close_addon_connector_ui();
    }

    public void Get_Duo_PoisonScarab()
    {
        duo_PoisonScarab = true;
        // Fetches Addon_Duo_Call_PoisonInterCepter and joins the drone and poison lists under
        // "ADU_186".
        addon_Duo_Call_PoisonInterCepter = addon_collector.GetComponentInChildren<Addon_Duo_Call_PoisonInterCepter>();
        Insert_and_activate_addon(addon_Duo_Call_PoisonInterCepter);
        Setting_duo_addon(addon_drone_available_id_list, addon_poison_available_id_list, "ADU_186");
        Close_addon_connector_ui();
    }


    // Core_1
    public void Get_bolt_core_1_chain_lightning(int level)
    {
        // Level 1 fetches the component, enables it and registers it through
        // Insert_and_activate_addon. Levels 2 to 4 only call Level_up_and_set_value on the field
        // cached by that earlier call, so they need a prior level 1 (or level 0) grant. Any other
        // level falls through to closing the panel.
        if (level == 1)
        {
            addon_bolt_core_1_chain_lightning = addon_collector.GetComponentInChildren<Addon_bolt_core_1_chain_lightning>();
            addon_bolt_core_1_chain_lightning.enabled = true;
            Insert_and_activate_addon(addon_bolt_core_1_chain_lightning);
        }
        else if (level == 2)
        {
            addon_bolt_core_1_chain_lightning.Level_up_and_set_value(2);
        }
        else if (level == 3)
        {
            addon_bolt_core_1_chain_lightning.Level_up_and_set_value(3);
        }
        else if (level == 4)
        {
            addon_bolt_core_1_chain_lightning.Level_up_and_set_value(4);
        }
        else if (level == 0)
        {
            // Level 0 re-fetches the component and calls Activate_level_4_button without enabling
            // or inserting it.
            addon_bolt_core_1_chain_lightning = addon_collector.GetComponentInChildren<Addon_bolt_core_1_chain_lightning>();
            addon_bolt_core_1_chain_lightning.Activate_level_4_button();
        }
        Close_addon_connector_ui();
    }

    public void Get_bolt_core_1_support_thunder(int level)
    {
        // Same level scheme as chain lightning: 1 fetches, enables and inserts; 2 to 4 level up
        // the cached field; 0 re-fetches and calls Activate_level_4_button.
        if (level == 1)
        {
            addon_bolt_core_1_support_thunder = addon_collector.GetComponentInChildren<Addon_bolt_core_1_support_thunder>();
            addon_bolt_core_1_support_thunder.enabled = true;
            Insert_and_activate_addon(addon_bolt_core_1_support_thunder);
        }
        else if (level == 2)
        {
            addon_bolt_core_1_support_thunder.Level_up_and_set_value(2);
        }
        else if (level == 3)
        {
            addon_bolt_core_1_support_thunder.Level_up_and_set_value(3);
        }
        else if (level == 4)
        {
            addon_bolt_core_1_support_thunder.Level_up_and_set_value(4);
        }
        else if (level == 0)
        {
            addon_bolt_core_1_support_thunder = addon_collector.GetComponentInChildren<Addon_bolt_core_1_support_thunder>();
            addon_bolt_core_1_support_thunder.Activate_level_4_button();
        }
        Close_addon_connector_ui();
    }

    /// <summary>
    /// A legend addon has no level parameter. Each call fetches, enables and inserts it once, then
    /// closes the panel.
    /// </summary>
    public void Get_bolt_core_1_legend_thunder_stone()
    {
        addon_bolt_core_1_legend_evolution = addon_collector.GetComponentInChildren<Addon_bolt_core_1_legend_evolution>();
        addon_bolt_core_1_legend_evolution.enabled = true;
        Insert_and_activate_addon(addon_bolt_core_1_legend_evolution);
        Close_addon_connector_ui();
    }

    // Core_2
    public void Get_bolt_core_2_electric_ball(int level)
    {
        // Levels 1 to 4 and 0 follow the same scheme as the core 1 grants, applied to the electric
        // ball component.
        if (level == 1)
        {
            addon_bolt_core_2_electric_ball = addon_collector.GetComponentInChildren<Addon_bolt_core_2_electric_ball>();
            addon_bolt_core_2_electric_ball.enabled = true;
            Insert_and_activate_addon(addon_bolt_core_2_electric_ball);
        }
        else if (level == 2)
        {
            addon_bolt_core_2_electric_ball.Level_up_and_set_value(2);
        }
        else if (level == 3)
        {
            addon_bolt_core_2_electric_ball.Level_up_and_set_value(3);
        }
        else if (level == 4)
        {
            addon_bolt_core_2_electric_ball.Level_up_and_set_value(4);
        }
        else if (level == 0)
        {
            addon_bolt_core_2_electric_ball = addon_collector.GetComponentInChildren<Addon_bolt_core_2_electric_ball>();
            addon_bolt_core_2_electric_ball.Activate_level_4_button();
        }
        Close_addon_connector_ui();
    }

    public void Get_bolt_core_2_orbit_electricBall_addon(int level)
    {
        // The orbit ball field is filled from Addon_bolt_core_2_support_orbit_ElectricBall. Later
        // levels depend on that level 1 lookup.
        if (level == 1)
        {
            addon_bolt_core_2_support_orbit_ball = addon_collector.GetComponentInChildren<Addon_bolt_core_2_support_orbit_ElectricBall>();
            addon_bolt_core_2_support_orbit_ball.enabled = true;
            Insert_and_activate_addon(addon_bolt_core_2_support_orbit_ball);
        }
        else if (level == 2)
        {
            addon_bolt_core_2_support_orbit_ball.Level_up_and_set_value(2);
        }
        else if (level == 3)
        {
            addon_bolt_core_2_support_orbit_ball.Level_up_and_set_value(3);
        }
        else if (level == 4)
        {
            addon_bolt_core_2_support_orbit_ball.Level_up_and_set_value(4);
        }
        else if (level == 0)
        {
            addon_bolt_core_2_support_orbit_ball = addon_collector.GetComponentInChildren<Addon_bolt_core_2_support_orbit_ElectricBall>();
            addon_bolt_core_2_support_orbit_ball.Activate_level_4_button();
        }
        Close_addon_connector_ui();
    }

    public void Get_bolt_core_2_legend_rod_addon()
    {
        // Grants the core 2 legend the same way as the thunder stone legend: fetch, enable,
        // insert, close.
        addon_bolt_core_2_legend_rod = addon_collector.GetComponentInChildren<Addon_bolt_core_2_legend_rod>();
        addon_bolt_core_2_legend_rod.enabled = true;
        Insert_and_activate_addon(addon_bolt_core_2_legend_rod);
        Close_addon_connector_ui();
    }

    // Sub_dash_ability
    public void Get_bolt_sub_addon_dash_1(int level)
    {
        // The dash addon only knows levels 1 to 3. A level of 4 or 0 does nothing except close the
        // panel.
        if (level == 1)
        {
            addon_bolt_dash_1 = addon_collector.GetComponentInChildren<Addon_bolt_dash_1>();
            addon_bolt_dash_1.enabled = true;
            Insert_and_activate_addon(addon_bolt_dash_1);
        }
        else if (level == 2)
        {
            addon_bolt_dash_1.Level_up_and_set_value(2);
        }
        else if (level == 3)
        {
            addon_bolt_dash_1.Level_up_and_set_value(3);
        }
        Close_addon_connector_ui();
    }

    // skill
    public void Get_bolt_skill_1_addon(int level)
    {
        // Skill addons stop at level 3. The field holds the Addon_bolt_skill_thunder_wave
        // component found at level 1.
        if (level == 1)
        {
            addon_bolt_skill_1 = addon_collector.GetComponentInChildren<Addon_bolt_skill_thunder_wave>();
            addon_bolt_skill_1.enabled = true;
            Insert_and_activate_addon(addon_bolt_skill_1);
        }
        else if (level == 2)
        {
            addon_bolt_skill_1.Level_up_and_set_value(2);
        }
        else if (level == 3)
        {
            addon_bolt_skill_1.Level_up_and_set_value(3);
        }
        Close_addon_connector_ui();
    }

    // support
    public void Get_bolt_support_1_addon(int level)
    {
        // Support addons here use levels 1 to 3, with the level 1 lookup feeding later
        // Level_up_and_set_value calls.
        if (level == 1)
        {
            addon_bolt_sub_1 = addon_collector.GetComponentInChildren<Addon_bolt_sub_1>();
            addon_bolt_sub_1.enabled = true;
            Insert_and_activate_addon(addon_bolt_sub_1);
        }
        else if (level == 2)
        {
            addon_bolt_sub_1.Level_up_and_set_value(2);
        }
        else if (level == 3)
        {
            addon_bolt_sub_1.Level_up_and_set_value(3);
        }
        Close_addon_connector_ui();
    }

    public void Get_bolt_support_2_addon(int level)
    {
        // Mirrors Get_bolt_support_1_addon for Addon_bolt_sub_2, also capped at level 3.
        if (level == 1)
        {
            addon_bolt_sub_2 = addon_collector.GetComponentInChildren<Addon_bolt_sub_2>();
            addon_bolt_sub_2.enabled = true;
            Insert_and_activate_addon(addon_bolt_sub_2);
        }
        else if (level == 2)
        {
            addon_bolt_sub_2.Level_up_and_set_value(2);
        }
        else if (level == 3)
        {
            addon_bolt_sub_2.Level_up_and_set_value(3);
        }
        Close_addon_connector_ui();
    }

    //Utility
    public void Get_bolt_loop()
    {
        // Unlike the other grants, this one does not set enabled to true before inserting. The
        // component keeps whatever enabled state it already has when Insert_and_activate_addon
        // receives it.
        addon_bolt_loop = addon_collector.GetComponentInChildren<Addon_bolt_loop>();
        Insert_and_activate_addon(addon_bolt_loop);
        Close_addon_connector_ui();
    }

    // my_hero
    /// <summary>
    /// critical ___ addon
    /// </summary>
    /// <param name="index"></param>
    //-----------------------------------------------------------------
    // Core_1
    public void Core_1_critical_coc_axe_addon(int index)
    {
        // Critical grants take an index whose values mean the same as level elsewhere: 1 fetches,
        // enables and inserts; 2 to 4 level up the cached field; 0 re-fetches and calls
        // Activate_level_4_button.
        if (index == 1)
        {
            addon_critical_core_1_cocAxe = addon_collector.GetComponentInChildren<Addon_critical_core_1_cocAxe>();
            addon_critical_core_1_cocAxe.enabled = true;
            Insert_and_activate_addon(addon_critical_core_1_cocAxe);
        }
        else if (index == 2)
        {
            addon_critical_core_1_cocAxe.Level_up_and_set_value(2);
        }
        else if (index == 3)
        {
            addon_critical_core_1_cocAxe.Level_up_and_set_value(3);
        }
        else if (index == 4)
        {
            addon_critical_core_1_cocAxe.Level_up_and_set_value(4);
        }
        else if (index == 0)
        {
            addon_critical_core_1_cocAxe = addon_collector.GetComponentInChildren<Addon_critical_core_1_cocAxe>();
            addon_critical_core_1_cocAxe.Activate_level_4_button();
        }
        Close_addon_connector_ui();
    }

    public void Core_1_support_crtical_coc_Slash_addon(int index)
    {
        // Same index scheme, applied to the cocSlash support component.
        if (index == 1)
        {
            addon_critical_core_1_support_cocSlash = addon_collector.GetComponentInChildren<Addon_critical_core_1_support_cocSlash>();
            addon_critical_core_1_support_cocSlash.enabled = true;
            Insert_and_activate_addon(addon_critical_core_1_support_cocSlash);
        }
        else if (index == 2)
        {
            addon_critical_core_1_support_cocSlash.Level_up_and_set_value(2);
        }
        else if (index == 3)
        {
            addon_critical_core_1_support_cocSlash.Level_up_and_set_value(3);
        }
        else if (index == 4)
        {
            addon_critical_core_1_support_cocSlash.Level_up_and_set_value(4);
        }
        else if (index == 0)
        {
            addon_critical_core_1_support_cocSlash = addon_collector.GetComponentInChildren<Addon_critical_core_1_support_cocSlash>();
            addon_critical_core_1_support_cocSlash.Activate_level_4_button();
        }
        Close_addon_connector_ui();
    }

    public void Core_1_critical_legend_addon()
    {
        // Grants the critical core 1 legend once per call, with no level handling.
        addon_critical_legend_chance = addon_collector.GetComponentInChildren<Addon_critical_core_1_legend_chance>();
        addon_critical_legend_chance.enabled = true;
        Insert_and_activate_addon(addon_critical_legend_chance);
        Close_addon_connector_ui();
    }

    // Core_2
    public void Core_2_critical_damage_addon(int level)
    {
        // Levels follow the core scheme, so level 0 can run without a prior level 1 because it
        // does its own lookup.
        if (level == 1)
        {
            addon_critical_core_2_criticalAttack = addon_collector.GetComponentInChildren<Addon_critical_core_2_criticalAttack>();
            addon_critical_core_2_criticalAttack.enabled = true;
            Insert_and_activate_addon(addon_critical_core_2_criticalAttack);
        }
        else if (level == 2)
        {
            addon_critical_core_2_criticalAttack.Level_up_and_set_value(2);
        }
        else if (level == 3)
        {
            addon_critical_core_2_criticalAttack.Level_up_and_set_value(3);
        }
        else if (level == 4)
        {
            addon_critical_core_2_criticalAttack.Level_up_and_set_value(4);
        }
        else if (level == 0)
        {
            addon_critical_core_2_criticalAttack = addon_collector.GetComponentInChildren<Addon_critical_core_2_criticalAttack>();
            addon_critical_core_2_criticalAttack.Activate_level_4_button();
        }
        Close_addon_connector_ui();
    }

    public void Core_2_critical_chain_addon(int level)
    {
        // Uses the Addon_critical_core_2_support_chain component under the same 1 to 4 and 0
        // scheme.
        if (level == 1)
        {
            addon_critical_core_2_chain = addon_collector.GetComponentInChildren<Addon_critical_core_2_support_chain>();
            addon_critical_core_2_chain.enabled = true;
            Insert_and_activate_addon(addon_critical_core_2_chain);
        }
        else if (level == 2)
        {
            addon_critical_core_2_chain.Level_up_and_set_value(2);
        }
        else if (level == 3)
        {
            addon_critical_core_2_chain.Level_up_and_set_value(3);
        }
        else if (level == 4)
        {
            addon_critical_core_2_chain.Level_up_and_set_value(4);
        }
        else if (level == 0)
        {
            addon_critical_core_2_chain = addon_collector.GetComponentInChildren<Addon_critical_core_2_support_chain>();
            addon_critical_core_2_chain.Activate_level_4_button();
        }
        Close_addon_connector_ui();
    }

    public void Core_2_legend_addon()
    {
        // Core 2 legend grant: fetch, enable, insert, then close.
        addon_critical_core_2_legend = addon_collector.GetComponentInChildren<Addon_critical_core_2_legend>();
        addon_critical_core_2_legend.enabled = true;
        Insert_and_activate_addon(addon_critical_core_2_legend);
        Close_addon_connector_ui();
    }

    // sub_dash
    public void Sub_dash_1_critical_dash_addon(int level)
    {
        // Critical dash stops at level 3, like the bolt dash.
        if (level == 1)
        {
            addon_critical_dash_1 = addon_collector.GetComponentInChildren<Addon_critical_dash_ability_1>();
            addon_critical_dash_1.enabled = true;
            Insert_and_activate_addon(addon_critical_dash_1);
        }
        else if (level == 2)
        {
            addon_critical_dash_1.Level_up_and_set_value(2);
        }
        else if (level == 3)
        {
            addon_critical_dash_1.Level_up_and_set_value(3);
        }
        Close_addon_connector_ui();
    }

    // sub_skill
    public void Sub_skill_1_fury_addon(int level)
    {
        // The fury skill also stops at level 3.
        if (level == 1)
        {
            addon_critical_skill_1 = addon_collector.GetComponentInChildren<Addon_critical_skill_1>();
            addon_critical_skill_1.enabled = true;
            Insert_and_activate_addon(addon_critical_skill_1);
        }
        else if (level == 2)
        {
            addon_critical_skill_1.Level_up_and_set_value(2);
        }
        else if (level == 3)
        {
            addon_critical_skill_1.Level_up_and_set_value(3);
        }
        Close_addon_connector_ui();
    }

    // sub_support
    public void Get_Addon_critical_support_1(int level)
    {
        // Critical support addons accept levels 1 to 4 but have no level 0 branch, so a 0 only
        // closes the panel.
        if (level == 1)
        {
            addon_critical_support_1 = addon_collector.GetComponentInChildren<Addon_critical_support_1>();
            addon_critical_support_1.enabled = true;
            Insert_and_activate_addon(addon_critical_support_1);
        }
        else if (level == 2)
        {
            addon_critical_support_1.Level_up_and_set_value(2);
        }
        else if (level == 3)
        {
            addon_critical_support_1.Level_up_and_set_value(3);
        }
        else if (level == 4)
        {
            addon_critical_support_1.Level_up_and_set_value(4);
        }
        Close_addon_connector_ui();
    }

    public void Get_Addon_critical_support_2(int level)
    {
        // Mirrors Get_Addon_critical_support_1 for the second support component, with the same
        // range of 1 to 4 and no level 0.
        if (level == 1)
        {
            addon_critical_support_2 = addon_collector.GetComponentInChildren<Addon_critical_support_2>();
            addon_critical_support_2.enabled = true;
            Insert_and_activate_addon(addon_critical_support_2);
        }
        else if (level == 2)
        {
            addon_critical_support_2.Level_up_and_set_value(2);
        }
        else if (level == 3)
        {
            addon_critical_support_2.Level_up_and_set_value(3);
        }
        else if (level == 4)
        {
            addon_critical_support_2.Level_up_and_set_value(4);
        }
        Close_addon_connector_ui();
    }
    // Utility
    public void Get_critical_utility_movement(int level)
    {
        // Movement utility accepts levels 1 to 3.
        if (level == 1)
        {
            addon_critical_utility_movement = addon_collector.GetComponentInChildren<Addon_critical_utility_movement>();
            addon_critical_utility_movement.enabled = true;
            Insert_and_activate_addon(addon_critical_utility_movement);
        }
        else if (level == 2)
        {
            addon_critical_utility_movement.Level_up_and_set_value(2);
        }
        else if (level == 3)
        {
            addon_critical_utility_movement.Level_up_and_set_value(3);
        }
        Close_addon_connector_ui();
    }

    public void Get_critical_loop()
    {
        // Like Get_bolt_loop, this inserts the loop addon without setting enabled to true first.
        addon_critical_loop = addon_collector.GetComponentInChildren<Addon_critical_loop>();
        Insert_and_activate_addon(addon_critical_loop);
        Close_addon_connector_ui();
    }

    // my_hero
    /// <summary>
    /// ice ___ addon
    /// </summary>
    /// <param name="level"></param>
    //-----------------------------------------------------------------
    // Core_1
    public void Get_Addon_ice_core_1_ice_beam(int level)
    {
        // Ice grants use the same scheme as the other core lines: 1 fetches, enables and inserts;
        // 2 to 4 level up the cached field; 0 re-fetches and calls Activate_level_4_button.
        if (level == 1)
        {
            addon_ice_core_1_beam = addon_collector.GetComponentInChildren<Addon_ice_core_1_beam>();
            addon_ice_core_1_beam.enabled = true;
            Insert_and_activate_addon(addon_ice_core_1_beam);
        }
        else if (level == 2)
        {
            addon_ice_core_1_beam.Level_up_and_set_value(2);
        }
        else if (level == 3)
        {
            addon_ice_core_1_beam.Level_up_and_set_value(3);
        }
        else if (level == 4)
        {
            addon_ice_core_1_beam.Level_up_and_set_value(4);
        }
        else if (level == 0)
        {
            addon_ice_core_1_beam = addon_collector.GetComponentInChildren<Addon_ice_core_1_beam>();
            addon_ice_core_1_beam.Activate_level_4_button();
        }
        Close_addon_connector_ui();
    }

    public void Get_Addon_ice_core_1_support_icicle(int level)
    {
        // Same scheme for the ice core 1 support component.
        if (level == 1)
        {
            addon_ice_core_1_support = addon_collector.GetComponentInChildren<Addon_ice_core_1_support>();
            addon_ice_core_1_support.enabled = true;
            Insert_and_activate_addon(addon_ice_core_1_support);
        }
        else if (level == 2)
        {
            addon_ice_core_1_support.Level_up_and_set_value(2);
        }
        else if (level == 3)
        {
            addon_ice_core_1_support.Level_up_and_set_value(3);
        }
        else if (level == 4)
        {
            addon_ice_core_1_support.Level_up_and_set_value(4);
        }
        else if (level == 0)
        {
            addon_ice_core_1_support = addon_collector.GetComponentInChildren<Addon_ice_core_1_support>();
            addon_ice_core_1_support.Activate_level_4_button();
        }
        Close_addon_connector_ui();
    }

    public void Get_addon_ice_core_1_legend()
    {
        // Ice core 1 legend: fetched, enabled and inserted once per call.
        addon_Ice_Core_1_Legend = addon_collector.GetComponentInChildren<Addon_ice_core_1_legend>();
        addon_Ice_Core_1_Legend.enabled = true;
        Insert_and_activate_addon(addon_Ice_Core_1_Legend);
        Close_addon_connector_ui();
    }

    // core_2

    public void Get_Addon_ice_core_2_skill(int level)
    {
        // Ice core 2 skill follows the 1 to 4 and 0 level scheme; levels 2 to 4 need the reference
        // stored by level 1 or level 0.
        if (level == 1)
        {
            addon_ice_core_2_skill = addon_collector.GetComponentInChildren<Addon_ice_core_2_skill>();
            addon_ice_core_2_skill.enabled = true;
            Insert_and_activate_addon(addon_ice_core_2_skill);
        }
        else if (level == 2)
        {
            addon_ice_core_2_skill.Level_up_and_set_value(2);
        }
        else if (level == 3)
        {
            addon_ice_core_2_skill.Level_up_and_set_value(3);
        }
        else if (level == 4)
        {
            addon_ice_core_2_skill.Level_up_and_set_value(4);
        }
        else if (level == 0)
        {
            addon_ice_core_2_skill = addon_collector.GetComponentInChildren<Addon_ice_core_2_skill>();
            addon_ice_core_2_skill.Activate_level_4_button();
        }
        Close_addon_connector_ui();
    }

    public void Get_addon_ice_core_2_skill_support_icicle(int level)
    {
        // Same scheme for the ice core 2 support component.
        if (level == 1)
        {
            addon_ice_core_2_support = addon_collector.GetComponentInChildren<Addon_ice_core_2_support>();
            addon_ice_core_2_support.enabled = true;
            Insert_and_activate_addon(addon_ice_core_2_support);
        }
        else if (level == 2)
        {
            addon_ice_core_2_support.Level_up_and_set_value(2);
        }
        else if (level == 3)
        {
            addon_ice_core_2_support.Level_up_and_set_value(3);
        }
        else if (level == 4)
        {
            addon_ice_core_2_support.Level_up_and_set_value(4);
        }
        else if (level == 0)
        {
            addon_ice_core_2_support = addon_collector.GetComponentInChildren<Addon_ice_core_2_support>();
            addon_ice_core_2_support.Activate_level_4_button();
        }
        Close_addon_connector_ui();
    }

    public void Get_addon_ice_core_2_legend()
    {
        // Ice core 2 legend: fetch, enable, insert, then close the panel, which also raises the
        // Get_reward event.
        addon_Ice_Core_2_Legend = addon_collector.GetComponentInChildren<Addon_ice_core_2_legend>();
        addon_Ice_Core_2_Legend.enabled = true;
        Insert_and_activate_addon(addon_Ice_Core_2_Legend);
        Close_addon_connector_ui();
    }
}
