/*
 * Each frame, aims a character's weapon at its AIBrain target by passing the normalized direction
 * from this object to the target to WeaponAim2D.SetCurrentAim. Unless assigned, the aim component
 * is looked up on the current weapon. With no target, no aim component or pause_face_target set,
 * the frame is skipped.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.TopDownEngine;
using MoreMountains.Tools;
using UnityEngine;

namespace Dorsatra.Roguelike{
    public class Weapon_face_to_target_2D : MonoBehaviour
    {
        protected CharacterHandleWeapon handle_weapon;
        protected AIBrain brain;

        public GameObject initial_weapon;
        public WeaponAim2D aim;

        public bool pause_face_target;
      
        void Start()
        {
            handle_weapon = GetComponent<CharacterHandleWeapon>();

            brain = GetComponent<AIBrain>();

        }

        void OnEnable(){

        }
      
        void Update()
        {
            if(brain.Target == null) return;

            // Once found, aim stays cached even if the current weapon changes later.
            if(aim == null && handle_weapon != null && handle_weapon.CurrentWeapon != null)
            {
                aim = handle_weapon.CurrentWeapon.GetComponent<WeaponAim2D>();
            }

            if(aim == null && handle_weapon == null 
            || aim == null && handle_weapon.CurrentWeapon == null 
            || aim == null && handle_weapon.CurrentWeapon.GetComponent<WeaponAim2D>() == null 
            ) return;

            if(pause_face_target) return;

            // If the target sits on this object, Normalize leaves a zero vector.
            var v =brain.Target.position - transform.position;
            v.Normalize();
            aim.SetCurrentAim(v);
        }
    }
}
