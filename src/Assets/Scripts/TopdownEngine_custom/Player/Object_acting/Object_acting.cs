/*
 * Base class for objects that scale in and out. Size_Up tweens to size_up_scale over
 * size_up_duration, Size_Down_and_Remove tweens to size_down_scale over size_down_duration, and
 * Reset_size snaps straight to start_size. Subclasses call these from their own timing code and
 * may override them.
 */
using DG.Tweening;
using UnityEngine;

public class Object_acting : MonoBehaviour {

    #region Variables

    public float size_down_duration;
    public float size_down_speed;
    public float size_up_duration;
    public float size_up_speed;
    public bool Reverse;

    public Vector3 anchorScale;
    public Vector3 start_size;
    public Vector3 size_up_scale;
    public Vector3 size_down_scale;

    #endregion

    #region function

    void Awake()
    {

    }
    void Start()
    {

    }
    virtual public void Reset_size()
    {
        this.gameObject.transform.localScale = start_size;
    }
    virtual public void Size_Down_and_Remove()
    {
        gameObject.transform.DOScale(size_down_scale, size_down_duration);
    }

    virtual public void Size_Up()
    {
        gameObject.transform.DOScale(size_up_scale, size_up_duration);
    }

    #endregion

}
