/*
 * Plain message classes with no behaviour. Each holds only public fields, such as an explore id, a
 * data index, a site id, a route id or a size, and the empty ones carry nothing, so their type
 * alone is the message. No field is validated or given a default beyond the language's zero
 * values.
 */
using System;
using System.Collections.Generic;
using TaldeTec;

public class RefreshModelAniListEvent
{
    public List<ModelDisplayAniViewModel> ModelAnis;
}

/// <summary>
/// 刷新模型显示事件
/// </summary>
public class RefreshModelDisplayEvent
{
    public int ExploreId;
}
public class RefreshModelDisplayViewEvent
{
    public int ExploreId;
    public int ChooseDataIndex;
}

/// <summary>
/// 完成探索完成事件
/// </summary>
public class CompleteTapEvent
{
    public int ExploreId;
}

/// <summary>
/// 禁用探索
/// </summary>
public class ForbiddenExploreEvent
{
    public bool Forbidden;
}
public class RefreshTapEvent
{
    public int ExploreId;
}
public class RefreshPoiSiteEvent
{
    public int SiteId;
}

public class RefreshRouteCommentEvent
{
}
public class RefreshRouteListEvent
{

}
public class RefreshLineInfoViewEvent
{
    public UnityEngine.Vector2 Size;
    public int Index;
}

public class ResetMainRouteLoginEvent
{
}
public class SetMainRouteEvent
{
    public int RouteId;
}

/// <summary>
/// 重置routeid为route scene
/// </summary>
public class SetRouteIdDefaultEvent
{
    
}
