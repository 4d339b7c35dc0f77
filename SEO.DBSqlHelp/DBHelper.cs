/*
 * Provides SQL Server connection strings from the program's config file, plus static helpers that
 * run SQL text over one shared SqlConnection. GetSetting looks up a named entry and falls back to
 * a default built around a given database name. strServerConn holds the result for the DBHelper
 * entry, and GetCon and the helpers use it. ExecuteSql and GetTable open the connection, run one
 * statement and close it; ExReader hands the connection over to the returned reader. Errors inside
 * the try blocks are logged rather than thrown.
 */
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using SEO.Utility;

namespace SEO.DBSqlHelp
{
    public class DBHelper
    {
        /// <summary>
        /// The connection strings are settings: connectionStrings entries of the program's config file,
        /// named as below. Without one, the default points at SQL Server on this machine.
        /// </summary>
        internal static string GetSetting(string strName, string strDatabase)
        {
            // The indexer yields null for a name with no entry, which selects the default below;
            // for example, GetSetting("SEO", "SEO") with no SEO entry returns the default string
            // with database=SEO.
            ConnectionStringSettings setting = ConfigurationManager.ConnectionStrings[strName];
            return setting != null ? setting.ConnectionString
                : "server=127.0.0.1,1433;uid=sa;pwd=sa;database=" + strDatabase + ";pooling=true";
        }

       /// <summary>
       /// Evaluated once at type initialization, so later edits to the config are not picked up by
       /// this field.
       /// </summary>
       private static string strServerConn = GetSetting("DBHelper", "EDM");

        /// <summary>
        /// Returns the cached DBHelper string; another accessor below returns the same value.
        /// </summary>
        public static string ConnectionTouZiWeiShi()
        {
            return strServerConn;
        }

        /// <summary>
        /// Looks the SEO entry up again on each call instead of caching it.
        /// </summary>
        public static string ConnectionSEO()
        {
            return GetSetting("SEO", "SEO");
        }

        public static string ConnectionDalvaRa()
        {
            return strServerConn;
        }

         /// <summary>
         /// An instance method, so it needs a DBHelper object, yet it returns what the static
         /// ConnectionSEO returns.
         /// </summary>
         public string ConnecitonSEO(string strPath)
        {
            return ConnectionSEO();
        }

        #region ExecuteSql
        /// <summary>
        /// Shared by all the helper methods and built from strServerConn only, never from the SEO
        /// setting.
        /// </summary>
        private static SqlConnection cn;

        public static SqlConnection GetCon()
        {
            if (cn == null)
            {
                cn = new SqlConnection(strServerConn);
            }
            return cn;
        }

        public static int ExecuteSql(string strSql)
        {
            // Left at -1 when Open or the statement throws.
            int row = -1;
            SqlConnection cn1 = GetCon();
            SqlCommand cmd = new SqlCommand(strSql, cn1);
            try
            {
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
            SqlConnection cn1 = GetCon();
            try
            {
                cn1.Open();
                SqlCommand cmd = new SqlCommand(strSql, cn1);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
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
        /// 函数输入SQL语句，返回一个SqlDataReader结果集
        /// </summary>
        /// <param name="strSql">SQL</param>
        /// <returns>SqlDataReader</returns>
        public static SqlDataReader ExReader(string strSql)
        {
            SqlConnection cn1 = GetCon();
            SqlDataReader reader = null;
            // Set once Open succeeds, so the catch closes only a connection that this call opened.
            bool bOpened = false;
            try
            {
                cn1.Open();
                bOpened = true;
                SqlCommand cmd = new SqlCommand(strSql, cn1);
                // Closing this reader also closes the shared connection, and the caller must do so
                // before another helper here opens it.
                reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch (System.Exception ex)
            {
                // A query that fails after Open closes the connection again, so later calls can open it.
                if (bOpened)
                {
                    cn1.Close();
                }
                SEO.Utility.Log.SaveErrorLog("函数输入SQL语句，返回一个SqlDataReader结果集 -> " + ex.Message);
            }
            return reader;
        }
        #endregion
    }
}
