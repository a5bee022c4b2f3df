/// <summary>
/// Event type with no fields; receiving it is the whole message.
/// </summary>
public class FirstLoginSetNameEvent
{
    
}
