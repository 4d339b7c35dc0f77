/*
 * Reads, adds, changes and deletes unsubscribe records in the EDMUnsubscribes table of the SQL
 * Server database at EDMDBHelper.ConnectionEDM(). The two readers turn each row into an
 * EDMMailUnsubscribes model with the same column-to-property mapping. Insert and update build
 * their SQL text by concatenation, passing text fields through SqlText, and run it with
 * DBHelper.ExecuteSql rather than on an EDMDBHelper connection. Delete, the filtered reader and
 * the grid binder run whatever statement the caller passes in. The readers, delete and update
 * rethrow any error, while insert and bind log it and go on, so insert then returns 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using SEO.Model;
using SEO.DBSqlHelp;


namespace SEO.DAL
{
    /// <summary>
    /// Holds no state. Each method opens its own connection or calls a helper for a single
    /// statement, so calls can happen in any order.
    /// </summary>
    public class EDMMailUnsubscribesDAL
    {
        /// <summary>
        /// 获取所有退订记录
        /// </summary>
        public List<EDMMailUnsubscribes> GetAllEDMUnsubscribesDAL()
        {
            // The loop below reads columns by name, so the table must have every one of the ten
            // mapped columns.
            string strSql = "select * from EDMUnsubscribes";
            try
            {
                //定义集合
                List<EDMMailUnsubscribes> list = new List<EDMMailUnsubscribes>();
                
                // A new connection is made on every call. It is closed at the end of the try block
                // after the reader is disposed.
                System.Data.SqlClient.SqlConnection con = new System.Data.SqlClient.SqlConnection(EDMDBHelper.ConnectionEDM());
                con.Open();

                System.Data.SqlClient.SqlCommand com = new System.Data.SqlClient.SqlCommand(strSql, con);
                System.Data.SqlClient.SqlDataReader dr = com.ExecuteReader();

                while (dr.Read())
                {
                    EDMMailUnsubscribes model = new EDMMailUnsubscribes();

                    // int.Parse works on the text form of the value, so a NULL (read as "") throws
                    // FormatException. That goes to the catch and is rethrown, so one bad row
                    // loses the whole list.
                    model.UnsubId = int.Parse(dr["unsub_id"].ToString());
                    model.EmailAddress = dr["email_address"].ToString();
                    model.UserId = int.Parse(dr["user_id"].ToString());
                    // PostTime and ReadTime are kept as text, and a NULL becomes "".
                    model.PostTime = dr["post_time"].ToString();
                    model.ReadTime = dr["read_time"].ToString();
                    // The value is turned into a string and parsed back with the current culture.
                    // A NULL gives "", which Convert.ToDateTime rejects with a FormatException.
                    model.UnsubTime = Convert.ToDateTime(dr["unsub_time"].ToString());
                    model.ContentId = int.Parse(dr["content_id"].ToString());
                    model.SmtpId = int.Parse(dr["smtp_id"].ToString());
                    model.ClientIp = dr["client_ip"].ToString();
                    model.ClientUrl = dr["client_url"].ToString();
                   
                    list.Add(model);
                }

                dr.Dispose();
                con.Close();
                return list;
            }
            catch (Exception ex)
            {
                // "throw ex" rethrows the same exception, but its stack trace now starts at this
                // line, not where the error first happened.
                throw ex;
            }
        }

        /// <summary>
        /// 载入指定条件的退订记录
        /// </summary>
        /// <param name="strSql"></param>
        public List<EDMMailUnsubscribes> GetEDMUnsubscribesByWhereDAL(string strSql)
        {
            // strSql is a complete statement run as given. It must return all ten columns mapped
            // below, or the reader's indexer throws IndexOutOfRangeException, which is rethrown.
            try
            {
                //定义集合
                List<EDMMailUnsubscribes> list = new List<EDMMailUnsubscribes>();
                
                System.Data.SqlClient.SqlConnection con = new System.Data.SqlClient.SqlConnection(EDMDBHelper.ConnectionEDM());
                con.Open();

                System.Data.SqlClient.SqlCommand com = new System.Data.SqlClient.SqlCommand(strSql, con);
                System.Data.SqlClient.SqlDataReader dr = com.ExecuteReader();

                while (dr.Read())
                {
                    EDMMailUnsubscribes model = new EDMMailUnsubscribes();

                    // Uses the same mapping and the same NULL rules as GetAllEDMUnsubscribesDAL.
                    model.UnsubId = int.Parse(dr["unsub_id"].ToString());
                    model.EmailAddress = dr["email_address"].ToString();
                    model.UserId = int.Parse(dr["user_id"].ToString());
                    model.PostTime = dr["post_time"].ToString();
                    model.ReadTime = dr["read_time"].ToString();
                    model.UnsubTime = Convert.ToDateTime(dr["unsub_time"].ToString());
                    model.ContentId = int.Parse(dr["content_id"].ToString());
                    model.SmtpId = int.Parse(dr["smtp_id"].ToString());
                    model.ClientIp = dr["client_ip"].ToString();
                    model.ClientUrl = dr["client_url"].ToString();
                   
                    list.Add(model);
                }
                
                dr.Dispose();
                con.Close();
                return list;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        private static string SqlText(string value)
        {
            // Doubles each single quote so the value stays inside a '...' literal, for example a'b
            // becomes a''b. A null becomes an empty string.
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// 插入一个退订信息
        /// </summary>
        /// <param name="es"></param>
        public int InsertEDMUnsubscribesDAL(EDMMailUnsubscribes es)
        {

            // Stays 0 when ExecuteSql throws, so 0 covers both failure and no rows written.
            int intReturn = 0;

            // unsub_id, read_time and unsub_time are not in the column list, so the database
            // supplies them (identity, default or NULL). The int fields are added as plain
            // numbers, and the text fields are quoted after escaping.
            string strSql = "insert into EDMUnsubscribes(email_address,user_id,post_time,content_id,smtp_id,client_ip,client_url) "
                            + " values('" + SqlText(es.EmailAddress)
                            + "'," + es.UserId
                            + ",'" + SqlText(es.PostTime)
                            + "'," + es.ContentId
                            + "," + es.SmtpId
                            + ",'" + SqlText(es.ClientIp)
                            + "','" + SqlText(es.ClientUrl)
                            + "')";
            try
            {
                // Whatever DBHelper.ExecuteSql returns is passed back to the caller.
                intReturn = DBHelper.ExecuteSql(strSql);
            }
            catch (Exception ex)
            {

                // The error is logged and not rethrown, so callers see only the 0 return value.
                SEO.Utility.Log.SaveErrorLog("往EDMUnsubscribes表中插入数据 -> " + ex.Message);
            }

            return intReturn;
        }

        /// <summary>
        /// 删除指定条件退订记录
        /// </summary>
        /// <param name="strSql"></param>
        public int DeleteEDMUnsubscribesDAL(string strSql)
        {
            try
            {
                // strSql must be a full delete statement. Any exception is rethrown, unlike in
                // insert.
                return DBHelper.ExecuteSql(strSql);
            }
            catch (Exception ex)
            {
                throw ex;

            }
        }

        /// <summary>
        /// 更新退订信息
        /// </summary>
        /// <param name="es"></param>
        public int UpdateEDMUnsubscribesDAL(EDMMailUnsubscribes es)
        {
            // unsub_time uses DateTime's default ToString, which follows the current culture, so
            // SQL Server must be able to parse that text. client_ip and client_url are not changed
            // by this update.
            string strSql = "update EDMUnsubscribes set email_address='" + SqlText(es.EmailAddress)
                              + "',user_id=" + es.UserId
                              + ",post_time='" + SqlText(es.PostTime)
                              + "',read_time='" + SqlText(es.ReadTime)
                              + "',unsub_time='" + es.UnsubTime
                              + "',content_id=" + es.ContentId
                              + ",smtp_id=" + es.SmtpId
                              + " where unsub_id=" + es.UnsubId;

            try
            {
                // Rows are matched only by unsub_id. Any exception is rethrown.
                return DBHelper.ExecuteSql(strSql);
            }
            catch (Exception ex)
            {
                throw ex;

            }
        }

        /// <summary>
        /// 绑定退订数据
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="strSql"></param>
        public  void BindEDMUnsubscribesDAL(System.Windows.Forms.DataGridView dgv, string strSql)
        {
            try
            {
                // Counter for the 1-based display number written to ViewID.
                int i = 1;
                // With auto-generation off, the grid shows only the columns already defined on it.
                // Those columns are matched to table columns by name.
                dgv.AutoGenerateColumns = false;
                System.Data.SqlClient.SqlConnection con = new System.Data.SqlClient.SqlConnection(EDMDBHelper.ConnectionEDM()); //创建连接
                con.Open();                 //打开数据库连接
                System.Data.SqlClient.SqlCommand com = new System.Data.SqlClient.SqlCommand(strSql, con);
                System.Data.SqlClient.SqlDataAdapter sda = new System.Data.SqlClient.SqlDataAdapter(com);
                DataSet ds = new DataSet();       //创建数据集 

                // The table is named "EDMUnsubscribes" inside the DataSet so the lines below can
                // find it by that name.
                sda.Fill(ds, "EDMUnsubscribes");                                        //创建索引表
                // MailStatus is added but never filled here, so it stays DBNull for every row.
                ds.Tables["EDMUnsubscribes"].Columns.Add("MailStatus", typeof(string));  //创建列.表示发送状态
                ds.Tables["EDMUnsubscribes"].Columns.Add("ViewID", typeof(string));  //创建列.表示ID
                // Every row gets the same button caption text in ViewTitle.
                ds.Tables["EDMUnsubscribes"].Columns.Add("ViewTitle", typeof(string));  //创建列.表示按钮
                // Numbers rows in fill order, so three rows get ViewID "1", "2" and "3". The int
                // is stored as text because the column type is string.
                for (int j = 0; j < ds.Tables["EDMUnsubscribes"].Rows.Count; j++)
                {
                    // Changes the in-memory row only. Nothing is written back to the database.
                    DataRow dr = ds.Tables["EDMUnsubscribes"].Rows[j]; //声明一个记录,存储位置为j号的新记录
                    dr["ViewID"] = i;
                    dr["ViewTitle"] = "查看邮件详细内容";
                    i++;

                }
                //绑定数据源.绑定数据
                dgv.DataSource = ds.Tables["EDMUnsubscribes"].DefaultView;
                sda.Dispose();
                con.Close();
                // Setting CurrentCell to null stops the grid from opening with its first cell
                // selected.
                dgv.CurrentCell = null;

            }
            catch (Exception ex)
            {
                // The error is logged and swallowed. If it happens before DataSource is set, the
                // grid keeps its old contents.
                SEO.Utility.Log.SaveErrorLog("绑定EDMUnsubscribes -> " + ex.Message);
            }



        }
    }
}
