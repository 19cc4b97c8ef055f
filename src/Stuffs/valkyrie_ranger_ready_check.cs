/*
 * Pattern_ready_check is a MonoBehaviour whose Start and Update contain no statements.
 */
using UnityEngine;

public class Pattern_ready_check : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {
        
    }
}
