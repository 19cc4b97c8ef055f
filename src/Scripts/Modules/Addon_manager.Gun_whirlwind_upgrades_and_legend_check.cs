using System;
using Dorsatra.Roguelike.TopDown_Custom;
using DamageNumbersPro;
using DG.Tweening;
using MoreMountains.Feedbacks;
using MoreMountains.TopDownEngine;
using MoreMountains.Tools;
using UnityEngine;

public partial class Addon_manager : MonoBehaviour
{
    // 상위 무기 업그레이드 리스트에 추가
    public void Check_weapon_legend_lists(string upgrade_id)
    {
        // 전설 무기 카드가 있는 강화 카드를 체크한다면
        // 체크중인 강화 카드를 제외한 강화 카드 id가
        // 현재 활성화된 리스트에 있는지 체크해야 한다.
        // 그리고 상위 전설 무기에 추가해야 한다

        // 예시
        // 플레이어가 선택한 강화 카드가 "WRO_074" (로켓 핵심 강화4-1 전설 무기 강화 카드)라면
        // 현재 활성화된 무기 리스트에 활성화된 강화 카드 중 "WRO_084" 강화 카드가 활성화된 것을 체크.
        // 전설 무기 강화 카드로 부터 상위 노드의 아이디인 "WRO_095" 강화 카드가 이후 무기 강화 업그레이드 선택 가능 리스트에 추가
            
        // 로켓 =======================================================================================
        if (upgrade_id == "WRO_014" || upgrade_id == "WRO_024")
        {
            // 전설 무기 강화 카드가 있는 강화 카드 그룹
            if (upgrade_id == "WRO_014")
            {
                // 현재 활성화된 강화 카드에서 체크중인 강화 카드 외의 강화 카드 아이디 체크
                if (current_activated_weapon_upgrade_list.Contains("WRO_024"))
                    howitzer_available_upgrade_list.Add("WRO_035");
            }
            else
            {
                // 현재 활성화된 강화 카드에서 체크중인 강화 카드 외의 강화 카드 아이디 체크
                if (current_activated_weapon_upgrade_list.Contains("WRO_014"))
                    howitzer_available_upgrade_list.Add("WRO_035");
            }
        }

        // 16채널
        else if (upgrade_id == "WRO_044" || upgrade_id == "WRO_054")
        {
            // 전설 무기 강화 카드가 있는 강화 카드 그룹
            if (upgrade_id == "WRO_044")
            {
                // 현재 활성화된 강화 카드에서 체크중인 강화 카드 외의 강화 카드 아이디 체크
                if (current_activated_weapon_upgrade_list.Contains("WRO_054"))
                    howitzer_available_upgrade_list.Add("WRO_065");
            }
            else
            {
                // 현재 활성화된 강화 카드에서 체크중인 강화 카드 외의 강화 카드 아이디 체크
                if (current_activated_weapon_upgrade_list.Contains("WRO_044"))
                    howitzer_available_upgrade_list.Add("WRO_065");
            }
        }

        // 심플단계
        else if (upgrade_id == "WRO_074" || upgrade_id == "WRO_084")
        {
            // 전설 무기 강화 카드가 있는 강화 카드 그룹
            if (upgrade_id == "WRO_074")
            {
                // 현재 활성화된 강화 카드에서 체크중인 강화 카드 외의 강화 카드 아이디 체크
                if (current_activated_weapon_upgrade_list.Contains("WRO_084"))
                    howitzer_available_upgrade_list.Add("WRO_095");
            }
            else
            {
                // 현재 활성화된 강화 카드에서 체크중인 강화 카드 외의 강화 카드 아이디 체크
                if (current_activated_weapon_upgrade_list.Contains("WRO_074"))
                    howitzer_available_upgrade_list.Add("WRO_095");
            }
        }

        // 총 =======================================================================================
        
        // 산탄 강화
        if (upgrade_id == "WGU_014" || upgrade_id == "WGU_024")
        {
            // 전설 무기 강화 카드가 있는 강화 카드 그룹
            if (upgrade_id == "WGU_014")
            {
                // 현재 활성화된 강화 카드에서 체크중인 강화 카드 외의 강화 카드 아이디 체크
                if (current_activated_weapon_upgrade_list.Contains("WGU_024"))
                    gun_available_upgrade_list.Add("WGU_035");
            }
            else
            {
                // 현재 활성화된 강화 카드에서 체크중인 강화 카드 외의 강화 카드 아이디 체크
                if (current_activated_weapon_upgrade_list.Contains("WGU_014"))
                    gun_available_upgrade_list.Add("WGU_035");
            }
        }

        // 기관총
        else if (upgrade_id == "WGU_044" || upgrade_id == "WGU_054")
        {
            // 전설 무기 강화 카드가 있는 강화 카드 그룹
            if (upgrade_id == "WGU_044")
            {
                // 현재 활성화된 강화 카드에서 체크중인 강화 카드 외의 강화 카드 아이디 체크
                if (current_activated_weapon_upgrade_list.Contains("WGU_054"))
                    gun_available_upgrade_list.Add("WGU_065");
            }
            else
            {
                // 현재 활성화된 강화 카드에서 체크중인 강화 카드 외의 강화 카드 아이디 체크
                if (current_activated_weapon_upgrade_list.Contains("WGU_044"))
                    gun_available_upgrade_list.Add("WGU_065");
            }
        }

        // 콜
        else if (upgrade_id == "WGU_074" || upgrade_id == "WGU_084")
        {
            // 전설 무기 강화 카드가 있는 강화 카드 그룹
            if (upgrade_id == "WGU_074")
            {
                // 현재 활성화된 강화 카드에서 체크중인 강화 카드 외의 강화 카드 아이디 체크
                if (current_activated_weapon_upgrade_list.Contains("WGU_084"))
                    gun_available_upgrade_list.Add("WGU_095");
            }
            else
            {
                // 현재 활성화된 강화 카드에서 체크중인 강화 카드 외의 강화 카드 아이디 체크
                if (current_activated_weapon_upgrade_list.Contains("WGU_074"))
                    gun_available_upgrade_list.Add("WGU_095");
            }
        }
        
        // 대검 =================================================================================

        // 대회전
        if (upgrade_id == "WWH_014" || upgrade_id == "WWH_024")
        {
            // 전설 무기 강화 카드가 있는 강화 카드 그룹
            if (upgrade_id == "WWH_014")
            {
                // 현재 활성화된 강화 카드에서 체크중인 강화 카드 외의 강화 카드 아이디 체크
                if (current_activated_weapon_upgrade_list.Contains("WWH_024"))
                    whirlwind_available_upgrade_list.Add("WWH_035");
            }
            else
            {
                // 현재 활성화된 강화 카드에서 체크중인 강화 카드 외의 강화 카드 아이디 체크
                if (current_activated_weapon_upgrade_list.Contains("WWH_014"))
                    whirlwind_available_upgrade_list.Add("WWH_035");
            }
        }

        // 대질풍
        else if (upgrade_id == "WWH_044" || upgrade_id == "WWH_054")
        {
            // 전설 무기 강화 카드가 있는 강화 카드 그룹
            if (upgrade_id == "WWH_044")
            {
                // 현재 활성화된 강화 카드에서 체크중인 강화 카드 외의 강화 카드 아이디 체크
                if (current_activated_weapon_upgrade_list.Contains("WWH_054"))
                    whirlwind_available_upgrade_list.Add("WWH_065");
            }
            else
            {
                // 현재 활성화된 강화 카드에서 체크중인 강화 카드 외의 강화 카드 아이디 체크
                if (current_activated_weapon_upgrade_list.Contains("WWH_044"))
                    whirlwind_available_upgrade_list.Add("WWH_065");
            }
        }

        // 대풍구
        else if (upgrade_id == "WWH_074" || upgrade_id == "WWH_084")
        {
            // 전설 무기 강화 카드가 있는 강화 카드 그룹
            if (upgrade_id == "WWH_074")
            {
                // 현재 활성화된 강화 카드에서 체크중인 강화 카드 외의 강화 카드 아이디 체크
                if (current_activated_weapon_upgrade_list.Contains("WWH_084"))
                    whirlwind_available_upgrade_list.Add("WWH_095");
            }
            else
            {
                // 현재 활성화된 강화 카드에서 체크중인 강화 카드 외의 강화 카드 아이디 체크
                if (current_activated_weapon_upgrade_list.Contains("WWH_074"))
                    whirlwind_available_upgrade_list.Add("WWH_095");
            }
        }
        
        // 레이저 =================================================================================

        // 무한 에너지
        if (upgrade_id == "WLA_014" || upgrade_id == "WLA_024")
        {
            // 전설 무기 강화 카드가 있는 강화 카드 그룹
            if (upgrade_id == "WLA_014")
            {
                // 현재 활성화된 강화 카드에서 체크중인 강화 카드 외의 강화 카드 아이디 체크
                if (current_activated_weapon_upgrade_list.Contains("WLA_024"))
                    laser_available_upgrade_list.Add("WLA_035");
            }
            else if(upgrade_id == "WLA_024")
            {
                // 현재 활성화된 강화 카드에서 체크중인 강화 카드 외의 강화 카드 아이디 체크
                if (current_activated_weapon_upgrade_list.Contains("WLA_014"))
                    laser_available_upgrade_list.Add("WLA_035");
            }
        }

        // 빅뱅
        else if (upgrade_id == "WLA_044" || upgrade_id == "WLA_054")
        {
            // 전설 무기 강화 카드가 있는 강화 카드 그룹
            if (upgrade_id == "WLA_044")
            {
                // 현재 활성화된 강화 카드에서 체크중인 강화 카드 외의 강화 카드 아이디 체크
                if (current_activated_weapon_upgrade_list.Contains("WLA_054"))
                    laser_available_upgrade_list.Add("WLA_065");
            }
            else if(upgrade_id == "WLA_054")
            {
                // 현재 활성화된 강화 카드에서 체크중인 강화 카드 외의 강화 카드 아이디 체크
                if (current_activated_weapon_upgrade_list.Contains("WLA_044"))
                    laser_available_upgrade_list.Add("WLA_065");
            }
        }

        // 프리즘
        else if (upgrade_id == "WLA_074" || upgrade_id == "WLA_084")
        {
            // 전설 무기 강화 카드가 있는 강화 카드 그룹
            if (upgrade_id == "WLA_074")
            {
                // 현재 활성화된 강화 카드에서 체크중인 강화 카드 외의 강화 카드 아이디 체크
                if (current_activated_weapon_upgrade_list.Contains("WLA_084"))
                    laser_available_upgrade_list.Add("WLA_095");
            }
            else if(upgrade_id == "WLA_084")
            {
                // 현재 활성화된 강화 카드에서 체크중인 강화 카드 외의 강화 카드 아이디 체크
                if (current_activated_weapon_upgrade_list.Contains("WLA_074"))
                    laser_available_upgrade_list.Add("WLA_095");
            }
        }
        
        // 칼 =================================================================================

        // 검 피해
        if (upgrade_id == "WSW_014" || upgrade_id == "WSW_024")
        {
            // 전설 무기 강화 카드가 있는 강화 카드 그룹
            if (upgrade_id == "WSW_014")
            {
                // 현재 활성화된 강화 카드에서 체크중인 강화 카드 외의 강화 카드 아이디 체크
                if (current_activated_weapon_upgrade_list.Contains("WSW_024"))
                    sword_available_upgrade_list.Add("WSW_035");
            }
            else if(upgrade_id == "WSW_024")
            {
                // 현재 활성화된 강화 카드에서 체크중인 강화 카드 외의 강화 카드 아이디 체크
                if (current_activated_weapon_upgrade_list.Contains("WSW_014"))
                    sword_available_upgrade_list.Add("WSW_035");
            }
        }

        // 공속
        else if (upgrade_id == "WSW_044" || upgrade_id == "WSW_054")
        {
            // 전설 무기 강화 카드가 있는 강화 카드 그룹
            if (upgrade_id == "WSW_044")
            {
                // 현재 활성화된 강화 카드에서 체크중인 강화 카드 외의 강화 카드 아이디 체크
                if (current_activated_weapon_upgrade_list.Contains("WSW_054"))
                    sword_available_upgrade_list.Add("WSW_065");
            }
            else if(upgrade_id == "WSW_054")
            {
                // 현재 활성화된 강화 카드에서 체크중인 강화 카드 외의 강화 카드 아이디 체크
                if (current_activated_weapon_upgrade_list.Contains("WSW_044"))
                    sword_available_upgrade_list.Add("WSW_065");
            }
        }

        // 이동 속도
        else if (upgrade_id == "WSW_074" || upgrade_id == "WSW_084")
        {
            // 전설 무기 강화 카드가 있는 강화 카드 그룹
            if (upgrade_id == "WSW_074")
            {
                // 현재 활성화된 강화 카드에서 체크중인 강화 카드 외의 강화 카드 아이디 체크
                if (current_activated_weapon_upgrade_list.Contains("WSW_084"))
                    sword_available_upgrade_list.Add("WSW_095");
            }
            else if(upgrade_id == "WSW_084")
            {
                // 현재 활성화된 강화 카드에서 체크중인 강화 카드 외의 강화 카드 아이디 체크
                if (current_activated_weapon_upgrade_list.Contains("WSW_074"))
                    sword_available_upgrade_list.Add("WSW_095");
            }
        }
        
        // 망치 =================================================================================

        // {망치 1단계}
        if (upgrade_id == "WHA_014" || upgrade_id == "WHA_024")
        {
            // 전설 무기 강화 카드가 있는 강화 카드 그룹
            if (upgrade_id == "WHA_014")
            {
                // 현재 활성화된 강화 카드에서 체크중인 강화 카드 외의 강화 카드 아이디 체크
                if (current_activated_weapon_upgrade_list.Contains("WHA_024"))
                    hammer_available_upgrade_list.Add("WHA_035");
            }
            else if(upgrade_id == "WHA_024")
            {
                // 현재 활성화된 강화 카드에서 체크중인 강화 카드 외의 강화 카드 아이디 체크
                if (current_activated_weapon_upgrade_list.Contains("WHA_014"))
                    hammer_available_upgrade_list.Add("WHA_035");
            }
        }

        // {망치 2단계}
        else if (upgrade_id == "WHA_044" || upgrade_id == "WHA_054")
        {
            // 전설 무기 강화 카드가 있는 강화 카드 그룹
            if (upgrade_id == "WHA_044")
            {
                // 현재 활성화된 강화 카드에서 체크중인 강화 카드 외의 강화 카드 아이디 체크
                if (current_activated_weapon_upgrade_list.Contains("WHA_054"))
                    hammer_available_upgrade_list.Add("WHA_065");
            }
            else if(upgrade_id == "WHA_054")
            {
                // 현재 활성화된 강화 카드에서 체크중인 강화 카드 외의 강화 카드 아이디 체크
                if (current_activated_weapon_upgrade_list.Contains("WHA_044"))
                    hammer_available_upgrade_list.Add("WHA_065");
            }
        }

        // {망치 3단계}
        else if (upgrade_id == "WHA_074" || upgrade_id == "WHA_084")
        {
            // 전설 무기 강화 카드가 있는 강화 카드 그룹
            if (upgrade_id == "WHA_074")
            {
                // 현재 활성화된 강화 카드에서 체크중인 강화 카드 외의 강화 카드 아이디 체크
                if (current_activated_weapon_upgrade_list.Contains("WHA_084"))
                    hammer_available_upgrade_list.Add("WHA_095");
            }
            else if(upgrade_id == "WHA_084")
            {
                // 현재 활성화된 강화 카드에서 체크중인 강화 카드 외의 강화 카드 아이디 체크
                if (current_activated_weapon_upgrade_list.Contains("WHA_074"))
                    hammer_available_upgrade_list.Add("WHA_095");
            }
        }
        
        // 대낫 ==================================================================================

        // {1단계}
        if (upgrade_id == "WSC_014" || upgrade_id == "WSC_024")
        {
            // 전설 무기 강화 카드가 있는 강화 카드 그룹
            if (upgrade_id == "WSC_014")
            {
                // 현재 활성화된 강화 카드에서 체크중인 강화 카드 외의 강화 카드 아이디 체크
                if (current_activated_weapon_upgrade_list.Contains("WSC_024"))
                    scythe_available_upgrade_list.Add("WSC_035");
            }
            else if(upgrade_id == "WSC_024")
            {
                // 현재 활성화된 강화 카드에서 체크중인 강화 카드 외의 강화 카드 아이디 체크
                if (current_activated_weapon_upgrade_list.Contains("WSC_014"))
                    scythe_available_upgrade_list.Add("WSC_035");
            }
        }

        // {2단계}
        else if (upgrade_id == "WSC_044" || upgrade_id == "WSC_054")
        {
            // 전설 무기 강화 카드가 있는 강화 카드 그룹
            if (upgrade_id == "WSC_044")
            {
                // 현재 활성화된 강화 카드에서 체크중인 강화 카드 외의 강화 카드 아이디 체크
                if (current_activated_weapon_upgrade_list.Contains("WSC_054"))
                    scythe_available_upgrade_list.Add("WSC_065");
            }
            else if(upgrade_id == "WSC_054")
            {
                // 현재 활성화된 강화 카드에서 체크중인 강화 카드 외의 강화 카드 아이디 체크
                if (current_activated_weapon_upgrade_list.Contains("WSC_044"))
                    scythe_available_upgrade_list.Add("WSC_065");
            }
        }

        // {3단계}
        else if (upgrade_id == "WSC_074" || upgrade_id == "WSC_084")
        {
            // 전설 무기 강화 카드가 있는 강화 카드 그룹
            if (upgrade_id == "WSC_074")
            {
                // 현재 활성화된 강화 카드에서 체크중인 강화 카드 외의 강화 카드 아이디 체크
                if (current_activated_weapon_upgrade_list.Contains("WSC_084"))
                    scythe_available_upgrade_list.Add("WSC_095");
            }
            else if(upgrade_id == "WSC_084")
            {
                // 현재 활성화된 강화 카드에서 체크중인 강화 카드 외의 강화 카드 아이디 체크
                if (current_activated_weapon_upgrade_list.Contains("WSC_074"))
                    scythe_available_upgrade_list.Add("WSC_095");
            }
        }
    }
    
    // 강화 선택지 Close
    public void Close_weapon_connector_ui()
    {
        // Runs first, while duoOn, legendOn and the panel still hold the values from the card just
        // picked. Moving it below the resets would change what it sees.
        Check_legend_addon_count();
        // Releases DOTween's pooled tween instances on every close of the selection panel.
        DOTween.ClearCachedTweens();
        // 조건 2. 카드를 선택하면 Infinity 모드 게임 상태 Ordinary로 전환 (리롤시 NullRef 발생 방지)
        if (Infinity_mode_game_manager.instance != null && Infinity_mode_game_manager.instance.state == Combat_state.Select_reward)
            Infinity_mode_game_manager.instance.state = Combat_state.Ordinary;
        // Both choice flags are cleared after the legend count and before the reward event, so the
        // next panel opens with no duo or legend mode carried over.
        duoOn = false;
        legendOn = false;
        // The panel is hidden before the reward event fires. A listener that opens a new selection
        // therefore starts from an inactive panel.
        weaponUpgrade_connector_ui.SetActive(false);
        // Raised last, once the state switch and flag reset are done. Get_reward handlers observe
        // the panel closed and Infinity mode out of Select_reward.
        Roguelike_character_event.Trigger(Roguelike_character_event_type.Get_reward);
    }
    
    // 총 ===================================================================

    #region 총 핵심 강화 1 - 플레이어가 선택한 분기에 따른 기능 작동
    
    // 산탄 핵심 강화 1-1
    public void Get_gun_shotgun_Core_1(int index)
    {
        // The Weapon_gun reference is looked up only while the cached field is null. Unity's
        // overloaded null check also treats a destroyed component as null, so a destroyed weapon
        // forces a fresh lookup. A live cached reference is reused as is, even if CurrentWeapon
        // has since changed.
        if (gun_script == null)
        {
            // GetComponent returns null when the current weapon has no Weapon_gun component. The
            // check below handles that case.
            gun_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon
                .GetComponent<Weapon_gun>();
        }
        
        // Without a Weapon_gun, the panel is only hidden. Close_weapon_connector_ui is not called,
        // so the legend count, the Infinity mode state switch, the duoOn and legendOn reset and
        // the Get_reward event are all skipped for this selection.
        if (gun_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }

        // index selects one of four core 1 effects, 1 to 4. Any other value applies nothing but
        // still falls through to the close below, so the pick is consumed.
        if (index == 1)
        {
            gun_script.ShotGun_core_1_1_on_off();
        }
        else if (index == 2)
        {
            gun_script.ShotGun_core_1_2_on_off();
        }
        else if (index == 3)
        {
            gun_script.ShotGun_core_1_3_on_off();
        }
        else if (index == 4)
        {
            gun_script.ShotGun_core_1_4_on_off();
        }
        
        // The close runs after the effect is applied, so the reward event fires with the upgrade
        // already active.
        Close_weapon_connector_ui();
    }

    // 총 핵심 강화 1 - 지원 강화 발동
    public void Get_gun_shotgun_Core_1_support(int index)
    {
        // Same lazy lookup as the core 1 handler. Every gun handler in this file shares the single
        // cached gun_script.
        if (gun_script == null)
        {
            gun_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon
                .GetComponent<Weapon_gun>();
        }
        
        // A missing Weapon_gun hides the panel without the close sequence, as in the core 1
        // handler.
        if (gun_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }

        // 핵심 강화 1 지원 효과 분기
        if (index == 1)
        {
            // Slots 1, 3 and 4 go to Core_1_support methods. Slot 2 is the only one routed to a
            // Fan_Bullet method.
            gun_script.Core_1_support_1_on_off();
        }
        else if (index == 2)
        {
            gun_script.Fan_Bullet_core_1_support_2_on_off();
        }
        else if (index == 3)
        {
            gun_script.Core_1_support_3_on_off();
        }
        else if (index == 4)
        {
            gun_script.Core_1_support_4_on_off();
        }
        
        // An out-of-range index still reaches this close and ends the selection with no effect
        // applied.
        Close_weapon_connector_ui();
    }

    // 총 핵심 강화 1 - 전설
    public void Get_gun_shotgun_core_1_legend()
    {
        // Legend handlers take no argument and always apply the one legend effect of their core.
        if (gun_script == null)
        {
            gun_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon
                .GetComponent<Weapon_gun>();
        }
        
        if (gun_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }
        
        // Effect first, then close, the same order as the indexed handlers.
        gun_script.Core_1_legend_on_off();
        Close_weapon_connector_ui();
    }

    #endregion

    #region 총 핵심 강화 2

    // 기관총 핵심 강화 2-1
    public void Get_gun_gatling_Core_2(int index)
    {
        // Shares the cached gun_script. The lookup happens only if no earlier handler has filled
        // it.
        if (gun_script == null)
        {
            gun_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon
                .GetComponent<Weapon_gun>();
        }
        
        if (gun_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }
        
        if (index == 1)
        {
            gun_script.Gatling_core_2_1_on_off();
        }
        else if (index == 2)
        {
            // Slot 2 calls a Stigma method rather than a Gatling one. The other three slots stay
            // on the Gatling methods.
            gun_script.Stigma_core_2_2_on_off();
        }
        else if (index == 3)
        {
            gun_script.Gatling_core_2_3_on_off();
        }
        else if (index == 4)
        {
            gun_script.Gatling_core_2_4_on_off();
        }
        
        // Reached for any index, matched or not.
        Close_weapon_connector_ui();
    }

    // 총 핵심 강화 2 - 지원 강화 발동
    public void Get_gun_Core_2_support(int index)
    {
        // Lazy lookup of the shared gun_script, with the same null rule as above.
        if (gun_script == null)
        {
            gun_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon
                .GetComponent<Weapon_gun>();
        }
        
        if (gun_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }
    
        // 핵심 강화 2 지원 효과 발동
        if (index == 1)
        {
            // Support slots 1 to 4 map one to one onto the Gatling support methods. Other values
            // apply nothing.
            gun_script.Gatling_core_2_support_1_on_off();
        }
        else if (index == 2)
        {
            gun_script.Gatling_core_2_support_2_on_off();
        }
        else if (index == 3)
        {
            gun_script.Gatling_core_2_support_3_on_off();
        }
        else if (index == 4)
        {
            gun_script.Gatling_core_2_support_4_on_off();
        }
        
        // Closes after the support effect, even when no slot matched.
        Close_weapon_connector_ui();
    }

    // 총 핵심 강화 2 - 전설
    public void Get_gun_gatling_Core_2_legend()
    {
        // Lazy lookup of the shared gun_script, with the same null rule as above.
        if (gun_script == null)
        {
            gun_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon
                .GetComponent<Weapon_gun>();
        }
        
        if (gun_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }
        
        // Core 2 legend effect, followed by the usual close.
        gun_script.Gatling_core_2_legend_on_off();
        Close_weapon_connector_ui();
    }

    #endregion

    #region 총 핵심 강화 3

    // 콜 핵심 강화 3-1
    public void Get_gun_Core_3(int index)
    {
        // Lazy lookup of the shared gun_script, with the same null rule as above.
        if (gun_script == null)
        {
            gun_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon
                .GetComponent<Weapon_gun>();
        }
        
        if (gun_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }
        
        // Slots 1 to 4 map onto the Call core 3 methods. Other values apply nothing.
        if (index == 1)
        {
            gun_script.Call_Core_3_1_on_off();
        }
        else if (index == 2)
        {
            gun_script.Call_Core_3_2_on_off();
        }
        else if (index == 3)
        {
            gun_script.Call_Core_3_3_on_off();
        }
        else if (index == 4)
        {
            gun_script.Call_Core_3_4_on_off();
        }
        
        // Closes regardless of which slot matched.
        Close_weapon_connector_ui();
    }

    // 총 핵심 강화 3 지원
    public void Get_gun_Core_3_support(int index)
    {
        // Lazy lookup of the shared gun_script, with the same null rule as above.
        if (gun_script == null)
        {
            gun_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon
                .GetComponent<Weapon_gun>();
        }
        
        if (gun_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }
    
        // 핵심 강화 3 지원
        if (index == 1)
        {
            // Support slots 1 to 4 map onto the Call support methods in order.
            gun_script.Call_Core_3_support_1_on_off();
        }
        else if (index == 2)
        {
            gun_script.Call_Core_3_support_2_on_off();
        }
        else if (index == 3)
        {
            gun_script.Call_Core_3_support_3_on_off();
        }
        else if (index == 4)
        {
            gun_script.Call_Core_3_support_4_on_off();
        }
        
        // Closes regardless of which slot matched.
        Close_weapon_connector_ui();
    }

    // 총 핵심 강화 3 - 전설
    public void Get_Core_3_legend()
    {
        // Lazy lookup of the shared gun_script, with the same null rule as above.
        if (gun_script == null)
        {
            gun_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon
                .GetComponent<Weapon_gun>();
        }
        
        if (gun_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }
        
        // Core 3 legend effect, then close.
        gun_script.Call_Core_3_legend_on_off();
        Close_weapon_connector_ui();
    }

    #endregion

    #region 총 운영 강화

    // 운영 강화 1
    public void Get_gun_sub_1(int index)
    {
        // Lazy lookup of the shared gun_script, with the same null rule as above.
        if (gun_script == null)
        {
            gun_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon
                .GetComponent<Weapon_gun>();
        }
        

        if (gun_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }
        
        // Only three levels exist here. Index 4 or any other value applies nothing but still
        // closes.
        if (index == 1)
        {
            gun_script.Reload_sub_1_1_on_off();
        }
        else if (index == 2)
        {
            gun_script.Reload_sub_1_2_on_off();
        }
        else if (index == 3)
        {
            gun_script.Reload_sub_1_3_on_off();
        }
        
        // Reached for any index.
        Close_weapon_connector_ui();
    }

    // 운영 강화 2
    public void Get_gun_sub_2(int index)
    {
        // Lazy lookup of the shared gun_script, with the same null rule as above.
        if (gun_script == null)
        {
            gun_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon
                .GetComponent<Weapon_gun>();
        }
        
        if (gun_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }

        // Three levels, 1 to 3. Unmatched values apply nothing.
        if (index == 1)
        {
            gun_script.Bullet_sub_2_1_on_off();
        }
        else if (index == 2)
        {
            gun_script.Bullet_sub_2_2_on_off();
        }
        else if (index == 3)
        {
            gun_script.Bullet_sub_2_3_on_off();
        }
        
        // Reached for any index.
        Close_weapon_connector_ui();
    }

    #region 루프 강화

    // 루프 강화 1
    public void Get_gun_loop_1_bullet_speed()
    {
        // Loop handlers take no argument. Each call forwards once to the matching Get_gun_loop
        // method.
        if (gun_script == null)
        {
            gun_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon
                .GetComponent<Weapon_gun>();
        }
        
        if (gun_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }

        // Loop effect applied before the close, so the reward event sees it active.
        gun_script.Get_gun_loop_1();
        Close_weapon_connector_ui();
    }

    // 루프 강화 2
    public void Get_gun_loop_2_spell()
    {
        // Lazy lookup of the shared gun_script, with the same null rule as above.
        if (gun_script == null)
        {
            gun_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon
                .GetComponent<Weapon_gun>();
        }
        
        if (gun_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }

        // Applied before the close, as in loop 1.
        gun_script.Get_gun_loop_2();
        Close_weapon_connector_ui();
    }

    // 루프 강화 3
    public void Get_gun_loop_3_random_damage()
    {
        // Lazy lookup of the shared gun_script, with the same null rule as above.
        if (gun_script == null)
        {
            gun_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon
                .GetComponent<Weapon_gun>();
        }
        
        if (gun_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }

        // Applied before the close, as in loop 1.
        gun_script.Get_gun_loop_3();
        Close_weapon_connector_ui();
    }

    // 루프 강화 4
    public void Get_gun_loop_4_DNA()
    {
        // Lazy lookup of the shared gun_script, with the same null rule as above.
        if (gun_script == null)
        {
            gun_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon
                .GetComponent<Weapon_gun>();
        }
        
        if (gun_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }
        
        // Applied before the close, as in loop 1.
        gun_script.Get_gun_loop_4();
        Close_weapon_connector_ui();
    }
    #endregion
    #endregion
    // 대검 ==================================================================

    #region 대검 핵심 강화 1

    // 대회전 핵심 강화 1-1
    public void Get_whirlwind_big_spin_core_1(int level)
    {
        // Whirlwind handlers cache Weapon_whirlWind in their own field, apart from gun_script. A
        // lookup here never fills or clears the gun cache.
        if (whirlwind_script == null)
        {
            whirlwind_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon
                .GetComponent<Weapon_whirlWind>();
        }
        
        // Without a Weapon_whirlWind, the panel is only hidden and the close sequence is skipped,
        // as in the gun handlers.
        if (whirlwind_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }
        
        // 핵심 강화 1 효과 발동
        if (level == 1)
        {
            whirlwind_script.Big_whirlwind_core_1_1_on_off();
        }
        else if (level == 2)
        {
            whirlwind_script.Big_whirlwind_core_1_2_on_off();
        }
        else if (level == 3)
        {
            whirlwind_script.Big_whirlwind_core_1_3_on_off();
        }
        else if (level == 4)
        {
            // Level 4 is routed to a Whirlwind_mace method. Levels 1 to 3 use the Big_whirlwind
            // methods.
            whirlwind_script.Whirlwind_mace_core_1_4_on_off();
        }
        
        // Closes for any level, matched or not.
        Close_weapon_connector_ui();
    }

    // 대검 핵심 강화 1 - 지원
    public void Get_whirlwind_support_damage_core_1_support(int level)
    {
        // Lazy lookup of the shared whirlwind_script, with the same null rule as above.
        if (whirlwind_script == null)
        {
            whirlwind_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon
                .GetComponent<Weapon_whirlWind>();
        }
        
        if (whirlwind_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }
        
        // 핵심 강화 1 지원 효과 발동
        if (level == 1)
        {
            // Support levels 1 to 4 map onto the common damage support methods in order.
            whirlwind_script.WhirlWind_common_support_damage_core_1_support_1_on_off();
        }
        else if (level == 2)
        {
            whirlwind_script.WhirlWind_common_support_damage_core_1_support_2_on_off();
        }
        else if (level == 3)
        {
            whirlwind_script.WhirlWind_common_support_damage_core_1_support_3_on_off();
        }
        else if (level == 4)
        {
            whirlwind_script.WhirlWind_common_support_damage_core_1_support_4_on_off();
        }
        // Closes for any level, matched or not.
        Close_weapon_connector_ui();
    }

    // 대검 핵심 강화 1 - 전설
    public void Get_whirlwind_core_1_legend()
    {
        // Lazy lookup of the shared whirlwind_script, with the same null rule as above.
        if (whirlwind_script == null)
        {
            whirlwind_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon
                .GetComponent<Weapon_whirlWind>();
        }
        
        if (whirlwind_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }
        
        // Core 1 legend effect, then close.
        whirlwind_script.WhirlWind_damage_core_1_legend_on_off();
        Close_weapon_connector_ui();
    }
    #endregion 

    #region 대검 핵심 강화 2

    // 대검 핵심 강화 2-1
    public void Get_whirlwind_highspeed_core_2(int level)
    {
        // Lazy lookup of the shared whirlwind_script, with the same null rule as above.
        if (whirlwind_script == null)
        {
            whirlwind_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon
                .GetComponent<Weapon_whirlWind>();
        }
        
        if (whirlwind_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }
        
        // 핵심 강화 2 효과 발동
        if (level == 1)
        {
            // Levels 1 to 4 map onto the High_speed methods. Other values apply nothing.
            whirlwind_script.High_speed_whirlwind_core_2_1_on_off();
        }
        else if (level == 2)
        {
            whirlwind_script.High_speed_whirlwind_core_2_2_on_off();
        }
        else if (level == 3)
        {
            whirlwind_script.High_speed_whirlwind_core_2_3_on_off();
        }
        else if (level == 4)
        {
            whirlwind_script.High_speed_whirlwind_core_2_4_on_off();
        }
        
        // Closes for any level.
        Close_weapon_connector_ui();
    }

    // 대검 핵심 강화 2 - 지원
    public void Get_whirlwind_support_atk_speed_core_2_support(int level)
    {
        // Lazy lookup of the shared whirlwind_script, with the same null rule as above.
        if (whirlwind_script == null)
        {
            whirlwind_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon
                .GetComponent<Weapon_whirlWind>();
        }
        
        if (whirlwind_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }
        
        // 핵심 강화 2 지원 효과 발동
        if (level == 1)
        {
            // Levels 1 to 4 map onto the common attack speed support methods in order.
            whirlwind_script.WhirlWind_common_support_attackSpeed_core_2_support_1_on_off();
        }
        else if (level == 2)
        {
            whirlwind_script.WhirlWind_common_support_attackSpeed_core_2_support_2_on_off();
        }
        else if (level == 3)
        {
            whirlwind_script.WhirlWind_common_support_attackSpeed_core_2_support_3_on_off();
        }
        else if (level == 4)
        {
            whirlwind_script.WhirlWind_common_support_attackSpeed_core_2_support_4_on_off();
        }
        // Closes for any level.
        Close_weapon_connector_ui();
    }

    // 대검 핵심 강화 2 - 전설
    public void Get_whirlwind_core_2_legend()
    {
        // Lazy lookup of the shared whirlwind_script, with the same null rule as above.
        if (whirlwind_script == null)
        {
            whirlwind_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon
                .GetComponent<Weapon_whirlWind>();
        }
        
        if (whirlwind_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }
        
        // Core 2 legend effect, then close.
        whirlwind_script.WhirlWind_core_2_legend_on_off();
        Close_weapon_connector_ui();
    }
    #endregion

    #region 대검 핵심 강화 3
    
    // 어머니 바람 강화 3-1
    public void Get_whirlwind_core3_support_mother_wind(int level)
    {
        // Lazy lookup of the shared whirlwind_script, with the same null rule as above.
        if (whirlwind_script == null)
        {
            whirlwind_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon
                .GetComponent<Weapon_whirlWind>();
        }
        
        if (whirlwind_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }
        
        if (level == 1)
        {
            // Level 1 calls the tornado method with no level suffix. Levels 2 to 4 call the
            // suffixed ones.
            whirlwind_script.WhirlWind_core_3_tornado_on_off();
        }
        else if (level == 2)
        {
            whirlwind_script.WhirlWind_core_3_tornado_level_2_on_off();
        }
        else if (level == 3)
        {
            whirlwind_script.WhirlWind_core_3_tornado_level_3_on_off();
        }
        else if (level == 4)
        {
            whirlwind_script.WhirlWind_core_3_tornado_level_4_on_off();
        }
        
        // Closes for any level.
        Close_weapon_connector_ui();
    }

    // 허리케인 강화 3 - 지원
    public void Get_whirlwind_core3_hurricane(int level)
    {
        // Lazy lookup of the shared whirlwind_script, with the same null rule as above.
        if (whirlwind_script == null)
        {
            whirlwind_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon
                .GetComponent<Weapon_whirlWind>();
        }
        
        if (whirlwind_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }
        
        if (level == 1)
        {
            // Level 1 calls a level_1 method. Levels 2 to 4 call core_3_support methods.
            whirlwind_script.Hurricane_whirlwind_level_1_on_off();
        }
        else if (level == 2)
        {
            whirlwind_script.Hurricane_whirlwind_core_3_support_2_on_off();
        }
        else if (level == 3)
        {
            whirlwind_script.Hurricane_whirlwind_core_3_support_3_on_off();
        }
        else if (level == 4)
        {
            whirlwind_script.Hurricane_whirlwind_core_3_support_4_on_off();
        }
        // Closes for any level.
        Close_weapon_connector_ui();
    }

    // 대검 핵심 강화 3 - 전설
    public void Get_whirlwind_core_3_legend()
    {
        // Lazy lookup of the shared whirlwind_script, with the same null rule as above.
        if (whirlwind_script == null)
        {
            whirlwind_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon
                .GetComponent<Weapon_whirlWind>();
        }
        
        if (whirlwind_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }
        
        // Core 3 legend effect, then close.
        whirlwind_script.WhirlWind_core_3_legend_on_off();
        Close_weapon_connector_ui();
    }
    
    #endregion

    #region 대검 운영 강화

    // 대검 운영 강화 1-1
    public void Get_whirlwind_support_1_tailWind(int level)
    {
        // Lazy lookup of the shared whirlwind_script, with the same null rule as above.
        if (whirlwind_script == null)
        {
            whirlwind_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon
                .GetComponent<Weapon_whirlWind>();
        }
        
        if (whirlwind_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }
        
        // Only levels 1 and 2 are matched explicitly. Every other value, including 0, 4 or a
        // negative number, runs the level 3 method. In the core handlers, an unmatched level
        // applies nothing.
        if (level == 1)
        {
            whirlwind_script.Whirlwind_speed_up_support_1_1_on_off();
        }
        else if (level == 2)
        {
            whirlwind_script.Whirlwind_speed_up_support_1_2_on_off();
        }
        else
        {
            whirlwind_script.Whirlwind_speed_up_support_1_3_on_off();
        }

        // Closes after whichever of the three effects ran.
        Close_weapon_connector_ui();

    }

    // 대검 운영 강화 2
    public void Get_whirlwind_support_2_acceleration(int level)
    {
        // Lazy lookup of the shared whirlwind_script, with the same null rule as above.
        if (whirlwind_script == null)
        {
            whirlwind_script = TopDown_custom_myCharacter.instance.character_handle_weapon_script.CurrentWeapon
                .GetComponent<Weapon_whirlWind>();
        }
        
        if (whirlwind_script == null)
        {
            weaponUpgrade_connector_ui.SetActive(false);
            return;
        }
        
        // Same catch-all shape as support 1: any level other than 1 or 2 applies the 2_3 effect.
        if (level == 1)
        {
            whirlwind_script.Whirlwind_support_2_1_on_off();
        }
        else if (level == 2)
        {
            whirlwind_script.Whirlwind_support_2_2_on_off();
        }
        else
        {
            whirlwind_script.Whirlwind_support_2_3_on_off();
        }

        // Closes after whichever of the three effects ran.
        Close_weapon_connector_ui();
    }
    #endregion
}
