/*
 * Drops mines around the player each time a dash starts. Spawn_mines is subscribed to the player's
 * dash-start delegate on activation and removed on deactivation. The base mine count grows by
 * levelUpAmount on each level-up, and the live count is refreshed from bonus stats in
 * Setting_addon_values.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using BansheeGz.BGDatabase;
using DarkTonic.MasterAudio;
using MoreMountains.Tools;
using UnityEngine;

public class Addon_drone_dash_1 : Addon_base
{
    public MMSimpleObjectPooler drone_mine_pool;
    public int mineAmounts = 1;
    int initialMineAmounts = 1;
    public int levelUpAmount = 1;
    public int mineDamage = 50;

    
    private void Awake()
    {
        initialMineAmounts = mineAmounts;
    }

    public override void Setting_addon_values()
    {
        // At level 2 the projectile count bonus is added to the base; at level 3 the call count
        // bonus is. If neither flag is set, mineAmounts keeps its value. Example: base 2 with
        // projectile bonus 1 gives 3 mines.
        if (is_level_2)
        {
            mineAmounts = initialMineAmounts + (int)TopDown_custom_myCharacter.character_status_base.projectile_amounts_bonus.Value;
        }
        else if(is_level_3)
        {
            mineAmounts = initialMineAmounts + (int)TopDown_custom_myCharacter.character_status_base.call_amounts_bonus.Value;
        }
        base.Setting_addon_values();
    }

    public override void Activate(TopDown_custom_myCharacter player)
    {
        base.Activate(player);
        Addon_manager.instance.mineWeapon.Initialization();
        Addon_manager.instance.mineWeapon.gameObject.SetActive(true);
        player.Delegate_dash_start += Spawn_mines;
    }

    public override void Deactive(TopDown_custom_myCharacter player)
    {
        base.Deactive(player);
        player.Delegate_dash_start -= Spawn_mines;
    }

    public void Spawn_mines(TopDown_custom_myCharacter player)
    {
        MasterAudio.PlaySoundAndForget("Install_mine");
        // Each mine comes from the pool, is placed at Get_random_circle_point_position(1, player
        // position), then activated.
        for (int i = 0; i < mineAmounts; i++)
        {
            GameObject mine = drone_mine_pool.GetPooledGameObject();
            Vector3 randomCircle = CombatFomulas.Get_random_circle_point_position(1,player.transform.position);
            mine.transform.position = randomCircle;
            mine.SetActive(true);
        }
    }
    public override void Level_up_and_set_value(int level)
    {
        base.Level_up_and_set_value(level);

        // Adds to the base on every level-up, whichever level is reached.
        initialMineAmounts += levelUpAmount;
    }

    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();
        Addon_manager.instance.addon_Drone_Dash_1 = this;
    }
}
