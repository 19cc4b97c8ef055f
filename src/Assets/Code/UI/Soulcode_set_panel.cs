/*
 * Finds the SoulCodeManager set whose name matches soulcode_set_name and styles the panel as
 * opened, with a shake on the circle, or as locked.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Soulcode_set_panel : MonoBehaviour
{
	public string soulcode_set_name;
	public TextMeshProUGUI opened_text;
	public Color opened_color;
	public Color locked_color;
	public Image opened_circle_image;
	public TextMeshProUGUI effect_text;
	public Color effect_opened_color;
	public Color effect_locked_color;

	public void Check_set_opened()
	{
		for(int a = 0; a < SoulCodeManager.Instance.soulcode_sets.Length; a++)
		{
			if(SoulCodeManager.Instance.soulcode_sets[a].set_name == soulcode_set_name)
			{
				// Only a fully opened matching set applies the opened style and returns. Otherwise
				// the loop continues, and a missing or partly opened set falls through to the
				// locked style.
				if(SoulCodeManager.Instance.soulcode_sets[a].is_set_full_opened)
				{
					opened_text.color = opened_color;
					opened_circle_image.gameObject.SetActive(true);
					CombatFomulas.Shake_scale_unscaled(opened_circle_image.gameObject, Vector3.one, 0.1f, 1.3f);
					effect_text.color = effect_opened_color;
					return;
				}
				
			}
		}
		effect_text.color = effect_locked_color;
		opened_text.color = locked_color;
		opened_circle_image.gameObject.SetActive(false);
	}
}
