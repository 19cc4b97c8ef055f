// The game's affix dash mode, written from Affixes_Dash.
public enum Dash_type
{
    To_target,
    Random
}
