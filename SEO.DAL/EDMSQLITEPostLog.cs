/*
 * Records e-mail send results in the PostLog table of the encrypted log database and summarises
 * them per day. Each method opens its own connection from EDMDBHelper.strEDMLogConn with
 * CommonHelper.SQLITEPASSWORD. Inserts take their log_id from GetAutoAddNum, which reads the
 * highest existing id on a separate connection. The chart and both exports follow one pattern: a
 * grouped query counts all rows for each yyyy-MM-dd day, then GetPostCountNum is called twice per
 * day, once for email_success and once for email_fail. All methods are static, keep no state
 * between calls, and log exceptions through Log.SaveErrorLog instead of throwing.
 */
using System.Data.SQLite;
using SEO.DBSqlHelp;
using System.Windows.Forms;
using System.Data;
using System.Web;
using SEO.Utility;
using System;
using System.Text;
using System.IO;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;

namespace SEO.DAL
{
    /// <summary>
    /// 邮件发送记录数据库层
    /// </summary>
    public class EDMSQLITEPostLog
    {
        /// <summary>
        /// 插入发送记录
        /// </summary>
        /// <param name="strEmail"></param>
        /// <param name="strType"></param>
        /// <param name="strContent"></param>
        public static void InsertPostLog(string strEmail, string strType, string strContent)
        {
            try
            {
                //初始化并打开连接
                using SQLiteConnection conn = new SQLiteConnection(EDMDBHelper.strEDMLogConn);
                conn.SetPassword(CommonHelper.SQLITEPASSWORD);
                conn.Open();

                // log_id is concatenated as the number GetAutoAddNum returns before this insert
                // runs; if that call fails it returns 0 and the row gets log_id 0. The other
                // values are bound parameters, with null turned into empty text. add_date is
                // filled by SQLite with the current local time as YYYY-MM-DD HH:MM:SS.
                string strSql = "insert into PostLog(log_id,log_email,log_type,log_content,add_date) " +
                    " values(" + DAL.EDMSQLITEPostLog.GetAutoAddNum() + ",@log_email,@log_type,@log_content,datetime('now','localtime'))";
                SQLiteCommand comm = new SQLiteCommand(strSql, conn);
                comm.Parameters.AddWithValue("@log_email", strEmail ?? "");
                comm.Parameters.AddWithValue("@log_type", strType ?? "");
                comm.Parameters.AddWithValue("@log_content", strContent ?? "");
                comm.ExecuteNonQuery();

                conn.Close();
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed, so the caller gets no sign that a send result
                // was not recorded.
                Log.SaveErrorLog("插入发送记录 -> " + ex.Message);
            }
        }

        /// <summary>
        /// 插入发送记录
        /// </summary>
        /// <param name="strEmail"></param>
        /// <param name="strType"></param>
        /// <param name="strContent"></param>
        /// <param name="strAddDate"></param>
        public static void InsertPostLog2(string strEmail, string strType, string strContent, string strAddDate)
        {
            try
            {
                //初始化并打开连接
                using SQLiteConnection conn = new SQLiteConnection(EDMDBHelper.strEDMLogConn);
                conn.SetPassword(CommonHelper.SQLITEPASSWORD);
                conn.Open();

                // Works like InsertPostLog except that the caller supplies the date. strAddDate is
                // parsed with the current culture and written in sortable yyyy-MM-ddTHH:mm:ss
                // form, which strftime('%Y-%m-%d', add_date) still reduces to its day. A string
                // that cannot be parsed throws before the insert, so nothing is written.
                string strSql = "insert into PostLog(log_id,log_email,log_type,log_content,add_date) " +
                    " values(" + DAL.EDMSQLITEPostLog.GetAutoAddNum() + ",@log_email,@log_type,@log_content,'" + Convert.ToDateTime(strAddDate).ToString("s") + "')";
                SQLiteCommand comm = new SQLiteCommand(strSql, conn);
                comm.Parameters.AddWithValue("@log_email", strEmail ?? "");
                comm.Parameters.AddWithValue("@log_type", strType ?? "");
                comm.Parameters.AddWithValue("@log_content", strContent ?? "");
                comm.ExecuteNonQuery();
                conn.Close();
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("插入发送记录 -> " + ex.Message);
            }
        }

        /// <summary>
        /// 清空数据
        /// </summary>
        public static void DeletePostLog()
        {
            try
            {
                //初始化并打开连接
                using SQLiteConnection conn = new SQLiteConnection(EDMDBHelper.strEDMLogConn);
                conn.SetPassword(CommonHelper.SQLITEPASSWORD);
                conn.Open();
                // Removes every row with no condition. After this, GetAutoAddNum starts again at
                // 1.
                string strSql = "delete  from PostLog";
                //执行SQL语句
                SQLiteCommand comm = new SQLiteCommand(strSql, conn);
                comm.ExecuteNonQuery();
                //关闭连接
                conn.Close();
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("清空数据 -> " + ex.Message);
            }
        }

        /// <summary>
        /// 获取PostLog表的最大ID，并自增1
        /// </summary>
        public static int GetAutoAddNum()
        {
            // Stays 0 only when the query throws. An empty table gives 1, and a highest log_id of
            // 99 gives 100.
            int iResult = 0;
            try
            {
                //初始化并打开连接
                using SQLiteConnection conn = new SQLiteConnection(EDMDBHelper.strEDMLogConn);
                conn.SetPassword(CommonHelper.SQLITEPASSWORD);
                conn.Open();
                string strSql = "select log_id from PostLog order by log_id desc limit 1";
                //执行SQL语句并返回结果集
                SQLiteCommand comm = new SQLiteCommand(strSql, conn);
                using SQLiteDataReader sdr = comm.ExecuteReader();
                //遍历结果集
                if (sdr.Read())
                {
                    // log_id goes through int.Parse on its text form, so a non-numeric id throws
                    // and the method returns 0.
                    iResult = int.Parse(sdr["log_id"].ToString()) + 1;
                }
                else
                {
                    iResult = 1;
                }
                //关闭连接
                sdr.Dispose();
                conn.Close();
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("PostLog获取最大ID -> " + ex.Message);
            }
            return iResult;
        }

        /// <summary>
        /// 绘制PostLog历史记录图表
        /// </summary>
        /// <param name="chart"></param>
        /// <param name="strAxisYTitle"></param>
        /// <param name="bShowAsLabel"></param>
        /// <param name="bShowMarker"></param>
        /// <param name="strWhere"></param>
        public static void ChartForPostLog(Chart chart, string strAxisYTitle, bool bShowAsLabel, bool bShowMarker, string strWhere)
        {
            // The chart must already hold series named Series1, Series2 and Series3 and at least
            // one chart area, or the lookups throw and the error is only logged. Old points are
            // cleared first so that repeated calls do not add the same days twice.
            try
            {
                //清空所有历史数据
                chart.Series["Series1"].Points.Clear();    //清空发送总量图表
                chart.Series["Series2"].Points.Clear();    //清空发送成功图表
                chart.Series["Series3"].Points.Clear();    //清空发送失败图表

                //初始化并打开连接
                using SQLiteConnection conn = new SQLiteConnection(EDMDBHelper.strEDMLogConn);
                conn.SetPassword(CommonHelper.SQLITEPASSWORD);
                conn.Open();
                // strWhere is inserted between the table name and GROUP BY with no space added
                // after it, so a filter must end with a space, for example "where log_type<>'' ".
                // An empty string charts every row. Each result row is one day and its total row
                // count.
                string strSql = "SELECT strftime('%Y-%m-%d', add_date) AS gdate, COUNT(log_id) AS cnum FROM PostLog " + strWhere + "GROUP BY strftime('%Y-%m-%d', add_date)";
                SQLiteCommand comm = new SQLiteCommand(strSql, conn);
                using SQLiteDataReader sdr = comm.ExecuteReader();
                while (sdr.Read())
                {
                    //读取每次查询的数据
                    string gdate = sdr["gdate"].ToString();      //发送日期
                    string cnum = sdr["cnum"].ToString();        //发送总数量
                    //发送成功总数
                    int iSuccess = DAL.EDMSQLITEPostLog.GetPostCountNum(gdate, "email_success");
                    //发送失败总数
                    int iFail = DAL.EDMSQLITEPostLog.GetPostCountNum(gdate, "email_fail");

                    // The X value is the day as text, so days appear as labels in the order the
                    // query returned them rather than on a time scale.
                    chart.Series["Series1"].Points.AddXY(gdate, cnum);     //添加到图表系列1
                    chart.Series["Series2"].Points.AddXY(gdate, iSuccess); //添加到图表系列2
                    chart.Series["Series3"].Points.AddXY(gdate, iFail);    //添加到图标系列3
                }
                sdr.Dispose();
                conn.Close();
                //图标系列1
                chart.Series["Series1"].IsVisibleInLegend = true;
                // Styling runs after the data loop, so it is applied even when no day has rows.
                // With bShowMarker false, marker settings from an earlier call are left as they
                // were.
                chart.Series["Series1"].LegendText = "发送总量";
                chart.Series["Series1"].IsValueShownAsLabel = bShowAsLabel;
                if (bShowMarker)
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

                //图标系列2
                chart.Series["Series2"].IsVisibleInLegend = true;
                chart.Series["Series2"].LegendText = "发送成功";
                chart.Series["Series2"].IsValueShownAsLabel = bShowAsLabel;
                if (bShowMarker)
                {
                    chart.Series["Series2"].MarkerStyle = MarkerStyle.Circle;
                    chart.Series["Series2"].MarkerSize = 10;
                    chart.Series["Series2"].MarkerColor = Color.FromArgb(255, 70, 31);
                    chart.Series["Series2"].MarkerBorderColor = Color.FromArgb(255, 251, 222);
                    chart.Series["Series2"].MarkerBorderWidth = 1;
                }
                chart.Series["Series2"].Color = Color.FromArgb(255, 70, 31);
                chart.Series["Series2"].BorderWidth = 3;
                chart.Series["Series2"].ChartType = SeriesChartType.Line;

                //图标系列3
                chart.Series["Series3"].IsVisibleInLegend = true;
                chart.Series["Series3"].LegendText = "发送失败";
                chart.Series["Series3"].IsValueShownAsLabel = bShowAsLabel;
                if (bShowMarker)
                {
                    chart.Series["Series3"].MarkerStyle = MarkerStyle.Circle;
                    chart.Series["Series3"].MarkerSize = 10;
                    chart.Series["Series3"].MarkerColor = Color.FromArgb(22, 133, 169);
                    chart.Series["Series3"].MarkerBorderColor = Color.FromArgb(255, 251, 222);
                    chart.Series["Series3"].MarkerBorderWidth = 1;
                }
                chart.Series["Series3"].Color = Color.FromArgb(22, 133, 169);
                chart.Series["Series3"].BorderWidth = 3;
                chart.Series["Series3"].ChartType = SeriesChartType.Line;

                //横坐标网格线颜色
                chart.ChartAreas[0].AxisX.MajorGrid.LineColor = Color.FromArgb(247, 227, 173);
                //纵坐标网格线颜色
                chart.ChartAreas[0].AxisY.MajorGrid.LineColor = Color.FromArgb(247, 227, 173);
                //设置图表背景色
                chart.ChartAreas[0].BackColor = Color.FromArgb(255, 251, 222);
                //设置X轴属性
                chart.ChartAreas[0].AxisX.LineColor = Color.FromArgb(123, 65, 16);
                chart.ChartAreas[0].AxisX.LineWidth = 2;
                // The X-axis title includes today's date in a year-month-day pattern, taken from
                // the clock at draw time and not from the data.
                chart.ChartAreas[0].AxisX.Title = "邮件发送状况走势图(" + DateTime.Now.ToString("yyyy年M月d日") + ") http://www.zalvemex.example";
                chart.ChartAreas[0].AxisX.MajorTickMark.LineColor = Color.FromArgb(123, 65, 16);
                chart.ChartAreas[0].AxisX.MajorTickMark.LineWidth = 2;
                //设置Y轴属性
                chart.ChartAreas[0].AxisY.LineColor = Color.FromArgb(123, 65, 16);
                chart.ChartAreas[0].AxisY.LineWidth = 2;
                // Only the Y-axis title comes from the caller; every other color and width here is
                // fixed.
                chart.ChartAreas[0].AxisY.Title = strAxisYTitle;
                chart.ChartAreas[0].AxisY.MajorTickMark.LineColor = Color.FromArgb(123, 65, 16);
                chart.ChartAreas[0].AxisY.MajorTickMark.LineWidth = 2;
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("绘制文章数量图表 -> " + ex.Message);
            }
        }

        /// <summary>
        /// 根据日期和发送状态获取统计数据
        /// </summary>
        /// <param name="strDate"></param>
        /// <param name="strPostStatus"></param>
        /// <returns></returns>
        public static int GetPostCountNum(string strDate, string strPostStatus)
        {
            // Stays 0 if the query throws, so a failed count is charted or exported as zero.
            int iResult = 0;
            try
            {
                //初始化并打开连接
                using SQLiteConnection conn = new SQLiteConnection(EDMDBHelper.strEDMLogConn);
                conn.SetPassword(CommonHelper.SQLITEPASSWORD);
                conn.Open();
                // strDate is compared as text to strftime('%Y-%m-%d', add_date), so it must be the
                // yyyy-MM-dd text the grouping queries produce. strPostStatus must equal log_type
                // exactly, such as email_success or email_fail.
                string strSql = "SELECT COUNT(log_id) AS cnum FROM PostLog where (log_type=@log_type) and (strftime('%Y-%m-%d', add_date) = @gdate)";
                //执行SQL语句并返回结果集
                SQLiteCommand comm = new SQLiteCommand(strSql, conn);
                comm.Parameters.AddWithValue("@log_type", strPostStatus ?? "");
                comm.Parameters.AddWithValue("@gdate", strDate ?? "");
                using SQLiteDataReader sdr = comm.ExecuteReader();
                //遍历结果集
                if (sdr.Read())
                {
                    // COUNT always returns one row, so Read succeeds whenever the query runs, and
                    // a day with no matching rows gives 0.
                    iResult = int.Parse(sdr["cnum"].ToString());
                }
                //关闭连接
                sdr.Dispose();
                conn.Close();
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("根据类别获取统计数据 -> " + ex.Message);
            }
            return iResult;
        }

        /// <summary>
        /// 导出发送历史记录统计
        /// </summary>
        /// <returns></returns>
        public static string ExportPostLogForTxt()
        {
            // Starts empty so that on an error the header line is still returned, followed by the
            // days read before the failure.
            string strResultTxt = "";
            try
            {
                // Row numbers start at 1 because the header line uses 0 in that column.
                int iNum = 1;
                //初始化并打开连接
                using SQLiteConnection conn = new SQLiteConnection(EDMDBHelper.strEDMLogConn);
                conn.SetPassword(CommonHelper.SQLITEPASSWORD);
                conn.Open();
                string strSql = "SELECT strftime('%Y-%m-%d', add_date) AS gdate, COUNT(log_id) AS cnum FROM PostLog GROUP BY strftime('%Y-%m-%d', add_date)";
                SQLiteCommand comm = new SQLiteCommand(strSql, conn);
                using SQLiteDataReader sdr = comm.ExecuteReader();
                while (sdr.Read())
                {
                    //读取每次查询的数据
                    string gdate = sdr["gdate"].ToString();      //发送日期
                    string cnum = sdr["cnum"].ToString();        //发送总数量
                    //发送成功总数
                    int iSuccess = DAL.EDMSQLITEPostLog.GetPostCountNum(gdate, "email_success");
                    //发送失败总数
                    int iFail = DAL.EDMSQLITEPostLog.GetPostCountNum(gdate, "email_fail");
                    //保存数据
                    string strResult = iNum + "\t" + gdate + "\t" + cnum + "\t" + iSuccess + "\t" + iFail + "\r\n";
                    // Each day becomes one CRLF-ended line of five tab-separated fields: number,
                    // day, total, success and fail. For example, a first day with 12 sends, 10
                    // successes and 1 failure gives 1, the day, 12, 10 and 1.
                    strResultTxt += strResult;
                    iNum++;
                }
                sdr.Dispose();
                conn.Close();

            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("导出发送历史记录到 -> " + ex.Message);
            }
            // The header is added in front after the loop, so the returned text always begins with
            // it, even when the table is empty or the query failed.
            return "0\t发送日期\t发送总数\t成功\t失败\r\n" + strResultTxt;
        }

        /// <summary>
        /// 导出发送历史记录数据到Excel中
        /// </summary>
        /// <param name="strPath"></param>
        /// <param name="strFileName"></param>
        public static void ExportPostLogForExcel(string strPath, string strFileName)
        {
            try
            {
                // Unlike the text export, all day totals are read into a DataSet first, and the
                // success and fail counts are fetched per day while the file is written.
                int iNum = 1;
                //初始化并打开连接
                using SQLiteConnection conn = new SQLiteConnection(EDMDBHelper.strEDMLogConn);
                conn.SetPassword(CommonHelper.SQLITEPASSWORD);
                conn.Open();
                string strSql = "SELECT strftime('%Y-%m-%d', add_date) AS gdate, COUNT(log_id) AS cnum FROM PostLog GROUP BY strftime('%Y-%m-%d', add_date)";
                using SQLiteDataAdapter adap = new SQLiteDataAdapter(strSql, conn);
                DataSet ds = new DataSet();
                adap.Fill(ds, "History");

                //获取数据行集合
                DataTable dt = ds.Tables["History"];

                //文件名
                string strFile = strPath + strFileName;

                //创建文件信息
                FileStream fs = new FileStream(strFile, System.IO.FileMode.Create, System.IO.FileAccess.Write);

                //定义文件写入流
                StreamWriter m_streamWriter = new StreamWriter(fs, System.Text.Encoding.GetEncoding("gb2312"));

                // strPath and strFileName are joined with no separator, so strPath must end with a
                // directory separator. The file is created or overwritten, written in gb2312, and
                // uses comma-separated columns in the order of this header.
                m_streamWriter.WriteLine("序号,日期,发送总数,成功,失败");

                //利用循环取得每行的数据
                foreach (DataRow row in dt.Rows)
                {
                    string strGDate = row["gdate"].ToString();
                    //发送成功总数
                    int iSuccess = DAL.EDMSQLITEPostLog.GetPostCountNum(strGDate, "email_success");
                    //发送失败总数
                    int iFail = DAL.EDMSQLITEPostLog.GetPostCountNum(strGDate, "email_fail");

                    // Values are written without quoting. Day strings and counts contain no
                    // commas, so each line has exactly five fields.
                    m_streamWriter.WriteLine(iNum + "," + row["gdate"] + "," + row["cnum"] + "," + iSuccess + "," + iFail);
                    iNum++;
                }

                //关闭文件写入流
                m_streamWriter.Close();

                // Only a web request is sent the file; the desktop program keeps it at strFile.
                if (HttpContext.Current != null)
                {
                    HttpContext.Current.Response.AddHeader("Content-Disposition", "attachment; filename=" + System.Web.HttpContext.Current.Server.UrlEncode(strFile));
                    HttpContext.Current.Response.ContentType = "application/ms-excel";
                    HttpContext.Current.Response.WriteFile(strFile);
                    HttpContext.Current.Response.End();
                }

                //关闭并释放资源
                adap.Dispose();
                conn.Close();
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("导出发送历史记录到Excel -> " + ex.Message);
            }
        }
    }
}
