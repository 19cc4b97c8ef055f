/*
 * Drops drop_gold_amounts coins on activation, one tenth of a second apart. Each coin jumps from
 * the character's current position to a random point on a circle around the passed player.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Dorsatra.Roguelike.TopDown_Custom;

public class Addon_remoteBomb_loop : Addon_base
{
    #region 강화 관련 변수
    public int drop_gold_amounts = 2;
    #endregion

    public override void Activate(TopDown_custom_myCharacter player)
    {
        base.Activate(player);
        StartCoroutine(Spawn_golds(player));
    }
    IEnumerator Spawn_golds(TopDown_custom_myCharacter player)
    {
        WaitForSeconds termWfs = new WaitForSeconds(0.1f);
        for (int x = 0; x < drop_gold_amounts; x++)
        {
            // The integer Random.Range gives a radius of 15 to 19. The point is recomputed on each
            // pass from the player's position at that moment.
            Vector3 get_rand_pos = CombatFomulas.Get_random_circle_point_position(Random.Range(15, 20), player.transform.position);
            Drop_item_manager.instance.Drop_coin_jump(TopDown_custom_myCharacter.instance.transform.position, get_rand_pos);
            yield return termWfs;
        }
    }
     
    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();
    }
}
