/*
 * A Health subclass whose Kill spawns follow-up effects before the base Kill runs. It chooses
 * among a bee explosion, a mushroom explosion and an ice hitable explosion by flags, all spawned
 * through the Custom_weapon on the same object. It then adds a poison floor whenever the legend
 * addon is held. The Damage override only forwards to the base.
 */
using UnityEngine;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using MoreMountains.Feedbacks;
using DG.Tweening;
using MoreMountains.TopDownEngine;

public class Custom_weapon_health : Health
{
    /// <summary>
    /// Spawns every explosion in Kill; taken from this object in Awake when unassigned, after the
    /// base Awake has run.
    /// </summary>
    public Custom_weapon Custom_model_weapon;

    public bool is_avatar_bee_mushroom;

    public bool is_mushroom;

    public bool is_iceMushroom;

    protected override void Awake()
    {
        base.Awake();

        if (Custom_model_weapon == null)
        {
            Custom_model_weapon = GetComponent<Custom_weapon>();
        }
    }

    public override void Kill()
    {
        // Unlike the pooled version, the bee explosion here does not check remaining health, since
        // Kill is the death path itself.
        if (is_avatar_bee_mushroom)
        {
            Custom_model_weapon.Spawn_bee_explosion_Projectile(Avatar_ability_manager.instance.bee_mushroom_explosion_damage,
                transform.position, 1, 1, true);
        }


        if (is_mushroom)
        {
            Custom_model_weapon.Spawn_mushroom_explosion_Projectile(Addon_manager.instance.addon_Poison_Core_2_Mushroom.calculate_damage,
             transform.position, 1, 1, true);
        }

        // The ice explosion also needs the weapon's hitable explosion pooler, so an ice mushroom
        // without one spawns nothing from this branch.
        if (is_iceMushroom && Custom_model_weapon.custom_hitable_explosion_pooler != null)
        {
            Custom_model_weapon.Spawn_hitable_explosion(Custom_model_weapon.customHitableExplosionDamage,
             transform.position, 1, 1, true);
        }

        // Runs on every kill while the legend addon is held, whatever the mushroom flags are.
        // Damage comes from the support floor unless the virus-floor soul code replaces it, and
        // there is no spore reduction here.
        if (Addon_manager.instance.addon_Poison_Core_2_Legend)
        {
            int floor_damage = Addon_manager.instance.addon_Poison_Core_2_Support_Poison_Floor.floor_damage;
            if(SoulCodeManager.Instance.is_sas_virusFloor_on){
                    floor_damage = SoulCodeManager.Instance.scVirusFloorDamage;
            }

            GameObject poison_floor = Addon_manager.instance.poison_floor_weapon.SpawnProjectile(floor_damage,
            transform.position, 1, 1, true);

            Damage_on_cooltime poison_floor_damage_script = poison_floor.GetComponent<Damage_on_cooltime>();

            poison_floor_damage_script.custom_zone_damage_pooler = Addon_manager.instance.addon_Poison_Core_2_Support_Poison_Floor.poison_floor_damage_zone_pooler;

            poison_floor_damage_script.custom_zone_damage = floor_damage;

            if (Addon_manager.instance.addon_Poison_Core_2_Support_Poison_Floor.is_level_3 && poison_floor_damage_script != null)
            {
                poison_floor_damage_script.is_slowZone = true;
            }

            // With the duo addon the floor's random circle weapon is pointed at the electric
            // pooler, with its thunder count and damage.
            if (Addon_manager.instance.Addon_Duo_Call_BzzzBubbleBubble)
            {
                RandomCircleCustomWeapon random_circle_script = poison_floor.GetComponent<RandomCircleCustomWeapon>();
                random_circle_script.Custom_weapon_ObjectPooler = Addon_manager.instance.electricPoisonFloorPooler;
                random_circle_script.projectileAmounts = Addon_manager.instance.Addon_Duo_Call_BzzzBubbleBubble.elecPosionThunderAmounts;
                random_circle_script.RandomCircleWeaponDamage = Addon_manager.instance.Addon_Duo_Call_BzzzBubbleBubble.electricPoisonThunderFloorDamage;
            }


            poison_floor.SetActive(true);
            poison_floor.transform.position = transform.position;
        }



        // Runs after all spawns, so each one uses this object's position before the base death
        // handling.
        base.Kill();
    }

    public override void Damage(int damage, GameObject instigator, float flickerDuration, float invincibilityDuration, Vector3 damageDirection, bool critical)
    {
        base.Damage(damage, instigator, flickerDuration, invincibilityDuration, damageDirection, critical);
    }
}
