// The game's codex panel kind, written from Addon_dictionary_manager.
public enum Dictionary_panel_type
{
    Add_on,
    Weapon,
    Ooparts
}
