// Spawns the pooled warning circles (SB_Custom_Warning_Outline) for a boss or monster, written from its callers (SoulFire, DangDangYee, Pattern_ArrowRain …).
using MoreMountains.Tools;
using UnityEngine;

public class Warning_Outline_Use : MonoBehaviour
{
    //SB_Custom_Warning_Outline 이 붙은 오브젝트 풀
    public MMObjectPooler warning_outline_pooler;
    //풀이 비어 있으면 Global_pools 아래에서 이 이름의 풀을 찾음
    public string pool_name = "Warning_outline_pool";

    /// <summary>
    /// When no pooler is assigned, it looks for a child named pool_name under a scene object named
    /// Global_pools. If either is missing, the pooler stays null and every spawn call returns
    /// without showing anything.
    /// </summary>
    protected virtual void Awake()
    {
        if (warning_outline_pooler == null)
        {
            GameObject global_pools = GameObject.Find("Global_pools");
            Transform pool = global_pools != null ? global_pools.transform.Find(pool_name) : null;
            if (pool != null)
            {
                warning_outline_pooler = pool.GetComponent<MMObjectPooler>();
            }
        }
    }

    public void Spawn_delay_warning_ui(Vector3 position, WarningOutLine info)
    {
        Spawn_delay_warning_UI_Get(position, info, null, false);
    }

    public void Spawn_delay_warning_ui(Vector3 position, WarningOutLine info, Vector3 scale)
    {
        SB_Custom_Warning_Outline outline = Spawn_delay_warning_UI_Get(position, info, null, false);
        if (outline != null)
        {
            // The scale is written after the outline has been initialised.
            outline.transform.localScale = scale;
        }
    }

    //chase_target 을 따라다니는 경고 원
    public void Spawn_delay_warning_ui(Vector3 position, WarningOutLine info, Transform chase_target)
    {
        Spawn_delay_warning_UI_Get(position, info, chase_target, true);
    }

    /// <summary>
    /// Returns null when the pooler or settings are missing, when the pool has no free object, or
    /// when the pooled object lacks SB_Custom_Warning_Outline. In that last case the object is
    /// still moved and switched on as it is.
    /// </summary>
    public SB_Custom_Warning_Outline Spawn_delay_warning_UI_Get(Vector3 position, WarningOutLine info, Transform chase_target, bool is_chase)
    {
        if (warning_outline_pooler == null || info == null)
        {
            return null;
        }
        GameObject obj = warning_outline_pooler.GetPooledGameObject();
        if (obj == null)
        {
            return null;
        }
        SB_Custom_Warning_Outline outline = obj.GetComponent<SB_Custom_Warning_Outline>();
        obj.transform.position = position;
        if (outline == null)
        {
            obj.SetActive(true);
            return null;
        }
        outline.Init_OutLine(info);
        // Chasing needs both the flag and a target. The plain overloads pass null and false, so
        // only the chase_target overload can start it, and a null target there gives a circle that
        // stays still.
        if (is_chase && chase_target != null)
        {
            outline.Call_Chase_Transform(chase_target);
        }
        return outline;
    }
}
