/*
 * Caches the cone indicator and the indicator settings found on this object or its children in
 * Awake, along with a 2D flag and a layer mask of targets.
 */
using UnityEngine;
using WalldoffStudios.Indicators;

public class Cone_indicator_damage_checker : MonoBehaviour
{
    private ConeIndicator cone;
    private IndicatorSettings settings;

    public bool Is2D = true;
    public LayerMask target_layers;

    void Awake()
    {
        cone = GetComponentInChildren<ConeIndicator>();
        settings = GetComponentInChildren<IndicatorSettings>();
    }

    public bool Is_damage(Transform target)
    {
        return false;
    }
}
