/*
 * Keeps gamepad focus on one of a fixed set of Selectables. On enable it listens for InputEvent
 * and, one frame later, selects the remembered index if the current device is a gamepad, then
 * polls every frame while input is active. The poll restores focus when it is lost or lands
 * outside the set. It also updates current_select_idx to whichever listed object the EventSystem
 * has selected, so selection changes made another way are remembered.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using MoreMountains.Tools;

public class Controller_UI_pointer : MonoBehaviour, MMEventListener<InputEvent>
{
    public Selectable[] selectable_objects;
    public int current_select_idx = 0;
    public bool is_active_input = true;
    protected virtual void OnEnable()
    {
        this.MMEventStartListening();
        StartCoroutine(Input_check_co());
    }
    protected virtual void OnDisable()
    {
        this.MMEventStopListening();
    }

    protected virtual IEnumerator Input_check_co()
    {
        // One-frame wait before selecting; if the object was deactivated during that frame,
        // nothing is selected.
        yield return null;
        if (!gameObject.activeSelf)
        {
            yield break;
        }
        if (Input_device_checker.instance.current_input == Input_type.GamePad)
        {
            selectable_objects[current_select_idx].Select();
        }

        if (is_active_input)
        {
            StartCoroutine(Check_controller_select_idx());
        }
    }

    protected virtual IEnumerator Check_controller_select_idx()
    {
        yield return null;
        while (gameObject.activeSelf && enabled == true)
        {
            // Clearing is_active_input ends the poll; it restarts only on a later enable.
            if (is_active_input == false)
            {
                yield break;
            }
            yield return null;
            GameObject current = EventSystem.current.currentSelectedGameObject;
            if (Input_device_checker.instance.current_input == Input_type.GamePad)
            {
                if (current == null || Is_contain_object(current) == false)
                {
                    if (selectable_objects[current_select_idx] != null)
                    {
                        Debug.Log(selectable_objects[current_select_idx]);
                        selectable_objects[current_select_idx].Select();
                    }
                }
            }
            for (int i = 0; i < selectable_objects.Length; i++)
            {
                if (selectable_objects[i] != null)
                {
                    if(current == selectable_objects[i].gameObject)
                    current_select_idx = i;
                }
            }
        }
    }

    /// <summary>
    /// Switching to gamepad reselects the remembered index so focus reappears.
    /// </summary>
    public virtual void OnMMEvent(InputEvent eventType)
    {
        if (eventType.EventType == Input_type.GamePad)
        {
            selectable_objects[current_select_idx].Select();
        }
    }
    public virtual void Select_pointed_object()
    {
        selectable_objects[current_select_idx].Select();
    }
    public virtual void Select_object(int idx)
    {
        // The index is not range-checked; it must be within selectable_objects.
        current_select_idx = idx;
        selectable_objects[current_select_idx].Select();
    }
    protected virtual bool Is_contain_object(GameObject go)
    {
        for (int i = 0; i < selectable_objects.Length; i++)
        {
            if(selectable_objects[i].gameObject == go)
            {
                return true;
            }
        }
        return false;
    }
}
