/*
 * Empty component whose Start and Update do nothing.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Serialization;

public class Added_dodge : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {
        
    }
}
