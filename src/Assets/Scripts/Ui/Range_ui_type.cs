// The game's range-indicator shape, written from Range_ui_manager and UI_range.
public enum Range_ui_type
{
    /// <summary>
    /// Unity stores enum fields by number, so keep this order.
    /// </summary>
    Circle,
    Rectagle
}
