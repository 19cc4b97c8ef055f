/*
 * In Awake, records the local positions of the monsters found under this object. On each enable it
 * puts them back, reactivates them and revives any that are Dead, so the cluster can be reused in
 * its first layout.
 */
using Dorsatra.Roguelike.TopDown_Custom;
using UnityEngine;

public class Cluster_enemy_setting : MonoBehaviour
{
    protected Vector3[] origin_pos;
    protected TopDown_custom_monster[] children;

    protected void Awake()
    {
        // Without the includeInactive argument, children inactive at Awake are not collected and
        // are never reset.
        children = GetComponentsInChildren<TopDown_custom_monster>();
        origin_pos = new Vector3[children.Length];

        for (int i = 0; i < children.Length; i++)
        {
            origin_pos[i] = children[i].transform.localPosition;
        }
    }

    protected void OnEnable()
    {
        for (int i = 0; i < children.Length; i++)
        {
            children[i].transform.localPosition = origin_pos[i];
            children[i].gameObject.SetActive(true);
            
            // Revive is used only when a ConditionState exists and reports Dead.
            if (children[i].ConditionState != null && children[i].ConditionState.CurrentState == MoreMountains.TopDownEngine.CharacterStates.CharacterConditions.Dead)
            {
                children[i].GetComponent<MoreMountains.TopDownEngine.Health>().Revive();
            }
        }
    }
}
