/// <summary>
/// Carries one public integer index and nothing else, with no range check.
/// </summary>
public class ActivitySelectIndex_Receive
{
    public int index;
}
