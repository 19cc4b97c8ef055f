/*
 * Each physics step shows the current weapon's loaded ammo; the first step with no cached weapon
 * only fetches it from the character singleton and leaves the text unchanged.
 */
using UnityEngine;
using MoreMountains.TopDownEngine;
using Dorsatra.Roguelike.TopDown_Custom;
using TMPro;

public class Ammo_beside_aim : MonoBehaviour
{
    TextMeshProUGUI text;
    Weapon current_weapon;
    void Start()
    {
        text = GetComponent<TextMeshProUGUI>();
    }

    void FixedUpdate()
    {
        if (current_weapon == null)
        {
            current_weapon = TopDown_custom_myCharacter.instance.myCurrentCustomMainWeapon;
            return;
        }

        text.text = current_weapon.CurrentAmmoLoaded.ToString();
    }
}
