/*
 * Reads and writes rows of the Articles table through connections built from
 * DBHelper.ConnectionDalvaRa() or through DBHelper.ExecuteSql. Each read opens its own connection,
 * maps every row by column name onto a new Articles object, and returns the list. Write methods
 * return whatever DBHelper.ExecuteSql returns, or 0 when it throws. Every method catches its own
 * exceptions and logs them through Log.SaveErrorLog instead of rethrowing, so callers only see an
 * empty or short result. BindArticlesDAL loads a query into a DataSet and hands its default view
 * to a DataGridView.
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
    /// 数据库文章表原型
    /// </summary>
    public class ArticlesDAL
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubling each single quote lets a value sit between quotes in a SQL literal, e.g.
            // O'Neil becomes O''Neil; null becomes an empty string, so nothing ever stores NULL
            // through this path.
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// 读出Articles信息
        /// </summary>
        public List<Articles> GetAllArticlesDAL()
        {
            List<Articles> lisArticles = new List<Articles>();
            string strSql = "select * from Articles";

            // If any row fails to convert, the exception skips the rest of the loop, so the caller
            // gets only the rows mapped before the bad one, with no other signal than the log
            // entry.
            try
            {
                using SqlConnection cnn = new SqlConnection(DBHelper.ConnectionDalvaRa());
                cnn.Open();
                SqlCommand cmd = new SqlCommand(strSql, cnn);
                using SqlDataReader sdr = cmd.ExecuteReader();
                while (sdr.Read())
                {
                    Articles tb = new Articles();

                    // A NULL column reads as DBNull, whose ToString() is an empty string;
                    // int.Parse then throws FormatException, which lands in the catch below.
                    tb.ArticleId = int.Parse(sdr["article_id"].ToString());
                    tb.ArticleTitle = sdr["article_title"].ToString();
                    tb.ArticleAuthor = sdr["article_author"].ToString();
                    tb.ArticleType = sdr["article_type"].ToString();
                    tb.ArticleContent = sdr["article_content"].ToString();
                    tb.PostStatus =  int.Parse(sdr["post_status"].ToString());
                    tb.ClickNum = int.Parse(sdr["click_num"].ToString());
                    // The value goes through ToString() and back to DateTime, so it is parsed with
                    // the current culture's date format.
                    tb.AddDate =  Convert.ToDateTime(sdr["add_date"].ToString());

                    lisArticles.Add(tb);

                }
                sdr.Dispose();
                cnn.Close();
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("绑定Articles -> " + ex.Message);
            }

            return lisArticles;
        }


        /// <summary>
        /// 按条件读出Articles信息
        /// </summary>
        public List<Articles> GetArticlesByWhereDAL(string strSql)
        {
            // strSql runs exactly as given and must return article_id, article_title,
            // article_author, article_type, article_content, post_status, click_num and add_date,
            // because the reader looks each one up by name and a missing column throws.
            List<Articles> lisArticles = new List<Articles>();            

            try
            {
                using SqlConnection cnn = new SqlConnection(DBHelper.ConnectionDalvaRa());
                cnn.Open();
                SqlCommand cmd = new SqlCommand(strSql, cnn);
                using SqlDataReader sdr = cmd.ExecuteReader();
                while (sdr.Read())
                {
                    Articles tb = new Articles();

                    tb.ArticleId = int.Parse(sdr["article_id"].ToString());
                    tb.ArticleTitle = sdr["article_title"].ToString();
                    tb.ArticleAuthor = sdr["article_author"].ToString();
                    tb.ArticleType = sdr["article_type"].ToString();
                    tb.ArticleContent = sdr["article_content"].ToString();
                    tb.PostStatus = int.Parse(sdr["post_status"].ToString());
                    tb.ClickNum =  int.Parse(sdr["click_num"].ToString());
                    tb.AddDate = Convert.ToDateTime(sdr["add_date"].ToString());

                    lisArticles.Add(tb);
                }
                sdr.Dispose();
                cnn.Close();
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("绑定Articles -> " + ex.Message);
            }

            return lisArticles;
        }

        /// <summary>
        /// 插入Articles信息数据
        /// </summary>
        public int InsertArticlesDAL(Articles asnew)
        {
            int count = 0;

            // Only title, author, type, content and post_status are written; article_id, click_num
            // and add_date are left to whatever the table supplies. PostStatus is an int, so it
            // goes in unquoted.
            string strSql = "insert into Articles(article_title,article_author,article_type," +
                 "article_content,post_status)  values('" + SqlText(asnew.ArticleTitle) + "','" + SqlText(asnew.ArticleAuthor) + "','" + SqlText(asnew.ArticleType) + "','" + SqlText(asnew.ArticleContent) + "'," + asnew.PostStatus + ")";

            try
            {
                count = DBHelper.ExecuteSql(strSql);
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("绑定Articles -> " + ex.Message);
            }

            return count;
        }

        /// <summary>
        /// 删除Articles数据
        /// </summary>
        public int DeleteArticlesDAL(string strSql)
        {
            int count = 0;
            try
            {
                // The caller supplies the whole statement. This method only runs it and turns an
                // exception into a 0 result.
                count = DBHelper.ExecuteSql(strSql);
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("绑定Articles -> " + ex.Message);
            }

            return count;
        }

        /// <summary>
        /// 修改Articles数据
        /// </summary>
        public int UpdateArticlesDAL(Articles asnew)
        {
            int count = 0;
            // Only the click counter changes, e.g. click_num 5 becomes 6 for the row whose
            // article_id matches. Every other property of asnew is ignored.
            string strSql = "update Articles set click_num=click_num+1 where article_id=" + asnew.ArticleId;
            try
            {
                count = DBHelper.ExecuteSql(strSql);
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("绑定Articles -> " + ex.Message);
            }

            return count;
        }

        /// <summary>
        /// 绑定列表数据
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="strSql"></param>
        public void BindArticlesDAL(DataGridView dgv, string strSql)
        {
            try
            {
                // With auto-generation off, the grid shows only the columns already defined on it,
                // filled by matching DataPropertyName against the query's column names.
                dgv.AutoGenerateColumns = false;
                using SqlConnection cnn = new SqlConnection(DBHelper.ConnectionDalvaRa());
                cnn.Open();
                SqlCommand cmd = new SqlCommand(strSql, cnn);
                using SqlDataAdapter da = new SqlDataAdapter(cmd);
                DataSet ds = new DataSet();
                da.Fill(ds, "Articles");

                // Binding to the table's DefaultView lets the grid sort through the view without
                // touching the DataTable's row order.
                dgv.DataSource = ds.Tables["Articles"].DefaultView;

                da.Dispose();
                cnn.Close();
                //添加数据后，表格无法选中首行
                dgv.CurrentCell = null;
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("绑定Articles -> " + ex.Message);
            }
        }       
       
    }
}
