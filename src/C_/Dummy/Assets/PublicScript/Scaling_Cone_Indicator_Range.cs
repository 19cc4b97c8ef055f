/*
 * In Awake, takes the IndicatorSettings range, sets the range to 1.97 and scales this transform by
 * the original range, mirrored on X and flat on Z.
 */
using UnityEngine;
using WalldoffStudios.Indicators;

public class Scaling_Cone_Indicator_Range : MonoBehaviour
{
    IndicatorSettings indicator_settings;
    private void Awake()
    {
        indicator_settings = GetComponent<IndicatorSettings>();
       // Read before SetRange, so the scale uses the old value: a range of 5 gives (-5, 5, 0).
       float range =  indicator_settings.Range;
        indicator_settings.SetRange(1.97f);
        transform.localScale = new Vector3(-range, range, 0);
    }
}
