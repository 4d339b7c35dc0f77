/*
 * Reads and updates the EDMMails table of mailing addresses, each owned by a user and a group and
 * carrying a post status. Every method opens its own connection through
 * EDMDBHelper.ConnectionEDM() or hands statement text to EDMDBHelper.ExecuteSql, so calls share no
 * state. The readers map rows into EDMMails objects or bind the raw table to a DataGridView; the
 * writers insert an address, set one row's post_status by mail_id, or reset post_status to 0
 * across the whole table. Every method logs exceptions through Log.SaveErrorLog instead of passing
 * them on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SEO.DBSqlHelp;
using System.Data;
using System.Data.SqlClient;
using System.Data.SQLite;
using SEO.Utility;
using System.Windows.Forms;
using SEO.Model;

namespace SEO.DAL
{
    /// <summary>
    /// Holds no fields, so one instance can serve any number of calls.
    /// </summary>
    public class EDMMailsDAL
    {
        /// <summary>
        /// 返回所有邮箱地址
        /// </summary>
        /// <returns></returns>
        public List<EDMMails> GetAllEDMMailsDAL()
        {
            // Rows are appended as they are read, so a failure partway returns the rows mapped
            // before it.
            List<EDMMails> eds = new List<EDMMails>();
            string strSql = "select * from EDMMails";
            try
            {
                SqlConnection conn = new SqlConnection(EDMDBHelper.ConnectionEDM());
                conn.Open();

                SqlCommand cmd = new SqlCommand(strSql, conn);
                SqlDataReader reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    EDMMails eds1 = new EDMMails();
                    // mail_id, user_id and group_id are parsed from their text; a NULL in any of
                    // them throws, which ends the read, and the exception is logged below.
                    eds1.MailId = int.Parse(reader["mail_id"].ToString());
                    eds1.MailEmail = reader["mail_email"].ToString();
                    eds1.MailUsername = reader["mail_username"].ToString();
                    eds1.MailTelphone = reader["mail_telphone"].ToString();
                    eds1.MailAddress = reader["mail_address"].ToString();
                    eds1.MailFax = reader["mail_fax"].ToString();
                    eds1.MailWebsite = reader["mail_website"].ToString();
                    eds1.UserId = int.Parse(reader["user_id"].ToString());
                    eds1.GroupID = int.Parse(reader["group_id"].ToString());
                    // post_status is kept as text; UpdateEDMMailsDAL writes whatever string it is
                    // given, and UpdateAllEDMMailsPostStatusBLL sets it to 0.
                    eds1.PostStatus = reader["post_status"].ToString();

                    eds.Add(eds1);
                }
                reader.Dispose();
                conn.Close();
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("绑定EDMMails -> " + ex.Message);
            }
            return eds;
        }

        /// <summary>
        /// 返回所有邮箱地址(按条件)
        /// </summary>
        /// <returns></returns>
        public List<EDMMails> GetEDMMailsByWhereDAL(string strSql)
        {
            // The caller's query must return all ten columns read below, because each is looked up
            // by name; a missing column ends the read on the first row.
            List<EDMMails> eds = new List<EDMMails>();
            try
            {
                SqlConnection conn = new SqlConnection(EDMDBHelper.ConnectionEDM());
                conn.Open();

                SqlCommand cmd = new SqlCommand(strSql, conn);
                SqlDataReader reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    EDMMails eds1 = new EDMMails();
                    eds1.MailId = int.Parse(reader["mail_id"].ToString());
                    eds1.MailEmail = reader["mail_email"].ToString();
                    eds1.MailUsername = reader["mail_username"].ToString();
                    eds1.MailTelphone = reader["mail_telphone"].ToString();
                    eds1.MailAddress = reader["mail_address"].ToString();
                    eds1.MailFax = reader["mail_fax"].ToString();
                    eds1.MailWebsite = reader["mail_website"].ToString();
                    eds1.UserId = int.Parse(reader["user_id"].ToString());
                    eds1.GroupID = int.Parse(reader["group_id"].ToString());
                    eds1.PostStatus = reader["post_status"].ToString();

                    eds.Add(eds1);
                }
                reader.Dispose();
                conn.Close();
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("绑定EDMMails -> " + ex.Message);
            }
            return eds;
        }

        /// <summary>
        /// 插入一条基准邮件群发地址
        /// </summary>
        /// <returns></returns>
        public int InsertEDMMailsDAL(EDMMails es)
        {
            int intRow = 0;
            // Only address, user and group are inserted; mail_id, post_status and the contact
            // columns get whatever the table supplies.
            string strSql = "insert into EDMMails(mail_email,user_id,group_id)  values(@mail_email,@user_id,@group_id)";

            try
            {
                SqlConnection conn = new SqlConnection(EDMDBHelper.ConnectionEDM());
                conn.Open();

                SqlCommand cmd = new SqlCommand(strSql, conn);
                // A null MailEmail is stored as an empty string.
                cmd.Parameters.AddWithValue("@mail_email", es.MailEmail ?? "");
                cmd.Parameters.AddWithValue("@user_id", es.UserId);
                cmd.Parameters.AddWithValue("@group_id", es.GroupID);
                intRow = cmd.ExecuteNonQuery();
                conn.Close();
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("绑定EDMMails -> " + ex.Message);
            }
            return intRow;
        }

        /// <summary>
        /// 删除基准邮件群发地址
        /// </summary>
        /// <returns></returns>
        public int DeleteEDMMailsDAL(string strSql)
        {
            int intRow = 0;
            try
            {
                // The caller's statement runs as given, and its result is returned; if it throws,
                // 0 is returned after logging.
                intRow = EDMDBHelper.ExecuteSql(strSql);
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("绑定EDMMails -> " + ex.Message);
            }
            return intRow;
        }

        /// <summary>
        /// 更新邮箱发布状态
        /// </summary>
        /// <returns></returns>
        public int UpdateEDMMailsDAL(EDMMails es)
        {
            int intRow = 0;
            // Changes only post_status, on the row with es.MailId; returns 0 when no row has that
            // id or when the update fails.
            string strSql = "update EDMMails set post_status=@post_status where mail_id=@mail_id";
            try
            {
                SqlConnection conn = new SqlConnection(EDMDBHelper.ConnectionEDM());
                conn.Open();

                SqlCommand cmd = new SqlCommand(strSql, conn);
                cmd.Parameters.AddWithValue("@post_status", es.PostStatus ?? "");
                cmd.Parameters.AddWithValue("@mail_id", es.MailId);
                intRow = cmd.ExecuteNonQuery();
                conn.Close();
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("绑定EDMMails -> " + ex.Message);
            }
            return intRow;
        }

        /// <summary>
        /// 绑定EDM邮箱
        /// </summary>
        /// <param name="dgv"></param>
        public void BindEDMMailsDAL(DataGridView dgv, string strSql)
        {
            try
            {
                // Only the grid's predefined columns are shown, although the bound table keeps
                // every column the query returns.
                dgv.AutoGenerateColumns = false;
                SqlConnection conn = new SqlConnection(EDMDBHelper.ConnectionEDM());
                conn.Open();

                SqlCommand cmd = new SqlCommand(strSql, conn);
                SqlDataAdapter adp = new SqlDataAdapter(cmd);
                DataSet ds = new DataSet();
                adp.Fill(ds, "EDMMails");
                // Binding the DefaultView shows the rows in the order the query returned them.
                dgv.DataSource = ds.Tables["EDMMails"].DefaultView;
                adp.Dispose();
                conn.Close();

                dgv.CurrentCell = null;   //取消默认选择第一行
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("绑定EDMMails -> " + ex.Message);
            }
        }

        /// <summary>
        /// 得到自动新增EDM邮箱一行数据的ID
        /// </summary>
        /// <returns></returns>
        public int GetAutoAddNum()
        {
            int intMailID = 0;
            try
            {
                SqlConnection conn = new SqlConnection(EDMDBHelper.ConnectionEDM());
                conn.Open();

                // top 1 with descending order picks the largest mail_id: a largest id of 57 gives
                // 58, and an empty table gives 1. A failure leaves the initial 0.
                string strSql = "select top 1 mail_id from EDMMails order by mail_id desc";

                SqlCommand cmd = new SqlCommand(strSql, conn);
                SqlDataReader reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    intMailID = int.Parse(reader["mail_id"].ToString()) + 1;
                }
                else
                {
                    intMailID = 1;
                }

                reader.Dispose();
                conn.Close();
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("绑定邮箱表 -> " + ex.Message);
            }
            return intMailID;
        }

        /// <summary>
        /// 检测邮箱地址是否已存在数据库
        /// </summary>
        /// <returns></returns>
        public bool CheckMailIsExist(string strEmail, string strUserID, string strGroupID)
        {
            bool bIsExist = false;
            try
            {
                SqlConnection conn = new SqlConnection(EDMDBHelper.ConnectionEDM());
                conn.Open();

                // A row counts as existing only when address, group and user all match, so the
                // same address in another group or for another user is reported as absent.
                string strSql = "select mail_id from EDMMails where mail_email=@mail_email and group_id=@group_id and user_id=@user_id";

                SqlCommand cmd = new SqlCommand(strSql, conn);
                cmd.Parameters.AddWithValue("@mail_email", strEmail ?? "");
                cmd.Parameters.AddWithValue("@group_id", strGroupID ?? "");
                cmd.Parameters.AddWithValue("@user_id", strUserID ?? "");
                SqlDataReader reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    bIsExist = true;
                }
                else
                {
                    bIsExist = false;
                }

                reader.Dispose();
                conn.Close();
            }
            catch (Exception ex)
            {
                // The error is logged and false returned, so a failed check looks the same as "not
                // present" to the caller.
                Log.SaveErrorLog("检测是否已存在数据库中 -> " + ex.Message);
            }
            return bIsExist;
        }

        /// <summary>
        /// 更新所有邮箱群发地址为未发布状态
        /// </summary>
        /// <returns></returns>
        public int UpdateAllEDMMailsPostStatusBLL()
        {
            int intRow = 0;
            // There is no WHERE clause, so every row for every user and group is reset to
            // post_status 0.
            string strSql = "update EDMMails set post_status=0 ";
            try
            {
                intRow = EDMDBHelper.ExecuteSql(strSql);
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("更新所有邮件为未发布状态 -> " + ex.Message);
            }
            return intRow;
        }
    }
}
