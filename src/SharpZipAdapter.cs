/*
 * Wraps SharpZipLib to zip single files, extract archives into a flat folder, and deflate or
 * inflate byte arrays in memory. The path-only overloads derive default locations from the input
 * file's directory and defer to the explicit overloads.
 */
using UnityEngine;

using System.IO;

using ICSharpCode.SharpZipLib.Checksum;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Zip.Compression;
using System;

public class SharpZipAdapter
{
    public const string Extension = "zip";

    /// <summary>
    /// 压缩文件
    /// </summary>
    /// <param name="filePath"></param>
    /// <param name="zipFilePath"></param>
    public static void CompressFile(string filePath, string zipFilePath)
    {
        string[] fileNames = { filePath };
        Crc32 crc32 = new Crc32();

        ZipOutputStream zipStream = new ZipOutputStream(File.Create(zipFilePath));
        zipStream.SetLevel(6);

        foreach (var fileName in fileNames)
        {
            // The whole file is read into memory so that its size and CRC can be set on the entry
            // before its data is written.
            FileStream file = File.OpenRead(fileName);
            byte[] buffer = new byte[file.Length];
            file.Read(buffer, 0, buffer.Length);
            // Only the file name is stored, so the archive holds no directory structure.
            ZipEntry entry = new ZipEntry(Path.GetFileName(fileName));

            entry.DateTime = System.DateTime.Now;

            entry.Size = file.Length;
            file.Close();
            crc32.Reset();
            crc32.Update(buffer);
            entry.Crc = crc32.Value;
            zipStream.PutNextEntry(entry);
            zipStream.Write(buffer, 0, buffer.Length);
            
        }
        // Finish writes the archive's central directory, and Close then closes the underlying
        // file.
        zipStream.Finish();
        zipStream.Close();
    }

    /// <summary>
    /// 压缩文件，并且可以选择是否删除旧文件
    /// </summary>
    /// <param name="filePath"></param>
    /// <param name="deleteFile"></param>
    /// <returns></returns>
    public static string CompressFile(string filePath, bool deleteFile)
    {
        // Example: "data/log.txt" becomes "data/log.zip". The source is deleted only after
        // CompressFile returns without throwing.
        string newPath = Path.GetDirectoryName(filePath) + "/" +
            Path.GetFileNameWithoutExtension(filePath) + ".zip";

        CompressFile(filePath, newPath);
        if (deleteFile)
            File.Delete(filePath);
        return newPath;
    }

    /// <summary>
    /// 解压缩文件
    /// </summary>
    /// <param name="zipFilePath"></param>
    /// <param name="folderPath"></param>
    /// <returns></returns>
    public static bool UncompressFile(string zipFilePath, string folderPath)
    {

        ZipInputStream zipStream = new ZipInputStream(File.OpenRead(zipFilePath));
        try
        {
            ZipEntry entry;
            while ((entry = zipStream.GetNextEntry()) != null)
            {

                // Directory parts of entry names are dropped, so same-named files from different
                // folders overwrite each other. Directory entries, whose names end in a slash,
                // give an empty name and are skipped.
                string fileName = Path.GetFileName(entry.Name);
                // The folder is created on the first entry, so an archive with no entries creates
                // nothing.
                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }

                if (fileName != String.Empty)
                {
                    FileStream fs = File.Create(Path.Combine(folderPath, fileName));

                    int size = 2048;
                    byte[] data = new byte[2048];

                    while (true)
                    {
                        // Read returns 0 at the end of the current entry, not the end of the
                        // archive, which ends this copy loop.
                        size = zipStream.Read(data, 0, data.Length);
                        if (size > 0)
                            fs.Write(data, 0, size);
                        else
                            break;
                    }
                    fs.Close();
                }
            }
            zipStream.Close();
            return true;

        }
        catch (Exception ex)
        {
            throw ex;
        }
        finally
        {
            zipStream.Close();
        }
    }

    public static bool UncompressFile(string zipFilePath)
    {
        // Extracts next to the archive itself.
        return UncompressFile(zipFilePath, Path.GetDirectoryName(zipFilePath));
    }

    /// <summary>
    /// 压缩Byte[]
    /// </summary>
    /// <param name="input"></param>
    /// <returns></returns>
    public static byte[] CompressBytes(byte[] input)
    {
        Deflater def = new Deflater();
        def.SetLevel(Deflater.BEST_COMPRESSION);
        def.SetInput(input);

        //压缩写结束标志
        def.Finish();
        // input.Length is only the initial capacity, and the stream grows if the output is larger.
        var m = new MemoryStream(input.Length);
        byte[] b = new byte[1024];
        //从压缩器中获取压缩的数据
        while (!def.IsFinished)
        {
            // Because Finish was called, Deflate keeps emitting up to 1024 bytes per pass until
            // IsFinished, draining every compressed byte.
            int d = def.Deflate(b);
            m.Write(b, 0, d);
        }
        return m.ToArray();
    }

    /// <summary>
    /// 解压Byte[]
    /// </summary>
    /// <param name="input"></param>
    /// <returns></returns>
    public static byte[] UncompressBytes(byte[] input)
    {
        Inflater inf = new Inflater();
        inf.SetInput(input);
        var m = new MemoryStream(input.Length);
        byte[] b = new byte[1024];

        //从解压器中获取解压的数据
        while (!inf.IsFinished)
        {
            int d = inf.Inflate(b);
            // Zero output while the inflater still wants input or a dictionary means the data ends
            // early or needs a preset dictionary, so it throws instead of looping forever.
            if (d == 0 && (inf.IsNeedingInput || inf.IsNeedingDictionary))
                throw new InvalidDataException("Compressed data is incomplete or invalid.");
            m.Write(b, 0, d);
        }
        return m.ToArray();
    }

}
