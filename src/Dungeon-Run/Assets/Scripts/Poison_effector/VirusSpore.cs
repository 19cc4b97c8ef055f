/*
 * Component whose OnEnable handler contains no statements.
 */
using UnityEngine;

public class VirusSpore : MonoBehaviour
{
     private void OnEnable()
    {

    }
}
