/*
 * Holds this object at a fixed world position. Each enable starts a coroutine that writes
 * setting_pos every frame until the object is disabled. Init can change the point at any time, and
 * the change takes effect on the next frame.
 */
using System.Collections;
using MoreMountains.Tools;
using UnityEngine;

public class DangDangBodyCollider : MonoBehaviour
{
    Vector3 setting_pos;
    Coroutine install_routine;
    public void Init(Vector3 pos)
    {
        setting_pos = pos;
    }
    void OnEnable()
    {
        install_routine = StartCoroutine(Install_Collider());
    }

    void OnDisable()
    {
        if (install_routine != null)
            StopCoroutine(install_routine);
    }

    IEnumerator Install_Collider()
    {
        while (true)
        {
            transform.position = setting_pos;
            yield return null;
        }
    }
}
