// Keeps an object on a target transform (plus an offset), written from Face_to_target_2D and the bosses that read its Target.
using UnityEngine;

public class FollowTransform : MonoBehaviour
{
    public Transform Target;
    public Vector3 Offset;

    protected virtual void LateUpdate()
    {
        if (Target != null)
        {
            transform.position = Target.position + Offset;
        }
    }
}
