/*
 * Builds a JSON manifest of the files directly inside a folder. For each file except the manifest
 * itself, it records the name, the byte length and an MD5 hash from EncryptHelper, and it sums the
 * lengths into TotalSize. It stamps the current local time in ticks and writes the result into the
 * same folder under exportFileName.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace FensaBex.Common
{
    /// <summary>
    /// AssetBundle文件信息生成
    /// </summary>
    public class AbFileInfoGenerator
    {
        /// <summary>
        /// 生成下载资源的信息
        /// </summary>
        /// <param name="abFileRootPath"></param>
        public static void Generate(string abFileRootPath, string exportFileName)
        {
            var fileInfos = new List<AbFileInfo>();

            var abInfo = new AbInfo();
            abInfo.CreateTimestamp = DateTime.Now.Ticks;
            abInfo.AbFileInfos = fileInfos;

            var dirInfo = new DirectoryInfo(abFileRootPath);
            var files = dirInfo.GetFiles();
            foreach (var file in files)
            {
                // Skipping the manifest keeps a rerun from listing the previous output as an
                // asset.
                if (file.Name == exportFileName) continue;
                var fileInfo = new AbFileInfo
                {
                    FileName = file.Name,
                    FileSize = file.Length,
                    MD5 = EncryptHelper.MD5File(file.FullName)
                };
                fileInfos.Add(fileInfo);
                abInfo.TotalSize += fileInfo.FileSize;
            }

            var filePath = Path.Combine(abFileRootPath, exportFileName);

            File.WriteAllText(filePath, JsonConvert.SerializeObject(abInfo));
        }
    }
}
