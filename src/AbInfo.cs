using System.Collections.Generic;
using UnityEngine;


    /// <summary>
    /// ab包信息
    /// </summary>
    public class AbInfo
    {
        /// <summary>
        /// Nothing here checks that TotalSize equals the sum of the FileSize values, or that
        /// AbFileInfos is non-null, so readers must handle both.
        /// </summary>
        public long TotalSize { get; set; }
        /// <summary>
        /// 创建时间戳
        /// </summary>
        public long CreateTimestamp { get; set; }
        /// <summary>
        /// ab信息列表
        /// </summary>
        public List<AbFileInfo> AbFileInfos { get; set; }
    }

    /// <summary>
    /// ab信息包
    /// </summary>
    public class AbFileInfo
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string FileName { get; set; }
        /// <summary>
        /// 文件大小
        /// </summary>
        public long FileSize { get; set; }
        /// <summary>
        /// 文件校验
        /// </summary>
        public string MD5 { get; set; }
    }
