// Shows one tooltip icon (NeedTooltipIcon) per addon id, written from Infinity_mode_game_manager.Spawn_tooltips.
using System.Collections.Generic;
using UnityEngine;

public class Tooltip_spawner : MonoBehaviour
{
    public NeedTooltipIcon tooltip_icon_prefab;
    public Transform tooltip_parent;

    protected List<NeedTooltipIcon> spawned_tooltips = new List<NeedTooltipIcon>();

    /// <summary>
    /// Icons are reused by index, a new one is made only when the ids outnumber the existing icons,
    /// and any leftovers are hidden. For example, 3 ids after an earlier call with 5 leave icons 3
    /// and 4 hidden.
    /// </summary>
    public void Set_tooltips(string[] ids)
    {
        Transform parent = tooltip_parent != null ? tooltip_parent : transform;
        for (int i = 0; i < ids.Length; i++)
        {
            if (i >= spawned_tooltips.Count)
            {
                if (tooltip_icon_prefab == null)
                {
                    // Without a prefab the loop stops, so ids beyond the existing icons get no
                    // icon.
                    break;
                }
                spawned_tooltips.Add(Instantiate(tooltip_icon_prefab, parent));
            }
            spawned_tooltips[i].my_build_code = ids[i];
            spawned_tooltips[i].gameObject.SetActive(true);
        }
        for (int i = ids.Length; i < spawned_tooltips.Count; i++)
        {
            spawned_tooltips[i].gameObject.SetActive(false);
        }
    }
}
