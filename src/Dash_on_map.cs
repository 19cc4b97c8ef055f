/*
 * After the base dash starts, moves a dash destination outside the current PolyNav2D area to its
 * nearest edge point.
 */
using MoreMountains.TopDownEngine;
using UnityEngine;

public class Dash_on_map : CharacterDash2D
{
    public override void DashStart()
    {
        base.DashStart();
        if (!PolyNav.PolyNav2D.current.PointIsValid(_dashDestination))
        {
            _dashDestination = PolyNav.PolyNav2D.current.GetCloserEdgePoint(_dashDestination);
        }
    }
}
