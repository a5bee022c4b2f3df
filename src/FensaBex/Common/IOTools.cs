/*
 * Wraps System.IO and System.Xml calls for reading and writing text and XML files and for
 * creating, copying and emptying folders. ReadTxt and SaveTxt both use Encoding.Default, so on the
 * same platform text saved by one reads back unchanged with the other. The copy methods walk a
 * folder tree recursively, creating each subfolder at the destination before copying into it.
 */
using UnityEngine;
using System.IO;
using System.Text;
using System.Xml;

namespace FensaBex.Common
{
    public static class IOTools
    {
        public static string ReadTxt(string fileName)
        {
            return File.ReadAllText(fileName, Encoding.Default);

        }

        /// <summary>
        /// FileMode.Create truncates an existing file or creates a new one. The parent folder must
        /// already exist, unlike in SaveXml.
        /// </summary>
        public static void SaveTxt(string fileName, string content)
        {
            FileStream fileStream = new FileStream(fileName, FileMode.Create);
            byte[] bytes = Encoding.Default.GetBytes(content);
            fileStream.Write(bytes, 0, bytes.Length);
            fileStream.Flush();
            fileStream.Close();

        }
        public static void SaveXml(string fileName,XmlDocument xmlDocument)
        {
            FileInfo fileInfo = new FileInfo(fileName);
            // Creates any missing parent folders so that XmlWriter.Create can open the file.
            if (!fileInfo.Directory.Exists)
            {
                Directory.CreateDirectory(fileInfo.DirectoryName);
            }
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Encoding = new UTF8Encoding(false); //不用bom
            settings.Indent = true;
            settings.IndentChars = ("\t");
            // Newlines inside text are rewritten to the writer's newline characters, so the saved
            // file uses one line-ending style.
            settings.NewLineHandling = NewLineHandling.Replace;

            XmlWriter writer = XmlWriter.Create(fileName, settings);
            xmlDocument.Save(writer);
            writer.Close();
          
        }
        public static void CreateDirectory(string sourcePath)
        {
            if (!Directory.Exists(sourcePath))
            {
                Directory.CreateDirectory(sourcePath);
            }
        }
        /// <summary>
        /// 复制文件夹
        /// </summary>
        public static void CopyDirectory(string sourcePath,string destinationPath)
        {
        
            // There is no existence check here: a missing sourcePath makes GetFileSystemInfos
            // throw, while the overload with ignores returns quietly.
            DirectoryInfo info = new DirectoryInfo(sourcePath);
            Directory.CreateDirectory(destinationPath);
            foreach (FileSystemInfo fsi in info.GetFileSystemInfos())
            {
                string destName = Path.Combine(destinationPath, fsi.Name);
               
                if (fsi is FileInfo)
                {
                   
                    // File.Copy without overwrite throws if destName already exists, so copying
                    // onto a populated destination stops at the first name clash.
                    File.Copy(fsi.FullName, destName);
                }
                else
                {
                    Directory.CreateDirectory(destName);
                    CopyDirectory(fsi.FullName, destName);
                }
            }

        }
        /// <summary>
        /// 复制文件夹
        /// </summary>
        public static void CopyDirectory( string sourcePath,  string destinationPath, string[] ignores)
        {
            if (!Directory.Exists(sourcePath))
            {
                return;
            }
            DirectoryInfo info = new DirectoryInfo(sourcePath);
            Directory.CreateDirectory(destinationPath);
            foreach (FileSystemInfo fsi in info.GetFileSystemInfos())
            {
                bool isDelete = false;
                for(int i = 0; i < ignores.Length; i++)
                {
                    // Ignores are matched as case-sensitive substrings of the full source path.
                    // For example, ".meta" skips every file or folder whose path contains it, and
                    // a skipped folder takes all of its contents with it.
                    if (fsi.FullName.Contains(ignores[i]))
                    {
                        isDelete = true;
                        break;
                    }
                }
                if (!isDelete)
                {
                    string destName = Path.Combine(destinationPath, fsi.Name);
                    if (fsi is FileInfo)
                    {

                        File.Copy(fsi.FullName, destName);
                    }
                    else
                    {
                        Directory.CreateDirectory(destName);
                        // Subfolders are copied with the same ignores, so nested items are
                        // checked too.
                        CopyDirectory(fsi.FullName, destName, ignores);
                    }
                }
             
               
            }

        }
        /// <summary>
        /// 清除文件夹
        /// </summary>
        /// <param name="sourcePath"></param>
        public static void ClearDirectory(string sourcePath)
        {
            if (!Directory.Exists(sourcePath))
            {
                return;
            }
            // Deletes everything inside sourcePath but keeps the folder itself; each subfolder is
            // removed recursively with its contents.
            DirectoryInfo info = new DirectoryInfo(sourcePath);
            foreach (FileSystemInfo fsi in info.GetFileSystemInfos())
            {
                if (fsi is FileInfo)
                {

                    File.Delete(fsi.FullName);
                }
                else
                {
                    Directory.Delete(fsi.FullName, true);
                }
            }
        }
    }

}
