/*
 * Handles the EDMMailContent table, which holds mail titles, bodies, attachments, owner user ids
 * and two status columns, all through EDMDBHelper.ConnectionEDM() or EDMDBHelper.ExecuteSql. Reads
 * map rows by column name into EDMMailContent objects. Writes build SQL text with quoted strings
 * passed through SqlText, while the existence check and the text export pass their values as
 * command parameters. Every method logs exceptions and returns a default (0, false, an empty or
 * partial list or string) instead of throwing. The grid binder adds display-only columns, and
 * GetAutoAddNum predicts the next content_id from the current maximum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SEO.Model;
using System.Data;
using System.Data.SqlClient;
using SEO.DBSqlHelp;
using System.Windows.Forms;
using SEO.Utility;

namespace SEO.DAL
{
    /// <summary>
    /// 数据库EDMMailContent表原型
    /// </summary>
    public class EDMMailContentDAL
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubles single quotes so the value stays inside its quoted SQL literal; null becomes
            // an empty string.
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// 读出EDMMailContent信息
        /// </summary>
        public List<EDMMailContent> GetAllEDMMailContentDAL()
        {
            List<EDMMailContent> lisEDMMailContent = new List<EDMMailContent>();
            string strSql = "select * from EDMMailContent";

            try
            {
                using SqlConnection cnn = new SqlConnection(EDMDBHelper.ConnectionEDM());
                cnn.Open();
                SqlCommand cmd = new SqlCommand(strSql, cnn);
                using SqlDataReader sdr = cmd.ExecuteReader();
                while (sdr.Read())
                {
                    EDMMailContent tb = new EDMMailContent();

                    // Numeric columns go through int.Parse on their text, so a NULL in content_id,
                    // user_id or mail_status throws. The catch then returns only the rows read so
                    // far.
                    tb.ContentId = int.Parse(sdr["content_id"].ToString());
                    tb.MailTitle = sdr["mail_title"].ToString();
                    tb.MailContent = sdr["mail_content"].ToString();
                    tb.MailAttachment = sdr["mail_attachment"].ToString();
                    tb.UserId = int.Parse(sdr["user_id"].ToString());
                    tb.MailStatus = int.Parse(sdr["mail_status"].ToString());
                    // post_status is kept as text here, unlike mail_status, so any value the
                    // column holds passes through without conversion.
                    tb.PostStatus = sdr["post_status"].ToString();                    

                    lisEDMMailContent.Add(tb);

                }
                sdr.Dispose();
                cnn.Close();
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("绑定EDMMailContent -> " + ex.Message);
            }

            return lisEDMMailContent;
        }


        /// <summary>
        /// 按条件读出EDMMailContent信息
        /// </summary>
        public List<EDMMailContent> GetEDMMailContentByWhereDAL(string strSql)
        {
            // The caller's statement must return every column read below by name; a missing one
            // throws and yields an empty or partial list.
            List<EDMMailContent> lisEDMMailContent = new List<EDMMailContent>();            

            try
            {
                using SqlConnection cnn = new SqlConnection(EDMDBHelper.ConnectionEDM());
                cnn.Open();
                SqlCommand cmd = new SqlCommand(strSql, cnn);
                using SqlDataReader sdr = cmd.ExecuteReader();
                while (sdr.Read())
                {
                    EDMMailContent tb = new EDMMailContent();

                    tb.ContentId = int.Parse(sdr["content_id"].ToString());
                    tb.MailTitle = sdr["mail_title"].ToString();
                    tb.MailContent = sdr["mail_content"].ToString();
                    tb.MailAttachment = sdr["mail_attachment"].ToString();
                    tb.UserId = int.Parse(sdr["user_id"].ToString());
                    tb.MailStatus = int.Parse(sdr["mail_status"].ToString());
                    tb.PostStatus = sdr["post_status"].ToString();                    

                    lisEDMMailContent.Add(tb);
                }
                sdr.Dispose();
                cnn.Close();
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("绑定EDMMailContent -> " + ex.Message);
            }

            return lisEDMMailContent;
        }

        /// <summary>
        /// 插入EDMMailContent信息数据
        /// </summary>
        public int InsertEDMMailContentDAL(EDMMailContent et)
        {
            int count = 0;

            // content_id and post_status are not written, so they take whatever the table
            // supplies. UserId and MailStatus are ints and go in unquoted.
            string strSql = "insert into EDMMailContent(mail_title,mail_content,mail_attachment,user_id,mail_status)  values('" +
                SqlText(et.MailTitle) + "','" + SqlText(et.MailContent) + "','" + SqlText(et.MailAttachment) + "'," + et.UserId + "," + et.MailStatus + ")";

            try
            {
                count = EDMDBHelper.ExecuteSql(strSql);
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("绑定EDMMailContent -> " + ex.Message);
            }

            return count;
        }

        /// <summary>
        /// 删除EDMMailContent数据
        /// </summary>
        public int DeleteEDMMailContentDAL(string strSql)
        {
            int count = 0;
            try
            {
                count = EDMDBHelper.ExecuteSql(strSql);
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("绑定EDMMailContent -> " + ex.Message);
            }

            return count;
        }

        /// <summary>
        /// 修改EDMMailContent数据
        /// </summary>
        public int UpdateEDMMailContentNewDAL(EDMMailContent et)
        {
            int count = 0;

            // Rewrites mail_status, title and body of the row with this ContentId. Attachment,
            // user and post_status are left as they are.
            string strSql = "update EDMMailContent set mail_status=" + et.MailStatus +
                                   ",mail_title='" + SqlText(et.MailTitle) + "',mail_content='" + SqlText(et.MailContent) + "' where content_id=" + et.ContentId;

            try
            {
                count = EDMDBHelper.ExecuteSql(strSql);
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("绑定EDMMailContent -> " + ex.Message);
            }

            return count;
        }

        /// <summary>
        /// 修改EDMMailContent数据
        /// </summary>
        public int UpdateEDMMailContentDAL(EDMMailContent et)
        {
            int count = 0;
            
            // Only post_status changes, and it is written as a quoted string because PostStatus is
            // text on the model.
            string strSql = "update EDMMailContent set post_status='" + SqlText(et.PostStatus) + "' where content_id=" + et.ContentId;
            try
            {
                count = EDMDBHelper.ExecuteSql(strSql);
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("绑定EDMMailContent -> " + ex.Message);
            }

            return count;
        }

        /// <summary>
        /// 绑定列表数据
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="strSql"></param>
        public void BindEDMMailContentDAL(DataGridView dgv, string strSql)
        {
            try
            {
                // j is a 1-based display counter independent of content_id, e.g. three rows get
                // ViewID 1, 2 and 3 whatever their ids are.
                int j = 1;
                dgv.AutoGenerateColumns = false;
                using SqlConnection cnn = new SqlConnection(EDMDBHelper.ConnectionEDM());
                cnn.Open();
                SqlCommand cmd = new SqlCommand(strSql, cnn);
                using SqlDataAdapter da = new SqlDataAdapter(cmd);
                DataSet ds = new DataSet();
                da.Fill(ds, "EDMMailContent");

                // The two string columns exist only in the DataSet for the grid, and the database
                // table is never altered. Their names differ from the raw mail_status column, so
                // both stay available.
                ds.Tables["EDMMailContent"].Columns.Add("MailStatus", typeof(string));
                ds.Tables["EDMMailContent"].Columns.Add("ViewID", typeof(string));
                for (int i = 0; i < ds.Tables["EDMMailContent"].Rows.Count; i++)
                {
                    DataRow dr = ds.Tables["EDMMailContent"].Rows[i];
                    dr["ViewID"] = j;
                    string strMailStatus = dr["mail_status"].ToString();

                    // Only the exact text "0" shows as 发布; 1, any other number, or an empty value
                    // from NULL all show as 不发布.
                    if (strMailStatus == "0")
                    {
                        dr["MailStatus"] = "发布";
                    }
                    else
                    {
                        dr["MailStatus"] = "不发布";
                    }

                    j++;
                }

                dgv.DataSource = ds.Tables["EDMMailContent"].DefaultView;

                da.Dispose();
                cnn.Close();
                //添加数据后，表格无法选中首行
                dgv.CurrentCell = null;

            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("绑定EDMMailContent -> " + ex.Message);
            }
        }

        /// <summary>
        /// 获取自增编号
        /// </summary>
        public int GetAutoAddNum()
        {
            // Returns 0 only when the query throws, 1 for an empty table, and otherwise the
            // highest content_id plus one.
            int iContentNum = 0;
            try
            {
                using SqlConnection cnn = new SqlConnection(EDMDBHelper.ConnectionEDM());
                cnn.Open();

                // Sorting descending and taking one row gives the current maximum id, e.g. 41
                // gives 42. The value is read at call time and nothing reserves it.
                string strSql = "select top 1 content_id from EDMMailContent order by content_id desc";

                SqlCommand cmd = new SqlCommand(strSql, cnn);
                using SqlDataReader sdr = cmd.ExecuteReader();
                if (sdr.Read())
                {
                    iContentNum = int.Parse(sdr["content_id"].ToString()) + 1;
                }
                else
                {
                    iContentNum = 1;
                }

                sdr.Dispose();
                cnn.Close();
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("绑定邮箱表 -> " + ex.Message);
            }
            return iContentNum;
        }

        /// <summary>
        /// 检测该分组邮件内容是否已存在
        /// </summary>
        /// <param name="strMailTitle"></param>
        public bool CheckMailContentIsExist(string strMailTitle)
        {
            bool bReturn = false;
            try
            {
                using SqlConnection cnn = new SqlConnection(EDMDBHelper.ConnectionEDM());
                cnn.Open();

                string strSql = "select content_id from EDMMailContent where mail_title=@mailTitle";

                SqlCommand cmd = new SqlCommand(strSql, cnn);
                // The title travels as a parameter, so quotes in it need no doubling; null is
                // compared as an empty string.
                cmd.Parameters.AddWithValue("@mailTitle", strMailTitle ?? "");
                using SqlDataReader sdr = cmd.ExecuteReader();
                // Any one matching row is enough, across all users, since the query has no user
                // filter. An exception leaves the result false.
                if (sdr.Read())
                {
                    bReturn = true;
                }
                else
                {
                    bReturn = false;
                }

                sdr.Dispose();
                cnn.Close();
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("检测是否已存在数据库中 -> " + ex.Message);
            }
            return bReturn;
        }


        /// <summary>
        /// 一键发布所有至未发布状态
        /// </summary>
        public int UpdateAllEDMMailContentPostStatusDAL()
        {
            int count = 0;
            // Sets post_status to 0 on every row of the table with no WHERE clause, and returns
            // the ExecuteSql result for the whole table.
            string strSql = "update EDMMailContent set post_status=0 ";

            try
            {
                count = EDMDBHelper.ExecuteSql(strSql);
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("绑定更新所有邮件内容为未发布状态 -> " + ex.Message);
            }

            return count;
        }

        /// <summary>
        /// 将整个表的邮件内容数据导出至Txt
        /// </summary>
        public string ExportEDMContentForTxt(string strUserID)
        {
            string strReturn = "";
            try
            {
                int j = 1;
                using SqlConnection cnn = new SqlConnection(EDMDBHelper.ConnectionEDM());
                cnn.Open();

                string strSql = "SELECT * FROM EDMMailContent WHERE  (user_id = @userId) ORDER BY content_id";

                SqlCommand cmd = new SqlCommand(strSql, cnn);
                // The user id arrives as a string parameter, so the database converts it for the
                // comparison with user_id; null is sent as an empty string.
                cmd.Parameters.AddWithValue("@userId", strUserID ?? "");
                using SqlDataReader sdr = cmd.ExecuteReader();
                while (sdr.Read())
                {
                    string strTitle = sdr["mail_title"].ToString();
                    string strContent = sdr["mail_content"].ToString();

                    // Each record becomes "n<TAB>title", a line break, the body, then three line
                    // breaks. For example, the second row titled Hi with body Text adds
                    // "2\tHi\r\n" + "Text\r\n\r\n\r\n".
                    string strWrite = j + "\t" + strTitle + "\r\n" + strContent + "\r\n\r\n\r\n";
                    // On an exception part way through, the text built so far is still returned.
                    strReturn += strWrite;

                    j++;
                }

                sdr.Dispose();
                cnn.Close();
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("导出邮件内容数据到Txt -> " + ex.Message);
            }
            return strReturn;
        }

        /// <summary>
        /// 修改EDMMailContent状态数据
        /// </summary>
        public int UpdateEDMMailContentPostStatusDAL(string strStatus, string strContentID)
        {
            int count = 0;
            // Despite the method's name, this writes mail_status, not post_status. Both values are
            // quoted literals, so the database converts them to the column types; a content id
            // that does not convert makes the statement fail, and 0 is returned.
            string strSql = "update EDMMailContent set mail_status='" + SqlText(strStatus) + "' where content_id='" + SqlText(strContentID) + "'";

            try
            {
                count = EDMDBHelper.ExecuteSql(strSql);
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("绑定更新邮件内容状态 -> " + ex.Message);
            }

            return count;
        }

    }
}
