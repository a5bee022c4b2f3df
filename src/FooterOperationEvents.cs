/*
 * Message classes for the main page's footer, guide list and place markers. Most carry a single
 * place type, panel type, name or flag, and the empty ones signal by their type alone. None
 * contains logic.
 */
using UnityEngine;
using TaldeTec;
using FensaBex.TaldeTec.View;

/// <summary>
/// 取消指南选中
/// </summary>
public class CancleGuideListChooseEvent
{

}
public class ChooseGuideBtnEvent
{
    public PlaceType Type;
    /// <summary>
    /// Starts as true, so a sender that sets only Type still sends this flag on; it must be cleared
    /// explicitly to turn it off.
    /// </summary>
    public bool CanCloseWhenChooseTheSelected = true;
}
public class RefreshMainHeaderPlaceTypeEvent
{
    public PlaceType PlaceType;
}

/// <summary>
/// 选中搜索结果后顶部按钮选中状态
/// </summary>
public class ChooseSearchPlaceTypeEvent
{
    public PlaceType PlaceType;
}

/// <summary>
/// 关闭指南列表界面
/// </summary>
public class CloseGuideListEvent
{        
    public bool IsClearChooseState;
}
public class CloseMainFooterPanelEvent
{
    
}
public class FirstInAppEvent
{
    
}
public class MainPageRouteProcessRefresEvent
{
    public int RouteId;
}

/// <summary>
/// 粗略专用的锁模型
/// </summary>
public class MaxLiteLockEvent
{
    
}
public class OpenMainFooterPanelEvent
{
    public FooterPanelType PanelType;
}

/// <summary>
/// 查看地图冒险开始
/// </summary>
public class OpenMapcontrolEvent
{
    
}
public class RefreshVipBtnEvent
{

}
public class ResetCollectFooterViewSizeEvent
{
    public MainpageFunctionPanelStatus Type;
}
public class ResetDragNestContentEvent
{
    public string PanelName;
}

/// <summary>
/// 设置功能markerview的底端世界坐标
/// </summary>
public class SetPlaceBottomEvent
{
    public PlaceType PlaceType;
}
public class SetPlaceListBtnActiveEvent
{
    public bool IsHide;
}

/// <summary>
/// 触发闪烁特效
/// </summary>
public class ShowPlaceLightEffectEvent
{
    /// <summary>
    /// Carries the place item itself rather than an id, together with whether to turn the effect
    /// on.
    /// </summary>
    public ItemPublicPlace ItemPublicPlace;
    public bool IsLight;
}
public class ClearPlaceLightEffectEvent
{
}
