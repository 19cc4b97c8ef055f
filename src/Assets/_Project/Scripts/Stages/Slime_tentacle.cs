/*
 * Controls a tentacle that stays harmless until it has grown in, then may run extra behaviours
 * that depend on its flags. Enabling it turns off collision and damage, then starts the grow-in or
 * the spawn loop. In hard mode a loop watches the target and, when it is close, aims and fills a
 * smash indicator before turning on a damage collider. Disappear_tentacle and AppearTentacle share
 * isRepositioning, which pauses that loop while the tentacle is hidden.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.TopDownEngine;
using DG.Tweening;
using MoreMountains.Tools;
using WalldoffStudios.Indicators;

public class Slime_tentacle: MonoBehaviour
{
   public Transform model_root;
   public Collider2D col;
   public float disappear_time;
   public Animator plane_anim;
   public bool is_adam_tentacle = false;


   public DamageOnTouch damage_on_touch;
   public float ready_time = 0.7f;
   public float apeear_time = 1f;
   public ParticleSystem explosion_particle;

   public GameObject warning_shadow;

   public bool is_adam_2_phase = false;
   public MMSimpleObjectPooler super_slime_pooler;
   public Transform slime_spawn_pos;

   protected bool isRepositioning = false;


   public Collider_TriggerEnter_Damage_Script damageCollider;
   public IndicatorController smash_indicator;
   public bool smash_test = false;
   public Health target;
   public float start_smash_distance;
   public float indicatorFill_time;
   public float player_check_interval_time;
   public int smash_damage;

   void Update()
   {
      // Inspector toggle: it starts one smash loop and clears itself, so each tick of the box adds
      // exactly one loop.
      if(smash_test)
      {
         StartCoroutine(SmashingCheck());
         smash_test = false;
      }
   }


   void OnEnable()
   {
      // Collision and damage start off and are only turned back on when a scale tween completes.
      if(col)
         col.enabled = false;
      
      if(damage_on_touch)
          damage_on_touch.enabled = false;

      if(is_adam_tentacle)
         StartCoroutine(Spawn_tentacle());

      if(is_adam_2_phase)
         StartCoroutine(Spawn_super_slime());
   }

   public void HardModeSetting()
   {
      // damageCollider must be set up before the loop can first activate it.
      damageCollider.Init(smash_damage, 0.03f);
      smash_indicator.SetWorldSpace(true);
      StartCoroutine(SmashingCheck());
   }

   public IEnumerator SmashingCheck()
   {
      while(true)
      {
         // While hidden, the loop checks again every frame rather than waiting a full interval.
         if(isRepositioning)
         {
            yield return null;
         }
         else
         {
            var player_pos = target.gameObject.transform;

            var distance = Vector2.Distance(transform.position, player_pos.position);
            if(start_smash_distance >= distance)
            {
               Vector3 difference = target.gameObject.transform.position - this.gameObject.transform.position;
               difference = difference.normalized;
               float rotZ = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg;
               // The indicator points along its local up, so 90 degrees is subtracted. For
               // example, a target straight to the right gives atan2(0,1) = 0, which becomes -90,
               // turning up to face right.
               rotZ = rotZ - 90f;

               Quaternion indicator_rot = Quaternion.Euler(0f, 0f, rotZ);
               smash_indicator.gameObject.transform.rotation = indicator_rot;

               smash_indicator.ToggleAim(true);
               smash_indicator.ShotIndicator();
               // The damage collider is only activated after the indicator has had
               // indicatorFill_time to fill.
               yield return new WaitForSeconds(indicatorFill_time);

               damageCollider.gameObject.SetActive(true);
               smash_indicator.ToggleAim(false);

            }
            // This wait also runs after a smash, so smashes are spaced by at least the fill time
            // plus the interval.
            yield return new WaitForSeconds(player_check_interval_time);
         }
         
      }

   }


   public IEnumerator Spawn_super_slime()
   {
      while(this.gameObject.activeInHierarchy)
      {
         // The first spawn comes 5 seconds after enable, and each later spawn comes 5 seconds
         // after the previous line is hidden.
         yield return new WaitForSeconds(5f);
         var position = CombatFomulas.Get_random_circle_point_position(10f, this.transform.position);

         GameObject super_slime = super_slime_pooler.GetPooledGameObject();
         super_slime.transform.position = position;
         super_slime.SetActive(true);

         var virus_line = SoulCodeManager.Instance.virusInfectionPooler.GetPooledGameObject();
         var line = virus_line.GetComponent<LineRenderer>();

         virus_line.SetActive(true);

         var line_timer = 0f;
         var line_time = 0.5f;
         // Both endpoints are refreshed every frame for half a second, so the line follows a slime
         // that moves.
         while(line_timer < line_time)
         {
            line.SetPosition(0, slime_spawn_pos.position);
            line.SetPosition(1, super_slime.transform.position);
            line_timer += Time.deltaTime;
            yield return null;
         }
         virus_line.SetActive(false);
      }
   }

   void OnDisable()
   {
      
   }

   public IEnumerator Spawn_tentacle()
   {

      yield return new WaitForSeconds(ready_time);
      explosion_particle.Play();
      model_root.DOScale(1f, apeear_time)
               .SetEase(Ease.OutBack)
               .OnComplete(() =>
               {
                  damage_on_touch.enabled = true;
                  GetComponent<Collider2D>().enabled = true;
               });
   }

   public void Death_tentacle()
   {
      // Removes this tentacle from the list of the first Parasolime_script found in the scene.
      FindObjectOfType<Parasolime_script>().tentacle_list.Remove(this.gameObject);
   }

   public void Disappear_tentacle()
   {
      // Pauses SmashingCheck until AppearTentacleCo's tween completes.
      isRepositioning = true;
      col.enabled = false;
      plane_anim.SetTrigger("Disappear");
      model_root.DOScaleY(0f, disappear_time)
               .SetEase(Ease.OutBack);
   }

   public void AppearTentacle(float moveTime, float appearTime)
   {
      StartCoroutine(AppearTentacleCo(moveTime, appearTime));
   }

   private IEnumerator AppearTentacleCo(float moveTime, float appearTime)
   {
      yield return new WaitForSeconds(moveTime);
      plane_anim.SetTrigger("Appear");
      model_root.DOScaleY(1f, appearTime)
               .SetEase(Ease.OutBack)
               .OnComplete(()=>{
                  // The collider and the smash loop only resume once the tentacle is fully scaled
                  // back in.
                  col.enabled = true;
                  isRepositioning = false;
               });
   }
   
}
