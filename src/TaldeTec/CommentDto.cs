using System;

namespace TaldeTec
{
    /// <summary>
    /// 观点类型（1：一级评论 2：二级评论）
    /// </summary>
    public enum CommentLevel
    {
        /// <summary>
        /// Values 1 and 2 match the server codes.
        /// </summary>
        [FensaBex.Common.EnumTitle("一级评论")]FirstComment =1,
        [FensaBex.Common.EnumTitle("二级评论")]SecondComment =2
    }
    /// <summary>
    /// A comment. typeId 0 means top level, and any value above 0 is the parent comment id.
    /// </summary>
    public class CommentDto 
    {
        /// <summary>
        /// 观点类型（1：一级评论 2：二级评论）
        /// </summary>
        public CommentType CommentType { set; get; }
        /// <summary>
        /// 观点唯一标识
        /// </summary>
        public int id { set; get; }
        /// <summary>
        /// 评论用户id
        /// </summary>
        public long user_id { set; get; }
        /// <summary>
        /// 用户昵称
        /// </summary>
        public string user_name { set; get; }
        /// <summary>
        /// 用户头像
        /// </summary>
        public string icon_name { set; get; }
        /// <summary>
        /// 点位信息
        /// </summary>
        public int place_id { set; get; }
        /// <summary>
        /// 父评论Id (0:表示自己是一级评论,如果>0,表示自己是二级评论)
        /// </summary>
        public int typeId { set; get; }
        /// <summary>
        /// 观点创建时间
        /// </summary>
        public DateTime? created_at { set; get; }
        /// <summary>
        /// 评论观点
        /// </summary>
        public string content { set; get; }
        /// <summary>
        /// 点赞数
        /// </summary>
        public int like_num { set; get; }
        /// <summary>
        /// 是否已点赞
        /// </summary>
        public bool is_like { set; get; }
    }
}
