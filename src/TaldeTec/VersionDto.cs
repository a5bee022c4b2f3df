/*
 * Version record with an update check: IsEnableUpdate compares the stored version with
 * Application.version one dot-separated segment at a time.
 */
using System;
using FensaBex.Common;
using UnityEngine;
using UnityEngine.Networking;

namespace TaldeTec
{
    /*----------------------------------------版本管理dto------------------------------------------*/
    [Serializable]
    public class VersionDto
    {
        //id
        public int id{ set; get; }

        //景点id
        public int scenic_id{ set; get; }
        
        //版本号
        public string version{ set; get; }

        //是否强制更新
        public bool is_update{ set; get; }

        //app下载地址
        public string update_url{ set; get; }
        
        public bool IsEnableUpdate
        {
            get
            {
                // A null or empty version never offers an update.
                if (string.IsNullOrEmpty(version))
                {
                    return false;
                }
                return compareVersion(version,Application.version);
            }
        }
        
        /// <summary>
        /// 比较版本号
        /// </summary>
        /// <param name="newVersion"></param>
        /// <param name="oldVersion"></param>
        /// <returns>true 可更新</returns>
        bool compareVersion(string newVersion, string oldVersion)
        {
            string[] szNewVersions = newVersion.Split('.');
            string[] szOldVersions = oldVersion.Split('.');
            // Only as many segments as both strings share are compared. Example: 2.1 against 1.9
            // differs at the first segment, and 2 > 1, so the result is true. 1.0 against 1.2
            // gives false. A segment that is not an integer makes int.Parse throw.
            int len = szNewVersions.Length < szOldVersions.Length ? szNewVersions.Length : szOldVersions.Length;

            for (int i = 0; i < len; i++)
            {
                if (int.Parse(szNewVersions[i])!=int.Parse(szOldVersions[i]))
                {
                    // At the first differing segment, a smaller new value still yields true when
                    // newVersion has more segments than oldVersion. If all shared segments are
                    // equal, as with 1.2.1 against 1.2, the result is false.
                    return int.Parse(szNewVersions[i]) > int.Parse(szOldVersions[i]) || szNewVersions.Length>szOldVersions.Length ;
                }
            }

            return false;
        }
    }
}
