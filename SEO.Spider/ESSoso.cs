using System;
using System.Text;

namespace SEO.Spider
{
    /// <summary>
    /// 采集搜搜搜索
    /// </summary>
    public class ESSoso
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
           System.Windows.Forms.RichTextBox rb, string strMainChannelID, string strChannelID, string strWebName, int iCatchID, string strWebCharset, bool bAPISoft)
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
                    string strEmail = "";
                    string strCont = "";
                    try
                    {
                        strCont = strContent[i];

                        strEmail = System.Text.RegularExpressions.Regex.Match(strCont, @"\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*").ToString();
                        
                        if (!string.IsNullOrEmpty(strEmail))
                        {
                            SEO.DAL.ESEmailsDAL dal = new SEO.DAL.ESEmailsDAL();
                            
                            if (!dal.CheckEmailAddressIsExist(strEmail))
                            {
                                //添加日志信息
                                SEO.Utility.PublicValue.SaveMessage(System.DateTime.Now.ToString("MM-dd HH:mm:ss") + " 已采集到Email -> " + strEmail);
                                //去掉字母前面中文
                                strEmail = System.Text.RegularExpressions.Regex.Replace(strEmail, @"[\u4e00-\u9fa5]+", "");
                                SEO.Spider.ESEmails.InsertEmails(strEmail, strWebName, strWebUrl, bAPISoft);
                            }
                            else
                            {
                                continue;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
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
