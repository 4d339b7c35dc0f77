/*
 * Reads and writes rows of the EDMUsers table in a SQL Server database reached through the
 * connection string from EDMDBHelper.ConnectionEDM. Reads open their own connection, map user_id,
 * user_name, user_password, start_date and day_num into EDMUsers objects and return a list.
 * Inserts and updates build a literal statement, and deletes run a statement the caller supplies;
 * all three go through EDMDBHelper.ExecuteSql. Each public method catches any exception, writes
 * its message with Log.SaveErrorLog and returns its default value instead of throwing, so a caller
 * sees failure only as an empty list, a 0 or an unchanged grid. No state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data;
using SEO.DBSqlHelp;
using SEO.Model;
using SEO.Utility;

namespace SEO.DAL
{
    /// <summary>
    /// 操作EDMUsers表中数据 -> 数据访问类
    /// </summary>
    public class EDMUsersDAL
    {
        /// <summary>
        /// 获取EDMUsers表中所有数据
        /// </summary>
        /// <returns>返回数据集合</returns>
        public List<EDMUsers> GetAllEDMUsersDAL()
        {
            // The list is created before the try, so a failure still returns a list, empty or
            // holding the rows read before the error, never null.
            List<EDMUsers> eus = new List<EDMUsers>();
            string strSql = "select * from EDMUsers";

            try
            {
                using SqlConnection read_conn = new SqlConnection(EDMDBHelper.ConnectionEDM());
                // The using declaration disposes the connection when the try block ends, including
                // when reading throws part way.
                read_conn.Open();
                SqlCommand read_command = new SqlCommand(strSql, read_conn);
                using SqlDataReader read_reader = read_command.ExecuteReader();

                while (read_reader.Read())
                {
                    EDMUsers es = new EDMUsers();
                    // Values are parsed from their text form. A NULL user_id reads as DBNull,
                    // whose text is empty, so Int32.Parse throws; the catch then stops the loop
                    // and keeps the earlier rows.
                    es.UserId = Int32.Parse(read_reader["user_id"].ToString());
                    es.UserName = read_reader["user_name"].ToString();
                    es.UserPassword = read_reader["user_password"].ToString();
                    es.StartDate = read_reader["start_date"].ToString();
                    // day_num goes through the same text parse, so NULL or non-integer content
                    // ends the read in the same way.
                    es.DayNum = Int32.Parse(read_reader["day_num"].ToString());
                    eus.Add(es);
                }
                read_reader.Dispose();
                read_conn.Close();
            }
            catch (System.Exception ex)
            {
                // Errors surface only in the log; the caller still receives whatever rows were
                // collected.
                Log.SaveErrorLog("绑定EDMUsers -> " + ex.Message);
            }

            return eus;
        }

        /// <summary>
        /// 根据指定条件获取EDMUsers表中数据
        /// </summary>
        /// <param name="strSql">指定SQL语句</param>
        /// <returns>返回数据集合</returns>
        public List<EDMUsers> GetEDMUsersByWhereDAL(string strSql)
        {
            // strSql runs exactly as given. It must return all five columns the loop reads, or the
            // first row's column lookup throws and the method returns an empty list.
            List<EDMUsers> eus = new List<EDMUsers>();

            try
            {
                using SqlConnection read_conn = new SqlConnection(EDMDBHelper.ConnectionEDM());
                read_conn.Open();
                SqlCommand read_command = new SqlCommand(strSql, read_conn);
                using SqlDataReader read_reader = read_command.ExecuteReader();

                while (read_reader.Read())
                {
                    EDMUsers es = new EDMUsers();
                    es.UserId = Int32.Parse(read_reader["user_id"].ToString());
                    es.UserName = read_reader["user_name"].ToString();
                    es.UserPassword = read_reader["user_password"].ToString();
                    es.StartDate = read_reader["start_date"].ToString();
                    es.DayNum = Int32.Parse(read_reader["day_num"].ToString());
                    eus.Add(es);
                }
                read_reader.Dispose();
                read_conn.Close();
            }
            catch (System.Exception ex)
            {
                Log.SaveErrorLog("绑定EDMUsers -> " + ex.Message);
            }

            return eus;
        }

        /// <summary>
        /// 往EDMUsers表中插入数据
        /// </summary>
        /// <param name="es">数据对象</param>
        /// <returns>返回值</returns>
        public int InsertEDMUsersDAL(EDMUsers es)
        {
            int i = 0;
            // user_id is not listed, so the database must fill it. Text values pass through
            // EscapeSqlText, so a name like O'Neil is written as 'O''Neil'; DayNum is appended
            // unquoted as a number.
            string strSql = "insert into EDMUsers(user_name,user_password,start_date,day_num) "
                   + " values('" + EscapeSqlText(es.UserName) + "'," + "'" + EscapeSqlText(es.UserPassword) + "'," + "'" + EscapeSqlText(es.StartDate) + "',"
                   + es.DayNum + ")";

            try
            {
                // i keeps its starting 0 when ExecuteSql throws, so 0 also stands for failure.
                i = EDMDBHelper.ExecuteSql(strSql);
            }
            catch (System.Exception ex)
            {
                Log.SaveErrorLog("绑定EDMUsers -> " + ex.Message);
            }

            return i;
        }

        /// <summary>
        /// 根据指定条件删除EDMUsers表中数据
        /// </summary>
        /// <param name="strSql">指定SQL语句</param>
        /// <returns>返回值</returns>
        public int DeleteEDMUsersDAL(string strSql)
        {
            int i = 0;

            try
            {
                // The caller's statement is passed through unchanged, and its result is returned
                // as is.
                i = EDMDBHelper.ExecuteSql(strSql);
            }
            catch (System.Exception ex)
            {
                Log.SaveErrorLog("绑定EDMUsers -> " + ex.Message);
            }

            return i;
        }

        /// <summary>
        /// 更新EDMUsers表中数据
        /// </summary>
        /// <param name="es">数据对象</param>
        /// <returns>返回值</returns>
        public int UpdateEDMUsersDAL(EDMUsers es)
        {
            int i = 0;
            // Every column except user_id is rewritten from the object, and the row is chosen by
            // es.UserId; when no row has that id, nothing changes.
            string strSql = "update EDMUsers set user_name='" + EscapeSqlText(es.UserName) + "',user_password='"
                + EscapeSqlText(es.UserPassword) + "',start_date='" + EscapeSqlText(es.StartDate) + "',day_num=" + es.DayNum + " where user_id=" + es.UserId;

            try
            {
                i = EDMDBHelper.ExecuteSql(strSql);
            }
            catch (System.Exception ex)
            {
                Log.SaveErrorLog("绑定EDMUsers -> " + ex.Message);
            }

            return i;
        }

        /// <summary>
        /// datagridview控件绑定数据
        /// </summary>
        /// <param name="dgv">datagridview控件</param>
        /// <param name="strSql">绑定数据库表中数据语句</param>
        public void BindEDMUsersDAL(DataGridView dgv, string strSql)
        {
            try
            {
                // With column generation off, the grid shows only the columns it already defines,
                // each filled from the table column its DataPropertyName names.
                dgv.AutoGenerateColumns = false;
                using SqlConnection conn = new SqlConnection(EDMDBHelper.ConnectionEDM());
                conn.Open();
                SqlCommand cmd = new SqlCommand(strSql, conn);
                using SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                DataSet ds = new DataSet();
                // Fill copies the whole result into an in-memory table named EDMUsers. The grid
                // binds to that copy, so it stays filled after the connection closes.
                adapter.Fill(ds, "EDMUsers");

                dgv.DataSource = ds.Tables["EDMUsers"].DefaultView;
                adapter.Dispose();
                conn.Close();
                // Clearing CurrentCell leaves no cell selected once the new data is shown.
                dgv.CurrentCell = null;
            }
            catch (System.Exception ex)
            {
                Log.SaveErrorLog("绑定EDMUsers -> " + ex.Message);
            }
        }

        /// <summary>
        /// 获取自增ID值
        /// </summary>
        /// <returns>返回值</returns>
        public int GetAutoAddNum()
        {
            int i = 0;

            try
            {
                using SqlConnection read_conn = new SqlConnection(EDMDBHelper.ConnectionEDM());
                read_conn.Open();
                // The next id is the highest existing user_id plus one. For example, ids 1, 2 and
                // 7 give 8.
                string strSql = "select top 1 user_id from EDMUsers order by user_id desc";
                SqlCommand read_command = new SqlCommand(strSql, read_conn);
                using SqlDataReader read_reader = read_command.ExecuteReader();

                if (read_reader.Read())
                {
                    i = Int32.Parse(read_reader["user_id"].ToString()) + 1;
                }
                else
                {
                    // An empty table gives 1. A caught exception leaves the result at 0.
                    i = 1;
                }
                read_reader.Dispose();
                read_conn.Close();
            }
            catch (System.Exception ex)
            {
                Log.SaveErrorLog("绑定EDMUsers -> " + ex.Message);
            }

            return i;
        }

        /// <summary>
        /// 检测是否已存在数据库中
        /// </summary>
        /// <param name="strUserName">EDM用户名称</param>
        /// <returns>返回是否存在</returns>
        public int CheckUsersIsExist(string strUserName)
        {
            int iExist = 0;

            try
            {
                using SqlConnection read_conn = new SqlConnection(EDMDBHelper.ConnectionEDM());
                read_conn.Open();
                // The name is sent as a parameter, and a null name is sent as an empty string.
                string strSql = "select user_id from EDMUsers where user_name=@user_name";
                SqlCommand read_command = new SqlCommand(strSql, read_conn);
                read_command.Parameters.AddWithValue("@user_name", strUserName ?? "");
                using SqlDataReader read_reader = read_command.ExecuteReader();

                if (read_reader.Read())
                {
                    // This returns the first matching row's user_id, or 0 when no row matches, so
                    // a nonzero result means the name is taken.
                    iExist = Int32.Parse(read_reader["user_id"].ToString());
                }
                else
                {
                   iExist = 0;
                }
                read_reader.Dispose();
                read_conn.Close();
            }
            catch (System.Exception ex)
            {
                Log.SaveErrorLog("检测是否已存在数据库中 -> " + ex.Message);
            }

            return iExist;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value">原始值</param>
        /// <returns>转义后的字符串</returns>
        private static string EscapeSqlText(object value)
        {
            // Convert.ToString turns null into an empty string, so a null field becomes '' in SQL.
            // Doubling each quote keeps the value inside its quoted literal.
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
