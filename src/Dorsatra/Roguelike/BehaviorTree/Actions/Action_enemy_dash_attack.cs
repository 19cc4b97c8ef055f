/*
 * Runs a dash attack through a CharacterDash2D ability. OnExecute schedules a wind-up, a dash and
 * a rest as absolute timestamps. OnUpdate starts the dash once the wind-up passes, begins the rest
 * when the dash time ends, and finishes when the rest ends. The dash direction comes from the AI
 * target either at wind-up or at dash start, and in Distance_to_target mode the dash length is
 * fitted to the target at constant speed. Listed character conditions cancel the dash before it
 * begins.
 */
using UnityEngine;
using System.Collections.Generic;
using NodeCanvas.Framework;
using ParadoxNotion.Design;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using MoreMountains.Feedbacks;

namespace Dorsatra.Roguelike.BehaviorTree{
	[Category("EnemyAction")]
	public class Action_enemy_dash_attack : ActionTask{
		protected CharacterDash2D dash=null;
		protected AIBrain brain=null;
		protected Character _character=null;
		public Dash_dir_set_timing dir_set_timing=Dash_dir_set_timing.At_start;
		public BBParameter<float> dash_interval=3f;
		public enum Dash_dir_set_timing{
			At_ready,
			At_start,
		}
		public enum Dash_distance_mode{
			Fix,
			Distance_to_target,
		}
		public Dash_distance_mode distance_mode=Dash_distance_mode.Fix;

		protected float dash_timeStamp;
		protected float total_dash_timeStamp;
		protected float dash_ready_timeStamp;
		protected float ready_and_duration_timeStamp;
		protected float dash_end_timeStamp;
		public float dash_ready_time=1f;
		public float dash_after_time=0.5f;

		public BBParameter<MMFeedbacks> dash_ready_feedback;
		public BBParameter<MMFeedbacks> dash_start_feedback;
		public BBParameter<MMFeedbacks> dash_end_feedback;
		public BBParameter<MMFeedbacks> dash_rest_feedback;

		protected Vector2 dir;
		public bool just_move_in_viewport=false;
		protected bool is_ready_time=false;
		protected bool is_dash_time=false;
		protected bool is_rest_time=false;
		protected Face_to_target_2D face_to_target;
		protected float flexible_distance;
		public float flexible_offset=2f;
		protected float dash_speed;
		protected int facingDirection;
		protected bool isDash;
		/// <summary>
		/// If the character is in one of these conditions when the wind-up ends, the run is
		/// cancelled instead of dashing, and it still reports success.
		/// </summary>
		public List<CharacterStates.CharacterConditions> cancle_states=new List<CharacterStates.CharacterConditions>();


		protected override string OnInit(){
			dash=agent.GetComponent<CharacterDash2D>();
			brain=agent.GetComponent<AIBrain>();
			face_to_target=agent.GetComponent<Face_to_target_2D>();
			_character=agent.GetComponent<Character>();
			// Computed once from the configured distance and duration, e.g. 6 over 0.5 gives 12.
			// Distance_to_target mode later rewrites both values on the component but keeps this
			// speed.
			dash_speed=dash.DashDistance/dash.DashDuration;

			return null;
		}

		protected override void OnExecute(){
			if (dash==null){
				EndAction(false);
				return;
			}
			dash_timeStamp=Time.timeSinceLevelLoad;
			// Phase timeline: with ready time 1, duration 0.5 and after time 0.5 starting at t=10,
			// the dash begins at 11, the rest at 11.5 and the run ends at 12.
			dash_ready_timeStamp=dash_timeStamp+dash_ready_time;
			ready_and_duration_timeStamp=dash_ready_timeStamp+dash.DashDuration;
			dash_end_timeStamp=ready_and_duration_timeStamp+dash_after_time;
			if (dir_set_timing==Dash_dir_set_timing.At_ready){
				dir=brain.Target.position-agent.transform.position;
				flexible_distance=dir.magnitude;
				dir.Normalize();
				// Facing is +1 only for a positive x; a purely vertical direction faces -1.
				facingDirection= dir.x>0f ? 1:-1;
				face_to_target.is_fix_face=true;
				agent.GetComponent<CharacterOrientation2D>().FaceDirection(facingDirection);
			}
			// Check_in_viewport returns true when the agent is off-screen or on the screen edge.
			// With this option the run proceeds only while the agent is strictly inside the
			// screen, and otherwise fails.
			if (just_move_in_viewport){
				if (!Check_in_viewport()){
					dash_ready_feedback.value?.PlayFeedbacks();
					agent.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove=false;
				}
				else{
					face_to_target.is_fix_face=false;
					EndAction(false);
					return;
				}
			}
			else{
				dash_ready_feedback.value?.PlayFeedbacks();
				agent.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove=false;
			}
		}

		protected override void OnUpdate(){
			if (agent.GetComponent<Health>().CurrentHealth<=0){
				EndAction(false);
				return;
			}
			// isDash stays true until the run ends, so this block fires only once per run.
			if (Time.timeSinceLevelLoad>dash_ready_timeStamp && !isDash){
				if (cancle_states.Contains(_character.ConditionState.CurrentState)){
					Cancle_action();
					return;
				}
				if (dir_set_timing==Dash_dir_set_timing.At_start){
					dir=brain.Target.position-agent.transform.position;
					flexible_distance=dir.magnitude;
					dir.Normalize();
					facingDirection= dir.x>0f ? 1:-1;
					face_to_target.is_fix_face=true;
					agent.GetComponent<CharacterOrientation2D>().FaceDirection(facingDirection);
				}
				dash.DashDirection=dir;
				if (distance_mode==Dash_distance_mode.Distance_to_target){
					// For example, a target 8 away with offset 2 at speed 12 gives a distance of
					// 10 and a duration of about 0.83.
					dash.DashDistance=flexible_distance+flexible_offset;
					dash.DashDuration=dash.DashDistance/dash_speed;
				}
				dash.DashStart();
				// Re-derived because the dash duration may have changed just above.
				ready_and_duration_timeStamp=dash_ready_timeStamp+dash.DashDuration;
				dash_end_timeStamp=ready_and_duration_timeStamp+dash_after_time;
				isDash=true;
				dash_start_feedback.value?.PlayFeedbacks();
			}
			// Fires once when the dash time ends, starting the rest phase with navigation still
			// held.
			if (Time.timeSinceLevelLoad>ready_and_duration_timeStamp && !is_rest_time){
				dash_end_feedback.value?.PlayFeedbacks();
				agent.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove=false;
				dash_end_timeStamp=ready_and_duration_timeStamp+dash_after_time;
				is_rest_time=true;
			}

			// The Dead condition stops the dash at once and ends with success, unlike the health
			// check above, which ends with failure.
			if (_character.ConditionState.CurrentState==CharacterStates.CharacterConditions.Dead){
				dash.DashStop();
				agent.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove=true;
				isDash=false;
				face_to_target.is_fix_face=false;
				is_rest_time=false;
				is_ready_time=false;
				EndAction(true);
				return;
			}
			if (Time.timeSinceLevelLoad>dash_end_timeStamp){
				agent.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove=true;
				isDash=false;
				face_to_target.is_fix_face=false;
				is_rest_time=false;
				is_ready_time=false;
				EndAction(true);
			}			
		}

		protected bool Check_in_viewport(){
			// Converts to screen pixels; the result is true when the point is outside the screen
			// or exactly on its border.
			Vector3 enemy_viewport_pos=Camera.main.WorldToScreenPoint(agent.transform.position);
			return (enemy_viewport_pos.x>=Screen.width || enemy_viewport_pos.x<=0f || enemy_viewport_pos.y>=Screen.height || enemy_viewport_pos.y<=0f);
		}
		protected void Cancle_action(){
			dash_start_feedback.value?.PlayFeedbacks();
			dash_end_feedback.value?.PlayFeedbacks();
			agent.GetComponent<PolyNavAgent_with_TopDownEngine>().isCanMove=true;
			isDash=false;
			face_to_target.is_fix_face=false;
			is_rest_time=false;
			is_ready_time=false;
			EndAction(true);
		}
	}
}
