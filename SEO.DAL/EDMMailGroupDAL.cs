/*
 * Handles the EDMMailGroup table, which holds group names, counts, owner user ids and a post
 * status, all through EDMDBHelper.ConnectionEDM() or EDMDBHelper.ExecuteSql. Reads map rows into
 * EDMMailGroup objects, and writes build SQL text with quoted strings passed through SqlText. Most
 * methods log exceptions and return a default. FillDataToComboBox and GetMailGroupIDByGroupName
 * have no catch, so their errors reach the caller. The grid binder adds a formatted date column
 * and a status text column before binding.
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
    /// 邮件分组表
    /// </summary>
    public class EDMMailGroupDAL
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubles single quotes for use inside a quoted SQL literal; null becomes an empty
            // string.
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// 读出EDMMailGroup信息
        /// </summary>
        public List<EDMMailGroup> GetAllEDMMailGroupDAL()
        {
            List<EDMMailGroup> lisEDMMailGroup = new List<EDMMailGroup>();
            string strSql = "select * from EDMMailGroup";

            try
            {
                using SqlConnection cnn = new SqlConnection(EDMDBHelper.ConnectionEDM());
                cnn.Open();
                SqlCommand cmd = new SqlCommand(strSql, cnn);
                using SqlDataReader sdr = cmd.ExecuteReader();
                while (sdr.Read())
                {
                    EDMMailGroup tb = new EDMMailGroup();

                    // group_id, group_num and user_id are parsed from text, so a NULL in any of
                    // them throws and cuts the list short at that row.
                    tb.GroupId = int.Parse(sdr["group_id"].ToString());
                    tb.GroupName = sdr["group_name"].ToString();
                    tb.GroupNum = int.Parse(sdr["group_num"].ToString());
                    tb.UserId = int.Parse(sdr["user_id"].ToString());
                    // post_status stays a string, so its values reach the model unchanged.
                    tb.PostStatus = sdr["post_status"].ToString();

                    lisEDMMailGroup.Add(tb);

                }
                sdr.Dispose();
                cnn.Close();
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("绑定EDMMailGroup -> " + ex.Message);
            }

            return lisEDMMailGroup;
        }


        /// <summary>
        /// 按条件读出EDMMailGroup信息
        /// </summary>
        public List<EDMMailGroup> GetEDMMailGroupByWhereDAL(string strSql)
        {
            List<EDMMailGroup> lisEDMMailGroup = new List<EDMMailGroup>();            

            try
            {
                using SqlConnection cnn = new SqlConnection(EDMDBHelper.ConnectionEDM());
                cnn.Open();
                // The caller's statement must return group_id, group_name, group_num, user_id and
                // post_status by those names.
                SqlCommand cmd = new SqlCommand(strSql, cnn);
                using SqlDataReader sdr = cmd.ExecuteReader();
                while (sdr.Read())
                {
                    EDMMailGroup tb = new EDMMailGroup();

                    tb.GroupId = int.Parse(sdr["group_id"].ToString());
                    tb.GroupName = sdr["group_name"].ToString();
                    tb.GroupNum = int.Parse(sdr["group_num"].ToString());
                    tb.UserId =  int.Parse(sdr["user_id"].ToString());
                    tb.PostStatus = sdr["post_status"].ToString();

                    lisEDMMailGroup.Add(tb);

                }
                sdr.Dispose();
                cnn.Close();
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("绑定EDMMailGroup -> " + ex.Message);
            }

            return lisEDMMailGroup;
        }

        /// <summary>
        /// 插入EDMMailGroup信息数据
        /// </summary>
        public int InsertEDMMailGroupDAL(EDMMailGroup ep)
        {
            int count = 0;

            // group_id and post_status are not written, so they take whatever the table supplies.
            // GroupNum and UserId go in unquoted as ints.
            string strSql = "insert into EDMMailGroup(group_name,group_num,user_id)  values('" + SqlText(ep.GroupName) + "'," + ep.GroupNum + "," + ep.UserId + ")";

            try
            {
                count = EDMDBHelper.ExecuteSql(strSql);
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("绑定EDMMailGroup -> " + ex.Message);
            }

            return count;
        }

        /// <summary>
        /// 删除EDMMailGroup数据
        /// </summary>
        public int DeleteEDMMailGroupDAL(string strSql)
        {
            int count = 0;
            try
            {
                // Runs the caller's full statement as given and reports 0 on failure.
                count = EDMDBHelper.ExecuteSql(strSql);
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("绑定EDMMailGroup -> " + ex.Message);
            }
            return count;
        }

        /// <summary>
        /// 修改EDMMailGroup数据
        /// </summary>
        public int UpdateEDMMailGroupDAL(EDMMailGroup ep)
        {
            int count = 0;

            // Rows are matched by name plus owner, not by group_id, so every row sharing that name
            // and user_id gets the new group_num.
            string strSql = "update EDMMailGroup set group_num=" + ep.GroupNum + " where group_name='" + SqlText(ep.GroupName) + "' and user_id=" + ep.UserId;

            try
            {
                count = EDMDBHelper.ExecuteSql(strSql);
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("绑定EDMMailGroup -> " + ex.Message);
            }

            return count;
        }

        /// <summary>
        /// 修改EDMMailGroup状态数据
        /// </summary>
        public int UpdateEDMMailGroupNewDAL(EDMMailGroup ep)
        {
            int count = 0;

            // Renames the group and sets its post status, matching on group_id alone; group_num
            // and user_id are untouched.
            string strSql = "update EDMMailGroup set group_name='" + SqlText(ep.GroupName) + "',post_status='" + SqlText(ep.PostStatus) + "' where group_id=" + ep.GroupId;
           
            try
            {
                count = EDMDBHelper.ExecuteSql(strSql);
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("绑定EDMMailGroup -> " + ex.Message);
            }

            return count;
        }

        /// <summary>
        /// 绑定列表数据
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="strSql"></param>
        public void BindEDMMailGroupDAL(DataGridView dgv, string strSql)
        {
            try
            {
                dgv.AutoGenerateColumns = false;
                using SqlConnection cnn = new SqlConnection(EDMDBHelper.ConnectionEDM());
                cnn.Open();
                SqlCommand cmd = new SqlCommand(strSql, cnn);
                using SqlDataAdapter da = new SqlDataAdapter(cmd);
                DataSet ds = new DataSet();
                da.Fill(ds, "EDMMailGroup");

                // Both columns exist only in the DataSet for the grid. The query must also return
                // add_date and post_status, which are read by name below.
                ds.Tables["EDMMailGroup"].Columns.Add("ShowDate", typeof(string));
                ds.Tables["EDMMailGroup"].Columns.Add("PostStatus", typeof(string));
                for (int i = 0; i < ds.Tables["EDMMailGroup"].Rows.Count; i++)
                {
                    DataRow dr = ds.Tables["EDMMailGroup"].Rows[i];
                    string strPostStatus = dr["post_status"].ToString();
                    // Only the exact text "1" shows as 未加入发布队列; 0, empty from NULL, or any other
                    // value shows as 已加入发布队列.
                    if (strPostStatus == "1")
                    {
                        dr["PostStatus"] = "未加入发布队列";
                    }
                    else
                    {
                        dr["PostStatus"] = "已加入发布队列";
                    }
                   
                    // The date is reformatted as four-digit year, month and day joined by dots. A
                    // NULL add_date gives an empty string, which Convert.ToDateTime rejects, so
                    // the whole bind stops and the grid keeps its old data source.
                    dr["ShowDate"] = Convert.ToDateTime(dr["add_date"].ToString()).ToString("yyyy.MM.dd");
                }

                dgv.DataSource = ds.Tables["EDMMailGroup"].DefaultView;

                da.Dispose();
                cnn.Close();
                //添加数据后，表格无法选中首行
                dgv.CurrentCell = null;

            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("绑定EDMMailGroup -> " + ex.Message);
            }
        }

        /// <summary>
        /// 检测该邮件分组名称是否已存在
        /// </summary>
        /// <param name="strGroupName"></param>
        public bool CheckMailGroupIsExist(string strGroupName)
        {
            bool bReturn = false;
            try
            {
                using SqlConnection cnn = new SqlConnection(EDMDBHelper.ConnectionEDM());
                cnn.Open();

                string strSql = "select group_id from EDMMailGroup where group_name=@groupName";

                SqlCommand cmd = new SqlCommand(strSql, cnn);
                // The name is sent as a parameter and matched across all users. An exception
                // leaves the result false.
                cmd.Parameters.AddWithValue("@groupName", strGroupName ?? "");
                using SqlDataReader sdr = cmd.ExecuteReader();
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
        /// 填充数据源数据到ComboBox
        /// </summary>
        public void FillDataToComboBox(ComboBox cb, string TableName, string strValue)
        {
            using SqlConnection cnn = new SqlConnection(EDMDBHelper.ConnectionEDM());
            // No try/catch here, so connection or query errors propagate to the caller.
            cnn.Open();

            // Table and column names are pasted into the statement as given, so strValue must be a
            // single column name. The reader looks up that same text as a column below.
            string strSql = "select " + strValue + " from " + TableName;

            SqlCommand cmd = new SqlCommand(strSql, cnn);
            using SqlDataReader sdr = cmd.ExecuteReader();
            while (sdr.Read())
            {
                string strTitle = sdr[strValue].ToString();
                // Items are appended, never cleared, so calling this twice on one ComboBox lists
                // every value twice.
                cb.Items.Add(strTitle);
            }
           
            sdr.Dispose();
            cnn.Close();
        }

        /// <summary>
        /// 根据邮件分组名称获取ID
        /// </summary>
        /// <param name="strGroupName"></param>
        /// <param name="strUserID"></param>
        public int GetMailGroupIDByGroupName(string strGroupName, string strUserID)
        {
            int iMailGroupID = 0;

            using SqlConnection cnn = new SqlConnection(EDMDBHelper.ConnectionEDM());
            cnn.Open();

            string strSql = "select group_id from EDMMailGroup where group_name=@groupName and user_id=@userId";

            SqlCommand cmd = new SqlCommand(strSql, cnn);
            // Both values go as parameters; the user id is a string, so the database converts it
            // to compare with user_id.
            cmd.Parameters.AddWithValue("@groupName", strGroupName ?? "");
            cmd.Parameters.AddWithValue("@userId", strUserID ?? "");
            using SqlDataReader sdr = cmd.ExecuteReader();
            if (sdr.Read())
            {
                iMailGroupID = int.Parse(sdr["group_id"].ToString());
            }
            else
            {
                // When no group matches, 1 is returned, which cannot be told apart from a real
                // group whose id is 1.
                iMailGroupID = 1;
            }

            sdr.Dispose();
            cnn.Close();
            return iMailGroupID;
        }

    }
}
