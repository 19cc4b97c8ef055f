/*
 * Sends ammo text to a TextMeshPro label, and skips the update when no label is assigned.
 */
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using TMPro;
using UnityEngine;

public class Ammo_display_tmp : AmmoDisplay {
	public TextMeshProUGUI TextDisplay_tmp;
	public override void UpdateTextDisplay(string newText) {
		if (TextDisplay_tmp != null) {
			TextDisplay_tmp.text = newText;
		}
	}
}
