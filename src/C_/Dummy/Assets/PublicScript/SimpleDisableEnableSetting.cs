/*
 * Ties GameManager.is_In_Shop to this object's active state, true while enabled and false once
 * disabled; the laser aim reads that flag to keep the mouse pointer visible.
 */
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using UnityEngine;

public class SimpleDisableEnableSetting : MonoBehaviour
{
    private void OnEnable()
    {
        MMPersistentSingleton<GameManager>.Instance.is_In_Shop = true;
    }
    private void OnDisable()
    {
        MMPersistentSingleton<GameManager>.Instance.is_In_Shop = false;
    }
}
