/*
 * Splits a projectile into a ring when it enters an Enemy-tagged trigger that is not its owner,
 * but only if is_init is set. The coroutine pulls dispersed_count projectiles from the pool given
 * to Init, one per frame, spaced evenly from a random start angle, and sets their speed. It clears
 * each copy's is_init so the copies do not split again. Finally it deactivates this projectile.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MoreMountains.TopDownEngine;
using MoreMountains.Tools;

public class Dispersed_Projectile : MonoBehaviour
{
    public Character owner;
    public int dispersed_count;
    public bool is_init;
    public float dispersed_projectile_speed;
    public System.Action<Transform> action_dispersed;

    private MMObjectPooler ObjectPooler;
    private bool _poolInitialized;

    public void Init(MMObjectPooler pool)
    {
        ObjectPooler = pool;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Enemy") && is_init && owner != collision.GetComponent<Character>())
        {
            StartCoroutine(Dispersed_Projectiles());
        }
    }

    private IEnumerator Dispersed_Projectiles()
    {
        if(null == ObjectPooler)
        {
            // Without a pool from Init, nothing spawns and this projectile stays active.
            yield break;
        }

        DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("TweenBossRangerProjectileDispersed");

        float start_angle = UnityEngine.Random.Range(0f, 360f);
        // A dispersed_count of 8 gives 45-degree steps, so from a start of 10 the shots go at 10,
        // 55, 100 and so on up to 325 degrees. A count of zero spawns nothing.
        float add_angle = (float)360f / dispersed_count;

        for (int i = 0; i < dispersed_count; i++)
        {

            GameObject projectile_obj = ObjectPooler.GetPooledGameObject();

            projectile_obj.transform.position = transform.position;

            Vector2 v = new Vector2(Mathf.Cos(start_angle * Mathf.Deg2Rad), Mathf.Sin(start_angle * Mathf.Deg2Rad));

            projectile_obj.SetActive(true);

            Projectile projectile = projectile_obj.GetComponent<Projectile>();

            projectile_obj.GetComponent<Dispersed_Projectile>().is_init = false;
            // The rotation angle is derived from the direction vector so the sprite faces its
            // direction of travel.
            float angle = Mathf.Atan2(v.y, v.x) * Mathf.Rad2Deg;

            projectile.SetDirection(v, Quaternion.Euler(new Vector3(0f, 0f, angle)), true);
            projectile.Speed = dispersed_projectile_speed;

            start_angle += add_angle;

            yield return null;
        }

        // This projectile stays active where it hit until the last copy is out, which takes one
        // frame per copy.
        gameObject.SetActive(false);
    }
}
