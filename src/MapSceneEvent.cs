/// <summary>

/// 修改地图

/// </summary>

public class MapOnlyEvent_Send

{
    /// <summary>
    /// Backing fields for the three properties below, which read and write them with no range or
    /// null checks.
    /// </summary>
    int type;

    int typeId;

    bool open;

    public int Type
    {
        get { return type; } set { type = value; }
    }

    public int TypeId
    {
        get { return typeId; } set { typeId = value; }
    }

    public bool Open
    {
        get { return open; } set { open = value; }
    }
}



public class MapOnlyPlaceEvent_Send
{
    /// <summary>
    /// An auto-property with no backing field, unlike Open above.
    /// </summary>
    public bool isOpen { get; set; }
}

public class MapOnlyPlaceEvent_Revice
{
}
