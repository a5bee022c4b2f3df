/// <summary>

/// 刷新 场所评论

/// </summary>

public class RefreshPlaceInfoCommentEvent
{
}

/// <summary>

/// 对场所评论

/// </summary>

public class AddPlaceInfoCommentNumEvent
{
}

/// <summary>

/// 更新场所点赞

/// </summary>

public class RefreshPlaceInfoLoveEvent
{
}
public class RefreshPlaceCommentLoveEvent
{
    /// <summary>
    /// Id of the comment whose like state changed.
    /// </summary>
    public int CommentId;
}
public class SetEtActiveEvent
{
    /// <summary>
    /// Turns the comment input on or off.
    /// </summary>
    public bool isEnable;
}
