/*
 * Logs any object whose layer is in mask when it collides with this 2D collider or enters it as a
 * trigger.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using UnityEngine;

public class TouchObjectTest : MonoBehaviour
{
    public LayerMask mask;
    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Tests the bit for the other object's layer; for example, layer 8 is bit 1 << 8 = 256.
        if ((mask.value & (1 << collision.gameObject.layer)) != 0)
        {
            Debug.Log(collision.gameObject);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if ((mask.value & (1 << collision.gameObject.layer)) != 0)
        {
            Debug.Log(collision.gameObject);
        }
    }
}
