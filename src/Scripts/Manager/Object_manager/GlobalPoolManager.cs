/*
 * Gives other code access to particle poolers that sit as named children of this object, through a
 * static instance. The instance property falls back to a scene search, and Awake claims the slot
 * only if it is still empty. Start looks up four poolers by child name and overwrites any
 * inspector assignment. A missing child leaves that field null.
 */
using UnityEngine;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;

public class GlobalPoolManager : MonoBehaviour
{
    protected static GlobalPoolManager _instance;

    /// Gets the static instance of the GlobalPoolManager if it exists
    public static GlobalPoolManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<GlobalPoolManager>();
            }
            return _instance;
        }
    }

    public MMSimpleObjectPooler single_explosion_pooler;
    public MMSimpleObjectPooler gun_hit_particle_pooler;
    public MMSimpleObjectPooler blue_nova_hit_particle_pooler;
    public MMSimpleObjectPooler gold_hit_particle_pooler;

    public void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }
    }


    // Start is called before the first frame update
    void Start()
    {
        single_explosion_pooler = ReturnPool("Single_explosion_particle_pool");
        gun_hit_particle_pooler = ReturnPool("GunHitParticlePool");
        blue_nova_hit_particle_pooler = ReturnPool("BlueHitParticlePool");
        gold_hit_particle_pooler = ReturnPool("gold_hit_particle_pooler");
    }

    /// <summary>
    /// Transform.Find with a plain name searches direct children only, so each pool must sit
    /// directly under this object. The result is null if the child or its component is missing.
    /// </summary>
    public MMSimpleObjectPooler ReturnPool(string name)
    {
        Transform go_tr = this.transform.Find(name);

        if (go_tr == null)
        {
            return null;
        }

        return go_tr.GetComponent<MMSimpleObjectPooler>();
    }

    /// <summary>
    /// Works the same way for multiple-object poolers, with the same direct-child rule.
    /// </summary>
    public MMMultipleObjectPooler ReturnMultiPool(string name)
    {
        Transform go_tr = this.transform.Find(name);

        if (go_tr == null)
        {
            return null;
        }

        return go_tr.GetComponent<MMMultipleObjectPooler>();
    }

}
