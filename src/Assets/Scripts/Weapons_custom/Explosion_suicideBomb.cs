/*
 * Damage-on-touch component for a suicide bomb. On Awake it finds an explosion pool in the scene
 * if none was assigned. When it touches a collider tagged Player or Core, it kills its own Health,
 * but only once a pool exists. ExplosionSuicideBomb, when called, takes a pooled explosion, gives
 * it this bomb's damage, moves it to the bomb, activates it, and plays the feedback and a sound.
 */
using MoreMountains.Feedbacks;
using UnityEngine;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using Dorsatra.Roguelike.TopDown_Custom;

public class SuicideBombDamageOnTouch : TopDown_Custom_DamageOnTouch
{
    public string suicideBombExplosionPoolName;
    public MMSimpleObjectPooler ExplosionPool;
    public int suicideBombDamage;
    public MMFeedbacks explosion_feedback;

    protected override void Awake()
    {
        base.Awake();

        // The scene lookup runs only when the inspector left the pool empty. GameObject.Find must
        // locate Global_pools, and it must have a direct child named by
        // suicideBombExplosionPoolName, or this line throws.
        if(ExplosionPool == null)
        {
            ExplosionPool = GameObject.Find("Global_pools").transform.Find(suicideBombExplosionPoolName).GetComponent<MMSimpleObjectPooler>();
        }

    }
    public override void OnTriggerEnter2D(Collider2D collider)
    {
        base.OnTriggerEnter2D(collider);
        // The base touch handling has already run. The self-kill is extra and is skipped while no
        // pool could be found.
        if (ExplosionPool != null)
        {
            if (collider.gameObject.CompareTag("Player") || collider.gameObject.CompareTag("Core"))
            {
                // _health is inherited from the base damage-on-touch component and belongs to the
                // bomb itself, not to the collider that was touched.
                _health.Kill();
            }
        }


    }
    protected override void OnCollideWithDamageable(Health health)
    {
        base.OnCollideWithDamageable(health);
    }

    public void ExplosionSuicideBomb()
    {

        if (ExplosionPool != null)
        {
            explosion_feedback?.PlayFeedbacks();
            GameObject nextExplosion = ExplosionPool.GetPooledGameObject();
            // The pooled explosion's own DamageOnTouch is overwritten, so it deals
            // suicideBombDamage whatever value it kept from a previous use.
            nextExplosion.GetComponent<DamageOnTouch>().DamageCaused = suicideBombDamage;
            nextExplosion.transform.position = transform.position;
            nextExplosion.SetActive(true);
            DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget("SpiderBomb_explosion");

        }
    }
}
