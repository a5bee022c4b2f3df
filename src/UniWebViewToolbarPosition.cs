/// <summary>
/// Toolbar position: Top is 0 and Bottom is 1; Top is the default.
/// </summary>
public enum UniWebViewToolbarPosition {
    Top,
    Bottom,
}
