/*
 * Scrolls a scrollbar from a custom input axis using unscaled time, so it still moves while game
 * time is paused. Only the axis sign matters. Speed 1 crosses the full 0–1 range in one second,
 * clamped at both ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class Scrollview_controller_input : MonoBehaviour
{
    public Scrollbar scrollbar;
    public float scroll_speed = 1f;

    // Update is called once per frame
    void Update()
    {
        float v = Input.GetAxis("Scrollview_controller_input");

        if(Mathf.Abs(v)>0)
        {
            if (v > 0f && scrollbar.value < 1f)
            {
                scrollbar.value = Mathf.Clamp01(scrollbar.value + Time.unscaledDeltaTime * scroll_speed);
            }
            else if (v < 0f && scrollbar.value > 0f)
            {
                scrollbar.value = Mathf.Clamp01(scrollbar.value - Time.unscaledDeltaTime * scroll_speed);
            }
        }                

    }
}
