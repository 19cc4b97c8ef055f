/*
 * Extends the TopDownEngine game manager so that pausing freezes time, pauses character control
 * and pauses the MasterAudio buses other than "UI". Unpausing fades colour saturation back from
 * grey over unfreeze_delay seconds of real time, then restores time and audio. Pause requests
 * arrive as TopDownEngine events through OnMMEvent, which also looks up the level's PolyNav2D when
 * a level starts. Pause and UnPause share several flags: is_reward_pause and _inventoryOpen mark a
 * pause opened without the menu, _pauseMenuOpen tracks the menu, and is_unfreezing blocks both
 * methods while Unfreeze_co runs. controledBuses records the buses that Pause paused, so the
 * unfreeze resumes only those.
 */
using System.Collections;
using System.Collections.Generic;
using Dorsatra.Roguelike.TopDown_Custom;
using DarkTonic.MasterAudio;
using MoreMountains.Feedbacks;
using MoreMountains.TopDownEngine;
using MoreMountains.Tools;
using PolyNav;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;

public class Roguelike_gameManager : GameManager
{
	protected PolyNav2D nav;
	/// <summary>
	/// Set by a NoPauseMenu pause. While it is true, Pause returns early, and a PauseMenu-style
	/// UnPause only toggles the pause screen instead of resuming.
	/// </summary>
	protected bool is_reward_pause;
	
	/// <summary>
	/// True from the start of Unfreeze_co until it finishes. Pause and UnPause return early during
	/// that time, so a new pause cannot start in the middle of the fade.
	/// </summary>
	protected bool is_unfreezing;
	public bool Is_unfreezing{
		get{return is_unfreezing;}
	}
	protected Coroutine color_coroutine;
	protected Coroutine unfreezing_coroutine;
	/// <summary>
	/// Buses paused by Pause. The Contains check keeps repeated pauses from adding a bus twice, and
	/// the list is emptied after the buses are unpaused.
	/// </summary>
	private List<GroupBus> controledBuses = new List<GroupBus>();
	/// <summary>
	/// Seconds of unscaled time used both for the saturation fade and for the wait before time
	/// scale returns to 1.
	/// </summary>
	public float unfreeze_delay = 0.5f;
	/// <summary>
	/// When set, Pause or UnPause (respectively) returns immediately.
	/// </summary>
	public bool pause_ban;
	public bool unpause_ban;



	protected override void Awake()
	{
		base.Awake();
	}

	protected override void Start()
	{
		is_In_Shop = false;
		// The frame rate setting is stored as a string, so int.Parse throws here if it is not a
		// whole number.
		int fps = int.Parse(Settings_static_data.fps);
		if(TargetFrameRate != fps)
		{
			TargetFrameRate = fps;
		}
		Application.targetFrameRate = fps;
		_initialCurrentLives = CurrentLives;
		_initialMaximumLives = MaximumLives;
	}

	public override void OnMMEvent(TopDownEngineEvent engineEvent)
	{
		// While the player is reviving, every engine event is ignored, including pause toggles.
		if (PlayerReviving)
		{
			return;
		}

		switch(engineEvent.EventType)
		{ 
			// A toggle does not pause directly; it re-triggers a Pause or UnPause event, which
			// comes back through this same handler. The pause sound plays even if Pause later
			// refuses.
			case TopDownEngineEventTypes.TogglePause:
				if(Paused)
				{
					TopDownEngineEvent.Trigger(TopDownEngineEventTypes.UnPause,null);
				}
				else
				{
					MasterAudio.PlaySoundAndForget("InGamePause");
					TopDownEngineEvent.Trigger(TopDownEngineEventTypes.Pause, null);
				}
                break;  
			
			case TopDownEngineEventTypes.Pause:
				Pause(); 
				break;
			
			case TopDownEngineEventTypes.UnPause:
				UnPause(); 
				break;
			
			case TopDownEngineEventTypes.LevelStart:
				nav = FindObjectOfType<PolyNav2D>();
				break;
		}
	}

	public override void Pause(PauseMethods pauseMethod = PauseMethods.PauseMenu)
	{
		// The guards run in order, and any one of them cancels the pause: bans, a reward pause,
		// end-of-run or boss states, an open inventory, reward selection, or an unfreeze in
		// progress.
		if(pause_ban)
		{
			return;
		}
		if(is_reward_pause) // 보상 상호작용 중에는 퍼즈 못하게하기
		{
			return;
		}
		if(Infinity_mode_game_manager.instance != null)
			if(Infinity_mode_game_manager.instance.state == Combat_state.Game_clear ||
			Infinity_mode_game_manager.instance.state == Combat_state.Game_over ||
			Infinity_mode_game_manager.instance.state == Combat_state.BossAppear)
			{
				return;
			}
		if (pauseMethod == PauseMethods.PauseMenu && _inventoryOpen) // 인벤 여는 중에는 일시 정지 못하게 하기
		{
			return;
		}

		if(Infinity_mode_game_manager.instance != null && Infinity_mode_game_manager.instance.state == Combat_state.Select_reward)
		{
			return;
		}

		if(is_unfreezing)
		{
			return;
		}
		

		// Freezing and the character toggle happen only while time is running. If time scale is
		// already 0, only the Paused flag and the buses are handled below.
		if (Time.timeScale > 0.0f)
		{
			MMTimeScaleEvent.Trigger(MMTimeScaleMethods.For, 0f, 0f, false, 0f, true);
			if ((MMSingleton<GUIManager>.Instance != null) && (pauseMethod == PauseMethods.PauseMenu))
			{
				MMSingleton<GUIManager>.Instance.SetPauseScreen(true);
				_pauseMenuOpen = true;
			}
			// A menu-less pause sets both flags, so UnPause later treats it as a reward pause.
			if (pauseMethod == PauseMethods.NoPauseMenu)
			{
				is_reward_pause = true;
				_inventoryOpen = true;
			}  
			// ToggleCharacterPause flips state, so it must be matched by exactly one toggle, which
			// happens in Unfreeze_co.
			MMSingleton<LevelManager>.Instance.ToggleCharacterPause();
		}
		if (!MMPersistentSingleton<GameManager>.Instance.Paused)
		{
			MMPersistentSingleton<GameManager>.Instance.Paused = true;
			foreach(GroupBus busName in MasterAudio.GroupBuses)
			{
				// The "UI" bus stays playing so that menu sounds are still heard while paused.
				if(busName.busName != "UI" && !controledBuses.Contains(busName))
				{
					controledBuses.Add(busName);
					MasterAudio.PauseBus(busName.busName);
				}
			}
		}
	}

	/// <summary>
	/// Stops the fade and the unfreeze coroutines, resets saturation to 0, and restores time, the
	/// Paused flag, character control and the buses at once. It does the same cleanup as the end of
	/// Unfreeze_co, except for the character condition reset.
	/// </summary>
	protected void Cancle_unfreezing()
	{
		StopCoroutine(color_coroutine);
		ColorAdjustments ca;
		GameObject.FindObjectOfType<Volume>().profile.TryGet(out ca);
		ca.saturation.value = 0;
		StopCoroutine(unfreezing_coroutine);
		MMTimeScaleEvent.Trigger(MMTimeScaleMethods.Unfreeze, 1f, 0f, false, 0f, false);
		MMPersistentSingleton<GameManager>.Instance.Paused = false;
		MMSingleton<LevelManager>.Instance.ToggleCharacterPause();
		is_unfreezing = false;
		foreach(GroupBus busName in controledBuses)
		{
			MasterAudio.UnpauseBus(busName.busName);
		}
		controledBuses.Clear();
	}

	/// <summary>
	/// Waits one frame at a time until is_unfreezing clears, then applies the same freeze as Pause.
	/// Unlike Pause, the character toggle runs even when time was already stopped.
	/// </summary>
	protected IEnumerator Pause_wait_unfreeze_co(PauseMethods pauseMethod)
	{
		while(is_unfreezing)
		{
			yield return null;
		}
		if (Time.timeScale > 0.0f)
		{
			MMTimeScaleEvent.Trigger(MMTimeScaleMethods.For, 0f, 0f, false, 0f, true);
			MMPersistentSingleton<GameManager>.Instance.Paused = true;
			if ((MMSingleton<GUIManager>.Instance != null) && (pauseMethod == PauseMethods.PauseMenu))
			{
				MMSingleton<GUIManager>.Instance.SetPauseScreen(true);
				_pauseMenuOpen = true;
			}
			if (pauseMethod == PauseMethods.NoPauseMenu)
			{
				is_reward_pause = true;
				_inventoryOpen = true;
			}
		}
		
		 
		MMSingleton<LevelManager>.Instance.ToggleCharacterPause();
	}

	public override void UnPause(PauseMethods pauseMethod = PauseMethods.PauseMenu)
	{
		if(unpause_ban)
		{
			return;
		}
		if(Infinity_mode_game_manager.instance != null)
		{
			Combat_state cs = Infinity_mode_game_manager.instance.state;
			// Select_reward also blocks unpausing, so the reward screen stays frozen until the run
			// state changes.
			if(cs == Combat_state.Select_reward || cs == Combat_state.Game_over || cs == Combat_state.Game_clear || cs == Combat_state.BossAppear)
			{
				return;
			}
		}

		if(is_unfreezing)
		{
			return;
		}
		
        // During a reward pause, a menu UnPause only toggles the pause screen and time stays
        // frozen. Trace: reward pause active, player presses pause, TogglePause sees Paused and
        // calls UnPause(PauseMenu), and the menu opens; pressing again closes it.
        if(is_reward_pause && pauseMethod == PauseMethods.PauseMenu)
		{
			if(_pauseMenuOpen)
			{
				if ((MMSingleton<GUIManager>.Instance != null) && (pauseMethod == PauseMethods.PauseMenu))
				{
					MMSingleton<GUIManager>.Instance.SetPauseScreen(false);
					Set_disable_tooltip();
					_pauseMenuOpen = false;
					return;
				}
			}
			else
			{
				if ((MMSingleton<GUIManager>.Instance != null) && (pauseMethod == PauseMethods.PauseMenu))
				{
					MMSingleton<GUIManager>.Instance.SetPauseScreen(true);
					_pauseMenuOpen = true;
					return;
				}
			}
		}
		else
		{
			// The normal resume path hides the menu and tooltips, clears the reward and inventory
			// flags, and starts the timed unfreeze. A NoPauseMenu UnPause ends a reward pause
			// here.
			if ((MMSingleton<GUIManager>.Instance != null) && (pauseMethod == PauseMethods.PauseMenu))
			{
				MMSingleton<GUIManager>.Instance.SetPauseScreen(false);
				Set_disable_tooltip();
				_pauseMenuOpen = false;
			}
			if (_inventoryOpen)
			{
				_inventoryOpen = false;
			}
			if (is_reward_pause)
			{
				is_reward_pause = false;
			}
			// Kept so that Cancle_unfreezing can stop it.
			unfreezing_coroutine = StartCoroutine(Unfreeze_co());
		}
	}

	/// <summary>
	/// Lerps saturation from -100 to 0 over time seconds of unscaled time. With time 0.5, at timer
	/// 0.25 the value is -50. If time is 0 or less, the loop is skipped and saturation is set to 0
	/// directly. A Volume with ColorAdjustments must exist in the scene.
	/// </summary>
	protected IEnumerator Color_saturation(float time)
	{
		ColorAdjustments adjustments;
		GameObject.FindObjectOfType<Volume>().profile.TryGet<ColorAdjustments>(out adjustments);
		for(float timer = 0; timer < time; timer +=Time.unscaledDeltaTime)
		{
			adjustments.saturation.value = Mathf.Lerp(-100, 0, timer/time);
			yield return new WaitForSecondsRealtime(Time.unscaledDeltaTime);
		}
		adjustments.saturation.value = 0;
	}

	protected IEnumerator Unfreeze_co()
	{
		// Set before anything else, so pause or unpause requests during the fade are rejected.
		is_unfreezing = true;
		// The fade runs alongside this coroutine's wait; both last unfreeze_delay seconds of real
		// time.
		color_coroutine = StartCoroutine(Color_saturation(unfreeze_delay));
		yield return new WaitForSecondsRealtime(unfreeze_delay);
		MMTimeScaleEvent.Trigger(MMTimeScaleMethods.Unfreeze, 1f, 0f, false, 0f, false);

		if (MMPersistentSingleton<GameManager>.Instance.Paused)
		{
			MMPersistentSingleton<GameManager>.Instance.Paused = false;
		}
		MMSingleton<LevelManager>.Instance.ToggleCharacterPause();
        // After resuming, a player left in any non-Normal condition is forced back to Normal.
        if(TopDown_custom_myCharacter.instance != null && TopDown_custom_myCharacter.instance.ConditionState.CurrentState != CharacterStates.CharacterConditions.Normal)
        {
            TopDown_custom_myCharacter.instance.ConditionState.ChangeState(CharacterStates.CharacterConditions.Normal);
        }
        is_unfreezing = false;
		foreach(GroupBus busName in controledBuses)
		{
			MasterAudio.UnpauseBus(busName.busName);
		}
		controledBuses.Clear();
		
	}

	/// <summary>
	/// Hides every object tagged Highlight_tooltip by setting its CanvasGroup alpha to 0; the
	/// objects stay active.
	/// </summary>
	protected void Set_disable_tooltip()
	{
		GameObject[] gos = GameObject.FindGameObjectsWithTag("Highlight_tooltip");
		for(int a = 0; a < gos.Length; a++)
		{
			gos[a].GetComponent<CanvasGroup>().alpha = 0;
		}
	}
}
