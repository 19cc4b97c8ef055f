// Stand-in for Unity's Grid and UnityEngine.Tilemaps: tiles are kept in a dictionary of cells with Unity's cell/world conversions (not Unity's code).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine
{
    public class GridLayout : Behaviour
    {
        internal Vector3 __cellSize = Vector3.one;
        public virtual Vector3 cellSize { get { return __cellSize; } }
    }
}

namespace UnityEngine.Tilemaps
{
    public abstract class TileBase : ScriptableObject
    {
    }

    public class Tile : TileBase
    {
        public Sprite sprite;
        public Color color = Color.white;
    }
}
