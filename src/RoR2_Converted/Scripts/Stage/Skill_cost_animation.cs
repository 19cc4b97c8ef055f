/*
 * Pops the object from zero to its Awake-captured scale on every enable; capturing it once in
 * Awake keeps a later enable from reading the zeroed scale.
 */
using UnityEngine;
using DG.Tweening;

public class Skill_cost_animation : MonoBehaviour
{
    public float anim_time = 0.3f;
    protected Vector3 origin_scale;
    public Ease ease = Ease.OutBack;
    private void Awake()
    {
        origin_scale = transform.localScale;
    }
    private void OnEnable()
    {
        transform.localScale = Vector3.zero;
        transform.DOScale(origin_scale, anim_time).SetEase(ease);
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
