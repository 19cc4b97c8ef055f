// A spawned reward pickup that hands its reward type to Reward_manager when the player touches it, written from Reward_manager.
using MoreMountains.TopDownEngine;
using UnityEngine;

namespace Dorsatra.Roguelike.Combat
{
    public class Reward_activated : MonoBehaviour
    {
        public Level.Reward_type reward_type;
        public bool is_picked;

        //생성 시 보상 타입 전달 받음
        public void Set_reward(Level.Reward_type type)
        {
            reward_type = type;
            // Clearing the flag lets a reused pickup be collected again.
            is_picked = false;
        }

        /// <summary>
        /// is_picked drops further contacts that arrive before the object is deactivated. It is set
        /// before the event fires.
        /// </summary>
        protected virtual void OnTriggerEnter2D(Collider2D collider)
        {
            if (is_picked || !collider.CompareTag("Player"))
            {
                return;
            }
            Character character = collider.GetComponentInParent<Character>();
            is_picked = true;
            Get_reward_event.Trigger(reward_type, character);
            gameObject.SetActive(false);
        }
    }
}
