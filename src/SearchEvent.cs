/*
 * Search and place-list message classes, plus SearchData, a record of one searched place with its
 * type, id, name, address and cache time. They hold only fields and have no behaviour.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using TaldeTec;

/// <summary>
/// 搜索评论喜欢事件
/// </summary>
public class AddRecommendPlaceCommentNumEvent
{
    public int PlaceId;
}
public class RefreshRecommendPlaceLoveEvent
{
    public int PlaceId;
}

public class AddCommentNumInAllPlaceListEvent
{
    public int PlaceId;
    /// <summary>
    /// Defaults to true in both this class and RefreshSinglePlaceLoveEvent, so senders that set
    /// only PlaceId still send it on.
    /// </summary>
    public bool RestPos = true;
}
public class RefreshSinglePlaceLoveEvent
{
    public int PlaceId;
    public bool RestPos = true;
}

/// <summary>
/// 刷新导游的数量，#导游发定制模式切换特别定制功能点 二期
/// </summary>
public class RefreshSelfGuideTourPlacesEvent
{
    public int PlaceId;
}

public class DeleteHistoryEvent
{

}
public class RefreshSearchHistoryEvent
{
    public List<SearchData> Historys;
}
public class SearchData
{
    public PlaceType PlaceType;
    public int PlaceId;
    public string Name;
    public DateTime CacheTime;
    public string RecommendTime;
    public string Adress;
}

/// <summary>
/// 设置搜索记录数据
/// </summary>
public class SetSearchDataEvent
{
    
}
