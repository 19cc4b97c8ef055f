/*
 * Shows a block reaction for colliders on target_layer that enter this trigger. Projectiles always
 * trigger it; other colliders trigger it only when no health is assigned or when health reports
 * their transform inside its immune area. It plays the feedback and spawns localized block text 3
 * units above the object, and Block_particle_rot lines up the particle start rotation with this
 * object's facing.
 */
using UnityEngine;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using MoreMountains.Feedbacks;

public class SwordQueenBlockCheck : MonoBehaviour
{
    public LayerMask target_layer;
    public MMFeedbacks blockFeedback;
    public ParticleSystem blockParticle;
    public Sword_queen_health health;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (!MMLayers.LayerInLayerMask(collision.gameObject.layer, target_layer))
        {
            return;
        }

        if (collision.GetComponent<Projectile>() == null)
        {
            if (health != null && !health.Is_in_immune_area(collision.transform))
            {
                return;
            }
        }

        blockFeedback.PlayFeedbacks();
        string block_txt = Infinity_mode_data_manager.Instance.Get_localized_text("System_text_DT", "Block") + "!!";
        Damage_ui_manager.instance.player_discript_number.Spawn(new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 3, gameObject.transform.position.z), block_txt);
    }

    public void Block_particle_rot()
    {
        // Measured in degrees from transform.right to world right, then converted to radians, the
        // unit startRotation uses.
        float angle = Quaternion.FromToRotation(transform.right, Vector3.right).eulerAngles.z * Mathf.Deg2Rad;
        var main = blockParticle.main;
        var startRotation = main.startRotation;
        startRotation.constant = angle;
        main.startRotation = startRotation;
    }
}
