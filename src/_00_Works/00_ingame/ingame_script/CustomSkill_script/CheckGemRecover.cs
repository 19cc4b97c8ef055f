// One skill-gem icon of the HUD and its recovery state, written from Skill_ability, Addon_manager and TopDown_custom_myCharacter.
using UnityEngine;
using UnityEngine.UI;

public class CheckGemRecover : MonoBehaviour
{
    //사용 가능한 젬 슬롯인지
    public bool gem_on = true;
    //충전 중인지
    public bool recovering;
    //남은 충전 시간
    public float remain_recover_time;
    //젬 테두리
    public Image frameUI;

    public void Start_recover()
    {
        recovering = true;
    }

    public void Complete_recover()
    {
        recovering = false;
        remain_recover_time = 0;
    }
}
