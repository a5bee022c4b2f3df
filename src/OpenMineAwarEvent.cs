/// <summary>
/// Carries no data; the type itself is the whole message.
/// </summary>
public class OpenMineAwarEvent
{
}
