/*
 * Restores this object's local position, recorded at Start, whenever the object is disabled.
 */
using UnityEngine;

public class Rollback_position : MonoBehaviour
{
    Vector3 start_position;

    private void Start()
    {
        start_position = transform.localPosition;   
    }

    private void OnDisable()
    {
        transform.localPosition = start_position;
    }
}
