/*
 * Ice aura skill that fires one pooled projectile from the player's position when cast. The weapon
 * model falls back to Addon_manager's ice_ora_weapon_model. A start-up coroutine waits frame by
 * frame for the owner's current weapon before resolving the projectile pooler. While the model
 * exists, each processing step aims by mouse pointer.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.TopDownEngine;
using System.Collections;
using UnityEngine;

public class Ice_ora_mei_skill_ability : Skill_custom_weapon
{
    public int ice_ora_damage;

    protected override void Start()
    {
        // The fallback must happen before base.Start() so the base start sees a model.
        if (custom_weapon_model == null)
        {
            custom_weapon_model = Addon_manager.instance.ice_ora_weapon_model;
        }
        base.Start();
        StartCoroutine(Ice_skill_initial());
    }
    protected override void Skill_start()
    {
        base.Skill_start();
        Shoot_Ice_ora();
    }

    IEnumerator Ice_skill_initial()
    {
        if (Owner == null)
        {
            Owner = TopDown_custom_myCharacter.instance.gameObject.GetComponent<Character>();
        }
        CharacterHandleWeapon character_handle_weapon = Owner.GetComponent<CharacterHandleWeapon>();

        // Polls every frame and never ends if the owner never gets a current weapon.
        while (player_weapon == null)
        {
            if (character_handle_weapon != null && character_handle_weapon.CurrentWeapon != null)
            {
                player_weapon = character_handle_weapon.CurrentWeapon.GetComponent<Weapon>();
            }
            yield return null;
        }

        if (skill_weapon_projectile_pooler == null)
        {
            skill_weapon_projectile_pooler = custom_weapon_model.GetComponent<MoreMountains.Tools.MMSimpleObjectPooler>();
        }

    }

    public void Shoot_Ice_ora()
    {
        // Repeats the Start fallbacks so a cast before the start-up coroutine finishes still has a
        // model and pooler.
        if (custom_weapon_model == null) {
            custom_weapon_model = Addon_manager.instance.ice_ora_weapon_model;
        }

        if (skill_weapon_projectile_pooler == null)
        {
            skill_weapon_projectile_pooler = custom_weapon_model.GetComponent<MoreMountains.Tools.MMSimpleObjectPooler>();
        }

        DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("AIC_skill");

        // Spawns at the player's position rather than this skill's transform.
        SpawnProjectile(ice_ora_damage, TopDown_custom_myCharacter.instance.transform.position, 1, 1, true);
    }

    public override void ProcessAbility()
    {
        base.ProcessAbility();
        if (custom_weapon_model != null)
        {
            Aiming_by_mouse_pointer();
        }
    }
}
