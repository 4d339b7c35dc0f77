/*
 * Reads and writes the Keywords table of the encrypted keyword database. Each method opens its own
 * connection from ESDBHelper.ConnectionEmailSearch() with CommonHelper.SQLITEPASSWORD set before
 * Open, then closes it after the work is done. Read methods map key_id, key_name and catch_status
 * into SEO.Model.ESKeywords lists or into a DataGridView, while insert, update and delete go
 * through ESDBHelper.ExecuteSql. Inserts take key_id from the caller, and GetAutoAddNum supplies
 * the next value as the highest key_id plus one. Every method catches its own exceptions, logs
 * them with Log.SaveErrorLog and returns a default value instead of throwing.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using SEO.DBSqlHelp;
using System.Windows.Forms;
using System.Data;
using SEO.Utility;
using System;

namespace SEO.DAL
{
    /// <summary>
    /// 对关键词表的数据访问类
    /// </summary>
    public class ESKeywordsDAL
    {
        /// <summary>
        /// 获取所有的关键词（泛型集合）
        /// </summary>
        /// <returns></returns>
        public List<SEO.Model.ESKeywords> GetAllESKeywordsDAL()
        {
            // The list is created before the try. A failure part-way through returns the rows
            // mapped so far, and a failure at once returns an empty list, never null.
            List<SEO.Model.ESKeywords> lstKeywords = new List<SEO.Model.ESKeywords>();
            //定义SQL语句
            string strSql = "select * from Keywords";
            try
            {
                //初始化连接，并打开
                using SQLiteConnection conn = new SQLiteConnection(ESDBHelper.ConnectionEmailSearch());
                // SetPassword is called before Open because the database file is encrypted and
                // Open uses the key set here.
                conn.SetPassword(CommonHelper.SQLITEPASSWORD);
                conn.Open();
                //执行SQL语句并返回结果集
                SQLiteCommand comm = new SQLiteCommand(strSql, conn);
                using SQLiteDataReader sdr = comm.ExecuteReader();
                //遍历结果集
                while (sdr.Read())
                {
                    //将数据保存到实体中
                    SEO.Model.ESKeywords model = new SEO.Model.ESKeywords();
                    // key_id goes through ToString and int.Parse, so a NULL or non-numeric key_id
                    // throws, ends the loop and leaves only the rows read before it.
                    model.KeyID = int.Parse(sdr["key_id"].ToString());
                    model.KeyName = sdr["key_name"].ToString();
                    // catch_status is kept as text, so a NULL value becomes an empty string.
                    // BindESKeywordsDAL treats only the text "0" as not collected.
                    model.CatchStatus = sdr["catch_status"].ToString();
                    //把实体添加到集合中
                    lstKeywords.Add(model);
                }
                //关闭连接
                sdr.Dispose();
                conn.Close();
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so a caller cannot tell a failed read
                // from an empty table.
                Log.SaveErrorLog("绑定ESKeywords -> " + ex.Message);
            }
            return lstKeywords;
        }

        /// <summary>
        /// 根据指定的SQL语句获取Keywords表中的相关数据（泛型集合）
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        public List<SEO.Model.ESKeywords> GetESKeywordsByWhereDAL(string strSql)
        {
            // Uses the same mapping as GetAllESKeywordsDAL, but the whole statement comes from the
            // caller. It must return key_id, key_name and catch_status columns, or the first
            // column lookup throws and the list stays empty.
            List<SEO.Model.ESKeywords> lstKeywords = new List<SEO.Model.ESKeywords>();
            try
            {
                //初始化并打开连接
                using SQLiteConnection conn = new SQLiteConnection(ESDBHelper.ConnectionEmailSearch());
                conn.SetPassword(CommonHelper.SQLITEPASSWORD);
                conn.Open();
                //执行SQL语句并返回结果集
                SQLiteCommand comm = new SQLiteCommand(strSql, conn);
                using SQLiteDataReader sdr = comm.ExecuteReader();
                //遍历结果集
                while (sdr.Read())
                {
                    //将数据保存到实体中
                    SEO.Model.ESKeywords model = new SEO.Model.ESKeywords();
                    model.KeyID = int.Parse(sdr["key_id"].ToString());
                    model.KeyName = sdr["key_name"].ToString();
                    model.CatchStatus = sdr["catch_status"].ToString();
                    //把实体添加到集合中
                    lstKeywords.Add(model);
                }
                //关闭连接
                sdr.Dispose();
                conn.Close();
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("根据指定SQL语句获取ESKeywords表中数据 -> " + ex.Message);
            }
            return lstKeywords;
        }

        /// <summary>
        /// 往ESKeywords表中插入新数据
        /// </summary>
        /// <param name="ks"></param>
        /// <returns></returns>
        public int InsertESKeywordsDAL(SEO.Model.ESKeywords ks)
        {
            // Defaults to 0, which is returned when the statement throws. key_id is written as the
            // caller's number, and key_name is quoted with each single quote doubled so that
            // O'Brien is stored as O'Brien. A null name is stored as an empty string, and
            // catch_status is not set by this statement.
            int iResult = 0;
            //定义SQL语句
            string strSql = "insert into Keywords(key_id,key_name) " +
            " values(" + ks.KeyID + ",'" + (ks.KeyName ?? "").Replace("'", "''") + "')";
            try
            {
                //执行SQL语句并返回结果
                iResult = ESDBHelper.ExecuteSql(strSql);
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("往ESKeywords表中插入数据 -> " + ex.Message);
            }
            return iResult;
        }

        /// <summary>
        /// 根据条件清空ESKeywords表中的数据
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        public int DeleteESKeywordsDAL(string strSql)
        {
            // The caller supplies the full statement, including any where clause; 0 is returned if
            // it throws.
            int iResult = 0;
            try
            {
                //执行SQL语句
                iResult = ESDBHelper.ExecuteSql(strSql);
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("根据指定条件删除ESKeywords表中数据 -> " + ex.Message);
            }
            return iResult;
        }

        /// <summary>
        /// 更新ESKeywords表中的数据
        /// </summary>
        /// <param name="ks"></param>
        /// <returns></returns>
        public int UpdateESKeywordsDAL(SEO.Model.ESKeywords ks)
        {
            // Only key_name is changed, and the row is matched by key_id, so a KeyID that matches
            // no row leaves the table unchanged. Quotes in the name are doubled as in
            // InsertESKeywordsDAL.
            int iResult = 0;
            //定义SQL语句
            string strSql = "update Keywords set key_name='" + (ks.KeyName ?? "").Replace("'", "''") + "' where key_id=" + ks.KeyID;
            try
            {
                //执行SQL语句
                iResult = ESDBHelper.ExecuteSql(strSql);
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("更新ESKeywords表中数据 -> " + ex.Message);
            }
            return iResult;
        }

        /// <summary>
        /// 在控件上显示按指定SQL语句查询到的关键词记录
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="strSql"></param>
        public void BindESKeywordsDAL(DataGridView dgv, string strSql)
        {
            try
            {
                // With column generation off, the grid shows only the columns already defined on
                // it, each matched to a table column through its DataPropertyName.
                dgv.AutoGenerateColumns = false;
                //初始化并打开连接
                using SQLiteConnection conn = new SQLiteConnection(ESDBHelper.ConnectionEmailSearch());
                conn.SetPassword(CommonHelper.SQLITEPASSWORD);
                conn.Open();
                //执行SQL语句并返回结果集
                SQLiteCommand sc = new SQLiteCommand(strSql, conn);
                using SQLiteDataAdapter adap = new SQLiteDataAdapter(sc);
                DataSet ds = new DataSet();
                // The filled table is named Keywords in the DataSet so that the lines below can
                // find it by that name.
                adap.Fill(ds, "Keywords");
                // ViewStatus is a text column added after Fill for display only; it does not exist
                // in the database.
                ds.Tables["Keywords"].Columns.Add("ViewStatus", typeof(string));

                //遍历结果集
                for (int i = 0; i < ds.Tables["Keywords"].Rows.Count; i++)
                {
                    DataRow dr = ds.Tables["Keywords"].Rows[i];
                    string strCatch = dr["catch_status"].ToString();
                    // Only the exact text "0" counts as not collected, giving 未采集. A value of 1, a
                    // NULL (read as empty text) or any other value gives 已采集.
                    if (strCatch == "0")
                    {
                        dr["ViewStatus"] = "未采集";
                    }
                    else
                    {
                        dr["ViewStatus"] = "已采集";
                    }
                }
                //绑定数据到control中
                dgv.DataSource = ds.Tables["Keywords"].DefaultView;
                //关闭连接
                adap.Dispose();
                // The grid is bound to a DataView over the filled in-memory copy, so closing the
                // connection does not change what it shows.
                conn.Close();
                //取消当前选中的单元格
                dgv.CurrentCell = null;
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("绑定ESKeywords -> " + ex.Message);
            }
        }

        /// <summary>
        /// 获取表中最大ID，并自增1
        /// </summary>
        /// <returns></returns>
        public int GetAutoAddNum()
        {
            // Stays 0 only if the query throws. An empty table gives 1, and a highest key_id of 41
            // gives 42.
            int iResult = 0;
            try
            {
                //初始化并打开连接
                using SQLiteConnection conn = new SQLiteConnection(ESDBHelper.ConnectionEmailSearch());
                conn.SetPassword(CommonHelper.SQLITEPASSWORD);
                conn.Open();
                // limit 0,1 is SQLite's offset,count form, so with the descending order only the
                // highest key_id is returned.
                string strSql = "SELECT key_id FROM Keywords ORDER BY key_id DESC limit 0,1";
                //执行SQL语句并返回结果集
                SQLiteCommand comm = new SQLiteCommand(strSql, conn);
                using SQLiteDataReader sdr = comm.ExecuteReader();
                //遍历结果集
                if (sdr.Read())
                {
                    iResult = int.Parse(sdr["key_id"].ToString()) + 1;
                }
                else
                {
                    iResult = 1;
                }
                //关闭连接
                sdr.Dispose();
                conn.Close();
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("获取表中最大ID，并自增1 -> " + ex.Message);
            }
            return iResult;
        }

        /// <summary>
        /// 检测关键词是否已存在数据库中
        /// </summary>
        /// <param name="strKeyword"></param>
        /// <returns></returns>
        public bool CheckEmailAddressIsExist(string strKeyword)
        {
            // Stays false when the query throws, so an error reads as "not present".
            bool bIsExist = false;
            try
            {
                //初始化并打开连接
                using SQLiteConnection conn = new SQLiteConnection(ESDBHelper.ConnectionEmailSearch());
                conn.SetPassword(CommonHelper.SQLITEPASSWORD);
                conn.Open();
                //定义SQL语句
                string strSql = "select key_id from Keywords where key_name=@key_name";
                //执行SQL语句并返回结果集
                SQLiteCommand comm = new SQLiteCommand(strSql, conn);
                // The match on key_name is exact and uses a bound parameter, so quotes in the
                // keyword need no escaping. A null keyword is searched as an empty string.
                comm.Parameters.AddWithValue("@key_name", strKeyword ?? "");
                using SQLiteDataReader sdr = comm.ExecuteReader();
                //遍历结果集
                if (sdr.Read())
                {
                    bIsExist = true;
                }
                else
                {
                    bIsExist = false;
                }
                //关闭连接
                sdr.Dispose();
                conn.Close();
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("检测是否已存在数据库中 -> " + ex.Message);
            }
            return bIsExist;
        }

        /// <summary>
        /// 更新关键词状态
        /// </summary>
        /// <param name="iKeyID"></param>
        /// <returns></returns>
        public bool UpdateKeywordsStatus(int iKeyID)
        {
            bool bIsExist = false;
            try
            {
                //初始化并打开连接
                using SQLiteConnection conn = new SQLiteConnection(ESDBHelper.ConnectionEmailSearch());
                conn.SetPassword(CommonHelper.SQLITEPASSWORD);
                conn.Open();
                //定义SQL语句
                string strSql = "update Keywords set catch_status=1 where key_id=" + iKeyID;
                //执行SQL语句
                SQLiteCommand comm = new SQLiteCommand(strSql, conn);
                // Sets catch_status to 1, which BindESKeywordsDAL shows as collected. An iKeyID
                // that matches no row changes nothing and gives false.
                bIsExist = comm.ExecuteNonQuery() > 0;
                //关闭连接
                conn.Close();
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("更新关键词状态 -> " + ex.Message);
            }
            return bIsExist;
        }

        /// <summary>
        /// 更新关键词状态
        /// </summary>
        /// <param name="strKeyword"></param>
        /// <returns></returns>
        public bool UpdateKeywordsStatus(string strKeyword)
        {
            bool bIsExist = false;
            try
            {
                //初始化并打开连接
                using SQLiteConnection conn = new SQLiteConnection(ESDBHelper.ConnectionEmailSearch());
                conn.SetPassword(CommonHelper.SQLITEPASSWORD);
                conn.Open();
                //定义SQL语句
                string strSql = "update Keywords set catch_status=1 where key_name=@key_name";
                //执行SQL语句
                SQLiteCommand comm = new SQLiteCommand(strSql, conn);
                // Every row whose key_name equals the keyword is marked, so duplicate names are
                // all updated together. A null keyword is matched as an empty string.
                comm.Parameters.AddWithValue("@key_name", strKeyword ?? "");
                bIsExist = comm.ExecuteNonQuery() > 0;
                //关闭连接
                conn.Close();
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("更新关键词状态 -> " + ex.Message);
            }
            return bIsExist;
        }
    }
}
