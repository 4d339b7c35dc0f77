using System.Text;

namespace SEO.Utility
{
    /// <summary>
    /// 程序运行期间共享的值：采集日志，当前用户ID，接口软件的数据库连接
    /// </summary>
    public class PublicValue
    {
        private static readonly StringBuilder sbMessage = new StringBuilder();
        private static string strPublicValue = "";
        private static string strNewsValue = "";

        /// <summary>
        /// 追加一条采集日志
        /// </summary>
        public static void SaveMessage(string strMessage)
        {
            lock (sbMessage)
            {
                sbMessage.AppendLine(strMessage);
            }
        }

        /// <summary>
        /// 获取全部采集日志，显示在RichTextBox中
        /// </summary>
        public static string GetMessage()
        {
            lock (sbMessage)
            {
                return sbMessage.ToString();
            }
        }

        /// <summary>
        /// 保存当前登录用户ID（由主程序在登录后设置）
        /// </summary>
        public static void SavePublicValue(string strValue)
        {
            strPublicValue = strValue;
        }

        /// <summary>
        /// 获取当前登录用户ID
        /// </summary>
        public static string GetPublicValue()
        {
            return strPublicValue;
        }

        /// <summary>
        /// 保存接口软件的SQLite数据库连接字符串（由主程序设置）
        /// </summary>
        public static void SaveNewsValue(string strValue)
        {
            strNewsValue = strValue;
        }

        /// <summary>
        /// 获取接口软件的SQLite数据库连接字符串
        /// </summary>
        public static string GetNewsValue()
        {
            return strNewsValue;
        }
    }
}
