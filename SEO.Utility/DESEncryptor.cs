using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace SEO.Utility
{
    /// <summary>
    /// DES加密解密字符串：密钥取前8个字节（不足补0），结果以Base64表示
    /// </summary>
    public class DESEncryptor
    {
        public string InputString { get; set; }
        public string EncryptKey { get; set; }
        public string DecryptKey { get; set; }
        /// <summary>
        /// 结果；加密或解密失败时为null
        /// </summary>
        public string OutString { get; set; }

        public void DesEncrypt()
        {
            try
            {
                byte[] input = Encoding.UTF8.GetBytes(InputString);
                OutString = Convert.ToBase64String(Transform(input, EncryptKey, true));
            }
            catch (Exception)
            {
                OutString = null;
            }
        }

        public void DesDecrypt()
        {
            try
            {
                byte[] input = Convert.FromBase64String(InputString);
                OutString = Encoding.UTF8.GetString(Transform(input, DecryptKey, false));
            }
            catch (Exception)
            {
                OutString = null;
            }
        }

        private static byte[] Transform(byte[] input, string strKey, bool bEncrypt)
        {
            byte[] key = new byte[8];
            byte[] keyBytes = Encoding.UTF8.GetBytes(strKey);
            Array.Copy(keyBytes, key, Math.Min(8, keyBytes.Length));
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            using (MemoryStream ms = new MemoryStream())
            {
                ICryptoTransform transform = bEncrypt ? des.CreateEncryptor(key, key) : des.CreateDecryptor(key, key);
                using (CryptoStream cs = new CryptoStream(ms, transform, CryptoStreamMode.Write))
                {
                    cs.Write(input, 0, input.Length);
                }
                return ms.ToArray();
            }
        }
    }
}
