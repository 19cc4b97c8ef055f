// Stand-in for Unity's Grid and UnityEngine.Tilemaps: tiles are kept in a dictionary of cells with Unity's cell/world conversions (not Unity's code).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine
{
    public class GridLayout : Behaviour
    {
        public enum CellLayout { Rectangle = 0, Hexagon = 1, Isometric = 2, IsometricZAsY = 3 }
        public enum CellSwizzle { XYZ = 0, XZY = 1, YXZ = 2, YZX = 3, ZXY = 4, ZYX = 5 }
        internal Vector3 __cellSize = Vector3.one, __cellGap = Vector3.zero;
        public virtual Vector3 cellSize { get { return __cellSize; } }
        public virtual Vector3 cellGap { get { return __cellGap; } }
        public CellLayout cellLayout { get; set; }
        public CellSwizzle cellSwizzle { get; set; }
        Vector3 Pitch { get { return cellSize + cellGap; } }
        public Vector3Int LocalToCell(Vector3 local) { Vector3 p = Pitch; return new Vector3Int(Mathf.FloorToInt(local.x / p.x), Mathf.FloorToInt(local.y / p.y), p.z == 0 ? 0 : Mathf.FloorToInt(local.z / p.z)); }
        public Vector3 CellToLocal(Vector3Int cell) { Vector3 p = Pitch; return new Vector3(cell.x * p.x, cell.y * p.y, cell.z * p.z); }
        public Vector3Int WorldToCell(Vector3 world) { return LocalToCell(transform.InverseTransformPoint(world)); }
        public Vector3 CellToWorld(Vector3Int cell) { return transform.TransformPoint(CellToLocal(cell)); }
        public Vector3 LocalToWorld(Vector3 local) { return transform.TransformPoint(local); }
        public Vector3 WorldToLocal(Vector3 world) { return transform.InverseTransformPoint(world); }
        public Vector3 CellToLocalInterpolated(Vector3 cell) { Vector3 p = Pitch; return new Vector3(cell.x * p.x, cell.y * p.y, cell.z * p.z); }
        public Vector3 LocalToCellInterpolated(Vector3 local) { Vector3 p = Pitch; return new Vector3(local.x / p.x, local.y / p.y, p.z == 0 ? 0 : local.z / p.z); }
        public Bounds GetBoundsLocal(Vector3Int cell) { return new Bounds(CellToLocal(cell) + cellSize * 0.5f, cellSize); }
        public Vector3 GetLayoutCellCenter() { return cellSize * 0.5f; }
    }

    public class Grid : GridLayout
    {
        public new Vector3 cellSize { get { return __cellSize; } set { __cellSize = value; } }
        public new Vector3 cellGap { get { return __cellGap; } set { __cellGap = value; } }
        public Vector3 GetCellCenterLocal(Vector3Int position) { return CellToLocal(position) + cellSize * 0.5f; }
        public Vector3 GetCellCenterWorld(Vector3Int position) { return LocalToWorld(GetCellCenterLocal(position)); }
    }
}

namespace UnityEngine.Tilemaps
{
    public enum TileFlags { None = 0, LockColor = 1, LockTransform = 2, InstantiateGameObjectRuntimeOnly = 4, LockAll = 3 }

    public struct TileData
    {
        public Sprite sprite; public Color color; public GameObject gameObject; public TileFlags flags; public Tile.ColliderType colliderType;
    }

    public abstract class TileBase : ScriptableObject
    {
        public virtual void RefreshTile(Vector3Int position, ITilemap tilemap) { }
        public virtual void GetTileData(Vector3Int position, ITilemap tilemap, ref TileData tileData) { }
        public virtual bool StartUp(Vector3Int position, ITilemap tilemap, GameObject go) { return false; }
    }

    public class ITilemap { internal Tilemap __map; public Vector3Int origin { get { return __map.origin; } } public Vector3Int size { get { return __map.size; } } public T GetTile<T>(Vector3Int p) where T : TileBase { return __map.GetTile<T>(p); } public void RefreshTile(Vector3Int p) { } }

    public class Tile : TileBase
    {
        public enum ColliderType { None = 0, Sprite = 1, Grid = 2 }
        public Sprite sprite;
        public Color color = Color.white;
        public GameObject gameObject;
        public TileFlags flags = TileFlags.LockColor;
        public ColliderType colliderType = ColliderType.Sprite;
        public override void GetTileData(Vector3Int position, ITilemap tilemap, ref TileData tileData)
        {
            tileData.sprite = sprite; tileData.color = color; tileData.gameObject = gameObject; tileData.flags = flags; tileData.colliderType = colliderType;
        }
    }

    public class Tilemap : GridLayout
    {
        public enum Orientation { XY = 0, XZ = 1, YX = 2, YZ = 3, ZX = 4, ZY = 5, Custom = 6 }
        readonly Dictionary<Vector3Int, TileBase> tiles = new Dictionary<Vector3Int, TileBase>();
        readonly Dictionary<Vector3Int, Color> colors = new Dictionary<Vector3Int, Color>();
        Vector3Int m_Origin, m_Size;
        bool boundsCompressed;
        public static event Action<Tilemap, SyncTile[]> tilemapTileChanged;
        public struct SyncTile { public Vector3Int position; public TileBase tile; }
        public Grid layoutGrid { get { return GetComponentInParent<Grid>(); } }
        public override Vector3 cellSize { get { var g = layoutGrid; return g != null ? g.cellSize : __cellSize; } }
        public override Vector3 cellGap { get { var g = layoutGrid; return g != null ? g.cellGap : __cellGap; } }
        public Color color { get; set; } = Color.white;
        public Vector3 tileAnchor { get; set; } = new Vector3(0.5f, 0.5f, 0f);
        public Orientation orientation { get; set; }
        public float animationFrameRate { get; set; } = 1f;
        public Vector3Int origin { get { UpdateBounds(); return m_Origin; } set { m_Origin = value; } }
        public Vector3Int size { get { UpdateBounds(); return m_Size; } set { m_Size = value; } }
        public BoundsInt cellBounds { get { UpdateBounds(); return new BoundsInt(m_Origin, m_Size); } }
        public Bounds localBounds { get { var b = cellBounds; Vector3 mn = CellToLocal(b.min), mx = CellToLocal(b.max); var r = new Bounds(); r.SetMinMax(mn, mx); return r; } }
        void UpdateBounds()
        {
            if (tiles.Count == 0) { if (!boundsCompressed) return; m_Origin = Vector3Int.zero; m_Size = Vector3Int.zero; return; }
            Vector3Int mn = new Vector3Int(int.MaxValue, int.MaxValue, int.MaxValue), mx = new Vector3Int(int.MinValue, int.MinValue, int.MinValue);
            foreach (var p in tiles.Keys) { mn = Vector3Int.Min(mn, p); mx = Vector3Int.Max(mx, p); }
            if (!boundsCompressed && m_Size != Vector3Int.zero) { mn = Vector3Int.Min(mn, m_Origin); mx = Vector3Int.Max(mx, m_Origin + m_Size - Vector3Int.one); }
            m_Origin = mn; m_Size = mx - mn + Vector3Int.one;
        }
        public void CompressBounds() { boundsCompressed = true; m_Size = Vector3Int.zero; UpdateBounds(); boundsCompressed = false; }
        public void ResizeBounds() { UpdateBounds(); }
        public TileBase GetTile(Vector3Int p) { TileBase t; return tiles.TryGetValue(p, out t) ? t : null; }
        public T GetTile<T>(Vector3Int p) where T : TileBase { return GetTile(p) as T; }
        public bool HasTile(Vector3Int p) { return tiles.ContainsKey(p); }
        public void SetTile(Vector3Int p, TileBase tile)
        {
            if (tile == null) { tiles.Remove(p); colors.Remove(p); }
            else tiles[p] = tile;
            var h = tilemapTileChanged; if (h != null) h(this, new[] { new SyncTile { position = p, tile = tile } });
        }
        public void SetTiles(Vector3Int[] positions, TileBase[] tileArray) { for (int i = 0; i < positions.Length && i < tileArray.Length; i++) SetTile(positions[i], tileArray[i]); }
        public void SetTilesBlock(BoundsInt b, TileBase[] tileArray) { int i = 0; foreach (var p in b.allPositionsWithin) { if (i >= tileArray.Length) break; SetTile(p, tileArray[i++]); } }
        public TileBase[] GetTilesBlock(BoundsInt b) { var l = new List<TileBase>(); foreach (var p in b.allPositionsWithin) l.Add(GetTile(p)); return l.ToArray(); }
        public void BoxFill(Vector3Int position, TileBase tile, int startX, int startY, int endX, int endY) { for (int y = startY; y <= endY; y++) for (int x = startX; x <= endX; x++) SetTile(new Vector3Int(x, y, position.z), tile); }
        public void FloodFill(Vector3Int position, TileBase tile)
        {
            var target = GetTile(position); if (target == tile) return;
            var b = cellBounds; var stack = new Stack<Vector3Int>(); stack.Push(position); int guard = 0;
            while (stack.Count > 0 && guard++ < 100000)
            {
                var p = stack.Pop(); if (GetTile(p) != target) continue;
                if (target == null && !b.Contains(p)) continue;
                SetTile(p, tile);
                stack.Push(p + Vector3Int.left); stack.Push(p + Vector3Int.right); stack.Push(p + Vector3Int.up); stack.Push(p + Vector3Int.down);
            }
        }
        public void SwapTile(TileBase changeTile, TileBase newTile) { foreach (var p in new List<Vector3Int>(tiles.Keys)) if (tiles[p] == changeTile) SetTile(p, newTile); }
        public bool ContainsTile(TileBase tile) { return tiles.ContainsValue(tile); }
        public int GetUsedTilesCount() { return new HashSet<TileBase>(tiles.Values).Count; }
        public int GetUsedTilesNonAlloc(TileBase[] usedTiles) { int n = 0; foreach (var t in new HashSet<TileBase>(tiles.Values)) { if (n >= usedTiles.Length) break; usedTiles[n++] = t; } return n; }
        public void ClearAllTiles() { tiles.Clear(); colors.Clear(); m_Size = Vector3Int.zero; m_Origin = Vector3Int.zero; }
        public IEnumerable<Vector3Int> __positions { get { return tiles.Keys; } }
        public Sprite GetSprite(Vector3Int p) { var t = GetTile(p); if (t == null) return null; var d = new TileData(); t.GetTileData(p, new ITilemap { __map = this }, ref d); return d.sprite; }
        public Color GetColor(Vector3Int p) { Color c; if (colors.TryGetValue(p, out c)) return c; var t = GetTile(p) as Tile; return t != null ? t.color : Color.white; }
        public void SetColor(Vector3Int p, Color c) { if (HasTile(p)) colors[p] = c; }
        public Tile.ColliderType GetColliderType(Vector3Int p) { var t = GetTile(p) as Tile; return t != null ? t.colliderType : Tile.ColliderType.None; }
        public TileFlags GetTileFlags(Vector3Int p) { var t = GetTile(p) as Tile; return t != null ? t.flags : TileFlags.None; }
        public void SetTileFlags(Vector3Int p, TileFlags flags) { var t = GetTile(p) as Tile; if (t != null) t.flags = flags; }
        public void RemoveTileFlags(Vector3Int p, TileFlags flags) { var t = GetTile(p) as Tile; if (t != null) t.flags &= ~flags; }
        public void RefreshTile(Vector3Int p) { }
        public void RefreshAllTiles() { }
        public GameObject GetInstantiatedObject(Vector3Int p) { return null; }
        public Vector3 GetCellCenterLocal(Vector3Int p) { return CellToLocal(p) + Vector3.Scale(cellSize, tileAnchor); }
        public Vector3 GetCellCenterWorld(Vector3Int p) { return LocalToWorld(GetCellCenterLocal(p)); }
    }

    public class TilemapRenderer : Renderer
    {
        public enum Mode { Chunk = 0, Individual = 1, SRPBatch = 2 }
        public enum SortOrder { BottomLeft = 0, BottomRight = 1, TopLeft = 2, TopRight = 3 }
        public Mode mode { get; set; }
        public SortOrder sortOrder { get; set; }
        public Vector3Int chunkSize { get; set; } = new Vector3Int(32, 32, 32);
        public SpriteMaskInteraction maskInteraction { get; set; }
        public override Bounds bounds { get { var tm = GetComponent<Tilemap>(); if (tm == null) return base.bounds; var lb = tm.localBounds; var b = new Bounds(tm.transform.TransformPoint(lb.center), Vector3.Scale(lb.size, tm.transform.lossyScale)); return b; } }
    }
}
