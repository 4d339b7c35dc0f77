/*
 * Reads and writes the KeywordsRank table in the same password-protected SQLite database, opening
 * a new connection and setting the password before each open. Reads map rank_id, key_name,
 * rank_num, web_url and se_type into KeywordsRank objects. Inserts add the ranking fields plus
 * cached_date and industry_id, while updates write only the metrics and domain columns, matched by
 * rank_id. The grid binding adds two display columns and turns domain_keyword into a yes or no
 * label. GetAutoAddNum returns the highest rank_id plus one, a value suited to the explicit
 * rank_id the insert writes. CheckKeywordsRankIsExist tests whether a web_url is already stored.
 * Each public method logs any exception and returns a default value instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using SEO.Utility;
using SEO.DBSqlHelp;
using SEO.Model;
using System.Data.SQLite;

namespace SEO.DAL
{
    /// <summary>
    /// 操作KeywordsRank表中数据 -> 数据访问类
    /// </summary>
    public class KeywordsRankDAL
    {
        /// <summary>
        /// 获取KeywordsRank表中所有数据
        /// </summary>
        /// <returns>返回数据集合</returns>
        public List<KeywordsRank> GetAllKeywordsRankDAL()
        {
            // Built before the try, so a failure yields an empty or partly filled list, never
            // null.
            List<KeywordsRank> krs = new List<KeywordsRank>();
            string strSql = "select * from KeywordsRank";

            try
            {
                using SQLiteConnection read_conn = new SQLiteConnection(DBSQLiteHelper.ConnectionSQLite());
                // The password has to be set before Open for the connection to read the protected
                // file.
                read_conn.SetPassword(CommonHelper.SQLITEPASSWORD);
                read_conn.Open();
                SQLiteCommand read_command = new SQLiteCommand(strSql, read_conn);
                using SQLiteDataReader read_reader = read_command.ExecuteReader();

                while (read_reader.Read())
                {
                    KeywordsRank kr = new KeywordsRank();
                    // rank_id and rank_num are parsed from text. A NULL in either one throws,
                    // which ends the loop and keeps the earlier rows.
                    kr.RankID = Int32.Parse(read_reader["rank_id"].ToString());
                    kr.KeyName = read_reader["key_name"].ToString();
                    kr.RankNum = Int32.Parse(read_reader["rank_num"].ToString());
                    kr.WebUrl = read_reader["web_url"].ToString();
                    // cached_date, industry_id and the metrics columns are not read here, so those
                    // properties keep their defaults in the returned objects.
                    kr.SEType = read_reader["se_type"].ToString();
                    krs.Add(kr);
                }
                read_reader.Dispose();
                read_conn.Close();
            }
            catch (System.Exception ex)
            {
                Log.SaveErrorLog("绑定KeywordsRank -> " + ex.Message);
            }

            return krs;
        }

        /// <summary>
        /// 根据指定SQL语句获取KeywordsRank表中数据
        /// </summary>
        /// <param name="strSql">指定SQL语句</param>
        /// <returns>返回数据集合</returns>
        public List<KeywordsRank> GetKeywordsRankByWhereDAL(string strSql)
        {
            List<KeywordsRank> krs = new List<KeywordsRank>();

            try
            {
                using SQLiteConnection read_conn = new SQLiteConnection(DBSQLiteHelper.ConnectionSQLite());
                read_conn.SetPassword(CommonHelper.SQLITEPASSWORD);
                read_conn.Open();
                // The caller's query must return all five columns the loop reads by name;
                // otherwise the result is an empty list.
                SQLiteCommand read_command = new SQLiteCommand(strSql, read_conn);
                using SQLiteDataReader read_reader = read_command.ExecuteReader();

                while (read_reader.Read())
                {
                    KeywordsRank kr = new KeywordsRank();
                    kr.RankID = Int32.Parse(read_reader["rank_id"].ToString());
                    kr.KeyName = read_reader["key_name"].ToString();
                    kr.RankNum = Int32.Parse(read_reader["rank_num"].ToString());
                    kr.WebUrl = read_reader["web_url"].ToString();
                    kr.SEType = read_reader["se_type"].ToString();
                    krs.Add(kr);
                }
                read_reader.Dispose();
                read_conn.Close();
            }
            catch (System.Exception ex)
            {
                Log.SaveErrorLog("绑定KeywordsRank -> " + ex.Message);
            }

            return krs;
        }

        /// <summary>
        /// 往KeywordsRank表中插入数据
        /// </summary>
        /// <param name="kr">数据对象</param>
        /// <returns>返回值</returns>
        public int InsertKeywordsRankDAL(KeywordsRank kr)
        {
            int i = 0;
            // rank_id comes from kr.RankID rather than the database, which is why GetAutoAddNum
            // exists. Numbers are appended unquoted, and text fields are quote-escaped.
            string strSql = "insert into KeywordsRank(rank_id,key_name,rank_num,web_url,se_type,cached_date,industry_id) "
                   + " values(" + kr.RankID + ",'" + EscapeSqlText(kr.KeyName) + "'," + kr.RankNum + ",'" + EscapeSqlText(kr.WebUrl) + "','"
                    + EscapeSqlText(kr.SEType) + "','" + EscapeSqlText(kr.CachedDate) + "'," + kr.IndustryID + ")";

            try
            {
                i = DBSQLiteHelper.ExecuteSql(strSql);
            }
            catch (System.Exception ex)
            {
                Log.SaveErrorLog("往KeywordsRank表中插入数据 -> " + ex.Message);
            }

            return i;
        }

        /// <summary>
        /// 根据指定条件删除KeywordsRank表中数据
        /// </summary>
        /// <param name="strSql">指定SQL语句</param>
        /// <returns>返回值</returns>
        public int DeleteKeywordsRankDAL(string strSql)
        {
            int i = 0;

            try
            {
                // The caller's statement runs unchanged; 0 is returned if it throws.
                i = DBSQLiteHelper.ExecuteSql(strSql);
            }
            catch (System.Exception ex)
            {
                Log.SaveErrorLog("绑定KeywordsRank -> " + ex.Message);
            }

            return i;
        }

        /// <summary>
        /// 更新KeywordsRank表中数据
        /// </summary>
        /// <param name="kr">数据对象</param>
        /// <returns>返回值</returns>
        public int UpdateKeywordsRankDAL(KeywordsRank kr)
        {
            int i = 0;
            // This writes only the metrics and domain columns of the row with kr.RankID. key_name,
            // rank_num, web_url, se_type, cached_date and industry_id keep their stored values.
            // DomainKeyword is appended unquoted as its text form.
            string strSql = "update KeywordsRank set google_pr=" + kr.PR + ",alexa_rank=" + kr.AlexaRank + ",baidu_result=" + kr.BaiduResult
                + ",google_result=" + kr.GoogleResult + ",yahoo_result=" + kr.YahooResult + ",soso_result=" + kr.SosoResult + ",youdao_result=" + kr.YoudaoResult
                + ", domain_keyword=" + kr.DomainKeyword + ",domain_regtime='" + EscapeSqlText(kr.DomainRegTime) + "',baidu_links=" + kr.BaiduLinks
                + ",server_ip='" + EscapeSqlText(kr.ServerIP) + "' where rank_id=" + kr.RankID;

            try
            {
                i = DBSQLiteHelper.ExecuteSql(strSql);
            }
            catch (System.Exception ex)
            {
                Log.SaveErrorLog("更新KeywordsRank表中数据 -> " + ex.Message);
            }

            return i;
        }

        /// <summary>
        /// 绑定KeywordsRank表中数据
        /// </summary>
        /// <param name="dgv">datagriview控件</param>
        /// <param name="strSql">SQL语句</param>
        public void BindKeywordsRankDAL(DataGridView dgv, string strSql)
        {
            try
            {
                dgv.AutoGenerateColumns = false;
                using SQLiteConnection conn = new SQLiteConnection(DBSQLiteHelper.ConnectionSQLite());
                conn.SetPassword(CommonHelper.SQLITEPASSWORD);
                conn.Open();
                SQLiteCommand cmd = new SQLiteCommand(strSql, conn);
                using SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd);
                DataSet ds = new DataSet();
                // The full result is copied into an in-memory table named KeywordsRank before the
                // extra columns are added.
                adapter.Fill(ds, "KeywordsRank");

                // Both added columns hold strings and exist only in the in-memory table, for grid
                // columns bound to these names.
                ds.Tables["KeywordsRank"].Columns.Add("ViewCatch", typeof(System.String));
                ds.Tables["KeywordsRank"].Columns.Add("ViewDomainKeyword", typeof(System.String));

                // Every row gets its label before the grid is bound, so labels are already present
                // when rows are shown.
                for (int i = 0; i < ds.Tables["KeywordsRank"].Rows.Count; i++)
                {
                    DataRow dr = ds.Tables["KeywordsRank"].Rows[i];
                    // The stored value is compared by its text: "False" gives 否 and "True" gives
                    // 是. Anything else, such as NULL read as an empty string or a 0 or 1 stored as
                    // a number, gives an empty label.
                    if (dr["domain_keyword"].ToString() == "False")
                    {
                        dr["ViewDomainKeyword"] = "否";
                    }
                    else if (dr["domain_keyword"].ToString() == "True")
                    {
                        dr["ViewDomainKeyword"] = "是";
                    }
                    else
                    {
                        dr["ViewDomainKeyword"] = "";
                    }
                }

                // The grid binds to the default view of the filled table, with the added columns
                // included.
                dgv.DataSource = ds.Tables["KeywordsRank"].DefaultView;
                adapter.Dispose();
                conn.Close();
                // Clearing CurrentCell leaves no cell selected after binding.
                dgv.CurrentCell = null;
            }
            catch (System.Exception ex)
            {
                Log.SaveErrorLog("绑定KeywordsRank -> " + ex.Message);
            }
        }

        /// <summary>
        /// 获取自增ID值
        /// </summary>
        /// <returns>返回值</returns>
        public int GetAutoAddNum()
        {
            int i = 0;

            try
            {
                using SQLiteConnection read_conn = new SQLiteConnection(DBSQLiteHelper.ConnectionSQLite());
                read_conn.SetPassword(CommonHelper.SQLITEPASSWORD);
                read_conn.Open();
                // SQLite uses limit 1 where the SQL Server class uses top 1. Highest rank_id 41
                // gives 42; an empty table gives 1.
                string strSql = "select rank_id from KeywordsRank order by rank_id desc limit 1";
                SQLiteCommand read_command = new SQLiteCommand(strSql, read_conn);
                using SQLiteDataReader read_reader = read_command.ExecuteReader();

                if (read_reader.Read())
                {
                    i = Int32.Parse(read_reader["rank_id"].ToString()) + 1;
                }
                else
                {
                    // 1 is used only when the table has no rows. A caught exception leaves 0,
                    // which the caller can tell apart from a real id.
                    i = 1;
                }
                read_reader.Dispose();
                read_conn.Close();
            }
            catch (System.Exception ex)
            {
                Log.SaveErrorLog("绑定KeywordsRank -> " + ex.Message);
            }

            return i;
        }

        /// <summary>
        /// 检测是否已存在数据库中
        /// </summary>
        /// <param name="strURL">域名地址</param>
        /// <returns>返回是否存在</returns>
        public bool CheckKeywordsRankIsExist(string strURL)
        {
            bool bExist = false;

            try
            {
                using SQLiteConnection read_conn = new SQLiteConnection(DBSQLiteHelper.ConnectionSQLite());
                read_conn.SetPassword(CommonHelper.SQLITEPASSWORD);
                read_conn.Open();
                string strSql = "select rank_id from KeywordsRank where web_url=@web_url";
                SQLiteCommand read_command = new SQLiteCommand(strSql, read_conn);
                // web_url is bound as a parameter, and a null URL is compared as an empty string.
                read_command.Parameters.AddWithValue("@web_url", strURL ?? "");
                using SQLiteDataReader read_reader = read_command.ExecuteReader();

                if (read_reader.Read())
                {
                    // Any matching row counts, and the rank_id found is not returned. If an error
                    // occurs, the result stays false.
                    bExist = true;
                }
                else
                {
                    bExist = false;
                }
                read_reader.Dispose();
                read_conn.Close();
            }
            catch (System.Exception ex)
            {
                Log.SaveErrorLog("检测是否已存在数据库中 -> " + ex.Message);
            }

            return bExist;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value">原始值</param>
        /// <returns>转义后的字符串</returns>
        private static string EscapeSqlText(object value)
        {
            // Null becomes an empty string, and each single quote is doubled, so the value stays
            // within its SQL literal.
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
