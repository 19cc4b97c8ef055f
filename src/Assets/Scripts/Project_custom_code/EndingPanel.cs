/*
 * On each enable, registers this panel with the Damage_meter_manager singleton, then asks it to
 * calculate whole-game gold.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Dorsatra.Roguelike;
using DarkTonic.MasterAudio;

public class EndingPanel : MonoBehaviour
{
   private void OnEnable()
   {
        Damage_meter_manager.instance.Set_damage_meter_checker(gameObject);
        Damage_meter_manager.instance.CalculateWholeGameGold();
   }
}
