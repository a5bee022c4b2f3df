/*
 * Message-broker payloads for comments. The send event carries raw text and a target id for
 * RDComments to check and post. The receive event carries the saved comment to insert at the top
 * of the list. Both carry a CommentType that listeners filter on.
 */
using FensaBex.Common;
using TaldeTec;

public class RouteCommentEvent_Send
{
    private int routeId;
    private string comment;

    public CommentType CommentType { get; set; }
    public string Comment
    {
        get { return comment; }
        set { comment = value; }
    }

    public int RouteId
    {
        get { return routeId; }
        set { routeId = value; }
    }


}

public class RouteCommentEvent_Revice
{
    private CommentData placeCommentData;
    public CommentType CommentType { get; set; }
    public CommentData PlaceCommentData
    {
        get { return placeCommentData; }
        set { placeCommentData = value; }
    }


}
