/*
 * Keeps exactly one pop-up button active: the first on enable and the chosen index through
 * ButtonActiveTrue. On disable, it hides the first four and clears the first button's PrevPopUped
 * flag, so ListButtons needs at least four entries.
 */
using System.Collections.Generic;
using UnityEngine;

public class UpgradeButtonExceptionHandling : MonoBehaviour
{
	public List<UI_pop_up> ListButtons;

	private void OnEnable()
	{
		ListButtons[0].gameObject.SetActive(true);
	}

	private void OnDisable()
	{
		ListButtons[0].PrevPopUped = false;
		ListButtons[0].gameObject.SetActive(false);
		ListButtons[1].gameObject.SetActive(false);
		ListButtons[2].gameObject.SetActive(false);
		ListButtons[3].gameObject.SetActive(false);

	}


	public void ButtonActiveTrue(int button)
	{
		foreach (var item in ListButtons)
		{
			item.gameObject.SetActive(false);
		}

		ListButtons[button].gameObject.SetActive(true);
	}
}
