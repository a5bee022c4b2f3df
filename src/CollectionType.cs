/// <summary>
/// Two collection kinds; IsLandCollection is 0 and so the default value.
/// </summary>
public enum CollectionType
{
    IsLandCollection = 0,
    JourneyCollection = 1,
}
