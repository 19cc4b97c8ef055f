/*
 * Affix that sets up a trap weapon once and then asks it to place a fixed number of traps on each
 * activation. Init looks up the Affixes_Manager on a parent when none is set and passes its target
 * transform along with the throw, timing, spacing, size and health settings.
 */
using UnityEngine;
using MoreMountains.Tools;

public class Affixes_Trap : Monster_Affixes
{

    #region 덫 설치 무기
    [MMInspectorGroup("Trap Weapon", true, 23)]
    public Custom_trap_weapon trap_weapon;

    #endregion




    [MMInspectorGroup("Original CatapultOptions", true, 23)]
    public Transform trap_shoot_pos;
    public float trap_throw_power = 3f;
    public float trap_move_time = 1f;
    public float trap_spawn_interval_time = 3f;
    [MMInspectorGroup("Affixes Options", true, 22)]
    public int count_will_set_trap;
    public float trap_will_set_interval_range = 0;
    public float trap_size_correction_ratio;   //덫 크기 보정
    public int trap_health;   //덫 체력

    public override void Init()
    {
        if (null == _affixes_manager)
        {
            _affixes_manager = GetComponentInParent<Affixes_Manager>();
        }

        // Replaces any value set in the inspector, so traps are always launched from this object's
        // transform.
        trap_shoot_pos = this.transform;

        trap_weapon.Setting_Affixes_Options
            (trap_shoot_pos, trap_throw_power,
        trap_move_time,
        trap_spawn_interval_time,
        _affixes_manager.TargetTransform,
        trap_will_set_interval_range,
        trap_size_correction_ratio,
        trap_health);
    }
    public override void Affixes_Active()
    {
        // Each call asks the weapon for one trap; a count of zero places none.
        for (int i = 0; i < count_will_set_trap; i++)
        {
            trap_weapon.Setting_Trap();

        }
    }
}
