/*
 * Pooled warning marker made of a range circle, a delay circle and an icon. On each enable, all
 * three pop from zero scale to their target sizes with linear DOTween tweens. Init_OutLine copies
 * sizes, times, lifetime and colours from a WarningOutLine and then activates the object.
 * Call_Chase_Transform can keep the marker on a moving transform until it is disabled.
 */
using DG.Tweening;
using MoreMountains.Tools;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// SB_Custom_Warning_Outline.cs
/// 원 2개 이미지, 텍스트 2개를 이용한 타입의 오브젝트를 생성하는 Class
/// 원은 SR로 점점 커지는 룰을 작성, 텍스트는 외부에 있는 SB_WarningOutline.cs
/// 원의 사이즈가 정해지면 생성자로 파라미터를 받아서 커지는 정도와 시간, 텍스트 이미지 사이즈 인자를 설정해주는 틀로 작성
/// 2024.7.25 
/// </summary>


public class SB_Custom_Warning_Outline : MMPoolableObject
{
    public SpriteRenderer icon_sprite;
    public SpriteRenderer out_sprite;
    public SpriteRenderer in_sprite;

    [MMInspectorGroup("Customizing_Options", true, 40)]
    public Transform range_circle;
    public Transform delay_circle;
    public Transform warning_icon;

    public void Init_OutLine(WarningOutLine info)
    {
        // All values must be copied before SetActive below, because OnEnable reads them to start
        // the tweens. If the object is already active, SetActive(true) does not call OnEnable
        // again, so new sizes wait until the next enable.
        LifeTime = info.life_time;
        out_line_range = info.out_line_range;
        out_line_expand_time = info.out_line_expand_time;
        in_circle_range = info.in_circle_range;
        in_circle_expand_time = info.in_circle_expand_time;
        icon_size = info.icon_size;
        icon_expand_time = info.icon_expand_time;

        in_sprite.color = info.in_color;
        out_sprite.color = info.out_color;
        icon_sprite.color = info.icon_color;

        gameObject.SetActive(true);
    }

    /// <summary>
    /// These defaults apply when the object is enabled without Init_OutLine: circles of scale 3 and
    /// an icon of 0.21, each reached in 0.2 s.
    /// </summary>
    float out_line_range = 3f;
    float out_line_expand_time = 0.2f;
    float in_circle_range = 3f;
    float in_circle_expand_time = 0.2f;
    float icon_size = 0.21f;
    float icon_expand_time = 0.2f;

    /// <summary>
    /// The follow loop never exits by itself; it ends only through StopAllCoroutines in OnDisable
    /// or when the object is deactivated.
    /// </summary>
    public void Call_Chase_Transform(Transform pos)
    {
        StartCoroutine(ChaseTransform(pos));
    }
    IEnumerator ChaseTransform(Transform pos)
    {
        while(true)
        {
            transform.position = pos.position;
            yield return null;
        }
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        // Scales are zeroed first so each tween starts from nothing, even when the pooled object
        // comes back at its last size.
        range_circle.localScale = Vector3.zero;
        delay_circle.localScale = Vector3.zero;
        warning_icon.localScale = Vector3.zero;

        // DOScale with a float scales all three axes: with the defaults, the circle grows from
        // (0,0,0) to (3,3,3) over 0.2 s.
        range_circle.DOScale(out_line_range, out_line_expand_time)
            .SetEase(Ease.Linear);

        delay_circle.DOScale(in_circle_range, in_circle_expand_time)
            .SetEase(Ease.Linear);

        warning_icon.DOScale(icon_size, icon_expand_time)
            .SetEase(Ease.Linear);
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        // Stops the follow coroutine so a reused instance does not keep tracking an old transform.
        this.StopAllCoroutines();
        // 보스 죽으면 이펙트도 같이 꺼지는 코드
        range_circle.localScale = Vector3.zero;
        delay_circle.localScale = Vector3.zero;
        warning_icon.localScale = Vector3.zero;
    }
}
