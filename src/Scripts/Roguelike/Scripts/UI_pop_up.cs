// A highlight button that pops up (scales in) when shown, written from UpgradeButtonExceptionHandling.
using System.Collections;
using UnityEngine;

public class UI_pop_up : MonoBehaviour
{
    //이전에 팝업 된 적이 있는지
    public bool PrevPopUped;
    public float pop_up_time = 0.1f;
    public float start_scale = 0.8f;

    protected Vector3 origin_scale = Vector3.one;

    protected virtual void Awake()
    {
        origin_scale = transform.localScale;
    }

    protected virtual void OnEnable()
    {
        if (!PrevPopUped)
        {
            PrevPopUped = true;
            StartCoroutine(Pop_up_co());
        }
    }

    protected IEnumerator Pop_up_co()
    {
        float timer = 0f;
        while (timer < pop_up_time)
        {
            transform.localScale = origin_scale * Mathf.Lerp(start_scale, 1f, timer / pop_up_time);
            timer += Time.unscaledDeltaTime;
            yield return null;
        }
        transform.localScale = origin_scale;
    }
}
