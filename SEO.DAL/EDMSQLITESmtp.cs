/*
 * Keeps a table of sending mail accounts in an encrypted local SQLite database and lets sending
 * rotate through them. Every method opens its own connection from the shared connection string,
 * sets the shared password before opening, runs one statement and closes the connection, so
 * nothing is kept between calls. CheckSmtpsIsExist creates the table when it is absent, so it
 * should run before the insert, update and count methods. InsertSMTP takes its key from
 * GetAutoAddNum. UpdateSMTPStatus marks an account as used, then uses the two counts to reset
 * every account to "0" once only one account is left unused. Failures are logged and swallowed, so
 * callers see default values rather than exceptions.
 */
using System;
using System.Linq;
using SEO.Utility;
using System.Windows.Forms;
using System.Data.SQLite;
using SEO.DBSqlHelp;

namespace SEO.DAL
{
    public class EDMSQLITESmtp
    {
        /// <summary>
        /// 检测Smtps表是否存在
        /// </summary>
        /// <returns>存在true，创建false</returns>
        public static bool CheckSmtpsIsExist()
        {
            // Stays false unless the count query finds the table, so a failed read, an exception
            // or a fresh creation all report false.
            bool CheckDataIsExist = false;
            try
            {
                string cnum = "";
                SQLiteConnection con = new SQLiteConnection(EDMDBHelper.strEDMEMailsConn);
                // SetPassword has to come before Open so that System.Data.SQLite opens the
                // encrypted database with the shared key; every method in this class starts with
                // the same pair of calls.
                con.SetPassword(CommonHelper.SQLITEPASSWORD);
                con.Open();
                // sqlite_master lists every schema object, so COUNT(*) for type 'table' and name
                // 'Smtps' gives 1 when the table exists and 0 when it does not.
                string sql = "SELECT COUNT(*) as num FROM sqlite_master where type='table' and name='Smtps'";
                SQLiteCommand sqlcom = new SQLiteCommand(sql, con);
                SQLiteDataReader sdr = sqlcom.ExecuteReader();
                if (sdr.Read())
                {
                    cnum = sdr["num"].ToString();
                    // The reader and connection are released before CreateTableForSmtps runs,
                    // because that method opens its own connection to the same file.
                    sdr.Dispose();
                    con.Close();
                    // The count is read back as text, so it is compared with the string "0".
                    if (cnum == "0") //不存在
                    {
                        // Creation errors are logged inside CreateTableForSmtps, so false is
                        // returned here whether or not the table was actually made.
                        CreateTableForSmtps();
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
                // Any exception, including a failed open, is only logged, and the method then
                // returns false.
                Log.SaveErrorLog("检测Smtps表是否存在 -> " + ex.Message);
            }
            
            return CheckDataIsExist;
        }

        /// <summary>
        /// 创建Smtps表
        /// </summary>
        public static void CreateTableForSmtps()
        {
            try
            {
                SQLiteConnection con = new SQLiteConnection(EDMDBHelper.strEDMEMailsConn);
                con.SetPassword(CommonHelper.SQLITEPASSWORD);
                con.Open();
                // smtp_id is declared int primary key rather than INTEGER PRIMARY KEY, so SQLite
                // does not fill it in and GetAutoAddNum must supply each value. post_status and
                // send_status are one-character text columns.
                string sql = "create table Smtps(smtp_id int primary key,email_address nvarchar(50),smtp_server nvarchar(50),email_username nvarchar(50),email_password nvarchar(50),smtp_credential nvarchar(50),is_ssl int,is_ok int,user_id int,post_status char(1),email_type nvarchar(10),send_status char(1),server_smtp_id int)";
                SQLiteCommand sqlcom = new SQLiteCommand(sql, con);
                // Running this when the table already exists throws, and the error is logged
                // below. CheckSmtpsIsExist calls it only after finding no table.
                sqlcom.ExecuteNonQuery();
                con.Close();
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("创建Smtps表 -> " + ex.Message);
            }
        }

        /// <summary>
        /// 添加SMTP
        /// </summary>
        /// <param name="strAddress">发送地址</param>
        /// <param name="strServer">服务器地址</param>
        /// <param name="strUserName">用户名</param>
        /// <param name="strPassword">密码</param>
        /// <param name="strServerSMTPID">服务器端SMTP ID</param>
        public static void InsertSMTP(string strAddress, string strServer, string strUserName, string strPassword, string strServerSMTPID)
        {
            try
            {
                SQLiteConnection con = new SQLiteConnection(EDMDBHelper.strEDMEMailsConn);
                con.SetPassword(CommonHelper.SQLITEPASSWORD);
                con.Open();
                // Only these six columns are written, so post_status starts as NULL.
                // GetCountSMTPAmount counts only rows whose post_status is 0, so a new account is
                // not counted as unused until UpdateAllSMTPStatus sets every row. The key comes
                // from GetAutoAddNum, which opens a second connection while this one is open.
                string sql = "insert into Smtps(smtp_id,email_address,smtp_server,email_username,email_password,server_smtp_id)  values("
                    + GetAutoAddNum() + ",@address,@server,@username,@password,@serversmtpid)";
                SQLiteCommand sqlcom = new SQLiteCommand(sql, con);
                sqlcom.Parameters.AddWithValue("@address", strAddress);
                sqlcom.Parameters.AddWithValue("@server", strServer);
                sqlcom.Parameters.AddWithValue("@username", strUserName);
                sqlcom.Parameters.AddWithValue("@password", strPassword);
                // The server id arrives as a string, and the int column's affinity stores numeric
                // text as an integer.
                sqlcom.Parameters.AddWithValue("@serversmtpid", strServerSMTPID);
                sqlcom.ExecuteNonQuery();
                con.Close();
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("添加SMTP -> " + ex.Message);
            }
        }

        /// <summary>
        /// SMTP获取最大ID
        /// </summary>
        /// <returns>最大ID</returns>
        public static int GetAutoAddNum()
        {
            // Stays 0 if the query throws, for example when the Smtps table is missing, and
            // InsertSMTP then uses 0 as the key.
            int iMaxID = 0;
            try
            {
                SQLiteConnection con = new SQLiteConnection(EDMDBHelper.strEDMEMailsConn);
                con.SetPassword(CommonHelper.SQLITEPASSWORD);
                con.Open();
                // Sorting by smtp_id in descending order with limit 1 reads the largest key, which
                // can be larger than the row count once rows have been skipped.
                string sql = "select smtp_id from Smtps order by smtp_id desc limit 1";
                SQLiteCommand sqlcom = new SQLiteCommand(sql, con);
                SQLiteDataReader sdr = sqlcom.ExecuteReader();
                if (sdr.Read())
                {
                    // The next key is the largest plus one: with keys 1, 2 and 5 stored, this
                    // returns 6.
                    iMaxID = int.Parse(sdr["smtp_id"].ToString()) + 1;
                }
                else
                {
                    // An empty table starts numbering at 1.
                    iMaxID = 1;
                }
                sdr.Dispose();
                con.Close(); 
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("SMTP获取最大ID -> " + ex.Message);
            }
            
            return iMaxID;
        }


        /// <summary>
        /// 更新SMTP状态
        /// </summary>
        /// <param name="strStatus">发布状态</param>
        /// <param name="iSmtpID">SMTP ID</param>
        public static void UpdateSMTPStatus(string strStatus, int iSmtpID)
        {
            try
            {
                SQLiteConnection con = new SQLiteConnection(EDMDBHelper.strEDMEMailsConn);
                con.SetPassword(CommonHelper.SQLITEPASSWORD);
                con.Open();
                // Marks one account. An id that matches no row changes nothing, but the reset
                // checks below still run.
                string sql = "update Smtps set post_status=@status where smtp_id=" + iSmtpID;
                SQLiteCommand sqlcom = new SQLiteCommand(sql, con);
                sqlcom.Parameters.AddWithValue("@status", strStatus);
                sqlcom.ExecuteNonQuery();
                con.Close();
                // When the table holds a single account, that account is set back to "0" right
                // after being marked, so it stays available for every send.
                if (CountAllSMTPStatus() == 1)
                { UpdateAllSMTPStatus("0"); } // 如果SMTP的数量为 1 的情况下，将SMTP的状态变为 0
                // Example: three accounts all at "0". Marking one leaves two unused, so nothing
                // changes. Marking a second leaves one unused, so all three return to "0" and the
                // cycle starts again, before the last account is marked.
                if (GetCountSMTPAmount() == 1)
                { UpdateAllSMTPStatus("0"); } // 如果未发布SMTP的数量为 1 的情况下，将SMTP的状态变为 0

            }
            catch (Exception ex)
            {
                // An exception in the update or in either count skips the remaining steps and is
                // only logged.
                Log.SaveErrorLog("更新SMTP状态 -> " + ex.Message);
            }           
        }

        /// <summary>
        /// 更新所有SMTP状态
        /// </summary>
        /// <param name="strStatus">发布状态</param>
        public static void UpdateAllSMTPStatus(string strStatus)
        {
            try
            {
                SQLiteConnection con = new SQLiteConnection(EDMDBHelper.strEDMEMailsConn);
                con.SetPassword(CommonHelper.SQLITEPASSWORD);
                con.Open();
                // There is no WHERE clause, so every row gets the given value, including new rows
                // whose status is still NULL.
                string sql = "update Smtps set post_status=@status";
                SQLiteCommand sqlcom = new SQLiteCommand(sql, con);
                sqlcom.Parameters.AddWithValue("@status", strStatus);
                sqlcom.ExecuteNonQuery();
                con.Close(); 
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("更新SMTP状态 -> " + ex.Message);
            }
        }

        /// <summary>
        /// 获取未发布SMTP信息数量
        /// </summary>
        /// <returns>信息数量</returns>
        public static int GetCountSMTPAmount()
        {
            int iAmount = 0;
            try
            {
                SQLiteConnection con = new SQLiteConnection(EDMDBHelper.strEDMEMailsConn);
                con.SetPassword(CommonHelper.SQLITEPASSWORD);
                con.Open();
                // post_status has text affinity, so SQLite compares the literal 0 as the text "0"
                // and this matches rows storing "0". NULL rows are not counted.
                string sql = "SELECT COUNT(smtp_id) AS cnum FROM Smtps WHERE (post_status = 0)";
                SQLiteCommand sqlcom = new SQLiteCommand(sql, con);
                SQLiteDataReader sdr = sqlcom.ExecuteReader();
                if (sdr.Read())
                {
                    // COUNT always yields one row, so Read succeeds whenever the query runs. The
                    // result is 0 when no rows match or after a logged exception.
                    iAmount = int.Parse(sdr["cnum"].ToString());
                }
                sdr.Dispose();
                con.Close();
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("获取未发布SMTP信息数量 -> " + ex.Message);
            }            

            return iAmount;
        }

        /// <summary>
        /// 删除所有SMTP
        /// </summary>
        public static void DeleteAllSMTP()
        {
            try
            {
                SQLiteConnection con = new SQLiteConnection(EDMDBHelper.strEDMEMailsConn);
                con.SetPassword(CommonHelper.SQLITEPASSWORD);
                con.Open();
                // Removes every row but keeps the table, so the next GetAutoAddNum returns 1 and
                // numbering restarts.
                string sql = "delete from Smtps";
                SQLiteCommand sqlcom = new SQLiteCommand(sql, con);
                sqlcom.ExecuteNonQuery();
                con.Close();    
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("删除SMTP -> " + ex.Message);
            }
        }

        /// <summary>
        /// 统计SMTP总数量
        /// </summary>
        public static int CountAllSMTPStatus()
        {
            int iAmount = 0;
            try
            {
                SQLiteConnection con = new SQLiteConnection(EDMDBHelper.strEDMEMailsConn);
                con.SetPassword(CommonHelper.SQLITEPASSWORD);
                con.Open();
                // Counts every row whatever its status. UpdateSMTPStatus uses this count to detect
                // the single-account case.
                string sql = "select count(smtp_id) as num from Smtps";
                SQLiteCommand sqlcom = new SQLiteCommand(sql, con);
                SQLiteDataReader sdr = sqlcom.ExecuteReader();
                if (sdr.Read())
                {
                    iAmount = int.Parse(sdr["num"].ToString());
                }
                sdr.Dispose();
                con.Close();
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("更新SMTP状态 -> " + ex.Message);
            }
            
            return iAmount;
        }

    }
}
