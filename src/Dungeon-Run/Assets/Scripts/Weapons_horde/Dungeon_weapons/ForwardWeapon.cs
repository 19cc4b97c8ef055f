/*
 * Custom_weapon subclass that adds only a list of spawn point transforms.
 */
using System.Collections.Generic;
using UnityEngine;

public class ForwardWeapon : Custom_weapon
{
    public List<Transform> spawnPoses = new List<Transform>();
}
