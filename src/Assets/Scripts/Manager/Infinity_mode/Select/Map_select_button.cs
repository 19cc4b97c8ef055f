/*
 * While is_selected is set, spins the inner and outer circle graphics around z at their own
 * speeds. Unscaled time keeps them turning when Time.timeScale is zero.
 */
using UnityEngine;

public class Map_select_button : MonoBehaviour
{
    public bool is_selected;
    public GameObject in_circle;
    public GameObject out_circle;
    public float in_circle_speed = 50f;
    public float out_circle_speed = 10f;

    private void Update() {
        if (is_selected) {
            in_circle.transform.Rotate(Vector3.forward * Time.unscaledDeltaTime * in_circle_speed);
            out_circle.transform.Rotate(Vector3.forward * Time.unscaledDeltaTime * out_circle_speed);
        }
    }
}
