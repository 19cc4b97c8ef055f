/*
 * Base for pickups chosen with the interact button instead of on touch. Trigger enter and exit
 * mark this reward as Addon_manager's current_selected_reward and show or hide the button guide.
 * The Popup_button coroutine started in OnEnable polls every unpaused frame until interact is
 * pressed while this reward is selected. It then hides the other offered rewards and calls
 * PickItem. Subclasses define the effect by overriding Pick.
 */
using MoreMountains.TopDownEngine;
using MoreMountains.Tools;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Dorsatra.Roguelike.TopDown_Custom;
public class Reward_base : PickableItem
{
    public float pick_range_radius;
    public bool selected = false;

    protected override void Start()
    {
        base.Start();
    }

    protected virtual void OnEnable()
    {
        // Reset on each enable so a reused reward can be selected again, because the coroutine
        // runs only while selected is false.
        selected = false;
        StartCoroutine(Popup_button());
    }

    public override void OnTriggerEnter2D(Collider2D collider)
    {
        GameObject collider_obj = collider.gameObject;

        if (collider_obj.CompareTag("Player") && collider_obj.GetComponent<TopDown_custom_myCharacter>() != null)
        {
            _collidingObject = collider.gameObject;


            Addon_manager.instance.current_selected_reward = this;
            Addon_manager.instance.interactable_button_guide.gameObject.SetActive(true);

        }
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        GameObject collider_obj = collision.gameObject;
        if (collider_obj.CompareTag("Player") && collider_obj.GetComponent<TopDown_custom_myCharacter>() != null)
        {
            _collidingObject = null;

            // The selection is cleared only if it still points here, since another overlapping
            // reward may have taken it.
            if (Addon_manager.instance.current_selected_reward == this)
            {
                Addon_manager.instance.current_selected_reward = null;
            }


            if (Addon_manager.instance.interactable_button_guide.gameObject.activeInHierarchy)
            {
                Addon_manager.instance.interactable_button_guide.gameObject.SetActive(false);
            }
        }
    }

    public virtual IEnumerator Popup_button()
	{
		while (!selected)
		{
            // Paused frames are skipped, so input made during a pause cannot select the reward.
            if (GameManager.Instance.Paused)
            {
                yield return null;
                continue;
            }

			// ButtonDown holds only on the frame of the press, and only the currently selected
			// reward reacts to it.
			if (Addon_manager.instance.current_selected_reward == this && TopDown_custom_myCharacter.instance.LinkedInputManager.InteractButton.State.CurrentState == MMInput.ButtonStates.ButtonDown)
			{
				selected = true;


				Addon_manager.instance.current_selected_reward = null;
				Addon_manager.instance.interactable_button_guide.gameObject.SetActive(false);

				for(int i =0; i < Addon_manager.instance.current_popup_rewards.Count; i++)
				{
					if (Addon_manager.instance.current_popup_rewards[i] != this)
					{
						// Deactivating the other rewards also stops their own Popup_button
						// coroutines.
						Addon_manager.instance.current_popup_rewards[i].gameObject.SetActive(false);
					}
				}


			}
			yield return null;
		}

		// The picker is always the player singleton, not the collider that entered the trigger.
		PickItem(TopDown_custom_myCharacter.instance.gameObject);


	}

	protected void OnDrawGizmosSelected()
	{
		// The pick radius is drawn only in edit mode.
		if (!Application.isPlaying)
		{
			DrawGizmos();
		}
	}

	protected void DrawGizmos()
	{
		Gizmos.DrawWireSphere(transform.position, pick_range_radius);
	}

	public void Select_reward(GameObject picker)
	{

	
			// Calls Pick directly, bypassing CheckIfPickable and the selection loop.
			Pick(picker);

	
	}

	protected override bool CheckIfPickable()
	{
		// The base result is discarded, so the reward is pickable exactly when the game is not
		// paused.
		base.CheckIfPickable();
		if (GameManager.Instance.Paused)
		{
			return false;
		}
		return true;
	}
}
