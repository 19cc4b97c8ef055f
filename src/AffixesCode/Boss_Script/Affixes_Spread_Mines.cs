/*
 * Affix that gives a spread-mine weapon its mine count, blast range, offset range, spread time and
 * power in Init, then has the weapon scatter mines on each activation.
 */
using MoreMountains.Tools;
using UnityEngine;

public class Affixes_Spread_Mines : Monster_Affixes
{

    #region 마인 무기
    [MMInspectorGroup("SpreadMine Weapon", true, 22)]
    public Custom_SpreadMine_weapon mine_weapon;
    #endregion







    //옵션
    [MMInspectorGroup("Original MinseSpread Options", true, 22)]
    public int spread_mine_count;
    public float boom_range        = 2.5f;
    public Vector2 spread_offset_range = new Vector2(0.5f, 2f);
    public float mine_spread_time    = 0.5f;
    public float mine_spread_power = 3f;


    



    public override void Init()
    {
        mine_weapon.Setting_Affixes_Options(spread_mine_count, boom_range, spread_offset_range, mine_spread_time, mine_spread_power);
    }
    public override void Affixes_Active()
    {
        // Init must have run first so the weapon holds these settings.
        mine_weapon.Spread_mines();


    }




}
