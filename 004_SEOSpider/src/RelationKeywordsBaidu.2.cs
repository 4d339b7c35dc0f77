using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using SEO.BLL;
using SEO.Model;
using SEO.DAL;
using SEO.Utility;

namespace SEO.Spider
{
    /// <summary>
    /// 百度搜索相关关键词
    /// </summary>
    public class RelationKeywordsBaidu
    {
        private SEO.Utility.IniFile iniFile = new SEO.Utility.IniFile(Application.StartupPath + @"\config.ini");

        /// <summary>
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
                WebClient wc = new WebClient();
                //从此处主要是修改编码方式
                wc.Encoding = System.Text.Encoding.GetEncoding("utf-8");
                wc.OpenRead(strWebUrl);
                string strGetHtmlCode = wc.RespHtml;

                Regex regex = new Regex(strStartMarkString + "(?<content>[\\s\\S]*)?" + strEndMarkString, RegexOptions.Singleline);
                string strGetHtmlContent = regex.Match(strGetHtmlCode).Result("${content}");
                GetSearchResultsByLinks(strGetHtmlContent, rb, strKeywordsName);
            }
            catch (Exception ex)
            {
                string strErrMsg = "百度搜索结果列表抓取匹配失败，关键词：" + strKeywordsName + "\r\n" + ex.Message;
                Log.SaveErrorLog("抓取百度搜索结果入口 -> " + strErrMsg);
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

                strGetHtmlContent = strGetHtmlContent.Replace("</a>", "|");
                strGetHtmlContent = SEO.Utility.StringHelper.CleanHtml(strGetHtmlContent);
                strGetHtmlContent = strGetHtmlContent.Replace("相关搜索", "");
                strGetHtmlContent = strGetHtmlContent.Replace("\r", "");
                strGetHtmlContent = strGetHtmlContent.Replace("\n", "");
                strGetHtmlContent = strGetHtmlContent.Replace("\t", "");
                strGetHtmlContent = strGetHtmlContent.Substring(0, strGetHtmlContent.Length - 1);

                string[] arrStr = strGetHtmlContent.Split('|'); //按行分割
                for (int i = 0; i < arrStr.Length; i++)
                {
                    string strKeywords = arrStr[i];

                    PublicValue.SaveMessage(Convert.ToDateTime(DateTime.Now).ToString("MM-dd HH:mm:ss") + " 正在分析 " + strKeywords + " ...");
                    rb.Text = PublicValue.GetMessage();

                    string strMsg = "";

                    try
                    {
                        RelationKeywordsDAL _dal = new RelationKeywordsDAL();

                        if (_dal.CheckKeywordsDayRankIsExist(strKeywords))
                        {
                            strMsg = "关键词重复！";
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(strKeywords))
                            {
                                strMsg = "关键词为空！";
                            }
                            else
                            {
                                //是否采集关键词相关
                                string strCatchType = iniFile.GetString("OPTION", "contain", "");
                                if (strCatchType == "1")
                                {
                                    if (strKeywords.Contains(strKeywordsName.Trim()))
                                    {
                                        //获取一个新的Model
                                        RelationKeywords _Model = new RelationKeywords();
                                        _Model.KeyID = _dal.GetAutoAddNum();
                                        _Model.KeyName = strKeywords;
                                        _Model.IsCatch = 0;

                                        //创建一个信息的业务层
                                        RelationKeywordsBLL _rkw = new RelationKeywordsBLL();
                                        _rkw.InsertRelationKeywordsBLL(_Model);
                                    }
                                }
                                else
                                {
                                    //获取一个新的Model
                                    RelationKeywords _Model = new RelationKeywords();
                                    _Model.KeyID = _dal.GetAutoAddNum();
                                    _Model.KeyName = strKeywords;
                                    _Model.IsCatch = 0;

                                    //创建一个信息的业务层
                                    RelationKeywordsBLL _rkw = new RelationKeywordsBLL();
                                    _rkw.InsertRelationKeywordsBLL(_Model);
                                }

                                strMsg = "成功加入！";
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        strMsg = "加入失败！";
                        Log.SaveErrorLog("添加RelationKeywords数据到本地Sqlite数据库 -> " + ex.Message);
                    }

                    PublicValue.SaveMessage("\r\n" + Convert.ToDateTime(DateTime.Now).ToString("mm:ss") + " 状态：" + strMsg);
                    rb.Text = PublicValue.GetMessage();
                }
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("获取网页地址列表 ->" + ex.Message);
            }
        }
    }
}
