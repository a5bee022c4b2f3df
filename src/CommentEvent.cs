/*
 * Comment message classes. Send types carry a place id with comment text, or a comment type, and
 * receive types carry one CommentData or a list of them. Each property wraps a private field with
 * no checks, so null lists and empty text pass through unchanged.
 */
using TaldeTec;
using System.Collections.Generic;

#region 评论

/// <summary>

/// 刷新评论

/// </summary>

public class RefreshCommentEvent_Send
{
}

public class RefreshCommentEvent_Receive
{
    List<CommentData> placeCommentData;
    public List<CommentData> PlaceCommentData
    {
        get { return placeCommentData; } set { placeCommentData = value; }
    }
}

/// <summary>

/// 刷新 场所 规划路线 详情

/// </summary>

public class SendPlaceDetailInfoEvent_Send
{
    /// <summary>
    /// Same two fields as SendPlaceCommentEvent_Send below; only the type name tells the two
    /// messages apart.
    /// </summary>
    int placeId;
    string comment;

    public string Comment
    {
        get { return comment; }
        set { comment = value; }
    }

    public int PlaceId
    {
        get { return placeId; }
        set { placeId = value; }
    }
}

/// <summary>

/// 对场所评论

/// </summary>

public class SendPlaceCommentEvent_Send
{
    int placeId;
    string comment;
    public string Comment
    {
        get { return comment; }
        set { comment = value; }
    }

    public int PlaceId
    {
        get { return placeId; }
        set { placeId = value; }
    }
}

public class PlaceCommentEvent_Revice
{
    CommentData placeCommentData;
    public CommentData PlaceCommentData
    {
        get { return placeCommentData; } set { placeCommentData = value; }
    }
}

/// <summary>

/// 设置评论回复点赞次数

/// </summary>

public class UpdateNumsEvent_Send
{
    public CommentType CommentType { get; set; }
}

/// <summary>
/// Carries the same single CommentData as PlaceCommentEvent_Revice; again only the type differs.
/// </summary>
public class AsyncLike_Send
{
    CommentData placeCommentData;
    public CommentData PlaceCommentData
    {
        get { return placeCommentData; } set { placeCommentData = value; }
    }
}
#endregion
