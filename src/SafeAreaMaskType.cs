/// <summary>
/// Screen edges for safe-area masks, numbered explicitly 0 to 3.
/// </summary>
public enum SafeAreaMaskType
{
    Top = 0,
    Bottom = 1,
    Right = 2,
    Left = 3,
}
