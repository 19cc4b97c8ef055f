/*
 * Turns on the assigned particle object when this object is enabled while the SoulCodeManager's
 * hero bomb flag is set.
 */
using UnityEngine;
using Dorsatra.Roguelike.TopDown_Custom;
using MoreMountains.Tools;
using MoreMountains.Feedbacks;
using DG.Tweening;
using MoreMountains.TopDownEngine;
public class HeroBomb_soulcode : MonoBehaviour
{
     public GameObject particle;
    void OnEnable(){
        if(SoulCodeManager.Instance && SoulCodeManager.Instance.is_sap_heroBomb_on && particle){
            particle.gameObject.SetActive(true);
        }
    }
}
