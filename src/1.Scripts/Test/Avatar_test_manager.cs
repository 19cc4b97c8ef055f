/*
 * Adds inspector buttons that edit the named avatar's saved state. Set_avatar marks the avatar as
 * owned and unlocked, while Unlock_avatar only clears its "_locked" flag. Both reload avatar data
 * before editing and save lobby data afterwards.
 */
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using UnityEngine;

public class Avatar_test_manager : MMMonoBehaviour
{
    public string avatar_name;

    [MMInspectorButton("Set_avatar")]
    public bool set_avatar_button;
    [MMInspectorButton("Unlock_avatar")]
    public bool unlock_button;

    public void Set_avatar()
    {
        Upgrade_soulcode_manager.instance.Avatar_data_load();
        BattleStaticData.avatars[avatar_name] = true;
        BattleStaticData.avatar_locked[$"{avatar_name}_locked"] = false;
        Infinity_mode_data_manager.Instance.All_Save_lobby_data();
    }

    public void Unlock_avatar()
    {
        Upgrade_soulcode_manager.instance.Avatar_data_load();
        BattleStaticData.avatar_locked[$"{avatar_name}_locked"] = false;
        Infinity_mode_data_manager.Instance.All_Save_lobby_data();
    }
}
