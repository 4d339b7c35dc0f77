/*
 * Gives the rest of the program a small static API over a local SQLite database in the data
 * folder. One lazily created connection is shared by the helpers. ExecuteSql runs a command and
 * reports affected rows, GetTable copies a result into a DataTable, and ExReader streams one back.
 * The first two open and close the connection themselves, while the reader keeps it open until it
 * is closed. Errors inside the try blocks are logged and turned into -1, an empty table or null.
 */
using System.Data;
using System.Data.SqlClient;
using System.Data.SQLite;
using SEO.Utility;
using System.Windows.Forms;

namespace SEO.DBSqlHelp
{
    public class KADBSQLiteHelper
    {
        /// <summary>
        /// The path is resolved once from the startup folder and passed through
        /// LocalDatabase.Prepare; ConnectionSQLite returns this same string.
        /// </summary>
        public static string strConn = LocalDatabase.Prepare(@"Data Source=" + Application.StartupPath + "\\data\\Keywords.db");

        public static string ConnectionSQLite()
        {
            return strConn;
        }

        #region ExecuteSql
        /// <summary>
        /// Only GetCon assigns it, on the first call; later calls get the same object, whatever its
        /// state.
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
            int row = -1;
            SQLiteConnection cn1 = GetCon();
            SQLiteCommand cmd = new SQLiteCommand(strSql, cn1);
            try
            {
                // Set on the closed connection before Open, the step that uses the password.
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
            // For example, an UPDATE that matches three rows returns 3, and one that throws
            // returns -1 after the error is logged.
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
                // Fill reads every row before the finally closes the connection.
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
            bool bOpened = false;
            try
            {
                cn1.SetPassword(CommonHelper.SQLITEPASSWORD);
                cn1.Open();
                bOpened = true;
                SQLiteCommand cmd = new SQLiteCommand(strSql, cn1);
                // CloseConnection hands the connection's lifetime to the reader: as long as the
                // caller keeps the reader open, the shared connection stays open too.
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
