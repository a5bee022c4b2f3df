using System;

namespace TaldeTec
{
    /// <summary>
    /// 邮件列表
    /// </summary>

    public class EmailDto 
    {
        /// <summary>
        /// 邮件id
        /// </summary>
        public string id { set; get; }
        /// <summary>
        /// 邮件标题
        /// </summary>
        public string title { set; get; }
        /// <summary>
        /// 邮件类型
        /// </summary>
        public EmailType type { set; get; }
        /// <summary>
        /// 邮件发送时间
        /// </summary>
        public DateTime? send_time { set; get; }
        /// <summary>
        /// 邮件是否已读（0表示未读，非0表示已读）
        /// </summary>
        public bool is_read { set; get; }
        /// <summary>
        /// 附件是否领取
        /// </summary>
        public bool is_get { set; get; }
    }
}
