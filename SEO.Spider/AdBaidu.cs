using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Threading;
using SEO.BLL;
using SEO.Model;
using SEO.DAL;
using SEO.Utility;

namespace SEO.Spider
{
    /// <summary>
    /// 广告
    /// </summary>
    public class AdBaidu
    {
        private SEO.Utility.IniFile iniFile = new SEO.Utility.IniFile(Application.StartupPath + @"\config.ini");

        private InformationDAL indal = new InformationDAL();

        private delegate void Delegate();

        /// <summary>
        /// 根据地址抓取搜索的结果列表
        /// </summary>
        /// <param name="strWebUrl">抓取的链接地址</param>
        /// <param name="strStartMarkString">开始的标识</param>
        /// <param name="strEndMarkString">结束的标识</param>
        /// <param name="rb">显示的位置</param>
        /// <param name="strKeywordsName">搜索的关键词</param>
        public void AccordingURLGetResultList(string strWebUrl, string strStartMarkString, string strEndMarkString, RichTextBox rb, string strKeywordsName, string strSEType)
        {
            try
            {
                WebClient wc = new WebClient();
                //从此处主要是修改编码方式
                wc.Encoding = System.Text.Encoding.GetEncoding("gb2312");
                wc.OpenRead(strWebUrl);
                string strGetHtmlCode = wc.RespHtml;

                strGetHtmlCode = strGetHtmlCode.Replace("id=\"1\"", "{end}id=\"1\"");
                strGetHtmlCode = strGetHtmlCode.Replace("<table id=", "{start}<table id=");

                Regex regex = new Regex(strStartMarkString + "(?<content>[\\s\\S]*)?" + strEndMarkString, RegexOptions.Singleline);
                string strGetHtmlContent = regex.Match(strGetHtmlCode).Result("${content}");
                GetSearchResultsByLinks(strGetHtmlContent, rb, strKeywordsName, strSEType);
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
        public void GetSearchResultsByLinks(string strGetHtmlContent, RichTextBox rb, string strKeywordsName, string strSEType)
        {
            try
            {
                //右侧广告
                Regex regex = new Regex("推广链接(?<content>[\\s\\S]*)?<div class=\"r ec_bdtg\">", RegexOptions.Singleline);
                string strGetHtmlContent1 = regex.Match(strGetHtmlContent).Result("${content}");

                strGetHtmlContent1 = strGetHtmlContent1.Replace("</div><br>", "$");
                strGetHtmlContent1 = strGetHtmlContent1.Replace("<br>", "|");
                strGetHtmlContent1 = StringHelper.CleanHtml(strGetHtmlContent1);
                strGetHtmlContent1 = strGetHtmlContent1.Replace("\r", "");
                strGetHtmlContent1 = strGetHtmlContent1.Replace("\n", "");
                strGetHtmlContent1 = strGetHtmlContent1.Replace("\t", "");
                strGetHtmlContent1 = strGetHtmlContent1.Replace(".r.ec_bdtg{ width:238px;}.ec_bdtg .fsblock{padding:0;word-break:normal;font-family:arial}.ec_bdtg .fsblock a{text-decoration:none;}.ec_bdtg .title a{ text-decoration:underline; margin:0; padding:0; cursor:pointer;}", "");
                strGetHtmlContent1 = strGetHtmlContent1.Substring(0, strGetHtmlContent1.Length - 1);

                GetLineData(rb, strGetHtmlContent1, strKeywordsName, "", "RightAd", strSEType);

                //左侧广告
                regex = new Regex("{start}(?<content>[\\s\\S]*)?{end}", RegexOptions.Singleline);
                string strGetHtmlContent2 = regex.Match(strGetHtmlContent).Result("${content}");

                strGetHtmlContent2 = strGetHtmlContent2.Replace("<font color=\"#666666\">推广链接</font></a>", "{TGLJ}");
                strGetHtmlContent2 = strGetHtmlContent2.Replace("</table>", "$");
                strGetHtmlContent2 = strGetHtmlContent2.Replace("<br>", "|");
                strGetHtmlContent2 = strGetHtmlContent2.Replace("</a>", "|");
                strGetHtmlContent2 = strGetHtmlContent2.Replace("<font size=\"-1\" color=\"#008000\" style=\"margin-left:6px;\">", "|");
                strGetHtmlContent2 = StringHelper.CleanHtml(strGetHtmlContent2);
                strGetHtmlContent2 = strGetHtmlContent2.Replace("\r", "");
                strGetHtmlContent2 = strGetHtmlContent2.Replace("\n", "");
                strGetHtmlContent2 = strGetHtmlContent2.Replace("\t", "");
                strGetHtmlContent2 = strGetHtmlContent2.Replace("<table cellpadding=\"0\" cellspacing=\"0\" class=\"result\"", "");
                strGetHtmlContent2 = strGetHtmlContent2.Replace("<table class=\"result-op\"  cellpadding=\"0\" cellspacing=\"0\"", "");
                strGetHtmlContent2 = strGetHtmlContent2.Replace("{start}", "").Trim();
                strGetHtmlContent2 = strGetHtmlContent2.Replace("&nbsp;", "");
                string strType = "";
                if (!strGetHtmlContent2.Contains("{TGLJ}"))
                {
                    strGetHtmlContent2 = strGetHtmlContent2.Replace("||", "|");
                    strGetHtmlContent2 = strGetHtmlContent2.Replace("推广|$|", "$").Trim();
                    strType = "推广";
                }
                else
                {
                    strType = "推广链接";
                }

                strGetHtmlContent2 = strGetHtmlContent2.Replace("{TGLJ}", "");
                strGetHtmlContent2 = strGetHtmlContent2.Substring(0, strGetHtmlContent2.Length - 1);
                GetLineData(rb, strGetHtmlContent2, strKeywordsName, strType, "LeftAd", strSEType);

            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("获取网页地址列表 ->" + ex.Message);
            }
        }


        /// <summary>
        /// 采集数据添加到数据库中
        /// </summary>
        public void GetLineData(RichTextBox rb, string strGetHtmlContent, string strKeywordsName, string strType, string strPosition, string strSEType)
        {
            string strTitle = "";
            string strContent = "";
            string strwww = "";
            string strPos = "";
            string strMsg = "";

            string[] arrStr = strGetHtmlContent.Split('$'); //按行分割
            for (int i = 0; i < arrStr.Length; i++)
            {
                string strLineData = arrStr[i];

                PublicValue.SaveMessage(DateTime.Now.ToString("MM-dd HH:mm:ss") + " 正在分析数据【" + strLineData + "】");
                rb.Text = PublicValue.GetMessage();

                try
                {
                    //右侧广告
                    if (strPosition == "RightAd")
                    {
                        strPos = "右侧广告";
                        try
                        {
                            string[] arrCol = strLineData.Split('|'); //按列分割
                            if (arrCol.Length > 3)
                            {
                                strTitle = arrCol[0];
                                strContent = arrCol[1] + arrCol[2];
                                strwww = arrCol[3];
                            }
                            else
                            {
                                strTitle = arrCol[0];
                                strContent = arrCol[1];
                                strwww = arrCol[2];
                            }

                            if (strwww.Contains("/"))
                            {
                                string[] arrtemp = strwww.Split('/');
                                strwww = arrtemp[0];
                            }

                        }
                        catch (Exception ex)
                        {
                            strMsg = "匹配右侧推广链接内容失败！";
                            Log.SaveErrorLog("匹配右侧推广链接内容失败 -> " + ex.Message);
                        }
                    }

                    //左侧广告
                    if (strPosition == "LeftAd")
                    {
                        strPos = "左侧广告";
                        if (strType == "推广链接")
                        {
                            try
                            {
                                //推广链接
                                string[] arrCol = strLineData.Split('|'); //按列分割
                                strTitle = arrCol[0];
                                strContent = arrCol[2];
                                strwww = arrCol[1];
                            }
                            catch (Exception ex)
                            {
                                strMsg = "匹配左侧广告推广链接内容失败！";
                                Log.SaveErrorLog("匹配左侧广告推广链接内容失败 -> " + ex.Message);
                            }
                        }
                        if (strType == "推广")
                        {
                            try
                            {
                                //推广
                                string[] arrCol = strLineData.Split('|'); //按列分割
                                if (arrCol.Length > 4)
                                {
                                    strTitle = arrCol[0];
                                    strContent = arrCol[1];
                                    strwww = arrCol[6];
                                }
                                else
                                {
                                    strTitle = arrCol[0];
                                    strContent = arrCol[1];
                                    strwww = arrCol[2];
                                }
                                strwww = strwww.Replace(" ", ",");
                                string[] arrtemp = strwww.Split(',');
                                strwww = arrtemp[0];

                                if (strwww.Contains("/"))
                                {
                                    string[] arrtemp2 = strwww.Split('/');
                                    strwww = arrtemp2[0];
                                }
                            }
                            catch (Exception ex)
                            {
                                strMsg = "匹配左侧广告推广内容失败！";
                                Log.SaveErrorLog("匹配左侧广告推广内容失败 -> " + ex.Message);
                            }
                        }
                    }

                    strwww = strwww.ToLower();
                    strMsg = GetInsertData(strTitle, strContent, strwww, strPos, strKeywordsName, strSEType);

                    PublicValue.SaveMessage("\r\n" + DateTime.Now.ToString("mm:ss") + " 状态：" + strMsg);
                    rb.Text = PublicValue.GetMessage();
                }
                catch (Exception ex)
                {
                    Log.SaveErrorLog("获取每一行数据 -> " + ex.Message);
                }
            }
        }

        /// <summary>
        /// 获取数据准备添加到数据库中
        /// </summary>
        /// <param name="strTitle"></param>
        /// <param name="strContent"></param>
        /// <returns></returns>
        public string GetInsertData(string strTitle, string strContent, string strUrl, string strPosition, string strKeywordsName, string strSEType)
        {
            string strMsg = "";

            if (string.IsNullOrEmpty(strTitle))
            {
                strMsg = "广告内容为空！";
            }
            else
            {
                string strPhones = SEO.Utility.StringHelper.GetPhones(strTitle);

                if (string.IsNullOrEmpty(strPhones))
                {
                    strPhones = SEO.Utility.StringHelper.GetPhones(strContent);
                }

                try
                {
                    //是否采集关键词相关
                    string strCatchType = iniFile.GetString("OPTION", "contain", "");
                    if (strCatchType == "1")
                    {
                        if (strTitle.Contains(strKeywordsName.Trim()))
                        {
                            strMsg = InsertData(strKeywordsName, strTitle, strContent, strUrl, strPosition, strPhones, strSEType);
                        }
                    }
                    else
                    {
                        strMsg = InsertData(strKeywordsName, strTitle, strContent, strUrl, strPosition, strPhones, strSEType);
                    }
                }
                catch (Exception ex)
                {
                    strMsg = "添加失败！";
                    Log.SaveErrorLog("获取数据准备添加到数据库中 -> " + ex.Message);
                }
            }

            return strMsg;
        }

        /// <summary>
        /// 添加采集信息到数据库中
        /// </summary>
        /// <param name="strTitle"></param>
        /// <param name="strContent"></param>
        public string InsertData(string strKeywords, string strTitle, string strContent, string strUrl, string strPosition, string strPhones, string strSEType)
        {
            string strMsg = "";
            try
            {
                //如果采集到的是广告是通过广告内容采集的，需要访问官方网站采集
                string strCompanyName = "";
                string strCompanyPhone = "";
                string strCompanyEmail = "";
                string strContactUs = "";

                //通过菜单配置确定是直接采集还是通过访问网站采集
                string strIsConfigCollect = iniFile.GetString("OPTION", "jingjia", "");
                if (strIsConfigCollect == "0")  //不通过竞价网址采集数据，正常采集
                {
                }
                else   //通过采集URL访问网址采集，获取数据
                {
                    //添加到配置 
                    iniFile.WriteValue("OPTION", "weburl", strUrl);
                    bool bRetC = CallTime(GetWebsiteInfo, TimeSpan.FromMilliseconds(3000), null);  //3秒超时
                    //第三方访问超时
                    if (bRetC == false)
                    {
                        strMsg = "采集网站数据：超时,跳过";
                    }
                    else
                    {
                        string strGet = iniFile.GetString("INFO", "webinfo", "");
                        string[] arr = strGet.Split('|');
                        strCompanyName = arr[0];
                        strCompanyPhone = arr[1];
                        strCompanyEmail = arr[2];
                        strContactUs = arr[3];

                        strMsg = "采集网站数据：成功";
                    }
                }

                if (string.IsNullOrEmpty(strPhones.Trim()))
                {
                    if (strIsConfigCollect == "0")
                    {
                        strMsg = "采集数据为空";
                    }
                    else
                    {
                        strPhones = strCompanyPhone;
                        //获取一个新的Model
                        Information _Model = new Information();
                        _Model.SEID = indal.GetAutoAddNum();
                        _Model.KeyName = strKeywords;
                        _Model.SEType = strSEType;
                        _Model.InfoTitle = strTitle;
                        _Model.InfoContent = strContent;

                        _Model.WebUrl = strUrl;
                        _Model.Position = strPosition;
                        _Model.PhoneResult = strPhones;
                        _Model.CompanyName = strCompanyName;
                        _Model.CompanyPhone = strCompanyPhone;
                        _Model.CompanyEmail = strCompanyEmail;
                        _Model.ContactUs = strContactUs;

                        //创建一个信息的业务层
                        InformationBLL _inf = new InformationBLL();
                        _inf.InsertInformationBLL(_Model);

                        strPhones = string.IsNullOrEmpty(strPhones) ? "空" : strPhones;

                        strMsg = "采集到的数据为：" + strPhones;
                    }
                }
                else
                {
                    if (indal.CheckInformationIsExist(strPhones.Trim()))
                    {
                        strMsg = "电话号码重复";
                    }
                    else
                    {
                        if (SEO.Utility.StringHelper.IsChina(strPhones) && string.IsNullOrEmpty(strCompanyPhone))
                        {
                            strMsg = "采集不到号码";
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(strPhones) && string.IsNullOrEmpty(strCompanyPhone))
                            {
                                strMsg = "采集不到号码";
                            }
                            else
                            {
                                //获取一个新的Model
                                Information _Model = new Information();
                                _Model.SEID = indal.GetAutoAddNum();
                                _Model.KeyName = strKeywords;
                                _Model.SEType = strSEType;
                                _Model.InfoTitle = strTitle;
                                _Model.InfoContent = strContent;

                                _Model.WebUrl = strUrl;
                                _Model.Position = strPosition;
                                _Model.PhoneResult = strPhones;
                                _Model.CompanyName = strCompanyName;
                                _Model.CompanyPhone = strCompanyPhone;
                                _Model.CompanyEmail = strCompanyEmail;
                                _Model.ContactUs = strContactUs;

                                //创建一个信息的业务层
                                InformationBLL _inf = new InformationBLL();
                                _inf.InsertInformationBLL(_Model);

                                strMsg = "采集成功2：" + strPhones;
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("添加采集信息到数据库中 -> " + ex.Message);
            }

            return strMsg;
        }


        /// <summary>
        /// 匹配推广公司网站页面信息
        /// </summary>
        public void GetWebsiteInfo()
        {
            string strResult = "";
            try
            {
                string strCompanyUrl = iniFile.GetString("OPTION", "weburl", "");
                strCompanyUrl = "http://" + strCompanyUrl;

                string strCompanyEncode = "";
                string strCompanyname = "";
                string strPhones = "";
                string strEmail = "";

                //2014-06-23新加入用来模拟浏览器请求服务器
                WebClient wc = new WebClient();
                wc.Encoding = System.Text.Encoding.GetEncoding("gb2312");
                wc.OpenRead(strCompanyUrl);

                string strGetHtmlCode = wc.RespHtml;
                strGetHtmlCode = strGetHtmlCode.ToLower();
                strGetHtmlCode = strGetHtmlCode.Replace("copyright", "版权所有");
                string strCompanyHtmlCode = "";

                if (strGetHtmlCode.Length > 500)
                {
                    strCompanyHtmlCode = strGetHtmlCode.Substring(0, 500);
                }
                else
                {
                    strCompanyHtmlCode = strGetHtmlCode;
                }

                string strPageHtmlCode = strGetHtmlCode;
                strGetHtmlCode = strGetHtmlCode.Replace("聯繫我們", "联系我们");
                strGetHtmlCode = strGetHtmlCode.Replace("contact", "联系我们");
                strGetHtmlCode = strGetHtmlCode.Replace("contactus", "联系我们");

                Regex reg;
                if (strCompanyHtmlCode.Contains("gb2312"))
                {
                    strCompanyEncode = "gb2312";

                    strCompanyHtmlCode = strPageHtmlCode;
                    reg = new Regex("<title>(?<content>[\\s\\S]*)?</title>", RegexOptions.Singleline);
                    strCompanyname = reg.Match(strCompanyHtmlCode).Result("${content}");
                }
                else
                {
                    strCompanyEncode = "utf-8";

                    WebClient wcgb = new WebClient();
                    wcgb.Encoding = System.Text.Encoding.GetEncoding("utf-8");
                    wcgb.OpenRead(strCompanyUrl);

                    strGetHtmlCode = wcgb.RespHtml;
                    strCompanyHtmlCode = strGetHtmlCode;
                    reg = new Regex("<title>(?<content>[\\s\\S]*)?</title>", RegexOptions.Singleline);
                    strCompanyname = reg.Match(strCompanyHtmlCode).Result("${content}");
                }
                if (strCompanyname.Length > 50)
                {
                    strCompanyname = strCompanyname.Substring(0, 50) + "..";
                }

                if (strCompanyHtmlCode.Contains("电话") || strCompanyHtmlCode.Contains("手机"))
                {
                    reg = new Regex("版权所有(?<content>[\\s\\S]*)?</body>", RegexOptions.Singleline);
                    strCompanyHtmlCode = reg.Match(strCompanyHtmlCode).Result("${content}");

                    strCompanyHtmlCode = SEO.Utility.StringHelper.CleanHtml(strCompanyHtmlCode);

                    strCompanyHtmlCode = strCompanyHtmlCode.Replace("\r", "");
                    strCompanyHtmlCode = strCompanyHtmlCode.Replace("\n", "");
                    strCompanyHtmlCode = strCompanyHtmlCode.Replace("\t", "");

                    strPhones = SEO.Utility.StringHelper.GetPhones(strCompanyHtmlCode);
                    strEmail = Regex.Match(strCompanyHtmlCode, @"\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*").ToString();

                    if (string.IsNullOrEmpty(strPhones) && string.IsNullOrEmpty(strEmail))
                    {
                        strResult = GetInfoByContact(strCompanyname, strCompanyUrl, strGetHtmlCode, strCompanyEncode);
                    }
                    else
                    {
                        strResult = strCompanyname.Trim() + "|" + strPhones.Trim() + "|" + strEmail.Trim() + "|" + strCompanyHtmlCode.Trim();
                    }
                }
                else
                {
                    strResult = GetInfoByContact(strCompanyname, strCompanyUrl, strGetHtmlCode, strCompanyEncode);
                }
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("匹配推广公司网站页面信息 -> " + ex.Message);
            }

            iniFile.WriteValue("INFO", "webinfo", strResult);
        }

        /// <summary>
        /// 获取联系我们页面
        /// </summary>
        /// <param name="strUrl">访问的Url</param>
        /// <param name="strGetHtmlCode">访问后得到的HTML文件</param>
        /// <param name="strEncode">网页编码方式</param>
        /// <returns>公司名称、电话、邮箱和联系内容</returns>
        public string GetInfoByContact(string strCompanyname, string strUrl, string strGetHtmlCode, string strEncode)
        {
            string strResult = "";
            try
            {
                strGetHtmlCode = strGetHtmlCode.ToLower();
                //匹配联系我们页面
                string strCompanyContactUrl = Regex.Match(strGetHtmlCode, "<a.*?href=(.*?).*?>联系我们</a>").ToString();

                string strContactHtmlCode = "";
                if (string.IsNullOrEmpty(strCompanyContactUrl))
                {
                    Regex regs = new Regex("<a[^<>]*?hrefs*=s*['\"s]([^\"']*)['\"][^<>]*?>(.*?)</a>", RegexOptions.IgnoreCase | RegexOptions.Compiled);
                    Match matchs = regs.Match(strGetHtmlCode);
                    while (matchs.Success)
                    {
                        string strhref1 = matchs.Groups[1].ToString();
                        if (strhref1.Contains("contact") || strhref1.Contains("lxwm") || strhref1.Contains("lx") || strhref1.Contains("content"))
                        {
                            strContactHtmlCode = strhref1;
                            break;
                        }
                        matchs = matchs.NextMatch();
                    }
                }
                else
                {
                    strContactHtmlCode = SEO.Utility.StringHelper.GetHref(strCompanyContactUrl);
                }
                if (!strContactHtmlCode.Contains("www"))
                {
                    strContactHtmlCode = strUrl + "/" + strContactHtmlCode;
                }
                //获取联系我们的内容
                WebClient wcContact = new WebClient();
                wcContact.Encoding = System.Text.Encoding.GetEncoding(strEncode);
                wcContact.OpenRead(strContactHtmlCode);

                string strGetContactHtmlContent = wcContact.RespHtml;

                strGetContactHtmlContent = strGetContactHtmlContent.Replace("\r", "");
                strGetContactHtmlContent = strGetContactHtmlContent.Replace("\n", "");
                strGetContactHtmlContent = strGetContactHtmlContent.Replace("\t", "");
                strGetContactHtmlContent = SEO.Utility.StringHelper.CleanHtml(strGetContactHtmlContent);
                strGetContactHtmlContent = strGetContactHtmlContent.Replace(" ", "");
                strGetContactHtmlContent = strGetContactHtmlContent.Replace("　　", "");

                if (strGetContactHtmlContent.Contains("电话") || strGetContactHtmlContent.Contains("地址") || strGetContactHtmlContent.Contains("手机"))
                {
                    int iLength = strGetContactHtmlContent.Length;
                    int iPos = strGetContactHtmlContent.IndexOf("电话");
                    int iAdd = strGetContactHtmlContent.IndexOf("地址");
                    int iMobil = strGetContactHtmlContent.IndexOf("手机");

                    int iPost = 0;
                    if (iPos > 0) { iPost = iPos; }
                    else if (iAdd > 0) { iPost = iAdd; }
                    else { iPost = iMobil; }


                    strGetContactHtmlContent = strGetContactHtmlContent.Substring(iPost - 30, iLength - iPost); //iPost  30

                    string strTempPhones = SEO.Utility.StringHelper.GetPhones(strGetContactHtmlContent);
                    string strTempEmail = Regex.Match(strGetContactHtmlContent, @"\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*").ToString();

                    strResult = strCompanyname.Trim() + "|" + strTempPhones.Trim() + "|" + strTempEmail.Trim() + "|" + strGetContactHtmlContent.Trim();
                }
                else
                {
                    strResult = strCompanyname.Trim() + "|||" + strGetContactHtmlContent.Trim();
                }
            }
            catch (Exception ex)
            {
                Log.SaveErrorLog("采集联系我们信息 -> " + ex.Message);
            }

            return strResult;
        }

        /// <summary>
        /// 访问网页时间超时处理
        /// </summary>
        /// <param name="func"></param>
        /// <param name="timeSpan"></param>
        /// <param name="timeoutCallback"></param>
        /// <returns></returns>
        private bool CallTime(Delegate func, TimeSpan timeSpan, Delegate timeoutCallback)
        {
            if (func == null) throw new ArgumentNullException("func");
            ManualResetEvent resetEvent = new ManualResetEvent(false); //等待通知
            bool isCompleted = false;
            ManualResetEvent waitThreadEvent = new ManualResetEvent(false);
            Exception error = null;
            Thread thread = null;

            ThreadPool.QueueUserWorkItem(a =>
            {
                thread = Thread.CurrentThread;
                try
                {
                    func();
                }
                catch (ThreadAbortException) { }
                catch (Exception ex) { error = ex; }
                resetEvent.Set(); //中止线程，调用挂起线程函数
                waitThreadEvent.WaitOne(); //调用线程等待函数
            });

            try
            {
                isCompleted = resetEvent.WaitOne(timeSpan, false);
                if (error != null) throw error;
                if (!isCompleted)
                {
                    if (thread != null)
                    {
                        thread.Abort();
                        waitThreadEvent.Set();
                    }
                    if (timeoutCallback != null) timeoutCallback();
                }
                return isCompleted;
            }
            finally { waitThreadEvent.Set(); }
        }
    }
}
