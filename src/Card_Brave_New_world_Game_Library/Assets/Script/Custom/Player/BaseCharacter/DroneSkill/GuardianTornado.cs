/*
 * A MonoBehaviour whose Start and Update bodies are empty.
 */
using UnityEngine;

public class GuardianTornado : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
