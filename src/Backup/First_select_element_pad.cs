/*
 * Moves UI selection when this object is enabled and disabled. Enabling waits open_select_interval
 * seconds and then selects open_selected_element, and disabling selects close_selected_element
 * right away. A null target is skipped in both cases.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class First_select_element_pad : MonoBehaviour
{
    public Selectable open_selected_element;
    public Selectable close_selected_element;

    public float open_select_interval = 0.01f;
    private void OnEnable()
    {
        StartCoroutine(Open_select_co());
    }

    private void OnDisable()
    {
        if(close_selected_element!=null)
        {
            close_selected_element.Select();
        }  
    }

    public void Open_element_select()
    {
        if(open_selected_element!=null)
        {
            open_selected_element.Select();
        }
        
    }

    public void Close_element_select()
    {
        if (close_selected_element != null)
        {
            close_selected_element.Select();
        }
    }
    protected IEnumerator Open_select_co()
    {
        // If the object is disabled before this wait ends, the coroutine stops and
        // open_selected_element is never selected.
        yield return new WaitForSeconds(open_select_interval);

        if (open_selected_element != null)
        {
            open_selected_element.Select();
        }
    }


   
}
