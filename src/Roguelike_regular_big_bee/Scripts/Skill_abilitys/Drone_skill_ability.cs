/*
 * Drone skill that, when cast, plays the install sound and spawns one photon cannon projectile
 * from Addon_manager's shared weapon at this skill's position.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using UnityEngine;

public class Drone_skill_ability : Skill_ability
{
    protected override void Skill_start()
    {
        base.Skill_start();
        Call_photonCannon();
    }

    public void Call_photonCannon()
    {
        DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("Install_canon");
        Addon_manager.instance.photonCannonWeapon.SpawnProjectile(transform.position, 1,1,true);       
 
    }
}
