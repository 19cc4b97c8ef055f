/*
 * A NodeCanvas action that times a chasing-dash pattern in three stages. OnExecute turns the three
 * durations into absolute times from timeSinceLevelLoad. OnUpdate plays the ready feedback at the
 * ready time and the start feedback call_start_time after that. It finishes once the pattern has
 * started, the end time has passed and the dash is no longer chasing. Each stage returns after it
 * fires, so at most one stage fires per frame, and a dead character ends the action at once.
 */
using MoreMountains.Feedbacks;
using MoreMountains.TopDownEngine;
using NodeCanvas.Framework;
using UnityEngine;

public class Action_chasing_pattern : ActionTask
{
   public BBParameter<MMFeedbacks> ready_feedbacks;
   public BBParameter<MMFeedbacks> start_feedbacks;
   public BBParameter<MMFeedbacks> end_feedbacks;
   public BBParameter<Pattern_ChasingDash> chasing_dash;

   public BBParameter<float> call_start_time;
   public BBParameter<float> call_end_time;
   public BBParameter<float> call_ready_time;
   
   protected Character _character;
   
   private float call_ready_timer = 0f;
   private float call_start_timer = 0f;
   private float call_end_timer = 0;
   
   
   private bool is_start_pattern = false;
   private bool is_ready_pattern = false;
   private bool is_end_pattern = false;
   
   protected override void OnExecute()
   {
      is_ready_pattern = false;
      is_start_pattern = false;
      is_end_pattern = false;
      _character = agent.GetComponent<Character>();
      
      // The end time counts from execute, not from the start stage: with ready 1, start 0.5 and
      // end 3, ready fires at 1 s, start at 1.5 s, and the end at 3 s or later, once chasing
      // stops.
      call_end_timer = Time.timeSinceLevelLoad + call_end_time.value;
      call_ready_timer = Time.timeSinceLevelLoad + call_ready_time.value;
      call_start_timer = Time.timeSinceLevelLoad + call_start_time.value + call_ready_time.value;
   }

   protected override void OnUpdate()
   {
      if (DeadCheck() || is_end_pattern)
      {
	 return;
      }

      // 준비 시작할 시간이 되었다면
      if (!is_ready_pattern && call_ready_timer <= Time.timeSinceLevelLoad)
      {
	 is_ready_pattern = true;
	 ready_feedbacks.value.PlayFeedbacks();
	 return;
      }
         
      // 실제 움직일 시간이 되었다면
      if (!is_start_pattern && call_start_timer <= Time.timeSinceLevelLoad)
      {
	 is_start_pattern = true;
	 start_feedbacks.value?.PlayFeedbacks();
	 return;
      }
         
      // 종료 시간이 되었거나, 플레이어를 쫒아가지 않는건데 종료시간이 되었다면
      if (is_start_pattern && !chasing_dash.value.Is_chasing && call_end_timer <= Time.timeSinceLevelLoad)
      {
	 end_feedbacks.value?.PlayFeedbacks();
	 is_start_pattern = false;
	 is_end_pattern = true;
	 EndAction(true);
      }
   }
   
   /// <summary>
   /// Ends the action with success when the character is Dead and tells OnUpdate to skip every
   /// stage.
   /// </summary>
   private bool DeadCheck()
   {
      if (_character.ConditionState.CurrentState == CharacterStates.CharacterConditions.Dead)
      {
	 EndAction(true);
	 return true;
      }

      return false;
   }
   
}
