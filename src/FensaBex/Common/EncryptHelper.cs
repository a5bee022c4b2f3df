/*
 * Encrypts and decrypts strings with AES in CBC mode and PKCS7 padding, using the one fixed key
 * and IV that CreateAes sets for every call, and hashes files with MD5. Text is UTF-8 on both
 * sides and ciphertext travels as Base64, so AesDecryptStr reverses only output of AesEccryptStr
 * made with the same key and IV.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace FensaBex.Common
{
    /// <summary>
    /// 加密工具：本地数据的 AES 加解密，文件的 MD5
    /// </summary>
    public static class EncryptHelper
    {
        private const string AesKey = "FensaBexTaldeTecUserDataAesKey32";
        private const string AesIv = "TaldeTecUserData";

        private static Aes CreateAes()
        {
            var aes = Aes.Create();
            // The key string encodes to 32 bytes and the IV to 16, the sizes AES-256 and CBC need.
            // A change that alters those byte counts makes these setters throw.
            aes.Key = Encoding.UTF8.GetBytes(AesKey);
            aes.IV = Encoding.UTF8.GetBytes(AesIv);
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            return aes;
        }

        /// <summary>
        /// AES 加密，返回 Base64
        /// </summary>
        public static string AesEccryptStr(string plainText)
        {
            using (var aes = CreateAes())
            using (var encryptor = aes.CreateEncryptor())
            {
                var bytes = Encoding.UTF8.GetBytes(plainText);
                // PKCS7 always adds padding, so 3 bytes of text become one 16-byte block and 24
                // Base64 characters, and empty text still yields 16 bytes.
                return Convert.ToBase64String(encryptor.TransformFinalBlock(bytes, 0, bytes.Length));
            }
        }

        /// <summary>
        /// AES 解密 Base64 密文
        /// </summary>
        public static string AesDecryptStr(string cipherText)
        {
            using (var aes = CreateAes())
            using (var decryptor = aes.CreateDecryptor())
            {
                // Input that is not Base64 throws here. Base64 made with another key usually fails
                // the padding check and throws in TransformFinalBlock.
                var bytes = Convert.FromBase64String(cipherText);
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(bytes, 0, bytes.Length));
            }
        }

        /// <summary>
        /// 文件的 MD5（小写十六进制）
        /// </summary>
        public static string MD5File(string filePath)
        {
            using (var md5 = MD5.Create())
            using (var stream = File.OpenRead(filePath))
            {
                var sb = new StringBuilder();
                foreach (var b in md5.ComputeHash(stream))
                {
                    // Each byte becomes two lowercase hex digits, so the 16-byte hash gives 32
                    // characters. A missing file has already thrown at File.OpenRead.
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }
    }
}
