/*
 * Frozen bomb that shows one randomly chosen model each time it is enabled. On Start, if its
 * weapon has no explosion pooler, it takes the frozen bomb pooler from the addon manager, and the
 * cube damage too when the remote-bomb cube addon exists.
 */
using UnityEngine;

public class FrozenBombModel : MonoBehaviour
{
    private Custom_weapon bombBallWeapon;

    public GameObject[] models;

    private void Awake()
    {
        bombBallWeapon = GetComponent<Custom_weapon>();
    }
    private void Start()
    {
        if (bombBallWeapon.custom_hitable_explosion_pooler == null)
        {
            // Damage is only copied when the pooler was empty, and only if the cube addon exists.
            bombBallWeapon.custom_hitable_explosion_pooler = Addon_manager.instance.frozenBombExplosionPooler;
            if (Addon_manager.instance.addon_RemoteBomb_Core_1_Support_cube)
            {
                bombBallWeapon.customHitableExplosionDamage = Addon_manager.instance.addon_RemoteBomb_Core_1_Support_cube.normal_cube_remoteBomb_damage;
            }
        }
    }
    private void OnEnable()
    {
        // random model activation
        for (int i = 0; i < models.Length; i++)
        {
            // Every model is hidden first, so exactly one ends up visible.
            models[i].SetActive(false);
        }
        // The integer Random.Range excludes the upper bound, so any index up to Length - 1 can be
        // picked. An empty array makes this index throw.
        models[Random.Range(0, models.Length)].SetActive(true);
    }
}
