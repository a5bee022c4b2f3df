/// <summary>
/// Request states: None is 0, then Success 1, Fail 2 and Wait 3.
/// </summary>
public enum NetworkState
{
    None = 0,
    Success,
    Fail,
    Wait
}
