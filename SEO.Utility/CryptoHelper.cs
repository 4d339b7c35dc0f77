using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace SEO.Utility
{
    /// <summary>
    /// 文件加密
    /// </summary>
    public class CryptoHelper
    {
        /// <summary>
        /// 用密钥（经MD5得到DES密钥和向量）加密文件inFile，写到outFile
        /// </summary>
        public static void EncryptFile(string inFile, string outFile, string key)
        {
            if (!File.Exists(inFile))
            {
                throw new CryptoHelpException("要加密的文件不存在：" + inFile);
            }
            byte[] hash;
            using (MD5 md5 = MD5.Create())
            {
                hash = md5.ComputeHash(Encoding.UTF8.GetBytes(key));
            }
            byte[] desKey = new byte[8];
            byte[] desIV = new byte[8];
            Array.Copy(hash, 0, desKey, 0, 8);
            Array.Copy(hash, 8, desIV, 0, 8);
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            using (FileStream fsIn = new FileStream(inFile, FileMode.Open, FileAccess.Read))
            using (FileStream fsOut = new FileStream(outFile, FileMode.Create, FileAccess.Write))
            using (CryptoStream cs = new CryptoStream(fsOut, des.CreateEncryptor(desKey, desIV), CryptoStreamMode.Write))
            {
                fsIn.CopyTo(cs);
            }
        }
    }
}
