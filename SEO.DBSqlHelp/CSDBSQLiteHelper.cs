/*
 * Runs SQL text against one SQLite file in the data folder beside the executable, and all the
 * static methods share a single connection. ExecuteSql and GetTable set the password, open that
 * connection, run one statement and close it. ExReader leaves the connection open inside the
 * reader it returns. Errors are logged rather than thrown, so callers see -1, an empty table or
 * null.
 */
using System.Data;
using System.Data.SqlClient;
using System.Data.SQLite;
using SEO.Utility;
using System.Windows.Forms;

namespace SEO.DBSqlHelp
{
    public class CSDBSQLiteHelper
    {
        /// <summary>
        /// Evaluated once, when the class is first used: the startup folder plus the file name,
        /// passed through LocalDatabase.Prepare.
        /// </summary>
        public static string strConn = LocalDatabase.Prepare(@"Data Source=" + Application.StartupPath + "\\data\\CSpider.db");

        public static string ConnectionSQLite()
        {
            return strConn;
        }

        #region ExecuteSql
        /// <summary>
        /// Created on the first GetCon call and reused afterwards, so each method must leave it
        /// closed for the next one.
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
            // Left at -1 when any step in the try throws, which is how a logged failure reaches
            // the caller.
            int row = -1;
            SQLiteConnection cn1 = GetCon();
            SQLiteCommand cmd = new SQLiteCommand(strSql, cn1);
            try
            {
                // The password goes on the closed connection first, because Open is where it takes
                // effect.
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
            // Returned even after a logged error, so an empty table may mean a failure rather than
            // no matching rows.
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
            bool bOpened = false;
            try
            {
                cn1.SetPassword(CommonHelper.SQLITEPASSWORD);
                cn1.Open();
                bOpened = true;
                SQLiteCommand cmd = new SQLiteCommand(strSql, cn1);
                // With CloseConnection, closing the reader closes the shared connection. The
                // connection stays open until the caller closes the reader, so the caller must do
                // that before using this class again.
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
            return reader;
        }
        #endregion
    }
}
