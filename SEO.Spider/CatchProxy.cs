/*
 * Scrapes a proxy-list web page and saves each new proxy IP and port into the local database. The
 * page is cut between markers given by the caller, and table row and cell ends become $ and |
 * separators before the markup is stripped. The first two cells of each row are read as IP and
 * port. Progress goes to the shared PublicValue log, which is mirrored into the given RichTextBox.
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
    /// 抓取代理
    /// </summary>
    public partial class CatchProxy
    {
        /// <summary>
        /// 按照网址抓取代理服务器
        /// 根据地址抓取搜索的结果列表
        /// </summary>
        /// <param name="strWebUrl">抓取的链接地址</param>
        /// <param name="strStartMarkString">开始的标识</param>
        /// <param name="strEndMarkString">结束的标识</param>
        /// <param name="rb">显示的位置</param>
        /// <param name="strKeywordsName">搜索的关键词</param>
        public void AccordingURLGetResultList(string strWebUrl, string strStartMarkString, string strEndMarkString, RichTextBox rb, string strKeywordsName)
        {
            try
            {
                SEO.Utility.WebClient wc = new SEO.Utility.WebClient();
                wc.Encoding = System.Text.Encoding.GetEncoding("gb18030");
                wc.OpenRead(strWebUrl);
                string strHtml = wc.RespHtml;

                Regex Regexstart = new Regex(strStartMarkString + "(?<content>[\\s\\S]*)?" + strEndMarkString, RegexOptions.Singleline);

                string strGetResult = Regexstart.Match(strHtml).Result("${content}");
                
                // Row and cell ends are marked before the tags are removed, because otherwise
                // CleanHtml would run all the cells together.
                strGetResult = strGetResult.Replace("</td>", "|");
                strGetResult = strGetResult.Replace("</tr>", "$");
                strGetResult = StringHelper.ClearIframeAndScript(strGetResult);
                strGetResult = StringHelper.CleanHtml(strGetResult);
                
                strGetResult = strGetResult.Replace("\r", "");
                strGetResult = strGetResult.Replace("\n", "");
                strGetResult = strGetResult.Replace("\t", "");
                // All spaces are removed, so no cell keeps padding and the header text below
                // matches exactly.
                strGetResult = strGetResult.Replace(" ", "");
                
                // Removes the header row, which after the steps above reads exactly as this
                // string.
                strGetResult = strGetResult.Replace("IP|端口|类型|查询|地址|$", "");

                string[] strGetResults = strGetResult.Split('$');
                for (int i = 0; i <strGetResults.Length; i++)
                {
                    string strResult = strGetResults[i];
                    // Rows that contain "vary", the empty row after the last "$", and rows with fewer
                    // than two cells (no "|") are skipped and not saved.
                    if (strResult.Contains("vary") || strResult == "" || !strResult.Contains("|"))
                    {
                    }
                    else
                    {
                        string[] strResults = strResult.Split('|');
                        string proxyIP = strResults[0];
                        string port = strResults[1];
                        
                        PublicValue.SaveMessage(DateTime.Now.ToString("MM-dd HH:mm:ss") + " 已抓取到代理服务器 -> " + proxyIP);
                        rb.Text = PublicValue.GetMessage();

                        DAL.ProxyDAL proxyDAL = new DAL.ProxyDAL();
                        // Duplicates are judged by IP alone, so the same IP with a different port
                        // is not added.
                        if (!proxyDAL.CheckProxyIPIsExist(proxyIP))
                        {
                            try
                            {
                                SEO.BLL.ProxyBLL BLLProxyIP = new SEO.BLL.ProxyBLL();
                                Model.ProxyIP modelProxyIP = new Model.ProxyIP();
                                modelProxyIP.ProxyID = proxyDAL.GetAutoAddNum();
                                modelProxyIP.ProxyIPAddress = proxyIP;
                                // A port that is not a whole number makes int.Parse throw; the
                                // inner catch logs it, and the loop goes on.
                                modelProxyIP.ProxyPort = int.Parse(port);
                                BLLProxyIP.InsertProxyIPBLL(modelProxyIP);
                            }
                            catch (Exception ex)
                            {
                                SEO.Utility.Log.SaveErrorLog("ProxyIP加入数据库 -> " + ex.Message);
                            }
                        }
                    }
                    
                }
                
            }
            catch (Exception ex)
            {
                string strMessage = "百度搜索结果列表抓取匹配失败，关键词：" + strKeywordsName + "\r\n" + ex.Message;
                SEO.Utility.Log.SaveErrorLog("抓取百度搜索结果入口 -> " + strMessage);
            }
        }
    }
}
