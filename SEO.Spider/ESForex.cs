using System;
using System.Text;

namespace SEO.Spider
{
    /// <summary>
    /// 外汇论坛相关采集
    /// </summary>
    public class ESForex
    {
        /// <summary>
        /// 采集网站中的链接内容
        /// </summary>
        /// <param name="strWebUrl">列表链接地址</param>
        /// <param name="strStartMarkString">列表匹配开始代码</param>
        /// <param name="strEndMarkString">列表匹配结束代码</param>
        /// <param name="rb">日志控件</param>
        /// <param name="strMainChannelID">主分类ID</param>
        /// <param name="strChannelID">分类ID</param>
        /// <param name="strWebName">采集名称</param>
        /// <param name="iCatchID">采集关键词ID</param>
        /// <param name="strWebCharset">采集网页编码</param>
        public static void AccordingURLGetNewsList(string strWebUrl, string strStartMarkString, string strEndMarkString,
           System.Windows.Forms.RichTextBox rb, string strMainChannelID, string strChannelID, string strWebName, int iCatchID, string strWebCharset)
        {
            try
            {
                SEO.Utility.WebClient wc = new SEO.Utility.WebClient();
                wc.Encoding = System.Text.Encoding.GetEncoding(strWebCharset);
                wc.OpenRead(strWebUrl);
                string strHTML = wc.RespHtml;
                
                System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(strStartMarkString + "(?<content>[\\s\\S]*)?" + strEndMarkString, System.Text.RegularExpressions.RegexOptions.Singleline);
                string strValue = r.Match(strHTML).Result("${content}");

                strValue = strValue.Replace("</li>", "|");

                string[] strContent = strValue.Split('|');
                for (int i = 0; i < strContent.Length; i++)
                {
                    try
                    {
                        string strContent1 = strContent[i];

                        string strEmail = System.Text.RegularExpressions.Regex.Match(strContent1, @"\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*").ToString();

                        //添加日志信息
                        SEO.Utility.PublicValue.SaveMessage(System.DateTime.Now.ToString("MM-dd HH:mm:ss") + " 已采集到Email -> " + strEmail);
                        rb.Text = SEO.Utility.PublicValue.GetMessage();

                        SEO.DAL.ESEmailsDAL dal = new SEO.DAL.ESEmailsDAL();
                        
                        if (!dal.CheckEmailAddressIsExist(strEmail))
                        {
                            if (String.IsNullOrEmpty(strEmail))
                            {
                                continue;
                            }

                            SEO.Model.ESEmails model = new SEO.Model.ESEmails();
                            //生成新的自动ID
                            int iID = dal.GetAutoAddNum();

                            model.EmailID = iID; //用户ID
                            model.EmailAddress = strEmail; //用户邮箱地址
                            //外汇通经纪商的
                            model.Keywords = "外汇通经纪商"; //相关关键词

                            model.EmailSource = strWebUrl; //邮件来源

                            SEO.BLL.ESEmailsBLL bll = new SEO.BLL.ESEmailsBLL();
                            
                            bll.InsertESEmailsBLL(model);
                        }
                        else
                        {
                            continue;
                        }
                    }
                    catch (Exception ex)
                    {
                        //记录日志
                        SEO.Utility.Log.SaveErrorLog("匹配电子邮件失败,错误信息：" + ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                string strErrMsg = "文章列表抓取匹配失败，主分类ID：" + strMainChannelID
                                + "，子分类ID：" + strChannelID
                                + "\r\n" + ex.Message;
                //写日志
                SEO.Utility.PublicValue.SaveMessage(System.DateTime.Now.ToString("MM-dd HH:mm:ss") + " 【" + strWebName + "】列表地址抓取失败！");
                rb.Text = SEO.Utility.PublicValue.GetMessage();
            }
        }
    }
}
