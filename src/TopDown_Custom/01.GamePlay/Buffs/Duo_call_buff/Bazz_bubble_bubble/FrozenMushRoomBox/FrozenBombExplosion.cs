/*
 * Empty component: Start and Update have no body, so it does nothing.
 */
using UnityEngine;

public class FrozenBombExplosion : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
