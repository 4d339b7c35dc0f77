/*
 * Scrapes public search engine result pages to report how many pages of a site each engine indexes
 * and how many links point to it. Every method builds a query URL, downloads the page through
 * SEO.Utility.WebClient in that page's text encoding, cuts out a block between a start and an end
 * pattern, and then pulls the count out of that block with a second pattern. The greedy [\s\S]*
 * capture runs to the last occurrence of the end marker, not the first. A failed match makes
 * Match.Result throw, so any layout change lands in the catch, which logs the error and returns
 * the default value. Counts come back as display strings with their commas, never as numbers.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using SEO.Utility;
using System.IO;


namespace SEO.Spider
{
    /// <summary>
    /// Holds only static methods and no fields, so nothing is shared between calls and each call
    /// makes its own download.
    /// </summary>
    public  class SearchEnginesResult
    {
        /// <summary>
        /// Reads one summary table from a third-party lookup page and returns seven strings in this
        /// order: Baidu pages, Baidu links, Google pages, Google links, the NLbaiduLinks and
        /// NLgoogleLinks values, and the in-site value. Cells are picked by position after the
        /// table is split on pipes, so cell 1 is the in-site value, cell 3 is Baidu pages and cells
        /// 9 to 13 are the rest. Returns null on any failure, including a table with fewer than
        /// fourteen cells.
        /// </summary>
        public static string[] GetRestult(string strWebUrl) 
        {
            try
            {
                strWebUrl = "http://www.haiphp.com/search.php?URL=http%3A%2F%2F" + strWebUrl + "&Submity=%B2%E9++%D1%AF";


                SEO.Utility.WebClient wc = new SEO.Utility.WebClient();
                // The lookup page is decoded as GBK, and the Chinese label removed below only
                // matches when the page is decoded this way.
                wc.Encoding = System.Text.Encoding.GetEncoding("gbk");
                wc.OpenRead(strWebUrl);
                string strHtml = wc.RespHtml;

                Regex Regexstart = new Regex("<table class=\"prtable\">(?<content>[\\s\\S]*)?<div class=\"left_site_content\">", RegexOptions.Singleline);

                string strGetResult = Regexstart.Match(strHtml).Result("${content}");

                // Closing td tags become pipes before CleanHtml strips the remaining markup, so
                // cell boundaries survive as separators.
                strGetResult=strGetResult.Replace("</td>", "|");

                strGetResult = StringHelper.CleanHtml(strGetResult);

                // Line breaks and tabs are deleted rather than turned into spaces, so each cell
                // keeps only its own text.
                strGetResult = strGetResult.Replace("\r", "");
                strGetResult = strGetResult.Replace("\n", "");
                strGetResult = strGetResult.Replace("\t", "");

                string[] str = strGetResult.Split('|');

                // Cell 1 also holds a non-breaking-space entity and a fixed label text, and both
                // are removed to leave only the value.
                string zhannei =str[1];
                zhannei = zhannei.Replace("&nbsp;", "");
                zhannei = zhannei.Replace("详细查看", "");


                string baiduSite = str[3];
                string baiduLinks = str[9];
                string googleSite = str[10];
                string googleLinks = str[11];
                string NLbaiduLinks = str[12];
                string NLgoogleLinks = str[13];

                string[] strMessage = new string[] { baiduSite, baiduLinks,  googleSite, googleLinks,  NLbaiduLinks, NLgoogleLinks,zhannei };
                return strMessage;


            }
            catch (Exception ex)
            {
                SEO.Utility.Log.SaveErrorLog("根据网址获取网站收录结果 -> " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// 从Url获取网站搜索结果
        /// </summary>
        /// <param name="strWebUrl"></param>
        /// <returns></returns>
        public static string GetRestultByUrl(string strWebUrl)
        {
            string strMessage = "";

            try
            {
                strWebUrl = "http://google.55.la/google.php?domain=" + strWebUrl;

                SEO.Utility.WebClient wc = new SEO.Utility.WebClient();
                wc.Encoding = System.Text.Encoding.GetEncoding("gbk");
                wc.OpenRead(strWebUrl);
                string strHtml = wc.RespHtml;

                // Captures the text inside a grey font element, running to the last closing font
                // tag on the page, and the next line removes the non-breaking-space entities.
                Regex Regexstart = new Regex("<font color=\"#666666\">(?<content>[\\s\\S]*)?</font>", RegexOptions.Singleline);

                string strGetResult = Regexstart.Match(strHtml).Result("${content}");
                strGetResult = strGetResult.Replace("&nbsp;","");
                strMessage = strGetResult;

            }
            catch (Exception ex)
            {
                SEO.Utility.Log.SaveErrorLog("根据网址获取网站收录结果 -> " + ex.Message);
                return null;
            }

            return strMessage;
        }

        /// <summary>
        /// Counts the pages Baidu lists for a site: query on the given host, and returns "0" when
        /// the download or either pattern fails.
        /// </summary>
        public static string GetBaiDuResultNumByWebsite(string strWebUrl)
        {
            string strCount = "0";
            try
            {
                // The host is appended without URL encoding, so the caller must pass a bare host
                // name.
                strWebUrl = "http://www.baidu.com/s?wd=site%3A" + strWebUrl;
                WebClient wc = new WebClient();
                wc.Encoding = System.Text.Encoding.GetEncoding("gb2312");
                wc.OpenRead(strWebUrl);
                string strHtml = wc.RespHtml;

                // The first cut takes the block between the paging paragraph and the search div,
                // which holds the result-count sentence.
                Regex Regexstart = new Regex("<p id=\"page\">(?<content>[\\s\\S]*)?<div id=\"search\">", RegexOptions.Singleline);

                strHtml = Regexstart.Match(strHtml).Result("${content}");

                // The second cut takes the text between the result phrase and the count suffix.
                // For "找到相关结果约1,230,000个" it yields "约1,230,000", and the next line removes 约,
                // giving "1,230,000".
                Regex RegexDown = new Regex("找到相关结果(?<content>[\\s\\S]*)?个", RegexOptions.Singleline);

                strCount = RegexDown.Match(strHtml).Result("${content}");
                strCount = strCount.Replace("约", "");

            }
            catch (Exception ex)
            {
                SEO.Utility.Log.SaveErrorLog("抓取百度搜索结果入口 -> " + ex.Message);
            }

            return strCount;
        }

        /// <summary>
        /// Parses the page exactly like GetBaiDuResultNumByWebsite, but strWebUrl must already be
        /// the complete query URL because nothing is prefixed here.
        /// </summary>
        public static string GetBaiDuResultNumByLinks(string strWebUrl)
        {
            string strCount = "0";
            try
            {
                WebClient wc = new WebClient();
                wc.Encoding = System.Text.Encoding.GetEncoding("gb2312");
                wc.OpenRead(strWebUrl);
                string strHtml = wc.RespHtml;

                Regex Regexstart = new Regex("<p id=\"page\">(?<content>[\\s\\S]*)?<div id=\"search\">", RegexOptions.Singleline);

                strHtml = Regexstart.Match(strHtml).Result("${content}");

                Regex RegexDown = new Regex("找到相关结果(?<content>[\\s\\S]*)?个", RegexOptions.Singleline);

                strCount = RegexDown.Match(strHtml).Result("${content}");
                strCount = strCount.Replace("约", "");

            }
            catch (Exception ex)
            {
                SEO.Utility.Log.SaveErrorLog("抓取百度搜索结果入口 -> " + ex.Message);
            }

            return strCount;
        }

        /// <summary>
        /// 获取Google搜索引擎结果，有关键词
        /// </summary>
        /// <param name="strWebUrl"></param>
        /// <returns></returns>
        public static string GetGoogleResultNumByWebsite(string strWebUrl)
        {
            string strCount = "0";
            try
            {
                // hl=zh-CN asks for the Chinese interface, and the phrase matched below is
                // Chinese.
                strWebUrl = "http://www.google.com.hk/search?hl=zh-CN&q=site%3A" + strWebUrl;
                WebClient wc = new WebClient();
                wc.Encoding = System.Text.Encoding.UTF8;
                wc.OpenRead(strWebUrl);
                string strHtml = wc.RespHtml;

                Regex Regexstart1 = new Regex("<div id=resultStats>(?<content>[\\s\\S]*)?<div id=\"ucs\">", RegexOptions.Singleline);

                strCount = Regexstart1.Match(strHtml).Result("${content}");
                // For "找到约 5,120 条结果" the capture is " 5,120 ", and Trim leaves "5,120".
                Regex Regexstart2 = new Regex("找到约(?<content>[\\s\\S]*)?条结果", RegexOptions.Singleline);
                strCount = Regexstart2.Match(strCount).Result("${content}");
                strCount = strCount.Trim();


            }
            catch (Exception ex)
            {
                SEO.Utility.Log.SaveErrorLog("抓取谷歌搜索结果入口 -> " + ex.Message);
            }

            return strCount;
        }

        /// <summary>
        /// Takes a complete URL and reads it as gb2312 with the paging-paragraph and search-div
        /// markers and the same count phrase as the Baidu methods, so the URL must return a page
        /// with that layout or the result stays "0".
        /// </summary>
        public static string GetGoogleResultNumByLinks(string strWebUrl)
        {
            string strCount = "0";
            try
            {

                WebClient wc = new WebClient();
                wc.Encoding = System.Text.Encoding.GetEncoding("gb2312");
                wc.OpenRead(strWebUrl);
                string strHtml = wc.RespHtml;

                Regex Regexstart = new Regex("<p id=\"page\">(?<content>[\\s\\S]*)?<div id=\"search\">", RegexOptions.Singleline);

                strHtml = Regexstart.Match(strHtml).Result("${content}");

                Regex RegexDown = new Regex("找到相关结果(?<content>[\\s\\S]*)?个", RegexOptions.Singleline);

                strCount = RegexDown.Match(strHtml).Result("${content}");
                strCount = strCount.Replace("约", "");


            }
            catch (Exception ex)
            {
                SEO.Utility.Log.SaveErrorLog("抓取百度搜索结果入口 -> " + ex.Message);
            }

            return strCount;
        }

        public static string GetSosoResultNumByWebsite(string strWebUrl)
        {
            string strCount = "0";
            try
            {
                // The site: operator limits the results to pages of the given host.
                strWebUrl = "http://www.soso.com/q?pid=s.idx&w=site%3A" + strWebUrl;
                WebClient wc = new WebClient();
                wc.Encoding = System.Text.Encoding.GetEncoding("gb2312");
                wc.OpenRead(strWebUrl);
                string strHtml = wc.RespHtml;

                Regex Regexstart1 = new Regex("<div id=\"sInfo\">(?<content>[\\s\\S]*)?<div id=\"main\" >", RegexOptions.Singleline);

                strCount = Regexstart1.Match(strHtml).Result("${content}");
                // For "搜索到约 880 项结果" this yields " 880 ", and Trim leaves "880".
                Regex Regexstart = new Regex("搜索到约(?<content>[\\s\\S]*)?项结果", RegexOptions.Singleline);
                strCount = Regexstart.Match(strCount).Result("${content}");
                strCount = strCount.Trim();

            }
            catch (Exception ex)
            {
                SEO.Utility.Log.SaveErrorLog("抓取搜搜搜索结果入口 -> " + ex.Message);
            }

            return strCount;
        }

        public static string GetSosoResultNumByLinks(string strWebUrl)
        {
            string strCount = "0";
            try
            {

                // The link: operator asks for pages that link to the host.
                strWebUrl = "http://www.soso.com/q?pid=s.idx&w=link%3A" + strWebUrl;
                WebClient wc = new WebClient();
                wc.Encoding = System.Text.Encoding.GetEncoding("gb2312");
                wc.OpenRead(strWebUrl);
                string strHtml = wc.RespHtml;

                Regex Regexstart1 = new Regex("<div id=\"sInfo\">(?<content>[\\s\\S]*)?<div id=\"main\" >", RegexOptions.Singleline);

                strCount = Regexstart1.Match(strHtml).Result("${content}");
                Regex Regexstart = new Regex("搜索到约(?<content>[\\s\\S]*)?项结果", RegexOptions.Singleline);
                strCount = Regexstart.Match(strCount).Result("${content}");
                // Only 约 is removed here and nothing is trimmed, so the result can keep leading or
                // trailing blanks.
                strCount = strCount.Replace("约", "");



            }
            catch (Exception ex)
            {
                SEO.Utility.Log.SaveErrorLog("抓取搜搜搜索结果入口 -> " + ex.Message);
            }

            return strCount;
        }

        public static string GetYoudaoResultNumByWebsite(string strWebUrl)
        {
            string strCount = "0";
            try
            {
                strWebUrl = "http://www.youdao.com/search?q=site%3A" + strWebUrl;
                WebClient wc = new WebClient();
                wc.Encoding = System.Text.Encoding.UTF8;
                wc.OpenRead(strWebUrl);
                string strHtml = wc.RespHtml;

                // The first cut takes the block between the pt heading and the results list.
                Regex Regexstart1 = new Regex("<h2 id=\"pt\">(?<content>[\\s\\S]*)?<ul id=\"results\" class=\"rz\">", RegexOptions.Singleline);

                strCount = Regexstart1.Match(strHtml).Result("${content}");

                // The 共约 form is tested first because the plain 共 pattern would also match it and
                // leave 约 in the capture. "共约 12,300 条结果" gives "12,300", and "共 45 条结果" gives
                // "45".
                if (strCount.Contains("共约"))
                {
                    Regex Regexstart = new Regex("共约(?<content>[\\s\\S]*)?条结果", RegexOptions.Singleline);
                    strCount = Regexstart.Match(strCount).Result("${content}");
                    strCount = strCount.Trim();
                }
                else
                {
                    Regex Regexstart = new Regex("共(?<content>[\\s\\S]*)?条结果", RegexOptions.Singleline);
                    strCount = Regexstart.Match(strCount).Result("${content}");
                    strCount = strCount.Trim();
                }

            }
            catch (Exception ex)
            {
                SEO.Utility.Log.SaveErrorLog("抓取有道搜索结果入口 -> " + ex.Message);
            }

            return strCount;
        }

        public static string GetYoudaoResultNumByLinks(string strWebUrl)
        {
            string strCount = "0";
            try
            {
                // The inlink operator asks for pages that link to the host.
                strWebUrl = "http://www.youdao.com/search?q=inlink%3A" + strWebUrl;
                WebClient wc = new WebClient();
                wc.Encoding = System.Text.Encoding.UTF8;
                wc.OpenRead(strWebUrl);
                string strHtml = wc.RespHtml;

                // Cut like GetYoudaoResultNumByWebsite: the pt heading, then the 共约 phrase.
                Regex Regexstart1 = new Regex("<h2 id=\"pt\">(?<content>[\\s\\S]*)?<ul id=\"results\" class=\"rz\">", RegexOptions.Singleline);

                strCount = Regexstart1.Match(strHtml).Result("${content}");
                Regex Regexstart = new Regex("共约(?<content>[\\s\\S]*)?条结果", RegexOptions.Singleline);
                strCount = Regexstart.Match(strCount).Result("${content}");
                strCount = strCount.Replace("约", "");



            }
            catch (Exception ex)
            {
                SEO.Utility.Log.SaveErrorLog("抓取有道搜索结果入口 -> " + ex.Message);
            }

            return strCount;
        }

        public static string GetSogouResultNumByWebsite(string strWebUrl)
        {
            string strCount = "0";
            try
            {
                // The fixed parameters after the query are sent exactly as written.
                strWebUrl = "http://www.sogou.com/web?query=site%3A" + strWebUrl + "&_asf=www.sogou.com&_ast=1311185417&w=01019900&p=40040100";
                WebClient wc = new WebClient();
                wc.Encoding = System.Text.Encoding.GetEncoding("gb2312");
                wc.OpenRead(strWebUrl);
                string strHtml = wc.RespHtml;

                Regex Regexstart1 = new Regex("<div class=\"resultstats\" >(?<content>[\\s\\S]*)?</form><form", RegexOptions.Singleline);

                strCount = Regexstart1.Match(strHtml).Result("${content}");

                // Takes the text of the scd_num span. The greedy capture extends to the last
                // closing span inside the first cut, so any later span in that block ends up in
                // the result.
                Regex Regexstart = new Regex("<span id=\"scd_num\">(?<content>[\\s\\S]*)?</span>", RegexOptions.Singleline);

                strCount = Regexstart.Match(strCount).Result("${content}");
                strCount = strCount.Trim();



            }
            catch (Exception ex)
            {
                SEO.Utility.Log.SaveErrorLog("抓取搜狗搜索结果入口 -> " + ex.Message);
            }

            return strCount;
        }
        public static string GetSogouResultNumByLinks(string strWebUrl)
        {
            string strCount = "0";
            try
            {
                // Uses the domain: operator instead of site:, and is otherwise parsed like
                // GetSogouResultNumByWebsite except that the value is not trimmed.
                strWebUrl = "http://www.sogou.com/web?query=domain%3A" + strWebUrl + "&_asf=www.sogou.com&_ast=1311185578&w=01019900&p=40040100";
                WebClient wc = new WebClient();
                wc.Encoding = System.Text.Encoding.GetEncoding("gb2312");
                wc.OpenRead(strWebUrl);
                string strHtml = wc.RespHtml;

                Regex Regexstart1 = new Regex("<div class=\"resultstats\" >(?<content>[\\s\\S]*)?</form><form", RegexOptions.Singleline);

                strCount = Regexstart1.Match(strHtml).Result("${content}");

                Regex Regexstart = new Regex("<span id=\"scd_num\">(?<content>[\\s\\S]*)?</span>", RegexOptions.Singleline);

                strCount = Regexstart.Match(strCount).Result("${content}");
                strCount = strCount.Replace("约", "");



            }
            catch (Exception ex)
            {
                SEO.Utility.Log.SaveErrorLog("抓取搜狗搜索结果入口 -> " + ex.Message);
            }

            return strCount;
        }

        public static string GetYahooResultNumByWebsite(string strWebUrl)
        {
            string strCount = "0";
            try
            {
                strWebUrl = "http://siteexplorer.search.yahoo.com/search;_ylt=A0oGk.rCfydOuGcAgrNdhMkF?p=" + strWebUrl + "&y=Explore+URL&fr=sfp";
                WebClient wc = new WebClient();
                wc.Encoding = System.Text.Encoding.GetEncoding("gb2312");
                wc.OpenRead(strWebUrl);
                string strHtml = wc.RespHtml;

                Regex Regexstart1 = new Regex("<ul id=\"result-details\">(?<content>[\\s\\S]*)?<div class=\"opt-list opt-left\">", RegexOptions.Singleline);

                strCount = Regexstart1.Match(strHtml).Result("${content}");

                // The count sits in the btn span, and the capture runs to the last
                // "</span></li><li>" in the block.
                Regex Regexstart = new Regex("<li><span class=\"btn\">(?<content>[\\s\\S]*)?</span></li><li>", RegexOptions.Singleline);

                strCount = Regexstart.Match(strCount).Result("${content}");

          

                strCount = strCount.Trim();
                // For " Pages (1,234) " the first Trim, the removal of the word and both
                // parentheses, and the second Trim leave "1,234".
                strCount=strCount.Replace("Pages","");
                strCount = strCount.Replace("(", "");
                strCount = strCount.Replace(")", "");
                strCount = strCount.Trim();


            }
            catch (Exception ex)
            {
                SEO.Utility.Log.SaveErrorLog("抓取雅虎搜索结果入口 -> " + ex.Message);
            }

            return strCount;
        }

        public static string GetYahooResultNumByLinks(string strWebUrl)
        {
            string strCount = "0";
            try
            {
                strWebUrl = "http://siteexplorer.search.yahoo.com/search;_ylt=A0oGk.rCfydOuGcAgrNdhMkF?p=" + strWebUrl + "&y=Explore+URL&fr=sfp";
                WebClient wc = new WebClient();
                wc.Encoding = System.Text.Encoding.GetEncoding("gb2312");
                wc.OpenRead(strWebUrl);
                string strHtml = wc.RespHtml;

                Regex Regexstart1 = new Regex("<ul id=\"result-details\">(?<content>[\\s\\S]*)?<div class=\"opt-list opt-left\">", RegexOptions.Singleline);

                strCount = Regexstart1.Match(strHtml).Result("${content}");


                // Takes the text after the Inlinks label up to the closing list markup, then
                // removes 约 and trims.
                Regex Regexstart = new Regex("Inlinks(?<content>[\\s\\S]*)?</a></li></ul></div><div", RegexOptions.Singleline);

                strCount = Regexstart.Match(strCount).Result("${content}");
                strCount = strCount.Replace("约", "");
                strCount = strCount.Trim();


            }
            catch (Exception ex)
            {
                SEO.Utility.Log.SaveErrorLog("抓取雅虎搜索结果入口 -> " + ex.Message);
            }

            return strCount;
        }

        public static string GetBingResultNumByWebsite(string strWebUrl)
        {
            string strCount = "0";
            try
            {
                // The site: query goes to the Chinese Bing host, whose count text contains the 共
                // and 条 markers used below.
                strWebUrl = "http://cn.bing.com/search?q=site%3A" + strWebUrl + "&go=&qs=n&sk=&form=QBLH";
                WebClient wc = new WebClient();
                wc.Encoding = System.Text.Encoding.UTF8;
                wc.OpenRead(strWebUrl);
                string strHtml = wc.RespHtml;

                Regex Regexstart1 = new Regex("<span class=\"sb_count\" id=\"count\">(?<content>[\\s\\S]*)?</span><span class=\"sc_bullet\">", RegexOptions.Singleline);

                strCount = Regexstart1.Match(strHtml).Result("${content}");



                // For "共 1,230 条" the capture " 1,230 " loses all its spaces, giving "1,230".
                // Replace also removes inner spaces, which Trim alone would not, and the capture
                // runs to the last 条 in the count span.
                Regex Regexstart = new Regex("共(?<content>[\\s\\S]*)?条", RegexOptions.Singleline);

                strCount = Regexstart.Match(strCount).Result("${content}");
                
                strCount = strCount.Replace(" ", "");
                strCount = strCount.Trim();


            }
            catch (Exception ex)
            {
                SEO.Utility.Log.SaveErrorLog("抓取必应搜索结果入口 -> " + ex.Message);
            }

            return strCount;
        }

        public static string GetBingResultNumByLinks(string strWebUrl)
        {
            string strCount = "0";
            try
            {
                // The link: operator asks for pages that link to the host, and the page is parsed
                // the same way as for the site: count.
                strWebUrl = "http://cn.bing.com/search?q=link%3A" + strWebUrl + "&go=&qs=n&sk=&form=QBLH";
                WebClient wc = new WebClient();
                wc.Encoding = System.Text.Encoding.UTF8;
                wc.OpenRead(strWebUrl);
                string strHtml = wc.RespHtml;

                Regex Regexstart1 = new Regex("<span class=\"sb_count\" id=\"count\">(?<content>[\\s\\S]*)?</span><span class=\"sc_bullet\">", RegexOptions.Singleline);

                strCount = Regexstart1.Match(strHtml).Result("${content}");



                Regex Regexstart = new Regex("共(?<content>[\\s\\S]*)?条", RegexOptions.Singleline);

                strCount = Regexstart.Match(strCount).Result("${content}");

                strCount = strCount.Replace(" ", "");
                strCount = strCount.Trim();


            }
            catch (Exception ex)
            {
                SEO.Utility.Log.SaveErrorLog("抓取必应搜索结果入口 -> " + ex.Message);
            }

            return strCount;
        }


        /// <summary>
        /// Returns "1" when the directory search page contains its categories heading and "0"
        /// otherwise, so the result is a listed or not-listed flag, not a count.
        /// </summary>
        public static string GetDOMZResultByLinks(string strWebUrl)
        {
            string strCount = "0";
            try
            {
                strWebUrl = "http://www.dmoz.org/search?q=" + strWebUrl;
                WebClient wc = new WebClient();
                wc.Encoding = System.Text.Encoding.UTF8;
                wc.OpenRead(strWebUrl);
                string strHtml = wc.RespHtml;

                if (strHtml.Contains("Open Directory Categories"))
                {
                    strCount = "1";
                }
                else
                {
                    strCount= "0";
                }

            }
            catch (Exception ex)
            {
                SEO.Utility.Log.SaveErrorLog("抓取DOMZ搜索结果入口 -> " + ex.Message);
            }

            return strCount;
        }


        /// <summary>
        /// Returns the total shown in the directory's first h3 heading when the categories heading
        /// is present, and "0" otherwise.
        /// </summary>
        public static string GetDOMZResultNumByLinks(string strWebUrl)
        {
            string strCount = "0";
            try
            {
                strWebUrl = "http://www.dmoz.org/search?q=" + strWebUrl;
                WebClient wc = new WebClient();
                wc.Encoding = System.Text.Encoding.UTF8;
                wc.OpenRead(strWebUrl);
                string strHtml = wc.RespHtml;

                if (strHtml.Contains("Open Directory Categories"))
                {
                    strCount = "已收录";

                    Regex Regexstart1 = new Regex("<h3>(?<content>[\\s\\S]*)?</h3>", RegexOptions.Singleline);

                    strCount = Regexstart1.Match(strHtml).Result("${content}");

                    // Takes the text after the first "of" up to the last </small>. For "(1-20 of
                    // 35)</small>" this gives " 35)", and the next line removes the parenthesis,
                    // leaving " 35" with its leading space.
                    Regex Regexstart = new Regex("of(?<content>[\\s\\S]*)?</small>", RegexOptions.Singleline);

                    strCount = Regexstart.Match(strCount).Result("${content}");
                    strCount = strCount.Replace(")", "");
                }
                else
                {
                    strCount= "0";
                }

            }
            catch (Exception ex)
            {
                SEO.Utility.Log.SaveErrorLog("抓取DOMZ搜索结果入口 -> " + ex.Message);
            }

            return strCount;
        }
    }
}
