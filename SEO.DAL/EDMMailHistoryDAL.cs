/*
 * Handles the EDMMailHistory table, which holds per-run success, failure and invalid counts with a
 * date string and user id, all through EDMDBHelper.ConnectionEDM() or EDMDBHelper.ExecuteSql.
 * Reads map rows into EDMMailHistory objects by column name. Writes build SQL text in which only
 * the date is quoted and passed through SqlText. Every method catches and logs its exceptions and
 * returns 0, an empty or partial list, or leaves the grid unchanged.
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
    /// 邮件发布历史表原型
    /// </summary>
    public class EDMMailHistoryDAL
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubles single quotes so the date text stays inside its SQL literal; null becomes an
            // empty string.
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// 读出EDMMailHistory信息
        /// </summary>
        public List<EDMMailHistory> GetAllEDMMailHistoryDAL()
        {
            List<EDMMailHistory> lisEDMMailHistory = new List<EDMMailHistory>();
            string strSql = "select * from EDMMailHistory";

            try
            {
                using SqlConnection cnn = new SqlConnection(EDMDBHelper.ConnectionEDM());
                cnn.Open();
                SqlCommand cmd = new SqlCommand(strSql, cnn);
                using SqlDataReader sdr = cmd.ExecuteReader();
                while (sdr.Read())
                {
                    EDMMailHistory tb = new EDMMailHistory();                    

                    // The count and id columns are parsed from text, so a NULL in any of them
                    // throws and the list stops at the previous row.
                    tb.HistoryId =  int.Parse(sdr["history_id"].ToString());
                    tb.SuccessNum = int.Parse(sdr["success_num"].ToString());
                    tb.FailNum = int.Parse(sdr["fail_num"].ToString());
                    tb.InvalidNum = int.Parse(sdr["invalid_num"].ToString());
                    // add_date is kept as the text the reader produces, with no date parsing, so
                    // its format depends on the column type and the current culture.
                    tb.AddDate = sdr["add_date"].ToString();
                    tb.UserId = int.Parse(sdr["user_id"].ToString());

                    lisEDMMailHistory.Add(tb);

                }
                sdr.Dispose();
                cnn.Close();
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("绑定EDMMailHistory -> " + ex.Message);
            }

            return lisEDMMailHistory;
        }


        /// <summary>
        /// 按条件读出EDMMailHistory信息
        /// </summary>
        public List<EDMMailHistory> GetEDMMailHistoryByWhereDAL(string strSql)
        {
            List<EDMMailHistory> lisEDMMailHistory = new List<EDMMailHistory>();            

            try
            {
                using SqlConnection cnn = new SqlConnection(EDMDBHelper.ConnectionEDM());
                cnn.Open();
                // The caller's statement must return history_id, success_num, fail_num,
                // invalid_num, add_date and user_id by name.
                SqlCommand cmd = new SqlCommand(strSql, cnn);
                using SqlDataReader sdr = cmd.ExecuteReader();
                while (sdr.Read())
                {
                    EDMMailHistory tb = new EDMMailHistory();

                    tb.HistoryId =  int.Parse(sdr["history_id"].ToString());
                    tb.SuccessNum =  int.Parse(sdr["success_num"].ToString());
                    tb.FailNum = int.Parse(sdr["fail_num"].ToString());
                    tb.InvalidNum = int.Parse(sdr["invalid_num"].ToString());
                    tb.AddDate = sdr["add_date"].ToString();
                    tb.UserId = int.Parse(sdr["user_id"].ToString());

                    lisEDMMailHistory.Add(tb);

                }
                sdr.Dispose();
                cnn.Close();
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("绑定EDMMailHistory -> " + ex.Message);
            }

            return lisEDMMailHistory;
        }

        /// <summary>
        /// 插入EDMMailHistory信息数据
        /// </summary>
        public int InsertEDMMailHistoryDAL(EDMMailHistory ey)
        {
            int count = 0;

            // Unlike the other tables' inserts, the caller supplies history_id, and it is written
            // explicitly along with every other column.
            string strSql = "insert into EDMMailHistory(history_id,success_num,fail_num,invalid_num,add_date,user_id)  values(" +
                ey.HistoryId + "," + ey.SuccessNum + "," + ey.FailNum + "," + ey.InvalidNum + ",'" + SqlText(ey.AddDate) + "'," + ey.UserId + ")";

            try
            {
                count = EDMDBHelper.ExecuteSql(strSql);
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("绑定EDMMailHistory -> " + ex.Message);
            }

            return count;
        }

        /// <summary>
        /// 删除EDMMailHistory数据
        /// </summary>
        public int DeleteEDMMailHistoryDAL(string strSql)
        {
            int count = 0;
            try
            {
                // Runs the caller's complete statement and reports 0 on failure.
                count = EDMDBHelper.ExecuteSql(strSql);
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("绑定EDMMailHistory -> " + ex.Message);
            }

            return count;
        }

        /// <summary>
        /// 修改EDMMailHistory数据
        /// </summary>
        public int UpdateEDMMailHistoryDAL(EDMMailHistory ey)
        {
            int count = 0;
            // Overwrites every column except history_id, which selects the row; a HistoryId with
            // no match changes nothing.
            string strSql = "update EDMMailHistory set success_num=" + ey.SuccessNum + ",fail_num=" + ey.FailNum + ",invalid_num=" + 
                ey.InvalidNum + ",add_date='" + SqlText(ey.AddDate) + "',user_id=" + ey.UserId + " where history_id=" + ey.HistoryId;
            try
            {
                count = EDMDBHelper.ExecuteSql(strSql);
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("绑定EDMMailHistory -> " + ex.Message);
            }

            return count;
        }

        /// <summary>
        /// 绑定列表数据
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="strSql"></param>
        public void BindEDMMailHistoryDAL(DataGridView dgv, string strSql)
        {
            try
            {
                // Only the grid's predefined columns are shown, filled by DataPropertyName from
                // the query's column names; no display columns are added here.
                dgv.AutoGenerateColumns = false;
                using SqlConnection cnn = new SqlConnection(EDMDBHelper.ConnectionEDM());
                cnn.Open();
                SqlCommand cmd = new SqlCommand(strSql, cnn);
                using SqlDataAdapter da = new SqlDataAdapter(cmd);
                DataSet ds = new DataSet();
                da.Fill(ds, "EDMMailHistory");

                dgv.DataSource = ds.Tables["EDMMailHistory"].DefaultView;

                da.Dispose();
                cnn.Close();
                //添加数据后，表格无法选中首行
                dgv.CurrentCell = null;
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("绑定EDMMailHistory -> " + ex.Message);
            }
        }

    }
}
