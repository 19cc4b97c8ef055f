/*
 * After delay_time seconds, a coroutine started in Start sets the _GlitchAmount shader property to
 * glitch_amount on every listed sprite's material. After glitch_time more seconds it sets the
 * property back to zero and deactivates each sprite's game object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Company_logo : MonoBehaviour
{
    public SpriteRenderer[] srs;

    public float delay_time;
    public float glitch_amount;
    public float glitch_time;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Glitch_coroutine());
    }

    IEnumerator Glitch_coroutine()
    {
        yield return new WaitForSeconds(delay_time);
        
        for(int i = 0; i < srs.Length; i++)
        {
            srs[i].material.SetFloat("_GlitchAmount", glitch_amount);

        }
        
        yield return new WaitForSeconds(glitch_time);

        for (int i = 0; i < srs.Length; i++)
        {
            srs[i].material.SetFloat("_GlitchAmount", 0f);
            srs[i].gameObject.SetActive(false);
        }
    }
}
