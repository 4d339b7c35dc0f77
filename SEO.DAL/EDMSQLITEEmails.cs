/*
 * Manages the Emails table in a password-protected SQLite file that holds mail addresses grouped
 * by user and group, each with a post_status flag. Every static method makes a connection from
 * EDMDBHelper.strEDMEMailsConn, sets CommonHelper.SQLITEPASSWORD, opens it, runs one statement and
 * closes it. Errors are logged and swallowed, so callers get default results: 0, false, "" or no
 * change. InsertEMails takes its next mail_id from GetAutoAddNum, which reads the highest existing
 * id on a separate connection. BindEMailDAL and ExportEDMMailsForTxt turn rows into a labelled
 * grid and numbered tab-separated text.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Data.SQLite;


using SEO.DBSqlHelp;
using SEO.Model;
using SEO.Utility;


namespace SEO.DAL
{
    /// <summary>
    /// 邮件地址数据访问
    /// </summary>
    public class EDMSQLITEEmails
    {
        #region 添加一个Email地址
        /// <summary>
        /// 添加一个Email地址
        /// </summary>
        /// <param name="strEmail"></param>
        public static void InsertEMails(string strEmail, int iUserID, int iGroupID)
        {
            try
            {
                // The password is set before Open so the connection can open the protected
                // database file.
                SQLiteConnection con = new SQLiteConnection(EDMDBHelper.strEDMEMailsConn);
                //数据库密码
                con.SetPassword(CommonHelper.SQLITEPASSWORD);
                con.Open();
                // GetAutoAddNum runs while this string is built, so it opens and closes its own
                // connection while con is already open. If the highest mail_id is 41, the new row
                // gets 42, and an empty table gives 1. If GetAutoAddNum fails it returns 0, and
                // the row is inserted with mail_id 0.
                string strSql = "insert into Emails(mail_id,mail_email,user_id,group_id)  values(" + GetAutoAddNum() + ",@mail_email," + iUserID + "," + iGroupID + ")";
                SQLiteCommand com = new SQLiteCommand(strSql, con);
                // A null address is stored as an empty string.
                com.Parameters.AddWithValue("@mail_email", strEmail ?? "");
                com.ExecuteNonQuery();
                con.Close();

            }
            catch (Exception ex)
            {

                // The error is only logged, so callers cannot tell whether the insert happened.
                Log.SaveErrorLog("插入电子邮件 -> " + ex.Message);
            }

        }
        #endregion

        #region 删除一个邮箱地址
        /// <summary>
        /// 删除一个邮箱地址
        /// </summary>
        /// <param name="strMailID"></param>
        public static void DeleteEmails(string strMailID)
        {
            try
            {
                SQLiteConnection con = new SQLiteConnection(EDMDBHelper.strEDMEMailsConn);
                //数据库密码
                con.SetPassword(CommonHelper.SQLITEPASSWORD);
                con.Open();
                string strSql = "delete from Emails where mail_id=@mail_id";

                SQLiteCommand com = new SQLiteCommand(strSql, con);
                // The id is bound as text. A null becomes DBNull, and "mail_id = NULL" matches no
                // row in SQL, so nothing is deleted.
                com.Parameters.AddWithValue("@mail_id", (object)strMailID ?? DBNull.Value);
                com.ExecuteNonQuery();

                con.Close();


            }
            catch (Exception ex)
            {

                Log.SaveErrorLog("删除电子邮件 -> " + ex.Message);
            }
        }
        #endregion

        #region 删除所有邮箱地址
        /// <summary>
        /// 删除分组内所有邮箱地址
        /// </summary>
        public static void DeleteAllEmails(string strGroupID)
        {
            try
            {
                SQLiteConnection con = new SQLiteConnection(EDMDBHelper.strEDMEMailsConn);
                //数据库密码
                con.SetPassword(CommonHelper.SQLITEPASSWORD);
                con.Open();
                string strSql = "delete from Emails where group_id=@group_id";

                SQLiteCommand com = new SQLiteCommand(strSql, con);
                // Removes every address in the group. A null group id binds DBNull and matches
                // nothing.
                com.Parameters.AddWithValue("@group_id", (object)strGroupID ?? DBNull.Value);
                com.ExecuteNonQuery();

                con.Close();


            }
            catch (Exception ex)
            {

                Log.SaveErrorLog("删除所有电子邮件 -> " + ex.Message);
            }
        }
        #endregion

        #region 更新电子邮件后发布状态
        /// <summary>
        /// 发布后更新电子邮件
        /// </summary>
        /// <param name="iMailID"></param>
        public static void UpdateEmailStatus(int iMailID)
        {
            try
            {
                SQLiteConnection con = new SQLiteConnection(EDMDBHelper.strEDMEMailsConn);
                //数据库密码
                con.SetPassword(CommonHelper.SQLITEPASSWORD);
                con.Open();
                // Sets the flag to 1, which BindEMailDAL shows as published. The int id is added
                // directly to the statement.
                string strSql = "update Emails set post_status=1 where mail_id=" + iMailID;

                SQLiteCommand com = new SQLiteCommand(strSql, con);
                com.ExecuteNonQuery();

                con.Close();


            }
            catch (Exception ex)
            {

                Log.SaveErrorLog("更新电子邮件状态 -> " + ex.Message);
            }
        }
        #endregion

        #region 更新所有的邮件地址为未发送状态
        /// <summary>
        /// 更新所有的邮件地址为未发送状态
        /// </summary>
        public static void UpdateEmailStatus()
        {
            try
            {
                SQLiteConnection con = new SQLiteConnection(EDMDBHelper.strEDMEMailsConn);
                //数据库密码
                con.SetPassword(CommonHelper.SQLITEPASSWORD);
                con.Open();
                // No where clause, so all rows go back to 0, the value BindEMailDAL shows as not
                // published.
                string strSql = "update Emails set post_status=0";

                SQLiteCommand com = new SQLiteCommand(strSql, con);
                com.ExecuteNonQuery();

                con.Close();


            }
            catch (Exception ex)
            {

                Log.SaveErrorLog("更新所有邮件未发送状态 -> " + ex.Message);
            }

        }
        #endregion

        /// <summary>
        /// 发布后更新电子邮件地址状态
        /// </summary>
        /// <param name="strStatus"></param>
        /// <param name="strMailID"></param>
        public static void UpdateEmailStatus(string strStatus, string strMailID)
        {
            try
            {
                SQLiteConnection con = new SQLiteConnection(EDMDBHelper.strEDMEMailsConn);
                //数据库密码
                con.SetPassword(CommonHelper.SQLITEPASSWORD);
                con.Open();
                string strSql = "update Emails set post_status=@post_status where mail_id=@mail_id";

                SQLiteCommand com = new SQLiteCommand(strSql, con);
                // Any status text is stored as given. BindEMailDAL treats only "0" as not
                // published.
                com.Parameters.AddWithValue("@post_status", (object)strStatus ?? DBNull.Value);
                com.Parameters.AddWithValue("@mail_id", (object)strMailID ?? DBNull.Value);
                com.ExecuteNonQuery();

                con.Close();


            }
            catch (Exception ex)
            {

                Log.SaveErrorLog("更新邮件地址状态 -> " + ex.Message);
            }
        }

        /// <summary>
        /// 更新所有电子邮件地址状态
        /// </summary>
        /// <param name="strStatus"></param>
        public static void UpdateAllEmailStatus(string strStatus)
        {
            try
            {
                SQLiteConnection con = new SQLiteConnection(EDMDBHelper.strEDMEMailsConn);
                //数据库密码
                con.SetPassword(CommonHelper.SQLITEPASSWORD);
                con.Open();
                // Applies strStatus to every row in the table.
                string strSql = "update Emails set post_status=@post_status";

                SQLiteCommand com = new SQLiteCommand(strSql, con);
                com.Parameters.AddWithValue("@post_status", (object)strStatus ?? DBNull.Value);
                com.ExecuteNonQuery();

                con.Close();


            }
            catch (Exception ex)
            {

                Log.SaveErrorLog("更新邮件地址状态 -> " + ex.Message);
            }
        }

        #region 获取最大ID

        /// <summary>
        /// 获取最大ID
        /// </summary>
        public static int GetAutoAddNum()
        {
            // Stays 0 if the query throws, and InsertEMails then uses 0 as the new id.
            int iReturn = 0;
            try
            {
                SQLiteConnection con = new SQLiteConnection(EDMDBHelper.strEDMEMailsConn);
                //数据库密码
                con.SetPassword(CommonHelper.SQLITEPASSWORD);
                con.Open();
                // Sorting descending and taking one row gives the highest mail_id without reading
                // the whole table.
                string strSql = "select mail_id from Emails order by mail_id desc limit 1";
                SQLiteCommand com = new SQLiteCommand(strSql, con);
                SQLiteDataReader dr = com.ExecuteReader();

                if (dr.Read())
                {
                    // The next id is one more than the current highest.
                    iReturn = int.Parse(dr["mail_id"].ToString()) + 1;
                }
                else
                {
                    // An empty table starts numbering at 1.
                    iReturn = 1;
                }

                dr.Dispose();
                con.Close();

            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("Emails获取最大ID -> " + ex.Message);
            }

            return iReturn;
        }

        

        #endregion

        #region 检测邮件是否存在
        /// <summary>
        /// 检测邮件是否存在
        /// </summary>
        public static bool CheckMailEmailsIsExist(string strEmail, int iGroupID)
        {
            bool bIsExist = false;
            try
            {
                SQLiteConnection con = new SQLiteConnection(EDMDBHelper.strEDMEMailsConn);
                //数据库密码
                con.SetPassword(CommonHelper.SQLITEPASSWORD);
                con.Open();
                // The address is bound as a parameter and the group id is added as a number, so a
                // duplicate check only looks within one group.
                string strSql = "select mail_id from Emails where mail_email=@mail_email and group_id=" + iGroupID;
                SQLiteCommand com = new SQLiteCommand(strSql, con);
                com.Parameters.AddWithValue("@mail_email", strEmail ?? "");
                SQLiteDataReader dr = com.ExecuteReader();

                // At least one matching row in the group counts as existing.
                if (dr.Read())
                {
                    bIsExist = true;
                }
                else
                {
                    bIsExist = false;
                }

                dr.Dispose();
                con.Close();
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("检测电子邮件是否存在 -> " + ex.Message);
            }

            // A query error also returns false, the same as "not found".
            return bIsExist;
        }
        #endregion

        #region 邮件数量统计

        /// <summary>
        /// 邮件号码总数
        /// </summary>
        /// <param name="strWhere"></param>
        public static int CountEmailNum(string strWhere)
        {
            int iReturn = 0;

            try
            {
                SQLiteConnection con = new SQLiteConnection(EDMDBHelper.strEDMEMailsConn);
                //数据库密码
                con.SetPassword(CommonHelper.SQLITEPASSWORD);
                con.Open();
                // strWhere is added straight after the table name, so it must be empty or start
                // with "where", for example "where group_id=3".
                string strSql = "select count(mail_id) as num from Emails " + strWhere;
                SQLiteCommand com = new SQLiteCommand(strSql, con);
                SQLiteDataReader dr = com.ExecuteReader();

                if (dr.Read())
                {
                    // COUNT always returns one row, so the else branch below is reached only if no
                    // row is read.
                    iReturn = int.Parse(dr["num"].ToString());
                }
                else
                {
                    iReturn = 0;
                }

                dr.Dispose();
                con.Close();

            }
            catch (Exception ex)
            {

                Log.SaveErrorLog("统计Email数量 -> " + ex.Message);
            }
            return iReturn;

        }

        #endregion

        #region 绑定数据

        /// <summary>
        /// 绑定数据
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="strSql"></param>
        public static void BindEMailDAL(DataGridView dgv, string strSql)
        {
            try
            {
                // The grid uses only its own predefined columns, matched by DataPropertyName.
                dgv.AutoGenerateColumns = false;
                SQLiteConnection con = new SQLiteConnection(EDMDBHelper.strEDMEMailsConn);
                //数据库密码
                con.SetPassword(CommonHelper.SQLITEPASSWORD);
                con.Open();
                SQLiteCommand com = new SQLiteCommand(strSql, con);
                SQLiteDataAdapter sda = new SQLiteDataAdapter(com);
                DataSet ds = new DataSet();       //创建数据集 

                sda.Fill(ds, "Emails");                                        //创建索引表
                // PostStatus holds the display label made from post_status.
                ds.Tables["Emails"].Columns.Add("PostStatus", typeof(string));  //创建列.表示发布状态
                for (int j = 0; j < ds.Tables["Emails"].Rows.Count; j++)
                {
                    DataRow dr = ds.Tables["Emails"].Rows[j]; //声明一个记录,存储位置为j号的新记录
                    string strPostStatus = dr["post_status"].ToString();
                    // Only the text "0" gets the not-published label. Any other value, including
                    // NULL (read as ""), is shown as published.
                    if (strPostStatus == "0")
                    {
                        dr["PostStatus"] = "未发布";
                    }
                    else
                    {
                        dr["PostStatus"] = "已发布";
                    }

                }
                //绑定数据源.绑定数据
                dgv.DataSource = ds.Tables["Emails"].DefaultView;
                sda.Dispose();
                con.Close();
                // Setting CurrentCell to null clears the initial cell selection after binding.
                dgv.CurrentCell = null;

            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("绑定Emails -> " + ex.Message);
            }



        }
        #endregion

        /// <summary>
        /// 导出到TXT
        /// </summary>
        /// <param name="strWhere"></param>
        public string ExportEDMMailsForTxt(string strWhere)
        {
            // If an error happens partway through, the lines built so far are still returned. With
            // no rows or an immediate error the result is "".
            string strReturn = "";
            try
            {
                int i = 1;
                SQLiteConnection con = new SQLiteConnection(EDMDBHelper.strEDMEMailsConn);
                //数据库密码
                con.SetPassword(CommonHelper.SQLITEPASSWORD);
                con.Open();
                // strWhere goes between the table name and ORDER BY, so it must be empty or a
                // where clause.
                string strSql = "select mail_email from Emails " + strWhere + " order by mail_id";
                SQLiteCommand com = new SQLiteCommand(strSql, con);
                SQLiteDataReader dr = com.ExecuteReader();

                while (dr.Read())
                {

                    string strEmail = dr["mail_email"].ToString();


                    // Each line is a 1-based counter, a tab, the address and CRLF, for example
                    // "2", a tab, the second address, then CRLF.
                    string strLine = i + "\t" + strEmail + "\r\n";

                    strReturn += strLine;
                    i++;
                }
                dr.Dispose();
                con.Close();


            }
            catch (Exception ex)
            {

                Log.SaveErrorLog("导出邮件数据到Txt -> " + ex.Message);
            }

            return strReturn;
        }
    }
}
