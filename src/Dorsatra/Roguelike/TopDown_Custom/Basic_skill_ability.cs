/*
 * Fires a volley of pooled projectiles as the character's basic skill. Start sets the random-aim
 * flag and launches a coroutine that polls once per frame until the owner's current weapon exists.
 * It then resolves the projectile pooler from the custom weapon model and registers this skill
 * with Addon_manager as the equipped skill ability. Skill_start shoots only when the player has a
 * main custom weapon. Setting_values folds the character's projectile bonus into the volley size.
 */
using MoreMountains.TopDownEngine;
using MoreMountains.Tools;
using System.Collections;
using UnityEngine;

namespace Dorsatra.Roguelike.TopDown_Custom
{
    public class Basic_skill_ability : Skill_custom_weapon
    {
        public int basicSkillDamage = 40;
        public int projectileNums = 1;
        public int basic_skill_projectile_amounts = 1;
        int initial_basic_skill_amounts = 1;

        protected override void Awake()
        {
            base.Awake();
        }

        public override void Setting_values()
        {
            // The bonus is truncated toward zero by the int cast, so a bonus of 2.7 gives 1 + 2 =
            // 3.
            basic_skill_projectile_amounts = initial_basic_skill_amounts + (int)TopDown_custom_myCharacter.character_status_base.projectile_amounts_bonus.Value;
            base.Setting_values();
        }

        protected override void Start()
        {
            // Set before base.Start() so the flag is already true while the base start runs.
            is_random_aim_weapon = true;
            base.Start();
            StartCoroutine(BasicSkill_initialization());
        }

        IEnumerator BasicSkill_initialization()
        {
            if (Owner == null)
            {
                Owner = TopDown_custom_myCharacter.instance.gameObject.GetComponent<Character>();
            }
            CharacterHandleWeapon character_handle_weapon = Owner.GetComponent<CharacterHandleWeapon>();

            // Polls once per frame and never exits if the owner never gets a current weapon, so
            // registration below waits on it.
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
                skill_weapon_projectile_pooler = custom_weapon_model.GetComponent<MMSimpleObjectPooler>();
            }

            Addon_manager.instance.current_equipped_skill_ability = this;
        }

        protected override void Skill_start()
        {
            base.Skill_start();
            // base.Skill_start() has already run, so its effects happen even when no volley is
            // fired.
            if (TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon == null)
            {
                return;
            }

            if (skill_weapon_projectile_pooler == null)
            {
                skill_weapon_projectile_pooler = custom_weapon_model.GetComponent<MMSimpleObjectPooler>();
            }
            Shoot_basic_skill_projectile();
        }

        public void Shoot_basic_skill_projectile ()
        {
            // Only the bonus beyond the initial amount is added: projectileNums 1 with
            // basic_skill_projectile_amounts 3 gives 1 + 3 - 1 = 3 shots. A result of zero or less
            // fires nothing.
            int amounts = projectileNums + basic_skill_projectile_amounts - initial_basic_skill_amounts;
            for (int projectile = 0; projectile < amounts; projectile++)
            {
                SpawnProjectile(basicSkillDamage, transform.position, projectile, amounts, true);
            }
        }

        public override void ProcessAbility()
        {
            base.ProcessAbility();
            if (custom_weapon_model != null) {
                Aiming_by_mouse_pointer();
            }
        }
    }
}
