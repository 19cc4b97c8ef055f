/*
 * Pressing keypad 0 deals one damage to the assigned player's Health, with this object passed as
 * the damage source.
 */
using Dorsatra.Roguelike;
using MoreMountains.TopDownEngine;
using UnityEngine;

public class Test_manager : MonoBehaviour
{
    public GameObject player;

    void Start()
    {
        
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Keypad0))
        {
            player.GetComponent<Health>().Damage(1, gameObject, 0.0f, 0.0f, Vector3.zero, false);
        }
    }
}
