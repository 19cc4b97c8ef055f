/*
 * Duo addon that keeps a thunder timer scaled by the cooldown formula, together with a matching
 * cached wait. Set_thunderBlizzard swaps the ice aura skill's projectile pooler for the
 * thunderstorm blizzard pooler when both the ice core 2 skill and the aura ability exist. It
 * registers itself on the manager at level 1.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using UnityEngine;

public class Addon_Duo_Call_ThunderBlizzard : Addon_base
{
    public int thunderDamage = 30;
    public float thunderTimer = 0.5f;
    public WaitForSeconds thunderShotTimerWfs;
    public int spawnAmounts = 4;

    /// <summary>
    /// Base timer kept so each cooldown recalculation starts from the inspector value.
    /// </summary>
    float initialThunderTimer;
    int initialSpawnAmounts;
    private void Awake()
    {
        initialThunderTimer = thunderTimer;
        thunderShotTimerWfs = new WaitForSeconds(thunderTimer);
    }
    public override void Setting_addon_values()
    {
        base.Setting_addon_values();

        // Recalculated from the base, and the wait is rebuilt so it carries the new duration.
        thunderTimer = CombatFomulas.Get_Cooldown_time(initialThunderTimer);
        thunderShotTimerWfs = new WaitForSeconds(thunderTimer);
    }
    protected override void OnEnable()
    {
        base.OnEnable();
    }
    public override void Activate(TopDown_custom_myCharacter player)
    {
        base.Activate(player);
    }
    public override void Deactive(TopDown_custom_myCharacter player)
    {
        base.Deactive(player);
    }

    public void Set_thunderBlizzard()
    {
        // Both checks are needed: the pooler is swapped only when the ice core 2 skill is owned
        // and the aura ability object exists.
        if (Addon_manager.instance.addon_ice_core_2_skill && Addon_manager.instance.ice_ora_skill_ability)
        {
            // 기존 아이스 블리자드 오라를 썬더 블리자드 폭풍 폭발로 교체
            Addon_manager.instance.ice_ora_skill_ability.skill_weapon_projectile_pooler = Addon_manager.instance.thunderStormBlizzardPooler;
        }
    }
    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();

        Addon_manager.instance.Addon_Duo_Call_ThunderBlizzard = this;
    }
}
