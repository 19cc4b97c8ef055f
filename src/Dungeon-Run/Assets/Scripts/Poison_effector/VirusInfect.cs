/*
 * Clears any custom world and local bounds on the attached LineRenderer each time the object is
 * disabled.
 */
using UnityEngine;

public class VirusInfect : MonoBehaviour
{
    private LineRenderer line;

    private void Awake()
    {
        line = GetComponent<LineRenderer>();
    }
    private void OnDisable()
    {
        line.ResetBounds();
        line.ResetLocalBounds();
    }
}
