/*
 * Sends SQL strings to a local SQLite database in the executable's data folder, using one
 * connection object kept in a static field. ExecuteSql, GetTable and ExReader each fetch it
 * through GetCon, set the password and open it. The first two close it in finally, whereas
 * ExReader returns a reader that closes it when the reader is closed. Exceptions inside each try
 * are caught and logged.
 */
using System.Data;
using System.Data.SqlClient;
using System.Data.SQLite;
using SEO.Utility;
using System.Windows.Forms;

namespace SEO.DBSqlHelp
{
    public class DBSQLiteHelper
    {
        /// <summary>
        /// Fixed at type initialization from Application.StartupPath and the file name, after
        /// LocalDatabase.Prepare has processed it.
        /// </summary>
        public static string strConn = LocalDatabase.Prepare(@"Data Source=" + Application.StartupPath + "\\data\\SEO.db");

        public static string ConnectionSQLite()
        {
            return strConn;
        }

        #region ExecuteSql
        /// <summary>
        /// Shared by every method and built lazily; all calls open and close this one object.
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
            // A failure anywhere in the try leaves this at -1 for the caller.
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
            // Created before the try, so a logged failure still returns a table instead of null.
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
            // Tracks whether Open succeeded, so the catch only closes a connection that this call
            // opened.
            bool bOpened = false;
            try
            {
                cn1.SetPassword(CommonHelper.SQLITEPASSWORD);
                cn1.Open();
                bOpened = true;
                SQLiteCommand cmd = new SQLiteCommand(strSql, cn1);
                // The reader owns the open connection from here. Closing it is the caller's job,
                // and the connection stays open until then.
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
            // Null when anything in the try failed, so callers must check before reading.
            return reader;
        }
        #endregion
    }
}
