namespace SEO.Utility
{
    /// <summary>
    /// 公共常量
    /// </summary>
    public class CommonHelper
    {
        /// <summary>
        /// 本地SQLite数据库密码。The System.Data.SQLite build used here has no encryption codec,
        /// so the local data files are plain SQLite and the password is empty.
        /// </summary>
        public const string SQLITEPASSWORD = "";
    }
}
