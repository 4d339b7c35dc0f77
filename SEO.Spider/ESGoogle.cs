using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SEO.BLL;
using SEO.Model;
using SEO.DAL;
using SEO.Utility;

namespace SEO.Spider
{
    /// <summary>
    /// ESGoogle
    /// </summary>
    public class ESGoogle
    {
        public static void AccordingURLGetNewsList(string strWebUrl, string strStartMarkString, string strEndMarkString, RichTextBox rb, string strMainChannelID, string strChannelID, string strWebName, int iCatchID, string strWebCharset, bool bAPISoft)
        {
            try
            {
                WebClient wc = new WebClient();
                wc.Encoding = System.Text.Encoding.GetEncoding(strWebCharset);
                wc.OpenRead(strWebUrl);
                string strGetHtmlCode = wc.RespHtml;

                //匹配搜索到的数据
                string strGetHtmlContent = strGetHtmlCode;

                strGetHtmlContent = strGetHtmlContent.Replace("GsearchResultClass", "|");

                string[] arrStr = strGetHtmlContent.Split('|'); //按行分割
                for (int i = 0; i < arrStr.Length; i++)
                {
                    try
                    {
                        string strEmail = arrStr[i];

                        //匹配邮箱
                        strEmail = Regex.Match(strEmail, @"\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*").ToString();

                        if (!string.IsNullOrEmpty(strEmail))
                        {
                            ESEmailsDAL _ese = new ESEmailsDAL();

                            if (!_ese.CheckEmailAddressIsExist(strEmail))
                            {
                                PublicValue.SaveMessage(DateTime.Now.ToString("MM-dd HH:mm:ss") + " 已采集到Email -> " + strEmail);

                                //匹配用户名是中文
                                strEmail = System.Text.RegularExpressions.Regex.Replace(strEmail, "[\u4E00-\u9FA5]+", "");

                                //匹配是否合格的邮件地址
                                if(strEmail.Contains("@"))
                                {
                                    //邮箱用户名
                                    string[] strTempEmail = strEmail.Split('@');
                                    string strEmailUser = strTempEmail[0];

                                    if (!string.IsNullOrEmpty(strEmailUser))
                                    {
                                        ESEmails.InsertEmails(strEmail, strWebName, strWebUrl, bAPISoft);                                        
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.SaveErrorLog("匹配电子邮件失败,错误信息：" + ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                string strErrMsg = "文章列表抓取匹配失败，主分类ID：" + strMainChannelID + "，子分类ID：" + strChannelID + "\r\n" + ex.Message;
                PublicValue.SaveMessage(DateTime.Now.ToString("MM-dd HH:mm:ss") + " 【" + strWebName + "】列表地址抓取失败！");
                rb.Text = PublicValue.GetMessage();
            }
        }
    }
}
