/*
 * Public methods, called as animation events, that each start one gun particle effect.
 */
using UnityEngine;

public class Ranger_animation_events : MonoBehaviour
{
   public ParticleSystem right_gun_vfx;
   public ParticleSystem left_gun_vfx;
   public ParticleSystem rapid_shot_vfx;
   public void Right_gun_vfx_on()
   {
      this.right_gun_vfx.Play();
   }

   public void Left_gun_vfx_on()
   {
      this.left_gun_vfx.Play();
   }

   public void Rapid_shot_vfx_play()
   {
         this.rapid_shot_vfx.Play();
   }
}
