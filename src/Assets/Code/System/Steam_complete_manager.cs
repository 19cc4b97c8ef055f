/*
 * Persistent singleton that keeps the local Easy Save file SaveFile.es3 in step with a per-user
 * Steam Cloud file, and wraps Steam achievements. Awake first copies the backup or the current
 * save into Data_shelter.es3. On the first run in the process, it builds the cloud file name,
 * restores SaveFile from Back_up if SaveFile is missing, and then either downloads the cloud copy
 * or uploads local data. Cloud_save and Close_game_save upload the SaveFile.es3 text as UTF-8
 * bytes; Close_game_save quits after a successful upload.
 */
using System.Text;
using HeathenEngineering.SteamworksIntegration;
using MoreMountains.Tools;
using Steamworks;
using UnityEngine;

public class Steam_complete_manager : MMPersistentSingleton<Steam_complete_manager>
{
	/// <summary>
	/// Static, so the cloud sync in Awake runs only once per process. save_file_name stays empty
	/// until the Steam API is initialized.
	/// </summary>
	public static bool is_logined = false;
	public static string save_file_name = "";

	


    protected override void Awake()
    {
		base.Awake();
		// When both files exist, Back_up.es3 takes precedence over SaveFile.es3 for the shelter
		// copy.
		if(ES3.FileExists("Back_up.es3"))
		{
			ES3.SaveRaw(ES3.LoadRawString("Back_up.es3"), "Data_shelter.es3");
		}
		else if(ES3.FileExists("SaveFile.es3"))
		{
			ES3.SaveRaw(ES3.LoadRawString("SaveFile.es3"), "Data_shelter.es3");
		}
		
		if(!is_logined)
		{
			if (API.App.Initialized)
			{
				CSteamID steam_id = API.User.Client.Id;
				// For example, a SteamId of 123 gives "Cloud_save_123".
				save_file_name = string.Format("Cloud_save_{0}", API.User.Client.Id.SteamId);
				is_logined = true;
			}

			// A backup without a save file wins over the cloud: the cloud copy is deleted,
			// SaveFile is rebuilt from the backup, and the result is uploaded.
			if(ES3.FileExists("Back_up.es3") && !ES3.FileExists("SaveFile.es3"))
			{

				if(API.RemoteStorage.Client.FileExists(save_file_name))
				{
					API.RemoteStorage.Client.FileDelete(save_file_name);
				}
				
				ES3.SaveRaw(ES3.LoadRawString("Back_up.es3"), "SaveFile.es3");
				Cloud_save();
			}

			if (API.RemoteStorage.Client.IsEnabledForAccount || API.RemoteStorage.Client.IsEnabledForApp)
			{
				if(API.RemoteStorage.Client.FileExists(save_file_name))
				{
					// The read is asynchronous, so the rest of Awake finishes before this callback
					// runs. On success, the downloaded text replaces SaveFile.es3.
					API.RemoteStorage.Client.FileReadAsync(save_file_name, (data, hasError) => 
					{
						if(!hasError)
						{
							
							ES3.SaveRaw(Encoding.UTF8.GetString(data), "SaveFile.es3");
							try{
								// The load acts as a validity check on the downloaded save. If it
								// fails, control goes to the catch block, which deletes the cloud
								// copy and rebuilds the save from the backup or from
								// Check_all_data before uploading.
								int total_session_count = ES3.Load<int>("Player_total_session_count");
								Infinity_mode_data_manager.Instance.Check_all_data(false);
							}
							catch
							{
								API.RemoteStorage.Client.FileDelete(save_file_name);
								if(ES3.FileExists("Back_up.es3"))
								{
									ES3.SaveRaw(ES3.LoadRawString("Back_up.es3"), "SaveFile.es3");
									Cloud_save();
								}
								else
								{
									Infinity_mode_data_manager.Instance.Check_all_data(false);
									Cloud_save();
								}
								Setting_event.Trigger(Setting_type.Language, null);
							}
						}
						// Runs whether the read succeeded or not.
						Infinity_mode_data_manager.Instance.Game_setting();
						Setting_event.Trigger(Setting_type.Language, null);
					});
				}
				else
				{
					// With no cloud file, local data is checked, falling back to Check_all_data
					// after deleting SaveFile if loading fails, and is then uploaded so the cloud
					// file exists next time.
					if(ES3.FileExists("Data_shelter.es3"))
					{
						ES3.SaveRaw(ES3.LoadRawString("Data_shelter.es3"), "Data_shelter.es3");
						try{
							 Debug.Log(ES3.Load<int>("Player_total_session_count").ToString());
							Infinity_mode_data_manager.Instance.Check_all_data(false);
						}
						catch
						{
							ES3.DeleteFile("SaveFile.es3");
							Infinity_mode_data_manager.Instance.Check_all_data(false);
						}
						
					}
					else
					{
						Infinity_mode_data_manager.Instance.Check_all_data(false);
					}
					Cloud_save();
					Settings_static_data.lang = ES3.Load<string>("Language");
					Setting_event.Trigger(Setting_type.Language, null);
					Infinity_mode_data_manager.Instance.Game_setting();

				}
			}
		}
    }

	/// <summary>
	/// Does nothing when cloud storage is disabled for both the account and the app. Without a
	/// callback, the write result is ignored.
	/// </summary>
	public void Cloud_save(System.Action<RemoteStorageFileWriteAsyncComplete_t, bool> callback = null)
	{
		if (API.RemoteStorage.Client.IsEnabledForAccount || API.RemoteStorage.Client.IsEnabledForApp)
		{
			byte[] data = System.Text.Encoding.UTF8.GetBytes(ES3.LoadRawString("SaveFile.es3"));
			if(callback == null)
			{
				API.RemoteStorage.Client.FileWriteAsync(save_file_name, data, (complete, hasError) => {});
			}
			else
			{
				API.RemoteStorage.Client.FileWriteAsync(save_file_name, data, callback);
			}
		}
	}

	/// <summary>
	/// With the default callback the game quits only after an error-free write. With a custom
	/// callback, quitting is left to the caller. If cloud storage is off, it quits immediately.
	/// </summary>
	public void Close_game_save(System.Action<RemoteStorageFileWriteAsyncComplete_t, bool> callback = null)
	{
		if (API.RemoteStorage.Client.IsEnabledForAccount || API.RemoteStorage.Client.IsEnabledForApp)
		{
			byte[] data = System.Text.Encoding.UTF8.GetBytes(ES3.LoadRawString("SaveFile.es3"));
			if(callback == null)
			{
				API.RemoteStorage.Client.FileWriteAsync(save_file_name, data, (complete, hasError) => 
				{
					if(!hasError)
					{
						Application.Quit();
					}
				});
			}
			else
			{
				API.RemoteStorage.Client.FileWriteAsync(save_file_name, data, callback);
			}
		}
		else
		{
			Application.Quit();
		}
	}

	/// <summary>
	/// Sets the achievement only when it is not yet marked achieved, and does nothing when Steam is
	/// not initialized.
	/// </summary>
	public void TriggerAchievements(string achieve_name)
	{
		if(!Is_steam_logined())
		{
			return;
		}
        bool M_pbAchieved;
        API.StatsAndAchievements.Client.GetAchievement(achieve_name, out M_pbAchieved);
		if(!M_pbAchieved)
		{
			API.StatsAndAchievements.Client.SetAchievement(achieve_name);
		}
		
	}
	public bool Is_get_achievement(string achieve_name)
	{
		if(!Is_steam_logined())
		{
			return false;
		}
        bool M_pbAchieved;
        // True only when the query succeeds and the achievement is marked achieved.
        return API.StatsAndAchievements.Client.GetAchievement(achieve_name, out M_pbAchieved) && M_pbAchieved;
	}

	public void Delete_save()
	{
        if(API.RemoteStorage.Client.FileExists(save_file_name))
        {
            API.RemoteStorage.Client.FileDelete(save_file_name);
        }
	}

	public bool Is_steam_logined()
	{
		// An initialization error returns false even if Initialized is also set.
		if(API.App.HasInitializationError)
		{
			return false;
		}
		return(API.App.Initialized);
	}
}
