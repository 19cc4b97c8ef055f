/*
 * Duo addon that listens for damage events once activated and enables its flake-shooting weapon
 * with the manager's pooler. For each damaged character of the custom type that is not the player,
 * hits from an instigator tagged "Normal_attacker" apply ice. A blow that will kill a frozen
 * character plays its shatter feedback. Listening starts in Activate and stops in OnDisable. The
 * shatter count is recomputed from its Awake base plus the character's projectile bonus.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using UnityEngine;

public class Addon_Duo_physical_Shatter : Addon_base, MMEventListener<MMDamageTakenEvent>
{
    public int shatterAmounts = 2;
    public Custom_weapon shatter_Weapon;

    /// <summary>
    /// Base count saved in Awake, so each recalculation adds the bonus to the original value
    /// instead of to a previous result.
    /// </summary>
    int initialShatterAmounts;
    private void Awake()
    {
        initialShatterAmounts = shatterAmounts;
    }
    public override void Setting_addon_values()
    {
        base.Setting_addon_values();

        // The bonus is truncated to an int; for example, the base 2 with a bonus of 1.7 gives 3.
        shatterAmounts = initialShatterAmounts + (int)TopDown_custom_myCharacter.character_status_base.projectile_amounts_bonus.Value;
    }
    public override void Activate(TopDown_custom_myCharacter player)
    {
        base.Activate(player);
        // Subscribing here means damage events before activation are ignored.
        this.MMEventStartListening<MMDamageTakenEvent>();

        Setting_ShatterWeapon();
    }
    public override void Deactive(TopDown_custom_myCharacter player)
    {
        base.Deactive(player);
    }

    public override void Activate_level_1_button()
    {
        base.Activate_level_1_button();

        Addon_manager.instance.addon_Duo_Physical_Shatter = this;
    }

    public void Setting_ShatterWeapon()
    {
        shatter_Weapon.Initialization();
        shatter_Weapon.Custom_weapon_ObjectPooler = Addon_manager.instance.flakeShootingWeaponPooler;
        shatter_Weapon.gameObject.SetActive(true);
    }

    public void OnMMEvent(MMDamageTakenEvent damageEvent)
    {
        // Events with no affected character carry nothing to freeze or shatter.
        if(damageEvent.AffectedCharacter == null)
        {
            return;
        }
        // The player is skipped, so the player's own damage never triggers ice or shatter.
        if(damageEvent.AffectedCharacter.CharacterType == Character.CharacterTypes.Player)
        {
            return;
        }
        // Only the custom character type has Hit_ice and the freeze state, so other Character
        // types are skipped.
        TopDown_custom_character character = damageEvent.AffectedCharacter as TopDown_custom_character;
        if(character == null)
        {
            return;
        }

        // Only hits from objects with this tag apply ice; other damage sources can still shatter a
        // frozen target below.
        if(damageEvent.Instigator.gameObject.CompareTag("Normal_attacker"))
        {
            character.Hit_ice();
        }

        // Damage at or above current health counts as lethal; for example, 30 damage against 30
        // health shatters a frozen enemy, while 29 does not.
        if(damageEvent.DamageCaused >= damageEvent.CurrentHealth && character.im_freezed)
        {
            character.shatterFeedback?.PlayFeedbacks();
        }
    }


    protected override void OnEnable()
    {
        base.OnEnable();
    }
    /// <summary>
    /// Stops listening when the object is disabled, so a disabled addon receives no events.
    /// </summary>
    private void OnDisable()
    {
        this.MMEventStopListening<MMDamageTakenEvent>();
    }
}
