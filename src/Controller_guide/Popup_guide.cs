/*
 * Hides this object after a delay counted in frames, not seconds. Each frame adds 0.01 to timer,
 * so a popup_duration of 2 keeps it visible for about 200 frames at any frame rate. Re-enabling
 * resets the timer.
 */
using System.Collections;
using System.Collections.Generic;
using MoreMountains.Feedbacks;
using MoreMountains.Tools;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Popup_guide : MonoBehaviour
{
    public float popup_duration;

    private float timer;
    private void OnEnable()
    {
        timer = 0;
        StartCoroutine(Popup());
    }

    IEnumerator Popup()
    {
        while(timer<=popup_duration)
        {
            timer += 0.01f;
            yield return null;
        }


        this.gameObject.SetActive(false);
    }

   
}
