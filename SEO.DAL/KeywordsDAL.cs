/*
 * Reads and writes the Keywords table in a password-protected SQLite database. Each read opens a
 * new SQLiteConnection from DBSQLiteHelper.ConnectionSQLite, applies CommonHelper.SQLITEPASSWORD
 * before opening, and maps key_id and key_name into Keywords objects. Inserts and updates build
 * literal statements, deletes take a caller's statement, and all three run through
 * DBSQLiteHelper.ExecuteSql. Each public method logs any exception with Log.SaveErrorLog and
 * returns its default value rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using SEO.Utility;
using SEO.DBSqlHelp;
using SEO.Model;
using System.Data.SQLite;

namespace SEO.DAL
{
    /// <summary>
    /// 操作Keywords表中数据 -> 数据访问类
    /// </summary>
    public class KeywordsDAL
    {
        /// <summary>
        /// 获取Keywords表中所有数据
        /// </summary>
        /// <returns>返回数据集合</returns>
        public List<SEO.Model.Keywords> GetAllKeywordsDAL()
        {
            // Created before the try, so any failure returns an empty or partly filled list, not
            // null.
            List<SEO.Model.Keywords> kl = new List<Keywords>();
            string strSql = "select * from Keywords";

            try
            {
                using SQLiteConnection read_conn = new SQLiteConnection(DBSQLiteHelper.ConnectionSQLite());
                // SetPassword must come before Open. Without it, opening the protected database
                // would not use the password.
                read_conn.SetPassword(CommonHelper.SQLITEPASSWORD);
                read_conn.Open();
                SQLiteCommand read_command = new SQLiteCommand(strSql, read_conn);
                using SQLiteDataReader read_reader = read_command.ExecuteReader();

                while (read_reader.Read())
                {
                    Keywords k = new Keywords();
                    // key_id is parsed from its text. A NULL or non-numeric value throws, and the
                    // catch ends the read with the rows gathered so far.
                    k.KeyID = Int32.Parse(read_reader["key_id"].ToString());
                    k.KeyName = read_reader["key_name"].ToString();
                    kl.Add(k);
                }
                read_reader.Dispose();
                read_conn.Close();
            }
            catch (System.Exception ex)
            {
                Log.SaveErrorLog("绑定Keywords -> " + ex.Message);
            }

            return kl;
        }

        /// <summary>
        /// 根据指定SQL语句获取Keywords表中数据
        /// </summary>
        /// <param name="strSql">指定SQL语句</param>
        /// <returns>返回数据集合</returns>
        public List<Keywords> GetKeywordsByWhereDAL(string strSql)
        {
            List<Keywords> kl = new List<Keywords>();

            try
            {
                using SQLiteConnection read_conn = new SQLiteConnection(DBSQLiteHelper.ConnectionSQLite());
                read_conn.SetPassword(CommonHelper.SQLITEPASSWORD);
                read_conn.Open();
                // The caller's query must return key_id and key_name, because the loop reads both
                // by name.
                SQLiteCommand read_command = new SQLiteCommand(strSql, read_conn);
                using SQLiteDataReader read_reader = read_command.ExecuteReader();

                while (read_reader.Read())
                {
                    Keywords k = new Keywords();
                    k.KeyID = Int32.Parse(read_reader["key_id"].ToString());
                    k.KeyName = read_reader["key_name"].ToString();
                    kl.Add(k);
                }
                read_reader.Dispose();
                read_conn.Close();
            }
            catch (System.Exception ex)
            {
                Log.SaveErrorLog("根据指定SQL语句获取Keywords表中数据 -> " + ex.Message);
            }

            return kl;
        }

        /// <summary>
        /// 往Keywords表中插入数据
        /// </summary>
        /// <param name="ks">数据对象</param>
        /// <returns>返回值</returns>
        public int InsertKeywordsDAL(Keywords ks)
        {
            int i = 0;
            // Unlike the EDMUsers insert, key_id is written explicitly, so the caller picks the
            // id. A statement the database rejects is logged, and 0 is returned.
            string strSql = "insert into Keywords(key_id,key_name) "
                   + " values(" + ks.KeyID + "," + "'" + EscapeSqlText(ks.KeyName) + "')";

            try
            {
                i = DBSQLiteHelper.ExecuteSql(strSql);
            }
            catch (System.Exception ex)
            {
                Log.SaveErrorLog("往Keywords表中插入数据 -> " + ex.Message);
            }

            return i;
        }

        /// <summary>
        /// 根据指定条件删除Keywords表中数据
        /// </summary>
        /// <param name="strSql">指定SQL语句</param>
        /// <returns>返回值</returns>
        public int DeleteKeywordsDAL(string strSql)
        {
            int i = 0;

            try
            {
                i = DBSQLiteHelper.ExecuteSql(strSql);
            }
            catch (System.Exception ex)
            {
                Log.SaveErrorLog("根据指定条件删除Keywords表中数据 -> " + ex.Message);
            }

            return i;
        }

        /// <summary>
        /// 更新Keywords表中数据
        /// </summary>
        /// <param name="ks">数据对象</param>
        /// <returns>返回值</returns>
        public int UpdateKeywordsDAL(Keywords ks)
        {
            int i = 0;
            // Only key_name changes, on the row whose key_id matches; a missing id updates
            // nothing.
            string strSql = "update Keywords set key_name='" + EscapeSqlText(ks.KeyName) + "' where key_id=" + ks.KeyID;

            try
            {
                i = DBSQLiteHelper.ExecuteSql(strSql);
            }
            catch (System.Exception ex)
            {
                Log.SaveErrorLog("更新Keywords表中数据 -> " + ex.Message);
            }

            return i;
        }

        /// <summary>
        /// 绑定Keywords表中数据
        /// </summary>
        /// <param name="dgv">datagriview控件</param>
        /// <param name="strSql">SQL语句</param>
        public void BindKeywordsDAL(DataGridView dgv, string strSql)
        {
            try
            {
                dgv.AutoGenerateColumns = false;
                using SQLiteConnection conn = new SQLiteConnection(DBSQLiteHelper.ConnectionSQLite());
                conn.SetPassword(CommonHelper.SQLITEPASSWORD);
                conn.Open();
                SQLiteCommand cmd = new SQLiteCommand(strSql, conn);
                using SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd);
                DataSet ds = new DataSet();
                // The full result is copied into an in-memory table named Keywords, and the grid
                // binds to its default view.
                adapter.Fill(ds, "Keywords");

                // ViewCatch is added after Fill as an empty string column, so a grid column bound
                // to that name has data to bind to; its cells start as DBNull.
                ds.Tables["Keywords"].Columns.Add("ViewCatch", typeof(System.String));

                dgv.DataSource = ds.Tables["Keywords"].DefaultView;
                adapter.Dispose();
                conn.Close();
                // Clearing CurrentCell leaves no cell selected after the rebind.
                dgv.CurrentCell = null;
            }
            catch (System.Exception ex)
            {
                Log.SaveErrorLog("绑定Keywords -> " + ex.Message);
            }
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value">原始值</param>
        /// <returns>转义后的字符串</returns>
        private static string EscapeSqlText(object value)
        {
            // Null becomes an empty string, and each single quote is doubled, e.g. it's becomes
            // it''s.
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
