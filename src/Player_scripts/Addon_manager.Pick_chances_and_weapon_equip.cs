/*
 * Picks which addon type the player is offered next, decides whether that offer becomes a legend
 * or duo variant, and equips the player's weapon. Select_addon_type drops types with too few
 * ordinary IDs from addon_pickWeight_lists and draws one type by weight. It then runs the
 * weapon-legend, addon-legend and duo calculators in that order, and their results live in shared
 * fields (legendOn, duoOn, legendAddonType, duoCode, the duo types, addons_legendOn, addons_duoOn,
 * duo_sets) rather than in return values. The legend checks count IDs ending in '5' and the duo
 * check counts IDs ending in '6'. Calculate_addonWeight drains the queue filled by
 * Insert_and_activate_addon, and the Equip methods set player_weapon_type, which the weapon-legend
 * check reads.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Dorsatra.Roguelike.TopDown_Custom;
using Kryz.CharacterStats;
using UnityEngine;
using UnityEngine.UI;

public partial class Addon_manager : MonoBehaviour
{
    /// <summary>
    /// Consumes forCalculateWeight_addonBaseScripts so that each Material addon raises the pick
    /// weight of its own type. For a matching type it builds a modifier from
    /// addonWeightUpPercentage and stores it in that type's list (criticalWeights, boltWeights and
    /// so on). It then writes the character's current pick-weight stat for that type into
    /// addon_pickWeight_lists. Entries whose tag is not Material hit the continue before the
    /// removal, so they stay in the list across calls.
    /// </summary>
    public void Calculate_addonWeight()
    {
        if (forCalculateWeight_addonBaseScripts.Count == 0) return;
        // The index is stepped back after each removal so the element that slides into slot i is
        // not skipped. Trace [Material Bolt, non-Material X, Material Ice]: at i=0 Bolt is removed
        // and i returns to 0; X at 0 is skipped; Ice at 1 is removed and i drops to 0, then rises
        // to 1 with only X left, which ends the loop.
        for (int i = 0; i < forCalculateWeight_addonBaseScripts.Count; i++)
        {
            Addon_base addonBase = forCalculateWeight_addonBaseScripts[i];
            if (addonBase.addon_tag != Addon_tag.Material) continue;
            StatModifier modifier = null;

            if (addonBase.addon_type == Addon_type.Critical)
            {
                // A type absent from the weight table, for example one removed by
                // Select_addon_type, gets no modifier and no weight change, yet the addon still
                // leaves the queue below.
                if (addon_pickWeight_lists.GetItemDictReadonly().ContainsKey(Addon_type.Critical))
                {
                    modifier = CombatFomulas.Add_criticalAddon_pickWeight(addonWeightUpPercentage);
                    criticalWeights.Add(modifier);
                    // ModifyWeight is given the character stat's current value for this type. The
                    // same pattern repeats for Bolt, Ice, Poison, RemoteBomb and Drone below, each
                    // with its own modifier list and its own stat.
                    addon_pickWeight_lists.ModifyWeight(Addon_type.Critical, TopDown_custom_myCharacter.character_status_base.critical_addonPickWeight.Value);
                }
            }

            else if (addonBase.addon_type == Addon_type.Bolt)
            {
                if (addon_pickWeight_lists.GetItemDictReadonly().ContainsKey(Addon_type.Bolt))
                {
                    modifier = CombatFomulas.Add_boltAddon_pickWeight(addonWeightUpPercentage);
                    boltWeights.Add(modifier);
                    addon_pickWeight_lists.ModifyWeight(Addon_type.Bolt, TopDown_custom_myCharacter.character_status_base.bolt_addonPickWeight.Value);
                }
            }

            else if (addonBase.addon_type == Addon_type.Ice)
            {
                if (addon_pickWeight_lists.GetItemDictReadonly().ContainsKey(Addon_type.Ice))
                {
                    modifier = CombatFomulas.Add_iceAddon_pickWeight(addonWeightUpPercentage);
                    iceWeights.Add(modifier);
                    addon_pickWeight_lists.ModifyWeight(Addon_type.Ice, TopDown_custom_myCharacter.character_status_base.ice_addonPickWeight.Value);
                }
            }

            else if (addonBase.addon_type == Addon_type.Poison)
            {
                if (addon_pickWeight_lists.GetItemDictReadonly().ContainsKey(Addon_type.Poison))
                {
                    modifier = CombatFomulas.Add_poisonAddon_pickWeight(addonWeightUpPercentage);
                    poisonWeights.Add(modifier);
                    addon_pickWeight_lists.ModifyWeight(Addon_type.Poison, TopDown_custom_myCharacter.character_status_base.poison_addonPickWeight.Value);
                }
            }

            else if (addonBase.addon_type == Addon_type.RemoteBomb)
            {
                if (addon_pickWeight_lists.GetItemDictReadonly().ContainsKey(Addon_type.RemoteBomb))
                {
                    modifier = CombatFomulas.Add_bombAddon_pickWeight(addonWeightUpPercentage);
                    bombWeights.Add(modifier);
                    addon_pickWeight_lists.ModifyWeight(Addon_type.RemoteBomb, TopDown_custom_myCharacter.character_status_base.bomb_addonPickWeight.Value);
                }
            }

            else if (addonBase.addon_type == Addon_type.Drone)
            {
                if (addon_pickWeight_lists.GetItemDictReadonly().ContainsKey(Addon_type.Drone))
                {
                    modifier = CombatFomulas.Add_droneAddon_pickWeight(addonWeightUpPercentage);
                    droneWeights.Add(modifier);
                    addon_pickWeight_lists.ModifyWeight(Addon_type.Drone, TopDown_custom_myCharacter.character_status_base.drone_addonPickWeight.Value);
                }
            }

            // Reached for every Material addon, whether or not its type matched a branch or was
            // still in the weight table, so each Material entry is handled once.
            forCalculateWeight_addonBaseScripts.Remove(addonBase);
            // Compensates for the removal shifting later entries down by one; without it, the
            // element after each removed one would be skipped.
            i--;
        }
    }
    /// <summary>
    /// Returns true when at least four IDs in availableList end in neither '5' nor '6', the
    /// suffixes the legend and duo checks look for. With six IDs of which two end in '5' or '6', 6
    /// - 2 = 4 gives true. With five IDs and two such, 3 gives false, and an empty list gives
    /// false. Only the final character is examined, so any ID whose last character is '5' counts as
    /// such an entry.
    /// </summary>
    public bool CalculateAddonNums(List<string> availableList)
    {
        int num = 0;
        for(int i = 0; i < availableList.Count; i++)
        {
            if(availableList[i].EndsWith('5') ||
                availableList[i].EndsWith('6'))
            {
                num++;
            }
        }
        if(availableList.Count-num >= 4) return true;
        else return false;
    }
    /// <summary>
    /// Chooses the addon type to offer. Types whose ID lists have fewer than four ordinary IDs are
    /// removed from addon_pickWeight_lists first, so GetRandomPick can only return a type that
    /// still has them. Nothing here adds a removed type back, so it stays out of the table for
    /// later calls. After the pick, the three calculators leave their outcome in fields; their bool
    /// results are discarded and only the type is returned.
    /// </summary>
    public Addon_type Select_addon_type()
    {
        if(!CalculateAddonNums(addon_bolt_available_id_list)) addon_pickWeight_lists.Remove(Addon_type.Bolt);
        if(!CalculateAddonNums(addon_critical_available_id_list)) addon_pickWeight_lists.Remove(Addon_type.Critical);
        if(!CalculateAddonNums(addon_poison_available_id_list)) addon_pickWeight_lists.Remove(Addon_type.Poison);
        if(!CalculateAddonNums(addon_ice_available_id_list)) addon_pickWeight_lists.Remove(Addon_type.Ice);
        if(!CalculateAddonNums(addon_drone_available_id_list)) addon_pickWeight_lists.Remove(Addon_type.Drone);
        if(!CalculateAddonNums(addon_remoteBomb_available_id_list)) addon_pickWeight_lists.Remove(Addon_type.RemoteBomb);
        
        // Weighted draw over whatever types remain after the removals above, with weights that
        // include any raised by Calculate_addonWeight.
        Addon_type addonType = addon_pickWeight_lists.GetRandomPick();
        // Order matters here. The weapon check runs first and may set legendOn, and
        // LegendAddon_chanceCalculater returns at once when legendOn is already true. A weapon
        // legend therefore leaves the addon legend check, and its addons_legendOn entry, untouched
        // for this pick.
        LegendWeapon_chanceCalculater();
        LegendAddon_chanceCalculater(addonType);
        // The duo check receives the same picked type, so the partner is searched among that
        // type's IDs.
        DuoAddon_chanceCalculater(addonType);
        return addonType;
    }
    /// <summary>
    /// Decides whether the offer for addonType becomes a legend. legendOn is shared with the weapon
    /// check and persists between calls; while it is true this method returns immediately without
    /// touching legendAddonType or addons_legendOn. Otherwise it counts the type's IDs ending in
    /// '5', and with none the answer is false. With at least one, a random roll against the
    /// character's LegendPopUpWeight decides, and a failed roll is still turned to true when the
    /// type's list holds four IDs or fewer. Every path past the early return stores the result in
    /// addons_legendOn.
    /// </summary>
    public bool LegendAddon_chanceCalculater(Addon_type addonType)
    {
        if(legendOn)
        {
            return legendOn;
        }
        int num = 0;
        // Each case scans only the list for the chosen type; a type without a case leaves num at
        // zero and so ends as false below.
        switch(addonType)
        {
            case Addon_type.Critical:
                for(int i = 0; i < addon_critical_available_id_list.Count; i++)
                {
                    if(addon_critical_available_id_list[i].EndsWith('5'))
                    {
                        num++;
                    }
                }
            break;

            case Addon_type.Bolt:
                for(int i = 0; i < addon_bolt_available_id_list.Count; i++)
                {
                    if(addon_bolt_available_id_list[i].EndsWith('5'))
                    {
                        num++;
                    }
                }
            break;
                
            case Addon_type.Ice:
                for(int i = 0; i < addon_ice_available_id_list.Count; i++)
                {
                    if(addon_ice_available_id_list[i].EndsWith('5'))
                    {
                        num++;
                    }
                }
            break;
                
            case Addon_type.Poison:
                for(int i = 0; i < addon_poison_available_id_list.Count; i++)
                {
                    if(addon_poison_available_id_list[i].EndsWith('5'))
                    {
                        num++;
                    }
                }
            break;

            case Addon_type.RemoteBomb:
                for(int i = 0; i < addon_remoteBomb_available_id_list.Count; i++)
                {
                    if(addon_remoteBomb_available_id_list[i].EndsWith('5'))
                    {
                        num++;
                    }
                }
            break;
                
            case Addon_type.Drone:
                for(int i = 0; i < addon_drone_available_id_list.Count; i++)
                {
                    if(addon_drone_available_id_list[i].EndsWith('5'))
                    {
                        num++;
                    }
                }
            break;
        }
        
        // There are no '5' IDs for this type, so no legend can be offered. The false result is
        // stored per type, adding the key on first use and overwriting it afterwards.
        if(num == 0)
        {
            legendOn = false;
            if(!addons_legendOn.ContainsKey(addonType))
            {
                addons_legendOn.Add(addonType, legendOn);
            }
            else
            {
                addons_legendOn[addonType] = legendOn;
            }
            return legendOn;
        }

        // The chance comes from a character stat read at call time, so a change to
        // LegendPopUpWeight takes effect on the next pick.
        var legendPopupWeight = TopDown_custom_myCharacter.character_status_base.LegendPopUpWeight.Value;
        // Set before the roll, so legendAddonType names the latest type that reached this point
        // even when the final answer is false.
        legendAddonType = addonType;
        if(CombatFomulas.Get_bool_by_random_value(legendPopupWeight))
            legendOn = true;
        else
        {
            // Fallback after a failed roll: a short list of four IDs or fewer still yields a
            // legend, for example a list of four IDs with one ending in '5'. Any longer list
            // leaves legendOn at the false it had on entry.
            if(addonType == Addon_type.Critical)
            {
                if(addon_critical_available_id_list.Count <= 4)
                {
                    legendOn = true;
                }
            }
            
            else if(addonType == Addon_type.Bolt)
            {
                if(addon_bolt_available_id_list.Count <= 4)
                {
                    legendOn = true;
                }
            }

            else if(addonType == Addon_type.Ice)
            {
                if(addon_ice_available_id_list.Count <= 4)
                {
                    legendOn = true;
                }
            }

            else if(addonType == Addon_type.RemoteBomb)
            {
                if(addon_remoteBomb_available_id_list.Count <= 4)
                {
                    legendOn = true;
                }
            }

            else if(addonType == Addon_type.Drone)
            {
                if(addon_drone_available_id_list.Count <= 4)
                {
                    legendOn = true;
                }
            }

            else if(addonType == Addon_type.Poison)
            {
                if(addon_poison_available_id_list.Count <= 4)
                {
                    legendOn = true;
                }
            }
        }

        // Records the outcome per type; the ContainsKey guard matters because Dictionary.Add
        // throws on a duplicate key.
        if(!addons_legendOn.ContainsKey(addonType))
        {
            addons_legendOn.Add(addonType, legendOn);
        }
        else
        {
            addons_legendOn[addonType] = legendOn;
        }

        return legendOn;
    }
    /// <summary>
    /// Applies the same rule as the addon legend check to the upgrade list of the equipped weapon,
    /// chosen by TopDown_custom_myCharacter.instance.player_weapon_type. It returns early if
    /// legendOn is already true. Unlike the addon version, it records nothing per type and only
    /// sets legendOn. With no '5' upgrades, or with a weapon type outside the switch, the result is
    /// false.
    /// </summary>
    public bool LegendWeapon_chanceCalculater()
    {
        if(legendOn)
        {
            return legendOn;
        }
        int num = 0;
        // Read once for the count; the fallback below reads player_weapon_type from the instance
        // again.
        Player_weapon_type weaponType = TopDown_custom_myCharacter.instance.player_weapon_type;
        switch(weaponType)
        {
            case Player_weapon_type.Guntlet:
                for(int i = 0; i < gun_available_upgrade_list.Count; i++)
                {
                    if(gun_available_upgrade_list[i].EndsWith('5'))
                    {
                        num++;
                    }
                }
            break;

            // RocketLauncher is the type set by Equip_howitzer_weapon, so it maps to
            // howitzer_available_upgrade_list.
            case Player_weapon_type.RocketLauncher:
                for(int i = 0; i < howitzer_available_upgrade_list.Count; i++)
                {
                    if(howitzer_available_upgrade_list[i].EndsWith('5'))
                    {
                        num++;
                    }
                }
            break;

            case Player_weapon_type.Whirlwind:
                for(int i = 0; i < whirlwind_available_upgrade_list.Count; i++)
                {
                    if(whirlwind_available_upgrade_list[i].EndsWith('5'))
                    {
                        num++;
                    }
                }
            break;

            case Player_weapon_type.Laser:
                for(int i = 0; i < laser_available_upgrade_list.Count; i++)
                {
                    if(laser_available_upgrade_list[i].EndsWith('5'))
                    {
                        num++;
                    }
                }
            break;

            case Player_weapon_type.Sword:
                for(int i = 0; i < sword_available_upgrade_list.Count; i++)
                {
                    if(sword_available_upgrade_list[i].EndsWith('5'))
                    {
                        num++;
                    }
                }
            break;

            case Player_weapon_type.Hammer:
                for(int i = 0; i < hammer_available_upgrade_list.Count; i++)
                {
                    if(hammer_available_upgrade_list[i].EndsWith('5'))
                    {
                        num++;
                    }
                }
            break;

            case Player_weapon_type.Scythe:
                for(int i = 0; i < scythe_available_upgrade_list.Count; i++)
                {
                    if(scythe_available_upgrade_list[i].EndsWith('5'))
                    {
                        num++;
                    }
                }
            break;

            // Unlisted weapon types keep num at zero and fall through to the false return.
            default:
            break;
        }

        // legendOn becomes false here, and unlike LegendAddon_chanceCalculater nothing is written
        // to addons_legendOn.
        if(num == 0)
        {
            legendOn = false;
            return legendOn;
        }

        var legendPopupWeight = TopDown_custom_myCharacter.character_status_base.LegendPopUpWeight.Value;
        if(CombatFomulas.Get_bool_by_random_value(legendPopupWeight))
            legendOn = true;
        else
        {
            // After a failed roll the weapon still gets a legend when its upgrade list holds four
            // entries or fewer, mirroring the addon check.
            if(TopDown_custom_myCharacter.instance.player_weapon_type == Player_weapon_type.Guntlet)
            {
                if(gun_available_upgrade_list.Count <= 4)
                {
                    legendOn = true;
                }
            }
            
            else if(TopDown_custom_myCharacter.instance.player_weapon_type == Player_weapon_type.RocketLauncher)
            {
                if(howitzer_available_upgrade_list.Count <= 4)
                {
                    legendOn = true;
                }
            }

            else if(TopDown_custom_myCharacter.instance.player_weapon_type == Player_weapon_type.Whirlwind)
            {
                if(whirlwind_available_upgrade_list.Count <= 4)
                {
                    legendOn = true;
                }
            }

            else if(TopDown_custom_myCharacter.instance.player_weapon_type == Player_weapon_type.Laser)
            {
                if(laser_available_upgrade_list.Count <= 4)
                {
                    legendOn = true;
                }
            }

            else if(TopDown_custom_myCharacter.instance.player_weapon_type == Player_weapon_type.Sword)
            {
                if(sword_available_upgrade_list.Count <= 4)
                {
                    legendOn = true;
                }
            }

            else if(TopDown_custom_myCharacter.instance.player_weapon_type == Player_weapon_type.Scythe)
            {
                if(scythe_available_upgrade_list.Count <= 4)
                {
                    legendOn = true;
                }
            }

            else if(TopDown_custom_myCharacter.instance.player_weapon_type == Player_weapon_type.Hammer)
            {
                if(hammer_available_upgrade_list.Count <= 4)
                {
                    legendOn = true;
                }
            }
        }

        return legendOn;
    }
    /// <summary>
    /// Decides whether the offer becomes a duo and, if so, finds the partner type. When duoOn is
    /// already true from an earlier call, it skips the roll and only searches for the partner.
    /// Otherwise it counts the type's IDs ending in '6'. With none, it clears the addons_duoOn
    /// entries and returns false; with some, it rolls against LegendPopUpWeight and searches on
    /// success. The search compares each available ID with the addon_id of every script in
    /// all_duoAddon_scripts and writes duoCode, the two duo types, duo_sets and addons_duoOn.
    /// </summary>
    public bool DuoAddon_chanceCalculater(Addon_type first_addon_type)
    {
        // duoOn persists between calls, so once it is set, later calls go straight to the partner
        // search for the newly picked type.
        if(duoOn)
        {
            duoAddon_1_type = first_addon_type;
            switch(first_addon_type)
            {
                case Addon_type.Critical:
                    // The outer loop walks every available ID. The inner break stops at the first
                    // script matching that ID, but the outer loop carries on, so when several IDs
                    // match, duoCode and the partner come from the last match in list order. If
                    // nothing matches, both keep their earlier values.
                    for(int i = 0; i < addon_critical_available_id_list.Count; i++)
                    {
                        for(int j = 0; j < all_duoAddon_scripts.Count; j++)
                        {
                            if(addon_critical_available_id_list[i] == all_duoAddon_scripts[j].addon_id)
                            {
                                duoCode = addon_critical_available_id_list[i];
                                // A duo script holds two types, and whichever slot equals the
                                // first type, the other slot becomes the partner. For a script
                                // with addon_type Ice and addon_2_type Bolt, picking Ice gives
                                // partner Bolt, and picking Bolt gives partner Ice.
                                if(duoAddon_1_type == all_duoAddon_scripts[j].addon_type)
                                {
                                    duoAddon_2_type = all_duoAddon_scripts[j].addon_2_type;
                                }
                                else
                                {
                                    duoAddon_2_type = all_duoAddon_scripts[j].addon_type;
                                }
                                break;
                            }
                        }
                    }
                break;

                case Addon_type.Bolt:
                    for(int i = 0; i < addon_bolt_available_id_list.Count; i++)
                    {
                        for(int j = 0; j < all_duoAddon_scripts.Count; j++)
                        {
                            if(addon_bolt_available_id_list[i] == all_duoAddon_scripts[j].addon_id)
                            {
                                duoCode = addon_bolt_available_id_list[i];
                                if(duoAddon_1_type == all_duoAddon_scripts[j].addon_type)
                                {
                                    duoAddon_2_type = all_duoAddon_scripts[j].addon_2_type;
                                }
                                else
                                {
                                    duoAddon_2_type = all_duoAddon_scripts[j].addon_type;
                                }
                                break;
                            }
                        }
                    }
                break;

                case Addon_type.Ice:
                    for(int i = 0; i < addon_ice_available_id_list.Count; i++)
                    {
                        for(int j = 0; j < all_duoAddon_scripts.Count; j++)
                        {
                            if(addon_ice_available_id_list[i] == all_duoAddon_scripts[j].addon_id)
                            {
                                duoCode = addon_ice_available_id_list[i];
                                if(duoAddon_1_type == all_duoAddon_scripts[j].addon_type)
                                {
                                    duoAddon_2_type = all_duoAddon_scripts[j].addon_2_type;
                                }
                                else
                                {
                                    duoAddon_2_type = all_duoAddon_scripts[j].addon_type;
                                }
                                break;
                            }
                        }
                    }
                break;

                case Addon_type.Poison:
                    for(int i = 0; i < addon_poison_available_id_list.Count; i++)
                    {
                        for(int j = 0; j < all_duoAddon_scripts.Count; j++)
                        {
                            if(addon_poison_available_id_list[i] == all_duoAddon_scripts[j].addon_id)
                            {
                                duoCode = addon_poison_available_id_list[i];
                                if(duoAddon_1_type == all_duoAddon_scripts[j].addon_type)
                                {
                                    duoAddon_2_type = all_duoAddon_scripts[j].addon_2_type;
                                }
                                else
                                {
                                    duoAddon_2_type = all_duoAddon_scripts[j].addon_type;
                                }
                                break;
                            }
                        }
                    }
                break;

                case Addon_type.RemoteBomb:
                    for(int i = 0; i < addon_remoteBomb_available_id_list.Count; i++)
                    {
                        for(int j = 0; j < all_duoAddon_scripts.Count; j++)
                        {
                            if(addon_remoteBomb_available_id_list[i] == all_duoAddon_scripts[j].addon_id)
                            {
                                duoCode = addon_remoteBomb_available_id_list[i];
                                if(duoAddon_1_type == all_duoAddon_scripts[j].addon_type)
                                {
                                    duoAddon_2_type = all_duoAddon_scripts[j].addon_2_type;
                                }
                                else
                                {
                                    duoAddon_2_type = all_duoAddon_scripts[j].addon_type;
                                }
                                break;
                            }
                        }
                    }
                break;

                case Addon_type.Drone:
                    for(int i = 0; i < addon_drone_available_id_list.Count; i++)
                    {
                        for(int j = 0; j < all_duoAddon_scripts.Count; j++)
                        {
                            if(addon_drone_available_id_list[i] == all_duoAddon_scripts[j].addon_id)
                            {
                                duoCode = addon_drone_available_id_list[i];
                                if(duoAddon_1_type == all_duoAddon_scripts[j].addon_type)
                                {
                                    duoAddon_2_type = all_duoAddon_scripts[j].addon_2_type;
                                }
                                else
                                {
                                    duoAddon_2_type = all_duoAddon_scripts[j].addon_type;
                                }
                                break;
                            }
                        }
                    }
                break;
            }

            // 이제 두개가 수집된 상황이다.
            // Dictionary에 넣어준다.
            if(!duo_sets.ContainsKey(duoAddon_1_type))
            {
                // Pairs the first type with its partner; the key is added once and overwritten on
                // later calls.
                duo_sets.Add(duoAddon_1_type, duoAddon_2_type);
            }
            else
            {
                duo_sets[duoAddon_1_type] = duoAddon_2_type;
            }
            
            // The indexer adds the key if it is missing, so no ContainsKey guard is needed here.
            addons_duoOn[duoAddon_1_type] = true;
            return duoOn;
        }

        // 이 밑으로는, 무조건 False 일 때 임.
        int num = 0;
        // Same per-type scan as the legend check, but it counts IDs ending in '6'.
        switch(first_addon_type)
        {
            case Addon_type.Critical:
                for(int i = 0; i < addon_critical_available_id_list.Count; i++)
                {
                    if(addon_critical_available_id_list[i].EndsWith('6'))
                    {
                        num++;
                    }
                }
            break;

            case Addon_type.Bolt:
                for(int i = 0; i < addon_bolt_available_id_list.Count; i++)
                {
                    if(addon_bolt_available_id_list[i].EndsWith('6'))
                    {
                        num++;
                    }
                }
            break;
                
            case Addon_type.Ice:
                for(int i = 0; i < addon_ice_available_id_list.Count; i++)
                {
                    if(addon_ice_available_id_list[i].EndsWith('6'))
                    {
                        num++;
                    }
                }
            break;
                
            case Addon_type.Poison:
                for(int i = 0; i < addon_poison_available_id_list.Count; i++)
                {
                    if(addon_poison_available_id_list[i].EndsWith('6'))
                    {
                        num++;
                    }
                }
            break;

            case Addon_type.RemoteBomb:
                for(int i = 0; i < addon_remoteBomb_available_id_list.Count; i++)
                {
                    if(addon_remoteBomb_available_id_list[i].EndsWith('6'))
                    {
                        num++;
                    }
                }
            break;
                
            case Addon_type.Drone:
                for(int i = 0; i < addon_drone_available_id_list.Count; i++)
                {
                    if(addon_drone_available_id_list[i].EndsWith('6'))
                    {
                        num++;
                    }
                }
            break;
        }
        
        if(num == 0)
        {
            // Clears the duo flag for each Addon_type by casting indices from 0 up to the enum's
            // value count; the indexer creates any missing keys.
            for(int i = 0; i < System.Enum.GetValues(typeof(Addon_type)).Length; i++)
            {
                addons_duoOn[(Addon_type)i] = false;
            }
            duoOn = false;
            return duoOn;
        }

        // The duo chance reads the same LegendPopUpWeight stat as the legend checks.
        var duoPopupWeight = TopDown_custom_myCharacter.character_status_base.LegendPopUpWeight.Value;
        if(CombatFomulas.Get_bool_by_random_value(duoPopupWeight))
            duoOn = true;
        else
        {
            duoOn = false;
        }

        // 여기서 duoOn = true 인지 검사
        if(duoOn)
        {
            // Same partner search as the early branch above, run only when this call's roll
            // succeeded.
            duoAddon_1_type = first_addon_type;
            switch(first_addon_type)
            {
                case Addon_type.Critical:
                    for(int i = 0; i < addon_critical_available_id_list.Count; i++)
                    {
                        for(int j = 0; j < all_duoAddon_scripts.Count; j++)
                        {
                            if(addon_critical_available_id_list[i] == all_duoAddon_scripts[j].addon_id)
                            {
                                duoCode = addon_critical_available_id_list[i];
                                if(duoAddon_1_type == all_duoAddon_scripts[j].addon_type)
                                {
                                    duoAddon_2_type = all_duoAddon_scripts[j].addon_2_type;
                                }
                                else
                                {
                                    duoAddon_2_type = all_duoAddon_scripts[j].addon_type;
                                }
                                break;
                            }
                        }
                    }
                break;

                case Addon_type.Bolt:
                    for(int i = 0; i < addon_bolt_available_id_list.Count; i++)
                    {
                        for(int j = 0; j < all_duoAddon_scripts.Count; j++)
                        {
                            if(addon_bolt_available_id_list[i] == all_duoAddon_scripts[j].addon_id)
                            {
                                duoCode = addon_bolt_available_id_list[i];
                                if(duoAddon_1_type == all_duoAddon_scripts[j].addon_type)
                                {
                                    duoAddon_2_type = all_duoAddon_scripts[j].addon_2_type;
                                }
                                else
                                {
                                    duoAddon_2_type = all_duoAddon_scripts[j].addon_type;
                                }
                                break;
                            }
                        }
                    }
                break;

                case Addon_type.Ice:
                    for(int i = 0; i < addon_ice_available_id_list.Count; i++)
                    {
                        for(int j = 0; j < all_duoAddon_scripts.Count; j++)
                        {
                            if(addon_ice_available_id_list[i] == all_duoAddon_scripts[j].addon_id)
                            {
                                duoCode = addon_ice_available_id_list[i];
                                if(duoAddon_1_type == all_duoAddon_scripts[j].addon_type)
                                {
                                    duoAddon_2_type = all_duoAddon_scripts[j].addon_2_type;
                                }
                                else
                                {
                                    duoAddon_2_type = all_duoAddon_scripts[j].addon_type;
                                }
                                break;
                            }
                        }
                    }
                break;

                case Addon_type.Poison:
                    for(int i = 0; i < addon_poison_available_id_list.Count; i++)
                    {
                        for(int j = 0; j < all_duoAddon_scripts.Count; j++)
                        {
                            if(addon_poison_available_id_list[i] == all_duoAddon_scripts[j].addon_id)
                            {
                                duoCode = addon_poison_available_id_list[i];
                                if(duoAddon_1_type == all_duoAddon_scripts[j].addon_type)
                                {
                                    duoAddon_2_type = all_duoAddon_scripts[j].addon_2_type;
                                }
                                else
                                {
                                    duoAddon_2_type = all_duoAddon_scripts[j].addon_type;
                                }
                                break;
                            }
                        }
                    }
                break;

                case Addon_type.RemoteBomb:
                    for(int i = 0; i < addon_remoteBomb_available_id_list.Count; i++)
                    {
                        for(int j = 0; j < all_duoAddon_scripts.Count; j++)
                        {
                            if(addon_remoteBomb_available_id_list[i] == all_duoAddon_scripts[j].addon_id)
                            {
                                duoCode = addon_remoteBomb_available_id_list[i];
                                if(duoAddon_1_type == all_duoAddon_scripts[j].addon_type)
                                {
                                    duoAddon_2_type = all_duoAddon_scripts[j].addon_2_type;
                                }
                                else
                                {
                                    duoAddon_2_type = all_duoAddon_scripts[j].addon_type;
                                }
                                break;
                            }
                        }
                    }
                break;

                case Addon_type.Drone:
                    for(int i = 0; i < addon_drone_available_id_list.Count; i++)
                    {
                        for(int j = 0; j < all_duoAddon_scripts.Count; j++)
                        {
                            if(addon_drone_available_id_list[i] == all_duoAddon_scripts[j].addon_id)
                            {
                                duoCode = addon_drone_available_id_list[i];
                                if(duoAddon_1_type == all_duoAddon_scripts[j].addon_type)
                                {
                                    duoAddon_2_type = all_duoAddon_scripts[j].addon_2_type;
                                }
                                else
                                {
                                    duoAddon_2_type = all_duoAddon_scripts[j].addon_type;
                                }
                                break;
                            }
                        }
                    }
                break;
            }
        }

        // Dictionary에 넣어준다.
        if(!duo_sets.ContainsKey(duoAddon_1_type))
        {
            duo_sets.Add(duoAddon_1_type, duoAddon_2_type);
        }
        else
        {
            duo_sets[duoAddon_1_type] = duoAddon_2_type;
        }

        addons_duoOn[duoAddon_1_type] = true;

        return duoOn;
    }
    /// <summary>
    /// Fills the two weighted pickers from the chance fields once at startup. One picker draws a
    /// tier among Bronze, Silver, Gold and Platinum; the other chooses between Normal and Legend.
    /// </summary>
    void Start() 
    {
        // Walks levels 1 through 14 for both save-key prefixes.
        for(int i = 1; i < 15; i++)
        {
            string str1 = "Parasol_security_level_" + i + "_first_clear";
            string str2 = "Spark_security_level_" + i + "_first_clear";
            // Checks the key first because ES3.Load<bool> without a default value throws when the
            // key is absent.
            if(ES3.KeyExists(str1))
            {
                ES3.Load<bool>(str1);
            }
            if(ES3.KeyExists(str2))
            {
                ES3.Load<bool>(str2);
            }
        }

        // The tier picker is keyed by name strings, each weighted by the current value of its
        // chance stat.
        Addon_random_picker.Add("Bronze", bronze_addon_chance.Value);
        Addon_random_picker.Add("Silver", silver_addon_chance.Value);
        Addon_random_picker.Add("Gold", gold_addon_chance.Value);
        Addon_random_picker.Add("Platinum", platinum_addon_chance.Value);

        // The second picker weighs a normal pick against a legend pick using the two chance stats.
        Addon_legend_picker.Add("Normal", normal_addon_pick_chance.Value);
        Addon_legend_picker.Add("Legend", legend_addon_pick_chance.Value);
    }
    /// <summary>
    /// Activates the addon on the given player and tracks it as active. Unlike
    /// Insert_and_activate_addon, it does not put the addon in the weight queue, so
    /// Calculate_addonWeight does not see it through this path.
    /// </summary>
    public void Insert_addon(Addon_base _addon, TopDown_custom_myCharacter player)
    {
        _addon.Activate(player);
        current_active_addon_base_scripts.Add(_addon);
    }
    /// <summary>
    /// Always targets the singleton character, and the addon is activated before it is recorded.
    /// </summary>
    public void Insert_and_activate_addon(Addon_base _addon)
    {
        _addon.Activate(TopDown_custom_myCharacter.instance);
        current_active_addon_base_scripts.Add(_addon);
        // Queues the addon so the next Calculate_addonWeight call can raise its type's pick
        // weight; that call removes Material entries, so each one counts once.
        forCalculateWeight_addonBaseScripts.Add(_addon);
    }
    /// <summary>
    /// Re-runs Setting_addon_values on every active addon, in the order they were inserted.
    /// </summary>
    public void Activate_addons_reset_value()
    {
        for(int i = 0; i < current_active_addon_base_scripts.Count; i++)
        {
            current_active_addon_base_scripts[i].Setting_addon_values();
        }
    }
    /// <summary>
    /// Yields a single frame and ends without further work.
    /// </summary>
    public IEnumerator Find_character()
    {
        yield return null;
    }
    /// <summary>
    /// Makes the pressed weapon button unavailable and re-enables every other one in
    /// Weapon_buttons, so exactly one weapon button is disabled when the pressed button is in the
    /// array. If it is not in the array, it is still disabled and every array button becomes
    /// available.
    /// </summary>
    public void Button_interactable_controller(Button button)
    {
        button.interactable = false;
        for(int i = 0; i < Weapon_buttons.Length; i++)
        {
            if(button != Weapon_buttons[i])
            {
                Weapon_buttons[i].interactable = true;
            }
        }

        // 기존에 있던 무기들을 사라지게 한다.
        for(int i = 0; i < test_objects.Length; i++)
        {
            // Deactivates every object in test_objects, whichever weapon was chosen.
            test_objects[i].SetActive(false);
        }
    }
    /// <summary>
    /// Swaps in the hammer, records the type that LegendWeapon_chanceCalculater reads, flags a
    /// weapon as equipped and clears the damage meter. Unlike the gun, whirlwind, sword and
    /// howitzer equips, it leaves the weapon buttons and test_objects unchanged.
    /// </summary>
    public void Equip_hammer_weapon()
    {
        // hammer 무기를 equip
        TopDown_custom_myCharacter.instance.character_handle_weapon_script.ChangeWeapon(weapon_hammer, "Hammer");
        TopDown_custom_myCharacter.instance.player_weapon_type = Player_weapon_type.Hammer;
        TopDown_custom_myCharacter.instance.weapon_on = true;
        // Each Equip method here calls ResetAll, so recorded damage starts fresh with the new
        // weapon.
        Damage_meter_manager.instance.ResetAll();
    }
    /// <summary>
    /// Same steps as the hammer equip; Scythe selects scythe_available_upgrade_list in the weapon
    /// legend check.
    /// </summary>
    public void Equip_sycthe_weapon()
    {
        TopDown_custom_myCharacter.instance.character_handle_weapon_script.ChangeWeapon(weapon_sycthe, "Sycthe");
        TopDown_custom_myCharacter.instance.player_weapon_type = Player_weapon_type.Scythe;
        TopDown_custom_myCharacter.instance.weapon_on = true;
        Damage_meter_manager.instance.ResetAll();
    }

    /// <summary>
    /// Same steps for the laser, again with no button or test_objects update.
    /// </summary>
    public void Equip_laserWeapon()
    {
        // laser 무기를 equip
        TopDown_custom_myCharacter.instance.character_handle_weapon_script.ChangeWeapon(weapon_laser, "Laser");
        TopDown_custom_myCharacter.instance.player_weapon_type = Player_weapon_type.Laser;
        TopDown_custom_myCharacter.instance.weapon_on = true;
        Damage_meter_manager.instance.ResetAll();
    }
    /// <summary>
    /// Besides the common steps, this disables gun_button and hides test_objects through
    /// Button_interactable_controller. Guntlet selects gun_available_upgrade_list in the weapon
    /// legend check.
    /// </summary>
    public void Equip_Gun_weapon()
    {
        // gun 무기를 equip (Tracer Gauntlet)
        TopDown_custom_myCharacter.instance.character_handle_weapon_script.ChangeWeapon(weapon_gun, "Gun");
        TopDown_custom_myCharacter.instance.player_weapon_type = Player_weapon_type.Guntlet;
        
        Button_interactable_controller(gun_button);

        TopDown_custom_myCharacter.instance.weapon_on = true;
        Damage_meter_manager.instance.ResetAll();
    }
    /// <summary>
    /// Adds a base dodge chance of 10 on top of the common equip steps.
    /// </summary>
    public void Equip_WhirlWind_weapon()
    {
        // whirlwind 무기를 equip (Moon Light)
        TopDown_custom_myCharacter.instance.character_handle_weapon_script.ChangeWeapon(weapon_whirlwind, "Whirlwind");
        TopDown_custom_myCharacter.instance.player_weapon_type = Player_weapon_type.Whirlwind;

        Button_interactable_controller(whirl_button);

        TopDown_custom_myCharacter.instance.weapon_on = true;
        TopDown_custom_myCharacter.instance.dodgeChanceValue = 10;
        // Copies the new dodge value into initial_dodge_chance so both start at 10; the other
        // equip methods leave these two fields as they were.
        TopDown_custom_myCharacter.instance.initial_dodge_chance = TopDown_custom_myCharacter.instance.dodgeChanceValue;
        Damage_meter_manager.instance.ResetAll();
    }
    /// <summary>
    /// Common equip steps plus the button update; Sword selects sword_available_upgrade_list in the
    /// weapon legend check.
    /// </summary>
    public void Equip_Sword_weapon()
    {
        // sword 무기를 equip (Atom Blade)
        TopDown_custom_myCharacter.instance.character_handle_weapon_script.ChangeWeapon(weapon_sword, "Sword");
        TopDown_custom_myCharacter.instance.player_weapon_type = Player_weapon_type.Sword;

        Button_interactable_controller(sword_button);

        TopDown_custom_myCharacter.instance.weapon_on = true;
        Damage_meter_manager.instance.ResetAll();
    }
    /// <summary>
    /// RocketLauncher is the type recorded for the howitzer, so the weapon legend check reads
    /// howitzer_available_upgrade_list.
    /// </summary>
    public void Equip_howitzer_weapon()
    {
        // howitzer 무기를 equip (Howitzer)
        TopDown_custom_myCharacter.instance.character_handle_weapon_script.ChangeWeapon(weapon_howitzer, "Howitzer");
        TopDown_custom_myCharacter.instance.player_weapon_type = Player_weapon_type.RocketLauncher;

        Button_interactable_controller(howitzer_button);

        TopDown_custom_myCharacter.instance.weapon_on = true;
        Damage_meter_manager.instance.ResetAll();
    }
}
