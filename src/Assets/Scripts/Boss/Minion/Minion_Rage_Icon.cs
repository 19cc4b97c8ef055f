/*
 * On each enable, every listed sprite fades to transparent over half a second, repeating
 * endlessly.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class Minion_Rage_Icon : MonoBehaviour
{
    public List<SpriteRenderer> list_icons;
    private void OnEnable()
    {
        foreach(SpriteRenderer renderer in list_icons)
        {
            renderer.DOFade(0f, 0.5f).SetLoops(-1);
        }   
        
    }
    
}
