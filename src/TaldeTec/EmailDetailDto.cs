using System;
using System.Collections.Generic;

namespace TaldeTec
{
    /// <summary>
    /// Full mail, with attachments in awards. Both dates may be null.
    /// </summary>
    public class EmailDetailDto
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
        /// 邮件内容
        /// </summary>
        public string content { set; get; }
        /// <summary>
        /// 邮件类型
        /// </summary>
        public EmailType type { set; get; }
        /// <summary>
        /// 邮件附带奖励
        /// </summary>
        public List<EmailAwardDto> awards { set; get; }
        /// <summary>
        /// 邮件发送时间
        /// </summary>
        public DateTime? send_time { set; get; }
        /// <summary>
        /// 邮件过期时间
        /// </summary>
        public DateTime? expiry_time { set; get; }
        /// <summary>
        /// 附件是否领取
        /// </summary>
        public bool is_get { set; get; }
        /// <summary>
        /// 邮件是否已读（0表示未读，非0已读）
        /// </summary>
        public bool is_read { set; get; }
    }
}
