/// <summary>
/// Transition edges; None is 0, so the default value means no edge.
/// </summary>
public enum UniWebViewTransitionEdge {
    None,
    Top,
    Left,
    Bottom,
    Right,
}
