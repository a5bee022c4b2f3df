/*
 * Reports errors through one lazily created shared instance: UpError logs the content when
 * errorLog is set, and when errorReport is set and CommonService.Instance exists it sends a
 * UserReportDto carrying app and device details. The two static switches work independently, so
 * logging can happen without reporting and the reverse.
 */
using System;
using TaldeTec;
using UnityEngine;

namespace FensaBex.Common
{
    /// <summary>
    /// 错误上报：errorReport 打开时把错误内容上报服务器，errorLog 打开时同时写日志
    /// </summary>
    public class ReportManager
    {
        private static ReportManager instance;

        public static bool errorReport;
        public static bool errorLog;

        public static ReportManager GetInstance()
        {
            if (instance == null)
            {
                instance = new ReportManager();
            }
            return instance;
        }

        public void UpError(string content)
        {
            if (errorLog)
            {
                Debugger.LogError(content);
            }
            // Reporting stops quietly here when it is switched off or the service is not yet
            // available.
            if (!errorReport || CommonService.Instance == null)
            {
                return;
            }
            // The returned value is discarded, so UpError neither waits for the send nor checks
            // it; timestamp_str is whole Unix seconds as text.
            var _ = CommonService.Instance.AddError(new UserReportDto
            {
                channel = Application.productName,
                version = Application.version,
                device_model = SystemInfo.deviceModel,
                device_name = SystemInfo.deviceName,
                system = SystemInfo.operatingSystem,
                timestamp_str = ((long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds).ToString(),
                content = content
            });
        }
    }
}
