/*
 * Reads, writes and reports on rows of the EDMMailReport table, where each row is one visit tied
 * to a sent mail by md5_id, together with its user, visit type and time values. Every method opens
 * its own SqlConnection from EDMDBHelper.ConnectionEDM(), so calls share no connection or state
 * and can be made in any order. The list readers map each row to an EDMMailReport, the bind method
 * fills a DataGridView and adds two computed columns, and the chart and export methods share one
 * query that counts rows per calendar day for a user and visit type. Most methods log exceptions
 * through Log.SaveErrorLog instead of throwing, but GetEDMMailReportMaxID and CheckIsExistGuidID
 * let them reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SEO.DBSqlHelp;
using System.Data;
using System.Data.SqlClient;
using System.Data.SQLite;
using SEO.Utility;
using System.Windows.Forms;
using SEO.Model;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;
using System.Web;
using System.IO;

namespace SEO.DAL
{
    /// <summary>
    /// Holds no fields, so one instance can serve any number of calls.
    /// </summary>
    public class EDMMailReportDAL
    {
        /// <summary>
        /// 返回所有邮件反馈
        /// </summary>
        /// <returns></returns>
        public List<EDMMailReport> GetAllEDMMailReportDAL()
        {
            // Rows are added as they are read, so if mapping fails partway the caller gets the
            // rows mapped before the failure instead of an exception.
            List<EDMMailReport> eds = new List<EDMMailReport>();
            string strSql = "select * from EDMMailReport";
            try
            {
                SqlConnection conn = new SqlConnection(EDMDBHelper.ConnectionEDM());
                conn.Open();

                SqlCommand cmd = new SqlCommand(strSql, conn);
                SqlDataReader reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    EDMMailReport eds1 = new EDMMailReport();

                    // int.Parse works on the column's text: a NULL reads as an empty string and
                    // throws FormatException, which ends the loop and lands in the catch below.
                    eds1.ReportId = int.Parse(reader["report_id"].ToString());
                    eds1.UserId = int.Parse(reader["user_id"].ToString());
                    eds1.Md5Id = reader["md5_id"].ToString();
                    eds1.ClientIp = reader["client_ip"].ToString();
                    eds1.ClientUrl = reader["client_url"].ToString();
                    eds1.IpAddress = reader["ip_address"].ToString();
                    // Time columns are kept as the text the provider produces from the stored
                    // value; only the *_milli columns are parsed to int.
                    eds1.VisitTime = reader["visit_time"].ToString();
                    eds1.VisitTimeMilli = int.Parse(reader["visit_time_milli"].ToString());
                    eds1.VisitType = reader["visit_type"].ToString();
                    eds1.SendTime = reader["send_time"].ToString();
                    eds1.UserEmail = reader["user_email"].ToString();
                    eds1.ContentId = int.Parse(reader["content_id"].ToString());
                    eds1.SmtpId = int.Parse(reader["smtp_id"].ToString());
                    eds1.UpdateReadtime = reader["update_readtime"].ToString();
                    eds1.UpdateReadtimeMilli = int.Parse(reader["update_readtime_milli"].ToString());

                    eds.Add(eds1);
                }
                reader.Dispose();
                conn.Close();
            }
            catch (Exception ex)
            {
                // Only the message is logged and the list is still returned, so an empty list can
                // mean either no rows or a failure.
                Log.SaveErrorLog("绑定EDMMailReport -> " + ex.Message);
            }
            return eds;
        }

        /// <summary>
        /// 返回所有邮件反馈(按条件)
        /// </summary>
        /// <returns></returns>
        public List<EDMMailReport> GetEDMMailReportByWhereDAL(string strSql)
        {
            // The caller supplies the whole query text, which must return every column read below,
            // from report_id to update_readtime_milli; a missing column throws on the first row
            // and the list comes back empty.
            List<EDMMailReport> eds = new List<EDMMailReport>();
            try
            {
                SqlConnection conn = new SqlConnection(EDMDBHelper.ConnectionEDM());
                conn.Open();

                SqlCommand cmd = new SqlCommand(strSql, conn);
                SqlDataReader reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    EDMMailReport eds1 = new EDMMailReport();

                    eds1.ReportId = int.Parse(reader["report_id"].ToString());
                    eds1.UserId = int.Parse(reader["user_id"].ToString());
                    eds1.Md5Id = reader["md5_id"].ToString();
                    eds1.ClientIp = reader["client_ip"].ToString();
                    eds1.ClientUrl = reader["client_url"].ToString();
                    eds1.IpAddress = reader["ip_address"].ToString();
                    eds1.VisitTime = reader["visit_time"].ToString();
                    eds1.VisitTimeMilli = int.Parse(reader["visit_time_milli"].ToString());
                    eds1.VisitType = reader["visit_type"].ToString();
                    eds1.SendTime = reader["send_time"].ToString();
                    eds1.UserEmail = reader["user_email"].ToString();
                    eds1.ContentId = int.Parse(reader["content_id"].ToString());
                    eds1.SmtpId = int.Parse(reader["smtp_id"].ToString());
                    eds1.UpdateReadtime = reader["update_readtime"].ToString();
                    eds1.UpdateReadtimeMilli = int.Parse(reader["update_readtime_milli"].ToString());

                    eds.Add(eds1);
                }
                reader.Dispose();
                conn.Close();
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("绑定EDMMailReport -> " + ex.Message);
            }
            return eds;
        }

        /// <summary>
        /// 插入一条邮件反馈数据
        /// </summary>
        /// <returns></returns>
        public int InsertEDMMailReportDAL(EDMMailReport et)
        {
            // Stays 0 if the insert throws, so a caller can treat 0 as "not inserted"; on success
            // ExecuteNonQuery reports 1 for this single-row insert.
            int intRow = 0;
            // report_id, update_readtime and update_readtime_milli are not in the column list, so
            // their stored values come from the table definition; UpdateEDMMailReportDAL fills the
            // read-time pair later.
            string strSql = "insert into EDMMailReport(md5_id,user_id,client_ip,client_url,ip_address,visit_type,visit_time,visit_time_milli,send_time,user_email,content_id,smtp_id)  values("
                + "@md5_id,@user_id,@client_ip,@client_url,@ip_address,@visit_type,@visit_time,@visit_time_milli,@send_time,@user_email,@content_id,@smtp_id)";

            try
            {
                SqlConnection conn = new SqlConnection(EDMDBHelper.ConnectionEDM());
                conn.Open();

                SqlCommand cmd = new SqlCommand(strSql, conn);
                // Null strings are sent as empty strings, so a null Md5Id is stored as "" and
                // CheckIsExistGuidID later matches it when given either null or "".
                cmd.Parameters.AddWithValue("@md5_id", et.Md5Id ?? "");
                cmd.Parameters.AddWithValue("@user_id", et.UserId);
                cmd.Parameters.AddWithValue("@client_ip", et.ClientIp ?? "");
                cmd.Parameters.AddWithValue("@client_url", et.ClientUrl ?? "");
                cmd.Parameters.AddWithValue("@ip_address", et.IpAddress ?? "");
                cmd.Parameters.AddWithValue("@visit_type", et.VisitType ?? "");
                cmd.Parameters.AddWithValue("@visit_time", et.VisitTime ?? "");
                cmd.Parameters.AddWithValue("@visit_time_milli", et.VisitTimeMilli);
                cmd.Parameters.AddWithValue("@send_time", et.SendTime ?? "");
                cmd.Parameters.AddWithValue("@user_email", et.UserEmail ?? "");
                cmd.Parameters.AddWithValue("@content_id", et.ContentId);
                cmd.Parameters.AddWithValue("@smtp_id", et.SmtpId);
                intRow = cmd.ExecuteNonQuery();
                conn.Close();
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("往EDMMailReport表中插入数据 -> " + ex.Message);
            }
            return intRow;
        }

        /// <summary>
        /// 删除邮件反馈
        /// </summary>
        /// <returns></returns>
        public int DeleteEDMMailReportDAL(string strSql)
        {
            int intRow = 0;
            try
            {
                // The caller's statement text is run as given through EDMDBHelper.ExecuteSql and
                // its return value is passed back; if it throws, 0 is returned after logging.
                intRow = EDMDBHelper.ExecuteSql(strSql);
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("绑定EDMMailReport -> " + ex.Message);
            }
            return intRow;
        }

        /// <summary>
        /// 更新邮件阅读反馈时间
        /// </summary>
        /// <returns></returns>
        public int UpdateEDMMailReportDAL(EDMMailReport et)
        {
            int intRow = 0;
            // Only the two read-time columns change, and the row is found by ReportId, so et must
            // carry the report_id of an existing row; otherwise ExecuteNonQuery returns 0.
            string strSql = "update EDMMailReport set update_readtime=@update_readtime, update_readtime_milli=@update_readtime_milli where report_id=@report_id";
            try
            {
                SqlConnection conn = new SqlConnection(EDMDBHelper.ConnectionEDM());
                conn.Open();

                SqlCommand cmd = new SqlCommand(strSql, conn);
                cmd.Parameters.AddWithValue("@update_readtime", et.UpdateReadtime ?? "");
                cmd.Parameters.AddWithValue("@update_readtime_milli", et.UpdateReadtimeMilli);
                cmd.Parameters.AddWithValue("@report_id", et.ReportId);
                intRow = cmd.ExecuteNonQuery();
                conn.Close();
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("绑定EDMMailReport -> " + ex.Message);
            }
            return intRow;
        }

        /// <summary>
        /// 绑定EDM邮件反馈
        /// </summary>
        /// <param name="dgv"></param>
        public void BindEDMMailReportDAL(DataGridView dgv, string strSql)
        {
            try
            {
                // Running display number that starts at 1 and grows by one per row, independent of
                // report_id: the third row shown gets 3.
                int ViewReportId = 1;
                // With automatic column generation off, only columns already defined on the grid
                // appear, so MailName and ViewReportID are visible only if the grid has columns
                // for them.
                dgv.AutoGenerateColumns = false;
                SqlConnection conn = new SqlConnection(EDMDBHelper.ConnectionEDM());
                conn.Open();

                SqlCommand cmd = new SqlCommand(strSql, conn);
                SqlDataAdapter adp = new SqlDataAdapter(cmd);
                DataSet ds = new DataSet();
                // Fill loads every row of the caller's query into a table named EDMMailReport; the
                // loop below reads client_url from it, so the query must include that column.
                adp.Fill(ds, "EDMMailReport");
                // Both columns exist only in the in-memory table and are never written back to the
                // database.
                ds.Tables["EDMMailReport"].Columns.Add("MailName", typeof(string));
                ds.Tables["EDMMailReport"].Columns.Add("ViewReportID", typeof(string));
              
                for (int i = 0; i < ds.Tables["EDMMailReport"].Rows.Count; i++)
                {
                    DataRow dw = ds.Tables["EDMMailReport"].Rows[i];
                    dw["ViewReportID"] = ViewReportId;
                    // client_url is lowercased before matching, so the matching ignores case, and
                    // an unmatched URL is shown in lowercase.
                    string MailName = dw["client_url"].ToString().ToLower();
                    // The checks run in order and the first substring found wins: a URL containing
                    // both "126" and "qq" gets the 126 label, because "126" is tested first.
                    if (MailName.Contains("126"))
                    {
                        dw["MailName"] = "126邮箱";
                    }
                    else if (MailName.Contains("163"))
                    {
                        dw["MailName"] = "163邮箱";
                    }
                    else if (MailName.Contains("sina"))
                    {
                        dw["MailName"] = "sina邮箱";
                    }
                    else if (MailName.Contains("sohu"))
                    {
                        dw["MailName"] = "sohu邮箱";
                    }
                    else if (MailName.Contains("yeah"))
                    {
                        dw["MailName"] = "Yeah邮箱";
                    }
                    else if (MailName.Contains("yahoo"))
                    {
                        dw["MailName"] = "雅虎邮箱";
                    }
                    else if (MailName.Contains("139"))
                    {
                        dw["MailName"] = "139邮箱";
                    }
                    else if (MailName.Contains("tom"))
                    {
                        dw["MailName"] = "TOM邮箱";
                    }
                    else if (MailName.Contains("21cn"))
                    {
                        dw["MailName"] = "21cn邮箱";
                    }
                    else if (MailName.Contains("qq"))
                    {
                        dw["MailName"] = "QQ邮箱";
                    }
                    else if (MailName.Contains("gmail"))
                    {
                        dw["MailName"] = "Gmail邮箱";
                    }
                    else if (MailName.Contains("hotmail"))
                    {
                        dw["MailName"] = "Hotmail邮箱";
                    }
                    else
                    {
                        // A URL containing none of the listed substrings is shown as its own
                        // lowercased text.
                        dw["MailName"] = MailName;
                    }
                    
                    ViewReportId = ViewReportId + 1;
                }
                // The grid is bound to the table's DefaultView, so rows appear in the order the
                // query returned them, each keeping its ViewReportID.
                dgv.DataSource = ds.Tables["EDMMailReport"].DefaultView;
                adp.Dispose();
                conn.Close();

                dgv.CurrentCell = null;   //取消默认选择第一行
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("绑定EDMMailReport -> " + ex.Message);
            }
        }

        /// <summary>
        /// 绘制邮件阅读/点击数图表
        /// </summary>
        public void ChartForMailVisit(Chart chart, string strAxisYTitle, bool bShowAsLabel, bool bShowMarker, string strUserID, string strVisitType, string strDatePara)
        {
            try
            {
                // Old points are cleared first so repeated calls redraw rather than append; the
                // chart must already contain a series named "Series1" or the lookup throws into
                // the catch.
                chart.Series["Series1"].Points.Clear();

                SqlConnection conn = new SqlConnection(EDMDBHelper.ConnectionEDM());
                conn.Open();

                // Style 120 renders a date-time as yyyy-mm-dd hh:mi:ss and varchar(10) keeps the
                // first ten characters, so rows are grouped per calendar day: three visits on one
                // day give one row with cnum 3. strDatePara is inserted as-is inside parentheses
                // and must be a complete SQL condition.
                string strSql = "SELECT CONVERT(varchar(10), visit_time, 120) AS gdate, COUNT(report_id) AS cnum FROM EDMMailReport WHERE (visit_type=@visit_type) and (user_id = @user_id) and (" + strDatePara + ") GROUP BY CONVERT(varchar(10), visit_time, 120)";

                SqlCommand cmd = new SqlCommand(strSql, conn);
                cmd.Parameters.AddWithValue("@visit_type", strVisitType ?? "");
                // The user id arrives as a string and is sent as a string parameter for the
                // comparison with user_id.
                cmd.Parameters.AddWithValue("@user_id", strUserID ?? "");
                SqlDataReader reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    string str_gdate = reader["gdate"].ToString();
                    string str_num = reader["cnum"].ToString();

                    // Each day becomes one point, with the date text on the X axis and the day's
                    // count as the Y value.
                    chart.Series["Series1"].Points.AddXY(str_gdate, str_num);
                }
                reader.Dispose();
                conn.Close();

                chart.Series["Series1"].IsVisibleInLegend = false;
                chart.Series["Series1"].IsValueShownAsLabel = bShowAsLabel;
                // Marker settings are applied only on request; when bShowMarker is false, any
                // marker settings already on the series are left unchanged.
                if (bShowMarker == true)
                {
                    chart.Series["Series1"].MarkerStyle = MarkerStyle.Circle;
                    chart.Series["Series1"].MarkerSize = 10;
                    chart.Series["Series1"].MarkerColor = Color.FromArgb(150, 203, 40);
                    chart.Series["Series1"].MarkerBorderColor = Color.FromArgb(255, 251, 222);
                    chart.Series["Series1"].MarkerBorderWidth = 1;
                }

                chart.Series["Series1"].Color = Color.FromArgb(150, 203, 40);
                chart.Series["Series1"].BorderWidth = 3;
                chart.Series["Series1"].ChartType = SeriesChartType.Line;

                chart.ChartAreas[0].AxisX.MajorGrid.LineColor = Color.FromArgb(247, 227, 173);
                chart.ChartAreas[0].AxisY.MajorGrid.LineColor = Color.FromArgb(247, 227, 173);
                chart.ChartAreas[0].BackColor = Color.FromArgb(255, 251, 222);

                chart.ChartAreas[0].AxisX.LineColor = Color.FromArgb(123, 65, 16);
                chart.ChartAreas[0].AxisX.LineWidth = 2;

                // Visit type "1" selects the read-count title; any other value, including null,
                // selects the click title. Both titles include today's date.
                if (strVisitType == "1")
                {
                    chart.ChartAreas[0].AxisX.Title = "已阅读邮件数走势图(" + DateTime.Now.ToString("yyyy年M月d日") + ") http://www.mailreport.example";
                }
                else
                {
                    chart.ChartAreas[0].AxisX.Title = "已点击邮件链接走势图(" + DateTime.Now.ToString("yyyy年M月d日") + ") http://www.mailreport.example";
                }
                
                chart.ChartAreas[0].AxisX.MajorTickMark.LineColor = Color.FromArgb(123, 65, 16);
                chart.ChartAreas[0].AxisX.MajorTickMark.LineWidth = 2;

                chart.ChartAreas[0].AxisY.LineColor = Color.FromArgb(123, 65, 16);
                chart.ChartAreas[0].AxisY.LineWidth = 2;

                // The Y-axis title comes from the caller, while the X-axis title was chosen above
                // from the visit type.
                chart.ChartAreas[0].AxisY.Title = strAxisYTitle;
                chart.ChartAreas[0].AxisY.MajorTickMark.LineColor = Color.FromArgb(123, 65, 16);
                chart.ChartAreas[0].AxisY.MajorTickMark.LineWidth = 2;
            }
            catch (Exception ex)
            {
                // Because the catch wraps the whole method, a failure after Points.Clear leaves
                // the chart empty or only partly styled instead of raising.
                Log.SaveErrorLog("绘制发送微博历史记录图表 -> " + ex.Message);
            }
        }

        /// <summary>
        /// 导出邮件阅读数量到Txt文件
        /// </summary>
        public string ExportMailVisitForTxt(string strUserID, string strVisitType)
        {
            string TxtText = "";
            try
            {
                // Data rows are numbered from 1 because the header line returned below is numbered
                // 0.
                int intRowID = 1;

                SqlConnection conn = new SqlConnection(EDMDBHelper.ConnectionEDM());
                conn.Open();

                string strSql = "SELECT CONVERT(varchar(10), visit_time, 120) AS gdate, COUNT(report_id) AS cnum FROM EDMMailReport WHERE (visit_type=@visit_type) and (user_id = @user_id) GROUP BY CONVERT(varchar(10), visit_time, 120)";

                SqlCommand cmd = new SqlCommand(strSql, conn);
                cmd.Parameters.AddWithValue("@visit_type", strVisitType ?? "");
                cmd.Parameters.AddWithValue("@user_id", strUserID ?? "");
                SqlDataReader reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    string str_gdate = reader["gdate"].ToString();
                    string str_num = reader["cnum"].ToString();

                    // Each line holds the row number, date and count separated by tabs and ends
                    // with CRLF; a second day with 5 visits becomes "2\tyyyy-mm-dd\t5\r\n".
                    string strText = intRowID + "\t" + str_gdate + "\t" + str_num + "\r\n";
                    TxtText += strText;
                    intRowID = intRowID + 1;
                }
                reader.Dispose();
                conn.Close();
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("导出邮件阅读数量到Txt -> " + ex.Message);
            }
            // The header is always prepended, so with no rows, or after a logged failure, the
            // result is the header line plus any lines built before the failure.
            return "0\t阅读日期\t已阅读邮件数量\r\n" + TxtText;
        }

        /// <summary>
        /// 导出邮件阅读数量到xls文件
        /// </summary>
        public void ExportMailVisitForExcel(string strPath, string strFileName, string strUserID, string strVisitType)
        {
            try
            {
                int intRowID = 1;

                SqlConnection conn = new SqlConnection(EDMDBHelper.ConnectionEDM());
                conn.Open();

                string strSql = "SELECT CONVERT(varchar(10), visit_time, 120) AS gdate, COUNT(report_id) AS cnum FROM EDMMailReport WHERE (visit_type=@visit_type) and (user_id = @user_id) GROUP BY CONVERT(varchar(10), visit_time, 120)";

                SqlCommand cmd = new SqlCommand(strSql, conn);
                cmd.Parameters.AddWithValue("@visit_type", strVisitType ?? "");
                cmd.Parameters.AddWithValue("@user_id", strUserID ?? "");
                SqlDataAdapter adp = new SqlDataAdapter(cmd);
                DataSet ds = new DataSet();
                adp.Fill(ds, "EDMMailReport");

                DataTable dt = ds.Tables["EDMMailReport"];

                // Path and file name are joined by plain concatenation, so strPath must already
                // end with a directory separator.
                string strCsvFile = strPath + strFileName;
                FileStream objFileStream;//创建文件流对象 
                StreamWriter objStreamWriter;//创建StreamWriter类的对象

                objFileStream = new FileStream(strCsvFile, FileMode.Create, FileAccess.Write);
                // The file is comma-separated text in the GB2312 encoding, with a header row
                // followed by one numbered line per day.
                objStreamWriter = new StreamWriter(objFileStream, System.Text.Encoding.GetEncoding("gb2312"));
                objStreamWriter.WriteLine("序号,阅读日期,已阅读邮件数量");

                foreach (DataRow dr in dt.Rows)
                {
                    // Values are written unquoted; the date text and the count contain no commas,
                    // so each line has exactly three fields.
                    objStreamWriter.WriteLine(intRowID + "," + dr["gdate"] + "," + dr["cnum"]);
                    intRowID = intRowID + 1;
                }

                objStreamWriter.Close();

                // The response steps need an active HttpContext.Current; the file is already
                // written and closed by this point, so it stays on disk even if this part fails.
                HttpContext.Current.Response.AddHeader("Content-Disposition", "attachment; filename=" + HttpContext.Current.Server.UrlEncode(strCsvFile));
                HttpContext.Current.Response.ContentType = "application/ms-excel";
                HttpContext.Current.Response.WriteFile(strCsvFile);
                HttpContext.Current.Response.End();

                adp.Dispose();
                conn.Close();
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("导出邮件阅读数量到Excel -> " + ex.Message);
            }
        }

        /// <summary>
        /// 得到最大EDMMailReport的ID
        /// </summary>
        /// <returns></returns>
        public int GetEDMMailReportMaxID()
        {
            int intMaxID = 0;
            // There is no try/catch here, so connection and query errors go straight to the
            // caller.
            SqlConnection conn = new SqlConnection(EDMDBHelper.ConnectionEDM());
            conn.Open();

            string strSql = "select report_id from EDMMailReport order by report_id desc";

            SqlCommand cmd = new SqlCommand(strSql, conn);
            SqlDataReader reader = cmd.ExecuteReader();
            // The query sorts report_id in descending order, so the first row holds the largest
            // id: a largest id of 41 gives 42, and an empty table gives 1.
            if (reader.Read())
            {
                intMaxID = int.Parse(reader["report_id"].ToString()) + 1;
            }
            else
            {
                intMaxID = 1;
            }
            reader.Dispose();
            conn.Close();
            return intMaxID;
        }

        /// <summary>
        /// 检查邮箱阅读/点击是否已存在数据库
        /// </summary>
        /// <returns></returns>
        public bool CheckIsExistGuidID(string strGuidID, string strType)
        {
            bool bIsExist = false;

            // Like GetEDMMailReportMaxID, this method has no catch, so database errors reach the
            // caller instead of becoming false.
            SqlConnection conn = new SqlConnection(EDMDBHelper.ConnectionEDM());
            conn.Open();

            // Matches on both visit type and md5_id; a single row found is enough for true,
            // however many rows exist.
            string strSql = "select report_id from EDMMailReport where visit_type=@visit_type and md5_id=@md5_id";

            SqlCommand cmd = new SqlCommand(strSql, conn);
            cmd.Parameters.AddWithValue("@visit_type", strType ?? "");
            cmd.Parameters.AddWithValue("@md5_id", strGuidID ?? "");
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
            return bIsExist;
        }
    }
}
