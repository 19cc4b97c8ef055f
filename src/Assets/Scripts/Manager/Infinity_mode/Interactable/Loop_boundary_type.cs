// The game's loop-map boundary side, written from Loop_map_boundary.
public enum Loop_boundary_type
{
    Up,
    Down,
    Left,
    Right
}
