// Spark (the defense map) and Lormevan: the run's pieces (Run) with the map's own run manager, map parts and bosses.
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
    public static void Spark()
    {
        Run<Defense_map_game_manager>("Spark");
    }

    public static void Lormevan()
    {
        Run<Lormevan_map_manager>("Lormevan");
    }
}
