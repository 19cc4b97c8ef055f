/*
 * Gates a behavior-tree branch on a repeating timer. The first execution ends at once with
 * reject_return_type. After that, an execution that finds the stored deadline passed starts a new
 * wait and stays running until OnUpdate sees the wait elapse. It then ends with the opposite value
 * and opens a min_action_time window in which further executions return that opposite value at
 * once.
 */
using MoreMountains.Tools;
using NodeCanvas.Framework;
using ParadoxNotion.Design;
using UnityEngine;

namespace Dorsatra.Roguelike.BehaviorTree
{
    [Category("EnemyAction")]
    public class Action_group_interval : ActionTask
    {
        public float interval_time = 3f;
        public float min_action_time = 0.2f;
        public bool reject_return_type = true;
        protected float timeStamp;
        protected float min_action_timeStamp;
        protected bool is_first = true;
        protected bool is_rest_pattern = false;
        protected override string OnInit()
        {
            return base.OnInit();
        }

        protected override void OnExecute() 
        {
            if(is_first)
            {
                is_first = false;
                EndAction(reject_return_type);
                return;
            }

            if(min_action_timeStamp > Time.timeSinceLevelLoad)
            {
                EndAction(!reject_return_type);
                return;
            }

            if (Time.timeSinceLevelLoad > timeStamp)
            {
                float interval = interval_time;
                
                if(Infinity_mode_data_manager.Instance != null)
                {
                    // Scales the wait by a percentage: interval_time 3 with boss_pattern_interval
                    // 50 gives 3 × 1.5 = 4.5 seconds.
                    interval *= (1 + (Infinity_mode_data_manager.Instance.security_variables.boss_pattern_interval.Value) * 0.01f);
                }

                timeStamp = Time.timeSinceLevelLoad + interval;
            }
            else
            {
                // Reached when the action is executed while the stored deadline is still ahead.
                EndAction(reject_return_type);
            }
        }

        // Called once per frame while the action is active.
        protected override void OnUpdate() 
        {
            if(Time.timeSinceLevelLoad > timeStamp)
            {
                min_action_timeStamp = Time.timeSinceLevelLoad + min_action_time;
                EndAction(!reject_return_type);
            }
        }
    }
}
