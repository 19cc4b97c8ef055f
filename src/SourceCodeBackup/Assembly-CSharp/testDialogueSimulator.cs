/*
 * Holds a single dialogue name string and has no behavior.
 */
using UnityEngine;
using UnityEngine.UI;


public class Dialogue_test_simulator : MonoBehaviour
{
    public string dialogue_name;
}
