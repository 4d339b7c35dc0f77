/*
 * Runs SQL text against a local SQLite file named emails.db in the data folder, through one
 * connection object that the static methods share. GetCon creates it from the private strConn.
 * Each helper then sets the password, opens the connection and runs one statement. ExecuteSql and
 * GetTable close it in finally, while ExReader returns a reader that closes it when closed. Errors
 * in the try blocks are logged, and the caller receives -1, an empty table or null.
 */
using System.Data;
using System.Data.SqlClient;
using System.Data.SQLite;
using SEO.Utility;
using System.Windows.Forms;

namespace SEO.DBSqlHelp
{
    public class ESDBHelper
    {
        /// <summary>
        /// Private and computed once; GetCon is the only member here that reads it.
        /// </summary>
        private static string strConn  = LocalDatabase.Prepare(@"Data Source=" + Application.StartupPath + "\\data\\emails.db");

        /// <summary>
        /// Builds the string anew on each call, so LocalDatabase.Prepare runs again every time,
        /// unlike with the cached strConn.
        /// </summary>
        public static string ConnectionEmailSearch()
        {
            return LocalDatabase.Prepare(@"Data Source=" + Application.StartupPath + "\\data\\emails.db");
        }

        #region ExecuteSql
        /// <summary>
        /// Assigned once, lazily, and then shared, so the next helper can only Open it after the
        /// previous one, or its reader, has closed it.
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
                // The password is applied to the closed connection, ahead of the Open that needs
                // it.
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
            // Still returned after a logged error, so callers cannot tell a failure from an empty
            // result by the table alone.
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
                // From here the reader holds the open connection, and the caller closes the reader
                // to release it.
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
