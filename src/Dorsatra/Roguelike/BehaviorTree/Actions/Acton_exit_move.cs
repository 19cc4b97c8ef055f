/*
 * Lets a character drift off screen and then removes it. On start it disables the PolyNav agent
 * and its path updates, sets a random movement input and moves the object to the Obstacles layer.
 * It succeeds once the agent is more than offset pixels outside the main camera's screen. Stopping
 * zeroes movement and restores path updating, the layer and the nav component, and destroys the
 * object through MMPoolableObject when one is attached.
 */
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using NodeCanvas.Framework;
using UnityEngine;

namespace Dorsatra.Roguelike.BehaviorTree
{
    [ParadoxNotion.Design.Category("EnemyAction")]
    public class Acton_exit_move : ActionTask
    {
        protected bool origin_update_path;
        PolyNavAgent_with_TopDownEngine nav_agent;
        protected int origin_layer;
        public float offset = 50f;

        protected override string OnInit()
        {
            nav_agent = agent.GetComponent<PolyNavAgent_with_TopDownEngine>();
            origin_layer = agent.gameObject.layer;
            return null;
        }

        protected override void OnExecute()
        {
            // Saved here so OnStop can put back whatever setting the agent had.
            origin_update_path = nav_agent.isUpdatePath;
            if (nav_agent.isUpdatePath)
            {
                nav_agent.isUpdatePath = false;
            }

            nav_agent.enabled = false;
            agent.GetComponent<CharacterMovement>()
                .SetMovement(Random.insideUnitCircle);
            agent.gameObject.layer = LayerMask.NameToLayer("Obstacles");
        }

        protected override void OnUpdate()
        {
            var screen_position = Camera.main.WorldToScreenPoint(agent.transform.position);
            // Example: offset 50 on a 1920-pixel-wide screen ends the action when x drops below
            // -50 or rises above 1970.
            if (screen_position.x < -offset || screen_position.x > Screen.width + offset ||
                screen_position.y < -offset || screen_position.y > Screen.height + offset)
            {
                EndAction();
            }
        }

        protected override void OnStop()
        {
            agent.GetComponent<CharacterMovement>().SetMovement(Vector2.zero);
            nav_agent.isUpdatePath = origin_update_path;
            if (agent.GetComponent<MMPoolableObject>() != null)
            {
                // The pooled object is destroyed before its layer and nav component are restored.
                agent.GetComponent<MMPoolableObject>().Destroy();
            }

            agent.gameObject.layer = origin_layer;
            nav_agent.enabled = true;
        }

        protected override void OnPause()
        {
        }
    }
}
