using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Select_map_button : MonoBehaviour, ISelectHandler
{
    /// <summary>
    ///  field map : A, SB, NT, TH, MS 
    /// </summary>
    public string map_name;

    /// <summary>
    /// Selecting the button picks its map. Nothing happens when there is no Combat_setting_manager.
    /// </summary>
    public void OnSelect(BaseEventData eventData)
    {
        if(Combat_setting_manager.instance != null)
        {
            Combat_setting_manager.instance.Select_map(map_name);
        }
    }


}
