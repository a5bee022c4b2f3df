/// <summary>
/// Layer kinds with sparse explicit values, from ARScene 1 to Toast 112.
/// </summary>
public enum LayerType
{
    ARScene = 1,
    Main = 2,
    Normal = 5,
    Overlay = 9,
    Model = 10,
    PanelUpper = 51,
    Guide = 101,
    Alert = 111,
    Toast = 112,
}
