/*
 * Scrolls the credits panel upward from start_local_position_y to end_local_position_y while
 * hiding the menu buttons. The pause or close button stops the scroll, restores the buttons and
 * deactivates the panel. Holding dash or interact switches the timer rate from normal_scroll_time
 * to fast_scroll_time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class Credits_player : MonoBehaviour
{
    public RectTransform credit_tr;
    public float start_local_position_y = -767;
    public float end_local_position_y = 11253f;
    public float scroll_run_time = 120f;
    public float normal_scroll_time;
    public float fast_scroll_time;
    protected bool is_fast_mode;
    public GameObject[] buttons;
    private void OnEnable()
    {
        StartCoroutine(Scroll_credit());
        for(int i = 0; i < buttons.Length; i++)
        {
            buttons[i].SetActive(false);
        }
    }
    private void Update()
    {
        if(Input.GetButtonDown("Player1_Pause")|| Input.GetButtonDown("Close_panel"))
        {
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].SetActive(true);
            }
            // The next enable restarts the scroll from start_local_position_y.
            StopAllCoroutines();
            this.gameObject.SetActive(false);
            return;
        }
        if (Input.GetButtonDown("Player1_Dash")|| Input.GetButtonDown("Player1_Interact"))
        {
            is_fast_mode = true;
        }
        else if (Input.GetButtonUp("Player1_Dash") || Input.GetButtonUp("Player1_Interact"))
        {
            is_fast_mode = false;
        }
    }

    IEnumerator Scroll_credit()
    {
        Vector3 start_position = new Vector3(credit_tr.localPosition.x, start_local_position_y, credit_tr.localPosition.z);
        Vector3 end_position = new Vector3(credit_tr.localPosition.x, end_local_position_y, credit_tr.localPosition.z);
        float timer = 0f;
        while (timer <= scroll_run_time)
        {
            credit_tr.localPosition = Vector3.Lerp(start_position, end_position, timer / scroll_run_time);
            yield return null;
            // These values act as rate multipliers: with scroll_run_time 120 and a rate of 2, the
            // scroll takes 60 seconds. The timer advances after yielding, so the first frame shows
            // the start position.
            timer += Time.deltaTime * (is_fast_mode ? fast_scroll_time : normal_scroll_time);
        }
    }
}
