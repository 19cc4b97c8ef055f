/*
 * Calls action with str_arg whenever this element is selected. With no action assigned, selection
 * does nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Select_button_action : MonoBehaviour,ISelectHandler
{
    public string str_arg;
    public System.Action<string> action;

    public void OnSelect(BaseEventData eventData)
    {
        
        if(action !=null)
        {
          
            action(str_arg);
        }
    }



}
