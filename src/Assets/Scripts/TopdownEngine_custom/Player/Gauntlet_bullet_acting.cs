/*
 * Pops the object in each time it is enabled: it records the local scale, sets it to zero and
 * tweens back to it with the set duration and ease. Disabling restores that scale, so the next
 * enable records the full size and not a partly tweened one.
 */
using DG.Tweening;
using UnityEngine;

public class Gauntlet_bullet_acting : MonoBehaviour {

    #region variables

    protected Vector3 origin_scale;

    public float spawn_acting_time = 0.1f;
    public Ease spawn_acting_ease = Ease.OutBounce;

    #endregion

    #region funciton

    void OnEnable()
    {
        this.origin_scale = this.transform.localScale;
        this.transform.localScale = Vector3.zero;

        this.transform.DOScale(origin_scale, spawn_acting_time).SetEase(spawn_acting_ease);
    }
    void OnDisable()
    {
        this.transform.localScale = origin_scale;
    }
    #endregion

}
