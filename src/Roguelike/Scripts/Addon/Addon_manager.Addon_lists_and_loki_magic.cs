    /*
     * Sorts addon ids into per-category lists (critical, bolt, ice, poison, remote bomb, drone),
     * works out which ids can be offered, updates those lists when an id is picked, and applies
     * the Loki magic effect. Ids are first grouped into total lists by their three-letter prefix
     * and the Addon_base components under addon_collector are gathered; Get_available_addon_ids
     * reads both, so it only adds ids once they are filled. Set_addon_upgrade_lists then moves ids
     * between a category's total and available lists, deciding by the last digit of the picked id.
     * OnLokisMagic switches the character to the basic spell, drops some ids from the available
     * lists, and subscribes RenewalLokiMagic to spell kills, which later grow the basic spell's
     * projectile count.
     */
    using System.Collections.Generic;
    using Dorsatra.Roguelike.TopDown_Custom;
    using UnityEngine;

    public partial class Addon_manager : MonoBehaviour
    {
        /// <summary>
        /// Resets the character to the basic spell if another skill is equipped, withdraws the
        /// listed ids from the available lists so they are no longer offered, shows the ALO_001
        /// buff, and starts counting spell kills through RenewalLokiMagic.
        /// </summary>
        public void OnLokisMagic()
        {
            // Only a non-basic equipped skill needs swapping out; if the basic spell is already
            // equipped, this block is skipped and only the list pruning and buff setup below run.
            if (current_equipped_skill_ability != TopDown_custom_myCharacter.instance.basicSpellAbility)
            {
                // Removes the outgoing skill's code from the active addon ids so it no longer
                // counts as active.
                for (int i = 0; i < current_activate_addons_ids_list.Count; i++)
                {
                    if (current_activate_addons_ids_list[i] == current_equipped_skill_ability.skill_code)
                        current_activate_addons_ids_list.Remove(current_activate_addons_ids_list[i]);
                }
                // The outgoing ability is disabled and loses its reload-spell flag before the
                // reference is replaced, because after the reassignment below this object can no
                // longer be reached through current_equipped_skill_ability.
                current_equipped_skill_ability.enabled = false;
                current_equipped_skill_ability.is_current_reload_spell = false;

                current_equipped_skill_ability = TopDown_custom_myCharacter.instance.basicSpellAbility;
                current_equipped_skill_ability.enabled = true;
                current_equipped_skill_ability.is_current_reload_spell = true;
                // ReObtainSkill runs on the basic spell after it is enabled and flagged as the
                // reload spell.
                current_equipped_skill_ability.ReObtainSkill();
                current_equipped_skill_ability.skill_code = TopDown_custom_myCharacter.instance.basicSpellAbility.skill_code;
                // CacheAbilities runs last, after the basic spell is enabled, so the character
                // caches the new state of its abilities.
                TopDown_custom_myCharacter.instance.CacheAbilities();
            }

            // Each match is removed and the index is stepped back, so the item that slides into
            // slot j is checked as well; for example, with two matching ids in a row at 2 and 3,
            // removing index 2 moves the second one to 2, and j-- makes the next pass look at 2
            // again.
            for (int j = 0; j < addon_critical_available_id_list.Count; j++)
            {
                if (SubstringLeft(addon_critical_available_id_list[j], 6) == "ACR_08")
                {
                    addon_critical_available_id_list.Remove(addon_critical_available_id_list[j]);
                    j--;
                }
            }

            for (int k = 0; k < addon_bolt_available_id_list.Count; k++)
            {
                if (SubstringLeft(addon_bolt_available_id_list[k], 6) == "ABO_08")
                {
                    addon_bolt_available_id_list.Remove(addon_bolt_available_id_list[k]);
                    k--;
                }
            }

            // The ice list is the only one pruned of two id groups, AIC_04 and AIC_08, in a single
            // pass.
            for (int l = 0; l < addon_ice_available_id_list.Count; l++)
            {
                if (SubstringLeft(addon_ice_available_id_list[l], 6) == "AIC_04")
                {
                    addon_ice_available_id_list.Remove(addon_ice_available_id_list[l]);
                    l--;
                }
                else if(SubstringLeft(addon_ice_available_id_list[l], 6) == "AIC_08")
                {
                    addon_ice_available_id_list.Remove(addon_ice_available_id_list[l]);
                    l--;
                }
            }

            for (int l = 0; l < addon_poison_available_id_list.Count; l++)
            {
                if(SubstringLeft(addon_poison_available_id_list[l],6) == "APO_08")
                {
                    addon_poison_available_id_list.Remove(addon_poison_available_id_list[l]);
                    l--;
                }
            }

            for (int l = 0; l < addon_drone_available_id_list.Count; l++)
            {
                if (SubstringLeft(addon_drone_available_id_list[l], 6) == "ADR_08")
                {
                    addon_drone_available_id_list.Remove(addon_drone_available_id_list[l]);
                    l--;
                }
            }

            for (int l = 0; l < addon_remoteBomb_available_id_list.Count; l++)
            {
                if (SubstringLeft(addon_remoteBomb_available_id_list[l], 6) == "ARE_08")
                {
                    addon_remoteBomb_available_id_list.Remove(addon_remoteBomb_available_id_list[l]);
                    l--;
                }
            }
            // The returned buff display is kept in lokiMagic so RenewalLokiMagic can update its
            // counters; the true argument is passed as given.
            lokiMagic = BuffPanel.instance.DisplayNoDurationBuff("ALO_001", true);


            // Delegate subscription adds one handler per call, so calling OnLokisMagic twice would
            // make each spell kill run RenewalLokiMagic twice.
            TopDown_custom_myCharacter.instance.Delegate_spell_kill += RenewalLokiMagic;
        }


        /// <summary>
        /// Counts spell kills and, when the count reaches lokiLevelUpCount, doubles the threshold,
        /// raises the level, clears the count and gives the basic spell one more projectile. For
        /// example, starting from a threshold of 5 and level 0, the fifth kill sets the threshold
        /// to 10, the level to 1 and the spread to (0,0,10); ten more kills then set the threshold
        /// to 20, the level to 2 and the spread to (0,0,20).
        /// </summary>
        public void RenewalLokiMagic()
        {
            lokiCount++;
            if (lokiCount >= lokiLevelUpCount)
            {
                lokiLevelUpCount *= 2;
                lokiGetLevelUpCount++;
                lokiCount = 0;
                // Projectile count grows by one per level, while the spread is set from the level
                // total rather than added to, so its z angle is always 10 times
                // lokiGetLevelUpCount.
                TopDown_custom_myCharacter.instance.basicSpellAbility.projectileNums += 1;
                TopDown_custom_myCharacter.instance.basicSpellAbility.Spread = new Vector3(0, 0, 10 * lokiGetLevelUpCount);
            }

            // lokiMagic is only assigned in OnLokisMagic, so the check skips the display update
            // whenever that buff reference is null.
            if(lokiMagic != null)
            {
                lokiMagic.SetCheckCount(lokiCount, lokiLevelUpCount, lokiGetLevelUpCount);
            }
        }

        /// <summary>
        /// Appends each database entity name to the total list chosen by its first three
        /// characters; names with any other prefix are ignored, and the lists are not cleared
        /// first, so a repeated call adds every name again.
        /// </summary>
        public void Get_total_addons_from_database()        
        {
            C_Addon_name_DT.ForEachEntity(entity =>
            {
                switch (SubstringLeft(entity.F_name, 3))
                {
                    case "ACR":
                        addon_critical_total_id_list.Add(entity.F_name);
                        break;
                    case "ABO":
                        addon_bolt_total_id_list.Add(entity.F_name);
                        break;
                    case "AIC":
                        addon_ice_total_id_list.Add(entity.F_name);
                        break;
                    case "APO":
                        addon_poison_total_id_list.Add(entity.F_name);
                        break;
                    case "ARE":
                        addon_remoteBomb_total_id_list.Add(entity.F_name);
                        break;
                    case "ADR":
                        addon_drone_total_id_list.Add(entity.F_name);
                        break;
                    default:
                        break;
                }
            });
        }

        /// <summary>
        /// GetComponentsInChildren includes addon_collector's own object and its descendants, and
        /// by default only active ones, so scripts on inactive children are not collected; results
        /// are appended without clearing the list.
        /// </summary>
        public void Get_all_addon_base_scripts()
        {
            Addon_base[] collecteds = addon_collector.GetComponentsInChildren<Addon_base>();
            for (int i = 0; i < collecteds.Length; i++)
            {
                all_addon_base_scripts.Add(collecteds[i]);
            }
        }

        /// <summary>
        /// Transform.Find with a plain name searches only direct children of addon_collector, and
        /// GetComponents reads just that child object, not its children; if no child is named
        /// Duo_collector, Find returns null and the GetComponents call throws.
        /// </summary>
        public void Get_all_duoAddonScripts()
        {
            Addon_base[] collecteds = addon_collector.transform.Find("Duo_collector").GetComponents<Addon_base>();
            for(int i = 0; i < collecteds.Length; i++)
            {
                all_duoAddon_scripts.Add(collecteds[i]);
            }
        }

        /// <summary>
        /// Runs the same two rules for each of the six categories. An id ending in 1 or 8 is added
        /// once if at least one collected script is neither legend nor duo and passes
        /// Check_requirement, and the id is neither active nor already available; the scripts are
        /// not matched to the id itself. An id ending in 7 is added only while no active id in any
        /// category ends in 7. Ids with other last digits are not added here and become available
        /// only through Set_addon_upgrade_lists.
        /// </summary>
        public void Get_available_addon_ids()
        {
            for (int i = 0; i < addon_critical_total_id_list.Count; i++)
            {
                if (addon_critical_total_id_list[i].EndsWith('1') || addon_critical_total_id_list[i].EndsWith('8'))
                {
                    for (int j = 0; j < all_addon_base_scripts.Count; j++)
                    {
                        // The Contains check on the available list stops the inner loop from
                        // adding the same id again when several scripts qualify.
                        if (!all_addon_base_scripts[j].is_legend_addon && !all_addon_base_scripts[j].is_duo_addon &&
                            all_addon_base_scripts[j].Check_requirement() &&
                            !current_activate_addons_ids_list.Contains(addon_critical_total_id_list[i]) &&
                            !addon_critical_available_id_list.Contains(addon_critical_total_id_list[i]))
                        {
                            addon_critical_available_id_list.Add(addon_critical_total_id_list[i]);
                        }
                    }
                }
                else if (addon_critical_total_id_list[i].EndsWith('7'))
                {
                    // The 7 test runs over the whole active list, so one active 7 id from any
                    // category blocks 7 ids in all six categories.
                    if (!current_activate_addons_ids_list.Exists(match => match.EndsWith('7')))
                    {
                        addon_critical_available_id_list.Add(addon_critical_total_id_list[i]);
                    }
                }
            }

            // Same rules as the critical block above, applied to the bolt lists.
            for (int j = 0; j < addon_bolt_total_id_list.Count; j++)
            {
                if (addon_bolt_total_id_list[j].EndsWith('1') || addon_bolt_total_id_list[j].EndsWith('8'))
                {
                    for (int k = 0; k < all_addon_base_scripts.Count; k++)
                    {
                        if (!all_addon_base_scripts[k].is_legend_addon && !all_addon_base_scripts[k].is_duo_addon &&
                            all_addon_base_scripts[k].Check_requirement() &&
                            !current_activate_addons_ids_list.Contains(addon_bolt_total_id_list[j]) &&
                            !addon_bolt_available_id_list.Contains(addon_bolt_total_id_list[j]))
                        {
                            addon_bolt_available_id_list.Add(addon_bolt_total_id_list[j]);
                        }
                    }
                }
                else if (addon_bolt_total_id_list[j].EndsWith('7'))
                {
                    if (!current_activate_addons_ids_list.Exists(match => match.EndsWith('7')))
                    {
                        addon_bolt_available_id_list.Add(addon_bolt_total_id_list[j]);
                    }
                }
            }

            for (int l = 0; l < addon_ice_total_id_list.Count; l++)
            {
                if (addon_ice_total_id_list[l].EndsWith('1') || addon_ice_total_id_list[l].EndsWith('8'))
                {
                    for (int m = 0; m < all_addon_base_scripts.Count; m++)
                    {
                        if (!all_addon_base_scripts[m].is_legend_addon && !all_addon_base_scripts[m].is_duo_addon &&
                            all_addon_base_scripts[m].Check_requirement() &&
                            !current_activate_addons_ids_list.Contains(addon_ice_total_id_list[l]) &&
                            !addon_ice_available_id_list.Contains(addon_ice_total_id_list[l]))
                        {
                            addon_ice_available_id_list.Add(addon_ice_total_id_list[l]);
                        }
                    }
                }
                else if (addon_ice_total_id_list[l].EndsWith('7'))
                {
                    if (!current_activate_addons_ids_list.Exists(match => match.EndsWith('7')))
                    {
                        addon_ice_available_id_list.Add(addon_ice_total_id_list[l]);
                    }
                }
            }

            for (int l = 0; l < addon_poison_total_id_list.Count; l++)
            {
                if (addon_poison_total_id_list[l].EndsWith('1') || addon_poison_total_id_list[l].EndsWith('8'))
                {
                    for (int m = 0; m < all_addon_base_scripts.Count; m++)
                    {
                        if (!all_addon_base_scripts[m].is_legend_addon && !all_addon_base_scripts[m].is_duo_addon &&
                            all_addon_base_scripts[m].Check_requirement() &&
                            !current_activate_addons_ids_list.Contains(addon_poison_total_id_list[l]) &&
                            !addon_poison_available_id_list.Contains(addon_poison_total_id_list[l]))
                        {
                            addon_poison_available_id_list.Add(addon_poison_total_id_list[l]);
                        }
                    }
                }
                else if (addon_poison_total_id_list[l].EndsWith('7'))
                {
                    if (!current_activate_addons_ids_list.Exists(match => match.EndsWith('7')))
                    {
                        addon_poison_available_id_list.Add(addon_poison_total_id_list[l]);
                    }
                }
            }

            for (int l = 0; l < addon_remoteBomb_total_id_list.Count; l++)
            {
                if (addon_remoteBomb_total_id_list[l].EndsWith('1') || addon_remoteBomb_total_id_list[l].EndsWith('8'))
                {
                    for (int m = 0; m < all_addon_base_scripts.Count; m++)
                    {
                        if (!all_addon_base_scripts[m].is_legend_addon && !all_addon_base_scripts[m].is_duo_addon &&
                            all_addon_base_scripts[m].Check_requirement() &&
                            !current_activate_addons_ids_list.Contains(addon_remoteBomb_total_id_list[l]) &&
                            !addon_remoteBomb_available_id_list.Contains(addon_remoteBomb_total_id_list[l]))
                        {
                            addon_remoteBomb_available_id_list.Add(addon_remoteBomb_total_id_list[l]);
                        }
                    }
                }
                else if (addon_remoteBomb_total_id_list[l].EndsWith('7'))
                {
                    if (!current_activate_addons_ids_list.Exists(match => match.EndsWith('7')))
                    {
                        addon_remoteBomb_available_id_list.Add(addon_remoteBomb_total_id_list[l]);
                    }
                }
            }

            for (int l = 0; l < addon_drone_total_id_list.Count; l++)
            {
                if (addon_drone_total_id_list[l].EndsWith('1') || addon_drone_total_id_list[l].EndsWith('8'))
                {
                    for (int m = 0; m < all_addon_base_scripts.Count; m++)
                    {
                        if (!all_addon_base_scripts[m].is_legend_addon && !all_addon_base_scripts[m].is_duo_addon &&
                            all_addon_base_scripts[m].Check_requirement() &&
                            !current_activate_addons_ids_list.Contains(addon_drone_total_id_list[l]) &&
                            !addon_drone_available_id_list.Contains(addon_drone_total_id_list[l]))
                        {
                            addon_drone_available_id_list.Add(addon_drone_total_id_list[l]);
                        }
                    }
                }
                else if (addon_drone_total_id_list[l].EndsWith('7'))
                {
                    if (!current_activate_addons_ids_list.Exists(match => match.EndsWith('7')))
                    {
                        addon_drone_available_id_list.Add(addon_drone_total_id_list[l]);
                    }
                }
            }
        }

        /// <summary>
        /// Records upgrade_id as active, then changes the available list by the id's last digit,
        /// using the id's six-character SubstringLeft value to find sibling entries in total_list.
        /// Contains matches that value anywhere in the entry, not only at its start.
        /// </summary>
        public void Set_addon_upgrade_lists(List<string> total_list, List<string> available_list, string upgrade_id)
        {
            current_activate_addons_ids_list.Add(upgrade_id);
            total_active_nodes_id_list.Add(upgrade_id);
            // An id ending in 8 stays in the available list after being picked, so it can be
            // offered again; every other id is removed once taken.
            if(!upgrade_id.EndsWith('8'))
                available_list.Remove(upgrade_id);
            // Picking an id ending in 1 opens every sibling except those ending in 4 or 1, so the
            // 2 and 3 choices appear, along with any other endings such as 7 or 8.
            if (upgrade_id.EndsWith('1'))
            {
                for (int i = 0; i < total_list.Count; i++)
                {
                    if (total_list[i].Contains(SubstringLeft(upgrade_id, 6)) &&
                        !total_list[i].EndsWith('4') && !total_list[i].EndsWith('1'))
                    {
                        available_list.Add(total_list[i]);
                    }
                }
                return;
            }

            else if (upgrade_id.EndsWith('2') || upgrade_id.EndsWith('3'))
            {
                // Picking 2 removes sibling 3 and opens sibling 4, and picking 3 does the reverse,
                // so 2 and 3 exclude each other and either one leads to 4.
                if(upgrade_id.EndsWith('2'))
                {
                    for (int j = 0; j < total_list.Count; j++)
                    {
                        if (total_list[j].Contains(SubstringLeft(upgrade_id, 6)))
                        {
                            if (total_list[j].EndsWith('3'))
                            {
                                available_list.Remove(total_list[j]);
                            }
                            else if (total_list[j].EndsWith('4'))
                            {
                                available_list.Add(total_list[j]);
                            }
                        }

                    }
                    return;
                }
                else
                {
                    for (int j = 0; j < total_list.Count; j++)
                    {
                        if (total_list[j].Contains(SubstringLeft(upgrade_id, 6)))
                        {
                            if (total_list[j].EndsWith('2'))
                            {
                                available_list.Remove(total_list[j]);
                            }
                            else if (total_list[j].EndsWith('4'))
                            {
                                available_list.Add(total_list[j]);
                            }
                        }

                    }
                    return;
                }
                
            }
            else if (upgrade_id.EndsWith('7'))
            {
                // Picking an id ending in 7 opens siblings that end in neither 7 nor 4; ids with
                // any other last digit, including 4 and 8, are only recorded above and open
                // nothing.
                for (int k = 0; k < total_list.Count; k++)
                {
                    if (total_list[k].Contains(SubstringLeft(upgrade_id, 6)) &&
                        !total_list[k].EndsWith('7') && !total_list[k].EndsWith('4'))
                    {
                        available_list.Add(total_list[k]);
                    }
                }
            }
        }

    }
