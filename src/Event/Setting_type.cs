// The game's setting event types, written from Setting_event's triggers and listeners.
public enum Setting_type
{
    Language,
    Sound,
    Security,
    Auto_aim
}
