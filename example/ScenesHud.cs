// The run's HUD and in-run panels: coins, buffs, gems, damage meter, pause, mission, wave events, game over.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MoreMountains.Tools;
using MoreMountains.TopDownEngine;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    // The HUD pieces the run's components read (called by Run).
    static void Hud(GameObject gui, GameObject managers, Infinity_mode_game_manager cm)
    {
    }
}
