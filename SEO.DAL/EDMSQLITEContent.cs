/*
 * Stores mail subjects and bodies in the EmailContent table of the same encrypted SQLite database
 * and lets sending rotate through them, just as the account table does. Each method opens, uses
 * and closes its own connection with the shared connection string and password, so the only shared
 * state is the database file. CheckEmailContentIsExist creates the table on first use and should
 * come before the other calls. InsertContent takes its key from GetAutoAddNum.
 * UpdateEmailContentStatus marks one entry and, using the total and unused counts, resets every
 * entry to "0" when only one entry is left unused. Errors are logged and swallowed, leaving
 * default return values.
 */
using System;
using System.Linq;
using SEO.Utility;
using System.Windows.Forms;
using System.Data.SQLite;
using SEO.DBSqlHelp;

namespace SEO.DAL
{
    public class EDMSQLITEContent
    {
        /// <summary>
        /// 检测EmailContent表是否存在
        /// </summary>
        /// <returns>存在true，创建false</returns>
        public static bool CheckEmailContentIsExist()
        {
            // Reports true only when the table was already there. Creating it, a failed read or an
            // exception all leave false.
            bool CheckDataIsExist = false;
            try
            {
                string cnum = "";
                SQLiteConnection con = new SQLiteConnection(EDMDBHelper.strEDMEMailsConn);
                con.SetPassword(CommonHelper.SQLITEPASSWORD);
                con.Open();
                // The catalog count is 1 when a table named EmailContent exists and 0 otherwise.
                string sql = "SELECT COUNT(*) as num FROM sqlite_master where type='table' and name='EmailContent'";
                SQLiteCommand sqlcom = new SQLiteCommand(sql, con);
                SQLiteDataReader sdr = sqlcom.ExecuteReader();
                if (sdr.Read())
                {
                    cnum = sdr["num"].ToString();
                    // The reader and connection are released before creation, because
                    // CreateTableForEmailContent opens a separate connection to the same database.
                    sdr.Dispose();
                    con.Close();
                    if (cnum == "0") //不存在
                    {
                        // The caller gets false whether creation succeeds or fails with a logged
                        // error.
                        CreateTableForEmailContent();
                        CheckDataIsExist = false;

                    }
                    else //已经存在
                    {
                        CheckDataIsExist = true;
                    }
                }
                else
                {
                    sdr.Dispose();
                    con.Close();
                }
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("检测EmailContent表是否存在 -> " + ex.Message);
            }

            return CheckDataIsExist;
        }

        /// <summary>
        /// 创建EmailContent表
        /// </summary>
        public static void CreateTableForEmailContent()
        {
            try
            {
                SQLiteConnection con = new SQLiteConnection(EDMDBHelper.strEDMEMailsConn);
                con.SetPassword(CommonHelper.SQLITEPASSWORD);
                con.Open();
                // content_id is int primary key rather than INTEGER PRIMARY KEY, so SQLite does
                // not fill it in and GetAutoAddNum must supply it. mail_status and post_status are
                // separate columns: the insert sets mail_status, while rotation uses post_status.
                string sql = "create table EmailContent(content_id int primary key,mail_title nvarchar(200),mail_content ntext,mail_attachment nvarchar(50),user_id int,mail_status int,post_status char(1),server_id int)";
                SQLiteCommand sqlcom = new SQLiteCommand(sql, con);
                sqlcom.ExecuteNonQuery();
                con.Close();
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("创建EmailContent表 -> " + ex.Message);
            }
        }

        /// <summary>
        /// 添加邮件内容
        /// </summary>
        /// <param name="strServerID">服务器端ID</param>
        /// <param name="strTitle">邮件标题</param>
        /// <param name="strContent">邮件内容</param>
        /// <param name="strStatus">邮件状态</param>
        public static void InsertContent(string strServerID, string strTitle, string strContent, string strStatus)
        {
            try
            {
                SQLiteConnection con = new SQLiteConnection(EDMDBHelper.strEDMEMailsConn);
                con.SetPassword(CommonHelper.SQLITEPASSWORD);
                con.Open();
                // post_status is not written here and starts as NULL, so a new entry is left out
                // of the unused count until UpdateAllEmailContentStatus gives every row a value.
                // mail_attachment and user_id also stay NULL.
                string sql = "insert into EmailContent(content_id,mail_title,mail_content,mail_status,server_id)  values("
                    + GetAutoAddNum() + ",@title,@content,@status,@serverid)";
                SQLiteCommand sqlcom = new SQLiteCommand(sql, con);
                sqlcom.Parameters.AddWithValue("@title", strTitle);
                sqlcom.Parameters.AddWithValue("@content", strContent);
                sqlcom.Parameters.AddWithValue("@status", strStatus);
                // The server id string goes into an int column, where the column affinity stores
                // numeric text as an integer.
                sqlcom.Parameters.AddWithValue("@serverid", strServerID);
                sqlcom.ExecuteNonQuery();
                con.Close();
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("添加SMTP -> " + ex.Message);
            }
        }

        /// <summary>
        /// EmailContent获取最大ID
        /// </summary>
        /// <returns>最大ID</returns>
        public static int GetAutoAddNum()
        {
            // Remains 0 if the query fails, and InsertContent then uses 0 as the key.
            int iMaxID = 0;
            try
            {
                SQLiteConnection con = new SQLiteConnection(EDMDBHelper.strEDMEMailsConn);
                con.SetPassword(CommonHelper.SQLITEPASSWORD);
                con.Open();
                string sql = "select content_id from EmailContent order by content_id desc limit 1";
                SQLiteCommand sqlcom = new SQLiteCommand(sql, con);
                SQLiteDataReader sdr = sqlcom.ExecuteReader();
                if (sdr.Read())
                {
                    // The largest key plus one: after keys 1, 3 and 4 the next is 5. Gaps left by
                    // missing keys are never refilled.
                    iMaxID = int.Parse(sdr["content_id"].ToString()) + 1;
                }
                else
                {
                    // No rows means the first key is 1, which is also the case after
                    // DeleteAllEmailContent.
                    iMaxID = 1;
                }
                sdr.Dispose();
                con.Close();
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("EmailContent获取最大ID -> " + ex.Message);
            }

            return iMaxID;
        }
        
        /// <summary>
        /// 更新邮件内容状态
        /// </summary>
        /// <param name="strStatus">发布状态</param>
        /// <param name="iContentID">邮件内容 ID</param>
        public static void UpdateEmailContentStatus(string strStatus, int iContentID)
        {
            try
            {
                SQLiteConnection con = new SQLiteConnection(EDMDBHelper.strEDMEMailsConn);
                con.SetPassword(CommonHelper.SQLITEPASSWORD);
                con.Open();
                // Marks only the given entry. If no row has that id nothing changes, but the
                // checks below still run and may reset all entries.
                string sql = "update EmailContent set post_status=@status where content_id=" + iContentID;
                SQLiteCommand sqlcom = new SQLiteCommand(sql, con);
                sqlcom.Parameters.AddWithValue("@status", strStatus);
                sqlcom.ExecuteNonQuery();
                con.Close();
                // When the table holds one entry, it is reset to "0" right after being marked, so
                // that entry is reused for every send.
                if (CountAllContentAmount() == 1)
                { UpdateAllEmailContentStatus("0"); } // 如果邮件内容的数量为 1 的情况下，将邮件内容的状态变为 0
                // Example: four entries at "0". After three are marked, one is still unused, the
                // count is 1 and all four go back to "0", so the cycle restarts before the last
                // entry is marked.
                if (GetCountContentAmount() == 1)
                { UpdateAllEmailContentStatus("0"); } // 如果未发布邮件内容的数量为 1 的情况下，将邮件内容的状态变为 0
            }
            catch (Exception ex)
            {
                // An exception at any step stops the later steps and is only logged.
                Log.SaveErrorLog("更新邮件内容状态 -> " + ex.Message);
            }
        }

        /// <summary>
        /// 获取未发布邮件内容数量
        /// </summary>
        /// <returns>信息数量</returns>
        public static int GetCountContentAmount()
        {
            int iAmount = 0;
            try
            {
                SQLiteConnection con = new SQLiteConnection(EDMDBHelper.strEDMEMailsConn);
                con.SetPassword(CommonHelper.SQLITEPASSWORD);
                con.Open();
                // Against a text column, the literal 0 is compared as the text "0", so only
                // entries whose status is "0" are counted. NULL statuses are excluded.
                string sql = "SELECT COUNT(content_id) AS cnum FROM EmailContent WHERE (post_status = 0)";
                SQLiteCommand sqlcom = new SQLiteCommand(sql, con);
                SQLiteDataReader sdr = sqlcom.ExecuteReader();
                if (sdr.Read())
                {
                    // COUNT returns exactly one row, so this runs whenever the query succeeds. The
                    // result is also 0 after a logged failure.
                    iAmount = int.Parse(sdr["cnum"].ToString());
                }
                sdr.Dispose();
                con.Close();
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("获取未发布邮件内容数量 -> " + ex.Message);
            }

            return iAmount;
        }

        /// <summary>
        /// 更新所有邮件内容状态
        /// </summary>
        /// <param name="strStatus">发布状态</param>
        public static void UpdateAllEmailContentStatus(string strStatus)
        {
            try
            {
                SQLiteConnection con = new SQLiteConnection(EDMDBHelper.strEDMEMailsConn);
                con.SetPassword(CommonHelper.SQLITEPASSWORD);
                con.Open();
                // Applies to every row, including rows whose status is still NULL from insertion.
                string sql = "update EmailContent set post_status=@status";
                SQLiteCommand sqlcom = new SQLiteCommand(sql, con);
                sqlcom.Parameters.AddWithValue("@status", strStatus);
                sqlcom.ExecuteNonQuery();
                con.Close();
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("更新EmailContent状态 -> " + ex.Message);
            }
        }

        /// <summary>
        /// 删除所有EmailContent
        /// </summary>
        public static void DeleteAllEmailContent()
        {
            try
            {
                SQLiteConnection con = new SQLiteConnection(EDMDBHelper.strEDMEMailsConn);
                con.SetPassword(CommonHelper.SQLITEPASSWORD);
                con.Open();
                // Only the rows are removed and the table stays, so numbering starts again at 1.
                string sql = "delete from EmailContent";
                SQLiteCommand sqlcom = new SQLiteCommand(sql, con);
                sqlcom.ExecuteNonQuery();
                con.Close();
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("删除EmailContent -> " + ex.Message);
            }
        }

        /// <summary>
        /// 统计邮件内容总数量
        /// </summary>
        public static int CountAllContentAmount()
        {
            int iAmount = 0;
            try
            {
                SQLiteConnection con = new SQLiteConnection(EDMDBHelper.strEDMEMailsConn);
                con.SetPassword(CommonHelper.SQLITEPASSWORD);
                con.Open();
                // Counts rows of any status. UpdateEmailContentStatus uses this count for the
                // single-entry case.
                string sql = "SELECT COUNT(content_id) AS cnum FROM EmailContent";
                SQLiteCommand sqlcom = new SQLiteCommand(sql, con);
                SQLiteDataReader sdr = sqlcom.ExecuteReader();
                if (sdr.Read())
                {
                    // Stays 0 after a logged exception, the same value an empty table gives.
                    iAmount = int.Parse(sdr["cnum"].ToString());
                }
                sdr.Dispose();
                con.Close();
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("获取未发布邮件内容数量 -> " + ex.Message);
            }

            return iAmount;
        }
    }
}
