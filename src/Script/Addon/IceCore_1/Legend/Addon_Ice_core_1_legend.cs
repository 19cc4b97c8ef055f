/*
 * Fires an ice nova at the player's model on every novaShootCount-th icicle start, by hooking
 * Shoot_Ice_Nova to the player's icicle-start delegate. Example: with novaShootCount 3, icicles 1
 * and 2 only count, and the third fires and resets the count to 0.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using BansheeGz.BGDatabase;
using DarkTonic.MasterAudio;
using UnityEngine;

public class Addon_ice_core_1_legend : Addon_base
{
    public int novaShootCount = 3;
    public Custom_weapon NovaWeapon;
    public int novaDamage = 100;
    int count;

    public override void Activate(TopDown_custom_myCharacter player)
    {
        base.Activate(player);
        Setting_NovaWeapon();
    }

    public override void Deactive(TopDown_custom_myCharacter player)
    {
        base.Deactive(player);
        TopDown_custom_myCharacter.instance.Delegate_icicle_start -= Shoot_Ice_Nova;
    }

    public void Setting_NovaWeapon()
    {
        NovaWeapon.Initialization();
        NovaWeapon.gameObject.SetActive(true);
        NovaWeapon.Custom_weapon_ObjectPooler = Addon_manager.instance.iceNova_pooler;
        // Removing before adding keeps the handler from being subscribed twice if setup runs
        // again.
        TopDown_custom_myCharacter.instance.Delegate_icicle_start -= Shoot_Ice_Nova;
        TopDown_custom_myCharacter.instance.Delegate_icicle_start += Shoot_Ice_Nova;
    }

    public void Shoot_Ice_Nova()
    {
        count += 1;
        if (count >= novaShootCount)
        {
            MasterAudio.PlaySoundAndForget("FrozenBomb");
            // put player position
            NovaWeapon.SpawnProjectile
                (novaDamage, TopDown_custom_myCharacter.instance._health.Model.transform.position,1, 1, true);
            count = 0;
        }
    }
    
    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();
        Addon_manager.instance.addon_Ice_Core_1_Legend = this;
    }
}
