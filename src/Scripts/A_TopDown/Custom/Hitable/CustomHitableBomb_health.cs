/*
 * A destructible bomb built on the engine's Health. When it is killed, it hides its shadow, plays
 * its destruction feedback and, if its weapon component has an explosion pooler, spawns an
 * explosion at its own position before the base kill runs. The shadow is switched back on in
 * OnEnable, so a reused bomb starts with it visible.
 */
using UnityEngine;
using UnityEngine.Events;
using MoreMountains.Feedbacks;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.TopDownEngine;

public class CustomHitableBomb_health : Health
{
    public Custom_weapon Custom_weapon;
    public bool isZelda;
    public GameObject Shadow;
    public MMFeedbacks destroyFeedbacks; // 파괴 시 실행할 Feedback

    protected override void Awake()
    {
        base.Awake();

        if (Custom_weapon == null) {
            // Falls back to a Custom_weapon on the same object when none was assigned in the
            // inspector.
            Custom_weapon = GetComponent<Custom_weapon>();
        }
    }

    protected override void OnEnable()
    {
        if (Shadow)
        {
            Shadow.SetActive(true);
        }

        base.OnEnable();
    }

    public override void Kill()
    {
        if (Shadow)
        {
            Shadow.SetActive(false);
        }

        destroyFeedbacks?.PlayFeedbacks();

        if (Custom_weapon.custom_hitable_explosion_pooler != null)
        {
            // Runs before base.Kill, so the explosion appears where the bomb stood when it died.
            Custom_weapon.Spawn_hitable_explosion(Custom_weapon.customHitableExplosionDamage, transform.position, 1, 1, true);
        }

        base.Kill();
    }
}
