using MoreMountains.Tools;
using UnityEngine;

/// <summary>
/// Affix that configures the line chain weapon once in Init and starts a chain on each activation.
/// </summary>
public class Affixes_Chaining : Monster_Affixes
{

    #region 체이닝 무기
    [MMInspectorGroup("Chain Weapon", true, 22)]
    public Custom_lineChain_weapon chain_weapon;

    #endregion








    //옵션

    [MMInspectorGroup("Affixes Options", true, 22)]


    public int max_chain_count;  //보스 체이닝 횟수
    public LayerMask will_chaining_layerMask;         // 체이닝에 걸리는 레이어 마스크
    public LayerMask will_hitted_layerMask;           // 체이닝이 타격당할 레이어 마스크 
    public float damage_coolTime;             //한번의 체이닝이 타격하고 다시 일정시간 동안 타격 불가
    public int chain_damage;



    public override void Init()
    {
        // The options are value types handed over once, so inspector edits made after Init do not
        // reach the weapon.
        chain_weapon.Setting_Affixes_Options(max_chain_count, damage_coolTime,
        will_chaining_layerMask,
        will_hitted_layerMask,
        chain_damage);
    }
    public override void Affixes_Active()
    {
        chain_weapon.Chaining_Start();
    }
}
