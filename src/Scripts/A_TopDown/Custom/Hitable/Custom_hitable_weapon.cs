/*
 * An empty MonoBehaviour whose OnEnable does nothing, so attaching it adds no behaviour.
 */
using UnityEngine;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using MoreMountains.Feedbacks;
using Dorsatra.Roguelike.TopDown_Custom;
using DG.Tweening;

public class Custom_hitable_weapon : MonoBehaviour
{
    void OnEnable()
    {
    }
}
