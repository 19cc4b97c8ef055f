/*
 * Configures a pooled bomb-ball weapon from Addon_manager. Start supplies the explosion pooler
 * when none is assigned. Each enable sets the explosion damage to the LivingBomb addon's electric
 * damage times the player's bolt damage bonus, rounded.
 */
using MoreMountains.TopDownEngine;
using UnityEngine;
using Dorsatra.Roguelike.TopDown_Custom;

public class BombBall_model : MonoBehaviour
{
    private Custom_weapon bombBallWeapon;

    private void Awake()
    {
        bombBallWeapon = GetComponent<Custom_weapon>();
    }

    private void Start()
    {
        if(bombBallWeapon.custom_hitable_explosion_pooler == null)
        {
            bombBallWeapon.custom_hitable_explosion_pooler = Addon_manager.instance.bombBallExplosionPooler;
        }
    }

    private void OnEnable()
    {
        if (Addon_manager.instance && Addon_manager.instance.addon_duo_elemental_LivingBomb)
        {
            // Example: 50 electric damage times a bonus of 1.3 gives 65.
            bombBallWeapon.customHitableExplosionDamage = Mathf.RoundToInt(Addon_manager.instance.addon_duo_elemental_LivingBomb.bombBall_electric_damage * TopDown_custom_myCharacter.character_status_base.boltDamageBonus.Value);
        }
    }
}
