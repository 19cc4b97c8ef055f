using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Dorsatra.Roguelike;
using DarkTonic.MasterAudio;

/// <summary>
/// Logs both shoot axes on every frame they are nonzero, so holding a trigger logs continuously.
/// </summary>
public class Pad_input_test : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetAxis("Player1_SecondaryShootAxis") != 0)
        {
            Debug.Log(Input.GetAxis("Player1_SecondaryShootAxis"));
        }
        if (Input.GetAxis("Player1_ShootAxis") != 0)
        {
            Debug.Log(Input.GetAxis("Player1_ShootAxis"));
        }
    }
}
