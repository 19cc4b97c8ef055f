// The game's status-effect kind, written from Status_effect and TopDown_custom_character.
public enum Status_effect_type
{
    Immediate
}
