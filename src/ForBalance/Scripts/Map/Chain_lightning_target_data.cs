/*
 * Plain data record for one chain lightning target: object, health, character script, index,
 * distance, position.
 */
using UnityEngine;

public class Chain_lightning_target_data
{
    public GameObject target;
    public MoreMountains.TopDownEngine.Health target_health;
    public TopDown_custom_character character_script;
    public int index;
    public float distance;
    public Vector3 pos;
}
