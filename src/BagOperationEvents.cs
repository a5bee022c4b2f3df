/*
 * Message classes for the email list and the bag refresh. They carry email ids, indexes,
 * view-model lists, an unread count or a success flag, and several are empty markers. None has
 * behaviour.
 */
using System;
using System.Collections.Generic;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using TaldeTec;
using FensaBex.TaldeTec.View;

public class DeleteAllEmaiLEvent
{

}
public class GetAllEmailEvent
{
    public ModelCollection<EmailItemViewModel> Emails;
}
public class GetEmailAwardsEvent
{
    public bool IsGetAll;
    public string EmailId;
    /// <summary>
    /// Reply hook sent along with the request. Nothing here invokes it, so whoever handles the
    /// message decides when and whether it runs.
    /// </summary>
    public Action<bool> Callback;
}
public class ReadEmailEvent
{
    public int Index;
    public string EmailId;
}
public class RefreshEmailDetailEvent
{
    public bool Succeed;
}
public class RefreshEmailsEvent
{
}
public class RefreshEmailViewEvent
{
    public List<EmailItemViewModel> EmailItems;
    public bool IsCanGet;
}
public class RefreshMainEmailRedPointEvent
{
    public int UnReadNum;
}

/// <summary>
/// 刷新背包
/// </summary>
public class RefreshKnapsackEvent
{

}

/// <summary>
/// 刷新道路背包
/// </summary>
public class RefreshPathKnapsackEvent
{
    
}

/// <summary>
/// 启用道路背包点击事件
/// </summary>
public class EnablePathKnapsackTouchEvent
{
    public bool Enable;
}

/// <summary>
/// 有3020 or 3010才触发
/// </summary>
public class PathKnapsackGuideEvent
{
    
}
