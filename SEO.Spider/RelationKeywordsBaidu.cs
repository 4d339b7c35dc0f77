/*
 * Downloads a Baidu results page, cuts out its related-search block between markers given by the
 * caller, and stores each related keyword in the local database. AccordingURLGetResultList fetches
 * the page and cuts the block, then hands it to GetSearchResultsByLinks. That method splits the
 * block into keywords, skips duplicates and empty items, and inserts the rest, optionally only
 * those that contain the seed keyword. Progress lines go into the shared PublicValue message log,
 * and the whole log is copied into the given RichTextBox after every step.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using SEO.Utility;
using System.Windows.Forms;

namespace SEO.Spider
{
    /// <summary>
    /// 百度搜索相关关键词
    /// </summary>
    public partial class RelationKeywordsBaidu
    {
        /// <summary>
        /// Read from config.ini in the application's start-up folder. Its OPTION/contain setting
        /// decides whether the seed-keyword filter applies.
        /// </summary>
        private SEO.Utility.IniFile iniFile;

        public RelationKeywordsBaidu()
        {
            iniFile = new IniFile(Application.StartupPath + "\\config.ini");
        }


        /// <summary>
        /// 按照网址抓取相关搜索结果列表
        /// 根据地址抓取搜索的结果列表
        /// </summary>
        /// <param name="strWebUrl">抓取的链接地址</param>
        /// <param name="strStartMarkString">开始的标识</param>
        /// <param name="strEndMarkString">结束的标识</param>
        /// <param name="rb">显示的位置</param>
        public void AccordingURLGetResultList(string strWebUrl, string strStartMarkString, string strEndMarkString, RichTextBox rb, string strKeywordsName)
        {
            try
            {
                SEO.Utility.WebClient wc = new SEO.Utility.WebClient();
                wc.Encoding = System.Text.Encoding.GetEncoding("utf-8");
                wc.OpenRead(strWebUrl);
                string strHtml = wc.RespHtml;

                // The markers are inserted as raw regex text, so the caller must escape any regex
                // metacharacters in them; the capture runs to the last end marker.
                Regex Regexstart = new Regex(strStartMarkString + "(?<content>[\\s\\S]*)?" + strEndMarkString, RegexOptions.Singleline);

                string strGetResult = Regexstart.Match(strHtml).Result("${content}");

                GetSearchResultsByLinks(strGetResult, rb, strKeywordsName);


            }
            catch (Exception ex)
            {
                string strMessage = "百度搜索结果列表抓取匹配失败，关键词：" + strKeywordsName + "\r\n" + ex.Message;
                SEO.Utility.Log.SaveErrorLog("抓取百度搜索结果入口 -> " + strMessage);
            }
        }

        /// <summary>
        /// 获取网页地址列表
        /// </summary>
        /// <param name="strGetHtmlContent"></param>
        /// <param name="rb"></param>
        public void GetSearchResultsByLinks(string strGetHtmlContent, RichTextBox rb, string strKeywordsName)
        {
            try
            {
                // Closing anchor tags become pipes before the markup is stripped, so each
                // related-search link ends up as one pipe-terminated item.
                strGetHtmlContent = strGetHtmlContent.Replace("</a>", "|");
                strGetHtmlContent = StringHelper.CleanHtml(strGetHtmlContent);
                strGetHtmlContent = strGetHtmlContent.Replace("相关搜索", "");
                strGetHtmlContent = strGetHtmlContent.Replace("\r", "");
                strGetHtmlContent = strGetHtmlContent.Replace("\n", "");
                strGetHtmlContent = strGetHtmlContent.Replace("\t", "");
                // Drops the final character, which should be the pipe after the last link:
                // "a|b|c|" becomes "a|b|c" and splits into three keywords. An empty block throws
                // here, and the outer catch logs it.
                strGetHtmlContent = strGetHtmlContent.Substring(0, strGetHtmlContent.Length - 1);
                string[] strGetRelationKeywords = strGetHtmlContent.Split('|');


                for (int i = 0; i < strGetRelationKeywords.Length; i++)
                {
                    string strRelationKeywords = strGetRelationKeywords[i];
                    PublicValue.SaveMessage(DateTime.Now.ToString("MM-dd HH:mm:ss") + " 正在分析 " + strRelationKeywords + " ...");
                    rb.Text = PublicValue.GetMessage();
                    string strMessages = "";

                    try
                    {
                        // The duplicate check runs before the empty check, so an empty item is
                        // looked up in the database first.
                        DAL.RelationKeywordsDAL RelationKeywordsDAL = new DAL.RelationKeywordsDAL();
                        //按照配置文件进行添加关键词
                        if (RelationKeywordsDAL.CheckRelationKeywordsIsExist(strRelationKeywords))
                        {
                            strMessages = "关键词重复！";

                        }
                        else if (string.IsNullOrEmpty(strRelationKeywords)) 
                        {
                            strMessages = "关键词为空！";
                        }
                        else
                        {
                            // Only the value "1" turns the filter on; a missing key yields "", and
                            // then every keyword is inserted.
                            string strIsContains = iniFile.GetString("OPTION", "contain", "");
                            if (strIsContains == "1")
                            {
                                // The containment test is case-sensitive and uses the trimmed seed
                                // keyword.
                                if (strRelationKeywords.Contains(strKeywordsName.Trim()))
                                {
                                    Model.RelationKeywords modelRelationKeywords = new Model.RelationKeywords();
                                    modelRelationKeywords.KeyID = RelationKeywordsDAL.GetAutoAddNum();
                                    modelRelationKeywords.KeyName = strRelationKeywords;
                                    modelRelationKeywords.IsCatch = 0;

                                    SEO.BLL.RelationKeywordsBLL BLLRelationKeywords = new SEO.BLL.RelationKeywordsBLL();
                                    BLLRelationKeywords.InsertRelationKeywordsBLL(modelRelationKeywords);
                                    strMessages = "成功加入！";
                                }
                                else
                                {
                                    strMessages = "不含关键词，未加入！";
                                }
                            }
                            else
                            {
                                Model.RelationKeywords modelRelationKeywords = new Model.RelationKeywords();
                                modelRelationKeywords.KeyID = RelationKeywordsDAL.GetAutoAddNum();
                                modelRelationKeywords.KeyName = strRelationKeywords;
                                modelRelationKeywords.IsCatch = 0;

                                SEO.BLL.RelationKeywordsBLL BLLRelationKeywords = new SEO.BLL.RelationKeywordsBLL();
                                BLLRelationKeywords.InsertRelationKeywordsBLL(modelRelationKeywords);
                                strMessages = "成功加入！";
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure on one keyword is logged and reported without stopping the
                        // rest of the loop.
                        strMessages = "加入失败！";
                        SEO.Utility.Log.SaveErrorLog("添加RelationKeywords数据到本地Sqlite数据库 -> " + ex.Message);
                    }

                    // Status lines use a minutes:seconds stamp, which is shorter than the
                    // month-to-second stamp on the line that announces each keyword.
                    PublicValue.SaveMessage("\r\n" + DateTime.Now.ToString("mm:ss") + " 状态：" + strMessages);
                    rb.Text = PublicValue.GetMessage();



                }

            }
            catch (Exception ex)
            {
                SEO.Utility.Log.SaveErrorLog("获取网页地址列表 ->" + ex.Message);
            }


        }
    }
}
