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
    /// 抓取代理
    /// </summary>
    public class CatchProxy
    {
        /// <summary>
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
                WebClient wc = new WebClient();
                //从此处主要是修改编码方式
                wc.Encoding = System.Text.Encoding.GetEncoding("gb18030");
                wc.OpenRead(strWebUrl);
                string strGetHtmlCode = wc.RespHtml;

                //匹配串
                Regex regex = new Regex(strStartMarkString + "(?<content>[\\s\\S]*)?" + strEndMarkString, RegexOptions.Singleline);
                string strTemp = regex.Match(strGetHtmlCode).Result("${content}");

                strTemp = strTemp.Replace("</td>", "|");
                strTemp = strTemp.Replace("</tr>", "$");

                //清除iframe和script模块
                strTemp = StringHelper.ClearIframeAndScript(strTemp);
                strTemp = StringHelper.CleanHtml(strTemp);
                strTemp = strTemp.Replace("\r", "");
                strTemp = strTemp.Replace("\n", "");
                strTemp = strTemp.Replace("\t", "");
                strTemp = strTemp.Replace(" ", "");
                strTemp = strTemp.Replace("IP|端口|类型|查询|地址|$", "");

                string[] arrStr = strTemp.Split('$');
                for (int i = 0; i < arrStr.Length; i++)
                {
                    string strlinedata = arrStr[i].ToString();

                    if(strlinedata.Contains("vary"))
                    {
                        continue;
                    }

                    string[] arrTemp = strlinedata.Split('|');
                    string strProxyIP = arrTemp[0];
                    string strProxyPort = arrTemp[1];


                    PublicValue.SaveMessage(Convert.ToDateTime(DateTime.Now).ToString("MM-dd HH:mm:ss") + " 已抓取到代理服务器 -> " + strProxyIP);

                    rb.Text = PublicValue.GetMessage();

                    ProxyDAL _ProxyDAL = new ProxyDAL();

                    //如果有重复的就过滤掉
                    if (!_ProxyDAL.CheckProxyIPIsExist(strProxyIP))
                    {
                        try
                        {
                            ProxyBLL _ProxyBLL = new ProxyBLL();

                            //获取一个新的Model
                            ProxyIP _Model = new ProxyIP();
                            _Model.ProxyID = _ProxyDAL.GetAutoAddNum();
                            _Model.ProxyIPAddress = strProxyIP;
                            _Model.ProxyPort = int.Parse(strProxyPort);
                            _ProxyBLL.InsertProxyIPBLL(_Model);
                        }
                        catch (Exception ex)
                        {
                            Log.SaveErrorLog("ProxyIP加入数据库 -> " + ex.Message);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string strErrMsg = "百度搜索结果列表抓取匹配失败，关键词：" + strKeywordsName + "\r\n" + ex.Message;
                Log.SaveErrorLog("抓取百度搜索结果入口 -> " + strErrMsg);
            }
        }
    }
}
