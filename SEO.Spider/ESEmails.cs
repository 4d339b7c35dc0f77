using SEO.BLL;
using System;
using System.Linq;

namespace SEO.Spider
{
    /// <summary>
    /// 接口接入不使用重新编写逻辑
    /// </summary>
    public class ESEmails
    {
        public static int iNum = 0;
        public static void InsertEmails(string strEmail, string strKeywordName, string strWebUrl, bool bAPISoft)
        {
            string strEm = "";
            try
            {
                SEO.DAL.ESEmailsDAL dal = new SEO.DAL.ESEmailsDAL();
                int iID = dal.GetAutoAddNum();

                SEO.Model.ESEmails model = new SEO.Model.ESEmails();
                model.EmailID = iID; //用户ID
                model.EmailAddress = strEmail.ToLower(); //用户邮箱地址
                model.Keywords = strKeywordName; //相关关键词
                model.EmailSource = strWebUrl; //邮件来源网址

                SEO.BLL.ESEmailsBLL bll = new ESEmailsBLL();
                //插入到本地数据库中
                bll.InsertESEmailsBLL(model);

                if (bAPISoft)
                {
                    //取得当前用户ID
                    int iUserID = int.Parse(SEO.Utility.PublicValue.GetPublicValue());
                    //当最大分组没有时，就添加一个新的分组
                    if (iNum % 3000 == 0 && iNum == 0)
                    {
                        //添加一个新的分组
                        APIInsertGroup("zalvemex-email-group-" + DateTime.Now.ToString("yyyyMMddHHmm"), iUserID);
                    }
                    //添加电子邮件
                    APIInsertEMails(strEmail, iUserID, APIGetMaxGroupID());
                    iNum++;
                  
                    strEm = strEmail + "," + iUserID + "," + APIGetMaxGroupID() + ",";
                }
            }
            catch (Exception ex)
            {
                SEO.Utility.Log.SaveErrorLog("添加采集过来的电子邮件：" + ex.Message + "," + strEm);
            }
        }

        /// <summary>
        /// 保存电子邮件到接口系统中
        /// </summary>
        /// <param name="strEmail"></param>
        public static void APIInsertEMails(string strEmail, int iUserID, int iGroupID)
        {
            try
            {
                string strAPIConn = SEO.Utility.PublicValue.GetNewsValue();

                // 创建SQLITE连接字符串
                System.Data.SQLite.SQLiteConnection sqlconn = new System.Data.SQLite.SQLiteConnection(strAPIConn);
                // 设置密码
                sqlconn.SetPassword(SEO.Utility.CommonHelper.SQLITEPASSWORD);
                // 打开连接
                sqlconn.Open();

                // 插入语句
                string strSql = "insert into Emails(mail_id,mail_email,user_id,group_id) "
                + " values(" + APIEmailsGetAutoAddNum() + ",@mail_email," + iUserID + "," + iGroupID + ")";

                // 创建SQLITE语句
                System.Data.SQLite.SQLiteCommand sqlcmd = new System.Data.SQLite.SQLiteCommand(strSql, sqlconn);
                sqlcmd.Parameters.AddWithValue("@mail_email", strEmail);
                // 执行SQL
                sqlcmd.ExecuteNonQuery();

                // 关闭连接
                sqlconn.Close();
            }
            catch (Exception ex)
            {
                SEO.Utility.Log.SaveErrorLog("插入电子邮件 -> " + ex.Message);
            }
        }

        /// <summary>
        /// 从接口软件的SQLITE数据库的中获取最大的ID值
        /// </summary>
        /// <returns></returns>
        public static int APIEmailsGetAutoAddNum()
        {
            int iID = 0;
            try
            {
                string strAPIConn = SEO.Utility.PublicValue.GetNewsValue();

                // 创建SQLITE连接字符串
                System.Data.SQLite.SQLiteConnection sqlconn = new System.Data.SQLite.SQLiteConnection(strAPIConn);
                // 设置密码
                sqlconn.SetPassword(SEO.Utility.CommonHelper.SQLITEPASSWORD);
                // 打开连接
                sqlconn.Open();

                // 查询语句
                string strSql = "select mail_id from Emails order by mail_id desc limit 1";

                // 创建SQLITE语句
                System.Data.SQLite.SQLiteCommand sqlcmd = new System.Data.SQLite.SQLiteCommand(strSql, sqlconn);
                // 执行SQL
                System.Data.SQLite.SQLiteDataReader read = sqlcmd.ExecuteReader();
                if (read.Read())
                {
                    iID = int.Parse(read["mail_id"].ToString()) + 1;
                }
                else
                {
                    iID = 1;
                }

                read.Dispose();

                // 关闭连接
                sqlconn.Close();
            }
            catch (System.Exception ex)
            {
                SEO.Utility.Log.SaveErrorLog("Emails获取最大ID -> " + ex.Message);
            }
            return iID;
        }

        /// <summary>
        /// 添加分组到接口对应的表中
        /// </summary>
        /// <param name="strGroupName">分组名称</param>
        /// <param name="iUserID">用户ID</param>
        public static void APIInsertGroup(string strGroupName, int iUserID)
        {
            try
            {
                string strAPIConn = SEO.Utility.PublicValue.GetNewsValue();

                // 创建SQLITE连接字符串
                System.Data.SQLite.SQLiteConnection sqlconn = new System.Data.SQLite.SQLiteConnection(strAPIConn);
                // 设置密码
                sqlconn.SetPassword(SEO.Utility.CommonHelper.SQLITEPASSWORD);
                // 打开连接
                sqlconn.Open();

                // 插入语句
                string strSql = "insert into EmailGroup(group_id,group_name,user_id,add_date) "
                + " values(" + APIGroupGetAutoAddNum() + ",@group_name," + iUserID + ",datetime('now','localtime'))";

                // 创建SQLITE语句
                System.Data.SQLite.SQLiteCommand sqlcmd = new System.Data.SQLite.SQLiteCommand(strSql, sqlconn);
                sqlcmd.Parameters.AddWithValue("@group_name", strGroupName);
                // 执行SQL
                sqlcmd.ExecuteNonQuery();

                // 关闭连接
                sqlconn.Close();
            }
            catch (Exception ex)
            {
                SEO.Utility.Log.SaveErrorLog("插入分组名称 -> " + ex.Message);
            }
        }

        /// <summary>
        /// 从接口软件的SQLITE数据库的中获取最大的ID值
        /// </summary>
        /// <returns></returns>
        public static int APIGroupGetAutoAddNum()
        {
            int iID = 0;
            try
            {
                string strAPIConn = SEO.Utility.PublicValue.GetNewsValue();

                // 创建SQLITE连接字符串
                System.Data.SQLite.SQLiteConnection sqlconn = new System.Data.SQLite.SQLiteConnection(strAPIConn);
                // 设置密码
                sqlconn.SetPassword(SEO.Utility.CommonHelper.SQLITEPASSWORD);
                // 打开连接
                sqlconn.Open();

                // 查询语句
                string strSql = "select group_id from EmailGroup order by group_id desc limit 1";

                // 创建SQLITE语句
                System.Data.SQLite.SQLiteCommand sqlcmd = new System.Data.SQLite.SQLiteCommand(strSql, sqlconn);
                // 执行SQL
                System.Data.SQLite.SQLiteDataReader read = sqlcmd.ExecuteReader();
                if (read.Read())
                {
                    iID = int.Parse(read["group_id"].ToString()) + 1;
                }
                else
                {
                    iID = 1;
                }

                read.Dispose();

                // 关闭连接
                sqlconn.Close();
            }
            catch (System.Exception ex)
            {
                SEO.Utility.Log.SaveErrorLog("Group获取最大ID -> " + ex.Message);
            }
            return iID;
        }

        /// <summary>
        /// 获取接口软件的SQLITE数据库的中获取最大的ID值
        /// </summary>
        /// <returns></returns>
        public static int APIGetMaxGroupID()
        {
            int iID = 0;
            try
            {
                string strAPIConn = SEO.Utility.PublicValue.GetNewsValue();

                // 创建SQLITE连接字符串
                System.Data.SQLite.SQLiteConnection sqlconn = new System.Data.SQLite.SQLiteConnection(strAPIConn);
                // 设置密码
                sqlconn.SetPassword(SEO.Utility.CommonHelper.SQLITEPASSWORD);
                // 打开连接
                sqlconn.Open();

                // 查询语句
                string strSql = "select group_id from EmailGroup order by group_id desc limit 1";

                // 创建SQLITE语句
                System.Data.SQLite.SQLiteCommand sqlcmd = new System.Data.SQLite.SQLiteCommand(strSql, sqlconn);
                // 执行SQL
                System.Data.SQLite.SQLiteDataReader read = sqlcmd.ExecuteReader();
                if (read.Read())
                {
                    iID = int.Parse(read["group_id"].ToString());
                }
                else
                {
                    iID = 1;
                }

                read.Dispose();

                // 关闭连接
                sqlconn.Close();
            }
            catch (System.Exception ex)
            {
                SEO.Utility.Log.SaveErrorLog("Group获取最大ID -> " + ex.Message);
            }
            return iID;
        }
    }
}
