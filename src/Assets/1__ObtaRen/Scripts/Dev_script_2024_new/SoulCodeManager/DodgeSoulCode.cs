/*
 * On enable, if the soul code manager exists and has summon laser set, shows the explosion object
 * and sets the circle collider's radius to the manager's dodge projectile radius. Otherwise
 * neither is changed.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class DodgeSoulCode : MonoBehaviour
{
    public GameObject soulcodeExplosion;
    private CircleCollider2D dodgeCollider;

    private void Awake()
    {
        dodgeCollider = GetComponent<CircleCollider2D>();
    }

    private void OnEnable()
    {
        if (SoulCodeManager.Instance && SoulCodeManager.Instance.is_summon_laser)
        {
           soulcodeExplosion.gameObject.SetActive(true);

            if (dodgeCollider != null)
            {
                dodgeCollider.radius = SoulCodeManager.Instance.dodge_projectile_radius;
            }
        }
    }
}
