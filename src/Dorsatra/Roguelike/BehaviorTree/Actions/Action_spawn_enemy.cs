/*
 * Spawns pooled enemies near the agent or a target in timed batches and holds the agent still
 * meanwhile. OnExecute drops inactive objects from the live list, spawns only the shortfall
 * against spawn_count, and stores one random position per spawn on the PolyNav2D area. OnUpdate
 * then activates one pooled object per stored position, each spawn_between_interval apart, and
 * ends with false after the last. OnStop plays the end feedback, frees movement and resets the
 * positions and counter.
 */
using MoreMountains.Feedbacks;
using MoreMountains.Tools;
using NodeCanvas.Framework;
using ParadoxNotion.Design;
using PolyNav;
using System.Collections.Generic;
using UnityEngine;

namespace Dorsatra.Roguelike.BehaviorTree
{
    [Category("EnemyAction")]
    public class Action_spawn_enemy : ActionTask
    {
        public enum Spawn_base
        {
            Target, 
            Owner
        }
        public Spawn_base spawn_base = Spawn_base.Owner;
        public BBParameter<Transform> target;
        public BBParameter<MMFeedbacks> spawn_start_feedback; 
        public BBParameter<MMFeedbacks> spawn_end_feedback; 
        public BBParameter<MMSimpleObjectPooler> spawn_pool;

        protected TopDown_custom_simplePool custom_pool;

        public int spawn_count; 
        public int spawn_maxCount;
        public float spawn_delay; 
        public float spawn_between_interval;
        public float spawn_enter_interval;

        public Vector3 minimum_offset;
        public Vector3 maximum_offset;
        public Vector3 minimum_exception;
        public Vector3 maximum_exception;

        protected PolyNav2D nav;
        protected PolyNavAgent_with_TopDownEngine nav_agent;
        protected float spawn_timeStamp; 
        protected float spawn_between_intervalStamp;
        protected float spawn_enter_intervalStamp;

        protected List<GameObject> using_objects= new List<GameObject>();
        protected List<Vector3> spawn_positions = new List<Vector3>();

        public BBParameter<List<GameObject>> share_using_objects;
        protected int count;
        protected override string OnInit()
        {
            nav = Object.FindObjectOfType<PolyNav2D>();
            nav_agent = agent.GetComponent<PolyNavAgent_with_TopDownEngine>();

            // Resolved once at init. It is null when the blackboard pool is not a
            // TopDown_custom_simplePool, which sends OnUpdate down the plain pooler branch.
            custom_pool = spawn_pool.value as TopDown_custom_simplePool;

            return base.OnInit();
        }

        protected override void OnExecute() 
        {
            if(Time.timeSinceLevelLoad < spawn_enter_intervalStamp) { EndAction(false); return; }
            // When the blackboard list is set, it replaces the private one and is then stored in
            // using_objects, so OnUpdate adds new spawns to that same list.
            List<GameObject> using_list = share_using_objects.value != null?share_using_objects.value : using_objects;

            // Remove spawned GameObject when GameObject is disabled
            for (int i = 0; i < using_list.Count; i++)
            {
                if(!using_list[i].activeSelf)
                {
                    using_list.RemoveAt(i);
                    // Steps back so the element shifted into slot i is checked too.
                    i--;
                }
            }

            using_objects = using_list;
            
            // spawn_count 5 with 3 still active gives 2 spawns; when none are missing, the action
            // fails.
            int local_spawn_count = spawn_count - using_list.Count;
            if(local_spawn_count <= 0) { EndAction(false); return; }


            nav_agent.isCanMove = false; // enemy can't move
            
            spawn_start_feedback?.value?.PlayFeedbacks();
            
            spawn_timeStamp = Time.timeSinceLevelLoad + spawn_delay;

            for(int i = 0; i < local_spawn_count; i++)
            {
                Transform local_base = spawn_base == Spawn_base.Owner?agent.transform:target.value;

                if (local_base == null) { local_base = agent.transform; }

                // Each bound is drawn first. With minimum_offset.x -5, minimum_exception.x -2,
                // maximum_exception.x 2 and maximum_offset.x 5, the lower bound falls in [-5, -2],
                // the upper in [2, 5], and the final x anywhere between them.
                float local_x = Random.Range(Random.Range(minimum_offset.x, minimum_exception.x), Random.Range(maximum_exception.x, maximum_offset.x));
                float local_y = Random.Range(Random.Range(minimum_offset.y, minimum_exception.y), Random.Range(maximum_exception.y, maximum_offset.y));
                float local_z = Random.Range(Random.Range(minimum_offset.z, minimum_exception.z), Random.Range(maximum_exception.z, maximum_offset.z));

                Vector3 local_position = local_base.position + new Vector3(local_x, local_y, local_z);

                // Points off the navigation area are replaced with a closer edge point from
                // PolyNav2D.
                if (!nav.PointIsValid(local_position))
                {
                    local_position = nav.GetCloserEdgePoint(local_position);
                }

                // Appended rather than reset here; OnStop clears the list, and count indexes into
                // it.
                spawn_positions.Add(local_position);
            }
        }

        // Called once per frame while the action is active.
        protected override void OnUpdate() 
        {
            if (Time.timeSinceLevelLoad < spawn_timeStamp) { return; }
            if (Time.timeSinceLevelLoad < spawn_between_intervalStamp) { return; }

            GameObject spawnGameObject = null;
            if (custom_pool != null)
            {
                spawnGameObject = custom_pool.GetPooledGameObject();
                custom_pool.Ban_using_object(spawnGameObject, 2f);
                spawnGameObject.transform.position = spawn_positions[count];
                spawnGameObject.SetActive(true);
            }
            else
            {
                spawnGameObject = spawn_pool.value.GetPooledGameObject();
                spawnGameObject.transform.position = spawn_positions[count];
                spawnGameObject.SetActive(true);
            }

            using_objects.Add(spawnGameObject);
            
            share_using_objects.value = using_objects;

            // Spacing example: three positions and spawn_between_interval 0.5 place spawns at
            // spawn_delay, then 0.5 and 1.0 seconds later.
            if (count < spawn_positions.Count - 1)
            {
                spawn_between_intervalStamp = Time.timeSinceLevelLoad + spawn_between_interval;
                count++;
            }
            else
            {
                count = 0;

                spawn_enter_intervalStamp = Time.timeSinceLevelLoad + spawn_enter_interval;
                EndAction(false); 
                nav_agent.isCanMove = true;
            }
        }

        // Called when the task is disabled.
        protected override void OnStop()
        {
            spawn_end_feedback?.value?.PlayFeedbacks();
            // A non-empty list means OnExecute got past its early exits and froze the agent, so
            // movement is released even when the batch is interrupted.
            if (spawn_positions.Count > 0) { nav_agent.isCanMove = true; }
            spawn_positions.Clear();
            count = 0;
        }
    }
}
