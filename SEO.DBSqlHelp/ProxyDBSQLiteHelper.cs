/*
 * Wraps a local SQLite file in the data folder with static helpers that run SQL text. GetCon
 * supplies one connection object for the whole class, and every helper sets the password and opens
 * it before running the statement. ExecuteSql and GetTable close it again in finally, and ExReader
 * leaves closing to whoever closes the returned reader. Any exception raised inside a try is
 * logged, and the caller gets a default result instead.
 */
using System.Data;
using System.Data.SQLite;
using SEO.Utility;
using System.Windows.Forms;

namespace SEO.DBSqlHelp
{
    public class ProxyDBSQLiteHelper
    {
        /// <summary>
        /// Computed once, on first use of the class, with the executable's folder as its base.
        /// </summary>
        public static string strConn = LocalDatabase.Prepare(@"Data Source=" + Application.StartupPath + "\\data\\proxy.db");

        public static string ConnectionSQLite()
        {
            return strConn;
        }

        #region ExecuteSql
        /// <summary>
        /// A single shared instance; since each helper calls Open on it, it has to be closed
        /// between calls.
        /// </summary>
        private static SQLiteConnection cn;

        public static SQLiteConnection GetCon()
        {
            if (cn == null)
            {
                cn = new SQLiteConnection(strConn);
            }
            return cn;
        }

        public static int ExecuteSql(string strSql)
        {
            // Returned unchanged when the try throws, so -1 reports a logged failure.
            int row = -1;
            SQLiteConnection cn1 = GetCon();
            SQLiteCommand cmd = new SQLiteCommand(strSql, cn1);
            try
            {
                cn1.SetPassword(CommonHelper.SQLITEPASSWORD);
                cn1.Open();
                row = cmd.ExecuteNonQuery();
            }
            catch (System.Exception ex)
            {
                SEO.Utility.Log.SaveErrorLog("执行数据库操作语句 -> " + ex.Message);
            }
            finally
            {
                if (cn1.State == ConnectionState.Open)
                {
                    cn1.Close();
                }
            }
            return row;
        }

        /// <summary>
        /// 函数输入SQL语句，输出一个结果集（DATATABLE）
        /// </summary>
        /// <param name="strSql">SQL</param>
        /// <returns>DATATABLE</returns>
        public static DataTable GetTable(string strSql)
        {
            // A fresh table per call, returned even when the query fails.
            DataTable dt = new DataTable();
            SQLiteConnection cn1 = GetCon();
            try
            {
                cn1.SetPassword(CommonHelper.SQLITEPASSWORD);
                cn1.Open();
                SQLiteCommand cmd = new SQLiteCommand(strSql, cn1);
                SQLiteDataAdapter da = new SQLiteDataAdapter(cmd);
                da.Fill(dt);
            }
            catch (System.Exception ex)
            {
                SEO.Utility.Log.SaveErrorLog("函数输入SQL语句，输出一个结果集（DATATABLE） -> " + ex.Message);
            }
            finally
            {
                // Checks State because a failed Open leaves the connection closed, and only an
                // open one needs closing.
                if (cn1.State == ConnectionState.Open)
                {
                    cn1.Close();
                }
            }
            return dt;
        }

        /// <summary>
        /// 函数输入SQL语句，返回一个SQLiteDataReader结果集
        /// </summary>
        /// <param name="strSql">SQL</param>
        /// <returns>SQLiteDataReader</returns>
        public static SQLiteDataReader ExReader(string strSql)
        {
            SQLiteConnection cn1 = GetCon();
            SQLiteDataReader reader = null;
            // True once Open has succeeded; failures before that point leave nothing to close.
            bool bOpened = false;
            try
            {
                cn1.SetPassword(CommonHelper.SQLITEPASSWORD);
                cn1.Open();
                bOpened = true;
                SQLiteCommand cmd = new SQLiteCommand(strSql, cn1);
                reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch (System.Exception ex)
            {
                // A query that fails after Open closes the connection again, so later calls can open it.
                if (bOpened)
                {
                    cn1.Close();
                }
                SEO.Utility.Log.SaveErrorLog("函数输入SQL语句，返回一个SQLiteDataReader结果集 -> " + ex.Message);
            }
            // Either an open reader that owns the connection, or null after a logged error.
            return reader;
        }
        #endregion
    }
}
