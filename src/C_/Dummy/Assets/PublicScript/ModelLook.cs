/*
 * Each frame turns the object so that its forward axis points along world -Z.
 */
using UnityEngine;

public class ModelLook : MonoBehaviour
{
    private void Update()
    {
        transform.LookAt(transform.position + Vector3.back);
    }
}
