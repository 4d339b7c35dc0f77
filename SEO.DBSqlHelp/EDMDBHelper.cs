/*
 * Runs SQL text against a SQL Server database whose connection string comes from the EDMDBHelper
 * setting, through one SqlConnection shared by all the static methods. GetCon creates the
 * connection on first use. ExecuteSql and GetTable open it, run one statement and close it again,
 * while ExReader returns a reader that keeps it open until the reader is closed. Two strings for
 * local files in the data folder are also kept as public fields, and failures inside the try
 * blocks are logged instead of thrown.
 */
using System.Data;
using System.Data.SqlClient;
using SEO.Utility;
using System.Windows.Forms;

namespace SEO.DBSqlHelp
{
    public class EDMDBHelper
    {
        /// <summary>
        /// Read once at type initialization; if the config file has no EDMDBHelper entry,
        /// DBHelper.GetSetting supplies its default with database EDM.
        /// </summary>
        private static string strServerConn = DBHelper.GetSetting("EDMDBHelper", "EDM");

        /// <summary>
        /// Both strings are fixed when the class is first used and differ only in file name.
        /// </summary>
        public static string strEDMEMailsConn = LocalDatabase.Prepare(@"Data Source=" + Application.StartupPath + "\\data\\zalvemex-edm.db");
        public static string strEDMLogConn = LocalDatabase.Prepare(@"Data Source=" + Application.StartupPath + "\\data\\zalvemex-edm-log.db");

        /// <summary>
        /// Returns the same setting as the stored connection string.
        /// </summary>
        public static string ConnectionEDM()
        {
            return strServerConn;
        }

        /// <summary>
        /// Unlike ConnectionEDM, looks its setting up on every call, with a default database of the
        /// same name as the setting.
        /// </summary>
        public static string ConnectionZalvemex()
        {
            return DBHelper.GetSetting("Zalvemex", "Zalvemex");
        }

        #region ExecuteSql
        /// <summary>
        /// Created from strServerConn on the first GetCon call and reused by every method.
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
            // Stays -1 if Open or the statement throws.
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
            // Returned whether or not Fill succeeded.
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
            bool bOpened = false;
            try
            {
                cn1.Open();
                bOpened = true;
                SqlCommand cmd = new SqlCommand(strSql, cn1);
                // The caller must close this reader, which also closes the shared connection,
                // before another method here opens it.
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
