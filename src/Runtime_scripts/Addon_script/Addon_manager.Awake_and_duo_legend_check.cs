/*
 * Keeps the lists of addon ids that can still be offered in step with the addons already taken,
 * and sets up the addon manager when its object wakes. Check_DuoAndLegend is called with a newly
 * taken id; if its partner is already active, it adds a combination id either to one family's
 * available list (same-family pairs) or to both families' lists (cross-family ADU pairs).
 * Setting_duo_addon then records a chosen combination as active and strips it from the two lists,
 * and that active record is what stops Check_DuoAndLegend from offering it again. Awake registers
 * the singleton, loads addon and weapon data and seeds per-type legend and duo flags, while
 * SetAddonsWeight rebuilds a weighted picker over addon types from character stats, with the set
 * of types depending on gameVersion. The remaining methods read localized tag texts from
 * BGDatabase tables, prune certain ids from two available lists, reset the global DOTween state on
 * enable and raise the legend pop-up weight when a saved flag is set.
 */
using Dorsatra.Roguelike;
using Dorsatra.Roguelike.TopDown_Custom;
using Dorsatra.Util;
using BansheeGz.BGDatabase;
using DG.Tweening;
using MoreMountains.Tools;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
///  <para>모든 애드온 UI를 관리하는 매니저 스크립트</para>
///  <para> 각 애드온을 강화하고, 개별 애드온 네이밍과 설명 텍스트를 제작하고
///  , 선택한 애드온 ID를 갖고있는다 </para>
///   </summary>
public partial class Addon_manager : MonoBehaviour {

	/// <summary>  
	/// <para>애드온 듀얼 체크 / ex) 무기 레어(크리티컬) + 무기 레어(볼트)의 경우</para>
	/// <para>-> duo 애드온의 이펙트를 발생시켜줄 조합 체크 스크립트</para>
	/// </summary>  
	public void Check_DuoAndLegend(string upgrade_id) {
		
		// Only one branch of this else-if chain runs per call, chosen by the id just taken, and an
		// id that matches no branch changes nothing. Each branch tests for partners already in
		// current_activate_addons_ids_list, so the partner must have been taken earlier. Every
		// pairing is written out in both partners' branches, so the combination appears whichever
		// of the two is picked second.
		if(upgrade_id == "ACR_014") {
                // Same-family pair: ACR_014 with ACR_024 already active unlocks ACR_035, in the
                // critical list only. The whole test is a single condition, so nothing happens
                // when ACR_035 is already active or already offered.
                if (current_activate_addons_ids_list.Contains("ACR_024") && !current_activate_addons_ids_list.Contains("ACR_035")
                   && !addon_critical_available_id_list.Contains("ACR_035")) {
                    addon_critical_available_id_list.Add("ACR_035");
                }


                // Cross-family pair: ACR_014 with ARE_054 unlocks ADU_036 in both the critical and
                // remote-bomb lists. For example, if ARE_054 is taken first and ACR_014 second,
                // this branch finds ARE_054 active and ADU_036 not active, so ADU_036 is added to
                // both lists.
                if (current_activate_addons_ids_list.Contains("ARE_054") && !current_activate_addons_ids_list.Contains("ADU_036")) {
                if (!addon_critical_available_id_list.Contains("ADU_036")) {
                    addon_critical_available_id_list.Add("ADU_036");
                }

                // The two inner checks are independent, so if ADU_036 is already in the critical
                // list it is still added to the remote-bomb list, and neither list gets a
                // duplicate.
                if (!addon_remoteBomb_available_id_list.Contains("ADU_036")
                    ) {
                    addon_remoteBomb_available_id_list.Add("ADU_036");
                }

            }


                // ACR_014 with APO_014 unlocks ADU_056 for the critical and poison lists; the
                // APO_014 branch holds the mirror check.
                if (current_activate_addons_ids_list.Contains("APO_014") && !current_activate_addons_ids_list.Contains("ADU_056")) {
                if (!addon_critical_available_id_list.Contains("ADU_056")) {
                    addon_critical_available_id_list.Add("ADU_056");
                }

                if (!addon_poison_available_id_list.Contains("ADU_056")
                    ) {
                    addon_poison_available_id_list.Add("ADU_056");
                }
            }
            }


            else if (upgrade_id == "ACR_024") {
                // Mirror of the ACR_014 test for ACR_035. ACR_024 also pairs with ABO_024 below to
                // offer ADU_016 in the critical and bolt lists.
                if (current_activate_addons_ids_list.Contains("ACR_014") && !current_activate_addons_ids_list.Contains("ACR_035")
                    && !addon_critical_available_id_list.Contains("ACR_035")) {
                    addon_critical_available_id_list.Add("ACR_035");
                }

                if (current_activate_addons_ids_list.Contains("ABO_024") && !current_activate_addons_ids_list.Contains("ADU_016")) {
                if (!addon_critical_available_id_list.Contains("ADU_016")) {
                    addon_critical_available_id_list.Add("ADU_016");
                }

                    if (!addon_bolt_available_id_list.Contains("ADU_016")) {
                        addon_bolt_available_id_list.Add("ADU_016");
                    }
                }
            }


            else if (upgrade_id == "ACR_044") {
                // ACR_044 and ACR_054 form the second critical same-family pair, unlocking
                // ACR_065. ACR_044 also pairs with ARE_024 for ADU_126 and with AIC_014 for
                // ADU_106.
                if (current_activate_addons_ids_list.Contains("ACR_054") && !current_activate_addons_ids_list.Contains("ACR_065")
                    && !addon_critical_available_id_list.Contains("ACR_065")) {
                    addon_critical_available_id_list.Add("ACR_065");
                }

                if (current_activate_addons_ids_list.Contains("ARE_024") && !current_activate_addons_ids_list.Contains("ADU_126")) {
                if (!addon_critical_available_id_list.Contains("ADU_126")) {
                    addon_critical_available_id_list.Add("ADU_126");
                }

                    if (!addon_remoteBomb_available_id_list.Contains("ADU_126")) {
                        addon_remoteBomb_available_id_list.Add("ADU_126");
                    }
                }


                if (current_activate_addons_ids_list.Contains("AIC_014") && !current_activate_addons_ids_list.Contains("ADU_106")) {
                if (!addon_critical_available_id_list.Contains("ADU_106")) {
                    addon_critical_available_id_list.Add("ADU_106");
                }

                    if (!addon_ice_available_id_list.Contains("ADU_106")) {
                        addon_ice_available_id_list.Add("ADU_106");
                    }
                }
            }


            else if (upgrade_id == "ACR_054") {
                // ACR_054 completes ACR_065 with ACR_044, and with ADR_024 unlocks ADU_116 for the
                // critical and drone lists.
                if (current_activate_addons_ids_list.Contains("ACR_044") && !current_activate_addons_ids_list.Contains("ACR_065")
                    && !addon_critical_available_id_list.Contains("ACR_065")) {
                    addon_critical_available_id_list.Add("ACR_065");
                }

                if (current_activate_addons_ids_list.Contains("ADR_024") && !current_activate_addons_ids_list.Contains("ADU_116")) {
                if (!addon_critical_available_id_list.Contains("ADU_116")) {
                    addon_critical_available_id_list.Add("ADU_116");
                }

                    if (!addon_drone_available_id_list.Contains("ADU_116")) {
                        addon_drone_available_id_list.Add("ADU_116");
                    }
                }
            }





            else if (upgrade_id == "ABO_014") {
                // Bolt family: ABO_014 with ABO_024 unlocks ABO_035. ABO_014 also pairs with
                // ARE_044 for ADU_026 (bolt and remote-bomb) and with APO_024 for ADU_046 (bolt
                // and poison).
                if (current_activate_addons_ids_list.Contains("ABO_024") && !current_activate_addons_ids_list.Contains("ABO_035")
                    && !addon_bolt_available_id_list.Contains("ABO_035")) {
                    addon_bolt_available_id_list.Add("ABO_035");
                }

                if (current_activate_addons_ids_list.Contains("ARE_044") && !current_activate_addons_ids_list.Contains("ADU_026")) {
                if (!addon_bolt_available_id_list.Contains("ADU_026")) {
                    addon_bolt_available_id_list.Add("ADU_026");
                }

                    if (!addon_remoteBomb_available_id_list.Contains("ADU_026")) {
                        addon_remoteBomb_available_id_list.Add("ADU_026");
                    }
                }

                if (current_activate_addons_ids_list.Contains("APO_024") && !current_activate_addons_ids_list.Contains("ADU_046")) {
                if (!addon_bolt_available_id_list.Contains("ADU_046")) {
                    addon_bolt_available_id_list.Add("ADU_046");
                }

                    if (!addon_poison_available_id_list.Contains("ADU_046")) {
                        addon_poison_available_id_list.Add("ADU_046");
                    }
                }
            }

            else if (upgrade_id == "ABO_024") {
                // ABO_024 mirrors ABO_035 and pairs with ACR_024 for ADU_016, the same result the
                // ACR_024 branch offers.
                if (current_activate_addons_ids_list.Contains("ABO_014") && !current_activate_addons_ids_list.Contains("ABO_035")
                    && !addon_bolt_available_id_list.Contains("ABO_035")) {
                    addon_bolt_available_id_list.Add("ABO_035");
                }

                if (current_activate_addons_ids_list.Contains("ACR_024") && !current_activate_addons_ids_list.Contains("ADU_016")) {
                if (!addon_critical_available_id_list.Contains("ADU_016")) {
                    addon_critical_available_id_list.Add("ADU_016");
                }

                    if (!addon_bolt_available_id_list.Contains("ADU_016")) {
                        addon_bolt_available_id_list.Add("ADU_016");
                    }
                }
            }


            else if (upgrade_id == "ABO_044") {
                // ABO_044 with ABO_054 unlocks ABO_065. It also pairs with APO_054 for ADU_136 and
                // with ADR_044 for ADU_166, each added to the bolt list plus the partner family's
                // list.
                if (current_activate_addons_ids_list.Contains("ABO_054") && !current_activate_addons_ids_list.Contains("ABO_065")
                    && !addon_bolt_available_id_list.Contains("ABO_065")
                    ) {
                    addon_bolt_available_id_list.Add("ABO_065");
                }

                if (current_activate_addons_ids_list.Contains("APO_054") && !current_activate_addons_ids_list.Contains("ADU_136")) {
                if (!addon_poison_available_id_list.Contains("ADU_136")) {
                    addon_poison_available_id_list.Add("ADU_136");
                }

                    if (!addon_bolt_available_id_list.Contains("ADU_136")) {
                        addon_bolt_available_id_list.Add("ADU_136");
                    }
                }


                if (current_activate_addons_ids_list.Contains("ADR_044") && !current_activate_addons_ids_list.Contains("ADU_166")) {
                if (!addon_drone_available_id_list.Contains("ADU_166")) {
                    addon_drone_available_id_list.Add("ADU_166");
                }

                    if (!addon_bolt_available_id_list.Contains("ADU_166")) {
                        addon_bolt_available_id_list.Add("ADU_166");
                    }
                }
            }

            else if (upgrade_id == "ABO_054") {
                // ABO_054 mirrors ABO_065 and pairs with AIC_044 for ADU_146 in the ice and bolt
                // lists.
                if (current_activate_addons_ids_list.Contains("ABO_044") && !current_activate_addons_ids_list.Contains("ABO_065")
                    && !addon_bolt_available_id_list.Contains("ABO_065")
                    ) {
                    addon_bolt_available_id_list.Add("ABO_065");
                }

                if (current_activate_addons_ids_list.Contains("AIC_044") && !current_activate_addons_ids_list.Contains("ADU_146")) {
                if (!addon_ice_available_id_list.Contains("ADU_146")) {
                    addon_ice_available_id_list.Add("ADU_146");
                }

                    if (!addon_bolt_available_id_list.Contains("ADU_146")) {
                        addon_bolt_available_id_list.Add("ADU_146");
                    }
                }
            }



            else if (upgrade_id == "AIC_014") {
                // Ice family: AIC_014 with AIC_024 unlocks AIC_035. AIC_014 also mirrors ADU_106
                // with ACR_044 and pairs with ADR_014 for ADU_086 in the drone and ice lists.
                if (current_activate_addons_ids_list.Contains("AIC_024") && !current_activate_addons_ids_list.Contains("AIC_035")
                    && !addon_ice_available_id_list.Contains("AIC_035")
                    ) {
                    addon_ice_available_id_list.Add("AIC_035");
                }

                if (current_activate_addons_ids_list.Contains("ACR_044") && !current_activate_addons_ids_list.Contains("ADU_106")) {
                if (!addon_critical_available_id_list.Contains("ADU_106")) {
                    addon_critical_available_id_list.Add("ADU_106");
                }

                    if (!addon_ice_available_id_list.Contains("ADU_106")) {
                        addon_ice_available_id_list.Add("ADU_106");
                    }
                }

                if (current_activate_addons_ids_list.Contains("ADR_014") && !current_activate_addons_ids_list.Contains("ADU_086")) {
                if (!addon_drone_available_id_list.Contains("ADU_086")) {
                    addon_drone_available_id_list.Add("ADU_086");
                }

                    if (!addon_ice_available_id_list.Contains("ADU_086")) {
                        addon_ice_available_id_list.Add("ADU_086");
                    }
                }
            }

            else if (upgrade_id == "AIC_024") {
                // AIC_024 mirrors AIC_035 and pairs with ARE_024 for ADU_076 in the remote-bomb
                // and ice lists.
                if (current_activate_addons_ids_list.Contains("AIC_014") && !current_activate_addons_ids_list.Contains("AIC_035")
                    && !addon_ice_available_id_list.Contains("AIC_035")) {
                    addon_ice_available_id_list.Add("AIC_035");
                }

                if (current_activate_addons_ids_list.Contains("ARE_024") && !current_activate_addons_ids_list.Contains("ADU_076")) {
                if (!addon_remoteBomb_available_id_list.Contains("ADU_076")) {
                    addon_remoteBomb_available_id_list.Add("ADU_076");
                }

                    if (!addon_ice_available_id_list.Contains("ADU_076")) {
                        addon_ice_available_id_list.Add("ADU_076");
                    }
                }
            }

            else if (upgrade_id == "AIC_044") {
                // AIC_044 with AIC_054 unlocks AIC_065, and mirrors ADU_146 with ABO_054.
                if (current_activate_addons_ids_list.Contains("AIC_054") && !current_activate_addons_ids_list.Contains("AIC_065")
                    && !addon_ice_available_id_list.Contains("AIC_065")) {
                    addon_ice_available_id_list.Add("AIC_065");
                }

                if (current_activate_addons_ids_list.Contains("ABO_054") && !current_activate_addons_ids_list.Contains("ADU_146")) {
                if (!addon_bolt_available_id_list.Contains("ADU_146")) {
                    addon_bolt_available_id_list.Add("ADU_146");
                }

                    if (!addon_ice_available_id_list.Contains("ADU_146")) {
                        addon_ice_available_id_list.Add("ADU_146");
                    }
                }
            }

            else if (upgrade_id == "AIC_054") {
                // AIC_054 mirrors AIC_065. It pairs with APO_044 for ADU_156 (poison and ice) and
                // with ADR_054 for ADU_176 (drone and ice).
                if (current_activate_addons_ids_list.Contains("AIC_044") && !current_activate_addons_ids_list.Contains("AIC_065")
                    && !addon_ice_available_id_list.Contains("AIC_065")) {
                    addon_ice_available_id_list.Add("AIC_065");
                }

                if (current_activate_addons_ids_list.Contains("APO_044") && !current_activate_addons_ids_list.Contains("ADU_156")) {
                if (!addon_poison_available_id_list.Contains("ADU_156")) {
                    addon_poison_available_id_list.Add("ADU_156");
                }

                    if (!addon_ice_available_id_list.Contains("ADU_156")) {
                        addon_ice_available_id_list.Add("ADU_156");
                    }
                }

                if (current_activate_addons_ids_list.Contains("ADR_054") && !current_activate_addons_ids_list.Contains("ADU_176")) {
                if (!addon_drone_available_id_list.Contains("ADU_176")) {
                    addon_drone_available_id_list.Add("ADU_176");
                }

                    if (!addon_ice_available_id_list.Contains("ADU_176")) {
                        addon_ice_available_id_list.Add("ADU_176");
                    }
                }
            }



            else if (upgrade_id == "APO_014") {
                // Poison family: APO_014 with APO_024 unlocks APO_035. APO_014 mirrors ADU_056
                // with ACR_014 and pairs with ARE_054 for ADU_066 in the poison and remote-bomb
                // lists.
                if (current_activate_addons_ids_list.Contains("APO_024") && !current_activate_addons_ids_list.Contains("APO_035")
                    && !addon_poison_available_id_list.Contains("APO_035")
                    ) {
                    addon_poison_available_id_list.Add("APO_035");
                }

                if (current_activate_addons_ids_list.Contains("ACR_014") && !current_activate_addons_ids_list.Contains("ADU_056")) {
                if (!addon_poison_available_id_list.Contains("ADU_056")) {
                    addon_poison_available_id_list.Add("ADU_056");
                }

                    if (!addon_critical_available_id_list.Contains("ADU_056")) {
                        addon_critical_available_id_list.Add("ADU_056");
                    }
                }

                if (current_activate_addons_ids_list.Contains("ARE_054") && !current_activate_addons_ids_list.Contains("ADU_066")) {
                if (!addon_poison_available_id_list.Contains("ADU_066")) {
                    addon_poison_available_id_list.Add("ADU_066");
                }

                    if (!addon_remoteBomb_available_id_list.Contains("ADU_066")) {
                        addon_remoteBomb_available_id_list.Add("ADU_066");
                    }
                }
            }

            else if (upgrade_id == "APO_024") {
                // APO_024 mirrors APO_035, and mirrors ADU_046 with ABO_014.
                if (current_activate_addons_ids_list.Contains("APO_014") && !current_activate_addons_ids_list.Contains("APO_035")
                    && !addon_poison_available_id_list.Contains("APO_035")) {
                    addon_poison_available_id_list.Add("APO_035");
                }

                if (current_activate_addons_ids_list.Contains("ABO_014") && !current_activate_addons_ids_list.Contains("ADU_046")) {
                if (!addon_poison_available_id_list.Contains("ADU_046")) {
                    addon_poison_available_id_list.Add("ADU_046");
                }

                    if (!addon_bolt_available_id_list.Contains("ADU_046")) {
                        addon_bolt_available_id_list.Add("ADU_046");
                    }
                }
            }

            else if (upgrade_id == "APO_044") {
                // APO_044 with APO_054 unlocks APO_065, and mirrors ADU_156 with AIC_054.
                if (current_activate_addons_ids_list.Contains("APO_054") && !current_activate_addons_ids_list.Contains("APO_065")
                    && !addon_poison_available_id_list.Contains("APO_065")) {
                    addon_poison_available_id_list.Add("APO_065");
                }

                if (current_activate_addons_ids_list.Contains("AIC_054") && !current_activate_addons_ids_list.Contains("ADU_156")) {
                if (!addon_poison_available_id_list.Contains("ADU_156")) {
                    addon_poison_available_id_list.Add("ADU_156");
                }

                    if (!addon_ice_available_id_list.Contains("ADU_156")) {
                        addon_ice_available_id_list.Add("ADU_156");
                    }
                }
            }

            else if (upgrade_id == "APO_054") {
                // APO_054 mirrors APO_065 and ADU_136 with ABO_044. It also pairs with ADR_044 for
                // ADU_186 in the poison and drone lists.
                if (current_activate_addons_ids_list.Contains("APO_044") && !current_activate_addons_ids_list.Contains("APO_065")
                    && !addon_poison_available_id_list.Contains("APO_065")) {
                    addon_poison_available_id_list.Add("APO_065");
                }

                if (current_activate_addons_ids_list.Contains("ABO_044") && !current_activate_addons_ids_list.Contains("ADU_136")) {
                if (!addon_poison_available_id_list.Contains("ADU_136")) {
                    addon_poison_available_id_list.Add("ADU_136");
                }

                    if (!addon_bolt_available_id_list.Contains("ADU_136")) {
                        addon_bolt_available_id_list.Add("ADU_136");
                    }
                }

                if (current_activate_addons_ids_list.Contains("ADR_044") && !current_activate_addons_ids_list.Contains("ADU_186")) {
                if (!addon_poison_available_id_list.Contains("ADU_186")) {
                    addon_poison_available_id_list.Add("ADU_186");
                }

                    if (!addon_drone_available_id_list.Contains("ADU_186")) {
                        addon_drone_available_id_list.Add("ADU_186");
                    }
                }
            }



            else if (upgrade_id == "ARE_014") {
                // Remote-bomb family: ARE_014 with ARE_024 unlocks ARE_035, and ARE_014 with
                // ADR_024 unlocks ADU_096 for the drone and remote-bomb lists.
                if (current_activate_addons_ids_list.Contains("ARE_024") && !current_activate_addons_ids_list.Contains("ARE_035")
                    && !addon_remoteBomb_available_id_list.Contains("ARE_035")
                    ) {
                    addon_remoteBomb_available_id_list.Add("ARE_035");
                }

                if (current_activate_addons_ids_list.Contains("ADR_024") && !current_activate_addons_ids_list.Contains("ADU_096")) {
                if (!addon_drone_available_id_list.Contains("ADU_096")) {
                    addon_drone_available_id_list.Add("ADU_096");
                }

                    if (!addon_remoteBomb_available_id_list.Contains("ADU_096")) {
                        addon_remoteBomb_available_id_list.Add("ADU_096");
                    }
                }
            }

            else if (upgrade_id == "ARE_024") {
                // ARE_024 mirrors ARE_035, ADU_126 with ACR_044 and ADU_076 with AIC_024.
                if (current_activate_addons_ids_list.Contains("ARE_014") && !current_activate_addons_ids_list.Contains("ARE_035")
                    && !addon_remoteBomb_available_id_list.Contains("ARE_035")) {
                    addon_remoteBomb_available_id_list.Add("ARE_035");
                }

                if (current_activate_addons_ids_list.Contains("ACR_044") && !current_activate_addons_ids_list.Contains("ADU_126")) {
                if (!addon_critical_available_id_list.Contains("ADU_126")) {
                    addon_critical_available_id_list.Add("ADU_126");
                }

                    if (!addon_remoteBomb_available_id_list.Contains("ADU_126")) {
                        addon_remoteBomb_available_id_list.Add("ADU_126");
                    }
                }

                if (current_activate_addons_ids_list.Contains("AIC_024") && !current_activate_addons_ids_list.Contains("ADU_076")) {
                if (!addon_ice_available_id_list.Contains("ADU_076")) {
                    addon_ice_available_id_list.Add("ADU_076");
                }

                    if (!addon_remoteBomb_available_id_list.Contains("ADU_076")) {
                        addon_remoteBomb_available_id_list.Add("ADU_076");
                    }
                }
            }

            else if (upgrade_id == "ARE_044") {
                // ARE_044 with ARE_054 unlocks ARE_065, and mirrors ADU_026 with ABO_014.
                if (current_activate_addons_ids_list.Contains("ARE_054") && !current_activate_addons_ids_list.Contains("ARE_065")
                    && !addon_remoteBomb_available_id_list.Contains("ARE_065")) {
                    addon_remoteBomb_available_id_list.Add("ARE_065");
                }

                if (current_activate_addons_ids_list.Contains("ABO_014") && !current_activate_addons_ids_list.Contains("ADU_026")) {
                if (!addon_bolt_available_id_list.Contains("ADU_026")) {
                    addon_bolt_available_id_list.Add("ADU_026");
                }

                    if (!addon_remoteBomb_available_id_list.Contains("ADU_026")) {
                        addon_remoteBomb_available_id_list.Add("ADU_026");
                    }
                }
            }

            else if (upgrade_id == "ARE_054") {
                // ARE_054 mirrors ARE_065, ADU_036 with ACR_014 and ADU_066 with APO_014.
                if (current_activate_addons_ids_list.Contains("ARE_044") && !current_activate_addons_ids_list.Contains("ARE_065")
                    && !addon_remoteBomb_available_id_list.Contains("ARE_065")) {
                    addon_remoteBomb_available_id_list.Add("ARE_065");
                }

                if (current_activate_addons_ids_list.Contains("ACR_014") && !current_activate_addons_ids_list.Contains("ADU_036")) {
                if (!addon_critical_available_id_list.Contains("ADU_036")) {
                    addon_critical_available_id_list.Add("ADU_036");
                }

                    if (!addon_remoteBomb_available_id_list.Contains("ADU_036")) {
                        addon_remoteBomb_available_id_list.Add("ADU_036");
                    }
                }

                if (current_activate_addons_ids_list.Contains("APO_014") && !current_activate_addons_ids_list.Contains("ADU_066")) {
                if (!addon_poison_available_id_list.Contains("ADU_066")) {
                    addon_poison_available_id_list.Add("ADU_066");
                }

                    if (!addon_remoteBomb_available_id_list.Contains("ADU_066")) {
                        addon_remoteBomb_available_id_list.Add("ADU_066");
                    }
                }
            }




            else if (upgrade_id == "ADR_014") {
                // Drone family: ADR_014 with ADR_024 unlocks ADR_035, and ADR_014 mirrors ADU_086
                // with AIC_014.
                if (current_activate_addons_ids_list.Contains("ADR_024") && !current_activate_addons_ids_list.Contains("ADR_035")
                    && !addon_drone_available_id_list.Contains("ADR_035")
                    ) {
                    addon_drone_available_id_list.Add("ADR_035");
                }

                if (current_activate_addons_ids_list.Contains("AIC_014") && !current_activate_addons_ids_list.Contains("ADU_086")) {
                if (!addon_ice_available_id_list.Contains("ADU_086")) {
                    addon_ice_available_id_list.Add("ADU_086");
                }

                    if (!addon_drone_available_id_list.Contains("ADU_086")) {
                        addon_drone_available_id_list.Add("ADU_086");
                    }
                }
            }

            else if (upgrade_id == "ADR_024") {
                // ADR_024 mirrors ADR_035, ADU_096 with ARE_014 and ADU_116 with ACR_054.
                if (current_activate_addons_ids_list.Contains("ADR_014") && !current_activate_addons_ids_list.Contains("ADR_035")
                    && !addon_drone_available_id_list.Contains("ADR_035")) {
                    addon_drone_available_id_list.Add("ADR_035");
                }

                if (current_activate_addons_ids_list.Contains("ARE_014") && !current_activate_addons_ids_list.Contains("ADU_096")) {
                if (!addon_remoteBomb_available_id_list.Contains("ADU_096")) {
                    addon_remoteBomb_available_id_list.Add("ADU_096");
                }

                    if (!addon_drone_available_id_list.Contains("ADU_096")) {
                        addon_drone_available_id_list.Add("ADU_096");
                    }
                }

                if (current_activate_addons_ids_list.Contains("ACR_054") && !current_activate_addons_ids_list.Contains("ADU_116")) {
                if (!addon_critical_available_id_list.Contains("ADU_116")) {
                    addon_critical_available_id_list.Add("ADU_116");
                }

                    if (!addon_drone_available_id_list.Contains("ADU_116")) {
                        addon_drone_available_id_list.Add("ADU_116");
                    }
                }
            }

            else if (upgrade_id == "ADR_044") {
                // ADR_044 with ADR_054 unlocks ADR_065. It mirrors ADU_166 with ABO_044 and
                // ADU_186 with APO_054.
                if (current_activate_addons_ids_list.Contains("ADR_054") && !current_activate_addons_ids_list.Contains("ADR_065")
                    && !addon_drone_available_id_list.Contains("ADR_065")) {
                    addon_drone_available_id_list.Add("ADR_065");
                }

                if (current_activate_addons_ids_list.Contains("ABO_044") && !current_activate_addons_ids_list.Contains("ADU_166")) {
                if (!addon_bolt_available_id_list.Contains("ADU_166")) {
                    addon_bolt_available_id_list.Add("ADU_166");
                }

                    if (!addon_drone_available_id_list.Contains("ADU_166")) {
                        addon_drone_available_id_list.Add("ADU_166");
                    }
                }

                if (current_activate_addons_ids_list.Contains("APO_054") && !current_activate_addons_ids_list.Contains("ADU_186")) {
                if (!addon_poison_available_id_list.Contains("ADU_186")) {
                    addon_poison_available_id_list.Add("ADU_186");
                }

                    if (!addon_drone_available_id_list.Contains("ADU_186")) {
                        addon_drone_available_id_list.Add("ADU_186");
                    }
                }
            }

            else if (upgrade_id == "ADR_054") {
                // ADR_054 mirrors ADR_065 and ADU_176 with AIC_054. This is the last branch, so
                // any other id falls through with no change.
                if (current_activate_addons_ids_list.Contains("ADR_044") && !current_activate_addons_ids_list.Contains("ADR_065")
                    && !addon_drone_available_id_list.Contains("ADR_065")) {
                    addon_drone_available_id_list.Add("ADR_065");
                }

                if (current_activate_addons_ids_list.Contains("AIC_054") && !current_activate_addons_ids_list.Contains("ADU_176")) {
                if (!addon_ice_available_id_list.Contains("ADU_176")) {
                    addon_ice_available_id_list.Add("ADU_176");
                }

                    if (!addon_drone_available_id_list.Contains("ADU_176")) {
                        addon_drone_available_id_list.Add("ADU_176");
                    }
                }
            }

		
	}

    //현재 선택한 애드온 리스트와 전체 노드 리스트에 새로 선택한 듀오 애드온 id를 추가하고
    //두 선택 가능 애드온 리스트에서 해당 듀오 애드온 id를 삭제한다.
    public void Setting_duo_addon(List<string> addon_1_list,
                                          List<string> addon_2_list, string duo_addon){
	 
        // Adding the id here is what later makes Check_DuoAndLegend skip this combination, because
        // every pairing test excludes ids already in current_activate_addons_ids_list. Add does
        // not check for duplicates, so each call appends one entry.
        current_activate_addons_ids_list.Add(duo_addon);

        // total_active_nodes_id_list receives the same id, so both records of taken addons grow
        // together.
        total_active_nodes_id_list.Add(duo_addon);
        // Remove drops only the first occurrence. For a cross-family result, the ids to strip are
        // in the two families' lists that Check_DuoAndLegend filled, such as critical and
        // remote-bomb for ADU_036.
        if (addon_1_list.Contains(duo_addon)) {
            addon_1_list.Remove(duo_addon);

        }
        // Either list may lack the id. The Contains guard then skips only that removal, and the
        // other list is still handled.
        if (addon_2_list.Contains(duo_addon)) {
            addon_2_list.Remove(duo_addon);
        }
     }

    public string Get_tagName_localized_texts(string tagName) {
		 
		 
		 // GetEntity looks up a row of the Tag_name_DT table by name, so tagName must match an
		 // entity name in that table.
		 BGEntity entity = BGRepo.I["Tag_name_DT"].GetEntity(tagName);
		 // The language id for the current setting names the field to read, so each supported
		 // language needs a string field of that name in the table.
		 string str_data2 = Infinity_mode_data_manager.Get_langage_id(Settings_static_data.lang);
		 // Get<string> reads that field, giving the tag name in the player's current language.
		 string retrun_str = entity.Get<string>(str_data2);

		return retrun_str;
	}

	public string Get_tagDescription_localized_texts(string tagName) {
		 
		// Same lookup as the tag-name method, but against Tag_description_DT, returning the tag's
		// description in the current language.
		BGEntity entity = BGRepo.I["Tag_description_DT"].GetEntity(tagName);
		string str_data2 = Infinity_mode_data_manager.Get_langage_id(Settings_static_data.lang);
		string retrun_str = entity.Get<string>(str_data2);

		return retrun_str;
	}

	/// <summary>
	/// 아이템 스킬 애드온이 하나도 안들어갔다면, 리스트 삭제.
	/// 만약 하나라도 들어갔다면 무시.
	/// </summary>
	public void Remove_skill_addon() {
		// The test looks only at each id's last character. The pruning below runs only when no
		// active id ends in '7'.
		if(current_activate_addons_ids_list.Exists(match => match.EndsWith('7'))==false) {
                   // Find returns the first match, so one call removes at most one such id per
                   // list. For example, with hypothetical entries X_017 and X_027, only X_017 is
                   // removed.
                   if (addon_critical_available_id_list.Find(match => match.EndsWith('7'))!=null) {
                      

                      addon_critical_available_id_list.Remove(
                          addon_critical_available_id_list.Find(match => match.EndsWith('7')));
                  }

                  // Only the critical and bolt lists are pruned here; the ice, poison, remote-bomb
                  // and drone lists keep any ids ending in '7'.
                  if (addon_bolt_available_id_list.Find(match => match.EndsWith('7'))!=null) {
                      addon_bolt_available_id_list.Remove(
                          addon_bolt_available_id_list.Find(match => match.EndsWith('7')));
                  }
              }
   }

    
    public void Legend_chance_modifier() {
{
    // The flag is read through Easy Save under the key Get_first_legend_addon. When it is false,
    // the weight keeps whatever value it already had.
    if(ES3.Load<bool>("Get_first_legend_addon") ) {
        // BaseValue is overwritten with 5 rather than increased, so repeated calls have the same
        // effect as one.
        TopDown_custom_myCharacter.character_status_base.LegendPopUpWeight.BaseValue = 5;
    }
        
        }
}


    //캐싱 레퍼런스 삭제
	public void OnEnable() {
		 
	
		// DOTween.Clear kills every tween in the game, not only this manager's, each time this
		// component is enabled. Passing false keeps DOTween itself alive.
		DOTween.Clear(false);
		// Pooled tween instances are discarded as well, so later tweens are allocated fresh.
		DOTween.ClearCachedTweens();
		// Sets both the tweener capacity and the sequence capacity to 100000, so DOTween does not
		// need to grow its pools during play.
		DOTween.SetTweensCapacity(100000,100000);
	}


	private void OnDisable() {
		 
	}

	private void Awake() {
		 
		// The static instance is assigned before any of the loading calls below run.
		_instance = this;
		this.relic_func_database = new Relic_func_database();
		Get_total_addons_from_database();
		Get_all_addon_base_scripts();
		Get_all_duoAddonScripts();
		Get_available_addon_ids();

		Get_total_weapon_list();
		Init_weapon_available_list();
		// Every Addon_type member gets a key in both addons_legendOn and addons_duoOn, starting as
		// false.
		int length = System.Enum.GetValues(typeof(Addon_type)).Length;

		// Casting the indices 0 to length-1 covers every member only while Addon_type's values run
		// consecutively from zero. Dictionary.Add throws if a key is already present.
		for(int i = 0; i < length; i++) {
			addons_legendOn.Add((Addon_type)i, false);
			addons_duoOn.Add((Addon_type)i, false);
		}

        // GameObject.Find only finds active objects, so an active Global_pools object with a child
        // named random_single_relic_pooler must exist when Awake runs.
        this.random_single_relic_pooler = GameObject.Find("Global_pools").transform.Find("random_single_relic_pooler").GetComponent<MMSimpleObjectPooler>();

    }

	public void SetAddonsWeight() {
		 
		// A new picker replaces the previous one on every call, so weights are rebuilt from the
		// current character stat values each time instead of carried over.
		addon_pickWeight_lists = new WeightedRandomPicker<Addon_type>();

		// Critical, Bolt, Ice and Poison are entered for every gameVersion, each weighted by its
		// own pick-weight stat.
		if(!addon_pickWeight_lists.GetItemDictReadonly().ContainsKey(Addon_type.Critical))addon_pickWeight_lists.
				Add(Addon_type.Critical,
				TopDown_custom_myCharacter.character_status_base.critical_addonPickWeight.Value);
		if(!addon_pickWeight_lists.GetItemDictReadonly().ContainsKey(Addon_type.Bolt))addon_pickWeight_lists.
				Add(Addon_type.Bolt,
 				TopDown_custom_myCharacter.character_status_base.bolt_addonPickWeight.Value);
		if(!addon_pickWeight_lists.GetItemDictReadonly().ContainsKey(Addon_type.Ice))addon_pickWeight_lists.
				Add(Addon_type.Ice,
				TopDown_custom_myCharacter.character_status_base.ice_addonPickWeight.Value);
		if(!addon_pickWeight_lists.GetItemDictReadonly().ContainsKey(Addon_type.Poison))addon_pickWeight_lists.
				Add(Addon_type.Poison,
				TopDown_custom_myCharacter.character_status_base.poison_addonPickWeight.Value);
		// Early_access_5 adds RemoteBomb as a fifth type, and Standard_6 adds both RemoteBomb and
		// Drone. Any other gameVersion leaves only the four base types.
		if(gameVersion == AddonNum.Early_access_5) {
			if(!addon_pickWeight_lists.GetItemDictReadonly().ContainsKey(Addon_type.RemoteBomb))addon_pickWeight_lists.
					Add(Addon_type.RemoteBomb,
					TopDown_custom_myCharacter.character_status_base.bomb_addonPickWeight.Value);


		}
		else if(gameVersion == AddonNum.Standard_6) {
			if(!addon_pickWeight_lists.GetItemDictReadonly().ContainsKey(Addon_type.RemoteBomb))addon_pickWeight_lists.
					Add(Addon_type.RemoteBomb,
					TopDown_custom_myCharacter.character_status_base.bomb_addonPickWeight.Value);
			// Drone is weighted only under Standard_6, so the picker holds no Drone entry in any
			// other version.
			if(!addon_pickWeight_lists.GetItemDictReadonly().ContainsKey(Addon_type.Drone))addon_pickWeight_lists.
					Add(Addon_type.Drone,
					TopDown_custom_myCharacter.character_status_base.drone_addonPickWeight.Value);
        }

        if (Security_level_manager.Instance != null) {
        }
    }

}
