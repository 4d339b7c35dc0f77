using System;
using System.Data.SQLite;
using System.IO;
using SEO.Utility;

namespace SEO.DBSqlHelp
{
    /// <summary>
    /// Makes a local data file when it is missing: creates its folder and runs its table script,
    /// the embedded resource named after the file (sql/local/SEO.db.sql for data\SEO.db).
    /// </summary>
    internal static class LocalDatabase
    {
        /// <summary>
        /// Returns the connection string unchanged, after the file it names is made if missing.
        /// </summary>
        public static string Prepare(string strConn)
        {
            string strPath = strConn.Substring(strConn.IndexOf('=') + 1).Replace('\\', Path.DirectorySeparatorChar);
            try
            {
                if (!File.Exists(strPath))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(strPath));
                    using (Stream stream = typeof(LocalDatabase).Assembly.GetManifestResourceStream(Path.GetFileName(strPath) + ".sql"))
                    using (SQLiteConnection conn = new SQLiteConnection(strConn))
                    {
                        conn.SetPassword(CommonHelper.SQLITEPASSWORD);
                        conn.Open();
                        new SQLiteCommand(new StreamReader(stream).ReadToEnd(), conn).ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("创建本地数据文件 -> " + ex.Message);
            }
            return strConn;
        }
    }
}
