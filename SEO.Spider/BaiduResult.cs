/*
 * Scrapes a Baidu results page and records the ranking for one keyword, writing progress into a
 * RichTextBox. Three entry methods fetch a URL with GB2312 encoding, cut out the text between two
 * caller-supplied markers and pass it to a parser. Each parser walks every <span class="g">
 * element in order, numbering matches from 1 as the rank and splitting each match into a URL and a
 * cached-date field. Results are stored through the KeywordsRank or KeywordsDay/KeywordsDayRank
 * BLL and DAL classes, or, in the ParentID variant, built into a delimited text file that is then
 * encrypted. Exceptions are caught and logged through Log.SaveErrorLog, not rethrown, and no
 * method returns a value.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Data.SQLite;
using System.Text;

using SEO.Utility;
using SEO.Model;
using SEO.BLL;
using SEO.DAL;

namespace SEO.Spider
{
    //百度排名数据
    public class BaiduResult
    {
        //根据URL地址获取搜索结果列表
        public void AccordingURLGetResultList(string strWebUrl, string strStartMarkString, string strEndMarkString, RichTextBox rb, string strKeywordsName)
        {
            // Any failure in fetching or extracting the marked block ends in the catch below, so
            // the caller learns of it only through the error log.
            try
            {
                WebClient myWebClient = new WebClient();
                myWebClient.Encoding = System.Text.Encoding.GetEncoding("gb2312");
                myWebClient.OpenRead(strWebUrl);
                string strHtmlContent = myWebClient.RespHtml;
                // The markers are inserted into the pattern unescaped, so regex metacharacters in
                // them act as pattern syntax. The greedy [\s\S]* under Singleline crosses line
                // breaks and runs from the first start marker to the last end marker: with start
                // "<a>" and end "</a>", the text "<a>1</a><a>2</a>" yields "1</a><a>2".
                Regex myRegex = new Regex(strStartMarkString + @"(?<content>[\s\S]*)?" + strEndMarkString, RegexOptions.Singleline);
                // When the pattern does not match, Result on the failed Match throws
                // NotSupportedException, which the catch logs, and the parser is never called.
                string strMarkContent = myRegex.Match(strHtmlContent).Result("${content}");

                GetSearchResultsByLinks(strMarkContent, rb, strKeywordsName);
            }
            catch (Exception er)
            {
                string strErrInfo = "百度搜索结果列表抓取匹配失败，关键词：" + strKeywordsName + "\r\n" + er.Message;
                Log.SaveErrorLog("抓取百度搜索结果入口 -> " + strErrInfo);
            }
        }

        //获取搜索结果链接到数据库中
        public void GetSearchResultsByLinks(string strGetHtmlContent, RichTextBox rb, string strKeywordsName)
        {
            // Rank counter. It is incremented before each row is built, so ranks start at 1 and
            // follow match order, and a row whose insert fails still uses up its number.
            int i = 0;
            try
            {
                //获取搜索结果URL和显示日期
                string webRegexPart = "<span class=\"g\">(.+?)</span>";
                // The lazy (.+?) stops at the first </span>, so each span yields its own match.
                // Without Singleline, '.' does not cross line breaks, so a span whose text spans
                // two lines is not matched.
                Regex r = new Regex(webRegexPart, RegexOptions.IgnoreCase | RegexOptions.Compiled);
                Match m = r.Match(strGetHtmlContent);

                for (; m.Success; m = m.NextMatch())
                {
                    i++;
                    string strTitle = m.Groups[1].ToString().Trim();

                    // Single spaces become '|' so that Split can separate the fields. For example,
                    // "a.com/x 3k" gives ["a.com/x","3k"], so WebUrl is "a.com/x" and CachedDate
                    // is "3k". A '|' already in the text, or a double space, also creates a field
                    // boundary.
                    strTitle = strTitle.Replace(" ", "|");

                    string[] strTitleList = strTitle.Split('|');
                    strTitle = strTitleList[0].Trim();
                    // CleanHtml runs only on the first field, after the split, and the second
                    // field is used as it stands.
                    strTitle = StringHelper.CleanHtml(strTitle);
                    // A span with no space has only one field and gets an empty CachedDate.
                    string strCached_Date = strTitleList.Length > 1 ? strTitleList[1].Trim() : "";

                    PublicValue.SaveMessage(DateTime.Now.ToString("MM-dd HH:mm:ss") + " 正在抓取关键词【" + strKeywordsName + "】百度左侧排名数据...");
                    // rb.Text is replaced with the whole text from PublicValue.GetMessage after
                    // each SaveMessage. Because rb is a Windows Forms control, this code has to
                    // run on the thread that created it.
                    rb.Text = PublicValue.GetMessage();

                    string strStatus = string.Empty;
                    // A failed insert is logged and reported as 失败！, and the loop goes on to the
                    // next match. A failure outside this block ends the whole loop.
                    try
                    {
                        KeywordsRankDAL renbetecDB = new KeywordsRankDAL();

                        KeywordsRank modelKR = new KeywordsRank();
                        // The RankID is taken from the DAL's GetAutoAddNum and set on the model
                        // before the insert.
                        modelKR.RankID = renbetecDB.GetAutoAddNum();
                        modelKR.KeyName = strKeywordsName;
                        modelKR.RankNum = i;
                        modelKR.WebUrl = strTitle;
                        modelKR.CachedDate = strCached_Date;
                        modelKR.SEType = "百度";

                        KeywordsRankBLL kbll = new KeywordsRankBLL();
                        kbll.InsertKeywordsRankBLL(modelKR);
                        strStatus = "成功！第" + i + "名，网址：" + strTitle;
                    }
                    catch (Exception er)
                    {
                        strStatus = "失败！";
                        Log.SaveErrorLog("添加KeywordsRank数据到本地Sqlite数据库 -> " + er.Message);
                    }

                    PublicValue.SaveMessage("\r\n" + DateTime.Now.ToString("mm:ss") + " 状态：" + strStatus);
                    rb.Text = PublicValue.GetMessage();
                }
            }
            catch (Exception er)
            {
                Log.SaveErrorLog("获取网页地址列表 ->" + er.Message);
            }
        }

        //根据URL地址获取搜索结果列表
        public void AccordingURLGetSearchResults(string strWebUrl, string strStartMarkString, string strEndMarkString, RichTextBox rb, string strKeywordsName, string strFilePath)
        {
            // Uses the same fetch and marker extraction as AccordingURLGetResultList, but passes
            // strFilePath through to the industry parser.
            try
            {
                WebClient myWebClient = new WebClient();
                myWebClient.Encoding = System.Text.Encoding.GetEncoding("gb2312");
                myWebClient.OpenRead(strWebUrl);
                string strHtmlContent = myWebClient.RespHtml;
                Regex myRegex = new Regex(strStartMarkString + @"(?<content>[\s\S]*)?" + strEndMarkString, RegexOptions.Singleline);
                string strMarkContent = myRegex.Match(strHtmlContent).Result("${content}");

                GetSearchResultsByLinksForIndustry(strMarkContent, rb, strKeywordsName, strFilePath);
            }
            catch (Exception er)
            {
                string strErrInfo = "百度搜索结果列表抓取匹配失败，关键词：" + strKeywordsName + "\r\n" + er.Message;
                Log.SaveErrorLog("抓取百度搜索结果入口 -> " + strErrInfo);
            }
        }

        //根据产品关键词获取搜索结果链接到本地文件
        public void GetSearchResultsByLinksForIndustry(string strGetHtmlContent, RichTextBox rb, string strKeywordsName, string strFilePath)
        {
            int i = 0;
            try
            {
                //获取搜索结果URL和显示日期
                string webRegexPart = "<span class=\"g\">(.+?)</span>";
                Regex r = new Regex(webRegexPart, RegexOptions.IgnoreCase | RegexOptions.Compiled);
                Match m = r.Match(strGetHtmlContent);

                for (; m.Success; m = m.NextMatch())
                {
                    i++;
                    string strTitle = m.Groups[1].ToString().Trim();
                    // Removing "..." can leave two spaces where it stood, so "a.com/x ... 3k"
                    // becomes "a.com/x  3k". Collapsing them back to one keeps "3k" in the second
                    // field after the split instead of an empty string.
                    if (strTitle.Contains("..."))
                    {
                        strTitle = strTitle.Replace("...", "");
                        strTitle = strTitle.Replace("  "," ");
                    }
                    strTitle = strTitle.Replace(" ", "|");

                    string[] strTitleList = strTitle.Split('|');
                    strTitle = strTitleList[0].Trim();
                    strTitle = StringHelper.CleanHtml(strTitle);
                    string strCached_Date = strTitleList.Length > 1 ? strTitleList[1].Trim() : "";

                    PublicValue.SaveMessage(DateTime.Now.ToString("MM-dd HH:mm:ss") + " 正在生成关键词【" + strKeywordsName + "】百度左侧排名数据...");
                    rb.Text = PublicValue.GetMessage();

                    string strStatus = string.Empty;
                    try
                    {
                        KeywordsRankDAL renbetecDB = new KeywordsRankDAL();

                        KeywordsRank modelKR = new KeywordsRank();
                        modelKR.RankID = renbetecDB.GetAutoAddNum();
                        modelKR.KeyName = strKeywordsName;
                        modelKR.RankNum = i;
                        modelKR.WebUrl = strTitle;
                        modelKR.CachedDate = strCached_Date;
                        modelKR.SEType = "百度";
                        // strFilePath must hold an integer string here. For any other value,
                        // int.Parse throws inside this try, which turns every row into a logged
                        // failure.
                        modelKR.IndustryID = int.Parse(strFilePath);

                        KeywordsRankBLL kbll = new KeywordsRankBLL();
                        kbll.InsertKeywordsRankBLL(modelKR);
                        strStatus = "成功！第" + i + "名，网址：" + strTitle;
                    }
                    catch (Exception er)
                    {
                        strStatus = "失败！";
                        Log.SaveErrorLog("添加KeywordsRank数据到本地Sqlite数据库 -> " + er.Message);
                    }

                    PublicValue.SaveMessage("\r\n" + DateTime.Now.ToString("mm:ss") + " 状态：" + strStatus);
                    rb.Text = PublicValue.GetMessage();
                }
            }
            catch (Exception er)
            {
                Log.SaveErrorLog("获取网页地址列表 ->" + er.Message);
            }
        }

        //根据产品大类获取搜索结果链接到本地文件
        public void GetSearchResultsByParentIDForIndustry(string strGetHtmlContent, RichTextBox rb, string strKeywordsName, string strFilePath)
        {
            int i = 0;
            try
            {
                // Collects one record per match. This method writes nothing to the database; the
                // records go only to the file built below.
                string strAllResult = "";

                //获取搜索结果URL和显示日期
                string webRegexPart = "<span class=\"g\">(.+?)</span>";
                Regex r = new Regex(webRegexPart, RegexOptions.IgnoreCase | RegexOptions.Compiled);
                Match m = r.Match(strGetHtmlContent);

                for (; m.Success; m = m.NextMatch())
                {
                    i++;
                    string strTitle = m.Groups[1].ToString().Trim();
                    strTitle = strTitle.Replace(" ", "|");

                    string[] strTitleList = strTitle.Split('|');
                    strTitle = strTitleList[0].Trim();
                    strTitle = StringHelper.CleanHtml(strTitle);
                    string strCached_Date = strTitleList.Length > 1 ? strTitleList[1].Trim() : "";

                    PublicValue.SaveMessage(DateTime.Now.ToString("MM-dd HH:mm:ss") + " 正在生成关键词【" + strKeywordsName + "】百度左侧排名数据...");
                    rb.Text = PublicValue.GetMessage();

                    // The fields are joined with commas: keyword, rank, URL, cached date, and
                    // today's date as yyyy-MM-dd. For example, keyword k at rank 2 with "a.com/x"
                    // and "3k" gives "k,2,a.com/x,3k," followed by the date.
                    string strRankData = strKeywordsName + "," + i + "," + strTitle + "," + strCached_Date + "," + DateTime.Now.ToString("yyyy-MM-dd");

                    // Records are separated by ';', so two results give "rec1;rec2;" before the
                    // trailing separator is handled below.
                    strAllResult = strAllResult + strRankData + ";";

                    // The status here is always 成功, because building the record string has no
                    // separate failure path.
                    PublicValue.SaveMessage("\r\n" + DateTime.Now.ToString("mm:ss") + " 状态：成功");
                    rb.Text = PublicValue.GetMessage();
                }

                // The last ";" gives way to "@"; a page without results gives a file holding "@" alone.
                strAllResult = strAllResult.TrimEnd(';') + "@";

                // File and encryption errors are logged under their own message and do not reach
                // the outer catch.
                try
                {
                    string strKey = "ENCRYPTION_KEY_PLACEHOLDER";
                    // EncryptFile reads strFilePath + ".txt", so the plain records written by
                    // SaveIndustryInfo are expected at that path.
                    string strFile = strFilePath + ".txt";

                    //生成未加密的排名文件
                    Log.SaveIndustryInfo(strAllResult, strFilePath);

                    //加密文件
                    string strOutputFilePath = strFilePath + ".seo";
                    // The encrypted output is written beside the plain file with the ".seo"
                    // extension, using strKey as the key.
                    CryptoHelper.EncryptFile(strFile, strOutputFilePath, strKey);
                }
                catch (Exception er)
                {
                    Log.SaveErrorLog("存储搜索结果数据岛加密自定义文件 ->" + er.Message);
                }
            }
            catch (Exception er)
            {
                Log.SaveErrorLog("获取网页地址列表 ->" + er.Message);
            }
        }

        //根据URL地址获取搜索结果列表，每天
        public void AccordingURLGetSearchResultsForDay(string strWebUrl, string strStartMarkString, string strEndMarkString, RichTextBox rb, string strKeywordsName, string strFilePath)
        {
            // Uses the same fetch and marker extraction as the other entry methods and hands the
            // block to the daily parser.
            try
            {
                WebClient myWebClient = new WebClient();
                myWebClient.Encoding = System.Text.Encoding.GetEncoding("gb2312");
                myWebClient.OpenRead(strWebUrl);
                string strHtmlContent = myWebClient.RespHtml;
                Regex myRegex = new Regex(strStartMarkString + @"(?<content>[\s\S]*)?" + strEndMarkString, RegexOptions.Singleline);
                string strMarkContent = myRegex.Match(strHtmlContent).Result("${content}");

                GetSearchResultsByLinksForDay(strMarkContent, rb, strKeywordsName, strFilePath);
            }
            catch (Exception er)
            {
                string strErrInfo = "百度搜索结果列表抓取匹配失败，关键词：" + strKeywordsName + "\r\n" + er.Message;
                Log.SaveErrorLog("抓取百度搜索结果入口 -> " + strErrInfo);
            }
        }

        //根据产品关键词获取搜索结果链接到本地文件，每天
        public void GetSearchResultsByLinksForDay(string strGetHtmlContent, RichTextBox rb, string strKeywordsName, string strFilePath)
        {
            int i = 0;
            try
            {
                //获取搜索结果URL和显示日期
                string webRegexPart = "<span class=\"g\">(.+?)</span>";
                Regex r = new Regex(webRegexPart, RegexOptions.IgnoreCase | RegexOptions.Compiled);
                Match m = r.Match(strGetHtmlContent);

                for (; m.Success; m = m.NextMatch())
                {
                    i++;
                    string strTitle = m.Groups[1].ToString().Trim();
                    // Removes "..." and collapses the resulting double space, for the same reason
                    // as in GetSearchResultsByLinksForIndustry, so that the cached date stays in
                    // the second field.
                    if (strTitle.Contains("..."))
                    {
                        strTitle = strTitle.Replace("...", "");
                        strTitle = strTitle.Replace("  ", " ");
                    }
                    strTitle = strTitle.Replace(" ", "|");

                    string[] strTitleList = strTitle.Split('|');
                    strTitle = strTitleList[0].Trim();
                    strTitle = StringHelper.CleanHtml(strTitle);
                    string strCached_Date = strTitleList.Length > 1 ? strTitleList[1].Trim() : "";

                    PublicValue.SaveMessage(DateTime.Now.ToString("MM-dd HH:mm:ss") + " 正在生成关键词【" + strKeywordsName + "】百度左侧排名数据...");
                    rb.Text = PublicValue.GetMessage();

                    string strStatus = string.Empty;
                    try
                    {
                        // Each match writes two linked rows: first a KeywordsDay row holding the
                        // keyword, URL and cached date, then a KeywordsDayRank row holding the
                        // rank.
                        KeywordsDayDAL renbetecDB = new KeywordsDayDAL();

                        KeywordsDay modelKR = new KeywordsDay();
                        // iDayID is kept in a local variable because the rank row below stores the
                        // same value in its DayID to point back to this day row.
                        int iDayID = renbetecDB.GetAutoAddNum();
                        modelKR.DayID = iDayID;
                        modelKR.KeyName = strKeywordsName;
                        modelKR.WebUrl = strTitle;
                        modelKR.CachedDate = strCached_Date;

                        KeywordsDayBLL kbll = new KeywordsDayBLL();
                        kbll.InsertKeywordsDayBLL(modelKR);

                        KeywordsDayRankDAL kDAL = new KeywordsDayRankDAL();

                        KeywordsDayRank modelKRank = new KeywordsDayRank();
                        // The rank row gets its own id from KeywordsDayRankDAL, separate from the
                        // day row's id.
                        int iRankID = kDAL.GetAutoAddNum();
                        modelKRank.RankID = iRankID;
                        modelKRank.RankNum = i;
                        modelKRank.DayID = iDayID;

                        KeywordsDayRankBLL krBLL = new KeywordsDayRankBLL();
                        // If this insert fails after the day row was inserted, the day row stays
                        // stored without a rank row and the status shows 失败！.
                        krBLL.InsertKeywordsDayRankBLL(modelKRank);

                        strStatus = "成功！第" + i + "名，网址：" + strTitle;
                    }
                    catch (Exception er)
                    {
                        strStatus = "失败！";
                        Log.SaveErrorLog("添加KeywordsRank数据到本地Sqlite数据库 -> " + er.Message);
                    }

                    PublicValue.SaveMessage("\r\n" + DateTime.Now.ToString("mm:ss") + " 状态：" + strStatus);
                    rb.Text = PublicValue.GetMessage();
                }
            }
            catch (Exception er)
            {
                Log.SaveErrorLog("获取网页地址列表 ->" + er.Message);
            }
        }
    }
}
