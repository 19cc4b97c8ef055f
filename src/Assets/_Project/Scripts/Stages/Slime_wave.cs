/*
 * Leaves a gap in a set of child slimes. Each time this object is enabled, two consecutive
 * children at a random index are hidden, and they are shown again on disable.
 */
using UnityEngine;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.TopDownEngine;

public class Slime_wave: MonoBehaviour
{
   protected TopDown_Custom_DamageOnTouch[] slimes;
   private int current_idx;
   public int remove_count = 2;
   public int remove_min_idx = 4;
   public int remove_max_idx = 10;
   protected bool is_first = true;

   private void Awake()
   {
      slimes = GetComponentsInChildren<TopDown_Custom_DamageOnTouch>();
   }

   private void OnEnable()
   {
      // The integer Random.Range excludes its maximum, hence the +1; with the defaults the index
      // falls between 4 and 10.
      current_idx = Random.Range(remove_min_idx, remove_max_idx + 1);

      // Both current_idx and current_idx + 1 must exist. For example, an index of 10 needs at
      // least 12 slimes; otherwise nothing is hidden.
      if(slimes != null && slimes.Length >= current_idx + 2)
      {
         slimes[current_idx].gameObject.SetActive(false);
         slimes[current_idx + 1].gameObject.SetActive(false);

      }
   }

   private void OnDisable()
   {

      // current_idx still holds the value chosen on enable, so the same pair is restored.
      if(slimes != null && slimes.Length >= current_idx + 2)
      {
         slimes[current_idx].gameObject.SetActive(true);
         slimes[current_idx + 1].gameObject.SetActive(true);
      }
   }

}
