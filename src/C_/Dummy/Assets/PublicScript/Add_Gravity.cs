/*
 * On enable, picks a random rate between the two bounds and raises the Rigidbody2D gravity scale
 * by that much per second; on disable, resets the scale to zero.
 */
using UnityEngine;

public class Add_Gravity : MonoBehaviour
{
    public float max_force_increase_value;
    public float min_force_increase_value;
    public Rigidbody2D rigidbody;
    private float increase_value;

    private void OnEnable()
    {
        increase_value = Random.Range(min_force_increase_value, max_force_increase_value); 
    }

    private void OnDisable()
    {
        // 기본으로는 돌려주기 
        rigidbody.gravityScale = 0;
    }

    private void Update()
    {
        rigidbody.gravityScale += increase_value * Time.deltaTime; 
    }
}
