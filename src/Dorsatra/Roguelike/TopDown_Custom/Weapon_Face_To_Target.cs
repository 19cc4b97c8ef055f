/*
 * Rotates this object each frame so its local up axis points at the target. Nothing happens while
 * no target is set.
 */
using UnityEngine;

namespace Dorsatra.Roguelike.TopDown_Custom
{
    public class Weapon_Face_To_Target : MonoBehaviour
    {
        public Transform target;
        void Update()
        {
            if (!target) { return; }
            Vector2 target_position = target.position - transform.position;

            // Atan2 gives the angle from the x axis. Subtracting 90 makes up, rather than right,
            // face the target.
            float angle = Mathf.Atan2(target_position.y, target_position.x) * Mathf.Rad2Deg - 90;

            transform.rotation = Quaternion.Euler(new Vector3(0, 0, angle));
        }
    }
}
