/*
 * Spawns a random drop at this obstacle through the drop manager singleton, then removes its
 * sprite from the map manager's box list.
 */
using UnityEngine.Rendering;
using UnityEngine;

public class Drop_item_call : Breakable_obstacle
{
    public Defense_map_game_manager spark_map_manager;
    public void Call_drop_item()
    {
        if (Drop_item_manager.instance == null) { return; }
        Drop_item_manager.instance.Drop_random_item(transform.position, this.gameObject);
        // The drop still happens without a map manager; only the sprite removal is skipped.
        if (null == spark_map_manager) return;
        spark_map_manager.up_box_item_renderers.Remove(gameObject.GetComponent<SpriteRenderer>());
    }
}
