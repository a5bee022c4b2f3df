/// <summary>

/// 站点

/// </summary>

public class ShowStationPosEvent
{
    /// <summary>
    /// Three independent settings; nothing ties ChangeHight to the two flags.
    /// </summary>
    public float ChangeHight { get; set; }
    public bool IsLast { get; set; }
    public bool isOpen { get; set; }
}

/// <summary>

/// 显示路线详情

/// </summary>

public class OpenLineDetailEvent
{
    /// <summary>
    /// Same two fields as RefreshLineDetailEvent below; only the type name separates opening the
    /// detail from refreshing it.
    /// </summary>
    public int UserLineId;
    public bool RefreshToggle;
}

/// <summary>

/// 刷新路线详情信息

/// </summary>

public class RefreshLineDetailEvent
{
    public int UserLineId;
    public bool RefreshToggle;
}

public class OpenRouteLineEvent
{
    public string LineStr { get; set; }
}

public class ChoosePlaceAfterMapRefreshEvent
{
    
}
public class CloseLineViewCanclePanelEvent
{
    
}
public class RefreshRouteStationEvent
{
    
}
public class ChangeAutoVoiceEvent
{
    public bool isOn;
}
public class OpenUserPackageHintEvent
{
    /// <summary>
    /// Transform is a reference type, so the receiver gets the live scene objects, not snapshots of
    /// their positions.
    /// </summary>
    public UnityEngine.Transform CodePos { get; set; }
    public UnityEngine.Transform RoutePos { get; set; }
}

public class RefreshGuideTourRecordCodeStatusEvent
{
    /// <summary>
    /// The flag and the item id are set independently; no rule ties HasCode to a nonzero id.
    /// </summary>
    public bool HasCode;
    public int UserPackageItemId;
}

/// <summary>
/// 场所世界坐标
/// </summary>
public class SelfGuideLightThePlaceEvent
{
    public int PlaceId;
    public bool IsLight;
}



public class SendTravelReportEvent
{
    public string ImageUrl;
}

public class TravelReportImage
{
    public string url { get; set; }
}

public class IsFirstInArPhotoEvent
{
}
