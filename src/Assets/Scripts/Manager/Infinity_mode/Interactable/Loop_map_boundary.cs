/*
 * Wraps objects around the map by moving them to the opposite edge when they cross this one. When
 * a collider on target_layer enters this trigger, a dashing player first has the dash stopped. The
 * object is then placed offset units inside whichever boundary in the scene has the opposite type,
 * keeping its other axis and z. A per-instance timestamp makes this boundary ignore any entry
 * within recognize_interval seconds of its last wrap.
 */
using UnityEngine;

public class Loop_map_boundary : MonoBehaviour
{
    /// <summary>
    /// Distance inside the opposite boundary where the wrapped object is placed, so it lands past
    /// that edge rather than on it.
    /// </summary>
    public float offset = 2f;
    public float recognize_interval = 0.2f;

    public LayerMask target_layer;
    public Loop_boundary_type boundary_type;
    protected GameObject before_target;
    protected float timeStamp;

    protected void Start() {
        
    }

    protected void OnTriggerEnter2D(Collider2D col) {
        // Cooldown applies to any collider, not only the one just moved: with recognize_interval
        // 0.2 and a wrap at 5.0 s, every entry before 5.2 s is ignored.
        if (Time.time < timeStamp + recognize_interval) {
            return;
        }
        before_target = null;

        if (MoreMountains.Tools.MMLayers.LayerInLayerMask(col.gameObject.layer, target_layer)) {
            if (col.gameObject.layer == LayerMask.NameToLayer("Player")) {
                // Any collider on the Player layer must carry Character and CharacterDash2D, since
                // both GetComponent results are used without a check.
                if (col.GetComponent<MoreMountains.TopDownEngine.Character>().MovementState.CurrentState == MoreMountains.TopDownEngine.CharacterStates.MovementStates.Dashing) {
                    col.GetComponent<MoreMountains.TopDownEngine.CharacterDash2D>().DashStop();
                }
            }
            Translate_target(col.transform, boundary_type);
            before_target = col.gameObject;
            timeStamp = Time.time;
        }
    }

    protected void Translate_target(Transform target, Loop_boundary_type type) {
        // Searches every boundary in the scene on each wrap. Each match overwrites the position,
        // so with several opposite boundaries the last one in the array wins. Example: entering
        // Left with Right at x = 20 and offset 2 puts the object at x = 18.
        Loop_map_boundary[] boundaries = FindObjectsOfType<Loop_map_boundary>();
        switch (type) {
            case Loop_boundary_type.Left:
                for(int i = 0; i < boundaries.Length; i++) {
                    if (boundaries[i].boundary_type == Loop_boundary_type.Right) {
                        target.position = new Vector3(boundaries[i].transform.position.x - offset, target.position.y, target.transform.position.z);
                    }
                }
                break;
            case Loop_boundary_type.Right:
                for (int i = 0; i < boundaries.Length; i++) {
                    if (boundaries[i].boundary_type == Loop_boundary_type.Left) {
                        target.position = new Vector3(boundaries[i].transform.position.x + offset, target.position.y, target.transform.position.z);
                    }
                }
                break;
            case Loop_boundary_type.Up:
                for (int i = 0; i < boundaries.Length; i++) {
                    if (boundaries[i].boundary_type == Loop_boundary_type.Down) {
                        // Example: entering Up with Down at y = -10 and offset 2 puts the object
                        // at y = -8, just above the bottom edge.
                        target.position = new Vector3(target.position.x, boundaries[i].transform.position.y + offset, target.transform.position.z);
                    }
                }
                break;
            case Loop_boundary_type.Down:
                for (int i = 0; i < boundaries.Length; i++) {
                    if (boundaries[i].boundary_type == Loop_boundary_type.Up) {
                        target.position = new Vector3(target.position.x, boundaries[i].transform.position.y - offset, target.transform.position.z);
                    }
                }
                break;
        }
    }
}
