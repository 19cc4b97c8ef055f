/*
 * Each frame, turns this object 180 degrees around y while the pivot sprite is flipped, and back
 * to no rotation otherwise.
 */
using UnityEngine;

public class Filp_Follow_Parent : MonoBehaviour
{
    public SpriteRenderer pivot;

    // Update is called once per frame
    void Update()
    {
        if(pivot.flipX)
        {
            transform.localRotation = Quaternion.Euler(0, 180f, 0);
            return;
        }

        transform.localRotation = Quaternion.Euler(0, 0, 0);
    }
}
