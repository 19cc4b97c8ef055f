// Lobby_scene: the lobby between runs (map and weapon choice, security levels, meta upgrades, Adam's soul codes and avatars, story, codex).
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
    public static void Lobby()
    {
        MainCamera();
    }
}
