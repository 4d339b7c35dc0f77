/*
 * Stores SMTP sender accounts in the EDMSmtp table of the SQL Server database at
 * EDMDBHelper.ConnectionEDM(). The two readers map rows to EDMSmtp models. Writes bind the text
 * fields as SqlParameters through ExecuteEDMSql but add integer fields to the SQL text directly.
 * Every public method logs errors instead of throwing, returning an empty or partly filled list, 0
 * or an unchanged grid. The grid binder adds yes/no labels and hides passwords. The text export
 * writes one tab-separated line per account under a header line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using SEO.DBSqlHelp;
using SEO.Model;
using SEO.Utility;

namespace SEO.DAL
{
    /// <summary>
    /// Holds no state. Each call opens its own connection, directly or through ExecuteEDMSql or
    /// EDMDBHelper.ExecuteSql.
    /// </summary>
    public class EDMSmtpDAL
    {
        /// <summary>
        /// 载入所有SMTP设置
        /// </summary>
        public List<EDMSmtp> GetAllEDMSmtpDAL()
        {
            //定义集合
            List<EDMSmtp> list = new List<EDMSmtp>();

            // Every column read by name in the loop below must exist in the table.
            string strSql = "select * from EDMSmtp";
            try
            {
                SqlConnection con = new SqlConnection(EDMDBHelper.ConnectionEDM());
                con.Open();

                SqlCommand com = new SqlCommand(strSql, con);
                SqlDataReader dr = com.ExecuteReader();

                while (dr.Read())
                {

                    EDMSmtp model = new EDMSmtp();
                    // A NULL in any int column makes int.Parse throw. The list is declared outside
                    // the try, so the rows read before the bad one are still returned.
                    model.SmtpId = int.Parse(dr["smtp_id"].ToString());
                    model.EmailAddress = dr["email_address"].ToString();
                    model.SmtpServer = dr["smtp_server"].ToString();
                    model.EmailUsername = dr["email_username"].ToString();
                    model.EmailPassword = dr["email_password"].ToString();
                    model.SmtpCredential = dr["smtp_credential"].ToString();
                    model.IsSsl = int.Parse(dr["is_ssl"].ToString());
                    model.IsOk = int.Parse(dr["is_ok"].ToString());
                    model.UserId = int.Parse(dr["user_id"].ToString());

                    list.Add(model);
                }

                if (dr!=null)
                {
                    dr.Dispose();
                }
                
                con.Close();
            }
            catch (Exception ex)
            {

                Log.SaveErrorLog("绑定EDMSmtp -> " + ex.Message);
            }

            // Returns an empty list on connection or query failure, and a partial list on a parse
            // failure.
            return list;

        }

        /// <summary>
        /// 载入指定条件的SMTP设置
        /// </summary>
        /// <param name="strSql"></param>
        public List<EDMSmtp> GetEDMSmtpByWhereDAL(string strSql)
        {
            //定义集合
            List<EDMSmtp> list = new List<EDMSmtp>();
            try
            {
                SqlConnection con = new SqlConnection(EDMDBHelper.ConnectionEDM());
                con.Open();

                // strSql is a complete query and must return all nine mapped columns.
                SqlCommand com = new SqlCommand(strSql, con);
                SqlDataReader dr = com.ExecuteReader();

                while (dr.Read())
                {

                    EDMSmtp model = new EDMSmtp();
                    model.SmtpId = int.Parse(dr["smtp_id"].ToString());
                    model.EmailAddress = dr["email_address"].ToString();
                    model.SmtpServer = dr["smtp_server"].ToString();
                    model.EmailUsername = dr["email_username"].ToString();
                    model.EmailPassword = dr["email_password"].ToString();
                    model.SmtpCredential = dr["smtp_credential"].ToString();
                    model.IsSsl = int.Parse(dr["is_ssl"].ToString());
                    model.IsOk = int.Parse(dr["is_ok"].ToString());
                    model.UserId = int.Parse(dr["user_id"].ToString());

                    list.Add(model);
                }
                dr.Dispose();
                con.Close();
            }
            catch (Exception ex)
            {

                Log.SaveErrorLog("绑定EDMSmtp -> " + ex.Message);
            }

            return list;
        }

        /// <summary>
        /// 执行带参数的SQL语句
        /// </summary>
        /// <param name="strSql"></param>
        /// <param name="parameters"></param>
        private static int ExecuteEDMSql(string strSql, params SqlParameter[] parameters)
        {
            // Opens a new connection per statement. Exceptions are not caught here but by the
            // public caller, which logs them.
            SqlConnection con = new SqlConnection(EDMDBHelper.ConnectionEDM());
            con.Open();
            SqlCommand com = new SqlCommand(strSql, con);
            foreach (SqlParameter p in parameters)
            {
                // A null value is sent as "". Callers that pass DBNull.Value keep a real NULL,
                // because DBNull is not null.
                if (p.Value == null)
                {
                    p.Value = "";
                }
                // The parameters are created fresh by each caller, so each one is attached to only
                // this command.
                com.Parameters.Add(p);
            }
            // The number of rows affected becomes the return value of every public write method
            // that uses this helper.
            int intReturn = com.ExecuteNonQuery();
            con.Close();
            return intReturn;
        }

        /// <summary>
        ///插入SMTP信息
        /// </summary>
        /// <param name="ep"></param>
        public int InsertEDMSmtpDAL(EDMSmtp ep)
        {
            int intReturn = 0;

            // IsSsl, IsOk and UserId are ints added as plain numbers. The five text fields are
            // bound as parameters, so quotes in them need no escaping.
            string strSql = "insert into EDMSmtp(email_address,smtp_server,email_username,email_password,smtp_credential,is_ssl,is_ok,user_id) "
                            + " values(@email_address,@smtp_server,@email_username,@email_password,@smtp_credential,"
                            + ep.IsSsl
                            + "," + ep.IsOk
                            + "," + ep.UserId + ")";
            try
            {
                // A null text field is stored as "" through ExecuteEDMSql.
                intReturn = ExecuteEDMSql(strSql,
                    new SqlParameter("@email_address", ep.EmailAddress),
                    new SqlParameter("@smtp_server", ep.SmtpServer),
                    new SqlParameter("@email_username", ep.EmailUsername),
                    new SqlParameter("@email_password", ep.EmailPassword),
                    new SqlParameter("@smtp_credential", ep.SmtpCredential));
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("绑定EDMSmtp -> " + ex.Message);
            }

            return intReturn;
        }

        /// <summary>
        /// 删除指定条件的SMTP信息
        /// </summary>
        /// <param name="strSql"></param>
        public int DeleteEDMSmtpDAL(string strSql)
        {
            int intReturn = 0;

            try
            {
                // Runs the caller's full statement through EDMDBHelper.ExecuteSql, and a failure
                // returns 0.
                intReturn = EDMDBHelper.ExecuteSql(strSql);
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("绑定EDMSmtp -> " + ex.Message);
            }

            return intReturn;
        }

        /// <summary>
        /// 更新SMTP发送状态
        /// </summary>
        /// <param name="ep"></param>
        public int UpdateEDMSmtpDAL(EDMSmtp ep)
        {
            int intReturn = 0;

            // Only send_status changes, taken from PostStatus. smtp_id is added as a number.
            string strSql = "update EDMSmtp set send_status=@send_status"
                            + " where smtp_id=" + ep.SmtpId;
            try
            {
                intReturn = ExecuteEDMSql(strSql, new SqlParameter("@send_status", ep.PostStatus));
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("绑定EDMSmtp -> " + ex.Message);
            }

            return intReturn;
        }

        /// <summary>
        /// 更新SMTP信息
        /// </summary>
        /// <param name="ep"></param>
        public int UpdateEDMSmtpNewDAL(EDMSmtp ep)
        {
            int intReturn = 0;

            // Only the address, server, user name and password change. smtp_credential, is_ssl,
            // is_ok and user_id keep their stored values.
            string strSql = "update EDMSmtp set email_address=@email_address"
                            + ",smtp_server=@smtp_server"
                            + ",email_username=@email_username"
                            + ",email_password=@email_password"
                            + " where smtp_id=" + ep.SmtpId;
            try
            {
                intReturn = ExecuteEDMSql(strSql,
                    new SqlParameter("@email_address", ep.EmailAddress),
                    new SqlParameter("@smtp_server", ep.SmtpServer),
                    new SqlParameter("@email_username", ep.EmailUsername),
                    new SqlParameter("@email_password", ep.EmailPassword));
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("绑定EDMSmtp -> " + ex.Message);
            }

            return intReturn;
        }

        #region 绑定数据

        /// <summary>
        /// 绑定数据
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="strSql"></param>
        public void BindEDMSmtpDAL(DataGridView dgv, string strSql)
        {
            try
            {
                // Counter for the 1-based ViewID shown in the grid.
                int i = 1;
                dgv.AutoGenerateColumns = false;
                SqlConnection con = new SqlConnection(EDMDBHelper.ConnectionEDM()); //创建连接
                con.Open();                 //打开数据库连接
                SqlCommand com = new SqlCommand(strSql, con);
                SqlDataAdapter sda = new SqlDataAdapter(com);
                DataSet ds = new DataSet();       //创建数据集 

                sda.Fill(ds, "EDMSmtp");                                        //创建索引表
                // Three string columns are added for display: the SSL label, the status label and
                // the row number.
                ds.Tables["EDMSmtp"].Columns.Add("SSLStatus", typeof(string));  //创建列.表示SSL状态
                ds.Tables["EDMSmtp"].Columns.Add("OKStatus", typeof(string));   //创建列.表示状态
                ds.Tables["EDMSmtp"].Columns.Add("ViewID", typeof(string));

                for (int j = 0; j < ds.Tables["EDMSmtp"].Rows.Count; j++)
                {
                    DataRow dr = ds.Tables["EDMSmtp"].Rows[j]; //声明一个记录,存储位置为j号的新记录
                    dr["ViewID"] = i;
                    string strIsSsl = dr["is_ssl"].ToString();
                    // is_ssl "0" is labelled "是" (yes) and any other value "否" (no). For example,
                    // 1 shows no.
                    if (strIsSsl == "0")
                    {
                        dr["SSLStatus"] = "是";
                    }
                    else
                    {
                        dr["SSLStatus"] = "否";
                    }
                    string strIsOk = dr["is_ok"].ToString();
                    // The is_ok label follows the same rule: "0" is yes and anything else is no.
                    if (strIsOk == "0")
                    {
                        dr["OKStatus"] = "是";
                    }
                    else
                    {
                        dr["OKStatus"] = "否";
                    }
                    // The password is masked in the in-memory table only. No update is sent back,
                    // so the stored password stays as it is.
                    dr["email_password"] = "******";

                    i++;
                }
                //绑定数据源.绑定数据
                dgv.DataSource = ds.Tables["EDMSmtp"].DefaultView;
                sda.Dispose();
                con.Close();
                // Setting CurrentCell to null leaves no cell selected after binding.
                dgv.CurrentCell = null;

            }
            catch (Exception ex)
            {
                SEO.Utility.Log.SaveErrorLog("绑定EDMSmtp -> " + ex.Message);
            }


        }
        #endregion

        /// <summary>
        /// 更新所有SMTP为未发送状态
        /// </summary>
        public int UpdateAllEDMSmtpDALPostStatusDAL()
        {
            int intReturn = 0;
            // Resets send_status to '0' on every account, with no filter.
            string strSql = "update EDMSmtp set send_status='0' ";
            try
            {
                intReturn = EDMDBHelper.ExecuteSql(strSql);
            }
            catch (Exception ex)
            {

                SEO.Utility.Log.SaveErrorLog("绑定更新所有邮件内容为未发布状态 -> " + ex.Message);
            }

            return intReturn;
        }

        /// <summary>
        /// 更新SMTP信息状态
        /// </summary>
        /// <param name="strSmtpID"></param>
        /// <param name="strStatus"></param>
        public int UpdateEDMSmtpDALStatusDAL(string strSmtpID, string strStatus)
        {
            int intReturn = 0;
            string strSql = "update EDMSmtp set is_ok=@is_ok where smtp_id=@smtp_id";
            try
            {
                // Both values are bound as text. A null becomes DBNull, so a null id matches no
                // row.
                intReturn = ExecuteEDMSql(strSql, new SqlParameter("@is_ok", (object)strStatus ?? DBNull.Value), new SqlParameter("@smtp_id", (object)strSmtpID ?? DBNull.Value));
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("绑定更新SMTP信息状态 -> " + ex.Message);
            }

            return intReturn;
        }

        /// <summary>
        /// 删除一个SMTP信息
        /// </summary>
        /// <param name="strID"></param>
        public int DeleteEDMSmtpByID(string strID)
        {
            int intReturn = 0;
            string strSql = "delete from EDMSmtp where smtp_id=@smtp_id";
            try
            {
                // A null id binds DBNull, so "smtp_id = NULL" deletes nothing and 0 is returned.
                intReturn = ExecuteEDMSql(strSql, new SqlParameter("@smtp_id", (object)strID ?? DBNull.Value));
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("删除数据 -> " + ex.Message);
            }

            return intReturn;
        }

        /// <summary>
        /// 导出到TXT
        /// </summary>
        /// <param name="strUserID"></param>
        public string ExportEDMSMTPForTxt(string strUserID)
        {
            string strReturn = "";
            try
            {
                int i = 1;
                SqlConnection con = new SqlConnection(EDMDBHelper.ConnectionEDM()); //创建连接
                con.Open();                 //打开数据库连接
                string strSql = "SELECT * FROM EDMSmtp WHERE  (user_id = @user_id) ORDER BY smtp_id";
                SqlCommand com = new SqlCommand(strSql, con);
                // A null user id binds DBNull, which matches no rows, so only the header is
                // returned.
                com.Parameters.AddWithValue("@user_id", (object)strUserID ?? DBNull.Value);
                SqlDataReader dr = com.ExecuteReader();
                while (dr.Read())
                {

                    string strEmailAddress = dr["email_address"].ToString();
                    string strSmtpServer = dr["smtp_server"].ToString();
                    string strEmailUsername = dr["email_username"].ToString();
                    string strEmailPassword = dr["email_password"].ToString();


                    // Each line is the counter, address, server, user name and password as stored,
                    // separated by tabs and ending in CRLF.
                    string strLine = i + "\t" + strEmailAddress + "\t" + strSmtpServer + "\t" + strEmailUsername + "\t" + strEmailPassword + "\r\n";

                    strReturn += strLine;
                    i++;
                }
                dr.Dispose();
                con.Close();


            }
            catch (Exception ex)
            {

                Log.SaveErrorLog("导出SMTP数据到Txt -> " + ex.Message);
            }

            // A header line numbered 0 comes before data lines numbered from 1. The header is
            // returned even on error or when there are no rows, so the result is never empty.
            return "0" + "\t" + "邮件地址" + "\t" + "SMTP服务器" + "\t" + "用户名" + "\t" + "密码" + "\r\n" + strReturn;
        }
    }
}
