using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace SEO.Utility
{
    /// <summary>
    /// 日志与本地文件记录
    /// </summary>
    public class Log
    {
        private static readonly object logLock = new object();

        /// <summary>
        /// 追加一行带时间的错误信息到程序目录下的 error.log
        /// </summary>
        /// <param name="strError">错误信息</param>
        public static void SaveErrorLog(string strError)
        {
            lock (logLock)
            {
                File.AppendAllText(Path.Combine(Application.StartupPath, "error.log"),
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + strError + Environment.NewLine, Encoding.UTF8);
            }
        }

        /// <summary>
        /// 保存行业排名数据到 strFilePath.txt，供加密成 .seo 文件
        /// </summary>
        /// <param name="strText">排名数据</param>
        /// <param name="strFilePath">不带扩展名的文件路径</param>
        public static void SaveIndustryInfo(string strText, string strFilePath)
        {
            File.WriteAllText(strFilePath + ".txt", strText, Encoding.UTF8);
        }
    }
}
