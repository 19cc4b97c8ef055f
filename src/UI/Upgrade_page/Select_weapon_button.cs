// A weapon button of the lobby's combat setting panel, written from Combat_setting_manager (beside Select_map_button).
using UnityEngine;
using UnityEngine.EventSystems;

public class Select_weapon_button : MonoBehaviour, ISelectHandler
{
    //C_Weapon_info_DT 이름 (Gauntlet, Dual Sword, Rocket, Laser …)
    public string weapon_code;
    //잠금 해제 조건이 없는 완전 잠금
    public bool complete_lock;
    public GameObject complete_lock_image;

    public void OnSelect(BaseEventData eventData)
    {
        if (Combat_setting_manager.instance != null)
        {
            Combat_setting_manager.instance.HighlightWeapon(weapon_code);
        }
    }
}
