using MoreMountains.TopDownEngine;
using UnityEngine;


namespace Dorsatra.Roguelike.TopDown_Custom
{
    /// <summary>
    /// Cobra shooting affix reused unchanged under its own type.
    /// </summary>
    public class Affixes_Shooting_BeaberBang : Affixes_Shooting_Cobra
    {
    }
}
