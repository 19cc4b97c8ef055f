/*
 * Switches a sprite's look by index, either by setting _GlowTex on the renderer's material or by
 * assigning one of the per-object material copies made at Start. A static helper extracts a
 * sprite's own pixels from a packed texture.
 */
using MoreMountains.Tools;
using UnityEngine;


public class Change_mat_events : MonoBehaviour
{
    public Material[] mats;
    protected Material[] mat_instances;
    public Texture2D[] glow_textures;
    public bool is_change_texture = true;
    protected SpriteRenderer sr;

    void Start()
    {
        sr = GetComponent<SpriteRenderer>();
        mat_instances = new Material[mats.Length];
        for(int i =0;i< mats.Length;i++)
        {
            // The copies keep later changes to these materials from touching the shared assets.
            mat_instances[i] = Instantiate(mats[i]);
        }
    }

    public void Change_mat(int idx)
    {
        if (sr == null)
        {
            sr = GetComponent<SpriteRenderer>();
            return;
        }
        if(is_change_texture)
        {
            sr.material.SetTexture("_GlowTex", glow_textures[idx]);
        }
        else
        {
            sr.material = mat_instances[idx];
        }
    }
    
    public static Texture2D textureFromSprite(Sprite sprite)
    {
        // A rect width that differs from its texture's means the sprite sits in an atlas, so its
        // textureRect pixels are copied into a new texture. GetPixels needs a readable texture.
        if (sprite.rect.width != sprite.texture.width)
        {
            Texture2D newText = new Texture2D((int)sprite.rect.width, (int)sprite.rect.height);
            Color[] newColors = sprite.texture.GetPixels((int)sprite.textureRect.x, (int)sprite.textureRect.y, (int)sprite.textureRect.width, (int)sprite.textureRect.height);
            newText.SetPixels(newColors);
            newText.Apply();
            return newText;
        }
        else
            return sprite.texture;
    }
}
