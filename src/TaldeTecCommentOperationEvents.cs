using TaldeTec;

/// <summary>
/// 刷新点赞状态
/// </summary>
public class RefreshCommentLikeEvent
{
    /// <summary>
    /// The comment item whose like state should be redrawn.
    /// </summary>
    public PublicCommentItemViewModel CommentItem;
}

/// <summary>
/// 刷新主题的评论
/// </summary>
public class RefreshThemeCommentEvent
{
}

/// <summary>
/// 刷新tab滚动按钮
/// </summary>
public class RefreshScrollBtnEnableEvent
{
    /// <summary>
    /// Index of the tab whose scroll buttons are updated.
    /// </summary>
    public int DataIndex;
}

/// <summary>
/// 屏蔽或设置touch
/// </summary>
public class SetTouchEnableEvent
{
    public bool Enable;
}
