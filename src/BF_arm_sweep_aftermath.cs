/*
 * Pooled hit zone that waits one frame after each enable, then damages colliders in mask inside
 * aftermath_bound every damage_tick seconds until life_time elapses, and finally deactivates
 * itself for reuse.
 */
using UnityEngine;
using System.Collections;
using NodeCanvas.Framework;
using MoreMountains.TopDownEngine;
using DarkTonic.MasterAudio;
using UnityEngine.Rendering.Universal;
using MoreMountains.Tools;

public class BF_arm_sweep_aftermath : MonoBehaviour
{
	public Collider2D aftermath_bound;

	public float life_time = 2;
	public LayerMask mask;
	public float damage_tick = 0.5f;
	public int damage = 20;

	private void OnEnable()
	{
		StartCoroutine(Damage_tick_co());
	}

	IEnumerator Damage_tick_co()
	{
		float timer = 0;
		yield return null;
		// Example: life_time 2 with a 0.5 tick hits four times, at 0, 0.5, 1 and 1.5 seconds.
		while (timer < life_time)
		{
			if (!gameObject.activeSelf)
			{
				yield break;
			}
			CombatFomulas.Damage_to_target_collider(gameObject, aftermath_bound, mask, damage, false);
			yield return new WaitForSeconds(damage_tick);
			timer += damage_tick;
		}
		gameObject.SetActive(false);
	}

}
