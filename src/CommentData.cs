/*
 * A MonoBehaviour holding one comment's fields: an untyped id, author name, user id, image,
 * content, date text, like count and an internal like flag.
 */
using UnityEngine;

public class CommentData : MonoBehaviour
{
    public object Id { get; set; }

    public string Name { get; set; }

    public long UserId { get; set; }

    public string Image { get; set; }

    public string Content { get; set; }

    public string DateTime { get; set; }

    public int LikeNums { get; set; }

    internal bool isLike;
}
