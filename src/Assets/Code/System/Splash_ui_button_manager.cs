/*
 * Button handlers for closing a splash panel, changing or reloading scenes, quitting and playing a
 * select sound. Before a scene change, leftover children under the trail container and the damage
 * number pool are destroyed. Loads by scene name go through the "Loading_scene" loading screen.
 */
using System;
using DarkTonic.MasterAudio;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Splash_ui_button_manager : MonoBehaviour
{
	public void Splash_close(GameObject splash)
	{
		// Closing a splash unpauses a paused game, though UnPause can still refuse under its own
		// guards.
		if(MMPersistentSingleton<GameManager>.Instance != null && MMPersistentSingleton<GameManager>.Instance.Paused)
		{
			MMPersistentSingleton<GameManager>.Instance.UnPause();
		}
		splash.SetActive(false);
	}

	/// <summary>
	/// Leaving Lobby_scene saves lobby data first. Leaving any other scene releases addressable
	/// assets instead. Pooled objects are cleared before the load starts.
	/// </summary>
	public void Move_scene(string scene_name)
	{
		if(Infinity_mode_data_manager.Instance != null)
		{
			if(SceneManager.GetActiveScene().name.Equals("Lobby_scene"))
			{
				Infinity_mode_data_manager.Instance.All_Save_lobby_data();
			}
		}
		Disable_Sprite_Trail();
		Disable_Damage_Text();
		if(!SceneManager.GetActiveScene().name.Equals("Lobby_scene"))
		{
			AddressableDataManager.Instance.ReleaseAssets();
		}
		MMSceneLoadingManager.LoadScene(scene_name, "Loading_scene");
	}

	/// <summary>
	/// Loads by build index directly, without the loading scene, the lobby save or the asset
	/// release.
	/// </summary>
	public void Move_scene(int idx)
	{
		Disable_Sprite_Trail();
		Disable_Damage_Text();
		SceneManager.LoadScene(idx);
	}

	public void Move_scene_self()
	{
		MMSceneLoadingManager.LoadScene(SceneManager.GetActiveScene().name, "Loading_scene");
	}

	/// <summary>
	/// When Steam is initialized, quitting is handed to Close_game_save, which uploads the save
	/// before quitting. Otherwise the game quits at once.
	/// </summary>
	public void Quit()
	{
		if(MMPersistentSingleton<Steam_complete_manager>.Instance.Is_steam_logined())
		{
			MMPersistentSingleton<Steam_complete_manager>.Instance.Close_game_save();
			return;
		}
		Application.Quit(); 
	}


	private void Disable_Sprite_Trail()
	{
        GameObject sprite_trail_container = GameObject.Find("GlobalTrailContainer");
        if (null != sprite_trail_container)
        {
            foreach (Transform child in sprite_trail_container.transform)
            {
                // Unity defers Destroy until the end of the frame, so destroying children while
                // iterating the transform does not change the collection mid-loop.
                Destroy(child.gameObject);
            }
        }
	}

	private void Disable_Damage_Text()
	{
        GameObject damage_text_container = GameObject.Find("Damage Number Pool");
        if (null != damage_text_container)
        {
            foreach (Transform child in damage_text_container.transform)
            {
                Destroy(child.gameObject);
            }
        }
	}

	public void PlaySelectSound()
	{
		MasterAudio.PlaySoundAndForget("SelectedUpgrade");
	}
}
