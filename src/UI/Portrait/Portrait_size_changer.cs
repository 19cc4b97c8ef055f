/*
 * Resizes a portrait Image from its sprite one frame after enabling. It takes the sprite's shorter
 * side and caps it with the max_base_size from the portrait_datas entry matched by sprite name, or
 * with the component default. It then applies width × ratio as sizeDelta. Nothing happens when the
 * sprite is null at enable time.
 */
using System.Collections;
using System.Collections.Generic;
using MoreMountains.TopDownEngine;
using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
public class Portrait_transform_data
{
    public string image_name;
    public float max_base_size;

    public Vector3[] resolution_pos;
}
public class Portrait_size_changer : MonoBehaviour
{
    private Image portrait;

    public Portrait_transform_data[] portrait_datas;
    public float max_base_size=800;

    //가로 세로 비율 맞추기.
    protected Vector2 ratio = new Vector2(1.06f, 1);

    protected Camera ui_cam;

    void Awake()
    {
        portrait = GetComponent<Image>();
    }

    private void OnEnable()
    {
        if (portrait.sprite == null)
            return;

        StartCoroutine(Size_change_co());
    }

    //width base change.
    public void Size_change(Vector2 size)
    {
        var rt = portrait.GetComponent<RectTransform>();
        rt.sizeDelta = size;
    }

    IEnumerator Size_change_co()
    {
        // Runs one frame after OnEnable, so the sprite measured is the one present at that point.
        yield return null;


        if(ui_cam==null)
        {
            ui_cam = Object.FindObjectOfType<InputManager>().gameObject.GetComponent<Camera>();
        }


        // Example: a 900×1200 sprite gives 900, which the default cap lowers to 800, giving a
        // final size of 848×800.
        var width = portrait.sprite.rect.width > portrait.sprite.rect.height ? portrait.sprite.rect.height : portrait.sprite.rect.width;
        var max_base_size = Return_max_size();
        width = width > max_base_size ? max_base_size : width;

        var size = new Vector2(width * ratio.x, width * ratio.y);

        Size_change(size);
    }

    /// <summary>
    /// The first entry whose image_name equals the sprite name wins.
    /// </summary>
    float Return_max_size()
    {
        for(int i =0; i<portrait_datas.Length; i++)
        {
            if(portrait_datas[i].image_name.Equals(portrait.sprite.name))
            {
                return portrait_datas[i].max_base_size;
            }
        }

        return max_base_size;
    }

    Vector2 Return_position()
    {
        for (int i = 0; i < portrait_datas.Length; i++)
        {
            if (portrait_datas[i].image_name.Equals(portrait.sprite.name))
            {
                return portrait_datas[i].resolution_pos[0];
            }
        }
   


        return Vector2.zero;
    }
}
