/*
 * Each frame, looks for the spawned fence object by name; once it exists, destroys it and then
 * this object.
 */
using UnityEngine;

public class DestroyWall : MonoBehaviour
{
    void Update()
    {
        GameObject OldMapUI = GameObject.Find("TweenBoss_fence(Clone)");
        if (OldMapUI == null)
        {
            return;
        }

        Destroy(OldMapUI);
        Destroy(this.gameObject);
    }
}
